/*
 * Runs the Boutons plugin on a 240 by 180 gradient with a selection from (20,10) to (219,159),
 * drawing a one-character label with a fill of #2040C0 and a red border. One test checks the
 * border, the fill and the untouched outside pixels of a button with square corners. The other
 * compares the default corners with keepRound turned off at one pixel near a corner.
 */
using System.Drawing;
using System.Linq;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class BoutonsTests
    {
        private static Surface Run(Surface src, params string[] values)
        {
            HostSettings settings = Plugins.Settings(values);
            settings.Selection = new Rectangle(20, 10, 200, 150);
            return Host.Run(Plugins.Load("Boutons"), src, settings);
        }

        [Fact]
        public void SquareButtonIsCentredOnTheSelectionWithItsBorderAndFill()
        {
            Surface src = Plugins.Gradient(240, 180);
            Surface dst = Run(src, "textBox=.", "tpoliceTaille=4", "tfond=#2040C0", "tcontour=#FF0000",
                "ttailleXBouton=160", "ttailleYBouton=100", "ttailleBord=3", "troundX=0", "troundY=0");

            // Centre (119.5, 84.5): the button spans x 39.5 to 199.5, y 34.5 to 134.5, its edge under a pen 6 wide.
            Assert.Equal(ColorBgra.FromBgr(0, 0, 255), dst[40, 84]);
            Assert.Equal(ColorBgra.FromBgr(0, 0, 255), dst[119, 133]);
            // #2040C0 is red 32, green 64 and blue 192, so in B, G, R order the fill reads (192,
            // 64, 32).
            Assert.Equal(ColorBgra.FromBgr(192, 64, 32), dst[60, 90]);
            // (25,84) is inside the selection but left of the button edge at 39.5 and its pen, so
            // the source shows through.
            Assert.Equal(src[25, 84], dst[25, 84]);
            Assert.Equal(src[10, 5], dst[10, 5]);
        }

        [Fact]
        public void KeepRoundMakesTheCornersCircularInsteadOfElliptic()
        {
            Surface src = Plugins.Gradient(240, 180);
            string[] values = { "textBox=.", "tpoliceTaille=4", "tfond=#2040C0", "tcontour=#FF0000", "ttailleXBouton=180", "ttailleYBouton=100", "ttailleBord=3" };
            Surface round = Run(src, values);
            // Append returns a new sequence, so the values array itself is unchanged for the round
            // run.
            Surface elliptic = Run(src, values.Append("tkeepRound=false").ToArray());

            // Radii 50 and 50, or 90 and 50: 30 pixels in from the left side, the top edge lies at y 38.7 or 47.2.
            Assert.Equal(ColorBgra.FromBgr(192, 64, 32), round[59, 43]);
            // With elliptic corners, (59,43) lies above the curved top edge, so the source shows
            // there.
            Assert.Equal(src[59, 43], elliptic[59, 43]);
        }
    }
}
