/*
 * Runs ChangeExtremeColorsEffect on a 64 by 48 gradient in two modes. In linked mode, a dark pixel
 * must turn black and a light one must take red and green of 255 with blue raised by 50 and
 * clamped, while a middle pixel and a pixel outside the selection stay unchanged. In unlinked
 * mode, only red changes.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class ChangeExtremeColorsTests
    {
        [Fact]
        public void LinkedShiftsDarkAndLightPixelsInsideTheSelectionOnly()
        {
            Surface src = Plugins.Gradient(64, 48);
            HostSettings settings = Plugins.Settings("Red=40", "Dark=-100", "Light=50");
            settings.Selection = new Rectangle(4, 2, 56, 44);
            Surface dst = Host.Run(Plugins.Load("ChangeExtremeColorsEffect"), src, settings);

            // The dark pixel's mean is under the limit, its green over it: linked, all three channels fall.
            ColorBgra dark = src[5, 10], light = src[58, 44], middle = src[32, 24];
            // Checks the premise of the test: the dark pixel's mean is within the limit of 40
            // while its green alone exceeds it.
            Assert.True((dark.R + dark.G + dark.B) / 3 <= 40 && dark.G > 40);
            Assert.Equal(ColorBgra.FromBgr(0, 0, 0), dst[5, 10]);
            // For example, a light blue of 230 gives 280, which is clamped to 255.
            Assert.Equal(ColorBgra.FromBgr((byte)(light.B + 50 > 255 ? 255 : light.B + 50), 255, 255), dst[58, 44]);
            Assert.Equal(middle, dst[32, 24]);
            Assert.Equal(src[1, 1], dst[1, 1]);
        }

        [Fact]
        public void UnlinkedTestsEachChannelAgainstItsOwnLimit()
        {
            Surface src = Plugins.Gradient(64, 48);
            Surface dst = Host.Run(Plugins.Load("ChangeExtremeColorsEffect"), src,
                Plugins.Settings("Link=false", "Red=255", "Green=0", "Blue=0", "Dark=30", "LightAdj=false"));

            ColorBgra s = src[10, 20], d = dst[10, 20];
            // Red rises by exactly the dark amount of 30, while green and blue keep their source
            // values.
            Assert.Equal(s.R + 30, d.R);
            Assert.Equal(s.G, d.G);
            Assert.Equal(s.B, d.B);
        }
    }
}
