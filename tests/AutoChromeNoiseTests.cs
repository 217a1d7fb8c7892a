/*
 * Runs the AutoChromeNoise plugin on a 64 by 48 gradient with three settings: all-orange noise
 * mixed in at a quarter inside a selection, the merge option, and the mask option with a primary
 * colour set. Where the output depends on the source, the expected colour is computed from the
 * source pixel.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class AutoChromeNoiseTests
    {
        [Fact]
        public void AllOrangeNoiseMixedAtAQuarterOverTheSelection()
        {
            Surface src = Plugins.Gradient(64, 48);
            HostSettings settings = Plugins.Settings("Orange=100", "Green=0", "Purple=0", "Backcol=0", "Mix=25");
            settings.Selection = new Rectangle(8, 4, 40, 30);
            Surface dst = Host.Run(Plugins.Load("AutoChromeNoise"), src, settings);

            ColorBgra s = src[30, 20];
            // Each expected channel is a quarter of the noise colour (51, 102, 255 in B, G, R
            // order) plus three quarters of the source, truncated by the byte cast. For example, a
            // source blue of 100 gives 12.75 + 75 = 87.75, stored as 87.
            Assert.Equal(ColorBgra.FromBgr((byte)(51 * 0.25 + 0.75 * s.B), (byte)(102 * 0.25 + 0.75 * s.G), (byte)(255 * 0.25 + 0.75 * s.R)), dst[30, 20]);
            // (4,4) lies left of the selection, which starts at x = 8, so it keeps its source
            // colour.
            Assert.Equal(src[4, 4], dst[4, 4]);
        }

        [Fact]
        public void MergeAveragesWhereTheSourceLeansToTheNoiseColourAndGreysElsewhere()
        {
            Surface src = Plugins.Gradient(64, 48);
            Surface dst = Host.Run(Plugins.Load("AutoChromeNoise"), src, Plugins.Settings("Orange=100", "Green=0", "Purple=0", "Backcol=0", "Merge=true"));

            ColorBgra red = src[60, 2], green = src[2, 45];
            // At (60,2) each channel is the integer mean of the source and the noise colour.
            Assert.Equal(ColorBgra.FromBgr((byte)((red.B + 51) / 2), (byte)((red.G + 102) / 2), (byte)((red.R + 255) / 2)), dst[60, 2]);
            // At (2,45) all three channels take the integer mean of the source's red, green and
            // blue.
            byte grey = (byte)((green.R + green.G + green.B) / 3);
            Assert.Equal(ColorBgra.FromBgr(grey, grey, grey), dst[2, 45]);
        }

        [Fact]
        public void MaskPaintsEachPixelByItsDominantChannelAboveTheCutoff()
        {
            Surface src = Plugins.Gradient(64, 48);
            HostSettings settings = Plugins.Settings("Mask=true", "Backcol=0", "Colvar=60");
            settings.PrimaryColor = ColorBgra.FromBgr(10, 20, 30);
            Surface dst = Host.Run(Plugins.Load("AutoChromeNoise"), src, settings);

            Assert.Equal(ColorBgra.FromBgr(51, 102, 255), dst[60, 2]);
            Assert.Equal(ColorBgra.FromBgr(85, 221, 102), dst[2, 45]);
            // (3,3) is expected to come out as exactly the primary colour.
            Assert.Equal(settings.PrimaryColor, dst[3, 3]);
        }
    }
}
