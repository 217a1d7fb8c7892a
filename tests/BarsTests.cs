/*
 * Runs the Bars plugin on a 160 by 90 gradient with a red primary, a blue secondary and a
 * selection from (20,10) to (119,69). The first test checks that fitted bars with no primary part
 * cover the selection in blue, that Switch gives red instead, and that pixels just outside stay
 * unchanged. The second checks that a transparency of 128 blends the blue bar over the source.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class BarsTests
    {
        private static Surface Run(Surface src, params string[] values)
        {
            HostSettings settings = Plugins.Settings(values);
            settings.PrimaryColor = ColorBgra.FromBgr(0, 0, 255);
            settings.SecondaryColor = ColorBgra.FromBgr(255, 0, 0);
            settings.Selection = new Rectangle(20, 10, 100, 60);
            return Host.Run(Plugins.Load("Bars"), src, settings);
        }

        [Fact]
        public void FitWithNoPrimaryPartFillsTheSelectionWithTheSecondaryBarsAndSwitchSwapsTheColours()
        {
            Surface src = Plugins.Gradient(160, 90);
            Surface dst = Run(src, "Choice=Right", "Width=10", "LengthPC=0", "Fit=true");
            Surface switched = Run(src, "Choice=Left", "Width=10", "LengthPC=0", "Fit=true", "Switch=true");

            // Two opposite corners of the selection and one point inside it.
            foreach (Point p in new[] { new Point(20, 10), new Point(119, 69), new Point(70, 35) })
            {
                Assert.Equal(ColorBgra.FromBgr(255, 0, 0), dst[p.X, p.Y]);
                Assert.Equal(ColorBgra.FromBgr(0, 0, 255), switched[p.X, p.Y]);
            }
            // (19,9) and (120,70) each sit one pixel beyond a corner of the selection.
            Assert.Equal(src[19, 9], dst[19, 9]);
            Assert.Equal(src[120, 70], dst[120, 70]);
        }

        [Fact]
        public void TransparencyReplacesTheBarAlphaAndBlendsOverTheSource()
        {
            Surface src = Plugins.Gradient(160, 90);
            Surface dst = Run(src, "Choice=Top", "Width=10", "LengthPC=0", "Fit=true", "Transp=128");

            ColorBgra s = src[50, 40], d = dst[50, 40];
            // Blue is the bar's 255 weighted 128 plus the source weighted 127, over 255; a source
            // blue of 100 gives 45340 / 255 = 177. Red has no bar part, so only the source's share
            // is left. Both allow a difference of one.
            Assert.InRange(d.B, (255 * 128 + s.B * 127) / 255 - 1, (255 * 128 + s.B * 127) / 255 + 1);
            Assert.InRange(d.R, s.R * 127 / 255 - 1, s.R * 127 / 255 + 1);
            Assert.Equal(255, d.A);
        }
    }
}
