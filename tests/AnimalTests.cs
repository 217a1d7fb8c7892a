/*
 * Runs the AnimalEffect plugin through the effect host on a 64 by 48 gradient with a selection
 * from (4,2) to (59,45). It checks single output pixels against fixed colours, first with default
 * settings and then for three other mode choices, each with its own distortion value.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class AnimalTests
    {
        /// <summary>
        /// Builds the host settings from name=value strings and sets one selection, so both tests
        /// render the same region.
        /// </summary>
        private static Surface Run(Surface src, params string[] values)
        {
            HostSettings settings = Plugins.Settings(values);
            settings.Selection = new Rectangle(4, 2, 56, 44);
            return Host.Run(Plugins.Load("AnimalEffect"), src, settings);
        }

        [Fact]
        public void NormalModeGivesEachChannelItsOwnTimeFactor()
        {
            Surface src = Plugins.Gradient(64, 48);
            Surface dst = Run(src);

            Assert.Equal(ColorBgra.FromBgr(200, 144, 130), dst[26, 10]);
            Assert.Equal(ColorBgra.FromBgr(210, 149, 130), dst[38, 37]);
            // (1,1) lies above and to the left of the selection's corner at (4,2), so it must keep
            // its source colour.
            Assert.Equal(src[1, 1], dst[1, 1]);
        }

        [Theory]
        [InlineData("Amount3Option2", 6, 23, 16, 231, 160, 130)] // Sinus
        [InlineData("Amount3Option3", 3, 26, 4, 224, 175, 130)]  // Difference
        [InlineData("Amount3Option4", 6, 29, 4, 205, 205, 205)]  // Black & White: the mean factor 1, Normal's green
        public void OtherModesChangeTheDistortionTerm(string mode, int distortion, int x, int y, int b, int g, int r)
        {
            Surface dst = Run(Plugins.Gradient(64, 48), "Amount3=" + mode, "Amount5=" + distortion);

            Assert.Equal(ColorBgra.FromBgr((byte)b, (byte)g, (byte)r), dst[x, y]);
        }
    }
}
