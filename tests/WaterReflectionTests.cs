using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class WaterReflectionTests
    {
        // DistortX -2 makes the horizontal wave 0, and with angle and wind 0 so is the vertical one.
        private const string Calm = "DistortX=-2";

        [Fact]
        public void CalmWaterMirrorsTheRowsAboveTheWaterLevel()
        {
            Surface src = Plugins.Gradient(64, 48);
            Surface dst = Host.Run(Plugins.Load("WaterReflection"), src, Plugins.Settings(Calm));

            // Distance 50%: the water line is row 24, and row 24 + d reads row 24 - d.
            Assert.Equal(src[10, 18], dst[10, 30]);
            Assert.Equal(src[40, 1], dst[40, 47]);
            Assert.Equal(src[10, 24], dst[10, 24]);

            // Distance 0 puts the water line on row 0, so row d reads row -d, wrapped to 48 - d.
            dst = Host.Run(Plugins.Load("WaterReflection"), src, Plugins.Settings(Calm, "Distance=0"));
            Assert.Equal(src[10, 1], dst[10, 47]);
            Assert.Equal(src[40, 18], dst[40, 30]);
        }

        [Fact]
        public void ShoreScanMakesEachColumnsLastOpaqueRowItsWaterLine()
        {
            Surface src = Plugins.Gradient(64, 48);
            for (int y = 0; y < 48; y++)
            {
                for (int x = 0; x < 64; x++)
                {
                    if (y >= (x < 32 ? 20 : 30))
                    {
                        src[x, y] = default;
                    }
                }
            }
            Surface dst = Host.Run(Plugins.Load("WaterReflection"), src, Plugins.Settings(Calm, "Alpha=true"));

            Assert.Equal(src[10, 13], dst[10, 25]);
            Assert.Equal(src[40, 23], dst[40, 35]);
            Assert.Equal(src[40, 25], dst[40, 25]);
        }

        [Fact]
        public void BlurredWaterFadesLikeUnblurredWater()
        {
            Surface dst = Host.Run(Plugins.Load("WaterReflection"), Plugins.Gradient(64, 48), Plugins.Settings("Formula=true", "Blur=1"));

            // Row 36 lies halfway down the fade, which ends at twice the water line (48).
            Assert.Equal(127, dst[20, 36].A);
        }

        [Fact]
        public void WaveShiftsTurnBackOnlyAtTheRightEdge()
        {
            // Red tells which column was read.
            Surface src = new Surface(200, 150);
            for (int y = 0; y < 150; y++)
            {
                for (int x = 0; x < 200; x++)
                {
                    src[x, y] = ColorBgra.FromBgr(50, 100, (byte)x);
                }
            }
            Surface dst = Host.Run(Plugins.Load("WaterReflection"), src, Plugins.Settings("Scale=0.01", "DistortX=100"));

            // On row 100 the shift is 102 * sin((x + 100) / 5000): 5.5 at column 170, 6.0 at 195.
            Assert.Equal(176, dst[170, 100].R);
            Assert.Equal(189, dst[195, 100].R);
        }
    }
}
