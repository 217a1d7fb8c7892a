using System.Drawing;
using System.Linq;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class StarsTests
    {
        private static readonly ColorBgra Red = ColorBgra.FromBgr(0, 0, 255), Blue = ColorBgra.FromBgr(255, 0, 0);

        // Stars of R1 16 and R2 8 about the selection's centre (8 + 48/2, 4 + 40/2) = (32, 24), drawn aliased.
        private static Surface Star(params string[] values)
        {
            HostSettings settings = Plugins.Settings(new[] { "RadiusExt=16", "RadiusInt=8", "BWidth=3", "AntiAlias=false" }.Concat(values).ToArray());
            settings.PrimaryColor = Red;
            settings.SecondaryColor = Blue;
            settings.Selection = new Rectangle(8, 4, 48, 40);
            return Host.Run(Plugins.Load("StarsEffect"), Plugins.Gradient(64, 48), settings);
        }

        [Fact]
        public void ModesDrawTheOutlineTheRaysOrBoth()
        {
            // 4 points: (38, 24) lies on the ray to the outer vertex (48, 24), (43, 27) on the edge from it to the inner vertex at 45°.
            Surface src = Plugins.Gradient(64, 48);
            Surface lines = Star("Quantity=4", "DrawMode=DrawModeOption1"), rays = Star("Quantity=4", "DrawMode=DrawModeOption2"), both = Star("Quantity=4");
            Assert.Equal(Red, lines[43, 27]);
            Assert.Equal(src[38, 24], lines[38, 24]);
            Assert.Equal(Red, rays[38, 24]);
            Assert.Equal(src[43, 27], rays[43, 27]);
            Assert.Equal(Red, both[38, 24]);
            Assert.Equal(Red, both[43, 27]);
            Assert.Equal(src[2, 2], both[2, 2]);
        }

        [Fact]
        public void EndCapsExtendTheRayByHalfTheWidth()
        {
            // One point: a single horizontal ray 8 px wide ending at (48, 24).
            Surface src = Plugins.Gradient(64, 48);
            string[] ray = { "Quantity=1", "BWidth=8", "DrawMode=DrawModeOption2" };
            Surface none = Star(ray.Append("EndCaps=None").ToArray()), round = Star(ray.Append("EndCaps=Round").ToArray()), square = Star(ray.Append("EndCaps=Square").ToArray());
            Assert.Equal(Red, none[47, 20]);
            Assert.Equal(src[48, 24], none[48, 24]);
            Assert.Equal(Red, round[51, 24]);
            Assert.Equal(src[51, 21], round[51, 21]);
            Assert.Equal(Red, square[51, 21]);
            Assert.Equal(src[52, 24], square[52, 24]);
        }

        [Fact]
        public void RepeatsShrinkByTheStepAndShadeTowardsTheSecondaryColour()
        {
            // Step -25: rays of 16, 12 and 8; the first keeps the primary, the others take k = 2/3 and 1 of the way to the secondary.
            string[] repeats = { "Quantity=4", "Repeat=3", "Step=-25", "EndCaps=None", "DrawMode=DrawModeOption2" };
            Surface graded = Star(repeats), plain = Star(repeats.Append("Grad=false").ToArray());
            Assert.Equal(Red, graded[46, 24]);
            Assert.Equal(ColorBgra.FromBgr(170, 0, 85), graded[42, 24]);
            Assert.Equal(Blue, graded[37, 24]);
            Assert.Equal(Red, plain[42, 24]);
            Assert.Equal(Red, plain[37, 24]);
        }
    }
}
