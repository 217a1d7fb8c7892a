/*
 * Paint.NET effect that fills each pixel with colour derived from a two-dimensional Perlin-style
 * noise value. OnSetRenderInfo copies the dialog settings into fields and calls init, which builds
 * a permutation table and a table of unit gradient vectors of size 2 × Range from a seeded
 * generator. OnRender hands each rectangle to Render, which computes PerlinNoise2D per pixel by
 * summing several noise2 octaves. The sum is then used as a phase for sine curves, giving a
 * rainbow or grey colour or an offset for resampling the source, and the result is blended with
 * the source by Mix. The tables, the cached sa* copies and the start flag are instance state
 * shared by init, noise2 and Render.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using PaintDotNet.IndirectUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Threading;
using System.Globalization;

namespace PerlinTextureEffect
{

    /// <summary>
    /// The effect class; besides the settings it holds the noise tables that init builds and noise2
    /// reads.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Perlin Texture")]
    public class PerlinTextureEffectPlugin : PropertyBasedEffect
    {
        public const double FULL_PI = Math.PI;
        public const double HALF_PI = Math.PI / 2;
        /// <summary>
        /// Multiplying by this converts degrees to radians, as init does for the Angle setting.
        /// </summary>
        public const double DEGR_PI = Math.PI / 180;

        /// <summary>
        /// Working copies of the dialog settings, filled by OnSetRenderInfo before each render.
        /// </summary>
        private double aLevel;
        private double bLevel;
        private int Harm;
        private int Reseed;
        private bool Centered;
        private byte Mode;
        private int Range;
        private double Angle;
        private byte Orient;
        private double Scale;
        private double Mix;

        /// <summary>
        /// Seeded generator that init replaces each time it runs; init is the only method here that
        /// draws from it, and each thread holds its own instance.
        /// </summary>
        [ThreadStatic]
        public static Random Rand = new Random();

        /// <summary>
        /// Size of the noise tables, twice Range, so between 2 and 510.
        /// </summary>
        public int B;
        /// <summary>
        /// Lattice permutation: holds each index from 0 to B-1 once, in the fixed order that init
        /// produces.
        /// </summary>
        public int[] p;
        /// <summary>
        /// One unit-length gradient vector per lattice index: column 0 is x, column 1 is y.
        /// </summary>
        public double[,] g2;
        /// <summary>
        /// Angle in radians; it is added to the phase in the colour functions and inside s_curve.
        /// </summary>
        public double angle;
        public double echelle;
        /// <summary>
        /// sa1 to sa11 hold the setting values seen by the last init, so that noise2 can detect a
        /// change and rebuild the tables.
        /// </summary>
        public double sa1;
        public double sa2;
        public double sa7;
        public double sa9;
        public double sa10;
        public int sa3;
        public int sa4;
        public int sa5;
        public int sa6;
        public int sa8;
        public bool sa11;
        /// <summary>
        /// Seed used when Reseed is 0; once it is nonzero it is kept, so repeated init calls on
        /// this instance reuse the same random texture.
        /// </summary>
        public int randgen;
        /// <summary>
        /// Both set to Range, so each sine output runs from 0 to 2 × Range before it is clamped to
        /// a byte.
        /// </summary>
        public int rad1;
        public int rad2;

        /// <summary>
        /// English name of the UI culture, read once when the type initialises; the comparisons
        /// below are exact, so only the names "French" and "Russian" select a translation.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        /// <summary>
        /// 1 before the first init, 0 after it, and 2 when noise2 finds the settings differ from
        /// the cached copies; any nonzero value makes noise2 call init.
        /// </summary>
        public int start = 1;


        /// <summary>
        /// Localised menu and window name chosen from CICC; any other culture gets English.
        /// </summary>
        public static string StaticName
        {
            get
            {
                if (CICC == "French")
                {
                    return "Texture Perlin";
                }
                else if (CICC == "Russian")
                {
                    return "Текстура Перлина";
                }
                else
                {
                    return "Perlin Texture";
                }
            }
        }

        /// <summary>
        /// Picks the help text by the exact culture name, so regional names such as "fr-FR" fall to
        /// the default branch.
        /// </summary>
        public static string StaticDescription
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Génère d'après la formule du bruit de Perlin une texture aux couleurs de l'arc-en-ciel.";
                    case "ru":
                        return "It applies a formula based on the perlin noise to create a rainbow texture.";
                    default:
                        return "It applies a formula based on the perlin noise to create a rainbow texture.";
                }
            }
        }

        public static string StaticCopyright
        {
            get
            {
                if (CICC == "French")
                {
                    return "Copyright ©2017 par MelraRio\nTous droits réservés.";
                }
                else if (CICC == "Russian")
                {
                    return "Copyright ©MelraRio, 2017\nВсе права защищены.";
                }
                else
                {
                    return "Copyright ©2017 by MelraRio\nAll rights reserved.";
                }
            }
        }
        /// <summary>
        /// Loads the embedded PNG resource looked up through this type; each call builds a new
        /// Bitmap.
        /// </summary>
        public static Image StaticIcon
        {
            get
            {
                return new Bitmap(typeof(PerlinTextureEffectPlugin), "PerlinTexture.png");
            }
        }
        public static string SubmenuName
        {
            get { return "Texture"; }
        }


        public PerlinTextureEffectPlugin()
            : base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable)
        {
        }


        /// <summary>
        /// Property keys; they tie OnCreatePropertyCollection, OnCreateConfigUI and OnSetRenderInfo
        /// together.
        /// </summary>
        public enum PropertyNames
        {
            aLevel,
            bLevel,
            Harm,
            Reseed,
            Mode,
            Centered,
            Range,
            Angle,
            Orient,
            Scale,
            Mix
        }

        /// <summary>
        /// Order matters: Render tests Mode as 0 for Rainbow, 1 for Grey and anything else for
        /// Distort.
        /// </summary>
        public enum ModeOptions
        {
            Rainbow,
            Grey,
            Distort
        }
        /// <summary>
        /// Normal (0) feeds x as the first noise coordinate; Switch (1) swaps x and y inside
        /// noise2.
        /// </summary>
        public enum OrientOptions
        {
            Normal,
            Switch
        }

        /// <summary>
        /// Defines each setting with its default, minimum and maximum; the ranges bound what
        /// OnSetRenderInfo can receive.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            // Alpha and Beta are divided by 10000 in Render, so the default 300 becomes an octave
            // weight factor of 0.03 and 50 becomes a frequency factor of 0.005.
            props.Add(new DoubleProperty(PropertyNames.aLevel, 300, 0, 1000));
            props.Add(new DoubleProperty(PropertyNames.bLevel, 50, 0, 1000));
            props.Add(new Int32Property(PropertyNames.Harm, 3, 1, 15));
            // A value of 0 makes init use the instance's stored random seed instead of this
            // number.
            props.Add(new Int32Property(PropertyNames.Reseed, 4, 0, 100000));
            props.Add(new BooleanProperty(PropertyNames.Centered, true));
            props.Add(StaticListChoiceProperty.CreateForEnum<ModeOptions>(PropertyNames.Mode, ModeOptions.Rainbow, false));
            // Range sets both the colour amplitude and the table size B.
            props.Add(new Int32Property(PropertyNames.Range, 128, 1, 255));
            props.Add(new DoubleProperty(PropertyNames.Angle, 0, -180, 180));
            props.Add(StaticListChoiceProperty.CreateForEnum<OrientOptions>(PropertyNames.Orient, OrientOptions.Normal, false));
            props.Add(new DoubleProperty(PropertyNames.Scale, 1, 0, 100));
            props.Add(new DoubleProperty(PropertyNames.Mix, 100, 0, 100));

            return new PropertyCollection(props);
        }

        /// <summary>
        /// Sets slider steps, the angle dial and localised labels; ModeControl and OrientControl
        /// are fetched first so their choice items can be renamed.
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);

            configUI.SetPropertyControlValue(PropertyNames.aLevel, ControlInfoPropertyNames.SliderLargeChange, (double)0.25);
            configUI.SetPropertyControlValue(PropertyNames.aLevel, ControlInfoPropertyNames.SliderSmallChange, (double)0.05);
            configUI.SetPropertyControlValue(PropertyNames.aLevel, ControlInfoPropertyNames.UpDownIncrement, (double)0.01);

            configUI.SetPropertyControlValue(PropertyNames.bLevel, ControlInfoPropertyNames.SliderLargeChange, (double)0.25);
            configUI.SetPropertyControlValue(PropertyNames.bLevel, ControlInfoPropertyNames.SliderSmallChange, (double)0.05);
            configUI.SetPropertyControlValue(PropertyNames.bLevel, ControlInfoPropertyNames.UpDownIncrement, (double)0.01);

            PropertyControlInfo ModeControl = configUI.FindControlForPropertyName(PropertyNames.Mode);

            configUI.SetPropertyControlType(PropertyNames.Angle, PropertyControlType.AngleChooser);

            PropertyControlInfo OrientControl = configUI.FindControlForPropertyName(PropertyNames.Orient);

            configUI.SetPropertyControlValue(PropertyNames.Scale, ControlInfoPropertyNames.SliderLargeChange, (double)0.25);
            configUI.SetPropertyControlValue(PropertyNames.Scale, ControlInfoPropertyNames.SliderSmallChange, (double)0.05);
            configUI.SetPropertyControlValue(PropertyNames.Scale, ControlInfoPropertyNames.UpDownIncrement, (double)0.01);

            configUI.SetPropertyControlValue(PropertyNames.Mix, ControlInfoPropertyNames.SliderLargeChange, (double)0.25);
            configUI.SetPropertyControlValue(PropertyNames.Mix, ControlInfoPropertyNames.SliderSmallChange, (double)0.05);
            configUI.SetPropertyControlValue(PropertyNames.Mix, ControlInfoPropertyNames.UpDownIncrement, (double)0.01);

            // The checkbox label comes from its Description, set below, so its display name is
            // blanked.
            configUI.SetPropertyControlValue(PropertyNames.Centered, ControlInfoPropertyNames.DisplayName, string.Empty);
            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.aLevel, ControlInfoPropertyNames.DisplayName, "facteur Alpha");
                configUI.SetPropertyControlValue(PropertyNames.bLevel, ControlInfoPropertyNames.DisplayName, "facteur Beta");
                configUI.SetPropertyControlValue(PropertyNames.Harm, ControlInfoPropertyNames.DisplayName, "Harmoniques");
                configUI.SetPropertyControlValue(PropertyNames.Reseed, ControlInfoPropertyNames.DisplayName, "Reseed (0=hasard)");
                configUI.SetPropertyControlValue(PropertyNames.Centered, ControlInfoPropertyNames.Description, "Centré");
                configUI.SetPropertyControlValue(PropertyNames.Mode, ControlInfoPropertyNames.DisplayName, "Mode");
                ModeControl.SetValueDisplayName(ModeOptions.Rainbow, "Arc-en-ciel");
                ModeControl.SetValueDisplayName(ModeOptions.Grey, "Gris");
                ModeControl.SetValueDisplayName(ModeOptions.Distort, "Déformation");
                configUI.SetPropertyControlValue(PropertyNames.Range, ControlInfoPropertyNames.DisplayName, "Echantillons");
                configUI.SetPropertyControlValue(PropertyNames.Angle, ControlInfoPropertyNames.DisplayName, "Angle");
                configUI.SetPropertyControlValue(PropertyNames.Orient, ControlInfoPropertyNames.DisplayName, "Orientation");
                OrientControl.SetValueDisplayName(OrientOptions.Normal, "Normale");
                OrientControl.SetValueDisplayName(OrientOptions.Switch, "Inversée");
                configUI.SetPropertyControlValue(PropertyNames.Scale, ControlInfoPropertyNames.DisplayName, "Echelle");
                configUI.SetPropertyControlValue(PropertyNames.Mix, ControlInfoPropertyNames.DisplayName, "mixage de l'effet");
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.aLevel, ControlInfoPropertyNames.DisplayName, "Уровень альфа");
                configUI.SetPropertyControlValue(PropertyNames.bLevel, ControlInfoPropertyNames.DisplayName, "Уровень бета");
                configUI.SetPropertyControlValue(PropertyNames.Harm, ControlInfoPropertyNames.DisplayName, "Количество гармоник");
                configUI.SetPropertyControlValue(PropertyNames.Reseed, ControlInfoPropertyNames.DisplayName, "Генератор случайных чисел (0=случайно)");
                configUI.SetPropertyControlValue(PropertyNames.Centered, ControlInfoPropertyNames.Description, "По центру");
                configUI.SetPropertyControlValue(PropertyNames.Mode, ControlInfoPropertyNames.DisplayName, "Режим");
                ModeControl.SetValueDisplayName(ModeOptions.Rainbow, "Радуга");
                ModeControl.SetValueDisplayName(ModeOptions.Grey, "Оттенки серого");
                ModeControl.SetValueDisplayName(ModeOptions.Distort, "Искажение");
                configUI.SetPropertyControlValue(PropertyNames.Range, ControlInfoPropertyNames.DisplayName, "Диапазон");
                configUI.SetPropertyControlValue(PropertyNames.Angle, ControlInfoPropertyNames.DisplayName, "Угол");
                configUI.SetPropertyControlValue(PropertyNames.Orient, ControlInfoPropertyNames.DisplayName, "Ориентация");
                OrientControl.SetValueDisplayName(OrientOptions.Normal, "Нормальная");
                OrientControl.SetValueDisplayName(OrientOptions.Switch, "Повернутая");
                configUI.SetPropertyControlValue(PropertyNames.Scale, ControlInfoPropertyNames.DisplayName, "Масштаб");
                configUI.SetPropertyControlValue(PropertyNames.Mix, ControlInfoPropertyNames.DisplayName, "Смешивание");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.aLevel, ControlInfoPropertyNames.DisplayName, "Alpha level");
                configUI.SetPropertyControlValue(PropertyNames.bLevel, ControlInfoPropertyNames.DisplayName, "Beta level");
                configUI.SetPropertyControlValue(PropertyNames.Harm, ControlInfoPropertyNames.DisplayName, "Harmonics");
                configUI.SetPropertyControlValue(PropertyNames.Reseed, ControlInfoPropertyNames.DisplayName, "Reseed (0=random)");
                configUI.SetPropertyControlValue(PropertyNames.Centered, ControlInfoPropertyNames.Description, "Centered");
                configUI.SetPropertyControlValue(PropertyNames.Mode, ControlInfoPropertyNames.DisplayName, "Mode");
                ModeControl.SetValueDisplayName(ModeOptions.Rainbow, "Rainbow");
                ModeControl.SetValueDisplayName(ModeOptions.Grey, "Grey");
                ModeControl.SetValueDisplayName(ModeOptions.Distort, "Distort");
                configUI.SetPropertyControlValue(PropertyNames.Range, ControlInfoPropertyNames.DisplayName, "Range");
                configUI.SetPropertyControlValue(PropertyNames.Angle, ControlInfoPropertyNames.DisplayName, "Angle");
                configUI.SetPropertyControlValue(PropertyNames.Orient, ControlInfoPropertyNames.DisplayName, "Orientation");
                OrientControl.SetValueDisplayName(OrientOptions.Normal, "Normal");
                OrientControl.SetValueDisplayName(OrientOptions.Switch, "Switched");
                configUI.SetPropertyControlValue(PropertyNames.Scale, ControlInfoPropertyNames.DisplayName, "Scale");
                configUI.SetPropertyControlValue(PropertyNames.Mix, ControlInfoPropertyNames.DisplayName, "Effect mix");
            }
            return configUI;
        }

        /// <summary>
        /// Reads the token into fields and rebuilds the tables before any rendering of these
        /// settings starts.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            aLevel = newToken.GetProperty<DoubleProperty>(PropertyNames.aLevel).Value;
            bLevel = newToken.GetProperty<DoubleProperty>(PropertyNames.bLevel).Value;
            Harm = newToken.GetProperty<Int32Property>(PropertyNames.Harm).Value;
            Reseed = newToken.GetProperty<Int32Property>(PropertyNames.Reseed).Value;
            Centered = newToken.GetProperty<BooleanProperty>(PropertyNames.Centered).Value;
            Mode = (byte)(int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Mode).Value;
            Range = newToken.GetProperty<Int32Property>(PropertyNames.Range).Value;
            Angle = newToken.GetProperty<DoubleProperty>(PropertyNames.Angle).Value;
            Orient = (byte)(int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Orient).Value;
            Scale = newToken.GetProperty<DoubleProperty>(PropertyNames.Scale).Value;
            Mix = newToken.GetProperty<DoubleProperty>(PropertyNames.Mix).Value;
            // init also refreshes the sa* copies, so noise2 sees no change unless the fields are
            // altered again.
            init();
            // Clears the flag so noise2 does not rebuild the tables that were just built.
            start = 0;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            var ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            // Version text is built as " V" plus major.minor.build.revision, followed by the
            // description.
            string staticVersion = " V" + ver.Major + "." + ver.Minor + "." + ver.Build + "." + ver.Revision + "\n\n" + StaticDescription + "\n";
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + staticVersion + "\n" + StaticCopyright; ;
            base.OnCustomizeConfigUIWindowProperties(props);
        }

        /// <summary>
        /// Paint.NET may call this for several slices; each rectangle from startIndex up to
        /// startIndex + length is rendered in turn.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            if (length == 0) return;
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
            }
        }


        /// <summary>
        /// Scales the vector to length 1 in place, e.g. (0.3, 0.4) has length 0.5 and becomes (0.6,
        /// 0.8).
        /// </summary>
        private void normalize2(ref double[] v)
        {
            double s = Math.Sqrt(v[0] * v[0] + v[1] * v[1]);
            v[0] = v[0] / s;
            v[1] = v[1] / s;
        }

        /// <summary>
        /// Maps an index into 0..max-1 by mirroring: with max 4, values 0..3 stay, 4..7 give
        /// 3,2,1,0, and 8 gives 0 again; negative values give 0.
        /// </summary>
        private int MClamp(int val, int max)
        {
            int rest;
            int loop;

            // loop counts whole periods; odd periods run backwards, which gives the mirrored
            // order.
            if (val >= max)
            {
                rest = val % max;
                loop = val / max;
                if ((loop % 2) != 0)
                {
                    return (max - 1 - rest);
                }
                else
                {
                    return rest;
                }
            }
            else if (val < 0)
            {
                return (0);
            }
            else
            {
                // Here loop is 0, so the value is returned unchanged.
                rest = val % max;
                loop = val / max;
                if ((loop % 2) != 0)
                {
                    return (max - 1 - rest);
                }
                else
                {
                    return rest;
                }
            }
        }


        /// <summary>
        /// Cosine ease from 0 to 1: with angle 0, w = 0.25 gives 0.5 − 0.5·cos(π/4) ≈ 0.146 and w =
        /// 0.5 gives 0.5; a nonzero angle shifts the curve.
        /// </summary>
        private double s_curve(double w)
        {
            var wa = w + (angle);
            return (0.5 - 0.5 * Math.Cos(wa * FULL_PI));
        }
        /// <summary>
        /// Linear blend: t = 0 gives a, t = 1 gives b.
        /// </summary>
        private double lerp(double t, double a, double b)
        {
            return (a + t * (b - a));
        }

        /// <summary>
        /// Dot product of the offset (rx, ry) with the gradient (q0, q1), the contribution of one
        /// lattice corner.
        /// </summary>
        private double at2(double rx, double ry, double q0, double q1)
        {
            return (rx * q0 + ry * q1);
        }


        /// <summary>
        /// Rebuilds the permutation and gradient tables from the current settings and records the
        /// settings in sa1 to sa11.
        /// </summary>
        private void init()
        {
            sa1 = aLevel;
            sa2 = bLevel;
            sa3 = Harm;
            sa4 = Reseed;
            sa5 = Mode;
            sa6 = Range;
            sa7 = Angle;
            sa8 = Orient;
            sa9 = Scale;
            sa10 = Mix;
            sa11 = Centered;
            // Amplitude and centre of the sine colour mapping both equal Range.
            rad1 = Range;
            rad2 = Range;
            echelle = Scale;
            angle = Angle * (DEGR_PI);
            // The arrays are reallocated on every call, so B always matches the current Range.
            B = 2 * (Range);
            p = new int[B];
            g2 = new double[B, 2];

            int i;
            int j;
            int k;
            double[] v = new double[2];
            var rd = new Random();
            // Chooses the stored seed once from a fresh generator mixed with the thread hash and
            // the clock.
            if (randgen == 0)
            {
                randgen = rd.Next(1 + Math.Abs(Thread.CurrentThread.GetHashCode() ^ (int)DateTime.Now.Ticks));
            }
            // A fixed Reseed always reproduces the same tables; 0 uses randgen instead.
            if (Reseed == 0)
            {
                Rand = new Random(randgen);
            }
            else
            {
                Rand = new Random(Reseed);
            }
            // Fills p with the identity and draws each gradient from [-1, 1) in both axes, then
            // normalises it.
            i = 0;
            while (i < (B))
            {
                p[i] = i;

                // The raw components are written to g2 and copied into v so normalize2 can rescale
                // them, then the unit values are stored back.
                g2[i, 0] = (double)(Rand.NextDouble() * 2 - 1);
                v[0] = g2[i, 0];
                g2[i, 1] = (double)(Rand.NextDouble() * 2 - 1);
                v[1] = g2[i, 1];
                normalize2(ref v);

                g2[i, 0] = v[0];
                g2[i, 1] = v[1];
                i = i + 1;

            }
            // i starts at B, so the first pass uses B-1 and the loop stops before index 0; each
            // entry is swapped with p[0] for even i or p[1] for odd i. With B = 4: [0,1,2,3]
            // becomes [0,3,2,1], then [2,3,0,1], and i = 1 swaps p[1] with itself.
            while ((i = i - 1) > 0)
            {
                k = p[i];
                if ((i % 2) == 0)
                {
                    j = 0;
                }
                else
                {
                    j = 1;
                }
                p[i] = p[j];
                p[j] = k;
            }

        }


        /// <summary>
        /// Returns the noise value at one point by blending the four lattice-corner dot products
        /// with s_curve weights.
        /// </summary>
        private double noise2(double[] vec)
        {

            // Compares every setting field with the copy taken by the last init; any mismatch
            // marks the tables as stale.
            if (sa1 != aLevel || sa2 != bLevel || sa3 != Harm || sa4 != Reseed || sa5 != Mode || sa6 != Range || sa7 != Angle || sa8 != Orient || sa9 != Scale || sa10 != Mix || sa11 != Centered)
            {
                start = 2;
            }
            if (start != 0)
            {
                start = 0;
                init();
            }

            int b;
            int bx1;
            int bx;
            int by;
            int by1;
            int b00;
            int b10;
            int b01;
            int b11;
            double rx0;
            double rx1;
            double ry0;
            double ry1;
            double sy;
            double u;
            double v;
            double r;
            double a;
            double q0;
            double q1;
            double t;
            int b1;
            double bLerp;
            // Orient decides which input coordinate drives the first lattice axis.
            if (Orient == 0)
            {
                t = vec[0];
            }
            else
            {
                t = vec[1];
            }
            a = t;
            // r is the fractional part by truncation; Render only passes non-negative coordinates,
            // so r lies in [0, 1).
            r = a - (int)a;

            // Cell indices are mirrored into the table; e.g. with B = 256, a = 2.25 gives bx = 2,
            // bx1 = 3, rx1 = 0.25, rx0 = −0.75.
            bx = MClamp((int)a, B);
            bx1 = MClamp(bx + 1, B);
            rx1 = r;
            rx0 = rx1 - 1;
            if (Orient == 0)
            {
                t = vec[1];
            }
            else
            {
                t = vec[0];
            }
            a = t;
            r = a - (int)a;

            by = MClamp((int)a, B);
            by1 = MClamp(by + 1, B);
            ry1 = r;
            ry0 = ry1 - 1;

            // Two-level hash: the x cell picks a permutation value, its sum with the y cell is
            // mirrored back into range, and that selects a gradient for each corner.
            b = p[bx];
            b1 = p[bx1];

            // b + by can reach 2B − 2, which MClamp folds back into 0..B-1.
            b00 = p[MClamp(b + by, B)];
            b10 = p[MClamp(b1 + by, B)];
            b01 = p[MClamp(b + by1, B)];
            b11 = p[MClamp(b1 + by1, B)];

            // Weights from the fractional parts; for rx1 = 0.25 and ry1 = 0.5 with angle 0 these
            // are about 0.146 and 0.5.
            sy = s_curve(rx1);
            u = s_curve(ry1);
            q0 = g2[b00, 0];
            q1 = g2[b00, 1];
            // First row: corner b00 with offset (rx1, ry1) is blended toward corner b10 with
            // offset (rx0, ry1) along x.
            v = at2(rx1, ry1, q0, q1);
            q0 = g2[b10, 0];
            q1 = g2[b10, 1];
            t = at2(rx0, ry1, q0, q1);
            // Result of the first row; the second row repeats the same blend with the y offset
            // ry0.
            a = lerp(sy, v, t);
            q0 = g2[b01, 0];
            q1 = g2[b01, 1];
            v = at2(rx1, ry0, q0, q1);
            q0 = g2[b11, 0];
            q1 = g2[b11, 1];
            t = at2(rx0, ry0, q0, q1);
            bLerp = lerp(sy, v, t);
            // Final blend along y between the two rows.
            return (lerp(u, a, bLerp));
        }


        /// <summary>
        /// Sums n octaves: each noise2 value is divided by a running scale that starts at Scale and
        /// is multiplied by alpha, and the coordinates are multiplied by beta each round.
        /// </summary>
        private double PerlinNoise2D(double x, double y, double alpha, double beta, int n)
        {
            int i;
            double val;
            double sum = 0;
            double scale = echelle;

            // This local p is the sample point and hides the permutation field of the same name
            // inside this method.
            var p = new double[2];
            p[0] = x;
            p[1] = y;
            for (i = 0; i < n; i++)
            {
                val = noise2(p);
                // With Scale 1 and alpha 0.03, the octaves are divided by 1, 0.03 and 0.0009, so
                // later octaves carry larger weights.
                sum += (val / scale);
                scale = scale * alpha;
                // With beta 0.005, a pixel at x = 200 is sampled at 200, then 1, then 0.005, so
                // each octave zooms far out on the lattice.
                p[0] = p[0] * beta + 0;
                p[1] = p[1] * beta + 0;

            }
            // The sum is not normalised; callers use it as a phase, so only its value modulo 2π
            // affects the sines.
            return sum;
        }


        /// <summary>
        /// Rainbow colour from three sines a quarter turn apart: with Range 128 and phase 0, blue =
        /// 128, green = 256 clamped to 255, red = 128.
        /// </summary>
        private ColorBgra DoubleToColorSin(double w)
        {
            var wa = w + (angle);
            // Truncation to int happens before the byte clamp, so values above 255 are saturated.
            int blue = (int)(rad1 + rad2 * Math.Sin(wa));
            int green = (int)(rad1 + rad2 * Math.Sin(HALF_PI + wa));
            int red = (int)(rad1 + rad2 * Math.Sin(FULL_PI + wa));

            return ColorBgra.FromBgr(Int32Util.ClampToByte(red), Int32Util.ClampToByte(green), Int32Util.ClampToByte(blue));
        }

        /// <summary>
        /// Distort mode: turns the noise into one offset from 0 to 2 × Range and samples the source
        /// at that offset on both axes.
        /// </summary>
        private ColorBgra DoubleToColorMove(double w, int x, int y, Surface src)
        {
            double wa = w + (angle);
            double zw = (rad1 + rad2 * Math.Sin(wa));
            // x and y are the noise coordinates, which are distances from the selection centre
            // when Centered is on; the sample is bilinear and clamped to the surface edges.
            return src.GetBilinearSampleClamped((float)(x + zw), (float)(y + zw));
        }
        /// <summary>
        /// Grey mode: averages the three rainbow channels; since the three sines sum to cos(wa),
        /// grey is about Range + Range·cos(wa)/3.
        /// </summary>
        private ColorBgra DoubleToColorGrey(double w)
        {
            var wa = w + (angle);
            int blue = (int)(rad1 + rad2 * Math.Sin(wa));
            int green = (int)(rad1 + rad2 * Math.Sin(HALF_PI + wa));
            int red = (int)(rad1 + rad2 * Math.Sin(FULL_PI + wa));
            // The average uses the truncated but unclamped channel values, then the result is
            // clamped to a byte.
            int grey = (int)((blue + green + red) / 3d);
            return ColorBgra.FromBgr(Int32Util.ClampToByte(grey), Int32Util.ClampToByte(grey), Int32Util.ClampToByte(grey));
        }


        /// <summary>
        /// Renders one rectangle: computes per-pixel noise, maps it through the chosen mode and
        /// blends it with the source according to Mix.
        /// </summary>
        void Render(Surface dst, Surface src, Rectangle rect)
        {

            // The centre is taken from the selection bounds, so Centered mirrors the texture
            // around the selection rather than the whole image.
            var selrect = (Rectangle)base.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            var centerx = ((selrect.Right - selrect.Left) / 2) + selrect.Left;
            var centery = ((selrect.Bottom - selrect.Top) / 2) + selrect.Top;
            // Zero settings are raised to 0.000001 to keep a nonzero octave weight and frequency.
            double alpha = aLevel / 10000;
            if (alpha <= 0)
            {
                alpha = 0.000001;
            }
            double beta = bLevel / 10000;
            if (beta <= 0)
            {
                beta = 0.000001;
            }
            int n = (int)(Harm);

            double dColor;
            // Mix 0..100 becomes a 0..1 blend factor.
            double Amix = Mix / 100;
            {
                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    ColorBgra C;
                    // Cancellation is checked once per row.
                    if (IsCancelRequested) return;
                    int yr = y;
                    // Centered folds coordinates to their distance from the centre, so the texture
                    // is mirrored in both axes around it.
                    if (Centered)
                    {
                        yr = Math.Abs(y - centery);
                    }
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        // At Mix 0 the source pixel is copied without computing noise.
                        if (Amix <= 0)
                        {
                            C = src[x, y];
                        }
                        else
                        {
                            int yx = x;
                            if (Centered)
                            {
                                yx = Math.Abs(x - centerx);
                            }
                            // Noise is evaluated at the folded or raw pixel coordinates, not at
                            // the destination position when Centered is on.
                            dColor = PerlinNoise2D(yx, yr, alpha, beta, n);
                            if (Mode == 0)
                            {
                                C = DoubleToColorSin(dColor);
                            }
                            else if (Mode == 1)
                            {
                                C = DoubleToColorGrey(dColor);
                            }
                            else
                            {
                                C = DoubleToColorMove(dColor, yx, yr, src);
                            }

                            // Partial mix: each channel becomes effect × Amix + source × (1 −
                            // Amix), truncated; e.g. Amix 0.25, effect 200, source 100 gives 125.
                            // Alpha is not blended.
                            if (Amix < 1)
                            {
                                var SrcC = src[x, y];
                                C.R = (byte)((C.R * Amix) + ((1 - Amix) * SrcC.R));
                                C.G = (byte)((C.G * Amix) + ((1 - Amix) * SrcC.G));
                                C.B = (byte)((C.B * Amix) + ((1 - Amix) * SrcC.B));
                            }
                        }
                        // Each destination pixel is written exactly once per rectangle.
                        dst[x, y] = C;
                    }
                }
            }
        }
    }
}
