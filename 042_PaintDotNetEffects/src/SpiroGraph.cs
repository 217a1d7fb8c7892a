using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Spirograph")]

    public class SpiroGraph : Effect
    {
        /// <summary>
        /// Captured once when the type is initialized, so later changes to the UI culture do not
        /// reach StaticName or StaticCopyright; those compare it to exact English culture names and
        /// otherwise return English text.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        public static new string StaticName
        {
            get
            {
                if (CICC == "French") { return "Spirographe"; }
                if (CICC == "Russian") { return "Спирограф"; }
                return "Spirograph";
            }
        }
        public static new string StaticDescription
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "Dessine des polygones en alternant les couleurs avec une rotation/réduction à chaque pas.";
                    case "ru": return "Draw alternated centered polygons with rotate/reduce at each step.";
                }
                return "Draw alternated centered polygons with rotate/reduce at each step.";
            }
        }
        public static new string StaticCopyright
        {
            get
            {
                if (CICC == "French") { return "Copyright ©2017 par MelraRio" + "\n" + "Tous droits réservés."; }
                if (CICC == "Russian") { return "Copyright ©MelraRio, 2017" + "\n" + "Все права защищены."; }
                return "Copyright ©2017 by MelraRio" + "\n" + "All rights reserved.";
            }
        }
        public static new Bitmap StaticIcon
        {
            get { return Resource1.icon; }
        }
        public static new string StaticSubMenuName
        {
            get { return SubmenuNames.Render; }
        }

        public SpiroGraph()
            : base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new SpiroGraphConfigDialog();
        }

        /// <summary>
        /// The last token values seen; Render compares each one with the incoming token and clears
        /// Init whenever one differs.
        /// </summary>
        public int tk1;
        public int tk2;
        public int tk3;
        public int tk4;
        public int tk5;
        public int tk6;
        public bool Init;
        public bool tkb1;
        public bool tkb2;
        public bool tkb3;
        public bool tkb4;
        public bool tkb5;
        public bool tkb6;

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {

            SpiroGraphConfigToken token = (SpiroGraphConfigToken)parameters;
            // Steps is the divisor for how far a vertex moves toward its neighbour per step; Pec
            // is the percentage of Radius at which shrinking stops, so amount3 of 50 gives Pec 50
            // and stops at half the radius.
            int Points = token.amount1;
            int Steps = token.amount2;
            int Pec = 100 - token.amount3;
            int Rad = (token.amount4);
            // Vzoom scales the gradient span, so amount6 of 100 gives 1.0; Offset is amount5
            // degrees in radians, negated.
            float Vzoom = (float)token.amount6 / 100;
            float Offset = (float)(-token.amount5 / 180.0f * Math.PI);
            bool B1 = token.checkb1;
            bool B2 = token.checkb2;
            bool B3 = token.checkb3;
            bool B4 = token.checkb4;
            bool B5 = token.checkb5;
            bool B6 = token.checkb6;

            int coul = 0;
            int nbimax = 2000;
            int N1 = 0;

            if (tk1 != token.amount1) { tk1 = token.amount1; Init = false; }
            if (tk2 != token.amount2) { tk2 = token.amount2; Init = false; }
            if (tk3 != token.amount3) { tk3 = token.amount3; Init = false; }
            if (tk4 != token.amount4) { tk4 = token.amount4; Init = false; }
            if (tk5 != token.amount5) { tk5 = token.amount5; Init = false; }
            if (tk6 != token.amount6) { tk6 = token.amount6; Init = false; }
            if (tkb1 != B1) { tkb1 = B1; Init = false; }
            if (tkb2 != B2) { tkb2 = B2; Init = false; }
            if (tkb3 != B3) { tkb3 = B3; Init = false; }
            if (tkb4 != B4) { tkb4 = B4; Init = false; }
            if (tkb5 != B5) { tkb5 = B5; Init = false; }
            if (tkb6 != B6) { tkb6 = B6; Init = false; }

            EnvironmentParameters.GetSelection(srcArgs.Bounds);
            // The polygon is centred on the selection's bounding box, not the canvas; the halving
            // is integer, so a box 401 wide at Left 0 gives Midx 200.
            Rectangle Zselect = EnvironmentParameters.GetSelection(srcArgs.Bounds).GetBoundsInt();
            long Lx = (long)(Zselect.Right - Zselect.Left);
            long Ly = (long)(Zselect.Bottom - Zselect.Top);
            long Midx = (long)((Zselect.Right - Zselect.Left) / 2) + Zselect.Left;
            long Midy = (long)((Zselect.Bottom - Zselect.Top) / 2) + Zselect.Top;

            // Rad is a percentage of half a side: a 400×300 selection with Rad 98 gives Radius
            // 98*300/200 = 147, RadiusX 196 and RadiusY 147; the shorter side keeps the circle
            // inside the box.
            int Radius = (int)(Rad * Math.Min(Lx, Ly) / 200);
            int RadiusX = (int)(Rad * Lx / 200);
            int RadiusY = (int)(Rad * Ly / 200);

            int nbipoints = Points;

            ColorBgra CPrimary = EnvironmentParameters.PrimaryColor;
            ColorBgra CSecondary = EnvironmentParameters.SecondaryColor;
            int TaillePinceau = (int)EnvironmentParameters.BrushWidth;

            SolidBrush BBlue = new SolidBrush(Color.FromArgb((int)CPrimary.A, (int)CPrimary.R, (int)CPrimary.G, (int)CPrimary.B));
            SolidBrush BWhite = new SolidBrush(Color.FromArgb((int)CSecondary.A, (int)CSecondary.R, (int)CSecondary.G, (int)CSecondary.B));
            LinearGradientBrush BLGEtal;
            Pen StyloBlue = new Pen(BBlue, TaillePinceau);
            Pen StyloWhite = new Pen(BWhite, TaillePinceau);

            if (B6)
            { StyloBlue = new Pen(Color.Black, TaillePinceau); StyloWhite = new Pen(Color.White, TaillePinceau); }

            bool Eve = true;

            // The extra slot repeats vertex 0, so every vertex can read its neighbour at i+1 and
            // the last one wraps to the first.
            double[] xx = new double[(nbipoints + 1)];
            double[] yy = new double[(nbipoints + 1)];
            double[] xxx = new double[(nbipoints + 1)];
            double[] yyy = new double[(nbipoints + 1)];

            int i;

            for (i = 0; i < nbipoints; i++)
            {
                xx[i] = Midx + Radius * (Math.Cos(Offset + i * 2 * Math.PI / (nbipoints)));
                xxx[i] = xx[i];
                yy[i] = Midy + Radius * (Math.Sin(Offset + i * 2 * Math.PI / (nbipoints)));
                yyy[i] = yy[i];
            }
            xx[nbipoints] = xx[0];
            xxx[nbipoints] = xx[nbipoints];
            yy[nbipoints] = yy[0];
            yyy[nbipoints] = yy[nbipoints];

            int X = 0;
            int Y = 0;

            N1 = 0;

            // Dry run on the xxx/yyy copies: it counts the steps N1 until vertex 0 is within
            // Radius*Pec/100 (integer division) of the centre, with a cap of 2000. With Steps 1
            // each vertex lands on its neighbour, the distance never shrinks, and only the cap
            // ends the loop.
            while ((N1 < nbimax) && (d(xxx[0], yyy[0], Midx, Midy) > Radius * Pec / 100))
            {
                N1 = N1 + 1;
       
                // Vertex i+1 is still unmoved when read and the wrap slot holds the old vertex 0,
                // so every move in a step uses the positions from before that step.
                for (i = 0; i < nbipoints; i++)
                {
                    xxx[i] = xxx[i] + (xxx[(i + 1)] - xxx[i]) / Steps;
                    yyy[i] = yyy[i] + (yyy[(i + 1)] - yyy[i]) / Steps;
                }
                xxx[nbipoints] = xxx[0];
                yyy[nbipoints] = yyy[0];
            }

            // N1+1 polygons are kept, the start plus one per counted step, with the same moves
            // replayed on xx/yy.
            Point[][] pts = new Point[N1 + 1][];
            int j;
            int k;
            int l;
            int N2;

            for (N2 = 0; N2 <= N1; N2 = N2 + 1)
            {
                pts[N2] = new Point[(nbipoints + 1)];
                for (l = 0; l < (nbipoints + 1); l = l + 1)
                {
                    // Only the stored points are stretched; xx/yy stay circular for the next step.
                    // With Radius 147 and RadiusX 196, a vertex 147 right of centre lands 196
                    // right.
                    if (B5) 
                    { 
                        // Stretch maps the circle radius onto the zoomed selection half-sizes.
                        X = (int)(Midx + RadiusX * (float)(xx[l] - Midx) / Radius);
                        Y = (int)(Midy + RadiusY * (float)(yy[l] - Midy) / Radius);
                    }
                    else { X = (int)xx[l]; Y = (int)yy[l]; }
                    pts[N2][l] = new Point(X, Y);
                }
                for (k = 0; k < nbipoints; k = k + 1)
                {
                    xx[k] = xx[k] + (xx[(k + 1)] - xx[k]) / Steps;
                    yy[k] = yy[k] + (yy[(k + 1)] - yy[k]) / Steps;
                }
                xx[nbipoints] = xx[0];
                yy[nbipoints] = yy[0];
            }

            Rectangle roi;
            Graphics gfx;
            Point A;
            Point B;
            // Render calls that share this destination Graphics object paint one at a time.
            lock (dstArgs.Graphics)
            {
                for (j = startIndex; j < (startIndex + length); j = j + 1)
                {
                    roi = rois[j];

                    for (Y = roi.Top; Y < roi.Bottom; Y = Y + 1)
                    {
                        for (X = roi.Left; X < roi.Right; X = X + 1)
                        {
                            // Each region starts as a copy of the source, so the polygons are
                            // painted over the original image.
                            dstArgs.Surface[X, Y] = srcArgs.Surface[X, Y];
                        }
                    }

                    RenderArgs ra = new RenderArgs(dstArgs.Surface);
                    gfx = ra.Graphics;
                    gfx.SmoothingMode = SmoothingMode.AntiAlias;
                    gfx.Clip = new Region(roi);

                    // Outermost first (coul 0), so each smaller polygon paints over the previous
                    // one; even indices lead with the primary colour.
                    for (coul = 0; coul <= N1; coul = coul + 1)
                    {
                        // A and B are opposite corners of a box around the centre, sized by vertex
                        // 0's offset times Vzoom, and they set the gradient direction: with vertex
                        // 0 at 147 right of centre and Vzoom 1, the gradient runs horizontally
                        // across 294 pixels.
                        A = new Point((int)(Midx - Vzoom * Math.Abs(Midx - pts[coul][0].X)), (int)(Midy - Vzoom * Math.Abs(Midy - pts[coul][0].Y)));
                        B = new Point((int)(Midx + Vzoom * Math.Abs(Midx - pts[coul][0].X)), (int)(Midy + Vzoom * Math.Abs(Midy - pts[coul][0].Y)));

                        if (((coul % 2) == 0))
                        {
                            Eve = true;
                        }
                        else
                        {
                            Eve = false;
                        }

                        // Fills come before outlines, and when both fill options are set the
                        // gradient is painted over the solid fill.
                        if (B3)
                            if (Eve)
                                gfx.FillPolygon(BBlue, pts[coul]);
                            else
                                gfx.FillPolygon(BWhite, pts[coul]);

                        if (B4)
                        {
                            // When the box spans two pixels or less in both directions, a solid
                            // fill is used instead of a gradient.
                            if (Math.Abs(B.X - A.X) > 2 || Math.Abs(B.Y - A.Y) > 2)
                            {
                                if (Eve)
                                {
                                    BLGEtal = new LinearGradientBrush(A, B, Color.FromArgb((int)CPrimary.A, (int)CPrimary.R, (int)CPrimary.G, (int)CPrimary.B), Color.FromArgb((int)CSecondary.A, (int)CSecondary.R, (int)CSecondary.G, (int)CSecondary.B));
                                    gfx.FillPolygon(BLGEtal, pts[coul]);
                                    BLGEtal.Dispose();
                                }
                                else
                                {
                                    BLGEtal = new LinearGradientBrush(A, B, Color.FromArgb((int)CSecondary.A, (int)CSecondary.R, (int)CSecondary.G, (int)CSecondary.B), Color.FromArgb((int)CPrimary.A, (int)CPrimary.R, (int)CPrimary.G, (int)CPrimary.B));
                                    gfx.FillPolygon(BLGEtal, pts[coul]);
                                    BLGEtal.Dispose();
                                }
                            }
                            else
                            {
                                if (Eve)
                                    gfx.FillPolygon(BBlue, pts[coul]);
                                else
                                    gfx.FillPolygon(BWhite, pts[coul]);
                            }
                        }

                        // B2 uses the same pens in swapped order, so if both are set its outline
                        // covers the B1 one.
                        if (B1)
                            if (Eve)
                                gfx.DrawPolygon(StyloBlue, pts[coul]);
                            else
                                gfx.DrawPolygon(StyloWhite, pts[coul]);

                        if (B2)
                            if (Eve)
                                gfx.DrawPolygon(StyloWhite, pts[coul]);
                            else
                                gfx.DrawPolygon(StyloBlue, pts[coul]);
                    }
                    ra.Dispose();
                }
            }
        }
        /// <summary>
        /// Euclidean distance, used to measure vertex 0 from the centre.
        /// </summary>
        private double d(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt(Math.Pow(x1 - x2, 2) + Math.Pow(y1 - y2, 2));
        }
    }
}
