/*
 * Checks the GridMaker plugin by rendering grids, checkers and dots on gradient or flat pictures
 * and reading pixels where lines, cells or dots should or should not fall. The expected positions
 * rest on a step of 20 pixels and on black lines over a white ground, with the primary and
 * secondary colours changed only where a test needs them. Pixels outside a selection are checked
 * to keep the source. AssertColumns runs the plugin once with a brush width of 4 and checks a set
 * of columns on row 10.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class GridMakerTests
    {
        private static readonly ColorBgra Black = ColorBgra.Black, White = ColorBgra.White;

        [Fact]
        public void CentredGridLinesCrossAtTheSelectionCentre()
        {
            Surface src = Plugins.Gradient(200, 150);
            HostSettings settings = Plugins.Settings("DrawMode=Centered_on_lines");
            // The selection's centre is x 30 + 101 / 2 = 80 and y 20 + 90 / 2 = 65.
            settings.Selection = new Rectangle(30, 20, 101, 90);
            Surface dst = Host.Run(Plugins.Load("GridMaker"), src, settings);

            // Centre (80, 65), width 2: lines on columns 79, 80 and rows 64, 65, then every 20.
            Assert.Equal(Black, dst[79, 30]);
            // x 100 is one step of 20 right of the centre line at 80.
            Assert.Equal(Black, dst[100, 30]);
            Assert.Equal(White, dst[81, 30]);
            // Row 45 is one step above the line pair at rows 64 and 65, so it is drawn, and row 66
            // just below that pair is clear.
            Assert.Equal(Black, dst[70, 45]);
            Assert.Equal(White, dst[70, 66]);
            Assert.Equal(src[10, 10], dst[10, 10]);
        }

        [Fact]
        public void BottomRightLinesCountBackFromTheSelectionsEdges()
        {
            // The test passes only when CropDifferences reports 0 for this odd-sized, offset
            // selection in Bottom_Right mode.
            Assert.Equal(0, Plugins.CropDifferences("GridMaker", Plugins.Gradient(200, 150), new Rectangle(37, 23, 101, 81), Plugins.Settings("DrawMode=Bottom_Right")));
        }

        [Fact]
        public void TopLeftLinesStraddleTheStepOnlyWithIncBrushWidth()
        {
            Surface src = Plugins.Gradient(60, 40);
            // With IncBrushWidth the 4-wide line straddles each multiple of 20, drawing x 18 to
            // 21, and only x 0 and 1 show at the left edge; without it the line sits at x 16 to 19
            // before the step, so x 0 and x 20 stay clear.
            AssertColumns(src, "IncBrushWidth=true", new[] { 0, 1, 18, 21 }, new[] { 2, 17, 22 });
            AssertColumns(src, "IncBrushWidth=false", new[] { 16, 19, 36 }, new[] { 0, 15, 20 });
        }

        /// <summary>
        /// Row 10 is sampled for every column; inc is passed through as a raw "IncBrushWidth=..."
        /// string.
        /// </summary>
        private static void AssertColumns(Surface src, string inc, int[] drawn, int[] clear)
        {
            Surface dst = Host.Run(Plugins.Load("GridMaker"), src, Plugins.Settings("UseBrushWidth=4", inc));
            foreach (int x in drawn)
            {
                Assert.Equal(Black, dst[x, 10]);
            }
            foreach (int x in clear)
            {
                Assert.Equal(White, dst[x, 10]);
            }
        }

        [Fact]
        public void CheckersAlternateCellsAndFlipABandAlongEachEdge()
        {
            HostSettings settings = Plugins.Settings("GridType=Checkers", "UseBrushWidth=4", "SwapColors=true");
            settings.PrimaryColor = ColorBgra.Red;
            settings.SecondaryColor = ColorBgra.Blue;
            Surface dst = Host.Run(Plugins.Load("GridMaker"), Plugins.Gradient(200, 150), settings);

            // Swapped: the drawn cells take the secondary colour. Columns 17 and 19 lie in the
            // bands either side of the edge at 18, which flip; where two bands cross they cancel.
            Assert.Equal(ColorBgra.Red, dst[5, 5]);
            Assert.Equal(ColorBgra.Blue, dst[20, 5]);
            Assert.Equal(ColorBgra.Red, dst[19, 5]);
            Assert.Equal(ColorBgra.Blue, dst[17, 5]);
            Assert.Equal(ColorBgra.Red, dst[17, 17]);
        }

        [Fact]
        public void DotsOfHalfAStepLessHalfTheLineKeepTheSourceAroundOrItsColours()
        {
            Surface src = Plugins.Gradient(100, 60);
            // ForegroundOnly draws just the dots: the dot centred at x 10 reaches x 2, and x 1
            // beside it keeps the source.
            Surface fg = Host.Run(Plugins.Load("GridMaker"), src, Plugins.Settings("GridType=Dotter", "ForegroundOnly=true"));
            Assert.Equal(Black, fg[10, 10]);
            Assert.Equal(Black, fg[2, 10]);
            Assert.Equal(src[1, 10], fg[1, 10]);

            HostSettings settings = Plugins.Settings("GridType=Dotter", "AlphaOnly=true");
            // Only the primary colour's alpha of 100 matters in AlphaOnly mode, where a dot keeps
            // the source colour and takes that alpha.
            settings.PrimaryColor = ColorBgra.FromBgra(0, 0, 0, 100);
            Surface alpha = Host.Run(Plugins.Load("GridMaker"), src, settings);
            ColorBgra dot = src[30, 30], around = src[1, 10];
            dot.A = 100;
            Assert.Equal(dot, alpha[30, 30]);
            // Outside a dot the pixel keeps its source value.
            Assert.Equal(around, alpha[1, 10]);
        }

        [Fact]
        public void VariationDrawsSolidDotsSizedByTheSourcesBrightness()
        {
            Surface src = new Surface(40, 40);
            for (int y = 0; y < 40; y++)
            {
                for (int x = 0; x < 40; x++)
                {
                    src[x, y] = ColorBgra.FromBgr(128, 128, 128);
                }
            }
            Surface dst = Host.Run(Plugins.Load("GridMaker"), src, Plugins.Settings("GridType=Dotter", "Variation=true"));

            // Brightness 0.5 on step 20: centre and radius 6.67, less half the line, so row 7 is drawn from 2 to 12.
            Assert.Equal(White, dst[1, 7]);
            // Every column from 2 to 12 on row 7 is black, with white at 1 and 13 on either side.
            for (int x = 2; x <= 12; x++)
            {
                Assert.Equal(Black, dst[x, 7]);
            }
            Assert.Equal(White, dst[13, 7]);
        }
    }
}
