/*
 * Renders PerlinTextureEffect through the example host on gradients and checks its symmetry, its
 * continuity and its distort mode. The rainbow test compares pixel pairs mirrored through the
 * selection centre. The seam test compares the largest step between neighbours at the cell
 * boundary with the largest step anywhere else. The distort test checks that a shift past the edge
 * reads the corner pixel.
 */
using System;
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class PerlinTextureTests
    {
        [Fact]
        public void RainbowIsMirroredAroundTheSelectionCentre()
        {
            Surface src = Plugins.Gradient(200, 150);
            HostSettings settings = Plugins.Settings();
            settings.Selection = new Rectangle(20, 10, 120, 90);
            Surface dst = Host.Run(Plugins.Load("PerlinTextureEffect"), src, settings);

            // The centre (80, 55) has noise 0.
            Assert.Equal(ColorBgra.FromBgr(128, 255, 128), dst[80, 55]);
            Assert.NotEqual(dst[80, 55], dst[40, 30]);
            // (40, 30) and (120, 80) are each 40 across and 25 down or up from the centre (80,
            // 55), one on each side, so they mirror each other through it.
            Assert.Equal(dst[40, 30], dst[120, 80]);
            Assert.Equal(src[10, 5], dst[10, 5]);
        }

        [Fact]
        public void NoiseRunsOnWithoutSeamsAcrossItsCells()
        {
            // Cells are 200 pixels: the texture once jumped across x 200 and y 200.
            Surface dst = Host.Run(Plugins.Load("PerlinTextureEffect"), Plugins.Gradient(240, 230),
                Plugins.Settings("Mode=Grey", "Centered=false"));

            int seam = 0, elsewhere = 0;
            for (int a = 1; a < 229; a++)
            {
                for (int b = 1; b < 229; b++)
                {
                    // One pass covers both axes: with a and b swapped, the second term is the step
                    // between rows a and a + 1 in column b, so a == 199 catches both the jump from
                    // x 199 to 200 and the jump from y 199 to 200.
                    int across = Math.Max(Math.Abs(dst[a, b].R - dst[a + 1, b].R), Math.Abs(dst[b, a].R - dst[b, a + 1].R));
                    if (a == 199)
                    {
                        seam = Math.Max(seam, across);
                    }
                    else
                    {
                        elsewhere = Math.Max(elsewhere, across);
                    }
                }
            }
            Assert.InRange(seam, 0, elsewhere);
        }

        [Fact]
        public void DistortSamplesTheSourceClampedToItsEdge()
        {
            Surface src = Plugins.Gradient(200, 150);
            Surface dst = Host.Run(Plugins.Load("PerlinTextureEffect"), src, Plugins.Settings("Mode=Distort", "Centered=false"));

            // The shift at (190, 140) reaches past the corner on both axes.
            Assert.Equal(src[199, 149], dst[190, 140]);
        }
    }
}
