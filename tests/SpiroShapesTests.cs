using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class SpiroShapesTests
    {
        [Fact]
        public void RotationTurnsTheRoseAboutTheSelectionCentre()
        {
            // r = 40 sin(3t) about (32, 24), half size: the petal at t = 30° is turned by 30° to point east.
            Surface src = Plugins.Gradient(64, 48);
            HostSettings settings = Plugins.Settings("Frequency=3", "Amplitude=1", "Vertices=300", "Rotate=30", "AntiA=false", "BWidth=3");
            settings.PrimaryColor = ColorBgra.FromBgr(0, 0, 255);
            settings.Selection = new Rectangle(8, 4, 48, 40);
            Surface dst = Host.Run(Plugins.Load("SpiroShapes"), src, settings);

            Assert.Equal(ColorBgra.FromBgr(0, 0, 255), dst[52, 24]);
            Assert.Equal(src[55, 24], dst[55, 24]);
            Assert.Equal(src[49, 34], dst[49, 34]);
        }

        [Fact]
        public void ColourCycleGivesEachRayTheNextPhase()
        {
            // Step pi/3.4 gives 7 rays from the centre; the last (j = 6) has phase 6 / step, which gives R=101 G=252 B=154.
            Surface dst = Host.Run(Plugins.Load("SpiroShapes"), Plugins.Gradient(64, 48),
                Plugins.Settings("Frequency=3", "Amplitude=1", "Vertices=3.4", "DrawL=false", "DrawR=true", "ColorX=1", "AntiA=false", "BWidth=3"));

            Assert.Equal(ColorBgra.FromBgr(154, 252, 101), dst[32, 24]);
        }
    }
}
