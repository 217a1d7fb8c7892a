/*
 * Renders RandLinesEffect through the example host with fixed primary and secondary colours and
 * checks properties that hold for any random layout. A helper runs the effect with anti-aliasing
 * turned off and returns every pixel that differs from the gradient source. The tests then check
 * where those pixels lie, which colours they take, and that a gradient mode keeps the primary's
 * hue.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class RandLinesTests
    {
        private static readonly ColorBgra Primary = ColorBgra.FromBgr(0, 0, 255), Secondary = ColorBgra.FromBgr(255, 0, 0);

        // The layout is random on every run, so these check what holds for any layout.
        private static List<Point> ChangedPixels(Rectangle selection, out Surface dst, params string[] values)
        {
            Surface src = Plugins.Gradient(200, 150);
            // Anti-aliasing is appended to every run so that drawn pixels carry exact colours
            // rather than blends with the source, which the exact-colour assertions below depend
            // on.
            HostSettings settings = Plugins.Settings(values.Concat(new[] { "AntiA=false" }).ToArray());
            settings.PrimaryColor = Primary;
            settings.SecondaryColor = Secondary;
            settings.Selection = selection;
            dst = Host.Run(Plugins.Load("RandLinesEffect"), src, settings);
            List<Point> changed = new List<Point>();
            for (int y = 0; y < 150; y++)
            {
                for (int x = 0; x < 200; x++)
                {
                    if (dst[x, y] != src[x, y])
                    {
                        changed.Add(new Point(x, y));
                    }
                }
            }
            return changed;
        }

        [Fact]
        public void ClampedLineRunsFromOneSideOfTheSelectionToAnother()
        {
            Rectangle sel = new Rectangle(30, 20, 150, 110);
            List<Point> changed = ChangedPixels(sel, out Surface dst, "Quantity=1", "Thickness=5");

            Assert.All(changed, p => Assert.True(sel.Contains(p)));
            Assert.All(changed, p => Assert.Equal(Primary, dst[p.X, p.Y]));
            // Counts how many of the four selection edges the line reaches; Right and Bottom are
            // exclusive, hence the - 1. A line running from one side to another touches at least
            // two of them.
            int sides = new[] { changed.Any(p => p.X == sel.Left), changed.Any(p => p.X == sel.Right - 1), changed.Any(p => p.Y == sel.Top), changed.Any(p => p.Y == sel.Bottom - 1) }.Count(b => b);
            Assert.True(sides >= 2, $"the line touches {sides} side(s)");
        }

        [Theory]
        [InlineData("Secondary", false)]
        [InlineData("RandomPS", true)]
        public void FixedColourModesUseOnlyTheirColours(string mode, bool primaryToo)
        {
            List<Point> changed = ChangedPixels(new Rectangle(0, 0, 200, 150), out Surface dst, "ColorMode=" + mode);

            Assert.NotEmpty(changed);
            // When primaryToo is false, any changed pixel in the primary colour fails the test.
            Assert.All(changed, p => Assert.True(dst[p.X, p.Y] == Secondary || (primaryToo && dst[p.X, p.Y] == Primary)));
        }

        [Fact]
        public void GradientModeKeepsThePrimaryHue()
        {
            // Pure red has hue 0: the shades have R = V and G = B = V (1 - S).
            List<Point> changed = ChangedPixels(new Rectangle(0, 0, 200, 150), out Surface dst, "ColorMode=GradPrimR");

            Assert.NotEmpty(changed);
            Assert.All(changed, p => Assert.True(dst[p.X, p.Y].G == dst[p.X, p.Y].B && dst[p.X, p.Y].R >= dst[p.X, p.Y].G));
            // More than one distinct colour shows that the shades really vary rather than all
            // being a single colour.
            Assert.True(changed.Select(p => dst[p.X, p.Y]).Distinct().Count() > 1);
        }
    }
}
