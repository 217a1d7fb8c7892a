/*
 * Renders the NebulousEffect plug-in through the example host on generated gradients and compares
 * chosen pixels with hand-worked colours. One test places the rainbow relative to an offset
 * selection and checks that a pixel outside the selection keeps its source value. The other runs
 * each alpha mode with the grey level on and checks the alpha that one pixel gets.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class NebulousTests
    {
        [Fact]
        public void RainbowIsCentredOnTheSelectionWithIntegerHalves()
        {
            Surface src = Plugins.Gradient(160, 120);
            HostSettings settings = Plugins.Settings();
            settings.Selection = new Rectangle(20, 10, 101, 80);
            Surface dst = Host.Run(Plugins.Load("NebulousEffect"), src, settings);

            // Centre (20 + 101 / 2, 10 + 80 / 2) = (70, 50): r = 0, t = 0.
            Assert.Equal(ColorBgra.FromBgra(128, 255, 128, 255), dst[70, 50]);
            // 50 pixels to the right: r = 2 * 50 / 100 = 1, t = 1.
            Assert.Equal(ColorBgra.FromBgra(234, 196, 21, 255), dst[120, 50]);
            // (5, 5) lies outside the selection, which starts at (20, 10), so the effect must
            // leave the source pixel there as it was.
            Assert.Equal(src[5, 5], dst[5, 5]);
        }

        [Theory]
        [InlineData("AlphaOptionsNone", 255)]
        [InlineData("AlphaOptionsDark1", 255 - 196)]
        [InlineData("AlphaOptionsDark2", 0)]
        [InlineData("AlphaOptionsLight1", 196)]
        [InlineData("AlphaOptionsLight2", 196)]
        public void GreyAlphaModesFollowTheGreyLevel(string mode, int alpha)
        {
            Surface dst = Host.Run(Plugins.Load("NebulousEffect"), Plugins.Gradient(200, 150), Plugins.Settings("GrayLvl=true", "Alpha=" + mode));

            // At (150, 75): t = 1, grey = 128 + 127 cos 1.
            Assert.Equal(ColorBgra.FromBgra(196, 196, 196, (byte)alpha), dst[150, 75]);
        }
    }
}
