/*
 * Paint.NET render effect that draws a spirograph-like polar curve centred in the selection over a
 * copy of the source image. OnCreatePropertyCollection declares the controls, and OnCreateConfigUI
 * labels them in French, Russian or English. OnSetRenderInfo copies the chosen values into private
 * fields, which RenderRI reads later. OnRender holds a lock and hands each rectangle to RenderRI.
 * RenderRI copies source pixels into the rectangle, then redraws the whole curve clipped to that
 * rectangle, so separately rendered rectangles join without seams. PrimColor is shared state that
 * RenderRI overwrites on every segment when colour variation is on.
 */
#region UICulture

using System;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Globalization;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

#endregion



namespace SpiroShapesEffect
{
    /// <summary>
    /// Links the effect to PluginSupportInfo, which supplies its author, version and related
    /// metadata.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "SpiroShapes")]
    public sealed class SpiroShapesFx : PropertyBasedEffect
    {
        public static string StaticName
        {
            get
            {
                // CICC holds the English name of the UI culture, so this matches neutral cultures
                // ("French"), but a specific one such as "French (France)" gets the English name.
                if (CICC == "French") // French Language
                {
                    return "Formes Spirales";
                }
                else if (CICC == "Russian") // RUSSIAN Language
                {
                    return "Формы спиралей";
                }
                else
                {
                    return "SpiroShapes";
                }
            }
        }



        public static string StaticDescription
        {
            get
            {
                // Unlike StaticName and StaticCopyright, this picks the language from the culture
                // Name ("fr", "ru"), not from CICC.
                switch(CultureInfo.CurrentUICulture.Name) 
                {
                    case "fr": // French Language
                        return "Formes spirales utilisant la méthode des courbes 'theta'. Une autre manière de dessiner des lignes, des courbes et des formes.";

                    case "ru": // Russian Language
                        return "Circular shapes using 'Theta' curves methode. Another way to draw amazing lines/curves and shapes.";

                    default: // English
                        return "Circular shapes using 'Theta' curves methode. Another way to draw amazing lines/curves and shapes.";

                }
            }
        }




        public static string StaticCopyright
        {
            get
            {
                if (CICC == "French") // French Language
                {
                    return "Copyright ©2017 par MelraRio\nTous droits réservés.";
                }
                else if (CICC == "Russian") // RUSSIAN Language
                {
                    return "Copyright ©MelraRio, 2017\nВсе права защищены.";
                }
                else
                {
                    return "Copyright ©2017 by MelraRio\nAll rights reserved.";
                }


            }
        }


        public static Bitmap StaticImage
        {
            get
            {
                return SpiroShapes.Resource.SpiroShapes;
            }
        }

        public static string StaticSubMenuName
        {
            get
            {
                return SubmenuNames.Render;
            }
        }

        /// <summary>
        /// EffectFlags.Configurable makes the host show the dialog built by OnCreateConfigUI before
        /// rendering.
        /// </summary>
        public SpiroShapesFx()
            : base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// Keys used to create, label and read back each property.
        /// </summary>
        public enum PropertyNames
        {
            Frequency,
            Amplitude,
            Vertices,
            Rotate,
            Steps,
            DisplayOption,
            Zoom,
            ColorX,
            Transp,
            BWidth,
            Fit,
            FitBW,
            DrawL,
            DrawD,
            DrawR,
            AntiA
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            ColorBgra PrimaryColor = EnvironmentParameters.PrimaryColor;
            byte alpha = 255;
            PrimaryColor = ColorBgra.FromBgra(PrimaryColor.B, PrimaryColor.G, PrimaryColor.R, alpha);

            List<Property> props = new List<Property>();

            props.Add(new DoubleProperty(PropertyNames.Frequency, 2, 1, 500));
            props.Add(new DoubleProperty(PropertyNames.Amplitude, 3, 1, 500));
            // Vertices sets the angular resolution: RenderRI divides the t range by it to get the
            // step size.
            props.Add(new DoubleProperty(PropertyNames.Vertices, 100, 1, 2000));
            props.Add(new DoubleProperty(PropertyNames.Zoom, 100, 1, 400));
            // Steps is how many sample points ahead each segment's end point lies; with 1,
            // consecutive points are joined.
            props.Add(new Int32Property(PropertyNames.Steps, 1, 1, 2000));
            // Angle in degrees; OnSetRenderInfo converts it to radians.
            props.Add(new DoubleProperty(PropertyNames.Rotate, 0, -180, 180));
            props.Add(new BooleanProperty(PropertyNames.DrawL, true));
            props.Add(new BooleanProperty(PropertyNames.DrawD, false));
            props.Add(new BooleanProperty(PropertyNames.DrawR, false));
            // 0 keeps the primary colour; any other value turns on rainbow colouring and scales
            // how fast the hue cycles.
            props.Add(new Int32Property(PropertyNames.ColorX, 0, 0, 400));
            // Transparency defaults to the primary colour's alpha, so an opaque primary colour
            // starts at 255.
            props.Add(new Int32Property(PropertyNames.Transp, EnvironmentParameters.PrimaryColor.A, 0, 255));
            // Clamps the current brush width into the property's 1..500 range so the default is
            // always legal: a width of 0.5 truncates to 0 and becomes 1, and 800 becomes 500.
            props.Add(new Int32Property(PropertyNames.BWidth, Math.Max(1, Math.Min(500, (int)EnvironmentParameters.BrushWidth)), 1, 500));
            props.Add(new BooleanProperty(PropertyNames.AntiA, true));

