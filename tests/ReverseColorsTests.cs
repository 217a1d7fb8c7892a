/*
 * Runs ReverseColorsEffect on a two-pixel picture, one pixel half transparent and one opaque, and
 * checks each channel against hand-worked values for both inversion inside the range and inversion
 * outside it.
 */
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class ReverseColorsTests
    {
        private static Surface Run(params string[] values)
        {
            Surface src = new Surface(2, 1);
            src[0, 0] = ColorBgra.FromBgra(90, 40, 150, 128);
            src[1, 0] = ColorBgra.FromBgra(250, 200, 50, 255);
            return Host.Run(Plugins.Load("ReverseColorsEffect"), src, Plugins.Settings(values));
        }

        [Fact]
        public void InvertsEachEnabledChannelInsideItsRange()
        {
            // Red 100..200, green 0..100, blue off, alpha on by default over 1..254.
            Surface dst = Run("Amount1=true", "Amount2=100", "Amount3=200", "Amount4=true", "Amount6=100");

            // Red 150 lies in 100..200 and becomes 255 - 150 = 105, green 40 lies in 0..100 and
            // becomes 215, and alpha 128 becomes 127. For the second pixel, red 50 and green 200
            // are out of range and alpha 255 is outside 1..254.
            Assert.Equal(ColorBgra.FromBgra(90, 215, 105, 127), dst[0, 0]);
            Assert.Equal(ColorBgra.FromBgra(250, 200, 50, 255), dst[1, 0]);
        }

        [Fact]
        public void TheBFlagInvertsOutsideTheRangeInstead()
        {
            Surface dst = Run("Amount1=true", "Amount1b=true", "Amount2=100", "Amount3=200",
                "Amount7=true", "Amount7b=true", "Amount9=100", "Amount10b=true");

            Assert.Equal(ColorBgra.FromBgra(90, 40, 150, 128), dst[0, 0]);
            Assert.Equal(ColorBgra.FromBgra(5, 200, 205, 0), dst[1, 0]);
        }
    }
}
