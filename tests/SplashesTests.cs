/*
 * Renders the Splashes effect with global rotation 0 and 90 and checks where the outer vertex
 * lands. It also checks that aliased drawing leaves only pure primary pixels or untouched ones.
 * The local Splash function fixes radii, colour, pen width and selection, so only the rotation
 * changes.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class SplashesTests
    {
        [Fact]
        public void OuterVertexSitsAtTheExternalRadiusTurnedByTheGlobalRotation()
        {
            Surface src = Plugins.Gradient(64, 48);
            ColorBgra red = ColorBgra.FromBgr(0, 0, 255);
            Surface Splash(string rotation)
            {
                HostSettings settings = Plugins.Settings("ExtRadius=18", "IntRadius=8", "AAlias=false", rotation);
                settings.PrimaryColor = red;
                settings.BrushWidth = 3;
                settings.Selection = new Rectangle(8, 4, 48, 40);
                return Host.Run(Plugins.Load("Splashes"), src, settings);
            }

            // The selection's centre is (8 + 48/2, 4 + 40/2) = (32, 24); vertex 0 lies at angle -IntRot.
            Surface plain = Splash("IntRot=0"), turned = Splash("IntRot=90");
            // With no rotation, vertex 0 lies 18 east of the centre: 32 + 18 = 50.
            Assert.Equal(red, plain[50, 24]);
            Assert.Equal(src[32, 6], plain[32, 6]);
            // Turning by 90 puts it 18 above the centre: 24 - 18 = 6.
            Assert.Equal(red, turned[32, 6]);
            Assert.Equal(src[50, 24], turned[50, 24]);

            // Without anti-aliasing a 3 px pen leaves no blended pixels.
            for (int y = 4; y < 44; y++)
            {
                for (int x = 8; x < 56; x++)
                {
                    // Each pixel in the selection must be exactly red or exactly the source
                    // colour.
                    Assert.True(plain[x, y] == red || plain[x, y] == src[x, y], $"({x}, {y}) is {plain[x, y].Bgra:X8}");
                }
            }
        }
    }
}
