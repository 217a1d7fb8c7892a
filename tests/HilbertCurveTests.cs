/*
 * Checks the HilbertCurveEffect at depth 1, where the curve is a U over a square centred in the
 * picture. The first test draws in the primary colour and uses a selection narrower than the
 * picture to show the curve is clipped. The theory supplies a palette through an IPalettesService
 * stub, set on the effect before Render, and reads the colour of each of the three segments with
 * NoWhite on and off.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using EffectHost;
using PaintDotNet;
using PaintDotNet.AppModel;
using PaintDotNet.Effects;
using Xunit;

namespace Tests
{
    public class HilbertCurveTests
    {
        /// <summary>
        /// Stub service that returns a fixed palette list to the effect.
        /// </summary>
        private class Palette : IPalettesService
        {
            public IReadOnlyList<ColorBgra> CurrentPalette { get; set; }
        }

        [Fact]
        public void DepthOneIsAUOverTheCentredSquareDrawnBeforeRender()
        {
            // The square is 0.9 * 48 - 1 = 42.2 wide from (10, 2): down x = 10, along y = 44, up x = 52.
            Surface src = Plugins.Gradient(64, 48);
            HostSettings settings = Plugins.Settings("Depth=1", "CapsStyle=CapsStyleOption1");
            settings.PrimaryColor = ColorBgra.FromBgr(0, 0, 255);
            settings.Selection = new Rectangle(0, 0, 40, 48);
            // The square is placed on the 64×48 picture, but drawing is limited to the 40-wide
            // selection.
            Surface dst = Host.Run(Plugins.Load("HilbertCurveEffect"), src, settings);

            Assert.Equal(settings.PrimaryColor, dst[10, 20]);
            Assert.Equal(settings.PrimaryColor, dst[30, 44]);
            Assert.Equal(src[30, 20], dst[30, 20]);
            // x 52 is past the selection's right edge at 40, so the up stroke is clipped there.
            Assert.Equal(src[52, 20], dst[52, 20]);
        }

        [Theory]
        [InlineData(true, 255, 0, 0)]
        [InlineData(false, 255, 255, 255)]
        public void PaletteColoursFollowThePathAndNoWhiteDropsRepeatedWhites(bool noWhite, byte b, byte g, byte r)
        {
            Surface src = Plugins.Gradient(64, 48);
            Effect effect = Plugins.Load("HilbertCurveEffect");
            HostSettings settings = Plugins.Settings("Depth=1", "CapsStyle=CapsStyleOption1", "UsePalet=true", "NoWhite=" + noWhite);
            Host.Prepare(effect, src, settings);
            // The services must be on the effect before Render so the palette list is found.
            EffectServices services = new EffectServices();
            // Red, white, white, then blue: without the repeated white the third segment is blue.
            services.Add<IPalettesService>(new Palette
            {
                CurrentPalette = new[] { ColorBgra.FromBgr(0, 0, 255), ColorBgra.White, ColorBgra.White }
                    .Concat(Enumerable.Repeat(ColorBgra.FromBgr(255, 0, 0), 93)).ToList()
            });
            effect.Services = services;
            Surface dst = Host.Render(effect, Host.CreateToken(effect, settings), src);

            Assert.Equal(ColorBgra.FromBgr(0, 0, 255), dst[10, 20]);
            Assert.Equal(ColorBgra.White, dst[30, 44]);
            // NoWhite true skips the second white, so the third segment takes blue (255, 0, 0);
            // false keeps white.
            Assert.Equal(ColorBgra.FromBgr(b, g, r), dst[52, 20]);
        }
    }
}
