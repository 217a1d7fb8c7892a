/*
 * Tests the SpiroGraph effect by rendering tokens and by driving its configuration dialog. Render
 * loads the effect, calls Prepare with the colours and selection, then renders one token over the
 * source. Two render tests probe pixels on, inside and beyond the figure. The dialog test loads a
 * token, reads the dialog's private controls by reflection through Field, and has the dialog build
 * a token back from those controls.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using EffectHost;
using PaintDotNet;
using PaintDotNet.Effects;
using Xunit;

namespace Tests
{
    public class SpiroGraphTests
    {
        private static readonly ColorBgra Primary = ColorBgra.FromBgr(255, 0, 0), Secondary = ColorBgra.FromBgr(0, 255, 255);

        private static Surface Render(Surface src, Rectangle selection, SpiroGraphConfigToken token)
        {
            Effect effect = Plugins.Load("SpiroGraph");
            Host.Prepare(effect, src, new HostSettings { PrimaryColor = Primary, SecondaryColor = Secondary, Selection = selection });
            return Host.Render(effect, token, src);
        }

        [Fact]
        public void LevelsShrinkInwardsInAlternatingColours()
        {
            // A square of radius 49 about (100, 50), with vertex 0 at (149, 50); each level moves every
            // vertex a fifth of the way to the next, so level 1 reaches x = 139.2 and level 2 x = 129.4.
            Surface src = Plugins.Gradient(200, 100);
            // This token equals the one in the fit test except for the eleventh argument, which is
            // false here and true there.
            Surface dst = Render(src, src.Bounds, new SpiroGraphConfigToken(4, 5, 50, 98, 0, 100, false, false, true, false, false, false));

            // (144, 50) lies near vertex 0 at x = 149 on the outermost level, which is drawn in
            // the primary colour.
            Assert.Equal(Primary, dst[144, 50]);
            // (134, 58) lies between level 1 (x = 139.2) and level 2 (x = 129.4) on a level drawn
            // in the secondary colour.
            Assert.Equal(Secondary, dst[134, 58]);
            // (160, 50) is beyond the outermost vertex at x = 149, so it keeps the gradient.
            Assert.Equal(src[160, 50], dst[160, 50]);
            Assert.Equal(src[130, 15], dst[130, 15]);
        }

        [Fact]
        public void FitImageSizeStretchesTheZoomedFigureOverASelectionAwayFromTheOrigin()
        {
            // Selection 250 by 120 about (425, 110): zoom 98 gives half sizes 122 and 58, so the square's
            // vertices lie at x = 425 ± 122 and y = 110 ± 58, and (485, 70) is outside it.
            Surface src = Plugins.Gradient(600, 200);
            Surface dst = Render(src, new Rectangle(300, 50, 250, 120), new SpiroGraphConfigToken(4, 5, 50, 98, 0, 100, false, false, true, false, true, false));

            // These probes lie near the right and bottom vertices, (425 + 122, 110) = (547, 110)
            // and (425, 110 + 58) = (425, 168).
            Assert.Equal(Primary, dst[535, 110]);
            Assert.Equal(Primary, dst[425, 160]);
            Assert.Equal(src[485, 70], dst[485, 70]);
            // (555, 110) is right of the vertex at x = 547 but still inside the image, so the
            // gradient shows through.
            Assert.Equal(src[555, 110], dst[555, 110]);
        }

        [Fact]
        public void DialogShowsALoadedTokenAndGivesItBack()
        {
            SpiroGraphConfigToken loaded = new SpiroGraphConfigToken(8, 20, 80, 150, -45, 40, true, false, false, true, true, true);
            // The using block disposes the dialog even when an assertion fails.
            using (EffectConfigDialog dialog = Plugins.Load("SpiroGraph").CreateConfigDialog())
            {
                dialog.LoadToken(loaded);
                // The expected values follow the token constructor's order: six amounts, then six
                // flags.
                object[] expected = { 8, 20, 80, 150, -45, 40, true, false, false, true, true, true };
                Assert.Equal(expected, new object[]
                {
                    Field<TrackBar>(dialog, "sAmount1").Value, Field<TrackBar>(dialog, "sAmount2").Value, Field<TrackBar>(dialog, "sAmount3").Value,
                    Field<TrackBar>(dialog, "sAmount4").Value, Field<TrackBar>(dialog, "sAmount5").Value, Field<TrackBar>(dialog, "sAmount6").Value,
                    Field<CheckBox>(dialog, "checkBox1").Checked, Field<CheckBox>(dialog, "checkBox2").Checked, Field<CheckBox>(dialog, "checkBox3").Checked,
                    Field<CheckBox>(dialog, "checkBox4").Checked, Field<CheckBox>(dialog, "checkBox5").Checked, Field<CheckBox>(dialog, "checkBox6").Checked
                });
                // The numeric boxes hold decimals, so they are compared with decimal literals in a
                // separate assertion.
                Assert.Equal(new[] { 8m, 20m, 80m, 150m, -45m, 40m }, new[]
                {
                    Field<NumericUpDown>(dialog, "nAmount1").Value, Field<NumericUpDown>(dialog, "nAmount2").Value, Field<NumericUpDown>(dialog, "nAmount3").Value,
                    Field<NumericUpDown>(dialog, "nAmount4").Value, Field<NumericUpDown>(dialog, "nAmount5").Value, Field<NumericUpDown>(dialog, "nAmount6").Value
                });

                // The token is read only after FinishTokenUpdate, which has the dialog write its
                // controls into EffectToken.
                dialog.FinishTokenUpdate();
                SpiroGraphConfigToken back = (SpiroGraphConfigToken)dialog.EffectToken;
                Assert.Equal(expected, new object[]
                {
                    back.amount1, back.amount2, back.amount3, back.amount4, back.amount5, back.amount6,
                    back.checkb1, back.checkb2, back.checkb3, back.checkb4, back.checkb5, back.checkb6
                });
            }
        }

        /// <summary>
        /// This reads a private instance field by name; a misspelt name makes GetField return null,
        /// and the next call then throws.
        /// </summary>
        private static T Field<T>(object dialog, string name) =>
            (T)dialog.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
    }
}
