/*
 * Checks the HexaGrid plugin two ways: rendering a flat hexagon grid with a hand-built token, and
 * round-tripping a token through its configuration dialog. The render test prepares the effect
 * with a selection, then renders a token directly, and checks pixels on tile edges inside the
 * selection and on the same edges where they pass outside it. The dialog test loads a token, reads
 * the private controls by reflection to see that each value reached its control, then calls
 * FinishTokenUpdate and checks the token built back from those controls. Field fetches a private
 * instance field by name.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using EffectHost;
using HexaGrid;
using PaintDotNet;
using PaintDotNet.Effects;
using Xunit;

namespace Tests
{
    public class HexaGridTests
    {
        [Fact]
        public void FlatGridIsCentredOnTheSelectionAndClippedToIt()
        {
            // The selection's centre is (100, 80), the centre of the picture too. With sizes 40 the flat
            // tile at x = -1 has its horizontal edges at y = 80 from x = 60 to 100 and at y = 80 + 34.64
            // from x = 0 to 40, each 4 wide.
            Surface src = Plugins.Gradient(200, 160);
            Effect effect = Plugins.Load("HexaGrid");
            // Prepare gives the effect the source and the selection; Render then uses the token
            // below instead of one built from settings.
            Host.Prepare(effect, src, new HostSettings { Selection = new Rectangle(20, 10, 160, 140) });
            EffectPluginConfigToken token = new EffectPluginConfigToken
            {
                SizeHexa = 40, SizeHexb = 40, BrushWidth = 4, AntiAliased = false, Color1 = Color.Red
            };
            Surface dst = Host.Render(effect, token, src);

            ColorBgra red = ColorBgra.FromBgr(0, 0, 255);
            // (80, 80) lies on the edge at y 80 between x 60 and 100.
            Assert.Equal(red, dst[80, 80]);
            // (30, 115) lies in the 4-wide band of the edge at y 114.64 running from x 0 to 40.
            Assert.Equal(red, dst[30, 115]);
            Assert.Equal(src[80, 100], dst[80, 100]);
            // x 10 is on that same edge but left of the selection's x 20, so the clip keeps the
            // source.
            Assert.Equal(src[10, 115], dst[10, 115]);
        }

        [Fact]
        public void DialogShowsALoadedTokenAndGivesItBack()
        {
            EffectPluginConfigToken loaded = new EffectPluginConfigToken
            {
                SizeHexa = 60, SizeHexb = 40, SizeLink = false, BrushWidth = 5, TransAlpha = 128, AntiAliased = false,
                SpotCross = true, DrawMode1 = false, DrawMode4 = true, EndMode = true,
                Color1 = Color.Red, Color2 = Color.Blue, ColorSpot = Color.Yellow
            };
            using (EffectConfigDialog dialog = Plugins.Load("HexaGrid").CreateConfigDialog())
            {
                dialog.LoadToken(loaded);
                // NumericUpDown values are decimals, hence the m suffixes; the token's own fields
                // are compared as ints further on.
                Assert.Equal(new object[] { 60m, 40m, false, 5m, 128m, false, true, false, true, true, Color.Red, Color.Blue, Color.Yellow },
                    new object[]
                    {
                        Field<NumericUpDown>(dialog, "SizeUpDown").Value, Field<NumericUpDown>(dialog, "SizbUpDown").Value,
                        Field<CheckBox>(dialog, "cbSize").Checked, Field<NumericUpDown>(dialog, "BrushUpDown").Value,
                        Field<NumericUpDown>(dialog, "AlphaUpDown").Value, Field<CheckBox>(dialog, "AntiAliased").Checked,
                        Field<CheckBox>(dialog, "SpotCross").Checked, Field<CheckBox>(dialog, "DrawMode1").Checked,
                        Field<CheckBox>(dialog, "DrawMode4").Checked, Field<CheckBox>(dialog, "cbEnd").Checked,
                        Field<Button>(dialog, "ColPick1").BackColor, Field<Button>(dialog, "ColPick2").BackColor,
                        Field<Button>(dialog, "ColPickSpot").BackColor
                    });

                // FinishTokenUpdate rebuilds EffectToken from the controls, so the second check
                // reads what the dialog holds, not the loaded object.
                dialog.FinishTokenUpdate();
                EffectPluginConfigToken back = (EffectPluginConfigToken)dialog.EffectToken;
                Assert.Equal(new object[] { 60, 40, false, 5, 128, false, true, false, true, true, Color.Red, Color.Blue, Color.Yellow },
                    new object[]
                    {
                        back.SizeHexa, back.SizeHexb, back.SizeLink, back.BrushWidth, back.TransAlpha, back.AntiAliased,
                        back.SpotCross, back.DrawMode1, back.DrawMode4, back.EndMode, back.Color1, back.Color2, back.ColorSpot
                    });
            }
        }

        /// <summary>
        /// GetField returns null for a name it does not find, so a renamed control fails here with
        /// a NullReferenceException.
        /// </summary>
        private static T Field<T>(object dialog, string name) =>
            (T)dialog.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
    }
}
