/*
 * Checks the MeltingEffect plugin: with the black shadow mode each column's drip ends on a black
 * row within the range and the rows below stay as the source, and a selection melts exactly as the
 * same region would when run alone. The second test copies the selected region into its own
 * surface, runs both, and compares them pixel by pixel with the selection's offset.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class MeltingTests
    {
        [Fact]
        public void BlackShadowEndsEachDripOnABlackRowWithinTheRange()
        {
            Surface src = Plugins.Gradient(64, 48);
            Surface dst = Host.Run(Plugins.Load("MeltingEffect"), src, Plugins.Settings("tkShadowMode=tkShadowModeOption2"));

            // The drips are scaled so the longest reaches Range 30% of 48 rows: row 14. Each ends on its
            // edge row, darkened by the full 256, and the rows under it are left as they were.
            int longest = 0;
            // For each column, edge is the last row that is black; -1 would fail the range check
            // below.
            for (int x = 0; x < 64; x++)
            {
                int edge = -1;
                for (int y = 0; y < 48; y++)
                {
                    if (dst[x, y] == ColorBgra.Black)
                    {
                        edge = y;
                    }
                }
                // Range 30 % of 48 rows is 14.4, so no drip may end below row 14.
                Assert.InRange(edge, 0, 14);
                longest = System.Math.Max(longest, edge);
                for (int y = edge + 1; y < 48; y++)
                {
                    Assert.Equal(src[x, y], dst[x, y]);
                }
            }
            // At least one drip must reach row 14, since the longest is scaled to the full range.
            Assert.Equal(14, longest);
        }

        [Fact]
        public void SelectionMeltsFromItsOwnTopAsTheSamePictureAloneWould()
        {
            Surface src = Plugins.Gradient(64, 48);
            Rectangle selection = new Rectangle(16, 8, 40, 32);
            Surface alone = new Surface(40, 32);
            // The selected 40×32 block is copied to its own surface, origin (0, 0).
            alone.CopySurface(src, Point.Empty, selection);
            HostSettings settings = Plugins.Settings("tkBothSides=true", "tkRange=60");
            settings.Selection = selection;

            Surface dst = Host.Run(Plugins.Load("MeltingEffect"), src, settings);
            Surface expected = Host.Run(Plugins.Load("MeltingEffect"), alone, Plugins.Settings("tkBothSides=true", "tkRange=60"));

            for (int y = 0; y < 32; y++)
            {
                for (int x = 0; x < 40; x++)
                {
                    // Each pixel is shifted by the selection's origin (16, 8) to find its place in
                    // the full picture.
                    Assert.Equal(expected[x, y], dst[x + 16, y + 8]);
                }
            }
        }
    }
}
