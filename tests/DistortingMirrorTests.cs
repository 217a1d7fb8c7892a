using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class DistortingMirrorTests
    {
        // At (30,20) of 64x48, angle 0, one wave each way: sin(30 + 20/48 deg) = 0.506 and cos(20 + 30/64 deg) = 0.937,
        // so a wave of 10 reads x = 30.5 + 10(0.506 - 0.937) -> 26 and y = 20.5 - 10(0.506 - 0.937) -> 24.
        [Theory]
        [InlineData("Amount6Option1", 26, 24)]
        [InlineData("Amount6Option2", 26, 20)]
        [InlineData("Amount6Option3", 30, 24)]
        public void EachModeMovesThePixelAlongItsAxes(string mode, int x, int y)
        {
            Surface src = Plugins.Gradient(64, 48);
            Surface dst = Host.Run(Plugins.Load("DistortingMirror"), src,
                Plugins.Settings("Amount6=" + mode, "Amount5=0", "Amount11=0"));

            Assert.Equal(src[x, y], dst[30, 20]);
        }

        [Fact]
        public void EffectMixAveragesTheMovedPixelWithTheSource()
        {
            Surface src = Plugins.Gradient(64, 48);
            Surface dst = Host.Run(Plugins.Load("DistortingMirror"), src,
                Plugins.Settings("Amount5=0", "Amount11=0", "Amount10=50"));

            ColorBgra moved = src[26, 24], here = src[30, 20];
            Assert.Equal(ColorBgra.FromBgr((byte)((moved.B + here.B) / 2), (byte)((moved.G + here.G) / 2), (byte)((moved.R + here.R) / 2)), dst[30, 20]);
        }

        [Fact]
        public void SubSamplesReachTheSelectionsLastColumnAndRow()
        {
            // With no waves, the sub-samples of (x,y) at quality 1 read (x,y) and (x+1,y+1).
            Surface src = Plugins.Gradient(64, 48);
            HostSettings settings = Plugins.Settings("Amount1=0", "Amount2=0", "Amount11=1");
            settings.Selection = new Rectangle(8, 6, 40, 30);
            Surface dst = Host.Run(Plugins.Load("DistortingMirror"), src, settings);
            ColorBgra a = src[20, 10], b = src[21, 11];
            Assert.Equal(ColorBgra.FromBgr((byte)((a.B + b.B) / 2), (byte)((a.G + b.G) / 2), (byte)((a.R + b.R) / 2)), dst[20, 10]);

            // On the last column and row only the sub-sample at the pixel's corner lies inside the
            // selection, so those pixels move as in a single-sample render.
            settings = Plugins.Settings("Amount11=1");
            settings.Selection = new Rectangle(8, 6, 40, 30);
            Surface waved = Host.Run(Plugins.Load("DistortingMirror"), src, settings);
            settings = Plugins.Settings("Amount11=0");
            settings.Selection = new Rectangle(8, 6, 40, 30);
            Surface single = Host.Run(Plugins.Load("DistortingMirror"), src, settings);
            Assert.NotEqual(src[47, 20], waved[47, 20]);
            Assert.Equal(single[47, 20], waved[47, 20]);
            Assert.Equal(single[30, 35], waved[30, 35]);
        }
    }
}
