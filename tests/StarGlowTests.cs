/*
 * Tests the star glow effect on a dark 32 by 24 picture with a single star pixel at (10, 10). Any
 * pixel that differs from the ground colour can only have come from rays out of that pixel. Render
 * builds the picture, applies the option strings and an optional selection, where null means none.
 * Plus gives the ground colour raised by v in each colour channel, which is how the tests state a
 * ray's gain.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class StarGlowTests
    {
        private static readonly ColorBgra Ground = ColorBgra.FromBgr(40, 20, 20);

        // A dark picture with one bright pixel at (10, 10).
        private static Surface Render(ColorBgra star, Rectangle? selection, params string[] values)
        {
            Surface src = new Surface(32, 24);
            for (int y = 0; y < 24; y++)
            {
                for (int x = 0; x < 32; x++)
                {
                    src[x, y] = Ground;
                }
            }
            src[10, 10] = star;
            HostSettings settings = Plugins.Settings(values);
            settings.Selection = selection;
            return Host.Run(Plugins.Load("StarGlowEffect"), src, settings);
        }

        private static ColorBgra Plus(int v) => ColorBgra.FromBgra((byte)(40 + v), (byte)(20 + v), (byte)(20 + v), 255);

        [Fact]
        public void StraightRaysAddTheRadiusLessTheDistanceWithinTheSelection()
        {
            // Radius 40: the pixel itself gains 40, one 3 steps along a ray 37; diagonals are off by default.
            Surface dst = Render(ColorBgra.White, new Rectangle(6, 0, 26, 24));
            Assert.Equal(ColorBgra.White, dst[10, 10]);
            Assert.Equal(Plus(37), dst[13, 10]);
            // Four steps down gain 40 - 4 = 36.
            Assert.Equal(Plus(36), dst[10, 14]);
            Assert.Equal(Plus(36), dst[6, 10]);
            // (6, 10) is the selection's left column; one step further, x = 5 lies outside it and
            // stays ground.
            Assert.Equal(Ground, dst[5, 10]);
            // (11, 11) is one diagonal step away and stays unchanged because diagonal rays are
            // off.
            Assert.Equal(Ground, dst[11, 11]);
        }

        [Fact]
        public void EachFlagSendsItsRayOneWayAndRayInBlackDarkens()
        {
            // Radius 10: diagonals run (int)(10 * 0.8) = 8, so 2 steps down-right gain 6.
            Surface dst = Render(ColorBgra.White, null, "Amount3=10", "Amount7=true", "Amount9=false", "Amount11=false", "Amount13=false", "Amount14=true");
            // Three steps right gain 10 - 3 = 7.
            Assert.Equal(Plus(7), dst[13, 10]);
            Assert.Equal(Plus(6), dst[12, 12]);
            // With these flags the leftward and up-left rays are off, so pixels there keep the
            // ground colour.
            Assert.Equal(Ground, dst[7, 10]);
            Assert.Equal(Ground, dst[8, 8]);

            ColorBgra dark = Render(ColorBgra.White, null, "Amount3=10", "Amount15=true")[13, 10];
            // Ray in black subtracts the same 7 that was added before: (40, 20, 20) becomes (33,
            // 13, 13), with alpha kept at 255.
            Assert.Equal(new[] { 33, 13, 13, 255 }, new int[] { dark.B, dark.G, dark.R, dark.A });
        }

        [Fact]
        public void OnlyTheTickedChannelsAreAveraged()
        {
            // Pure red averages 255 over red alone but 85 over all three, below the minimum 220.
            ColorBgra red = ColorBgra.FromBgr(0, 0, 255);
            // With green and blue left out of the average, the red star qualifies, and three steps
            // gain 37 as for white.
            Assert.Equal(Plus(37), Render(red, null, "Amount5=false", "Amount6=false")[13, 10]);
            Assert.Equal(Ground, Render(red, null)[13, 10]);
        }
    }
}
