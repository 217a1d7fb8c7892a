using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class TubeObliqueTests
    {
        [Fact]
        public void OffsetXShiftsTheEdgeRowsAndLeavesTheMiddleRow()
        {
            Surface src = Plugins.Gradient(64, 48);
            Surface dst = Host.Run(Plugins.Load("TubeOblique"), src, Plugins.Settings("Offset=0.5,0", "AALevel=1"));

            // Step 50 × 0.5 × half height 24 / 100: the top row (asin(-1), cos 0) reads 6 pixels on, wrapping.
            Assert.Equal(src[16, 0], dst[10, 0]);
            Assert.Equal(src[2, 0], dst[60, 0]);
            Assert.Equal(src[40, 24], dst[40, 24]);
        }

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
