/*
 * Runs FractalAttractorEffect to check three things: grey levels at several pixels inside a
 * selection, that a centre of 0.5,0.5 with a given selection gives a zero count from the
 * crop-difference helper, and the colours of two rainbow modes under different channel orders.
 * Each call builds its settings from name=value strings with an optional selection.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using Xunit;

namespace Tests
{
    public class FractalAttractorTests
    {
        private static Surface Run(Surface src, Rectangle? selection, params string[] values)
        {
            HostSettings settings = Plugins.Settings(values);
            settings.Selection = selection;
            return Host.Run(Plugins.Load("FractalAttractorEffect"), src, settings);
        }

        [Fact]
        public void GreyLevelCountsTheStepsBeforeThePointEscapes()
        {
            Surface src = Plugins.Gradient(160, 120);
            Surface dst = Run(src, new Rectangle(20, 15, 120, 90), "level=10");

            // Formula cos/sin with zoom 50 from the selection's middle (80, 60): 110, 41, 13 and 3 steps.
            Assert.Equal(ColorBgra.FromBgr(110, 110, 110), dst[20, 88]);
            Assert.Equal(ColorBgra.FromBgr(41, 41, 41), dst[138, 87]);
            Assert.Equal(ColorBgra.FromBgr(13, 13, 13), dst[24, 57]);
            Assert.Equal(ColorBgra.FromBgr(3, 3, 3), dst[30, 20]);
            // (10,10) lies outside the selection starting at (20,15), so it keeps the source
            // colour.
            Assert.Equal(src[10, 10], dst[10, 10]);
        }

        [Fact]
        public void OriginShiftsByAFractionOfHalfTheSelection()
        {
            // The helper must report no differing pixels for this selection and centre.
            Assert.Equal(0, Plugins.CropDifferences("FractalAttractorEffect", Plugins.Gradient(160, 120), new Rectangle(60, 40, 80, 60), Plugins.Settings("center=0.5,0.5")));
        }

        [Fact]
        public void RainbowModesPermuteTheirWavesByChannelOrder()
        {
            // Details 0: every point escapes at step 0, so each wave starts at its phase 0.
            Surface src = Plugins.Gradient(40, 30);
            // All three runs use the same 40 by 30 source with no selection. The first two differ
            // only in channel order, and their expected colours hold the same values in swapped
            // channels.
            Assert.Equal(ColorBgra.FromBgr(128, 255, 128), Run(src, null, "details=0", "mode=modeOption2")[5, 5]);
            Assert.Equal(ColorBgra.FromBgr(255, 128, 128), Run(src, null, "details=0", "mode=modeOption2", "channels=channelsOption3")[5, 5]);
            Assert.Equal(ColorBgra.FromBgr(255, 128, 1), Run(src, null, "details=0", "mode=modeOption3", "channels=channelsOption4")[5, 5]);
        }
    }
}
