/*
 * Draws a closed, star-like outline of curved spikes, centred on the selection bounds, over a copy
 * of the source image. OnCreatePropertyCollection and OnCreateConfigUI build the dialog, with
 * labels chosen by the UI culture's English name. OnSetRenderInfo copies the token into fields,
 * converts the angles and clears Init. OnRender then copies source pixels into each rectangle and
 * draws 2n Bezier segments, alternating between the outer and inner radius, using the primary
 * color and brush width. Random radius offsets come from a table built once per Init under
 * randLock. Every draw on the shared Graphics happens while holding a lock on it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using Splashes;
using Splashes.Properties;
using System.Drawing;
using System.Reflection;
using System.Globalization;

namespace PaintDotNet.Effects 
{
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Splashes")]

    public sealed class TileEffect : PropertyBasedEffect
    {
        /// <summary>
        /// CICC holds the English name of the UI culture, so "French" matches only the neutral
        /// culture; a specific culture reads "French (France)" and gets the English text.
        /// </summary>
        public static string StaticName
        {
            get
            {
                if (TileEffect.CICC == "French")
                {
                    return "Eclaboussures";
                }
                if (TileEffect.CICC == "Russian")
                {
                    return "Брызги";
                }
                return "Splashes";
            }
        }

        /// <summary>
        /// Keys on the culture Name ("fr", "ru") rather than on CICC, so it can pick a different
        /// language than StaticName does for the same culture.
        /// </summary>
        public static string StaticDescription
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Créer/ajouter des tâches et éclaboussures...";
                    case "ru":
                        return "Create/add splashes/stamps, etc...";
                    default:
                        return "Create/add splashes/stamps, etc...";
                }

            }
        }

        public static string StaticCopyright
        {
            get
            {
                if (TileEffect.CICC == "French")
                {
                    return "Copyright ©2017 par MelraRio\nTous droits réservés.";
                }
                if (TileEffect.CICC == "Russian")
                {
                    return "Copyright ©MelraRio, 2017\nВсе права защищены.";
                }
                return "Copyright ©2017 by MelraRio\nAll rights reserved.";
            }
        }

        public static Bitmap StaticImage
        {
            get
            {
                return Splashes.Resource.Splashes;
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
        /// The Configurable flag makes the host open the dialog built by OnCreateConfigUI before
        /// rendering.
        /// </summary>
        public TileEffect() : base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
        {

        }

        /// <summary>
        /// Evaluated once when the type initializes, so a later change of UI culture does not
        /// change the labels.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;
        public static Random randinit = new Random();


        [ThreadStatic]
        static Random rand = new Random();

        /// <summary>
        /// extrot holds radians with its sign flipped; introt holds degrees with its sign flipped,
        /// and OnRender converts it to radians at crot.
        /// </summary>
        double extrad;
        double extrot;
        double intrad;
        double introt;
        double rndrad;
        int vertex;
        bool aalias;
        bool rndang;
        /// <summary>
        /// reseed is the current Reseed property; reseed2 is the value the last seed was chosen
        /// for, so a mismatch means the user pressed Reseed.
        /// </summary>
        byte reseed;
        byte reseed2;

        /// <summary>
        /// Seed for RandTable; 0 means no seed has been chosen yet.
        /// </summary>
        int randgen = 0;
        /// <summary>
        /// Holds 2n+2 entries and is built only when the random radius is above 0.
        /// </summary>
        double[] RandTable;
        /// <summary>
        /// False forces OnRender to rebuild RandTable, which matters because the table's size
        /// depends on the current vertex count.
        /// </summary>
        bool Init = false;
        readonly object randLock = new object();

        public enum PropertyNames
        {
            Vertex,
            ExtRadius,
            IntRadius,
            RndRadius,
            ExtRot,
            IntRot,
            AAlias,
            RndAng,
            Reseed
        }
        //---------< Make UI >-----------
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            // Vertex runs from 1 to 200 with a default of 5; n spikes give 2n curve points.
            props.Add(new Int32Property(PropertyNames.Vertex, 5, 1, 200));
            props.Add(new DoubleProperty(PropertyNames.ExtRadius, 200, 1, 1000));
            props.Add(new DoubleProperty(PropertyNames.IntRadius, 100, 1, 1000));
            props.Add(new DoubleProperty(PropertyNames.RndRadius, 0, 0, 1000));
            // Both rotations are in degrees from -180 to 180, matching the AngleChooser set in
            // OnCreateConfigUI.
            props.Add(new DoubleProperty(PropertyNames.ExtRot, 0, (double)-180, (double)180));
            props.Add(new DoubleProperty(PropertyNames.IntRot, 0, (double)-180, (double)180));
            props.Add(new BooleanProperty(PropertyNames.AAlias, true));
            props.Add(new BooleanProperty(PropertyNames.RndAng, false));
            // Limited to 0..255 so the byte cast in OnSetRenderInfo never wraps.
            props.Add(new Int32Property(PropertyNames.Reseed, 0, 0, 255));


            return new PropertyCollection(props);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);

            // Each click of the increment button changes Reseed, which OnRender detects as a
            // change and answers with a new seed.
            configUI.SetPropertyControlType(PropertyNames.Reseed, PropertyControlType.IncrementButton);

            if (TileEffect.CICC == "French")
            {
            configUI.SetPropertyControlValue(PropertyNames.Vertex, ControlInfoPropertyNames.DisplayName, "Nombre de pointes (n)");
            configUI.SetPropertyControlValue(PropertyNames.ExtRadius, ControlInfoPropertyNames.DisplayName, "Rayon Externe (R1)");
            configUI.SetPropertyControlValue(PropertyNames.IntRadius, ControlInfoPropertyNames.DisplayName, "Rayon Interne (R2)");
            configUI.SetPropertyControlValue(PropertyNames.RndRadius, ControlInfoPropertyNames.DisplayName, "+ rayon aléatoire");
            configUI.SetPropertyControlValue(PropertyNames.ExtRot, ControlInfoPropertyNames.DisplayName, "Rotation de la courbe (a)");
            configUI.SetPropertyControlValue(PropertyNames.IntRot, ControlInfoPropertyNames.DisplayName, "Rotation Globale (b)");
            configUI.SetPropertyControlValue(PropertyNames.AAlias, ControlInfoPropertyNames.DisplayName, "Options:");
            configUI.SetPropertyControlValue(PropertyNames.AAlias, ControlInfoPropertyNames.Description, "Antialiasing");
            configUI.SetPropertyControlValue(PropertyNames.RndAng, ControlInfoPropertyNames.Description, "Modifier aléatoirement l'angle de pointe");
            configUI.SetPropertyControlValue(PropertyNames.Reseed, ControlInfoPropertyNames.ButtonText, "Regénérer");
            }
            else

            if (TileEffect.CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.Vertex, ControlInfoPropertyNames.DisplayName, "Количество вершин (n)");
                configUI.SetPropertyControlValue(PropertyNames.ExtRadius, ControlInfoPropertyNames.DisplayName, "Внешний радиус (R1)");
                configUI.SetPropertyControlValue(PropertyNames.IntRadius, ControlInfoPropertyNames.DisplayName, "Внутренний радиус (R2)");
                configUI.SetPropertyControlValue(PropertyNames.RndRadius, ControlInfoPropertyNames.DisplayName, "+ случайный радиус");
                configUI.SetPropertyControlValue(PropertyNames.ExtRot, ControlInfoPropertyNames.DisplayName, "Поворот кривых (a)");
                configUI.SetPropertyControlValue(PropertyNames.IntRot, ControlInfoPropertyNames.DisplayName, "Общий поворот (b)");
                configUI.SetPropertyControlValue(PropertyNames.AAlias, ControlInfoPropertyNames.DisplayName, "Параметры:");
                configUI.SetPropertyControlValue(PropertyNames.AAlias, ControlInfoPropertyNames.Description, "Сглаживание");
                configUI.SetPropertyControlValue(PropertyNames.RndAng, ControlInfoPropertyNames.Description, "Случайный угол при вершине");
                configUI.SetPropertyControlValue(PropertyNames.Reseed, ControlInfoPropertyNames.ButtonText, "Перегенерировать");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.Vertex, ControlInfoPropertyNames.DisplayName, "Vertex (n)");
                configUI.SetPropertyControlValue(PropertyNames.ExtRadius, ControlInfoPropertyNames.DisplayName, "External Radius (R1)");
                configUI.SetPropertyControlValue(PropertyNames.IntRadius, ControlInfoPropertyNames.DisplayName, "Internal Radius (R2)");
                configUI.SetPropertyControlValue(PropertyNames.RndRadius, ControlInfoPropertyNames.DisplayName, "+ random Radius");
                configUI.SetPropertyControlValue(PropertyNames.ExtRot, ControlInfoPropertyNames.DisplayName, "Curves Rotation (a)");
                configUI.SetPropertyControlValue(PropertyNames.IntRot, ControlInfoPropertyNames.DisplayName, "Global Rotation (b)");
                configUI.SetPropertyControlValue(PropertyNames.AAlias, ControlInfoPropertyNames.DisplayName, "Options:");
                configUI.SetPropertyControlValue(PropertyNames.AAlias, ControlInfoPropertyNames.Description, "Anti-Aliasing");
                configUI.SetPropertyControlValue(PropertyNames.RndAng, ControlInfoPropertyNames.Description, "Apply random to the vertex angle");
                configUI.SetPropertyControlValue(PropertyNames.Reseed, ControlInfoPropertyNames.ButtonText, "Reseed");
            }
            configUI.SetPropertyControlValue(PropertyNames.Vertex, ControlInfoPropertyNames.ShowUpDown, true);
            configUI.SetPropertyControlValue(PropertyNames.ExtRadius, ControlInfoPropertyNames.ShowUpDown, true);
            configUI.SetPropertyControlValue(PropertyNames.IntRadius, ControlInfoPropertyNames.ShowUpDown, true);
            configUI.SetPropertyControlValue(PropertyNames.RndRadius, ControlInfoPropertyNames.ShowUpDown, true);

            configUI.SetPropertyControlType(PropertyNames.ExtRot, PropertyControlType.AngleChooser);
            configUI.SetPropertyControlType(PropertyNames.IntRot, PropertyControlType.AngleChooser);

            // Blank display names leave only the checkbox description and the button text visible
            // for these two controls.
            configUI.SetPropertyControlValue(PropertyNames.RndAng, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Reseed, ControlInfoPropertyNames.DisplayName, string.Empty);

            return configUI;
        }
        //---------< End of Make UI >--------

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            vertex = newToken.GetProperty<Int32Property>(PropertyNames.Vertex).Value;
            extrad = newToken.GetProperty<DoubleProperty>(PropertyNames.ExtRadius).Value;
            // Converts degrees to radians with the sign flipped; for example, 90 becomes -π/2.
            extrot = -newToken.GetProperty<DoubleProperty>(PropertyNames.ExtRot).Value*(Math.PI/180);
            intrad = newToken.GetProperty<DoubleProperty>(PropertyNames.IntRadius).Value;
            rndrad = newToken.GetProperty<DoubleProperty>(PropertyNames.RndRadius).Value;
            introt = -newToken.GetProperty<DoubleProperty>(PropertyNames.IntRot).Value;
            aalias = newToken.GetProperty<BooleanProperty>(PropertyNames.AAlias).Value;
            rndang = newToken.GetProperty<BooleanProperty>(PropertyNames.RndAng).Value;
            // The property's range of 0..255 keeps this cast exact.
            reseed = (byte)newToken.GetProperty<Int32Property>(PropertyNames.Reseed).Value;
            // Every new token, including a Reseed click or a new vertex count, makes the next
            // OnRender rebuild RandTable at the right size.
            Init = false;
            base.OnSetRenderInfo (newToken, dstArgs, srcArgs);
        }

        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            // Change the effect's window title
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;

            Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string version = " V" + v.Major + "." + v.Minor + "." + v.Build + "." + v.Revision + "\n\n" + StaticDescription + "\n";

            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = (StaticName + version + "\n" + StaticCopyright);

            base.OnCustomizeConfigUIWindowProperties(props);
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // Local copies so that a whole render pass uses one consistent set of values.
            int vq = vertex;
            double extrotq = extrot;
            double introtq = introt;
            double extradq = extrad;
            double intradq  = intrad;
            // This unseeded local Random hides the thread-static field and is only used to pick a
            // new seed.
            Random rand = new Random ();


            // Serializes seed selection and table building, so that concurrent render calls create
            // one shared table instead of racing on randgen and Init.
            lock (randLock)
            {
            // Picks a new seed when none exists yet or when Reseed has changed since the last
            // pick.
            if ((randgen == 0) || (reseed2 != reseed))
            {
                // Next(max) returns a value from 0 up to max-1, where max is derived from the
                // thread hash and the current ticks.
                randgen = (rand.Next(1+Math.Abs((Thread.CurrentThread.GetHashCode() ^ (int)(DateTime.Now.Ticks)))));
                reseed2 = reseed;
            }

            // The table is only needed when the random radius is on; with 0, no code below reads
            // it.
            if ((rndrad > 0) && (Init == false))
            {
                rand = new Random(randgen);
                // Entries 0..2n-1 are random and entry 2n copies entry 0, so the closing point has
                // the same offset as the first one. For n=5 the table has 12 entries: 10 random,
                // and [10] equals [0].
                RandTable = new double[2*vq+2];
                for (int i = 0; i < 2 * vq; i++)
                {
                    RandTable[i] = rand.NextDouble();
                }
                RandTable[2 * vq] = RandTable[0];
                Init = true;
            }
            }

            PdnRegion tmpRgn = EnvironmentParameters.GetSelection(SrcArgs.Bounds);

            // The centre uses integer halving before the conversion to double; for Left 0 and
            // Right 101, the centre x is 50.
            Rectangle bounds = EnvironmentParameters.GetSelection(SrcArgs.Bounds).GetBoundsInt();

            double glx = ((bounds.Right-bounds.Left)/2)+ bounds.Left;
            double gly = ((bounds.Bottom-bounds.Top)/2) + bounds.Top;


            ColorBgra color = EnvironmentParameters.PrimaryColor;           // get the primary color
            float width = (float)EnvironmentParameters.BrushWidth;       // same for brush width
            Pen pen = new Pen(System.Drawing.Color.FromArgb( color.A, color.R, color.G, color.B), width);
            pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
 
            double clx = glx;
            double cly = gly;

            // A single System.Drawing Graphics is shared by all render calls and cannot be used
            // from several threads at once, so each call draws while holding a lock on it.
            lock (DstArgs.Graphics)
            {
                for (int i = startIndex; i < startIndex + length; ++i)
                {
                    Rectangle rect = rois[i];

                    // Clear the surface
                    for (int y = rect.Top; y < rect.Bottom; y++)
                    {
                        if (IsCancelRequested) return;

                        for (int x = rect.Left; x < rect.Right; x++)
                        {
                                DstArgs.Surface[x, y] = SrcArgs.Surface[x, y];
                        }
                    }
                    // Uses antialiasing when the option is set. Otherwise pens of width 1 or less
                    // get HighQuality smoothing and wider pens get none.
                    if (aalias == true)
                    {
                        DstArgs.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    }
                    else
                        if (width <= 1.0f)
                    {
                        DstArgs.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    }
                    else
                    {
                        DstArgs.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                    }

                    // The whole shape is drawn for every rectangle, but the clip limits the pixels
                    // changed to this rectangle.
                    DstArgs.Graphics.SetClip(rect);

                    // The first point, ci = 0, lies at the outer radius and the global rotation
                    // angle. It only seeds the start and the first control point; no curve is
                    // drawn for it.
                    int ci = 0;
                    double curRad = extradq;
                    int radindex = 0;
                    if (rndrad > 0)
                    {
                        radindex = 0;
                    }
                    double curRnd = 0;
                    if (rndrad > 0)
                    {
                        // Maps a table entry in [0,1) to an offset in [-rndrad, rndrad); for
                        // example, 0.75 with rndrad 20 gives +10.
                        curRnd = ((RandTable[radindex] * 2) - 1) * rndrad;
                    }
                    double maxRad = curRad + curRnd;

                    // π/n is the angle step between consecutive points, so 2n steps cover the full
                    // circle; with n=5 the step is 36°.
                    float nradius = (float)(Math.PI / vq);
                    float crot = (float)(Math.PI * introtq / 180);
                    float cangle = ci * nradius + crot;
                    if (rndang == true)
                    {
                        // When random angle is on, the same offset value is also added to the
                        // angle.
                        cangle = cangle + (float)curRnd;
                    }
                    float cx = (float)(clx + (maxRad * Math.Cos(cangle)));
                    float cy = (float)(cly + (maxRad * Math.Sin(cangle)));

                    // The second control point lies at twice the point's radius, turned by
                    // extrot·π/3 from the point's angle. With a curve rotation of 0 it lies
                    // straight out from the centre.
                    float nangle = (float)(cangle - (extrotq*Math.PI)/3);
                    float nx = (float)(clx + (2 * maxRad * Math.Cos(nangle)));
                    float ny = (float)(cly + (2 * maxRad * Math.Sin(nangle)));

                    float sx = cx;
                    float sy = cy;

                    // Mirrors the previous second control point through the current point, which
                    // gives the next segment a matching tangent there and makes the outline smooth
                    // at each point.
                    float tx = (2 * cx - nx);
                    float ty = (2 * cy - ny);

                    ci = 1;

                    for (; ci <= 2 * vq; ci++)
                    {
                        if (IsCancelRequested) return;
                        // Switches between the outer and inner radius, so even values of ci are
                        // tips and odd values are inner points.
                        if (curRad == extradq)
                        {
                            curRad = intradq;
                        }
                        else
                        {
                            curRad = extradq;
                        }
                        if (rndrad > 0)
                        {
                            // At ci = 2n this reads the copied entry RandTable[2n], so the last
                            // segment ends on the first point's radius.
                            radindex = ci;
                        }
                        curRnd = 0;
                        if (rndrad > 0)
                        {
                            curRnd = ((RandTable[radindex] * 2) - 1) * rndrad;
                        }
                        maxRad = curRad + curRnd;

                        cangle = ci * nradius + crot;
                        if (rndang == true)
                        {
                            cangle = cangle + (float)curRnd;
                        }
                        cx = (float)(clx + (maxRad * Math.Cos(cangle)));
                        cy = (float)(cly + (maxRad * Math.Sin(cangle)));

                        nangle = (float)(cangle - (extrotq*Math.PI)/3);
                        nx = (float)(clx + (2 * maxRad * Math.Cos(nangle)));
                        ny = (float)(cly + (2 * maxRad * Math.Sin(nangle)));

                        // Each segment runs from the previous point to the current one. The first
                        // control point is the mirrored one and the second is the current point's
                        // outer control point.
                        DstArgs.Graphics.DrawBezier(pen, sx, sy, tx, ty, nx, ny, cx, cy);
                        sx = cx;
                        sy = cy;
                        tx = (2 * cx - nx);
                        ty = (2 * cy - ny);
                    }
                    // Clears the clip before the next rectangle reuses the shared Graphics.
                    DstArgs.Graphics.ResetClip();
                }
            }
        }
    }
}
