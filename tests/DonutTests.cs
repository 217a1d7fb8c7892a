using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class DonutTests
    {
        // Ring radii 10 and 20, one sample per pixel at (-0.5, -0.5).
        private static readonly string[] Ring = { "Amount1=20", "Amount2=10", "Amount5=0" };

        /// <summary>Red 2x and green 2y, so a sample between pixels reads their exact mean.</summary>
        private static Surface Linear(int width, int height)
        {
            Surface s = new Surface(width, height);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    s[x, y] = ColorBgra.FromBgr(100, (byte)(2 * y), (byte)(2 * x));
                }
            }
            return s;
        }

        private static Surface Run(Surface src, Rectangle? selection, params string[] values)
        {
            HostSettings settings = Plugins.Settings(Ring);
            settings.Values.AddRange(Plugins.Settings(values).Values);
            settings.Selection = selection;
            return Host.Run(Plugins.Load("DonutEffect"), src, settings);
        }

        [Fact]
        public void HardCurveTurnsTheMiddleOfTheRingByTheFullAngle()
        {
            // 65 x 49: the centre is (32.5, 24.5), so (48, 30) samples the offset (15, 5), whose
            // squared radius 250 lies halfway between 100 and 400; turned 90 degrees it reads (27.5, 39.5).
            Surface src = Linear(65, 49);
            Surface dst = Run(src, null, "Amount4=90", "Amount7=Amount7Option3");

            Assert.Equal(ColorBgra.FromBgr(100, 79, 55), dst[48, 30]);
            Assert.Equal(src[60, 25], dst[60, 25]);
            Assert.Equal(src[33, 25], dst[33, 25]);
        }

        [Fact]
        public void SoftTurnsHalfTheAngleThreeQuartersOutAndDestroyNoneHalfway()
        {
            Surface src = Linear(65, 49);

            // (43, 40) samples (10, 15), a quarter of the ring from its outer edge: 180 degrees halved.
            Assert.Equal(ColorBgra.FromBgr(100, 69, 35), Run(src, null, "Amount4=180", "Amount7=Amount7Option1")[43, 40]);
            Assert.Equal(ColorBgra.FromBgr(100, 59, 95), Run(src, null, "Amount4=90", "Amount7=Amount7Option4")[48, 30]);
        }

        [Fact]
        public void RingCentresOnTheSelectionMixesAndErasesAroundIt()
        {
            // Centre (10 + 32.5, 5 + 24.5): (58, 35) reads (37.5, 44.5), then half of it is mixed
            // with the source (116, 70).
            Surface src = Linear(80, 60);
            Surface dst = Run(src, new Rectangle(10, 5, 65, 49), "Amount4=90", "Amount7=Amount7Option3", "Amount6=50", "Amount8=true");

            Assert.Equal(ColorBgra.FromBgr(100, 79, 95), dst[58, 35]);
            Assert.Equal(ColorBgra.FromBgra(100, 14, 24, 0), dst[12, 7]);
        }
    }
}
