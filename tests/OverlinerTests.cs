/*
 * Runs the effect loaded as "OverlinerEffect" through the host on two-colour test surfaces,
 * confined to a selection rectangle. The tests then read single output pixels to check the edge
 * colours, the background colour, the mix amount and the blur weighting.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class OverlinerTests
    {
        /// <summary>
        /// Columns 0–15 get left and 16–31 get right, so the only edge lies between columns 15 and
        /// 16.
        /// </summary>
        private static Surface Flat(ColorBgra left, ColorBgra right)
        {
            Surface s = new Surface(32, 16);
            for (int y = 0; y < 16; y++)
            {
                for (int x = 0; x < 32; x++)
                {
                    s[x, y] = x < 16 ? left : right;
                }
            }
            return s;
        }

        private static Surface Run(Surface src, params string[] values)
        {
            HostSettings settings = Plugins.Settings(values);
            // Covers x 2–29 and y 2–13, so a pixel such as (1, 1) lies outside it.
            settings.Selection = new Rectangle(2, 2, 28, 12);
            return Host.Run(Plugins.Load("OverlinerEffect"), src, settings);
        }

        [Fact]
        public void EdgesTakeDarkAndLightColoursByChannelSum()
        {
            ColorBgra dark = ColorBgra.FromBgr(40, 20, 20), light = ColorBgra.FromBgr(240, 220, 200);
            Surface src = Flat(dark, light);

            Surface dst = Run(src);
            // The dark side sums to 80 and the light side to 660, so column 15 gets black and
            // column 16 gets white.
            Assert.Equal(ColorBgra.Black, dst[15, 8]);
            Assert.Equal(ColorBgra.White, dst[16, 8]);
            Assert.Equal(dark, dst[8, 8]);
            // Outside the selection the source pixel passes through unchanged.
            Assert.Equal(dark, dst[1, 1]);

            // Switched colours, and the background colour where no edge is.
            dst = Run(src, "Amount3=true", "Amount2=false", "Amount10=#2040FF");
            Assert.Equal(ColorBgra.White, dst[15, 8]);
            Assert.Equal(ColorBgra.Black, dst[16, 8]);
            // "#2040FF" is red 32, green 64, blue 255, which FromBgr lists in reverse order.
            Assert.Equal(ColorBgra.FromBgr(255, 64, 32), dst[8, 8]);

            // A 40% mix keeps 60% of the source: black over (20, 20, 40) gives (12, 12, 24).
            Assert.Equal(ColorBgra.FromBgr(24, 12, 12), Run(src, "Amount15=40")[15, 8]);
        }

        [Fact]
        public void BlurDividesByTheSumOfItsWeightsSoFlatAreasKeepTheirValue()
        {
            ColorBgra grey = ColorBgra.FromBgr(100, 100, 100);
            Surface src = Flat(grey, grey);
            src[10, 8] = ColorBgra.FromBgr(100, 100, 108);
            Surface dst = Run(src, "Amount14=Amount14Option3");

            // Centre weight 2, the other eight 1: (8 * 100 + 2 * 108) / 10 and (9 * 100 + 108) / 10.
            Assert.Equal(ColorBgra.FromBgr(100, 100, 101), dst[10, 8]);
            // 1008 / 10 gives 100, so the division truncates rather than rounds; the centre's 1016
            // / 10 likewise gives 101.
            Assert.Equal(ColorBgra.FromBgr(100, 100, 100), dst[11, 8]);
            // Column 20 is beyond the 3×3 neighbourhood of the changed pixel.
            Assert.Equal(grey, dst[20, 8]);

            // Unbalanced weights clamp instead of wrapping: (19 * 250 - 8 * 200) / 11 is 286.
            src = Flat(ColorBgra.FromBgr(200, 200, 200), ColorBgra.FromBgr(200, 200, 200));
            src[10, 8] = ColorBgra.FromBgr(250, 250, 250);
            dst = Run(src, "Amount14=Amount14Option3", "Amount1=200", "Amount16=20", "Amount17=-1", "Amount18=-1");
            Assert.Equal(ColorBgra.FromBgr(255, 255, 255), dst[10, 8]);
        }
    }
}
