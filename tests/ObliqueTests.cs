/*
 * Renders ObliqueEffect through the example host and checks which source pixel, or which average
 * of samples, ends up in chosen output pixels.
 */
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class ObliqueTests
    {
        [Fact]
        public void NearestShearsAboutTheCentreAndWraps()
        {
            Surface src = Plugins.Gradient(64, 48);
            Surface dst = Host.Run(Plugins.Load("ObliqueEffect"), src, Plugins.Settings("Offset=0.15,0.1", "Step=2"));

            // Offsets 0.3 across and -0.2 down: (10, 5) reads x 10 + (5 - 24) * 0.3 and y 5 + (10 - 32) * -0.2,
            // rounded; (60, 2) reads y 2 - 5.6, which wraps from -3 to 45.
            Assert.Equal(src[4, 9], dst[10, 5]);
            // Without wrapping, the y of -3 would fall off the 48-row picture; 45 is -3 + 48.
            Assert.Equal(src[53, 45], dst[60, 2]);
        }

        [Fact]
        public void DetailLevelAveragesSamplesSpreadOverThePixel()
        {
            // Red rises by 10 per row and nothing else varies, so the averaged red shows how far
            // down the samples were taken.
            Surface src = new Surface(16, 12);
            for (int y = 0; y < 12; y++)
            {
                for (int x = 0; x < 16; x++)
                {
                    src[x, y] = ColorBgra.FromBgr(0, 0, (byte)(10 * y));
                }
            }
            Surface dst = Host.Run(Plugins.Load("ObliqueEffect"), src, Plugins.Settings("AALevel=1"));

            // Two samples, at (0, 0) and (0.5, 0.5): (10y + 10y + 5) / 2.
            Assert.Equal(ColorBgra.FromBgr(0, 0, 72), dst[3, 7]);
        }
    }
}