            return new PropertyCollection(props);
        }

        /// <summary>
        /// Read once, when the type is initialised, so a later change of UI culture is not
        /// reflected in the labels.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        /// <summary>
        /// Starts from the default controls and then only renames them. DrawD, DrawR and AntiA get
        /// an empty DisplayName and their text in Description, so their checkboxes sit under one
        /// heading. Rotate is switched to an angle dial.
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {

            ControlInfo configUI = CreateDefaultConfigUI(props);

            if (CICC == "French") // French Language
            {
                configUI.SetPropertyControlValue(PropertyNames.Frequency, ControlInfoPropertyNames.DisplayName, "Fréquence");
                configUI.SetPropertyControlValue(PropertyNames.Amplitude, ControlInfoPropertyNames.DisplayName, "Amplitude");
                configUI.SetPropertyControlValue(PropertyNames.Vertices, ControlInfoPropertyNames.DisplayName, "Quantité de points");
                configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.DisplayName, "Zoom");
                configUI.SetPropertyControlValue(PropertyNames.Steps, ControlInfoPropertyNames.DisplayName, "Pas entre chaque point");
                configUI.SetPropertyControlValue(PropertyNames.Rotate, ControlInfoPropertyNames.DisplayName, "Rotation");
                configUI.SetPropertyControlType(PropertyNames.Rotate, PropertyControlType.AngleChooser);
                configUI.SetPropertyControlValue(PropertyNames.DrawL, ControlInfoPropertyNames.DisplayName, "Options de traçage");
                configUI.SetPropertyControlValue(PropertyNames.DrawL, ControlInfoPropertyNames.Description, "Lignes");
                configUI.SetPropertyControlValue(PropertyNames.DrawD, ControlInfoPropertyNames.DisplayName, string.Empty);
                configUI.SetPropertyControlValue(PropertyNames.DrawD, ControlInfoPropertyNames.Description, "Sommets");
                configUI.SetPropertyControlValue(PropertyNames.DrawR, ControlInfoPropertyNames.DisplayName, string.Empty);
                configUI.SetPropertyControlValue(PropertyNames.DrawR, ControlInfoPropertyNames.Description, "Médianes");
                configUI.SetPropertyControlValue(PropertyNames.ColorX, ControlInfoPropertyNames.DisplayName, "Couleur variable?, 0=couleur principale");
                configUI.SetPropertyControlValue(PropertyNames.Transp, ControlInfoPropertyNames.DisplayName, "Transparence");
                configUI.SetPropertyControlValue(PropertyNames.BWidth, ControlInfoPropertyNames.DisplayName, "Epaisseur du trait");
                configUI.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.DisplayName, string.Empty);
                configUI.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.Description, "Anti-Aliasing");
            }
            else if (CICC == "Russian") // RUSSIAN Language
            {
                configUI.SetPropertyControlValue(PropertyNames.Frequency, ControlInfoPropertyNames.DisplayName, "Частота");
                configUI.SetPropertyControlValue(PropertyNames.Amplitude, ControlInfoPropertyNames.DisplayName, "Амплитуда");
                configUI.SetPropertyControlValue(PropertyNames.Vertices, ControlInfoPropertyNames.DisplayName, "Количество вершин");
                configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.DisplayName, "Масштаб");
                configUI.SetPropertyControlValue(PropertyNames.Steps, ControlInfoPropertyNames.DisplayName, "Шаг между точками");
                configUI.SetPropertyControlType(PropertyNames.Rotate, PropertyControlType.AngleChooser);
                configUI.SetPropertyControlValue(PropertyNames.Rotate, ControlInfoPropertyNames.DisplayName, "Поворот");
                configUI.SetPropertyControlValue(PropertyNames.DrawL, ControlInfoPropertyNames.DisplayName, "Параметры рисования");
                configUI.SetPropertyControlValue(PropertyNames.DrawL, ControlInfoPropertyNames.Description, "Линии");
                configUI.SetPropertyControlValue(PropertyNames.DrawD, ControlInfoPropertyNames.DisplayName, string.Empty);
                configUI.SetPropertyControlValue(PropertyNames.DrawD, ControlInfoPropertyNames.Description, "Точки");
                configUI.SetPropertyControlValue(PropertyNames.DrawR, ControlInfoPropertyNames.DisplayName, string.Empty);
                configUI.SetPropertyControlValue(PropertyNames.DrawR, ControlInfoPropertyNames.Description, "Лучи от центра");
                configUI.SetPropertyControlValue(PropertyNames.ColorX, ControlInfoPropertyNames.DisplayName, "Переменный цвет?, 0=Основной цвет");
                configUI.SetPropertyControlValue(PropertyNames.Transp, ControlInfoPropertyNames.DisplayName, "Прозрачность");
                configUI.SetPropertyControlValue(PropertyNames.BWidth, ControlInfoPropertyNames.DisplayName, "Толщина линии");
                configUI.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.DisplayName, string.Empty);
                configUI.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.Description, "Сглаживание");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.Frequency, ControlInfoPropertyNames.DisplayName, "Frequency");
                configUI.SetPropertyControlValue(PropertyNames.Amplitude, ControlInfoPropertyNames.DisplayName, "Amplitude");
                configUI.SetPropertyControlValue(PropertyNames.Vertices, ControlInfoPropertyNames.DisplayName, "Vertices");
                configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.DisplayName, "Zoom");
                configUI.SetPropertyControlValue(PropertyNames.Steps, ControlInfoPropertyNames.DisplayName, "Steps");
                configUI.SetPropertyControlValue(PropertyNames.Rotate, ControlInfoPropertyNames.DisplayName, "Rotate");
                configUI.SetPropertyControlType(PropertyNames.Rotate, PropertyControlType.AngleChooser);
                configUI.SetPropertyControlValue(PropertyNames.DrawL, ControlInfoPropertyNames.DisplayName, "Drawing options");
                configUI.SetPropertyControlValue(PropertyNames.DrawL, ControlInfoPropertyNames.Description, "Lines");
                configUI.SetPropertyControlValue(PropertyNames.DrawD, ControlInfoPropertyNames.DisplayName, string.Empty);
                configUI.SetPropertyControlValue(PropertyNames.DrawD, ControlInfoPropertyNames.Description, "Dots");
                configUI.SetPropertyControlValue(PropertyNames.DrawR, ControlInfoPropertyNames.DisplayName, string.Empty);
                configUI.SetPropertyControlValue(PropertyNames.DrawR, ControlInfoPropertyNames.Description, "Rays from center");
                configUI.SetPropertyControlValue(PropertyNames.ColorX, ControlInfoPropertyNames.DisplayName, "Variable Color?, 0=Primary color");
                configUI.SetPropertyControlValue(PropertyNames.Transp, ControlInfoPropertyNames.DisplayName, "Transparency");
                configUI.SetPropertyControlValue(PropertyNames.BWidth, ControlInfoPropertyNames.DisplayName, "Brush width");
                configUI.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.DisplayName, string.Empty);
                configUI.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.Description, "Anti-Aliasing");
            }



            return configUI;
        }


        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            freq = newToken.GetProperty<DoubleProperty>(PropertyNames.Frequency).Value;
            ampl = newToken.GetProperty<DoubleProperty>(PropertyNames.Amplitude).Value;
            // rang bounds the curve parameter: t runs from -rang·π to +rang·π. With Amplitude 3,
            // that is about -9.42 to 9.42.
            rang = ampl;
            star = newToken.GetProperty<Int32Property>(PropertyNames.Steps).Value;
            verticies = newToken.GetProperty<DoubleProperty>(PropertyNames.Vertices).Value;
            // Degrees to radians with the sign inverted: 90 becomes -π/2.
            rotation = newToken.GetProperty<DoubleProperty>(PropertyNames.Rotate).Value * Math.PI / -180;
            // Percent to a factor: 100 gives 1.0 and 250 gives 2.5.
            zoom = newToken.GetProperty<DoubleProperty>(PropertyNames.Zoom).Value / 100;
            // Starts from the current primary colour; RenderRI overwrites it per segment when
            // colour variation is on.
            PrimColor = this.EnvironmentParameters.PrimaryColor;
            colvar = newToken.GetProperty<Int32Property>(PropertyNames.ColorX).Value;
            BrushWidth = newToken.GetProperty<Int32Property>(PropertyNames.BWidth).Value;
            AlphaC = (byte)newToken.GetProperty<Int32Property>(PropertyNames.Transp).Value;
            drawl = newToken.GetProperty<BooleanProperty>(PropertyNames.DrawL).Value;
            drawd = newToken.GetProperty<BooleanProperty>(PropertyNames.DrawD).Value;
            drawr = newToken.GetProperty<BooleanProperty>(PropertyNames.DrawR).Value;
            aa = newToken.GetProperty<BooleanProperty>(PropertyNames.AntiA).Value;
            // Any non-zero ColorX enables per-segment colouring in RenderRI.
            colorvariation = colvar != 0 ? true : false;
            // Replaces the primary colour's own alpha with the Transparency setting.
            PrimColor.A = AlphaC;

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }


        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            var version = Assembly.GetExecutingAssembly().GetName().Version;
            string vr = " V" + version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision + "\n\n" + StaticDescription + "\n";
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + vr + "\n" + StaticCopyright;

            base.OnCustomizeConfigUIWindowProperties(props);
        }


        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // Locking the shared Graphics object serialises concurrent OnRender calls, so only one
            // batch of rectangles is drawn at a time.
            lock (DstArgs.Graphics)
            {

                for (int i = startIndex; i < (startIndex + length); ++i)
                {
                    Rectangle rect = rois[i];
                    RenderRI(DstArgs.Surface, SrcArgs.Surface, rect);
                }
            }
        }

        /// <summary>
        /// Maps a phase to a colour with three sine waves offset by π/2 and π, each in about
        /// 1..255. At t = 0 it gives blue 128, green 255 and red 128, and the hue cycles every 2π.
        /// </summary>
        private ColorBgra Func(double t)
        {
            return ColorBgra.FromBgr(Int32Util.ClampToByte((int)(128 + 127 * Math.Sin(t))), Int32Util.ClampToByte((int)(128 + 127 * Math.Sin(Math.PI / 2 + t))), Int32Util.ClampToByte((int)(128 + 127 * Math.Sin(Math.PI + t))));
        }

        private void RenderRI(Surface dst, Surface src, Rectangle rect)
        {
            // The returned value is not used.
            this.EnvironmentParameters.GetSelection(src.Bounds);
            // The curve is centred and sized on the selection's bounding box, not on the rectangle
            // being rendered.
            Rectangle selection = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            SolidBrush brush = new SolidBrush(Color.FromArgb(PrimColor.A, PrimColor.R, PrimColor.G, PrimColor.B));
            Pen myPen = new Pen(brush, BrushWidth);

            myPen.EndCap = myPen.StartCap = LineCap.Round;
            // ad becomes the shorter side of the selection rounded down to an even number. For a
            // 301×201 selection: ad = 201, dim = 100, then ad = 200, and the centre is 150 and 100
            // from the selection's left and top edges.
            long bw = (selection.Right - selection.Left);
            long bh = (selection.Bottom - selection.Top);
            long ad = bh;
            if (bw <= ad) ad = bw;
            long centerx = (bw / 2) + selection.Left;
            long centery = (bh / 2) + selection.Top;
            long dim = (ad / 2);
            ad = dim * 2;


            // With zoom 1.0, zz·ad·sin(...) stays within about ad/2 of the centre, so the curve
            // fits the shorter side.
            float zz = (float)(0.5 * zoom);
            // Angular increment. With Amplitude 3 and 100 Vertices, step = 3π/100 ≈ 0.094, giving
            // about 200 segments over the range -3π..3π.
            float step = (float)((rang) * Math.PI / verticies);
            // -999 marks that no previous end point exists yet, which forces the first start point
            // to be computed.
            float xtt = -999;
            float xst = 0;
            float xtx = 0;
            float xsx = 0;
            float spx = 0;
            float spy = 0;
            float th = 0;
            int x;
            int y;
            // Copies the source into this rectangle first, so the curve is drawn over the original
            // image. Cancellation is checked on each row.
            for (y = rect.Top; y < rect.Bottom; ++y)
            {
                if (IsCancelRequested) return;
                for (x = rect.Left; x < rect.Right; ++x)
                {
                    dst[x, y] = src[x, y];
                }
            }
            // Wraps dst in a Graphics for drawing; it is disposed at the end of the method.
            RenderArgs ra = new RenderArgs(dst);
            Graphics g = ra.Graphics;
            // Anti-aliasing is used when requested, and also whenever the brush is at most 1 pixel
            // wide.
            if (aa == true) g.SmoothingMode = SmoothingMode.AntiAlias;
            else if (BrushWidth <= 1) g.SmoothingMode = SmoothingMode.AntiAlias;
            else g.SmoothingMode = SmoothingMode.None;

            // Each call draws the whole curve, but clipping limits the change to this rectangle,
            // so neighbouring rectangles join seamlessly.
            g.Clip = new Region(rect);

            int j = 0;
            double t1 = j;
            // Simplifies to 1/(step·rang), the number of segments per radian of t. With step ≈
            // 0.094 and rang 3 this is ≈ 3.54, and ctx (with Steps 1 and ColorX 1) is ≈ 3.54
            // radians of colour phase per segment.
            double t2 = Math.PI / (step * (rang) * Math.PI);
            double ctx = t2 * star * colvar;
            // t advances by a float step, so rounding can add or drop the last sample at the upper
            // bound.
            for (float t = (float)(-rang * Math.PI); t <= (rang) * Math.PI; t = t + step)
            {
                if (IsCancelRequested) break;
                // The start point is recomputed on the first pass, and whenever Steps > 1 because
                // the previous segment then ended several samples ahead. Otherwise the previous
                // end point is reused.
                bool ctst = false;
                if (star > 1) ctst = true;
                if (xtt == -999) ctst = true;
                if (ctst == true)
                {
                    // Polar form: radius th = ad·sin(freq·t/ampl) + rotation, and the point is
                    // centre + zz·th·(cos(t+rotation), sin(t+rotation)).
                    th = (float)(ad * Math.Sin((double)freq * t / ampl) + rotation);
                    xst = (float)(zz * (th * (Math.Cos((double)t + rotation))) + centerx);
                    xtx = (float)(zz * (th * (Math.Sin((double)t + rotation))) + centery);
                }
                else
                {
                    // With Steps = 1, the previous segment's end point (xtt, xsx) is this
                    // segment's start, so the polyline stays connected.
                    xst = xtt;
                    xtx = xsx;
                }
                float nxt;
                // The end point lies Steps samples ahead. Larger values draw chords across the
                // curve instead of following it.
                nxt = t + step * star;

                th = (float)(ad * Math.Sin((double)freq * nxt / ampl) + rotation);
                spx = (float)(zz * (th * (Math.Cos((double)nxt + rotation))) + centerx);
                spy = (float)(zz * (th * (Math.Sin((double)nxt + rotation))) + centery);

                xtt = spx;
                xsx = spy;
                if (colorvariation == true)
                {
                    // j counts segments, so the colour phase grows by ctx per segment.
                    t1 = j++ * ctx;
                    PrimColor = Func(t1);
                    // Reapplies the chosen transparency over the colour returned by Func.
                    PrimColor.A = AlphaC;
                    brush.Color = Color.FromArgb(PrimColor.A, PrimColor.R, PrimColor.G, PrimColor.B);
                    // Reassigning the brush makes the pen pick up the new colour for this segment.
                    myPen.Brush = brush;
                }
                if (drawl == true) g.DrawLine(myPen, (float)xst, (float)xtx, (float)spx, (float)spy);
                // Rays join the selection centre to each end point.
                if (drawr == true) g.DrawLine(myPen, (float)centerx, (float)centery, (float)spx, (float)spy);
                // A dot is a tiny diagonal line whose round caps make a disc about BrushWidth
                // across.
                if (drawd == true) g.DrawLine(myPen, (float)spx - 0.05f, (float)spy - 0.05f, (float)spx + 0.05f, (float)spy + 0.05f);
            }
            ra.Dispose();
        }

        #region User Entered Code
        /// <summary>
        /// Written by OnSetRenderInfo and only read by RenderRI, except PrimColor, which RenderRI
        /// also overwrites when colour variation is on.
        /// </summary>
        double freq;
        double ampl;
        double rang;
        double verticies;
        double rotation;
        double zoom;
        /// <summary>
        /// Number of samples between a segment's start and end points (the Steps property).
        /// </summary>
        int star;
        bool drawl;
        bool drawd;
        bool drawr;
        bool aa;
        bool colorvariation;

        /// <summary>
        /// Current drawing colour in BGRA, with its alpha taken from the Transparency setting.
        /// </summary>
        ColorBgra PrimColor;
        /// <summary>
        /// Raw ColorX value: it turns colour variation on and scales the colour phase increment
        /// ctx.
        /// </summary>
        int colvar;
        int BrushWidth;
        /// <summary>
        /// Transparency setting applied to every colour drawn.
        /// </summary>
        byte AlphaC;
        #endregion
    }

}
