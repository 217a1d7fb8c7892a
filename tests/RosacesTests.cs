using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class RosacesTests
    {
        [Fact]
        public void DefaultsTakeThePrimaryColourAndBrushWidthAndTheRoseFitsTheSelection()
        {
            Surface src = Plugins.Gradient(64, 48);
            HostSettings settings = Plugins.Settings("AntiA=false");
            settings.PrimaryColor = ColorBgra.Red;
            settings.BrushWidth = 4;
            Surface dst = Host.Run(Plugins.Load("Rosaces"), src, settings);

            // Point 0 of the default rose is (280, 0); fitted into 59x43 around (31.5, 23.5), scaled by
            // 21.5 / 268.7 (the y extent), it lands at x = 53.9, and the 4-pixel line with round caps ends at 55.9.
            Assert.Equal(ColorBgra.Red, dst[52, 23]);
            Assert.Equal(ColorBgra.Red, dst[55, 23]);
            Assert.Equal(src[57, 23], dst[57, 23]);
            // The rose never comes nearer its centre than 40 (3.2 pixels after scaling).
            Assert.Equal(src[31, 23], dst[31, 23]);
        }

        [Fact]
        public void ColourCycleClosesTheRoseWithTheColourOfPhaseZero()
        {
            Surface src = Plugins.Gradient(64, 48);
            HostSettings settings = Plugins.Settings("AntiA=false", "ColorX=1", "BWidth=4");
            settings.Selection = new Rectangle(10, 6, 54, 42);
            Surface dst = Host.Run(Plugins.Load("Rosaces"), src, settings);

            // Phase 0 gives B = 128 + 127 sin 0, G = 128 + 127 sin(π/2), R = 128 + 127 sin π; point 0
            // lands at (55.8, 26.5) in this selection.
            Assert.Equal(ColorBgra.FromBgr(128, 255, 128), dst[54, 26]);
            Assert.Equal(ColorBgra.FromBgr(128, 255, 128), dst[57, 26]);
            Assert.Equal(src[59, 26], dst[59, 26]);
        }
    }
}
