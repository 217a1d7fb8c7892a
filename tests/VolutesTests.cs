using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class VolutesTests
    {
        // With no angle change the volute is straight: 4 points give a centre line 75 long heading east, and
        // an edge 37.5 below it at the start that closes on the line at the end, filled with the primary colour.
        private static Surface Straight(params string[] values)
        {
            HostSettings settings = Plugins.Settings(values);
            settings.PrimaryColor = ColorBgra.FromBgr(255, 0, 0);
            settings.SecondaryColor = ColorBgra.FromBgr(0, 0, 255);
            return Host.Run(Plugins.Load("VolutesEffect"), Plugins.Gradient(64, 48), settings);
        }

        [Fact]
        public void StraightBandKeepsItsProportionsUnlessFit()
        {
            Surface src = Plugins.Gradient(64, 48);
            string[] straight = { "tPoints=4", "tSteps=1", "tAngle=0" };

            // 75 x 37.5 scaled by 64/75 to the width: 64 x 32 from the top left.
            Surface kept = Straight(straight);
            Assert.Equal(ColorBgra.FromBgr(255, 0, 0), kept[2, 2]);
            Assert.Equal(ColorBgra.FromBgr(255, 0, 0), kept[60, 2]);
            Assert.Equal(src[1, 40], kept[1, 40]);
            Assert.Equal(src[62, 28], kept[62, 28]);

            // Fit scales each axis on its own: the band's start reaches the bottom.
            Surface fit = Straight("tPoints=4", "tSteps=1", "tAngle=0", "tFit=true");
            Assert.Equal(ColorBgra.FromBgr(255, 0, 0), fit[1, 40]);
            Assert.Equal(src[62, 28], fit[62, 28]);
        }

        [Fact]
        public void DotsGoOnTheEdgeSideForRightAndTheCentreSideForLeft()
        {
            // Bounds padded by the dot size 20: scale 64/115. The first square (15 units) is centred at
            // (11.1, 36.2) below the edge for Right, at (11.1, 7.0) above the centre line for Left.
            Surface src = Plugins.Gradient(64, 48);
            Surface right = Straight("tPoints=4", "tSteps=1", "tAngle=0", "tDotMode=Right", "tDotType=Square", "tDotSize=20", "tDist=0");
            Surface left = Straight("tPoints=4", "tSteps=1", "tAngle=0", "tDotMode=Left", "tDotType=Square", "tDotSize=20", "tDist=0");

            Assert.Equal(ColorBgra.FromBgr(0, 0, 255), right[11, 36]);
            Assert.Equal(src[11, 7], right[11, 7]);
            Assert.Equal(ColorBgra.FromBgr(0, 0, 255), left[11, 7]);
            Assert.Equal(src[11, 36], left[11, 36]);
        }
    }
}
