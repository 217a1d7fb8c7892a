/*
 * Renders the Spiral effect over a 200 by 150 gradient and checks single pixels of the result.
 * Each pixel should match either an expected colour or the same pixel of an unchanged gradient.
 * Run turns name=value option strings into host settings, then fixes the colours and selection, so
 * each test passes only its own options. The tests probe points worked out from the spiral's
 * geometry to check the half-turned secondary copy, flipping with optional spokes, and colour
 * cycling.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class SpiralTests
    {
        /// <summary>
        /// The two colours differ in both blue and red, so an assertion can tell which of them drew
        /// a pixel.
        /// </summary>
        private static readonly ColorBgra Primary = ColorBgra.FromBgr(0, 255, 255), Secondary = ColorBgra.FromBgr(255, 255, 0);

        // Centre (100, 75) of the selection (20, 10, 160, 130); point k lies at angle t = 40k·π/700 and
        // radius (4, 3)·e^(0.2t). The points checked are in the middle of 6-pixel-wide segments.
        private static Surface Run(params string[] values)
        {
            HostSettings settings = Plugins.Settings(values);
            // Colours and selection are set after the options are parsed, so they hold whatever
            // strings a test passes in.
            settings.PrimaryColor = Primary;
            settings.SecondaryColor = Secondary;
            settings.Selection = new Rectangle(20, 10, 160, 130);
            // Tests compare against their own Plugins.Gradient(200, 150), so a source pixel there
            // stands for a pixel the effect left alone.
            return Host.Run(Plugins.Load("Spiral"), Plugins.Gradient(200, 150), settings);
        }

        [Fact]
        public void SecondarySpiralIsThePrimaryTurnedHalfRoundTheCentre()
        {
            Surface src = Plugins.Gradient(200, 150);
            Surface dst = Run("Steps=80", "BWidth=6", "SCol=true");

            // Segment 78-79 runs (108, 26)-(96, 23); its reflection (91, 123)-(103, 126).
            Assert.Equal(Primary, dst[102, 24]);
            // With SCol=true the half-turned copy is drawn in the secondary colour rather than the
            // primary.
            Assert.Equal(Secondary, dst[97, 124]);
            Assert.Equal(Primary, dst[148, 57]);
            // (51, 57) is where the flip test moves segment 72-73, so without Flip it keeps the
            // gradient.
            Assert.Equal(src[51, 57], dst[51, 57]);
            // (10, 5) lies above and left of the selection's corner (20, 10), so it is never drawn
            // on.
            Assert.Equal(src[10, 5], dst[10, 5]);
        }

        [Theory]
        [InlineData("Lines=false", false)]
        [InlineData("Lines=true", true)]
        public void FlipMirrorsTheSpiralAndLinesJoinItsPointsToTheCentre(string lines, bool spokes)
        {
            Surface src = Plugins.Gradient(200, 150);
            Surface dst = Run("Steps=80", "BWidth=6", "Flip=true", lines);

            // Segment 72-73 moves from (148, 57) to (51, 57); the spoke to point 78, now (91, 26), passes (96, 50).
            Assert.Equal(Primary, dst[51, 57]);
            Assert.Equal(src[148, 57], dst[148, 57]);
            // The spoke pixel is primary only when Lines=true; otherwise it keeps the gradient.
            Assert.Equal(spokes ? Primary : src[96, 50], dst[96, 50]);
        }

        [Fact]
        public void ColourCycleStepsBySpeedTimesColorXOverThePointCount()
        {
            // Segment 79 of 100: phase 79 · 40 · 2π / 100 = 63.2π.
            Surface dst = Run("Steps=100", "BWidth=6", "ColorX=1");

            Assert.Equal(ColorBgra.FromBgr(53, 25, 202), dst[102, 24]);
        }
    }
}
