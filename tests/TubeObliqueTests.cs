using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class TubeObliqueTests
    {
        [Fact]
        public void SelectionAwayFromTheOriginBendsAroundItsOwnCentre()
        {
            Surface src = Plugins.Gradient(64, 48);
            HostSettings settings = Plugins.Settings("Offset=0.5,0", "AALevel=1");
            settings.Selection = new Rectangle(16, 8, 40, 32);
            Surface dst = Host.Run(Plugins.Load("TubeOblique"), src, settings);

            // Half height 16: the selection's top row reads 4 pixels on, wrapping inside the selection.
            Assert.Equal(src[24, 8], dst[20, 8]);
            Assert.Equal(src[18, 8], dst[54, 8]);
            // Its middle row, to its last column, is left as it was.
            Assert.Equal(src[30, 24], dst[30, 24]);
            Assert.Equal(src[55, 24], dst[55, 24]);
        }
    }
}
