/*
 * Checks the FramesEffect plugin by running it on a gradient picture and reading single pixels
 * across the drawn rings. Run parses the "Name=value" strings into settings and then sets fixed
 * primary and secondary colours and an optional selection, so each expected ring colour can be
 * named directly. Rows are sampled from the left edge inwards, which lets a test walk the bands in
 * the order the frame lays them down.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class FramesTests
    {
        private static readonly ColorBgra Red = ColorBgra.FromBgr(0, 0, 255), Blue = ColorBgra.FromBgr(255, 0, 0);

        /// <summary>
        /// Colours and selection are set on the parsed settings, so every test sees red as primary
        /// and blue as secondary, and a null selection stands for the whole picture.
        /// </summary>
        private static Surface Run(Surface src, Rectangle? selection, params string[] values)
        {
            HostSettings settings = Plugins.Settings(values);
            settings.PrimaryColor = Red;
            settings.SecondaryColor = Blue;
            settings.Selection = selection;
            return Host.Run(Plugins.Load("FramesEffect"), src, settings);
        }

        [Fact]
        public void DoubleBorderPutsPrimaryOutsideSecondaryAndLinesInTheBlendsComplement()
        {
            Surface src = Plugins.Gradient(64, 48);
            Surface dst = Run(src, null, "Choice=BC", "Distance=2", "WidthExt=5", "WidthInt=6", "Lines=true");

            // The blend of blue (255, 0, 0) and red (0, 0, 255) is about (127, 0, 127), as the
            // middle-face test reads; its complement is 255 less each channel, (128, 255, 128).
            ColorBgra line = ColorBgra.FromBgr(128, 255, 128);
            // Walking row 24 from the left: column 0 is the gap of Distance 2 and keeps the
            // source, then the lines and the red and blue bands, then the source again inside by x
            // 20.
            Assert.Equal(src[0, 24], dst[0, 24]);
            Assert.Equal(line, dst[2, 24]);
            Assert.Equal(Red, dst[4, 24]);
            Assert.Equal(line, dst[7, 24]);
            Assert.Equal(Blue, dst[10, 24]);
            Assert.Equal(line, dst[13, 24]);
            Assert.Equal(src[20, 24], dst[20, 24]);
            // The right side shows the inner blue band at x 55 and a separating line at x 61.
            Assert.Equal(Blue, dst[55, 24]);
            Assert.Equal(line, dst[61, 24]);
        }

        [Fact]
        public void MiddleFaceFramesSwapTheSliders_WidthMidSetsTheBlendRingAndWidthIntTheInnermost()
        {
            Surface src = Plugins.Gradient(64, 48);
            Surface dst = Run(src, null, "Choice=FR3", "WidthExt=4", "WidthInt=6", "WidthMid=3");

            // The outer band fills x 0 to 3 (WidthExt 4), the blend ring x 4 to 6 (WidthMid 3),
            // red x 7 to 12 (WidthInt 6), and the source returns at x 13.
            Assert.Equal(ColorBgra.FromBgr(127, 0, 127), dst[4, 24]);
            Assert.Equal(ColorBgra.FromBgr(127, 0, 127), dst[6, 24]);
            Assert.Equal(Red, dst[7, 24]);
            Assert.Equal(Red, dst[12, 24]);
            Assert.Equal(src[13, 24], dst[13, 24]);
        }

        [Fact]
        public void CornerDiagonalsAreMeasuredFromTheSelectionNotFromTheImageOrigin()
        {
            Surface src = Plugins.Gradient(64, 48);
            Surface dst = Run(src, new Rectangle(20, 4, 40, 40), "Choice=FR1", "WidthExt=8", "WidthInt=8");

            // Outer ring: left band below the top-left diagonal, right band above the bottom-right one.
            Assert.Equal(Blue, dst[24, 10]);
            Assert.Equal(Blue, dst[56, 42]);
            Assert.Equal(Red, dst[50, 10]);
            // Inner ring, colours swapped.
            Assert.Equal(Red, dst[30, 20]);
            // A pixel outside the selection is left as the source.
            Assert.Equal(src[2, 2], dst[2, 2]);
        }
    }
}
