/*
 * Checks the Moire plugin by running it with set zoom, light and fog per channel and an offset
 * centre, then comparing two pixels with exact BGRA values and one outside the selection with the
 * source.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class MoireTests
    {
        [Fact]
        public void EachChannelIsLightPlusFogTimesSineOfDistanceAroundTheOffsetCentre()
        {
            // Selection centre (32, 24); Offset 1,0.5 scales it to (64, 36).
            Surface src = Plugins.Gradient(64, 48);
            HostSettings settings = Plugins.Settings("GZoom=20", "GLight=60", "GFog=50", "BZoom=3", "AZoom=9", "ALight=100", "AFog=50", "Offset=1,0.5");
            settings.Selection = new Rectangle(4, 2, 56, 44);
            Surface dst = Host.Run(Plugins.Load("Moire"), src, settings);

            Assert.Equal(ColorBgra.FromBgra(33, 72, 87, 144), dst[40, 30]);
            Assert.Equal(ColorBgra.FromBgra(10, 103, 41, 139), dst[20, 10]);
            // (1, 1) lies outside the selection and keeps the source.
            Assert.Equal(src[1, 1], dst[1, 1]);
        }
    }
}
