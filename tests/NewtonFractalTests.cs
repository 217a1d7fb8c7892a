/*
 * Renders NewtonFractalEffect through the example host and compares single pixels with colours
 * worked out beforehand. The first test shifts the fractal with an offset selection and checks
 * that a pixel outside it is untouched. The theory combines one of two flags with Amount9=3 and
 * checks one pixel for each flag.
 */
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
        public void IterationCountSetsTheColourAroundTheSelectionsCentre()
        {
            Surface src = Plugins.Gradient(260, 190);
            HostSettings settings = Plugins.Settings();
            settings.Selection = new Rectangle(30, 20, 200, 150);
            Surface dst = Host.Run(Plugins.Load("NewtonFractalEffect"), src, settings);

            // (100, 40) from the selection's corner stops after 45 steps.
            Assert.Equal(ColorBgra.FromBgr(8, 82, 247), dst[130, 60]);
            // (10, 10) is outside the selection, which starts at (30, 20), so it must still hold
            // the source pixel.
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
