/*
 * Renders RecolorGray through the example host and checks the colours of one or two pixels for
 * each mode. The first test uses the default settings inside a selection and checks that a pixel
 * outside it is unchanged. The theory runs the other modes with their own channel weights and
 * angle and checks pixel (21, 12).
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class RecolorGrayTests
    {
        [Fact]
        public void RainbowTurnsTheWeightedSumIntoASineHueInsideTheSelection()
        {
            // (21, 12) is R 85 G 65 B 76: the sum 226 read as degrees.
            Surface src = Plugins.Gradient(64, 48);
            HostSettings settings = Plugins.Settings();
            settings.Selection = new Rectangle(4, 2, 56, 44);
            Surface dst = Host.Run(Plugins.Load("RecolorGray"), src, settings);

            Assert.Equal(ColorBgra.FromBgr(219, 39, 36), dst[21, 12]);
            Assert.Equal(ColorBgra.FromBgr(23, 55, 232), dst[40, 30]);
            // (1, 1) is outside the selection, which starts at (4, 2).
            Assert.Equal(src[1, 1], dst[1, 1]);
        }

        [Theory]
        [InlineData("RGB", 50, -20, 10, 0, 153, 25, 37)]   // 37.1 as 0x25.1999: R 37, G 0x19, B 0x99
        [InlineData("GP", 100, 100, 100, 30, 255, 96, 255)] // tangents of 256°, 346° and 436°, clamped
        [InlineData("Gray", 30, 60, 10, -45, 128, 128, 128)] // the GP colour 192, 0, 192 averaged
        public void OtherModesMapTheWeightedSumOfOnePixel(string mode, int red, int green, int blue, int angle, int b, int g, int r)
        {
            Surface src = Plugins.Gradient(64, 48);
            Surface dst = Host.Run(Plugins.Load("RecolorGray"), src,
                Plugins.Settings("Mode=" + mode, "Red=" + red, "Green=" + green, "Blue=" + blue, "Angle=" + angle));

            // Each row gives the expected colour in B, G, R order to match FromBgr.
            Assert.Equal(ColorBgra.FromBgr((byte)b, (byte)g, (byte)r), dst[21, 12]);
        }
    }
}
