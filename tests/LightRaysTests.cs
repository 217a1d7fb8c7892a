using System.Collections.Generic;
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class LightRaysTests
    {
        [Fact]
        public void FourRaysAlternatePrimaryAndSecondaryAroundTheSelectionCentre()
        {
            Surface src = Plugins.Gradient(64, 48);
            HostSettings settings = Plugins.Settings("NumberOfTheRays=4");
            settings.PrimaryColor = ColorBgra.Red;
            settings.SecondaryColor = ColorBgra.Blue;
            settings.Selection = new Rectangle(16, 8, 48, 40);
            Surface dst = Host.Run(Plugins.Load("LightRaysEffect"), src, settings);

            // Centre (40,28); the rays' corners lie at 45° + k·90° on the half-diagonal, sqrt(24²+20²).
            Assert.Equal(ColorBgra.Red, dst[20, 28]);
            Assert.Equal(ColorBgra.Red, dst[60, 28]);
            Assert.Equal(ColorBgra.Blue, dst[40, 10]);
            Assert.Equal(ColorBgra.Blue, dst[40, 45]);
            // The left ray's outer edge is at x = 40 - 22.1, so the selection's left column keeps the source.
            Assert.Equal(src[16, 28], dst[16, 28]);
            Assert.Equal(src[5, 5], dst[5, 5]);
        }

        [Fact]
        public void PaletteColoursStepBackFromTheLastOneInUse()
        {
            Surface src = Plugins.Gradient(64, 48);
            Surface dst = Host.Run(Plugins.Load("LightRaysEffect"), src,
                Plugins.Settings("NumberOfTheRays=4", "NumberOfColors=3", "StartingColor=5"));

            // Three colours from the 5th: the rays (bottom, left, top, right) take entries 5, 4, 6, 5.
            IReadOnlyList<ColorBgra> palette = Host.DefaultPalette();
            Assert.Equal(palette[5], dst[32, 44]);
            Assert.Equal(palette[4], dst[4, 24]);
            Assert.Equal(palette[6], dst[32, 4]);
            Assert.Equal(palette[5], dst[56, 24]);
        }
    }
}
