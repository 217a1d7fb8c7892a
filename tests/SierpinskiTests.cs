using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class SierpinskiTests
    {
        private static readonly ColorBgra Primary = ColorBgra.FromBgr(0, 0, 255), Secondary = ColorBgra.FromBgr(255, 0, 0);

        private static Surface Run(Rectangle? selection, params string[] values)
        {
            HostSettings settings = Plugins.Settings(values);
            settings.PrimaryColor = Primary;
            settings.SecondaryColor = Secondary;
            settings.Selection = selection;
            return Host.Run(Plugins.Load("Sierpinski"), Plugins.Gradient(200, 150), settings);
        }

        [Fact]
        public void CellsInTheTriangleTakeThePrimaryColour()
        {
            // Zoom 2 from the origin (-0.5, -0.5) of the selection, (60, 40): row 44 is cell row 1, where
            // cell 1 passes (1 - 1) & 2 == 0 and cell 3 fails (3 - 1) & 2 != 0.
            Surface dst = Run(new Rectangle(20, 10, 160, 120), "Amount1=20", "Amount2=-0.5,-0.5");

            Assert.Equal(Primary, dst[62, 44]);
            Assert.Equal(Secondary, dst[66, 44]);
            Assert.Equal(Plugins.Gradient(200, 150)[10, 5], dst[10, 5]);
        }

        [Theory]
        [InlineData("Amount3=false", false)]
        [InlineData("Amount3=true", true)]
        public void ReflectFillsCellsOfTheMirroredTriangle(string reflect, bool mirrored)
        {
            // Origin (100, 75): (102, 73) is cell (2, -1), outside the triangle, and its mirror (2, 1) is inside.
            Surface dst = Run(null, reflect);

            Assert.Equal(mirrored ? Primary : Secondary, dst[102, 73]);
        }

        [Fact]
        public void ColourComesFromTheCountOfNeighbouringTriangleCells()
        {
            // Level 1 at the origin cell: 5 of the 3 x 3 neighbours pass, so the phase is 5 / π + 25π / 20.
            Surface dst = Run(null, "Amount4=true", "Amount5=1");

            Assert.Equal(ColorBgra.FromBgr(215, 219, 40), dst[100, 75]);
        }
    }
}
