/*
 * Checks the XY coordinates effect on a 100 by 48 gradient. One test checks where each grid cell's
 * white label box starts; the other checks that a second text line appears only in the XY form.
 * Run fixes a red primary, a blue secondary and the selection (10, 8, 90, 40).
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class XYCoordsTests
    {
        private static Surface Run(Surface src, params string[] values)
        {
            HostSettings settings = Plugins.Settings(values);
            settings.PrimaryColor = ColorBgra.FromBgr(0, 0, 255);
            settings.SecondaryColor = ColorBgra.FromBgr(255, 0, 0);
            settings.Selection = new Rectangle(10, 8, 90, 40);
            return Host.Run(Plugins.Load("XYCoordsEffect"), src, settings);
        }

        [Fact]
        public void EachCellsWhiteBoxStartsAtTheOffsetLabelLessThreePixels()
        {
            // Offset 0,0 puts the labels half a step in: (10 + 20, 8 + 15), the box 3 pixels up and left.
            Surface src = Plugins.Gradient(100, 48);
            Surface dst = Run(src, "StepX=40", "StepY=30", "Offset=0,0");

            // (27, 20) is (30 - 3, 23 - 3), the first box's top-left pixel.
            Assert.Equal(ColorBgra.White, dst[27, 20]);
            // The next cell's box starts one 40-pixel step to the right, at x = 67.
            Assert.Equal(ColorBgra.White, dst[67, 20]);
            // One pixel left of a box, or one pixel above it, keeps the gradient.
            Assert.Equal(src[26, 20], dst[26, 20]);
            Assert.Equal(src[27, 19], dst[27, 19]);
            Assert.Equal(src[66, 20], dst[66, 20]);
        }

        [Fact]
        public void OnlyTheXYFormWritesASecondLine()
        {
            Surface src = Plugins.Gradient(100, 48);
            int RedInSecondLine(Surface s)
            {
                int n = 0;
                for (int y = 35; y <= 40; y++)
                {
                    for (int x = 27; x < 49; x++)
                    {
                        // A pixel counts as red text when its red exceeds its blue by more than
                        // 60.
                        n += s[x, y].R > s[x, y].B + 60 ? 1 : 0;
                    }
                }
                return n;
            }

            Assert.True(RedInSecondLine(Run(src, "StepX=40", "StepY=30", "Offset=0,0", "XY=true")) > 0);
            // Without the XY form, no pixel in rows 35 to 40 of that band counts as red.
            Assert.Equal(0, RedInSecondLine(Run(src, "StepX=40", "StepY=30", "Offset=0,0", "XY=false")));
        }
    }
}
