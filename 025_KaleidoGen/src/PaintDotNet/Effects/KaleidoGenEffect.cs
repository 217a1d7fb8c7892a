/*
 * Renders a kaleidoscope inside the selection's bounding box. Each Render call copies the top left
 * quarter from the source, draws seeded random shapes over it with GDI+, and then fills its own
 * slice of rectangles with the mirrored pixels of that quarter. Because every call rebuilds the
 * quarter from the same seed, calls that cover different rectangles agree on the picture.
 * RandomColor shares Render's Random, so the order of the random draws fixes the result for a
 * given seed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
    [PluginSupportInfo(typeof(KaleidoGen.PluginSupportInfo), DisplayName = "KaleidoGen")]

    public class KaleidoGenEffect : Effect
    {
        /// <summary>
        /// This is read once, when the type initializes, so a later change of UI culture leaves the
        /// menu name unchanged.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        public static string StaticName
        {
            get
            {
                if (CICC == "Russian") { return "Калейдоскоп-генератор"; }
                return "KaleidoGen";
            }
        }
        public static string StaticSubMenuName
        {
            get { return SubmenuNames.Render; }
        }

        /// <summary>
        /// No image is given, and the Configurable flag marks the effect as having the dialog that
        /// CreateConfigDialog returns.
        /// </summary>
        public KaleidoGenEffect()
            : base(StaticName, null, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new KaleidoGenConfigDialog();
        }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            KaleidoGenConfigToken token = (KaleidoGenConfigToken)parameters;
            Rectangle Zselect = EnvironmentParameters.GetSelection(srcArgs.Bounds).GetBoundsInt();
            // The centre may fall between pixels: a selection at left 10 that is 101 wide gives
            // 60.5.
            float Midx = Zselect.Left + Zselect.Width / 2f;
            float Midy = Zselect.Top + Zselect.Height / 2f;
            // The shapes are drawn in the top left quarter of the selection, which the mirrors then repeat
            // in the three others, as in a kaleidoscope.
            Rectangle quarter = new Rectangle(Zselect.Left, Zselect.Top, (Zselect.Width + 1) / 2, (Zselect.Height + 1) / 2);
            // The overlay amount lays the shapes again and again, in tenths: 200 lays each of them 20 times.
            int count = Math.Max(1, token.amount1 * token.amount4 / 10);
            // The same seed gives the same shapes.
            Random rnd = new Random(token.amount3);

            dstArgs.Surface.CopySurface(srcArgs.Surface, quarter.Location, quarter);
            using (RenderArgs ra = new RenderArgs(dstArgs.Surface))
            {
                Graphics gfx = ra.Graphics;
                gfx.SmoothingMode = token.antia ? SmoothingMode.AntiAlias : SmoothingMode.None;
                gfx.Clip = new Region(quarter);
                Pen border = new Pen(Color.FromArgb(token.amount6, (Color)EnvironmentParameters.PrimaryColor));
                for (int n = 0; n < count; n++)
                {
                    // Each shape lies in the drawing area (amount2 wide, amount5 high) around the centre, at most
                    // amount7 wide and high.
                    float x = Midx + (float)(rnd.NextDouble() - 0.5) * token.amount2;
                    float y = Midy + (float)(rnd.NextDouble() - 0.5) * token.amount5;
                    // With amount7 at 50 and a draw of 0.5, w is 1 + 0.5 × 49 = 25.5.
                    float w = 1 + (float)rnd.NextDouble() * (token.amount7 - 1);
                    float h = 1 + (float)rnd.NextDouble() * (token.amount7 - 1);
                    RectangleF box = new RectangleF(x - w / 2, y - h / 2, w, h);
                    // The upper bound of Next is exclusive, so 5 yields a kind from 1 to 4.
                    int shape = token.shapes == 5 ? rnd.Next(1, 5) : token.shapes;
                    Color c1 = RandomColor(rnd, token);
                    Color c2 = RandomColor(rnd, token);
                    // Triangles use the first three points and curves use all four. Rectangles and
                    // ellipses ignore them, but the points are drawn for every kind, so the random
                    // sequence stays the same whatever kind is chosen.
                    PointF[] pts = new PointF[4];
                    for (int p = 0; p < pts.Length; p++)
                    {
                        pts[p] = new PointF(box.Left + (float)rnd.NextDouble() * w, box.Top + (float)rnd.NextDouble() * h);
                    }
                    // c2 is drawn even when there is no gradient, so switching fgrad leaves the
                    // later shapes in place.
                    using (Brush brush = token.fgrad ? new LinearGradientBrush(box, c1, c2, LinearGradientMode.ForwardDiagonal) : (Brush)new SolidBrush(c1))
                    {
                        switch (shape)
                        {
                            case 1:
                                gfx.FillPolygon(brush, new[] { pts[0], pts[1], pts[2] });
                                if (token.bordr) gfx.DrawPolygon(border, new[] { pts[0], pts[1], pts[2] });
                                break;
                            case 2:
                                gfx.FillRectangle(brush, box);
                                if (token.bordr) gfx.DrawRectangle(border, box.X, box.Y, box.Width, box.Height);
                                break;
                            case 3:
                                gfx.FillEllipse(brush, box);
                                if (token.bordr) gfx.DrawEllipse(border, box);
                                break;
                            default:
                                // The curve's width is a tenth of the box's smaller side, at least
                                // 1: a 30 by 12 box gives 1.2.
                                using (Pen line = new Pen(brush, Math.Max(1, Math.Min(w, h) / 10)))
                                {
                                    gfx.DrawBezier(line, pts[0], pts[1], pts[2], pts[3]);
                                }
                                break;
                        }
                    }
                }
            }

            for (int j = startIndex; j < startIndex + length; j++)
            {
                Rectangle roi = rois[j];
                for (int Y = roi.Top; Y < roi.Bottom; Y++)
                {
                    // Rows past the quarter reflect about the centre: with top 0 and height 100,
                    // row 70 maps to 0 + 100 − 1 − 70 = 29.
                    int mY = Y < quarter.Bottom ? Y : Zselect.Top + Zselect.Bottom - 1 - Y;
                    for (int X = roi.Left; X < roi.Right; X++)
                    {
                        int mX = X < quarter.Right ? X : Zselect.Left + Zselect.Right - 1 - X;
                        // Every pixel read lies in the quarter, and pixels inside the quarter map
                        // to themselves, so no write changes a value that a later read sees.
                        dstArgs.Surface[X, Y] = dstArgs.Surface[mX, mY];
                    }
                }
            }
        }

        private static Color RandomColor(Random rnd, KaleidoGenConfigToken token)
        {
            // Grey colours take one random level for all three channels.
            int r = rnd.Next(256);
            // The grey branch draws one number instead of three, so toggling greyc moves every
            // later shape.
            return token.greyc ? Color.FromArgb(token.amount6, r, r, r) : Color.FromArgb(token.amount6, r, rnd.Next(256), rnd.Next(256));
        }
    }
}
