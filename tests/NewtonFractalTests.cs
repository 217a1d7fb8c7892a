using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class NewtonFractalTests
    {
        // Expected colours come from the plug-in's iteration worked through in doubles for these pixels.
        [Fact]
        public void IterationCountSetsTheColour()
        {
            Surface dst = Host.Run(Plugins.Load("NewtonFractalEffect"), Plugins.Gradient(200, 150), Plugins.Settings());

            // (100, 40) stops after 45 steps.
            Assert.Equal(ColorBgra.FromBgr(8, 82, 247), dst[100, 40]);
        }

        [Fact]
        public void ZoomAndPanWorkOnTheSelectionSize()
        {
            Surface src = Plugins.Gradient(200, 150);
            HostSettings settings = Plugins.Settings("Amount1=40", "Amount2=300", "Amount3=-200");
            settings.Selection = new Rectangle(30, 20, 150, 110);
            Surface dst = Host.Run(Plugins.Load("NewtonFractalEffect"), src, settings);

            Assert.Equal(ColorBgra.FromBgr(123, 255, 132), dst[100, 60]);
            Assert.Equal(ColorBgra.FromBgr(142, 0, 113), dst[120, 90]);
            Assert.Equal(src[10, 10], dst[10, 10]);
        }

        [Theory]
        [InlineData("Amount13=true", 130, 75, 232, 201, 23)]
        [InlineData("Amount14=true", 60, 100, 35, 40, 220)]
        public void AlternateColourAndSymmetry(string setting, int x, int y, int b, int g, int r)
        {
            Surface dst = Host.Run(Plugins.Load("NewtonFractalEffect"), Plugins.Gradient(200, 150), Plugins.Settings(setting, "Amount9=3"));

            Assert.Equal(ColorBgra.FromBgr((byte)b, (byte)g, (byte)r), dst[x, y]);
        }
    }
}
