using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class PolygonesTests
    {
        private static Surface Run(Surface src, params string[] values) => Run(src, null, values);

        private static Surface Run(Surface src, Rectangle? selection, params string[] values)
        {
            HostSettings settings = Plugins.Settings(values);
            settings.Selection = selection;
            settings.PrimaryColor = ColorBgra.FromBgr(0, 255, 255);
            return Host.Run(Plugins.Load("Polygones"), src, settings);
        }

        [Fact]
        public void PentagonInThePrimaryColourFitsTheSelection()
        {
            Surface src = Plugins.Gradient(200, 150);
            Surface dst = Run(src, new Rectangle(20, 10, 160, 120), "AntiA=false", "BWidth=5");

            // Centre (100, 70), radius 59: the first edge runs from (100, 11) to (156.1, 51.8).
            Assert.Equal(ColorBgra.FromBgr(0, 255, 255), dst[128, 31]);
            Assert.Equal(src[100, 70], dst[100, 70]);
            Assert.Equal(src[10, 5], dst[10, 5]);
        }

        [Fact]
        public void StarLinesTakeTheirColourFromTheirIndex()
        {
            Surface dst = Run(Plugins.Gradient(200, 150), "AntiA=false", "BWidth=5", "Stars=2", "ColorX=1");

            // Phase step 2 * 2π / 5; each point is the middle of a line, between its crossings.
            Assert.Equal(ColorBgra.FromBgr(128, 255, 128), dst[122, 68]);
            Assert.Equal(ColorBgra.FromBgr(202, 25, 53), dst[113, 93]);
        }

        [Fact]
        public void ClampStretchesTheFigureToBothSides()
        {
            Surface dst = Run(Plugins.Gradient(200, 150), "AntiA=false", "BWidth=5", "Quantity=4", "Rotation=0", "Clamp=true");

            // Radii 99 and 74: the edge from (199, 75) to (100, 149) passes (149, 112.4).
            Assert.Equal(ColorBgra.FromBgr(0, 255, 255), dst[149, 112]);
        }

        // Spokes to the centre; the top one ends at y = 38.5 and is 10 wide. (libgdiplus draws Triangle caps flat.)
        [Theory]
        [InlineData("None", false)]
        [InlineData("Round", true)]
        public void EndCapsReachPastTheLineEnd(string cap, bool covered)
        {
            Surface src = Plugins.Gradient(200, 150);
            Surface dst = Run(src, "AntiA=false", "BWidth=10", "Quantity=6", "Stars=6", "Zoom=50", "EndCaps=" + cap);

            Assert.Equal(covered ? ColorBgra.FromBgr(0, 255, 255) : src[100, 35], dst[100, 35]);
        }
    }
}
