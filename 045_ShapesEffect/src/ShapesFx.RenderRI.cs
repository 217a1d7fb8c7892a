using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using PaintDotNet;

namespace ShapesEffect
{
    public sealed partial class ShapesFx
    { // ***********************************************************************
        // ***********************************************************************
        private void RenderRI(Surface dst, Surface src, Rectangle rect)
        { // draw the set of shapes over the source, one shape for each step
            dst.CopySurface(src, rect.Location, rect);
            // The drawing area is the selection less the outer margin, in per mille of the selection
            // when the values are proportional, else in pixels.
            float marginX = aRatio ? aMargin * rect.Width / 1000f : aMargin;
            float marginY = aRatio ? aMargin * rect.Height / 1000f : aMargin;
            RectangleF area = new RectangleF(rect.X + marginX, rect.Y + marginY, rect.Width - 2 * marginX, rect.Height - 2 * marginY);
            // Fit On: a square centred in the area; Off: the whole area, so the shape takes the image's proportions.
            if (aFit) {
                float side = Math.Min(area.Width, area.Height);
                area = new RectangleF(area.X + (area.Width - side) / 2, area.Y + (area.Height - side) / 2, side, side);
            }
            // The moves and size changes per step are in per mille of the area when proportional.
            double unitX = aRatio ? area.Width / 1000.0 : 1.0;
            double unitY = aRatio ? area.Height / 1000.0 : 1.0;
            PointF[] outline = ShapeOutline((ShapesList)aShape);
            ColorBgra c1 = aSwitch ? aSC : aPC;
            ColorBgra c2 = aSwitch ? aPC : aSC;
            if (aTrans >= 0) {
                // -1 keeps the colours' own alpha.
                c1.A = (byte)aTrans;
                c2.A = (byte)aTrans;
            }
            using (RenderArgs ra = new RenderArgs(dst)) {
                Graphics g = ra.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clip = new Region(rect);
                for (int k = 0; k < aSteps; k++) {
                    if (IsCancelRequested) return;
                    // In reverse, the last step is drawn first, so the first one ends on top.
                    int j = aReverse ? aSteps - 1 - k : k;
                    RectangleF r = new RectangleF((float)(area.X + j * aMoveX * unitX), (float)(area.Y + j * aMoveY * unitY),
                        (float)(area.Width + j * aSizeX * unitX), (float)(area.Height + j * aSizeY * unitY));
                    if (r.Width <= 0 || r.Height <= 0) continue;
                    PointF[] piece = new PointF[outline.Length];
                    for (int p = 0; p < outline.Length; p++) {
                        piece[p] = new PointF(r.X + outline[p].X * r.Width, r.Y + outline[p].Y * r.Height);
                    }
                    // With alternating colours, the odd steps swap the line and fill colours.
                    bool odd = a2color && j % 2 == 1;
                    Color line = odd ? c2 : c1;
                    Color fill = odd ? c1 : c2;
                    // The brush width changes by a tenth of a pixel per step, and stays at least one pixel.
                    float width = Math.Max(1f, (float)(base.EnvironmentParameters.BrushWidth + j * aBrush / 10.0));
                    using (Pen pen = new Pen(line, width))
                    using (Brush brush = aGrad ? new LinearGradientBrush(r, line, fill, LinearGradientMode.ForwardDiagonal) : (Brush)new SolidBrush(fill)) {
                        pen.DashStyle = DashStyles[aDash];
                        pen.LineJoin = (LineJoin)aJoin;
                        Gdraw(g, piece, brush, pen, j, r.X + r.Width / 2, r.Y + r.Height / 2);
                    }
                }
            }
        }
        // ***********************************************************************
        // DashList order, as GDI+ dash styles.
        private static readonly DashStyle[] DashStyles = { DashStyle.Solid, DashStyle.Dash, DashStyle.DashDot, DashStyle.DashDotDot, DashStyle.Dot };
        // ***********************************************************************
        private PointF[] ShapeOutline(ShapesList shape)
        { // the outline of a shape in the unit square, x and y from 0 to 1
            switch (shape) {
                case ShapesList.Square:
                    return Pts(0, 0, 1, 0, 1, 1, 0, 1);
                case ShapesList.Circle:
                    return Polar(aColin, 0, t => 0.5);
                case ShapesList.Triangle:
                    return Pts(0.5, 0, 1, 1, 0, 1);
                case ShapesList.Diamond:
                    return Pts(0.5, 0, 1, 0.5, 0.5, 1, 0, 0.5);
                case ShapesList.Star:
                    return Polar(10, -90, t => t % 2 == 0 ? 0.5 : 0.2);
                case ShapesList.Hexa:
                    return Polar(6, -90, t => 0.5);
                case ShapesList.Hexa2:
                    return Polar(6, 0, t => 0.5);
                case ShapesList.Plus:
                    return Pts(1 / 3.0, 0, 2 / 3.0, 0, 2 / 3.0, 1 / 3.0, 1, 1 / 3.0, 1, 2 / 3.0, 2 / 3.0, 2 / 3.0,
                        2 / 3.0, 1, 1 / 3.0, 1, 1 / 3.0, 2 / 3.0, 0, 2 / 3.0, 0, 1 / 3.0, 1 / 3.0, 1 / 3.0);
                case ShapesList.Cross:
                    return Pts(0, 0.15, 0.15, 0, 0.5, 0.35, 0.85, 0, 1, 0.15, 0.65, 0.5,
                        1, 0.85, 0.85, 1, 0.5, 0.65, 0.15, 1, 0, 0.85, 0.35, 0.5);
                case ShapesList.Sun:
                    return Polar(32, -90, t => t % 2 == 0 ? 0.5 : 0.32);
                case ShapesList.Snowflake:
                    // Six arms, each with a pair of side branches.
                    List<PointF> flake = new List<PointF>();
                    for (int arm = 0; arm < 6; arm++) {
                        double a = arm * 60 - 90;
                        flake.AddRange(new[] { P(a - 30, 0.1), P(a - 4, 0.25), P(a - 22, 0.4), P(a - 4, 0.33), P(a, 0.5), P(a + 4, 0.33), P(a + 22, 0.4), P(a + 4, 0.25) });
                    }
                    return flake.ToArray();
                case ShapesList.Spiral:
                    // A band winding out three turns from the centre and back.
                    List<PointF> spiral = new List<PointF>();
                    int n = aColin * 3;
                    for (int i = 0; i <= n; i++) spiral.Add(P(i * 1080.0 / n, 0.06 + 0.44 * i / n));
                    for (int i = n; i >= 0; i--) spiral.Add(P(i * 1080.0 / n, 0.44 * i / n));
                    return spiral.ToArray();
                case ShapesList.Heart:
                    return Fit(Curve(aColin * 2, t => new PointF((float)(16 * Math.Pow(Math.Sin(t), 3)),
                        (float)-(13 * Math.Cos(t) - 5 * Math.Cos(2 * t) - 2 * Math.Cos(3 * t) - Math.Cos(4 * t)))));
                case ShapesList.Cloud:
                    return Fit(Curve(aColin * 2, t => new PointF((float)((1 + 0.18 * Math.Abs(Math.Sin(3.5 * t))) * Math.Cos(t)),
                        (float)((0.6 + 0.18 * Math.Abs(Math.Sin(3.5 * t))) * Math.Sin(t)))));
                case ShapesList.Splash:
                    double[] drops = { 0.5, 0.2, 0.38, 0.24, 0.47, 0.18, 0.33, 0.26, 0.5, 0.2, 0.42, 0.22, 0.36, 0.17 };
                    return Polar(drops.Length, -90, t => drops[t]);
                case ShapesList.Butterfly:
                    return Fit(Curve(aColin * 4, t => {
                        double r = Math.Exp(Math.Sin(t)) - 2 * Math.Cos(4 * t);
                        return new PointF((float)(r * Math.Cos(t)), (float)-(r * Math.Sin(t)));
                    }));
                case ShapesList.Flower:
                    return Polar(aColin * 2, -90, t => 0.2 + 0.3 * Math.Abs(Math.Cos(2.5 * t * 2 * Math.PI / (aColin * 2))));
                case ShapesList.Spider:
                    // A round body with four bent legs on each side.
                    return Mirror(0.5, 0.3, 0.58, 0.28, 0.7, 0.1, 0.95, 0.05, 0.72, 0.16, 0.62, 0.34, 0.9, 0.3, 1, 0.45, 0.88, 0.38,
                        0.64, 0.44, 0.92, 0.55, 0.95, 0.75, 0.86, 0.6, 0.63, 0.52, 0.85, 0.72, 0.8, 0.98, 0.74, 0.75, 0.6, 0.62, 0.5, 0.7);
                case ShapesList.Frog:
                    return Mirror(0.5, 0.1, 0.6, 0.12, 0.65, 0.05, 0.72, 0.1, 0.7, 0.2, 0.68, 0.3, 0.85, 0.25, 0.95, 0.2, 0.9, 0.35,
                        0.72, 0.4, 0.7, 0.6, 0.9, 0.65, 1, 0.9, 0.85, 0.85, 0.75, 0.75, 0.6, 0.85, 0.5, 0.85);
                case ShapesList.Bat:
                    return Mirror(0.5, 0.35, 0.54, 0.3, 0.56, 0.2, 0.6, 0.32, 0.7, 0.25, 0.85, 0.2, 1, 0.3, 0.92, 0.45, 0.85, 0.55,
                        0.78, 0.5, 0.7, 0.58, 0.62, 0.55, 0.55, 0.7, 0.5, 0.65);
                case ShapesList.Wings:
                    return Mirror(0.5, 0.45, 0.6, 0.3, 0.75, 0.15, 1, 0.05, 0.95, 0.25, 0.85, 0.4, 0.9, 0.5, 0.75, 0.65, 0.6, 0.6, 0.5, 0.55);
                case ShapesList.M:
                    return Pts(0, 1, 0, 0, 0.2, 0, 0.5, 0.45, 0.8, 0, 1, 0, 1, 1, 0.8, 1, 0.8, 0.35, 0.5, 0.75, 0.2, 0.35, 0.2, 1);
                case ShapesList.Jigsaw:
                    // A piece with a knob out at the top and right, and a hole at the bottom and left.
                    List<PointF> jig = new List<PointF>();
                    jig.AddRange(Pts(0.15, 0.15, 0.42, 0.15));
                    jig.AddRange(Arc(0.5, 0.1, 0.1, 180, 360));
                    jig.AddRange(Pts(0.58, 0.15, 0.85, 0.15, 0.85, 0.42));
                    jig.AddRange(Arc(0.9, 0.5, 0.1, 270, 450));
                    jig.AddRange(Pts(0.85, 0.58, 0.85, 0.85, 0.58, 0.85));
                    jig.AddRange(Arc(0.5, 0.8, 0.1, 360, 180));
                    jig.AddRange(Pts(0.42, 0.85, 0.15, 0.85, 0.15, 0.58));
                    jig.AddRange(Arc(0.2, 0.5, 0.1, 90, -90));
                    jig.AddRange(Pts(0.15, 0.42));
                    return jig.ToArray();
                default: // Witch: her pointed hat with its brim
                    return Pts(0, 0.85, 0.3, 0.75, 0.45, 0.1, 0.6, 0, 0.58, 0.2, 0.7, 0.75, 1, 0.85, 0.5, 0.95);
            }
        }
        // ***********************************************************************
        private static PointF[] Pts(params double[] xy)
        {
            PointF[] pts = new PointF[xy.Length / 2];
            for (int i = 0; i < pts.Length; i++) pts[i] = new PointF((float)xy[2 * i], (float)xy[2 * i + 1]);
            return pts;
        }
        // ***********************************************************************
        private static PointF P(double angle, double radius)
        { // a point at a radius from the centre of the unit square, the angle in degrees
            double a = angle * Math.PI / 180.0;
            return new PointF((float)(0.5 + radius * Math.Cos(a)), (float)(0.5 + radius * Math.Sin(a)));
        }
        // ***********************************************************************
        private static PointF[] Polar(int count, double start, Func<int, double> radius)
        { // count points evenly around the centre, point t at radius(t)
            PointF[] pts = new PointF[count];
            for (int t = 0; t < count; t++) pts[t] = P(start + t * 360.0 / count, radius(t));
            return pts;
        }
        // ***********************************************************************
        private static PointF[] Curve(int count, Func<double, PointF> at)
        { // count points of a closed parametric curve, t from 0 to 2 pi
            PointF[] pts = new PointF[count];
            for (int i = 0; i < count; i++) pts[i] = at(i * 2 * Math.PI / count);
            return pts;
        }
        // ***********************************************************************
        private static PointF[] Fit(PointF[] pts)
        { // scales and moves the points to fill the unit square
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (PointF p in pts) {
                minX = Math.Min(minX, p.X); maxX = Math.Max(maxX, p.X);
                minY = Math.Min(minY, p.Y); maxY = Math.Max(maxY, p.Y);
            }
            for (int i = 0; i < pts.Length; i++) pts[i] = new PointF((pts[i].X - minX) / (maxX - minX), (pts[i].Y - minY) / (maxY - minY));
            return pts;
        }
        // ***********************************************************************
        private static PointF[] Mirror(params double[] xy)
        { // the right half from top to bottom, then the same points mirrored for the left half
            PointF[] half = Pts(xy);
            PointF[] pts = new PointF[half.Length * 2];
            for (int i = 0; i < half.Length; i++) {
                pts[i] = half[i];
                pts[pts.Length - 1 - i] = new PointF(1 - half[i].X, half[i].Y);
            }
            return pts;
        }
        // ***********************************************************************
        private static IEnumerable<PointF> Arc(double cx, double cy, double r, double from, double to)
        { // the points of a circular arc between two angles in degrees
            for (int i = 0; i <= 8; i++) {
                double a = (from + (to - from) * i / 8) * Math.PI / 180.0;
                yield return new PointF((float)(cx + r * Math.Cos(a)), (float)(cy + r * Math.Sin(a)));
            }
        }
    }
}
