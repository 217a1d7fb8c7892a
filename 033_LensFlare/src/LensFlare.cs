/*
 * Renders a lens-flare effect for Paint.NET, and all of the drawing happens in OnSetRenderInfo
 * rather than Render. That method copies the configuration token into fields and copies the source
 * selection into the destination. While copying, it records up to ten pixels that each match or
 * beat the brightest one seen so far. For each recorded point it draws fourteen configurable
 * elements placed along the line from the selection centre through that point: concentric rings
 * (DrawFlaRe), radial spokes (DrawFlaKe) or outlined shapes (DrawFHexa, rotated by RotatePoints).
 * The draw methods read shared fields (cx/cy, x/y, scale factors, colours) that must be set before
 * each call, and an optional RenderBlur pass then smooths the whole destination.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LensFlare
{
    /// <summary>
    /// Effect class registered with the host; every setting lives in instance fields that
    /// OnSetRenderInfo fills before any drawing method runs.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo))]
    public class LensFlare
        : PaintDotNet.Effects.Effect
    {

        /// <summary>
        /// Menu name picked from the current UI culture on every read. Only the exact names "fr"
        /// and "ru" match, so a specific culture such as "fr-FR" falls through to the English
        /// default.
        /// </summary>
        public static string StaticName
        {

            get
            {
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        {
                            return "Eclat lentille optique";
                        }
                    case "ru":
                        {
                            return "Блики объектива";
                        }
                    default:
                        {
                            return "Lens Flare";
                        }
                }
            }
        }

        /// <summary>
        /// Icon bitmap shown in the host menu, taken from the project's resources.
        /// </summary>
        public static System.Drawing.Bitmap StaticIcon
        {
            get { return LensFlareResource.icon; }
        }

        /// <summary>
        /// Places the effect under the host's Render submenu.
        /// </summary>
        public static string StaticSubMenuName
        {
            get { return SubmenuNames.Render; }
        }

        /// <summary>
        /// UI culture name captured once, when the class is first initialised, so StaticCopyright
        /// does not follow later culture changes the way StaticName does.
        /// </summary>
        private static readonly string CICC = System.Globalization.CultureInfo.CurrentUICulture.Name; 

        public static string StaticCopyright
        {
            get
            {
                switch (CICC)
                {
                    case "fr":
                        {
                            return "Copyright ©2018 par MelraRio\nTous droits réservés.";
                        }
                    case "ru":
                        {
                            return "Copyright ©MelraRio, 2018\nВсе права защищены.";
                        }

                    default:
                        {
                            return "Copyright ©2018 by MelraRio\nAll rights reserved.";
                        }
                }
            }
        }

        /// <summary>
        /// Global distance percentage applied to every element's own distance. At 100 an element
        /// with distance 100 sits on its light point; at 0 every element collapses onto the
        /// selection centre.
        /// </summary>
        float tDistance = -1;
        
        /// <summary>
        /// Global radius percentage; each element's radii are multiplied by it and divided by 100
        /// before drawing.
        /// </summary>
        int tRadiusFx = -1;
        /// <summary>
        /// Spoke intensity (0..255 scale); OnSetRenderInfo turns it into the factor ciFK, which
        /// scales DrawFlaKe's colour value.
        /// </summary>
        int tKIntens = -1;
        /// <summary>
        /// Ring and shape intensity; OnSetRenderInfo turns it into ciFR, which scales alpha or grey
        /// level in DrawFlaRe and DrawFHexa.
        /// </summary>
        int tRIntens = -1;
        /// <summary>
        /// Spoke width setting; DrawFlaKe divides it by 5 to get the half-width W of each spoke
        /// quadrilateral.
        /// </summary>
        int tKWidth = -1;
        /// <summary>
        /// Extra pen width added to the computed band width of every ring or shape outline.
        /// </summary>
        int tRWidth = -1;
        /// <summary>
        /// Blur radius in pixels; 0 or less skips RenderBlur entirely, and otherwise it sets the
        /// kernel length to 2*amount+1.
        /// </summary>
        int tBlurAmnt = -1;
        /// <summary>
        /// When true, each element's inner radius is read as a percentage of its outer radius
        /// instead of as an absolute value.
        /// </summary>
        bool tIrpurc = false;
        /// <summary>
        /// When true, elements are tinted with the primary and secondary colours; when false they
        /// are drawn in grey levels.
        /// </summary>
        bool tUseCol = true;
        
        /// <summary>
        /// Primary and secondary palette colours captured in OnSetRenderInfo, so the draw methods
        /// do not query the environment themselves.
        /// </summary>
        PaintDotNet.ColorBgra thPC;
        PaintDotNet.ColorBgra thSC;

        /// <summary>
        /// Per-element kind for the fourteen elements: 1 draws rings, 2 draws spokes, 3 and above
        /// go to DrawFHexa as the shape number, and 0 or less draws nothing.
        /// </summary>
        int[] F = new int[14];
        /// <summary>
        /// Per-element distance percentage, combined with tDistance to place the element along the
        /// line from the centre to the light point.
        /// </summary>
        int[] D = new int[14];
        /// <summary>
        /// Per-element inner radius, or a percentage of the outer radius when tIrpurc is set.
        /// </summary>
        int[] I = new int[14];
        /// <summary>
        /// Per-element outer radius, always stored as a non-negative value.
        /// </summary>
        int[] E = new int[14];
        /// <summary>
        /// Per-element count passed as "verticies": the number of rings for DrawFlaRe and
        /// DrawFHexa, and the number of spokes for DrawFlaKe.
        /// </summary>
        int[] R = new int[14];
        /// <summary>
        /// Per-element invert flag; any value above 0 reverses the intensity ramp and swaps the two
        /// colours.
        /// </summary>
        int[] A = new int[14];
        /// <summary>
        /// Per-element colour value (intensity), later scaled by ciFK or ciFR and clamped to a
        /// byte.
        /// </summary>
        int[] C = new int[14];
        /// <summary>
        /// Per-element rotation in degrees, used by spokes and shapes but not by plain rings.
        /// </summary>
        double[] G = new double[14];

        /// <summary>
        /// Light points found by the brightness scan; only the first iRef entries are valid.
        /// </summary>
        Point[] LightLoc = new Point[10];
        /// <summary>
        /// Offset of the light point currently being drawn from the selection centre. It is shared
        /// state that every draw method reads, so it must be set before each batch of element
        /// calls.
        /// </summary>
        float x;
        float y;
        /// <summary>
        /// Selection centre, computed with integer division, that every element's position is
        /// measured from.
        /// </summary>
        float cx;
        float cy;
        /// <summary>
        /// Intensity scale factors (setting / 255F), so a setting of 255 leaves colour values
        /// unchanged and 0 makes them 0.
        /// </summary>
        float ciFR;
        float ciFK;

        /// <summary>
        /// Registers the name, icon and submenu with the base effect; the Configurable flag makes
        /// the host show the dialog from CreateConfigDialog.
        /// </summary>
        public LensFlare()
            : base(
                  StaticName,
                  StaticIcon,
                  StaticSubMenuName,
                  EffectFlags.Configurable)
        {
        }


        /// <summary>
        /// Dialog that produces the LensFlareConfigToken cast in OnSetRenderInfo.
        /// </summary>
        public override EffectConfigDialog CreateConfigDialog()
        {
            return (new LensFlareConfigDialog());
        }

        /// <summary>
        /// Does the whole render in one pass: it loads settings, copies the source and finds light
        /// points, draws every element for every point, and then blurs. Each draw call reads the
        /// fields set here, so this order has to be kept.
        /// </summary>
        protected override void OnSetRenderInfo(EffectConfigToken parameters,
                                            RenderArgs dstArgs,
                                             RenderArgs srcArgs)
        {
            LensFlareConfigToken lParameters =
                (LensFlareConfigToken)parameters;

            tDistance = lParameters.Tdistance;
            tRadiusFx = lParameters.Tradiusfx;
            tKIntens = lParameters.Tkintens;
            tRIntens = lParameters.Trintens;
            tKWidth = lParameters.Tkwidth;
            tRWidth = lParameters.Trwidth;
            tBlurAmnt = lParameters.Tbluramnt;
            tIrpurc = lParameters.Tirpurc;
            tUseCol = lParameters.Tusecolor;

            // Colours are read now so that all elements of one run use the same primary and
            // secondary colours.
            thPC = this.EnvironmentParameters.PrimaryColor;
            thSC = this.EnvironmentParameters.SecondaryColor;

            // Unpacks the fourteen numbered element settings from the token into parallel arrays,
            // so element i is described by F[i], D[i], I[i], E[i], R[i], A[i], C[i] and G[i].
            F[0] = lParameters.Tbf00;
            D[0] = lParameters.Tbd00;
            I[0] = lParameters.Tbi00;
            // The outer radius is made non-negative, so a token value of -40 becomes 40.
            E[0] = (int)Math.Abs((double)lParameters.Tbe00);
            R[0] = lParameters.Tbr00;
            A[0] = lParameters.Tba00;
            C[0] = lParameters.Tbc00;
            G[0] = lParameters.Tbg00;

            F[1] = lParameters.Tbf01;
            D[1] = lParameters.Tbd01;
            I[1] = lParameters.Tbi01;
            E[1] = (int)Math.Abs((double)lParameters.Tbe01);
            R[1] = lParameters.Tbr01;
            A[1] = lParameters.Tba01;
            C[1] = lParameters.Tbc01;
            G[1] = lParameters.Tbg01;

            F[2] = lParameters.Tbf02;
            D[2] = lParameters.Tbd02;
            I[2] = lParameters.Tbi02;
            E[2] = (int)Math.Abs((double)lParameters.Tbe02);
            R[2] = lParameters.Tbr02;
            A[2] = lParameters.Tba02;
            C[2] = lParameters.Tbc02;
            G[2] = lParameters.Tbg02;

            F[3] = lParameters.Tbf03;
            D[3] = lParameters.Tbd03;
            I[3] = lParameters.Tbi03;
            E[3] = (int)Math.Abs((double)lParameters.Tbe03);
            R[3] = lParameters.Tbr03;
            A[3] = lParameters.Tba03;
            C[3] = lParameters.Tbc03;
            G[3] = lParameters.Tbg03;

            F[4] = lParameters.Tbf04;
            D[4] = lParameters.Tbd04;
            I[4] = lParameters.Tbi04;
            E[4] = (int)Math.Abs((double)lParameters.Tbe04);
            R[4] = lParameters.Tbr04;
            A[4] = lParameters.Tba04;
            C[4] = lParameters.Tbc04;
            G[4] = lParameters.Tbg04;

            F[5] = lParameters.Tbf05;
            D[5] = lParameters.Tbd05;
            I[5] = lParameters.Tbi05;
            E[5] = (int)Math.Abs((double)lParameters.Tbe05);
            R[5] = lParameters.Tbr05;
            A[5] = lParameters.Tba05;
            C[5] = lParameters.Tbc05;
            G[5] = lParameters.Tbg05;

            F[6] = lParameters.Tbf06;
            D[6] = lParameters.Tbd06;
            I[6] = lParameters.Tbi06;
            E[6] = (int)Math.Abs((double)lParameters.Tbe06);
            R[6] = lParameters.Tbr06;
            A[6] = lParameters.Tba06;
            C[6] = lParameters.Tbc06;
            G[6] = lParameters.Tbg06;

            F[7] = lParameters.Tbf07;
            D[7] = lParameters.Tbd07;
            I[7] = lParameters.Tbi07;
            E[7] = (int)Math.Abs((double)lParameters.Tbe07);
            R[7] = lParameters.Tbr07;
            A[7] = lParameters.Tba07;
            C[7] = lParameters.Tbc07;
            G[7] = lParameters.Tbg07;

            F[8] = lParameters.Tbf08;
            D[8] = lParameters.Tbd08;
            I[8] = lParameters.Tbi08;
            E[8] = (int)Math.Abs((double)lParameters.Tbe08);
            R[8] = lParameters.Tbr08;
            A[8] = lParameters.Tba08;
            C[8] = lParameters.Tbc08;
            G[8] = lParameters.Tbg08;

            F[9] = lParameters.Tbf09;
            D[9] = lParameters.Tbd09;
            I[9] = lParameters.Tbi09;
            E[9] = (int)Math.Abs((double)lParameters.Tbe09);
            R[9] = lParameters.Tbr09;
            A[9] = lParameters.Tba09;
            C[9] = lParameters.Tbc09;
            G[9] = lParameters.Tbg09;

            F[10] = lParameters.Tbf10;
            D[10] = lParameters.Tbd10;
            I[10] = lParameters.Tbi10;
            E[10] = (int)Math.Abs((double)lParameters.Tbe10);
            R[10] = lParameters.Tbr10;
            A[10] = lParameters.Tba10;
            C[10] = lParameters.Tbc10;
            G[10] = lParameters.Tbg10;

            F[11] = lParameters.Tbf11;
            D[11] = lParameters.Tbd11;
            I[11] = lParameters.Tbi11;
            E[11] = (int)Math.Abs((double)lParameters.Tbe11);
            R[11] = lParameters.Tbr11;
            A[11] = lParameters.Tba11;
            C[11] = lParameters.Tbc11;
            G[11] = lParameters.Tbg11;

            F[12] = lParameters.Tbf12;
            D[12] = lParameters.Tbd12;
            I[12] = lParameters.Tbi12;
            E[12] = (int)Math.Abs((double)lParameters.Tbe12);
            R[12] = lParameters.Tbr12;
            A[12] = lParameters.Tba12;
            C[12] = lParameters.Tbc12;
            G[12] = lParameters.Tbg12;

            F[13] = lParameters.Tbf13;
            D[13] = lParameters.Tbd13;
            I[13] = lParameters.Tbi13;
            E[13] = (int)Math.Abs((double)lParameters.Tbe13);
            R[13] = lParameters.Tbr13;
            A[13] = lParameters.Tba13;
            C[13] = lParameters.Tbc13;
            G[13] = lParameters.Tbg13;


            // The integer bounding box of the selection limits both the copy and the brightness
            // scan.
            Rectangle bounds = EnvironmentParameters.GetSelection(srcArgs.Bounds).GetBoundsInt();

            // wRef is the brightest B+G+R value recorded so far and iRef counts recorded light
            // points (capped at 10).
            int wRef = 0;
            int iRef = 0;
            int wVal;

            for (int yt = bounds.Top; yt < bounds.Bottom; yt++)
            {
                for (int xt = bounds.Left; xt < bounds.Right; xt++)
                {                                   

                    // The destination starts as a copy of the source, so the flare is drawn over
                    // the original image.
                    dstArgs.Surface[xt, yt] = srcArgs.Surface[xt, yt];

                    // Brightness is the plain sum of the three channels, in the range 0..765.
                    wVal = srcArgs.Surface[xt, yt].B + srcArgs.Surface[xt, yt].G + srcArgs.Surface[xt, yt].R;


                    // A pixel is recorded when it is at least as bright as the last record and
                    // more than half opaque, until ten are stored. Ties count, so scanning the
                    // values 30, 10, 30, 50 records three points and skips the 10. Once ten are
                    // stored, later and brighter pixels are ignored.
                    if (wVal >= wRef && srcArgs.Surface[xt, yt].A > 127 && iRef < 10)
                    {
                        LightLoc[iRef].X = xt;
                        LightLoc[iRef].Y = yt;
                        wRef = wVal;
                        // A pure black match is written into the slot but not counted, so the next
                        // match overwrites it; the count only grows after a non-zero brightness.
                        if (wRef > 0)
                        {
                            iRef++;
                        }
                    }                    

                }
            }

            // Centre of the selection box, with the halving done in integer arithmetic: Left 0 and
            // Right 5 give cx 2.
            cx = ((bounds.Right - bounds.Left) / 2) + bounds.Left;
            cy = ((bounds.Bottom - bounds.Top) / 2) + bounds.Top;

            // Turns 0..255 intensity settings into multipliers: 255 gives 1.0 and 51 gives 0.2.
            ciFK = tKIntens / 255F;
            ciFR = tRIntens / 255F;

            int D2;

            // Draws the full set of fourteen elements once for every recorded light point, so one
            // point yields up to fourteen elements and ten points up to 140.
            for (int iSS = 0; iSS < iRef; iSS++)
            {                
                // x and y are stored in fields because the draw methods compute element centres
                // from them instead of taking them as arguments.
                x = LightLoc[iSS].X - cx;
                y = LightLoc[iSS].Y - cy;

                for (int i = 0; i < 14; i++)
                {

                    // D2 is the inner radius passed on; by default it is the raw per-element
                    // value.
                    D2 = I[i];

                    if (tIrpurc)
                    {
                        // Percentage mode: outer 120 and setting 50 give (int)(120*50/100f) = 60.
                        // The product E*D2 is formed in integer arithmetic before the float
                        // division.
                        D2 = (int)(E[i] * D2 / (float)100);
                    }


                    // Dispatch on element kind; parameters are passed as (distance, inner radius,
                    // outer radius, invert flag, colour value, count), with rotation added for
                    // spokes and shapes.
                    if (F[i] == 1)
                    {
                        DrawFlaRe(dstArgs.Surface,D[i], D2, E[i], A[i], C[i], R[i]);
                    }
                    else if (F[i] == 2)
                    {
                        DrawFlaKe(dstArgs.Surface,D[i], D2, E[i], A[i], C[i], R[i],G[i]);
                    }
                    else if (F[i] >= 3)
                    {
                        // DrawFHexa receives F[i] itself as the shape selector, so only kinds 3 to
                        // 9 draw an outline.
                        DrawFHexa(dstArgs.Surface,D[i], D2, E[i], A[i], C[i], R[i], F[i], G[i]);
                    }
                }
            }

            // The blur reads from a clone so every output pixel is computed from the un-blurred
            // image rather than from pixels already rewritten in the same pass.
            if (tBlurAmnt > 0)
            {
                using (Surface blurSrc = dstArgs.Surface.Clone())
                {
                    RenderBlur(dstArgs.Surface, blurSrc);
                }
            }

            // Lets the base effect record the render info once the destination is fully prepared.
            base.OnSetRenderInfo(parameters, dstArgs, srcArgs);


        }

        /// <summary>
        /// Intentionally draws nothing; the destination was already filled in OnSetRenderInfo, so
        /// the host gets that result.
        /// </summary>
        public override void Render(EffectConfigToken parameters,
                                    RenderArgs dstArgs,
                                    RenderArgs srcArgs,
                                    Rectangle[] rois,
                                    int startIndex,
                                    int length)
        {
           
        }

        /// <summary>
        /// Draws R spokes (verticies) evenly spaced around one flare centre. Each spoke is a
        /// quadrilateral from the inner to the outer radius, filled with a linear gradient running
        /// along it. aRotate is in degrees, as for the shapes, and is added to every spoke angle.
        /// </summary>
        private void DrawFlaKe(Surface dst,int distance, int radiusInt, int radiusExt, int InvertIntensity, int ColorVal, int verticies,double aRotate)
        {
            // Angular step between spokes. A count of 0 makes it infinite, so one spoke is drawn
            // at angle 0 and the loop ends.
            float a = (float)(2.0 * Math.PI / (double)verticies);

            // Element centre: the selection centre plus the light offset scaled by both distance
            // percentages. With cx 200, x 50, distance -50 and tDistance 100, cX = 200 +
            // (-0.5)(50)(1) = 175, mirrored past the centre.
            float cX = (float)(cx + distance / 100F * x * tDistance / 100F); // assing rough X center
            float cY = (float)(cy + distance / 100F * y * tDistance / 100F); // assing rough Y center


            // Radii are scaled by the global radius percentage; radiusExt*tRadiusFx is multiplied
            // as integers before the float division.
            float rE = (float)(radiusExt * tRadiusFx / 100F);
            float rI = (float)(radiusInt * tRadiusFx / 100F);

            // An outer radius of zero or less is forced to 1 so each spoke has some length.
            if (rE <= 0)
            {
                rE = 1;
            }
            // The radii are swapped if given in the wrong order, so rI <= rE always holds below.
            if (rE < rI)
            {
                float swaptemp = rI;
                rI = rE;
                rE = swaptemp;
            }

            // The gradient endpoints run two pixels past each end of the spoke, so the colour ramp
            // spans the whole quadrilateral.
            float r1 = rE + 2;
            float r2 = rI - 2;

            // Spoke intensity is scaled by ciFK and clamped into 0..255; it becomes the grey level
            // or, in colour mode, the alpha.
            byte CV = Int32Util.ClampToByte(((int)((float)ColorVal * ciFK)));

            // Grey mode ramps from opaque grey CV at the inner end to opaque black at the outer
            // end.
            ColorBgra vc1 = (ColorBgra)System.Drawing.Color.FromArgb(255, 0, 0, 0);
            ColorBgra vc2 = (ColorBgra)System.Drawing.Color.FromArgb(255, (int)CV, (int)CV, (int)CV);

            // Colour mode uses the secondary colour at the inner end and the primary at the outer
            // end, both with alpha CV.
            if (tUseCol)
            {
                vc1 = thPC;
                vc1.A = CV;
                vc2 = thSC;
                vc2.A = CV;
            }

            // Inverting swaps the two end colours, so the bright end moves to the outer tip.
            if (InvertIntensity > 0)
            {
                ColorBgra ct = vc1;
                vc1 = vc2;
                vc2 = ct;
            }

            // GDI+ drawing goes straight onto the destination surface through this RenderArgs,
            // which is disposed at the end.
            RenderArgs ra = new RenderArgs(dst);
            System.Drawing.Graphics G = ra.Graphics;
            G.SmoothingMode = SmoothingMode.AntiAlias;

            // W is the half-width of a spoke, so the spoke is 2W wide: a width setting of 10 gives
            // W 2 and a 4-pixel spoke.
            float W = tKWidth / (float)5.0;
            float radOffS = 0;
            Double s1;
            Double s2;
            float rW1;
            float rW2;
            float rE1;
            float rE2;

            // Steps the angle from 0 by a until it reaches 2π, giving about one spoke per count.
            // Float rounding of the step decides whether a last spoke lands just below 2π.
            while (radOffS < 2 * Math.PI)
            {
                if (IsCancelRequested)
                {
                    return;
                }

                // Direction of this spoke, with the rotation converted from degrees to radians.
                s1 = Math.Cos(radOffS + aRotate * Math.PI / 180);
                s2 = Math.Sin(radOffS + aRotate * Math.PI / 180);

                // (-h, lw) is the unit perpendicular (-sin, cos) times W, used to widen the spoke
                // on both sides of its axis.
                double h = W * s2;
                double lw = W * s1;

                // Outer gradient endpoint at r1 along the spoke direction.
                rW1 = (float)(r1 * s1 + cX);
                rW2 = (float)(r1 * s2 + cY);

                // Inner gradient endpoint at r2 along the spoke direction.
                rE1 = (float)(r2 * s1 + cX);
                rE2 = (float)(r2 * s2 + cY);

                // Outer corner on the +perpendicular side; the next three pairs are the outer
                // -perpendicular, inner +perpendicular and inner -perpendicular corners.
                float siX = (float)(rE * s1 - h + cX);
                float siY = (float)(rE * s2 + lw + cY);

                float uIx = (float)(rE * s1 + h + cX);
                float uIy = (float)(rE * s2 - lw + cY);
                
                float iIx = (float)(rI * s1 - h + cX);
                float iIy = (float)(rI * s2 + lw + cY);
                
                float iSx = (float)(rI * s1 + h + cX);
                float iSy = (float)(rI * s2 - lw + cY);

                // The half-pixel offsets move the gradient endpoints slightly off the spoke axis.
                PointF iP1 = new PointF(rE1 + 0.5F, rE2);
                PointF iP2 = new PointF(rW1, rW2 + 0.5F);
                
                PointF iP3 = new PointF(iIx, iIy);
                PointF iP4 = new PointF(siX, siY);
                PointF iP5 = new PointF(uIx, uIy);
                PointF iP6 = new PointF(iSx, iSy);

                // Corner order inner+, inner-, outer-, outer+ walks round the quadrilateral
                // without crossing itself.
                PointF[] curve = { iP3, iP6, iP5, iP4 };



                // Any exception from creating the brush or filling is swallowed, so only that
                // spoke is skipped and the rest still draw.
                try
                {
                    LinearGradientBrush lB = new LinearGradientBrush(iP1, iP2, (System.Drawing.Color)vc2, (System.Drawing.Color)vc1);
                    G.FillPolygon(lB, curve);
                }
                catch
                {
                }
               

                // The step is applied after drawing, so the first spoke is always at angle 0 plus
                // the rotation.
                radOffS += a;
            }

            // When the spokes start at the exact centre and are wider than 4 pixels, a disc of
            // diameter 2W in the inner colour covers the point where they meet.
            if (rI == 0 && W > 2)
            {
                float wB = W * 2;
                SolidBrush lb = new SolidBrush((System.Drawing.Color)vc2);
                G.FillEllipse(lb, (cX - wB / 2), (cY - wB / 2), wB, wB);
            }
            ra.Dispose();
        }

        /// <summary>
        /// Draws "verticies" concentric circular rings filling the band between the scaled inner
        /// and outer radii, with intensity ramping from ring to ring. A count of 0 or less draws no
        /// ring.
        /// </summary>
        private void DrawFlaRe(Surface dst,int distance, int radiusInt, int radiusExt, int InvertIntensity, int ColorVal, int verticies)
        {
            // Ring colours are interpolated from Ciref, used on the first (outermost) ring, toward
            // Ceref.
            ColorBgra Ciref = thPC; /* color intern ref */
            ColorBgra Ceref = thSC; /* colour extern ref */

            int tt1;
            int tt2;

            // Element centre, computed exactly as in DrawFlaKe.
            float xCO = (float)(cx + distance / 100F * x * tDistance / 100F);
            float yCO = (float)(cy + distance / 100F * y * tDistance / 100F);

            // RinT is the scaled outer radius and RintT the scaled inner radius.
            float RinT = (float)radiusExt * (float)tRadiusFx / 100F;

            float RintT = (float)radiusInt * (float)tRadiusFx / 100F;

            // The same guard and swap as the spokes, plus equal radii are pulled one pixel apart
            // so the ring band is never empty.
            if (RinT <= 0)
            {
                RinT = 1;
            }

            if (RinT < RintT)
            {
                float swaptempT = RintT;
                RintT = RinT;
                RinT = swaptempT;
            }

            if (RinT == RintT)
            {
                RintT = RinT - 1;
            }
            // RreaL is the per-ring intensity step and RreaL2 the running intensity. Without
            // inversion the rings run from ColorVal/count on the outermost ring up to ColorVal on
            // the innermost: 200 with 4 rings gives 50, 100, 150, 200.
            float RreaL = (float)(ColorVal) / (float)verticies;
            float RreaL2 = (float)(ColorVal) / (float)verticies;

            // Inverted rings start at ColorVal and step down (200, 150, 100, 50 in the same
            // example), and the colour ends are swapped.
            if (InvertIntensity > 0)
            {
                RreaL2 = ColorVal;
                RreaL = -RreaL;

                Ciref = thSC;
                Ceref = thPC;
            }

            RenderArgs ra = new RenderArgs(dst);
            System.Drawing.Graphics Brusher = ra.Graphics;
            Brusher.SmoothingMode = SmoothingMode.AntiAlias;

            // Defaults for the brush built before the loop, which is only used for the centre disc
            // when no ring is drawn.
            byte bt4 = 255;
            byte bt1 = 0;
            byte bt2 = 0;
            byte bt3 = 0;
            byte bt5 = 0;

            if (tUseCol)
            {
                bt4 = (byte)RreaL2;
                bt1 = thSC.R;
                bt2 = thSC.G;
                bt3 = thSC.B;
            }

            SolidBrush lB = new SolidBrush(System.Drawing.Color.FromArgb((int)bt4, (int)bt1, (int)bt2, (int)bt3));

            // C is the band width per ring: outer 100, inner 20 and 4 rings give C = 20.
            float C = (float)((RinT - RintT) / verticies);
                
            // Pen width is the band width truncated to an integer plus the extra ring-width
            // setting, so neighbouring rings touch or overlap.
            int PrarS = (int)C + tRWidth;

            // First ring radius sits half a band inside the outer radius, plus 1. In the example
            // above the radii are 91, 71, 51 and 31.
            float PrarSS = (float)(RinT - (C / 2)) + 1;

            // Rings are drawn from outermost to innermost, so inner rings paint over the edges of
            // outer ones.
            for (int iZ = 0; iZ < verticies; iZ++)
            {
                // Top-left of the ring's bounding square, truncated to whole pixels.
                tt1 = (int)(xCO - PrarSS);
                tt2 = (int)(yCO - PrarSS);

                if (IsCancelRequested)
                {
                    return;
                }

                if (tUseCol)
                {
                    // Paala runs 0, 1/n, ..., (n-1)/n, so the colour never fully reaches Ceref;
                    // with 4 rings the last ring is 75% of the way there.
                    float Paala = iZ / (float)verticies;

                    bt1 = (byte)(Ciref.R - ((Ciref.R - Ceref.R) * Paala));
                    bt2 = (byte)(Ciref.G - ((Ciref.G - Ceref.G) * Paala));
                    bt3 = (byte)(Ciref.B - ((Ciref.B - Ceref.B) * Paala));
                    // In colour mode the running intensity, scaled by ciFR and clamped, becomes
                    // the ring's alpha.
                    bt4 = Int32Util.ClampToByte(((int)((float)RreaL2 * ciFR)));

                    lB = new SolidBrush(System.Drawing.Color.FromArgb((int)bt4, (int)bt1, (int)bt2, (int)bt3));
                                        
                }
                else
                {              

                    // In grey mode the same scaled, clamped intensity becomes an opaque grey
                    // level.
                    bt5 = Int32Util.ClampToByte(((int)((float)RreaL2 * ciFR)));

                    lB = new SolidBrush(System.Drawing.Color.FromArgb(255, (int)bt5, (int)bt5, (int)bt5));
                }

                Pen pLine = new Pen(lB, PrarS); 
                // Each ring is a circle outline of diameter 2*PrarSS drawn with the wide pen.
                Brusher.DrawEllipse(pLine, tt1, tt2, (2 * PrarSS), (2 * PrarSS));

                // The intensity step and the radius step are applied together, which keeps the
                // ramp tied to the ring order.
                RreaL2 += RreaL;
                PrarSS = PrarSS - C;
                
            }

            // When the rings reach the exact centre, a disc of diameter C fills the hole using the
            // last ring's brush.
            if (RintT == 0)
            {
                Brusher.FillEllipse(lB, (xCO - C / 2), (yCO - C / 2), C, C);
            }
            ra.Dispose();

        }
        
        /// <summary>
        /// Same ring layout and intensity ramp as DrawFlaRe, but each ring is a polygon outline
        /// chosen by aShape and scaled so PrarSS is its size. aShape values outside 3..9 draw no
        /// outline, only the optional centre disc.
        /// </summary>
        private void DrawFHexa(Surface dst,int distance, int radiusInt, int radiusExt, int InvertIntensity, int ColorVal, int verticies,int aShape, double aRotate)
        {
            ColorBgra Ciref = thPC; /* color intern ref */
            ColorBgra Ceref = thSC; /* colour extern ref */
            
            float xCg = (float)(cx + distance / 100F * x * tDistance / 100F);
            float yCg = (float)(cy + distance / 100F * y * tDistance / 100F);

            // Radius scaling, guards and swap match DrawFlaRe, so the two methods give the same
            // ring spacing for the same settings.
            float RinT = (float)radiusExt * (float)tRadiusFx / 100F;

            float RintT = (float)radiusInt * (float)tRadiusFx / 100F;

            if (RinT <= 0)
            {
                RinT = 1;
            }

            if (RinT < RintT)
            {
                float swaptempT = RintT;
                RintT = RinT;
                RinT = swaptempT;
            }

            if (RinT == RintT)
            {
                RintT = RinT - 1;
            }


            // The intensity ramp and its inversion follow the same rules as in DrawFlaRe.
            float RreaL = (float)(ColorVal) / (float)verticies;
            float RreaL2 = (float)(ColorVal) / (float)verticies;

            if (InvertIntensity > 0)
            {
                RreaL2 = (float)(ColorVal);
                RreaL = -RreaL;

                Ciref = thSC;
                Ceref = thPC;
            }

            RenderArgs ra = new RenderArgs(dst);
            System.Drawing.Graphics Brusher = ra.Graphics;
            Brusher.SmoothingMode = SmoothingMode.AntiAlias;

            byte bt4 = 255;
            byte bt1 = 0;
            byte bt2 = 0;
            byte bt3 = 0;
            byte bt5 = 0;

            if (tUseCol)
            {
                bt4 = (byte)RreaL2;
                bt1 = thSC.R;
                bt2 = thSC.G;
                bt3 = thSC.B;
            }

            SolidBrush lB = new SolidBrush(System.Drawing.Color.FromArgb((int)bt4, (int)bt1, (int)bt2, (int)bt3));

            // C and PrarSS are the band width and the first ring size, computed as in DrawFlaRe.
            float C = (float)((RinT - RintT) / verticies);

            float PrarSS = (float)(RinT - (C / 2)) + 1;

            int PrarS = (int)C + tRWidth;

            // One polygon is drawn per ring, from outermost to innermost, with the pen built from
            // this ring's brush.
            for (int iZ = 0; iZ < verticies; iZ++)
            {
                if (IsCancelRequested)
                {
                    return;
                }

                if (tUseCol)
                {
                    float Paala = iZ / (float)verticies;

                    bt1 = (byte)(Ciref.R - ((Ciref.R - Ceref.R) * Paala));
                    bt2 = (byte)(Ciref.G - ((Ciref.G - Ceref.G) * Paala));
                    bt3 = (byte)(Ciref.B - ((Ciref.B - Ceref.B) * Paala));
                    bt4 = Int32Util.ClampToByte(((int)((float)RreaL2 * ciFR)));

                    lB = new SolidBrush(System.Drawing.Color.FromArgb((int)bt4, (int)bt1, (int)bt2, (int)bt3));
                }
                else
                {
                    bt5 = Int32Util.ClampToByte(((int)((float)RreaL2 * ciFR)));

                    lB = new SolidBrush(System.Drawing.Color.FromArgb(255, (int)bt5, (int)bt5, (int)bt5));
                }

                Pen pLine = new Pen(lB, PrarS);
                // Shapes are given as fixed unit coordinates multiplied by PrarSS and offset to
                // the element centre, with image y pointing down.
                switch (aShape)
                {

                    // Regular hexagon with vertices every 60 degrees starting on the +x axis
                    // (0.8660254 is sin 60°).
                    case 3:
                        {

                            PointF p1 = new PointF(xCg + PrarSS * 1, yCg + PrarSS * 0);
                            PointF p2 = new PointF(xCg + PrarSS * 0.5F, yCg + PrarSS * 0.8660254F);
                            PointF p3 = new PointF(xCg + PrarSS * -0.5F, yCg + PrarSS * 0.8660254F);
                            PointF p4 = new PointF(xCg + PrarSS * -1, yCg + PrarSS * 0);
                            PointF p5 = new PointF(xCg + PrarSS * -0.5F, yCg + PrarSS * -0.8660254F);
                            PointF p6 = new PointF(xCg + PrarSS * 0.5F, yCg + PrarSS * -0.8660254F);


                            PointF[] curveX = { p1, p2, p3, p4, p5, p6};
                            // Rotation is skipped at 0 because it would return the same points.
                            if(aRotate != 0)
                            {
                                curveX = RotatePoints(curveX, aRotate, xCg, yCg);
                            }

                            Brusher.DrawPolygon(pLine, curveX);
                            break;
                        }
                    // Square standing on a corner, with its vertices on the four axes at distance
                    // PrarSS.
                    case 4:
                        {

                            PointF p1 = new PointF(xCg, yCg + PrarSS);
                            PointF p2 = new PointF(xCg + PrarSS, yCg);
                            PointF p3 = new PointF(xCg, yCg - PrarSS);
                            PointF p4 = new PointF(xCg - PrarSS, yCg);
                            


                            PointF[] curveX = { p1, p2, p3, p4 };
                            if (aRotate != 0)
                            {
                                curveX = RotatePoints(curveX, aRotate, xCg, yCg);
                            }

                            Brusher.DrawPolygon(pLine, curveX);
                            break;

                        }
                    // Regular pentagon with its apex at -y, which is the top of the image.
                    case 5:
                        {

                            PointF p1 = new PointF(xCg + PrarSS * -0.587785F, yCg + PrarSS * 0.809017F);
                            PointF p2 = new PointF(xCg + PrarSS * -0.951057F, yCg + PrarSS * -0.309017F);
                            PointF p3 = new PointF(xCg + PrarSS * 0, yCg + PrarSS * -1);
                            PointF p4 = new PointF(xCg + PrarSS * 0.951057F, yCg + PrarSS * -0.309017F);
                            PointF p5 = new PointF(xCg + PrarSS * 0.587785F, yCg + PrarSS * 0.809017F);

                            PointF[] curveX = { p1, p2, p3, p4, p5 };
                            if (aRotate != 0)
                            {
                                curveX = RotatePoints(curveX, aRotate, xCg, yCg);
                            }

                            Brusher.DrawPolygon(pLine, curveX);
                            break;
                        }
                    // Five-pointed star: the outer pentagon points alternate with inner points at
                    // about 0.38 of the size.
                    case 6:
                        {
                            PointF p1 = new PointF(xCg + PrarSS * -0.587785F, yCg + PrarSS * 0.809017F);
                            PointF p2 = new PointF(xCg + PrarSS * -0.36185F, yCg + PrarSS * 0.117572F);
                            PointF p3 = new PointF(xCg + PrarSS * -0.951057F, yCg + PrarSS * -0.309017F);
                            PointF p4 = new PointF(xCg + PrarSS * -0.223635F, yCg + PrarSS * -0.307808F);
                            PointF p5 = new PointF(xCg + PrarSS * 0, yCg + PrarSS * -1);
                            PointF p6 = new PointF(xCg + PrarSS * 0.223635F, yCg + PrarSS * -0.307808F);
                            PointF p7 = new PointF(xCg + PrarSS * 0.951057F, yCg + PrarSS * -0.309017F);
                            PointF p8 = new PointF(xCg + PrarSS * 0.36185F, yCg + PrarSS * 0.117572F);
                            PointF p9 = new PointF(xCg + PrarSS * 0.587785F, yCg + PrarSS * 0.809017F);
                            PointF p10 = new PointF(xCg + PrarSS * 0, yCg + PrarSS * 0.380471F);

                            PointF[] curveX = { p1, p2, p3, p4, p5, p6, p7, p8, p9,p10 };
                            if (aRotate != 0)
                            {
                                curveX = RotatePoints(curveX, aRotate, xCg, yCg);
                            }
                            Brusher.DrawPolygon(pLine, curveX);
                            break;
                        }
                    // Closed outline made from a fixed list of 240 unit-scale points that are
                    // scaled, optionally rotated and drawn as one polygon.
                    case 7:
                        {
                            PointF p1 = new PointF(xCg + PrarSS * 0.226F, yCg + PrarSS * 0.146F);
                            PointF p2 = new PointF(xCg + PrarSS * 0.234F, yCg + PrarSS * 0.132F);
                            PointF p3 = new PointF(xCg + PrarSS * 0.288F, yCg + PrarSS * 0.172F);
                            PointF p4 = new PointF(xCg + PrarSS * 0.33F, yCg + PrarSS * 0.2F);
                            PointF p5 = new PointF(xCg + PrarSS * 0.376F, yCg + PrarSS * 0.228F);
                            PointF p6 = new PointF(xCg + PrarSS * 0.42F, yCg + PrarSS * 0.252F);
                            PointF p7 = new PointF(xCg + PrarSS * 0.468F, yCg + PrarSS * 0.28F);
                            PointF p8 = new PointF(xCg + PrarSS * 0.52F, yCg + PrarSS * 0.308F);
                            PointF p9 = new PointF(xCg + PrarSS * 0.568F, yCg + PrarSS * 0.332F);
                            PointF p10 = new PointF(xCg + PrarSS * 0.62F, yCg + PrarSS * 0.35F);
                            PointF p11 = new PointF(xCg + PrarSS * 0.668F, yCg + PrarSS * 0.362F);
                            PointF p12 = new PointF(xCg + PrarSS * 0.706F, yCg + PrarSS * 0.364F);
                            PointF p13 = new PointF(xCg + PrarSS * 0.742F, yCg + PrarSS * 0.36F);
                            PointF p14 = new PointF(xCg + PrarSS * 0.78F, yCg + PrarSS * 0.35F);
                            PointF p15 = new PointF(xCg + PrarSS * 0.812F, yCg + PrarSS * 0.336F);
                            PointF p16 = new PointF(xCg + PrarSS * 0.854F, yCg + PrarSS * 0.31F);
                            PointF p17 = new PointF(xCg + PrarSS * 0.884F, yCg + PrarSS * 0.284F);
                            PointF p18 = new PointF(xCg + PrarSS * 0.914F, yCg + PrarSS * 0.252F);
                            PointF p19 = new PointF(xCg + PrarSS * 0.944F, yCg + PrarSS * 0.208F);
                            PointF p20 = new PointF(xCg + PrarSS * 0.964F, yCg + PrarSS * 0.168F);
                            PointF p21 = new PointF(xCg + PrarSS * 0.98F, yCg + PrarSS * 0.128F);
                            PointF p22 = new PointF(xCg + PrarSS * 0.992F, yCg + PrarSS * 0.082F);
                            PointF p23 = new PointF(xCg + PrarSS * 0.996F, yCg + PrarSS * 0.048F);
                            PointF p24 = new PointF(xCg + PrarSS * 0.998F, yCg + PrarSS * 0.016F);
                            PointF p25 = new PointF(xCg + PrarSS * 0.998F, yCg + PrarSS * -0.018F);
                            PointF p26 = new PointF(xCg + PrarSS * 0.996F, yCg + PrarSS * -0.05F);
                            PointF p27 = new PointF(xCg + PrarSS * 0.992F, yCg + PrarSS * -0.084F);
                            PointF p28 = new PointF(xCg + PrarSS * 0.98F, yCg + PrarSS * -0.13F);
                            PointF p29 = new PointF(xCg + PrarSS * 0.964F, yCg + PrarSS * -0.17F);
                            PointF p30 = new PointF(xCg + PrarSS * 0.944F, yCg + PrarSS * -0.21F);
                            PointF p31 = new PointF(xCg + PrarSS * 0.914F, yCg + PrarSS * -0.254F);
                            PointF p32 = new PointF(xCg + PrarSS * 0.884F, yCg + PrarSS * -0.286F);
                            PointF p33 = new PointF(xCg + PrarSS * 0.854F, yCg + PrarSS * -0.312F);
                            PointF p34 = new PointF(xCg + PrarSS * 0.812F, yCg + PrarSS * -0.338F);
                            PointF p35 = new PointF(xCg + PrarSS * 0.78F, yCg + PrarSS * -0.352F);
                            PointF p36 = new PointF(xCg + PrarSS * 0.742F, yCg + PrarSS * -0.362F);
                            PointF p37 = new PointF(xCg + PrarSS * 0.706F, yCg + PrarSS * -0.366F);
                            PointF p38 = new PointF(xCg + PrarSS * 0.668F, yCg + PrarSS * -0.364F);
                            PointF p39 = new PointF(xCg + PrarSS * 0.62F, yCg + PrarSS * -0.352F);
                            PointF p40 = new PointF(xCg + PrarSS * 0.568F, yCg + PrarSS * -0.334F);
                            PointF p41 = new PointF(xCg + PrarSS * 0.52F, yCg + PrarSS * -0.31F);
                            PointF p42 = new PointF(xCg + PrarSS * 0.468F, yCg + PrarSS * -0.282F);
                            PointF p43 = new PointF(xCg + PrarSS * 0.42F, yCg + PrarSS * -0.254F);
                            PointF p44 = new PointF(xCg + PrarSS * 0.376F, yCg + PrarSS * -0.23F);
                            PointF p45 = new PointF(xCg + PrarSS * 0.33F, yCg + PrarSS * -0.202F);
                            PointF p46 = new PointF(xCg + PrarSS * 0.288F, yCg + PrarSS * -0.174F);
                            PointF p47 = new PointF(xCg + PrarSS * 0.234F, yCg + PrarSS * -0.134F);
                            PointF p48 = new PointF(xCg + PrarSS * 0.226F, yCg + PrarSS * -0.148F);
                            PointF p49 = new PointF(xCg + PrarSS * 0.208F, yCg + PrarSS * -0.17F);
                            PointF p50 = new PointF(xCg + PrarSS * 0.198F, yCg + PrarSS * -0.182F);
                            PointF p51 = new PointF(xCg + PrarSS * 0.252F, yCg + PrarSS * -0.22F);
                            PointF p52 = new PointF(xCg + PrarSS * 0.292F, yCg + PrarSS * -0.252F);
                            PointF p53 = new PointF(xCg + PrarSS * 0.334F, yCg + PrarSS * -0.288F);
                            PointF p54 = new PointF(xCg + PrarSS * 0.37F, yCg + PrarSS * -0.322F);
                            PointF p55 = new PointF(xCg + PrarSS * 0.41F, yCg + PrarSS * -0.358F);
                            PointF p56 = new PointF(xCg + PrarSS * 0.454F, yCg + PrarSS * -0.4F);
                            PointF p57 = new PointF(xCg + PrarSS * 0.492F, yCg + PrarSS * -0.438F);
                            PointF p58 = new PointF(xCg + PrarSS * 0.524F, yCg + PrarSS * -0.482F);
                            PointF p59 = new PointF(xCg + PrarSS * 0.55F, yCg + PrarSS * -0.524F);
                            PointF p60 = new PointF(xCg + PrarSS * 0.564F, yCg + PrarSS * -0.558F);
                            PointF p61 = new PointF(xCg + PrarSS * 0.572F, yCg + PrarSS * -0.594F);
                            PointF p62 = new PointF(xCg + PrarSS * 0.574F, yCg + PrarSS * -0.634F);
                            PointF p63 = new PointF(xCg + PrarSS * 0.57F, yCg + PrarSS * -0.668F);
                            PointF p64 = new PointF(xCg + PrarSS * 0.558F, yCg + PrarSS * -0.716F);
                            PointF p65 = new PointF(xCg + PrarSS * 0.544F, yCg + PrarSS * -0.754F);
                            PointF p66 = new PointF(xCg + PrarSS * 0.522F, yCg + PrarSS * -0.792F);
                            PointF p67 = new PointF(xCg + PrarSS * 0.49F, yCg + PrarSS * -0.834F);
                            PointF p68 = new PointF(xCg + PrarSS * 0.458F, yCg + PrarSS * -0.866F);
                            PointF p69 = new PointF(xCg + PrarSS * 0.424F, yCg + PrarSS * -0.892F);
                            PointF p70 = new PointF(xCg + PrarSS * 0.384F, yCg + PrarSS * -0.918F);
                            PointF p71 = new PointF(xCg + PrarSS * 0.354F, yCg + PrarSS * -0.932F);
                            PointF p72 = new PointF(xCg + PrarSS * 0.324F, yCg + PrarSS * -0.944F);
                            PointF p73 = new PointF(xCg + PrarSS * 0.292F, yCg + PrarSS * -0.954F);
                            PointF p74 = new PointF(xCg + PrarSS * 0.26F, yCg + PrarSS * -0.962F);
                            PointF p75 = new PointF(xCg + PrarSS * 0.226F, yCg + PrarSS * -0.97F);
                            PointF p76 = new PointF(xCg + PrarSS * 0.18F, yCg + PrarSS * -0.972F);
                            PointF p77 = new PointF(xCg + PrarSS * 0.136F, yCg + PrarSS * -0.97F);
                            PointF p78 = new PointF(xCg + PrarSS * 0.092F, yCg + PrarSS * -0.962F);
                            PointF p79 = new PointF(xCg + PrarSS * 0.04F, yCg + PrarSS * -0.948F);
                            PointF p80 = new PointF(xCg + PrarSS * 0.002F, yCg + PrarSS * -0.93F);
                            PointF p81 = new PointF(xCg + PrarSS * -0.032F, yCg + PrarSS * -0.908F);
                            PointF p82 = new PointF(xCg + PrarSS * -0.07F, yCg + PrarSS * -0.876F);
                            PointF p83 = new PointF(xCg + PrarSS * -0.094F, yCg + PrarSS * -0.85F);
                            PointF p84 = new PointF(xCg + PrarSS * -0.116F, yCg + PrarSS * -0.818F);
                            PointF p85 = new PointF(xCg + PrarSS * -0.13F, yCg + PrarSS * -0.784F);
                            PointF p86 = new PointF(xCg + PrarSS * -0.14F, yCg + PrarSS * -0.748F);
                            PointF p87 = new PointF(xCg + PrarSS * -0.144F, yCg + PrarSS * -0.698F);
                            PointF p88 = new PointF(xCg + PrarSS * -0.142F, yCg + PrarSS * -0.644F);
                            PointF p89 = new PointF(xCg + PrarSS * -0.134F, yCg + PrarSS * -0.59F);
                            PointF p90 = new PointF(xCg + PrarSS * -0.124F, yCg + PrarSS * -0.532F);
                            PointF p91 = new PointF(xCg + PrarSS * -0.112F, yCg + PrarSS * -0.478F);
                            PointF p92 = new PointF(xCg + PrarSS * -0.102F, yCg + PrarSS * -0.428F);
                            PointF p93 = new PointF(xCg + PrarSS * -0.09F, yCg + PrarSS * -0.376F);
                            PointF p94 = new PointF(xCg + PrarSS * -0.076F, yCg + PrarSS * -0.328F);
                            PointF p95 = new PointF(xCg + PrarSS * -0.056F, yCg + PrarSS * -0.264F);
                            PointF p96 = new PointF(xCg + PrarSS * -0.07F, yCg + PrarSS * -0.26F);
                            PointF p97 = new PointF(xCg + PrarSS * -0.098F, yCg + PrarSS * -0.25F);
                            PointF p98 = new PointF(xCg + PrarSS * -0.112F, yCg + PrarSS * -0.244F);
                            PointF p99 = new PointF(xCg + PrarSS * -0.132F, yCg + PrarSS * -0.308F);
                            PointF p100 = new PointF(xCg + PrarSS * -0.15F, yCg + PrarSS * -0.356F);
                            PointF p101 = new PointF(xCg + PrarSS * -0.17F, yCg + PrarSS * -0.406F);
                            PointF p102 = new PointF(xCg + PrarSS * -0.192F, yCg + PrarSS * -0.45F);
                            PointF p103 = new PointF(xCg + PrarSS * -0.214F, yCg + PrarSS * -0.502F);
                            PointF p104 = new PointF(xCg + PrarSS * -0.24F, yCg + PrarSS * -0.554F);
                            PointF p105 = new PointF(xCg + PrarSS * -0.264F, yCg + PrarSS * -0.602F);
                            PointF p106 = new PointF(xCg + PrarSS * -0.296F, yCg + PrarSS * -0.648F);
                            PointF p107 = new PointF(xCg + PrarSS * -0.328F, yCg + PrarSS * -0.686F);
                            PointF p108 = new PointF(xCg + PrarSS * -0.358F, yCg + PrarSS * -0.71F);
                            PointF p109 = new PointF(xCg + PrarSS * -0.388F, yCg + PrarSS * -0.728F);
                            PointF p110 = new PointF(xCg + PrarSS * -0.426F, yCg + PrarSS * -0.742F);
                            PointF p111 = new PointF(xCg + PrarSS * -0.46F, yCg + PrarSS * -0.75F);
                            PointF p112 = new PointF(xCg + PrarSS * -0.508F, yCg + PrarSS * -0.752F);
                            PointF p113 = new PointF(xCg + PrarSS * -0.548F, yCg + PrarSS * -0.75F);
                            PointF p114 = new PointF(xCg + PrarSS * -0.592F, yCg + PrarSS * -0.742F);
                            PointF p115 = new PointF(xCg + PrarSS * -0.642F, yCg + PrarSS * -0.724F);
                            PointF p116 = new PointF(xCg + PrarSS * -0.682F, yCg + PrarSS * -0.702F);
                            PointF p117 = new PointF(xCg + PrarSS * -0.718F, yCg + PrarSS * -0.68F);
                            PointF p118 = new PointF(xCg + PrarSS * -0.754F, yCg + PrarSS * -0.65F);
                            PointF p119 = new PointF(xCg + PrarSS * -0.778F, yCg + PrarSS * -0.624F);
                            PointF p120 = new PointF(xCg + PrarSS * -0.798F, yCg + PrarSS * -0.6F);
                            PointF p121 = new PointF(xCg + PrarSS * -0.818F, yCg + PrarSS * -0.572F);
                            PointF p122 = new PointF(xCg + PrarSS * -0.836F, yCg + PrarSS * -0.544F);
                            PointF p123 = new PointF(xCg + PrarSS * -0.852F, yCg + PrarSS * -0.516F);
                            PointF p124 = new PointF(xCg + PrarSS * -0.87F, yCg + PrarSS * -0.47F);
                            PointF p125 = new PointF(xCg + PrarSS * -0.88F, yCg + PrarSS * -0.43F);
                            PointF p126 = new PointF(xCg + PrarSS * -0.888F, yCg + PrarSS * -0.384F);
                            PointF p127 = new PointF(xCg + PrarSS * -0.888F, yCg + PrarSS * -0.332F);
                            PointF p128 = new PointF(xCg + PrarSS * -0.884F, yCg + PrarSS * -0.288F);
                            PointF p129 = new PointF(xCg + PrarSS * -0.874f, yCg + PrarSS * -0.25F);
                            PointF p130 = new PointF(xCg + PrarSS * -0.856F, yCg + PrarSS * -0.204F);
                            PointF p131 = new PointF(xCg + PrarSS * -0.838F, yCg + PrarSS * -0.174F);
                            PointF p132 = new PointF(xCg + PrarSS * -0.814F, yCg + PrarSS * -0.144F);
                            PointF p133 = new PointF(xCg + PrarSS * -0.786F, yCg + PrarSS * -0.118F);
                            PointF p134 = new PointF(xCg + PrarSS * -0.754F, yCg + PrarSS * -0.098F);
                            PointF p135 = new PointF(xCg + PrarSS * -0.708F, yCg + PrarSS * -0.08F);
                            PointF p136 = new PointF(xCg + PrarSS * -0.656F, yCg + PrarSS * -0.064F);
                            PointF p137 = new PointF(xCg + PrarSS * -0.602F, yCg + PrarSS * -0.054F);
                            PointF p138 = new PointF(xCg + PrarSS * -0.544F, yCg + PrarSS * -0.046F);
                            PointF p139 = new PointF(xCg + PrarSS * -0.49F, yCg + PrarSS * -0.042f);
                            PointF p140 = new PointF(xCg + PrarSS * -0.44F, yCg + PrarSS * -0.034F);
                            PointF p141 = new PointF(xCg + PrarSS * -0.386F, yCg + PrarSS * -0.03F);
                            PointF p142 = new PointF(xCg + PrarSS * -0.336F, yCg + PrarSS * -0.028F);
                            PointF p143 = new PointF(xCg + PrarSS * -0.268F, yCg + PrarSS * -0.03F);
                            PointF p144 = new PointF(xCg + PrarSS * -0.27F, yCg + PrarSS * -0.014F);
                            PointF p145 = new PointF(xCg + PrarSS * -0.268F, yCg + PrarSS * 0.014F);
                            PointF p146 = new PointF(xCg + PrarSS * -0.266F, yCg + PrarSS * 0.03F);
                            PointF p147 = new PointF(xCg + PrarSS * -0.334F, yCg + PrarSS * 0.03F);
                            PointF p148 = new PointF(xCg + PrarSS * -0.384F, yCg + PrarSS * 0.032F);
                            PointF p149 = new PointF(xCg + PrarSS * -0.438F, yCg + PrarSS * 0.036F);
                            PointF p150 = new PointF(xCg + PrarSS * -0.488F, yCg + PrarSS * 0.042F);
                            PointF p151 = new PointF(xCg + PrarSS * -0.544F, yCg + PrarSS * 0.048F);
                            PointF p152 = new PointF(xCg + PrarSS * -0.602F, yCg + PrarSS * 0.056F);
                            PointF p153 = new PointF(xCg + PrarSS * -0.654F, yCg + PrarSS * 0.066F);
                            PointF p154 = new PointF(xCg + PrarSS * -0.708F, yCg + PrarSS * 0.082F);
                            PointF p155 = new PointF(xCg + PrarSS * -0.754F, yCg + PrarSS * 0.1F);
                            PointF p156 = new PointF(xCg + PrarSS * -0.786F, yCg + PrarSS * 0.12F);
                            PointF p157 = new PointF(xCg + PrarSS * -0.812F, yCg + PrarSS * 0.144F);
                            PointF p158 = new PointF(xCg + PrarSS * -0.836F, yCg + PrarSS * 0.176F);
                            PointF p159 = new PointF(xCg + PrarSS * -0.854F, yCg + PrarSS * 0.206F);
                            PointF p160 = new PointF(xCg + PrarSS * -0.874f, yCg + PrarSS * 0.252F);
                            PointF p161 = new PointF(xCg + PrarSS * -0.882F, yCg + PrarSS * 0.29F);
                            PointF p162 = new PointF(xCg + PrarSS * -0.888F, yCg + PrarSS * 0.334F);
                            PointF p163 = new PointF(xCg + PrarSS * -0.886F, yCg + PrarSS * 0.386F);
                            PointF p164 = new PointF(xCg + PrarSS * -0.878F, yCg + PrarSS * 0.43F);
                            PointF p165 = new PointF(xCg + PrarSS * -0.868F, yCg + PrarSS * 0.472F);
                            PointF p166 = new PointF(xCg + PrarSS * -0.85F, yCg + PrarSS * 0.516F);
                            PointF p167 = new PointF(xCg + PrarSS * -0.834F, yCg + PrarSS * 0.546F);
                            PointF p168 = new PointF(xCg + PrarSS * -0.816F, yCg + PrarSS * 0.574F);
                            PointF p169 = new PointF(xCg + PrarSS * -0.796F, yCg + PrarSS * 0.602F);
                            PointF p170 = new PointF(xCg + PrarSS * -0.776f, yCg + PrarSS * 0.626F);
                            PointF p171 = new PointF(xCg + PrarSS * -0.754F, yCg + PrarSS * 0.652F);
                            PointF p172 = new PointF(xCg + PrarSS * -0.716F, yCg + PrarSS * 0.682F);
                            PointF p173 = new PointF(xCg + PrarSS * -0.68F, yCg + PrarSS * 0.704F);
                            PointF p174 = new PointF(xCg + PrarSS * -0.64F, yCg + PrarSS * 0.724F);
                            PointF p175 = new PointF(xCg + PrarSS * -0.59F, yCg + PrarSS * 0.742F);
                            PointF p176 = new PointF(xCg + PrarSS * -0.548F, yCg + PrarSS * 0.75F);
                            PointF p177 = new PointF(xCg + PrarSS * -0.508F, yCg + PrarSS * 0.754F);
                            PointF p178 = new PointF(xCg + PrarSS * -0.458F, yCg + PrarSS * 0.75F);
                            PointF p179 = new PointF(xCg + PrarSS * -0.424F, yCg + PrarSS * 0.744F);
                            PointF p180 = new PointF(xCg + PrarSS * -0.388F, yCg + PrarSS * 0.728F);
                            PointF p181 = new PointF(xCg + PrarSS * -0.356F, yCg + PrarSS * 0.712F);
                            PointF p182 = new PointF(xCg + PrarSS * -0.326F, yCg + PrarSS * 0.688F);
                            PointF p183 = new PointF(xCg + PrarSS * -0.294F, yCg + PrarSS * 0.65F);
                            PointF p184 = new PointF(xCg + PrarSS * -0.264F, yCg + PrarSS * 0.604F);
                            PointF p185 = new PointF(xCg + PrarSS * -0.238F, yCg + PrarSS * 0.556F);
                            PointF p186 = new PointF(xCg + PrarSS * -0.212F, yCg + PrarSS * 0.504F);
                            PointF p187 = new PointF(xCg + PrarSS * -0.19F, yCg + PrarSS * 0.452F);
                            PointF p188 = new PointF(xCg + PrarSS * -0.17F, yCg + PrarSS * 0.408F);
                            PointF p189 = new PointF(xCg + PrarSS * -0.148F, yCg + PrarSS * 0.358F);
                            PointF p190 = new PointF(xCg + PrarSS * -0.13F, yCg + PrarSS * 0.31F);
                            PointF p191 = new PointF(xCg + PrarSS * -0.11f, yCg + PrarSS * 0.246F);
                            PointF p192 = new PointF(xCg + PrarSS * -0.096F, yCg + PrarSS * 0.252F);
                            PointF p193 = new PointF(xCg + PrarSS * -0.07F, yCg + PrarSS * 0.26F);
                            PointF p194 = new PointF(xCg + PrarSS * -0.054F, yCg + PrarSS * 0.264F);
                            PointF p195 = new PointF(xCg + PrarSS * -0.074f, yCg + PrarSS * 0.328F);
                            PointF p196 = new PointF(xCg + PrarSS * -0.088F, yCg + PrarSS * 0.376F);
                            PointF p197 = new PointF(xCg + PrarSS * -0.1F, yCg + PrarSS * 0.428F);
                            PointF p198 = new PointF(xCg + PrarSS * -0.11f, yCg + PrarSS * 0.478F);
                            PointF p199 = new PointF(xCg + PrarSS * -0.122F, yCg + PrarSS * 0.532F);
                            PointF p200 = new PointF(xCg + PrarSS * -0.132F, yCg + PrarSS * 0.59F);
                            PointF p201 = new PointF(xCg + PrarSS * -0.14F, yCg + PrarSS * 0.642F);
                            PointF p202 = new PointF(xCg + PrarSS * -0.142F, yCg + PrarSS * 0.698F);
                            PointF p203 = new PointF(xCg + PrarSS * -0.138f, yCg + PrarSS * 0.748F);
                            PointF p204 = new PointF(xCg + PrarSS * -0.128F, yCg + PrarSS * 0.784F);
                            PointF p205 = new PointF(xCg + PrarSS * -0.114F, yCg + PrarSS * 0.816F);
                            PointF p206 = new PointF(xCg + PrarSS * -0.092F, yCg + PrarSS * 0.85F);
                            PointF p207 = new PointF(xCg + PrarSS * -0.068F, yCg + PrarSS * 0.876F);
                            PointF p208 = new PointF(xCg + PrarSS * -0.03F, yCg + PrarSS * 0.908F);
                            PointF p209 = new PointF(xCg + PrarSS * 0.004F, yCg + PrarSS * 0.928F);
                            PointF p210 = new PointF(xCg + PrarSS * 0.042F, yCg + PrarSS * 0.948F);
                            PointF p211 = new PointF(xCg + PrarSS * 0.094F, yCg + PrarSS * 0.962F);
                            PointF p212 = new PointF(xCg + PrarSS * 0.138F, yCg + PrarSS * 0.968F);
                            PointF p213 = new PointF(xCg + PrarSS * 0.182F, yCg + PrarSS * 0.972F);
                            PointF p214 = new PointF(xCg + PrarSS * 0.228F, yCg + PrarSS * 0.968F);
                            PointF p215 = new PointF(xCg + PrarSS * 0.262F, yCg + PrarSS * 0.962F);
                            PointF p216 = new PointF(xCg + PrarSS * 0.294F, yCg + PrarSS * 0.954F);
                            PointF p217 = new PointF(xCg + PrarSS * 0.326F, yCg + PrarSS * 0.944F);
                            PointF p218 = new PointF(xCg + PrarSS * 0.356F, yCg + PrarSS * 0.932F);
                            PointF p219 = new PointF(xCg + PrarSS * 0.386F, yCg + PrarSS * 0.918F);
                            PointF p220 = new PointF(xCg + PrarSS * 0.426F, yCg + PrarSS * 0.892F);
                            PointF p221 = new PointF(xCg + PrarSS * 0.46F, yCg + PrarSS * 0.864F);
                            PointF p222 = new PointF(xCg + PrarSS * 0.492F, yCg + PrarSS * 0.832F);
                            PointF p223 = new PointF(xCg + PrarSS * 0.524F, yCg + PrarSS * 0.79F);
                            PointF p224 = new PointF(xCg + PrarSS * 0.546F, yCg + PrarSS * 0.752F);
                            PointF p225 = new PointF(xCg + PrarSS * 0.56F, yCg + PrarSS * 0.716F);
                            PointF p226 = new PointF(xCg + PrarSS * 0.572F, yCg + PrarSS * 0.668F);
                            PointF p227 = new PointF(xCg + PrarSS * 0.576f, yCg + PrarSS * 0.634F);
                            PointF p228 = new PointF(xCg + PrarSS * 0.574F, yCg + PrarSS * 0.594F);
                            PointF p229 = new PointF(xCg + PrarSS * 0.566F, yCg + PrarSS * 0.558F);
                            PointF p230 = new PointF(xCg + PrarSS * 0.552F, yCg + PrarSS * 0.522F);
                            PointF p231 = new PointF(xCg + PrarSS * 0.526F, yCg + PrarSS * 0.48F);
                            PointF p232 = new PointF(xCg + PrarSS * 0.494F, yCg + PrarSS * 0.438F);
                            PointF p233 = new PointF(xCg + PrarSS * 0.456F, yCg + PrarSS * 0.398F);
                            PointF p234 = new PointF(xCg + PrarSS * 0.412F, yCg + PrarSS * 0.358F);
                            PointF p235 = new PointF(xCg + PrarSS * 0.372F, yCg + PrarSS * 0.322F);
                            PointF p236 = new PointF(xCg + PrarSS * 0.334F, yCg + PrarSS * 0.286F);
                            PointF p237 = new PointF(xCg + PrarSS * 0.294F, yCg + PrarSS * 0.252F);
                            PointF p238 = new PointF(xCg + PrarSS * 0.254F, yCg + PrarSS * 0.22F);
                            PointF p239 = new PointF(xCg + PrarSS * 0.2F, yCg + PrarSS * 0.182F);
                            PointF p240 = new PointF(xCg + PrarSS * 0.21F, yCg + PrarSS * 0.17F);
                            PointF[] curve10 = {p1, p2, p3, p4, p5, p6, p7, p8, p9, p10 , p11, p12, p13, p14, p15, p16, p17, p18, p19, p20, p21, p22, p23, p24, p25, p26,
                            p27,p28,p29,p30,p31,p32,p33,p34,p35,p36,p37,p38,p39,p40,p41,p42,p43,p44,p45,p46,p47,p48,p49,p50,p51,p52,
                            p53,p54,p55,p56,p57,p58,p59,p60,p61,p62,p63,p64,p65,p66,p67,p68,p69,p70,p71,p72,p73,p74,p75,p76,p77,p78,
                            p79,p80,p81,p82,p83,p84,p85,p86,p87,p88,p89,p90,p91,p92,p93,p94,p95,p96,p97,p98,p99,p100,p101,p102,
                            p103,p104,p105,p106,p107,p108,p109,p110,p111,p112,p113,p114,p115,p116,p117,p118,p119,p120,p121,p122,p123,p124,p125,p126,
                            p127,p128,p129,p130,p131,p132,p133,p134,p135,p136,p137,p138,p139,p140,p141,p142,p143,p144,p145,p146,p147,p148,p149,p150,
                            p151,p152,p153,p154,p155,p156,p157,p158,p159,p160,p161,p162,p163,p164,p165,p166,p167,p168,p169,p170,p171,p172,p173,p174,
                            p175,p176,p177,p178,p179,p180,p181,p182,p183,p184,p185,p186,p187,p188,p189,p190,p191,p192,p193,p194,p195,p196,p197,p198,
                            p199,p200,p201,p202,p203,p204,p205,p206,p207,p208,p209,p210,p211,p212,p213,p214,p215,p216,p217,p218,p219,p220,p221,p222,
                            p223,p224,p225,p226,p227,p228,p229,p230,p231,p232,p233,p234,p235,p236,p237,p238,p239,p240};
                            if (aRotate != 0)
                            {
                                curve10 = RotatePoints(curve10, aRotate, xCg, yCg);
                            }
                            Brusher.DrawPolygon(pLine, curve10);
                            break;
                        }
                    // Equilateral triangle with its apex at the top (-y) and its base at +0.5.
                    case 8:
                        {
                            PointF p1 = new PointF(xCg + PrarSS * 0, yCg - PrarSS * 1);
                            PointF p2 = new PointF(xCg + PrarSS * 0.8660254F, yCg + PrarSS * 0.5F);
                            PointF p3 = new PointF(xCg - PrarSS * 0.8660254F, yCg + PrarSS * 0.5F);

                            PointF[] curveX = { p1, p2, p3};
                            if(aRotate != 0)
                            {
                                curveX = RotatePoints(curveX, aRotate, xCg, yCg);
                            }

                            Brusher.DrawPolygon(pLine, curveX);
                            break;
                        }
                    // Outline of two half-circle lobes of radius 0.5, centred at (±0.5, -0.5),
                    // whose ends join at the point (0, 1) below the centre.
                    case 9:
                        {
                            PointF p1 = new PointF(xCg + PrarSS * 0, yCg + PrarSS * -0.65F);
                            PointF p2 = new PointF(xCg + PrarSS * -0.066987F, yCg + PrarSS * -0.75F);
                            PointF p3 = new PointF(xCg + PrarSS * -0.116978F, yCg + PrarSS * -0.821394F);
                            PointF p4 = new PointF(xCg + PrarSS * -0.178606F, yCg + PrarSS * -0.883022F);
                            PointF p5 = new PointF(xCg + PrarSS * -0.25F, yCg + PrarSS * -0.933013F);
                            PointF p6 = new PointF(xCg + PrarSS * -0.32899F, yCg + PrarSS * -0.969846F);
                            PointF p7 = new PointF(xCg + PrarSS * -0.413176F, yCg + PrarSS * -0.992404F);
                            PointF p8 = new PointF(xCg + PrarSS * -0.5F, yCg + PrarSS * -1);
                            PointF p9 = new PointF(xCg + PrarSS * -0.586824F, yCg + PrarSS * -0.992404F);
                            PointF p10 = new PointF(xCg + PrarSS * -0.67101F, yCg + PrarSS * -0.969846F);
                            PointF p11 = new PointF(xCg + PrarSS * -0.75F, yCg + PrarSS * -0.933013F);
                            PointF p12 = new PointF(xCg + PrarSS * -0.821394F, yCg + PrarSS * -0.883022F);
                            PointF p13 = new PointF(xCg + PrarSS * -0.883022F, yCg + PrarSS * -0.821394F);
                            PointF p14 = new PointF(xCg + PrarSS * -0.933013F, yCg + PrarSS * -0.75F);
                            PointF p15 = new PointF(xCg + PrarSS * -0.969846F, yCg + PrarSS * -0.67101F);
                            PointF p16 = new PointF(xCg + PrarSS * -0.992404F, yCg + PrarSS * -0.586824F);
                            PointF p17 = new PointF(xCg + PrarSS * -1, yCg + PrarSS * -0.5F);
                            PointF p18 = new PointF(xCg + PrarSS * -0.992404F, yCg + PrarSS * -0.413176F);
                            PointF p19 = new PointF(xCg + PrarSS * -0.969846F, yCg + PrarSS * -0.32899F);
                            PointF p20 = new PointF(xCg + PrarSS * -0.933013F, yCg + PrarSS * -0.25F);
                            PointF p21 = new PointF(xCg + PrarSS * -0.883022F, yCg + PrarSS * -0.178606F);
                            PointF p22 = new PointF(xCg + PrarSS * 0, yCg + PrarSS * 1);
                            PointF p23 = new PointF(xCg + PrarSS * 0.883022F, yCg + PrarSS * -0.178606F);
                            PointF p24 = new PointF(xCg + PrarSS * 0.933013F, yCg + PrarSS * -0.25F);
                            PointF p25 = new PointF(xCg + PrarSS * 0.969846F, yCg + PrarSS * -0.32899F);
                            PointF p26 = new PointF(xCg + PrarSS * 0.992404F, yCg + PrarSS * -0.413176F);
                            PointF p27 = new PointF(xCg + PrarSS * 1, yCg + PrarSS * -0.5F);
                            PointF p28 = new PointF(xCg + PrarSS * 0.992404F, yCg + PrarSS * -0.586824F);
                            PointF p29 = new PointF(xCg + PrarSS * 0.969846F, yCg + PrarSS * -0.67101F);
                            PointF p30 = new PointF(xCg + PrarSS * 0.933013F, yCg + PrarSS * -0.75F);
                            PointF p31 = new PointF(xCg + PrarSS * 0.883022F, yCg + PrarSS * -0.821394F);
                            PointF p32 = new PointF(xCg + PrarSS * 0.821394F, yCg + PrarSS * -0.883022F);
                            PointF p33 = new PointF(xCg + PrarSS * 0.75F, yCg + PrarSS * -0.933013F);
                            PointF p34 = new PointF(xCg + PrarSS * 0.67101F, yCg + PrarSS * -0.969846F);
                            PointF p35 = new PointF(xCg + PrarSS * 0.586824F, yCg + PrarSS * -0.992404F);
                            PointF p36 = new PointF(xCg + PrarSS * 0.5F, yCg + PrarSS * -1);
                            PointF p37 = new PointF(xCg + PrarSS * 0.413176F, yCg + PrarSS * -0.992404F);
                            PointF p38 = new PointF(xCg + PrarSS * 0.32899F, yCg + PrarSS * -0.969846F);
                            PointF p39 = new PointF(xCg + PrarSS * 0.25F, yCg + PrarSS * -0.933013F);
                            PointF p40 = new PointF(xCg + PrarSS * 0.178606F, yCg + PrarSS * -0.883022F);
                            PointF p41 = new PointF(xCg + PrarSS * 0.116978F, yCg + PrarSS * -0.821394F);
                            PointF p42 = new PointF(xCg + PrarSS * 0.066987F, yCg + PrarSS * -0.75F);

                            PointF[] curveX = { p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17, p18, p19, p20, p21, p22, p23, p24, p25, p26, p27, p28, p29, p30, p31, p32, p33, p34, p35, p36, p37, p38, p39, p40, p41, p42 };
                            if (aRotate != 0)
                            {
                                curveX = RotatePoints(curveX, aRotate, xCg, yCg);
                            }

                            Brusher.DrawPolygon(pLine, curveX);
                            break;
                        }
                }

                // The per-ring updates run after the switch, so they also apply when the shape
                // number matches no case.
                RreaL2 = RreaL2 + RreaL;
                PrarSS = PrarSS - C;

            }

            // Centre disc of diameter C drawn with the last brush when the band reaches the
            // centre, as in DrawFlaRe.
            if (RintT == 0)
            {
                Brusher.FillEllipse(lB, (xCg - C / 2), (yCg - C / 2), C, C);
            }
            ra.Dispose();

        }

      
       
        /// <summary>
        /// Builds a triangular kernel of 2*amount+1 integer weights rising by 16 toward the middle:
        /// amount 2 gives [16, 32, 48, 32, 16].
        /// </summary>
        private static int[] CreateGaussianBlurRow(int amount)
        {
            int[] row = new int[1 + (amount * 2)];
            for (int u = 0; u <= amount; ++u)
            {
                // Each weight is written at both mirror positions, and the middle index is written
                // twice with the same value.
                row[u] = (u + 1) * 16;
                row[row.Length - u - 1] = row[u];
            }
            return row;
        }

        /// <summary>
        /// Blurs the selection's bounding box of dst, reading only from src. For each row it keeps
        /// one vertical weighted sum per kernel column, then combines the columns with the
        /// horizontal weights. Colours are averaged weighted by alpha, so transparent pixels add no
        /// colour, and pixels outside the surface are left out of the totals.
        /// </summary>
        private unsafe void RenderBlur(Surface dst, Surface src)
        {

            int amount = tBlurAmnt;  
            // a and b both hold the kernel length; b is the window width used throughout.
            int[] row = CreateGaussianBlurRow(amount);

            int a = row.Length;
            int b = a;

            EnvironmentParameters.GetSelection(src.Bounds);
            Rectangle rectangle = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            // Six arrays of b longs share one stack buffer: sums holds the total vertical weight,
            // ptr3 the alpha-weighted weight, and ptr5, ptr7, ptr9 and ptr10 the weighted A, B, G
            // and R totals per column.
            int rowSpan = b * 6 * 8;
            byte* memory = stackalloc byte[rowSpan];
            long* sums = (long*)memory;
            byte* ptr2 = memory + (b * 8);
            long* ptr3 = (long*)ptr2;
            byte* ptr4 = ptr2 + (b * 8);
            long* ptr5 = (long*)ptr4;
            byte* ptr6 = ptr4 + (b * 8);
            long* ptr7 = (long*)ptr6;
            byte* ptr8 = ptr6 + (b * 8);
            long* ptr9 = (long*)ptr8;
            long* ptr10 = (long*)(ptr8 + (b * 8));

            // An empty selection box writes nothing.
            if (rectangle.Height >= 1 && rectangle.Width >= 1)
            {
                // Each row is handled on its own; the column totals are rebuilt at the start of
                // every row.
                for (int y = rectangle.Top; y < rectangle.Bottom; ++y)
                {
                    long sumA = 0;
                    long sumRA = 0;
                    long sumAA = 0;
                    long sumBA = 0;
                    long sumGA = 0;
                    long sumRa = 0;
                    b = a;
                    // Output pointer walks across the row one pixel per step, starting at the left
                    // edge of the box.
                    ColorBgra* dstPtr = dst.GetPointAddressUnchecked(rectangle.Left, y);
                    // For the first pixel of a row every column of the window is computed from
                    // scratch.
                    for (int i = 0; i < b; ++i)
                    {
                        // Window columns span from amount pixels left of the pixel to amount
                        // pixels right of it.
                        int srcX = rectangle.Left + i - amount;
                        // Columns are zeroed first, so a column outside the surface contributes
                        // nothing to any total.
                        sums[i] = ptr3[i] = ptr5[i] = ptr7[i] = ptr9[i] = ptr10[i] = 0;
                        if (srcX >= 0 && srcX < src.Width)
                        {
                            for (int k = 0; k < b; ++k)
                            {
                                int srcY = y + k - amount;
                                if (srcY >= 0 && srcY < src.Height)
                                {
                                    ColorBgra srcPixel = src.GetPointUnchecked(srcX, srcY);
                                    // The vertical weight is added to the plain weight total
                                    // regardless of the pixel's alpha.
                                    int v = row[k];
                                    *(sums + i) += v;
                                    // A + (A >> 7) maps alpha 0..255 onto 0..256, so a fully
                                    // opaque pixel scales the weight by exactly 256.
                                    v *= (srcPixel.A + (srcPixel.A >> 7));
                                    *(ptr3 + i) += v;
                                    // Shifting right by 8 undoes the 256 scale, giving a weight
                                    // proportional to alpha that multiplies each channel.
                                    v >>= 8;
                                    *(ptr5 + i) += v * srcPixel.A;
                                    *(ptr7 + i) += v * srcPixel.B;
                                    *(ptr9 + i) += v * srcPixel.G;
                                    *(ptr10 + i) += v * srcPixel.R;
                                }
                            }


                            // The column's total is multiplied by its horizontal weight; only
                            // in-range columns reach this point.
                            int weight = row[i];
                            sumA += weight * sums[i];
                            sumRA += weight * ptr3[i];
                            sumAA += weight * ptr5[i];
                            sumBA += weight * ptr7[i];
                            sumGA += weight * ptr9[i];
                            sumRa += weight * ptr10[i];
                        }
                    }

                    // Removes the 256 scale from the alpha-weighted total so it matches the scale
                    // of the channel totals.
                    sumRA >>= 8;

                    // With no in-range weight or no alpha at all the output is transparent black,
                    // which also avoids dividing by zero.
                    if (sumA == 0 || sumRA == 0)
                    {
                        (*dstPtr).Bgra = 0;
                    }
                    else
                    {
                        // Alpha is the sum of weight·A'·A/256 divided by the total weight; colour
                        // channels are divided by the alpha-weighted total instead.
                        int a3 = (int)(sumAA / sumA);
                        // sumBA is the blue total, so r2 holds blue and is passed as the first
                        // (blue) argument of BgraToUInt32.
                        int r2 = (int)(sumBA / sumRA);
                        int g = (int)(sumGA / sumRA);
                        int b2 = (int)(sumRa / sumRA);
                        (*dstPtr).Bgra = ColorBgra.BgraToUInt32(r2, g, b2, a3);
                    }

                    ++dstPtr;

                    // The remaining pixels of the row reuse the column totals by sliding the
                    // window one column right.
                    int left = rectangle.Left + 1; int right = rectangle.Right;

                    for (int x = left; x < right; ++x)
                    {
                        // Shifts every column total one slot left, dropping the column that has
                        // left the window.
                        for (int k = 0; k < b - 1; ++k)
                        {
                            sums[k] = sums[k + 1];
                            ptr3[k] = ptr3[k + 1];
                            ptr5[k] = ptr5[k + 1];
                            ptr7[k] = ptr7[k + 1];
                            ptr9[k] = ptr9[k + 1];
                            ptr10[k] = ptr10[k + 1];
                        }

                        sumA = sumRA = sumAA = sumBA = sumGA = sumRa = 0;
                        // The horizontal sums are recomputed over the kept columns, because every
                        // column's weight changes when its slot changes.
                        for (int k = 0; k < b - 1; ++k)
                        {
                            long value = row[k];
                            sumA += value * sums[k];
                            sumRA += value * ptr3[k];
                            sumAA += value * ptr5[k];
                            sumBA += value * ptr7[k];
                            sumGA += value * ptr9[k];
                            sumRa += value * ptr10[k];
                        }


                        // The last slot holds the column entering on the right, computed fresh.
                        int index = b - 1;

                        sums[index] = ptr3[index] = ptr5[index] = ptr7[index] = ptr9[index] = ptr10[index] = 0;


                        // Source x of the new column: the pixel x plus amount.
                        int rightX = x + index - amount;

                        // A new column outside the surface stays zeroed and adds nothing, so the
                        // edge pixels average only over existing pixels.
                        if (rightX >= 0 && rightX < src.Width)
                        {
                            for (int iY = 0; iY < b; ++iY)
                            {
                                int bottomY = y + iY - amount;
                                if (bottomY >= 0 && bottomY < src.Height)
                                {
                                    ColorBgra angularPixel = src.GetPointUnchecked(rightX, bottomY);
                                    int si = row[iY];
                                    *(sums + index) += si;
                                    si *= (angularPixel.A + (angularPixel.A >> 7));
                                    *(ptr3 + index) += si;
                                    si >>= 8;
                                    *(ptr5 + index) += (long)si * angularPixel.A;
                                    *(ptr7 + index) += (long)si * angularPixel.B;
                                    *(ptr9 + index) += (long)si * angularPixel.G;
                                    *(ptr10 + index) += (long)si * angularPixel.R;
                                }
                            }

                            // The new column is added with the last kernel weight, completing the
                            // totals for this pixel.
                            int value = row[index];
                            sumA += value * sums[index];
                            sumRA += value * ptr3[index];
                            sumAA += value * ptr5[index];
                            sumBA += value * ptr7[index];
                            sumGA += value * ptr9[index];
                            sumRa += value * ptr10[index];
                        }

                        // Same rescaling and output rules as for the first pixel of the row.
                        sumRA >>= 8;

                        if (sumA == 0 || sumRA == 0)
                        {
                            (*dstPtr).Bgra = 0;

                        }
                        else
                        {
                            int a2 = (int)(sumAA / sumA);
                            int r = (int)(sumBA / sumRA);
                            int g = (int)(sumGA / sumRA);
                            int b2 = (int)(sumRa / sumRA);
                            (*dstPtr).Bgra = ColorBgra.BgraToUInt32(r, g, b2, a2);
                        }

                        ++dstPtr;
                    }
                }
            }
        }

        /// <summary>
        /// Rotates each point by angle degrees about (cx, cy) into a new array, leaving the input
        /// untouched. The parameters cx and cy hide the fields of the same name. Because image y
        /// points down, a positive angle turns the points clockwise on screen.
        /// </summary>
        public PointF[] RotatePoints(PointF[] listePoints, double angle, float cx, float cy)
        {


            // On renvoit les points en X et Y correspondant l'angle demand

            PointF[] listeRePoints = new PointF[listePoints.Length];
            // The angle is converted from degrees to radians once, and its cosine and sine are
            // reused for every point.
            double radian = angle * Math.PI / 180;
            float cosRadian = (float)Math.Cos(radian);
            float sinRadian = (float)Math.Sin(radian);

            for (int j = 0; j < listePoints.Length; j++)
            {
                // Each point is moved so the pivot is at the origin before the rotation is
                // applied.
                float x0 = listePoints[j].X - cx;
                float y0 = listePoints[j].Y - cy;

                // On applique la matrice et on calcule les vrai positions
                listeRePoints[j].X = x0 * cosRadian - y0 * sinRadian + cx;
                // The pivot is added back after rotating, so a point at the pivot stays where it
                // is.
                listeRePoints[j].Y = x0 * sinRadian + y0 * cosRadian + cy;

            }

            // The result has the same length and point order as the input, so the polygon's
            // winding is kept.
            return listeRePoints;
        }
    }

}
