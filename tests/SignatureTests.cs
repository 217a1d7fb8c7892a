using System.Drawing;
using System.IO;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class SignatureTests
    {
        private static readonly Rectangle Selection = new Rectangle(10, 8, 100, 60);

        private static Surface Stamp(params string[] values)
        {
            HostSettings settings = Plugins.Settings(values);
            settings.Selection = Selection;
            return Host.Run(Plugins.Load("SignatureEffect"), Plugins.Gradient(128, 80), settings);
        }

        [Fact]
        public void FilledBoxFramesTheTextInsideTheMarginAndSwapsColours()
        {
            Surface src = Plugins.Gradient(128, 80);
            string[] box = { "Amount2=Sign", "Amount4=DejaVu Sans", "Amount6=6", "Amount9=Amount9Option5", "Amount10=#0000FF", "Amount12=#FF0000", "Amount13=255" };
            ColorBgra red = ColorBgra.FromBgr(0, 0, 255), blue = ColorBgra.FromBgr(255, 0, 0);

            // Top-left: the text at (16, 14), the box from 4 left and 2 above it.
            Surface topLeft = Stamp(box[0], box[1], box[2], box[3], box[4], box[5], box[6], "Amount7=Amount7Option1");
            Assert.Equal(red, topLeft[12, 12]);
            Assert.Equal(src[11, 12], topLeft[11, 12]);
            Assert.Equal(src[12, 11], topLeft[12, 11]);

            // Bottom-right: the box ends 2 short of the margin on the right and 2 past it below, whatever the text's size.
            Surface bottomRight = Stamp(box[0], box[1], box[2], box[3], box[4], box[5], box[6], "Amount7=Amount7Option5", "Amount14=true");
            Assert.Equal(blue, bottomRight[101, 63]);
            Assert.Equal(src[102, 63], bottomRight[102, 63]);
            Assert.Equal(src[101, 64], bottomRight[101, 64]);
        }

        [Fact]
        public void PathModeStampsThePictureAtItsSizeAndFallsBackToTextWhenItIsMissing()
        {
            string path = Path.Combine(Path.GetTempPath(), "SignatureTests-stamp.png");
            Surface picture = Plugins.Gradient(12, 10);
            Host.SavePng(picture, path);
            Surface src = Plugins.Gradient(128, 80);

            // Size 10 keeps the picture's own size; no box is drawn for a picture.
            Surface stamped = Stamp("Amount15=true", "Amount2=" + path, "Amount6=0", "Amount7=Amount7Option1", "Amount9=Amount9Option5", "Amount13=255");
            Assert.Equal(picture[0, 0], stamped[10, 8]);
            Assert.Equal(picture[11, 9], stamped[21, 17]);
            Assert.Equal(src[22, 18], stamped[22, 18]);

            // A missing file is written as text, with its box.
            Surface missing = Stamp("Amount15=true", "Amount2=" + path + ".none", "Amount6=6", "Amount7=Amount7Option1", "Amount9=Amount9Option5", "Amount12=#FF0000", "Amount13=255");
            Assert.Equal(ColorBgra.FromBgr(0, 0, 255), missing[12, 12]);
            File.Delete(path);
        }
    }
}
