/*
 * Runs ColorModuloEffect on a fresh 300 by 240 gradient for each call, with or without a
 * selection. The tests check the wide-spectre default, unlinked per-channel bounds with a fixed
 * alpha level, linked channels with centred steps, and the dark and light alpha modes on black.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class ColorModuloTests
    {
        private static Surface Run(Rectangle? selection, params string[] values)
        {
            HostSettings settings = Plugins.Settings(values);
            settings.Selection = selection;
            // A new gradient per call means every run starts from the same source pixels.
            return Host.Run(Plugins.Load("ColorModuloEffect"), Plugins.Gradient(300, 240), settings);
        }

        [Fact]
        public void WideSpectreStretchesTheRemaindersFromTheImageCorner()
        {
            Surface dst = Run(new Rectangle(10, 20, 200, 150));

            // Range 100 stretched by 2.56: x 170 gives 70, y 90 gives 90, x + y 260 gives 60.
            Assert.Equal(ColorBgra.FromBgra(153, 230, 179, 255), dst[170, 90]);
            // (5,5) is outside the selection, which starts at (10,20), so it keeps its gradient
            // colour.
            Assert.Equal(Plugins.Gradient(300, 240)[5, 5], dst[5, 5]);
        }

        [Fact]
        public void UnlinkedBoundsWithoutWideSpectreAddEachRemainderToItsMinimum()
        {
            Surface dst = Run(null, "Wspectre=false", "MinRed=100", "MaxRed=250", "MinGrn=50", "MaxGrn=120", "MaxBlu=255", "AlphaLvl=200");

            // In B, G, R, A order: blue 5, green 50 + 90 mod 70 = 70, red 100 + 170 mod 150 = 120,
            // and alpha the given level of 200.
            Assert.Equal(ColorBgra.FromBgra(5, 50 + 90 % 70, 100 + 170 % 150, 200), dst[170, 90]);
        }

        [Fact]
        public void LinkedChannelsTakeRedsBoundsAndCenteredStepsMirrorAboutTheSelectionCentre()
        {
            Surface dst = Run(new Rectangle(40, 30, 200, 160), "CLink=true", "MinRed=20", "MaxRed=70", "MaxGrn=200", "Centered=true", "Steps=10");

            // Centre (139.5, 109.5); distances 60.5 and 59.5 step down to 60 and 50, each range is 50.
            Assert.Equal(ColorBgra.FromBgra(51, 0, 51, 255), dst[200, 50]);
            // (79,169) is (200,50) mirrored through the centre (139.5,109.5): 139.5 - 60.5 = 79
            // and 109.5 + 59.5 = 169.
            Assert.Equal(dst[200, 50], dst[79, 169]);
        }

        [Fact]
        public void DarkModesKeepBlackFullyOpaque()
        {
            // At the corner every remainder is 0: black, whose inverted mean is 256 before the clamp.
            Assert.Equal(ColorBgra.FromBgra(0, 0, 0, 255), Run(null, "Alpha=AlphaOptionsDark1")[0, 0]);
            Assert.Equal(ColorBgra.FromBgra(0, 0, 0, 255), Run(null, "Alpha=AlphaOptionsDark2")[100, 100]);
            // The light mode gives the same black corner an alpha of 0 instead of 255.
            Assert.Equal(0, Run(null, "Alpha=AlphaOptionsLight1")[0, 0].A);
        }
    }
}
