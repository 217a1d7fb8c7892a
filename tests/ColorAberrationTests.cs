using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class ColorAberrationTests
    {
        // Red moved 10 pixels right in a selection from x = 8 to 55: (30,20) reads red from (20,20), and (10,20),
        // whose source x = 0 is left of the selection, reads it as the border mode says.
        [Theory]
        [InlineData("Amount4Option1", 8)]
        [InlineData("Amount4Option2", 48)]
        [InlineData("Amount4Option3", 16)]
        [InlineData("Amount4Option4", 10)]
        [InlineData("Amount4Option5", -1)]
        [InlineData("Amount4Option6", -2)]
        public void BorderModesResolveAShiftPastTheSelection(string mode, int sourceX)
        {
            Surface src = Plugins.Gradient(64, 48);
            HostSettings settings = Plugins.Settings("Amount1=0.1,0", "Amount5=Amount5Option2", "Amount4=" + mode);
            settings.Selection = new Rectangle(8, 4, 48, 40);
            settings.PrimaryColor = ColorBgra.FromBgr(1, 2, 3);
            settings.SecondaryColor = ColorBgra.FromBgr(4, 5, 6);
            Surface dst = Host.Run(Plugins.Load("coloraberationEffect"), src, settings);

            ColorBgra inside = src[30, 20], edge = src[10, 20];
            inside.R = src[20, 20].R;
            edge.R = sourceX == -1 ? (byte)3 : sourceX == -2 ? (byte)6 : src[sourceX, 20].R;
            Assert.Equal(inside, dst[30, 20]);
            Assert.Equal(edge, dst[10, 20]);
        }

        [Fact]
        public void LinkedPercentageShiftMovesEveryChannelAndMixesHalfWay()
        {
            Surface src = Plugins.Gradient(64, 48);
            HostSettings settings = Plugins.Settings("Amount1=0.25,-0.25", "Amount6=true", "Amount7=50");
            settings.Selection = new Rectangle(8, 4, 48, 40);
            Surface dst = Host.Run(Plugins.Load("coloraberationEffect"), src, settings);

            // A quarter of 48 to the right and a quarter of 40 up: (30,20) reads (18,30).
            ColorBgra moved = src[18, 30], here = src[30, 20];
            Assert.Equal(ColorBgra.FromBgr((byte)((moved.B + here.B) * 0.5), (byte)((moved.G + here.G) * 0.5), (byte)((moved.R + here.R) * 0.5)), dst[30, 20]);
        }
    }
}
