/*
 * Checks the Gravity plugin, which moves the pixels that pass a per-channel threshold to one side
 * of the selection and fills the space they leave. Run sets a red primary and a green secondary so
 * the fill colour in each case can be told apart. The tests cover packing to the left inside a
 * selection, the Null orientation that moves nothing, the three Replace fills, and merging of
 * similar neighbouring columns or rows.
 */
using System.Drawing;
using System.Linq;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class GravityTests
    {
        private static readonly ColorBgra Primary = ColorBgra.FromBgr(0, 0, 255), Secondary = ColorBgra.FromBgr(0, 255, 0);

        /// <summary>
        /// Colours and selection are set after the strings are parsed, so every test fills with the
        /// same known colours.
        /// </summary>
        private static Surface Run(Surface src, Rectangle? selection, params string[] values)
        {
            HostSettings settings = Plugins.Settings(values);
            settings.PrimaryColor = Primary;
            settings.SecondaryColor = Secondary;
            settings.Selection = selection;
            return Host.Run(Plugins.Load("Gravity"), src, settings);
        }

        [Fact]
        public void LeftPacksThePixelsOverTheRedThresholdAgainstTheSelectionsLeftEdge()
        {
            // Red exceeds 128 from x 32 on: x 32 to 59 of the selection move to x 4 to 31.
            Surface src = Plugins.Gradient(64, 48);
            // The selection spans x 4 to 59, so the 28 pixels from x 32 to 59 pass the test and
            // land at x 4 to 31.
            Surface dst = Run(src, new Rectangle(4, 2, 56, 40), "Orientation=Left", "Replace=Pc", "Red=128", "Alpha=-1");

            Assert.Equal(src[32, 10], dst[4, 10]);
            Assert.Equal(src[59, 10], dst[31, 10]);
            // Replace=Pc fills the columns the moved pixels left, x 32 to 59, with the primary
            // colour.
            Assert.Equal(Primary, dst[32, 10]);
            Assert.Equal(Primary, dst[59, 10]);
            // x 60 is the first column past the selection (4 + 56), so it is untouched.
            Assert.Equal(src[60, 10], dst[60, 10]);
        }

        [Fact]
        public void NullKeepsPixelsInPlaceAndReplacesTheOthersWithTheChosenFill()
        {
            // Test reverses the threshold: red under 128, so x up to 31, is kept.
            Surface src = Plugins.Gradient(64, 48);
            // Append returns a new sequence, so the base array stays the same for each run below.
            string[] values = { "Orientation=Null", "Test=true", "Red=128", "Alpha=-1" };
            Assert.Equal(src[31, 5], Run(src, null, values)[31, 5]);
            // With no Replace given, the dropped pixel comes back as the primary colour with alpha
            // 0.
            Assert.Equal(ColorBgra.FromBgra(0, 0, 255, 0), Run(src, null, values)[40, 5]);
            Assert.Equal(Secondary, Run(src, null, values.Append("Replace=Sc").ToArray())[40, 5]);
            Assert.Equal(src[40, 5], Run(src, null, values.Append("Replace=Or").ToArray())[40, 5]);
        }

        [Fact]
        public void SimilarColumnsAndRowsMergeWithoutLosingTheLastKeptPixel()
        {
            // Columns (or rows) A A B C: the two A merge, so Right gives fill A B C and Down the same downwards.
            ColorBgra a = ColorBgra.FromBgr(10, 20, 30), b = ColorBgra.FromBgr(40, 50, 60), c = ColorBgra.FromBgr(70, 80, 90);
            // The same four colours go along x in one surface and along y in the other, so Right
            // and Down see the same line.
            ColorBgra[] line = { a, a, b, c };
            Surface columns = new Surface(4, 2), rows = new Surface(2, 4);
            for (int i = 0; i < 4; i++)
            {
                columns[i, 0] = columns[i, 1] = line[i];
                rows[0, i] = rows[1, i] = line[i];
            }
            Surface right = Run(columns, null, "Orientation=Right", "Sim=true", "Replace=Pc");
            Surface down = Run(rows, null, "Orientation=Down", "Sim=true", "Replace=Pc");

            // Packing right leaves the one slot freed by the merged pair at x 0, which takes the
            // primary fill.
            Assert.Equal(new[] { Primary, a, b, c }, new[] { right[0, 1], right[1, 1], right[2, 1], right[3, 1] });
            Assert.Equal(new[] { Primary, a, b, c }, new[] { down[1, 0], down[1, 1], down[1, 2], down[1, 3] });
        }
    }
}
