/*
 * Runs FillPaletteEffect and compares output pixels with entries of the host's default palette.
 * The first test uses a repeated grid inside a 256 by 180 selection, and the second a vertical
 * layout over the whole 320 by 240 image.
 */
using System.Collections.Generic;
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class FillPaletteTests
    {
        [Fact]
        public void RepeatsTheSixteenBySixPaletteGridOverTheSelection()
        {
            Surface src = Plugins.Gradient(320, 240);
            HostSettings settings = Plugins.Settings("repeatX=2", "repeatY=3");
            settings.Selection = new Rectangle(20, 30, 256, 180);
            Surface dst = Host.Run(Plugins.Load("FillPaletteEffect"), src, settings);

            // Cells of 256 / 16 / 2 = 8 by 180 / 6 / 3 = 10 pixels: column 17 is column 1 again, row 7 is row 1.
            IReadOnlyList<ColorBgra> palette = Host.DefaultPalette();
            // (157,101) falls in cell column 17 and row 7, which repeat column 1 and row 1, so the
            // index is 1 * 16 + 1 = 17. The + 1 moves the pixel off the cell border.
            Assert.Equal(palette[17], dst[20 + 8 * 17 + 1, 30 + 10 * 7 + 1]);
            // The selection's last pixel lies in column 31 and row 17, which map to column 15 and
            // row 5, the last colour of the grid.
            Assert.Equal(palette[5 * 16 + 15], dst[20 + 255, 30 + 179]);
            Assert.Equal(palette[0], dst[20, 30]);
            Assert.Equal(src[19, 29], dst[19, 29]);
        }

        [Fact]
        public void VerticalLayoutRunsThePaletteDownSixColumns()
        {
            Surface dst = Host.Run(Plugins.Load("FillPaletteEffect"), Plugins.Gradient(320, 240), Plugins.Settings("Vertic=true"));

            // Cells of 320 / 6 by 240 / 16 pixels; column 2, row 3 is colour 2 * 16 + 3.
            IReadOnlyList<ColorBgra> palette = Host.DefaultPalette();
            // (120,50) gives column 120 / 53.3 = 2 and row 50 / 15 = 3, which is index 35; (60,10)
            // gives column 1, row 0 and index 16.
            Assert.Equal(palette[35], dst[120, 50]);
            Assert.Equal(palette[16], dst[60, 10]);
        }
    }
}
