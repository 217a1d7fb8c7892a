/*
 * Checks the KaleidoGen plugin by rendering a fixed token inside a selection and testing that the
 * result is mirrored about the selection's centre on both axes, differs from the source, and is
 * reproduced by the same seed but not by another. A second test loads a token into the
 * configuration dialog and reads it back after FinishTokenUpdate. Render keeps every token value
 * except the seed, so the differences between runs come from the seed alone.
 */
using System.Drawing;
using EffectHost;
using PaintDotNet;
using PaintDotNet.Effects;
using Xunit;

namespace Tests
{
    public class KaleidoGenTests
    {
        /// <summary>
        /// Only the third constructor argument changes between calls; the rest of the token is
        /// fixed.
        /// </summary>
        private static Surface Render(int seed, Surface src)
        {
            Effect effect = Plugins.Load("KaleidoGen");
            Host.Prepare(effect, src, new HostSettings { Selection = new Rectangle(20, 10, 200, 160) });
            return Host.Render(effect, new KaleidoGenConfigToken(10, 200, seed, 100, 160, 255, 40, false, false, true, false, 5), src);
        }

        [Fact]
        public void ShapesAreMirroredAboutTheSelectionCentreAndFollowTheSeed()
        {
            Surface src = Plugins.Gradient(240, 180);
            Surface dst = Render(7, src);
            // The selection's centre is (120, 90): pixels x and 239 - x, y and 179 - y mirror each other.
            int drawn = 0;
            // Sampling every third pixel inside the selection, each must equal its mirror about x
            // 119.5 and y 89.5.
            for (int y = 11; y < 170; y += 3)
            {
                for (int x = 21; x < 220; x += 3)
                {
                    drawn += dst[x, y] != src[x, y] ? 1 : 0;
                    Assert.Equal(dst[x, y], dst[239 - x, y]);
                    Assert.Equal(dst[x, y], dst[x, 179 - y]);
                }
            }
            // More than 100 sampled pixels must have changed, so an untouched picture would fail
            // here.
            Assert.True(drawn > 100);
            Assert.Equal(src[5, 5], dst[5, 5]);

            Surface again = Render(7, src), other = Render(8, src);
            int same = 0, differ = 0;
            for (int y = 10; y < 170; y += 2)
            {
                for (int x = 20; x < 220; x += 2)
                {
                    same += dst[x, y] == again[x, y] ? 1 : 0;
                    differ += dst[x, y] != other[x, y] ? 1 : 0;
                }
            }
            // x from 20 to 218 by 2 gives 100 samples and y from 10 to 168 by 2 gives 80, so all
            // 8000 must match for the same seed.
            Assert.Equal(100 * 80, same);
            Assert.True(differ > 1000);
        }

        [Fact]
        public void DialogShowsALoadedTokenAndGivesItBack()
        {
            // The constructor arguments map in order to amount1 to amount7, antia, fgrad, bordr,
            // greyc and shapes, as read back below.
            KaleidoGenConfigToken loaded = new KaleidoGenConfigToken(12, 300, 4242, 50, 400, 90, 150, false, true, true, true, 4);
            using (EffectConfigDialog dialog = Plugins.Load("KaleidoGen").CreateConfigDialog())
            {
                dialog.LoadToken(loaded);
                dialog.FinishTokenUpdate();
                KaleidoGenConfigToken back = (KaleidoGenConfigToken)dialog.EffectToken;
                Assert.Equal(new object[] { 12, 300, 4242, 50, 400, 90, 150, false, true, true, true, 4 },
                    new object[] { back.amount1, back.amount2, back.amount3, back.amount4, back.amount5, back.amount6, back.amount7, back.antia, back.fgrad, back.bordr, back.greyc, back.shapes });
            }
        }
    }
}
