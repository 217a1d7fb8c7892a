/*
 * Renders RandomMaze1 through the example host with a known wall colour and checks, by sampling
 * pixels on the cell grid, that the random maze is perfect. Each cell's west and north walls are
 * read at the midpoint of the wall line. The test checks that the border is closed except for the
 * optional entrance and exit, then flood-fills from cell (0, 0) and counts the open inner walls.
 */
using System.Collections.Generic;
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class RandomMaze1Tests
    {
        private static readonly ColorBgra Wall = ColorBgra.FromBgr(0, 255, 255);

        // The maze is random on every run; what holds for any maze is checked. Selection (20, 10, 160, 140),
        // margin 10 and 10 cells give steps of 14 by 12, or 12 by 12 for square cells, from (30, 20).
        [Theory]
        [InlineData("Square=true", "Exit=true", 12f)]
        [InlineData("Square=false", "Exit=false", 14f)]
        public void MazeIsPerfectAndOpensOnlyAtItsStartAndEnd(string square, string exit, float stepX)
        {
            HostSettings settings = Plugins.Settings("SizeX=10", "AntiA=false", "EndCaps=None", square, exit);
            settings.PrimaryColor = Wall;
            settings.Selection = new Rectangle(20, 10, 160, 140);
            Surface dst = Host.Run(Plugins.Load("RandomMaze1"), Plugins.Gradient(200, 150), settings);

            const int n = 10;
            const float stepY = 12f;
            bool IsWall(float x, float y) => dst[(int)x, (int)y] == Wall;
            // West(i, j) samples the middle of the vertical line at column i, so i runs 0..n, with
            // n being the east border; North(i, j) does the same for the horizontal line at row j.
            bool West(int i, int j) => IsWall(30 + i * stepX, 20 + j * stepY + stepY / 2);
            bool North(int i, int j) => IsWall(30 + i * stepX + stepX / 2, 20 + j * stepY);

            bool opens = exit == "Exit=true";
            for (int k = 0; k < n; k++)
            {
                Assert.Equal(!(opens && k == 0), West(0, k));
                Assert.Equal(!(opens && k == n - 1), West(n, k));
                Assert.True(North(k, 0));
                Assert.True(North(k, n));
            }

            // Every cell is reached from the first one through exactly n * n - 1 passages: no loops, no closed rooms.
            int passages = 0;
            HashSet<Point> reached = new HashSet<Point> { Point.Empty };
            Stack<Point> todo = new Stack<Point>(reached);
            while (todo.Count > 0)
            {
                Point c = todo.Pop();
                foreach (Point d in new[] { new Point(c.X + 1, c.Y), new Point(c.X - 1, c.Y), new Point(c.X, c.Y + 1), new Point(c.X, c.Y - 1) })
                {
                    // A horizontal move crosses the west wall of the cell with the larger X, and a
                    // vertical move crosses the north wall of the cell with the larger Y; steps
                    // off the grid count as closed.
                    bool open = d.X >= 0 && d.Y >= 0 && d.X < n && d.Y < n && (d.X != c.X ? !West(System.Math.Max(c.X, d.X), c.Y) : !North(c.X, System.Math.Max(c.Y, d.Y)));
                    if (open && reached.Add(d))
                    {
                        todo.Push(d);
                    }
                }
            }
            for (int j = 0; j < n; j++)
            {
                for (int i = 0; i < n; i++)
                {
                    // Each inner wall is counted once, as the east side or the south side of cell
                    // (i, j); the i + 1 < n and j + 1 < n tests leave the border walls out.
                    passages += (i + 1 < n && !West(i + 1, j) ? 1 : 0) + (j + 1 < n && !North(i, j + 1) ? 1 : 0);
                }
            }
            Assert.Equal(n * n, reached.Count);
            Assert.Equal(n * n - 1, passages);
        }
    }
}
