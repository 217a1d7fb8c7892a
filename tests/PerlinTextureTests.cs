using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class PerlinTextureTests
    {
        // Expected colours come from the plug-in's noise worked through in doubles, with Reseed 4's tables.
        [Fact]
        public void RainbowIsMirroredAroundTheSelectionCentre()
        {
            Surface src = Plugins.Gradient(200, 150);
            HostSettings settings = Plugins.Settings();
            settings.Selection = new Rectangle(20, 10, 120, 90);
            Surface dst = Host.Run(Plugins.Load("PerlinTextureEffect"), src, settings);

            // The centre (80, 55) has noise 0.
            Assert.Equal(ColorBgra.FromBgr(128, 255, 128), dst[80, 55]);
            Assert.Equal(ColorBgra.FromBgr(165, 5, 90), dst[40, 30]);
            Assert.Equal(dst[40, 30], dst[120, 80]);
            Assert.Equal(src[10, 5], dst[10, 5]);
        }

        [Fact]
        public void NoiseFoldsInRangeIndicesToThemselvesAndReadsEachCornersGradient()
        {
            // In-range indices once all folded to 0, and three corners took the first corner's y gradient:
            // these pixels then came out grey 169 (or 157 with only the fold mended).
            Surface src = Plugins.Gradient(200, 150);
            Surface dst = Host.Run(Plugins.Load("PerlinTextureEffect"), src,
                Plugins.Settings("Mode=Grey", "Orient=Switch", "Centered=false", "Mix=50"));

            ColorBgra s = src[40, 30];
            Assert.Equal(ColorBgra.FromBgr((byte)(113 * 0.5 + 0.5 * s.B), (byte)(113 * 0.5 + 0.5 * s.G), (byte)(113 * 0.5 + 0.5 * s.R)), dst[40, 30]);
        }

        [Fact]
        public void DistortSamplesTheSourceClampedToItsEdge()
        {
            Surface src = Plugins.Gradient(200, 150);
            Surface dst = Host.Run(Plugins.Load("PerlinTextureEffect"), src, Plugins.Settings("Mode=Distort", "Centered=false"));

            // The shift at (190, 140) is about 108 pixels along the diagonal, past the corner.
            Assert.Equal(src[199, 149], dst[190, 140]);
        }
    }
}
