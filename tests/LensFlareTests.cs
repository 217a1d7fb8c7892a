/*
 * Checks the LensFlare plugin's drawing and its dialog. Render tests build a black picture with
 * one white pixel as the light, a default token with every row switched off through its Tbf
 * properties and no blur, then set single properties by name, since the token type is reached
 * through reflection. Dialog tests call the private handlers by reflection: one saves a token
 * through XmlSerializer and loads it back, and one locks a row and checks how the smart spread
 * fills the others. Token, Set, Values and Call are the reflection helpers the tests share.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using EffectHost;
using PaintDotNet;
using PaintDotNet.Effects;
using Xunit;

namespace Tests
{
    public class LensFlareTests
    {
        [Fact]
        public void RingsSitOnTheLineFromTheSelectionCentreThroughTheLight()
        {
            // Selection centre (50, 40), light (30, 30): distance 250 % of 20 % puts the flare at (40, 35).
            // One ring, outer radius 10, inner 0: spacing 10, drawn at radius 6 with a pen 10 wide, and a
            // centre disc; grey 200 · 130/255 = 101.
            Surface src = Picture(100, 80, new Point(30, 30));
            Effect effect = Plugins.Load("LensFlare");
            Host.Prepare(effect, src, new HostSettings { Selection = new Rectangle(10, 10, 80, 60) });
            Surface dst = Host.Render(effect, Token(effect, ("Tbf00", 1), ("Tbd00", 250), ("Tbe00", 10), ("Tbr00", 1), ("Tba00", 0), ("Tbc00", 200), ("Tradiusfx", 100)), src);

            ColorBgra grey = ColorBgra.FromBgr(101, 101, 101);
            // The flare centre (40, 35), a point 6 to the right and a point 6 above all get the
            // grey 101.
            Assert.Equal(grey, dst[40, 35]);
            Assert.Equal(grey, dst[46, 35]);
            Assert.Equal(grey, dst[40, 29]);
            // (40, 50) is 15 below the centre, past the 10-wide pen around radius 6, so it keeps
            // the source.
            Assert.Equal(src[40, 50], dst[40, 50]);
            Assert.Equal(src[5, 5], dst[5, 5]);
        }

        [Fact]
        public void SpokeAngleIsInDegreesLikeTheShapes()
        {
            // Four spokes turned by 45 lie on the diagonals; read as radians they stood at 58.3° + k·90°.
            Surface src = Picture(100, 100, new Point(50, 50));
            Effect effect = Plugins.Load("LensFlare");
            // No selection, so the centre is the picture's centre (50, 50), where the light also
            // is.
            Host.Prepare(effect, src, new HostSettings());
            Surface dst = Host.Render(effect, Token(effect, ("Tbf00", 2), ("Tbe00", 40), ("Tbr00", 4), ("Tba00", 0), ("Tbc00", 255), ("Tbg00", 45),
                ("Tradiusfx", 100), ("Tkwidth", 10)), src);

            Assert.True(dst[64, 64].R > 100);
            Assert.True(dst[36, 64].R > 100);
            // (60, 67) sits between the diagonal spokes and stays black.
            Assert.Equal(ColorBgra.FromBgr(0, 0, 0), dst[60, 67]);
        }

        [Fact]
        public void BlurWeighsNeighboursSixteenThirtyTwoSixteen()
        {
            // Blur 1 over a lone white pixel, nothing drawn: above and below it 32·16·255/4096, diagonally
            // 16·16·255/4096.
            Surface src = Picture(20, 20, new Point(10, 10));
            Effect effect = Plugins.Load("LensFlare");
            Host.Prepare(effect, src, new HostSettings());
            Surface dst = Host.Render(effect, Token(effect, ("Tbluramnt", 1)), src);

            // The 16, 32, 16 kernel sums to 64 per axis, so 4096 in two passes; 32·16·255 / 4096 =
            // 31.9 truncates to 31 and 16·16·255 / 4096 = 15.9 to 15.
            Assert.Equal(ColorBgra.FromBgr(31, 31, 31), dst[10, 9]);
            Assert.Equal(ColorBgra.FromBgr(31, 31, 31), dst[10, 11]);
            Assert.Equal(ColorBgra.FromBgr(15, 15, 15), dst[9, 9]);
            // Two rows from the light lies past the three-tap kernel and stays black.
            Assert.Equal(ColorBgra.FromBgr(0, 0, 0), dst[10, 7]);
        }

        [Fact]
        public void SavedTokenLoadsBackThroughTheDialog()
        {
            using (EffectConfigDialog dialog = Plugins.Load("LensFlare").CreateConfigDialog())
            {
                dialog.LoadToken(null);
                // Cloning lets the edits below leave the dialog's own token as it was.
                EffectConfigToken saved = (EffectConfigToken)dialog.EffectToken.Clone();
                // Each value must be boxed as its property's type, such as 12.5f for a float, or
                // SetValue throws.
                Set(saved, ("Tdistance", 12.5f), ("Tusecolor", true), ("Tirpurc", true), ("Tbluramnt", 0), ("Tbf13", 9),
                    ("Tbd07", -777), ("Tbg05", -30), ("Tbe00", 321));

                // As the Save and Load menu items do: XmlSerializer out and back, then InitDialogFromToken.
                XmlSerializer ser = new XmlSerializer(saved.GetType());
                MemoryStream file = new MemoryStream();
                ser.Serialize(file, saved);
                file.Position = 0;
                // InitDialogFromToken is private, so Call reaches it by reflection with the
                // deserialised copy.
                Call(dialog, "InitDialogFromToken", ser.Deserialize(file));

                // Every public property is compared as a name=value string, so any value lost in
                // the round trip shows by name.
                Assert.Equal(Values(saved), Values(dialog.EffectToken));
            }
        }

        [Fact]
        public void SmartSpreadSkipsALockedRow()
        {
            using (EffectConfigDialog dialog = Plugins.Load("LensFlare").CreateConfigDialog())
            {
                dialog.LoadToken(null);
                Call(dialog, "BtnLock05_Click", null, EventArgs.Empty);
                Call(dialog, "BtnSmart_Click", null, EventArgs.Empty);
                // Reads an int property such as Tbd05 for each row number, padded to two digits.
                int[] Column(string name, params int[] rows) =>
                    rows.Select(i => (int)dialog.EffectToken.GetType().GetProperty(name + i.ToString("00")).GetValue(dialog.EffectToken)).ToArray();

                // Distance 500 to -500 over the 12 steps between unlocked rows; the locked row keeps 200.
                Assert.Equal(new[] { 500, 416, 333, 250, 166, 200, 83, 0, -83, -166, -250, -333, -416, -500 },
                    Column("Tbd", Enumerable.Range(0, 14).ToArray()));
                // The outer radius steps by a fixed (200 - 80) / 13, counting only the unlocked rows.
                Assert.Equal(new[] { 89, 116, 140, 126, 181 }, Column("Tbe", 1, 4, 5, 6, 12));
            }
        }

        /// <summary>An opaque black picture with one white pixel, the light.</summary>
        private static Surface Picture(int width, int height, Point light)
        {
            Surface s = new Surface(width, height);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    s[x, y] = ColorBgra.FromBgr(0, 0, 0);
                }
            }
            s[light.X, light.Y] = ColorBgra.FromBgr(255, 255, 255);
            return s;
        }

        /// <summary>The default token with every row off and no blur, then the given values.</summary>
        private static EffectConfigToken Token(Effect effect, params (string Name, object Value)[] values)
        {
            // The token type is looked up by name in the plugin's assembly and created with its
            // parameterless constructor.
            Type type = effect.GetType().Assembly.GetType("PaintDotNet.Effects.LensFlareConfigToken");
            EffectConfigToken token = (EffectConfigToken)Activator.CreateInstance(type);
            // Setting every Tbf property to 0 switches all rows off before the test's own values.
            Set(token, type.GetProperties().Where(p => p.Name.StartsWith("Tbf")).Select(p => (p.Name, (object)0)).ToArray());
            Set(token, ("Tbluramnt", 0));
            // The given values come last, so they override the zeroed rows and the blur.
            Set(token, values);
            return token;
        }

        private static void Set(EffectConfigToken token, params (string Name, object Value)[] values)
        {
            foreach ((string name, object value) in values)
            {
                // GetProperty returns null for an unknown name, so a misspelled property fails
                // with a NullReferenceException.
                token.GetType().GetProperty(name).SetValue(token, value);
            }
        }

        private static string[] Values(EffectConfigToken token) =>
            token.GetType().GetProperties().Select(p => p.Name + "=" + p.GetValue(token)).ToArray();

        private static void Call(EffectConfigDialog dialog, string method, params object[] args) =>
            dialog.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, args);
    }
}
