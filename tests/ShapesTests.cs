/*
 * Renders ShapesEffect over a fixed selection of a square gradient and checks that the black
 * outlines of the stepped squares fall on the expected rows and columns.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class ShapesTests
    {
        private static Surface Squares(params string[] values)
        {
            Surface src = Plugins.Gradient(120, 120);
            HostSettings settings = Plugins.Settings(values);
            settings.Selection = new Rectangle(10, 10, 100, 100);
            Surface dst = Host.Run(Plugins.Load("ShapesEffect"), src, settings);
            // Every run first checks that (5, 60), to the left of the selection, keeps its source
            // pixel.
            Assert.Equal(src[5, 60], dst[5, 60]);
            return dst;
        }

        [Fact]
        public void LinkedStepsShrinkEachSquareAboutTheSameCentre()
        {
            // Step 1 moves 100 per mille right and down, and (linked) shrinks by twice that: the square 20..100.
            Surface dst = Squares("tSteps=2", "tMoveX=100");
            Assert.Equal(ColorBgra.Black, dst[10, 60]);
            Assert.Equal(ColorBgra.Black, dst[60, 20]);
            Assert.Equal(ColorBgra.Black, dst[100, 60]);
            // (60, 15) lies between the outer square's top at 10 and the inner square's top at 20,
            // and (104, 60) lies between their right edges, so neither point is on an outline.
            Assert.NotEqual(ColorBgra.Black, dst[60, 15]);
            Assert.NotEqual(ColorBgra.Black, dst[104, 60]);
        }

        [Fact]
        public void UnlinkedStepsTakeTheirOwnYValues()
        {
            // Only x moves and shrinks: step 1 is 20..100 across and 10..110 down.
            Surface dst = Squares("tSteps=2", "tLink=false", "tMoveX=100", "tMoveY=0", "tSizeX=-200", "tSizeY=0");
            Assert.Equal(ColorBgra.Black, dst[20, 60]);
            Assert.NotEqual(ColorBgra.Black, dst[60, 20]);
        }
    }
}
