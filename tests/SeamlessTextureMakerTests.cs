/*
 * Renders SeamlessTextureMaker through the example host and checks where output pixels take their
 * colour from under the mirror, flip, diagonal, rotate and average modes. Most tests compare a
 * destination pixel with the source pixel that a hand-worked mapping names. The diagonal test
 * instead uses Plugins.CropDifferences, which requires the result inside an offset selection to
 * match the same area rendered on its own.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class SeamlessTextureMakerTests
    {
        [Fact]
        public void MirrorShrinksThePictureIntoEachHalfAndReflectsTheSecond()
        {
            Surface src = Plugins.Gradient(64, 48);
            Surface dst = Host.Run(Plugins.Load("SeamlessTextureMaker"), src, Plugins.Settings());

            // With the default mirror, each half of the 64 × 48 picture holds the whole source
            // shrunk by two, so (10, 5) in the first half reads (20, 10).
            Assert.Equal(src[20, 10], dst[10, 5]);
            // (50, 30) lies in the second half on both axes, so it is measured back from the far
            // edges 63 and 47 before being doubled.
            Assert.Equal(src[(63 - 50) * 2, (47 - 30) * 2], dst[50, 30]);
        }

        [Fact]
        public void FlipsMirrorInsideASelectionAwayFromTheOrigin()
        {
            Surface src = Plugins.Gradient(64, 48);
            HostSettings settings = Plugins.Settings("Flip=Both");
            settings.Selection = new Rectangle(8, 4, 48, 40);
            Surface dst = Host.Run(Plugins.Load("SeamlessTextureMaker"), src, settings);

            // Mirror sends (10,6) to (12,8); flipped across the selection, from x 8..55 and y 4..43, that is (51,39).
            Assert.Equal(src[51, 39], dst[10, 6]);
        }

        [Theory]
        [InlineData("Diag1")]
        [InlineData("Diag2")]
        public void DiagonalAxesReflectInsideASelectionAwayFromTheOrigin(string axis)
        {
            // A count of 0 means that offsetting the selection changes nothing, so the reflection
            // is taken relative to the selection rather than to the picture's origin.
            Assert.Equal(0, Plugins.CropDifferences("SeamlessTextureMaker", Plugins.Gradient(96, 72), new Rectangle(30, 16, 50, 40), Plugins.Settings("Axis=" + axis)));
        }

        [Fact]
        public void RotateFillsTheEdgeRowsOfTheQuarterTurnedQuadrants()
        {
            Surface src = Plugins.Gradient(64, 48);
            Surface dst = Host.Run(Plugins.Load("SeamlessTextureMaker"), src, Plugins.Settings("Choice=Rotate"));

            // Half sizes 32 and 24: the bottom-left quadrant's last row and the top-right quadrant's first
            // row read the far column, (24 - 1) × 2 × 32 / 24 = 61.3, like the rows next to them.
            Assert.Equal(src[61, 28], dst[12, 47]);
            Assert.Equal(src[61, 13], dst[41, 0]);
        }

        // Average with the pixel half a picture away, (0,0), which is fully transparent and replaced first.
        [Theory]
        [InlineData("transp", 10, 20, 30)]
        [InlineData("primcol", 1, 2, 3)]
        [InlineData("secdcol", 4, 5, 6)]
        [InlineData("black", 0, 0, 0)]
        [InlineData("white", 255, 255, 255)]
        [InlineData("original", -1, -1, -1)]
        public void TransparentSamplesAreReplacedBeforeBlending(string transp, int b, int g, int r)
        {
            Surface src = Plugins.Gradient(64, 48);
            // Alpha 0 makes (0, 0) transparent; its colour 10, 20, 30 is what the transp row
            // expects to be kept.
            src[0, 0] = ColorBgra.FromBgra(10, 20, 30, 0);
            HostSettings settings = Plugins.Settings("Choice=Average", "Transp=" + transp);
            settings.PrimaryColor = ColorBgra.FromBgr(1, 2, 3);
            settings.SecondaryColor = ColorBgra.FromBgr(4, 5, 6);
            Surface dst = Host.Run(Plugins.Load("SeamlessTextureMaker"), src, settings);

            ColorBgra here = src[32, 24];
            // A -1 in the row stands for the original mode, where the expected sample is this
            // pixel itself, so the blend must equal it.
            ColorBgra sample = b < 0 ? here : ColorBgra.FromBgr((byte)b, (byte)g, (byte)r);
            // The expected channel adds 0.5 before halving and then truncates to a byte; for
            // example, (10 + 41 + 0.5) / 2 = 25.75 gives 25.
            Assert.Equal(ColorBgra.FromBgr((byte)((sample.B + here.B + 0.5f) / 2f), (byte)((sample.G + here.G + 0.5f) / 2f), (byte)((sample.R + here.R + 0.5f) / 2f)), dst[32, 24]);
        }
    }
}
