using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class JuliaPlusTests
    {
        // An escape radius of 0.1 stops the iteration at once outside it, so a pixel's value is the
        // smoothing term alone, 2 ln 256 / ln |c|^2 - 2, times Heat 20.
        private static readonly string[] Escaped = { "Power10=-1", "Heat=20", "EffectR=0", "EffectG=100", "EffectB=0" };

        private static Surface Run(params string[] more)
        {
            string[] values = new string[Escaped.Length + more.Length];
            Escaped.CopyTo(values, 0);
            more.CopyTo(values, Escaped.Length);
            return Host.Run(Plugins.Load("JuliaPlusEffect"), Plugins.Gradient(200, 200), Plugins.Settings(values));
        }

        [Fact]
        public void ChannelsTakeTheValueLessTheirShiftAndAlphaAQuarterMore()
        {
            // (190, 190) maps to (0.9, 0.9), turned into c = (0, 1.8): 20 * (2 ln 256 / ln 3.24 - 2) = 148.7.
            Assert.Equal(ColorBgra.FromBgra(148, 48, 148, 185), Run()[190, 190]);
        }

        [Fact]
        public void QualityAveragesSamplesSpreadOverThePixel()
        {
            // Quality 1: samples at (0, 0) and (0.5, 0.5), which round to pixels 189 and 190 (152.3 and 148.7).
            Assert.Equal(ColorBgra.FromBgra(150, 50, 150, 187), Run("Quality=1")[189, 189]);
        }
    }
}
