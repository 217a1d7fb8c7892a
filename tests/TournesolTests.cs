/*
 * Runs the Tournesol effect over a 200 by 150 gradient with aliased square seeds. One test checks
 * where the first seed lands for a given offset and selection. The other checks which default
 * palette entries fill the first two seeds.
 */
using System.Collections.Generic;
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class TournesolTests
    {
        [Fact]
        public void FirstSeedIsASeedRadiusSquareOnTheOffsetCentreOfTheSelection()
        {
            Surface src = Plugins.Gradient(200, 150);
            HostSettings settings = Plugins.Settings("Quantity=1", "SeedRadius=10", "Squares=true", "AntiAlias=false", "Offset=0.1,0.2");
            settings.PrimaryColor = ColorBgra.Red;
            settings.Selection = new Rectangle(40, 20, 100, 80);
            Surface dst = Host.Run(Plugins.Load("TournesolEffect"), src, settings);

            // Centre (0.1 * 100 + 50 + 40, 0.2 * 80 + 40 + 20) = (100, 76): the square spans 95..104, 71..80.
            Assert.Equal(ColorBgra.Red, dst[95, 71]);
            // Both opposite corners are red, so the square covers 10 by 10 pixels.
            Assert.Equal(ColorBgra.Red, dst[104, 80]);
            // One pixel left of the square and one pixel below it, the source shows through.
            Assert.Equal(src[94, 76], dst[94, 76]);
            Assert.Equal(src[100, 81], dst[100, 81]);
        }

        [Fact]
        public void PaletteColoursStepDownTwicePerSeedWithTheSecondaryColour()
        {
            Surface src = Plugins.Gradient(200, 150);
            // No selection is set, so the centre is the image's own centre (100, 75), where seed 0
            // is probed.
            Surface dst = Host.Run(Plugins.Load("TournesolEffect"), src, Plugins.Settings("Quantity=2", "Radius=60", "SeedRadius=10",
                "Squares=true", "AntiAlias=false", "SecColor=true", "NumberOfColors=4", "StartingColor=10"));

            // Entries 13 down to 10 (1-based): seed 0 fills with the 13th, seed 1, at radius 30 and a
            // golden turn from the centre, with the 10th.
            IReadOnlyList<ColorBgra> palette = Host.DefaultPalette();
            Assert.Equal(palette[12], dst[100, 75]);
            // (79, 52) is about 31 pixels from (100, 75), inside seed 1's square at radius 30.
            Assert.Equal(palette[9], dst[79, 52]);
        }
    }
}
