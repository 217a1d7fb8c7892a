/*
 * Builds a Paint.NET "Distort" effect that makes the selection look as if it melts. Each column is
 * displaced by an amount read from a shared noise table, and the table comes from either a sine
 * curve or random steps. The property list and dialog define the settings and give them French,
 * Russian or English labels. OnSetRenderInfo copies the chosen values into instance fields.
 * OnRender then passes each rectangle to Render. Under a lock, Render compares those values with
 * static copies, turns them into fractions and rebuilds the table through Rand when any of them
 * changed. It then samples, shades and blends every pixel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;

using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace MeltingEffect
{
    /// <summary>
    /// Registers the support-info type and the name that is shown with it.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Melting")]

    public class MeltingEffectPlugin : PropertyBasedEffect
    {
			/// <summary>
			/// Keys for every setting. OnCreatePropertyCollection, OnCreateConfigUI and
			/// OnSetRenderInfo all look properties up by these names, so renaming a member here
			/// changes all three lookups.
			/// </summary>
			public enum PropertyNames
        {
            tkRange,
            tkSampleLength,
            tkSoftness,
            tkPhases,
            tkRessed,
            tkShadowMode,
            tkShadowLength,
            tkBothSides,
            tkMethod,
            tkaa
        }

        /// <summary>
        /// Render reads the choice as an index from 0 to 4. Index 0 adds no shadow, 1 darkens and 2
        /// lightens. Index 3 picks the direction from whether the edge steps down or up from the
        /// previous pixel, and index 4 does the same reversed.
        /// </summary>
        public enum tkShadowModeOptions
        {
            tkShadowModeOption1,
            tkShadowModeOption2,
            tkShadowModeOption3,
            tkShadowModeOption4,
            tkShadowModeOption5
        }

        /// <summary>
        /// The index is 0 for the sine curve and 1 for random steps. Rand and Render compare
        /// against these numbers, so reordering the members changes the behaviour.
        /// </summary>
        public enum tkMethodOptions
        {
            tkMethodOption1,
            tkMethodOption2
        }
          
				public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        /// <summary>
        /// The Configurable flag makes the host open the dialog built by OnCreateConfigUI before
        /// rendering.
        /// </summary>
        public MeltingEffectPlugin()
            : base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// These instance fields hold the raw token values. OnSetRenderInfo fills them, and Render
        /// converts them into the static fields below.
        /// </summary>
        double tkRange;

        double tkSampleLength;

        int tkSoftness;

        int tkPhases;

        int tkRessed;

        int tkShadowMode;

        int tkShadowLength;

        bool tkBothSides;

        bool tkaa;

        int tkMethod;

				/// <summary>
				/// The ranges matter downstream. Range (1–200) and sample length (-1–100) are
				/// percentages that Render divides by 100. Softness (0–500) is the smoothing radius
				/// in columns. Phases (0–100) sets the number of sine humps or the chance of a
				/// random step. A reseed of 0 means a seed taken from the clock, and any other
				/// value makes the table repeatable.
				/// </summary>
				protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            props.Add(new DoubleProperty(PropertyNames.tkRange, 30, 1, 200.0));
            props.Add(new DoubleProperty(PropertyNames.tkSampleLength, 30, -1.0, 100.0));
            props.Add(new Int32Property(PropertyNames.tkSoftness, 30, 0, 500));
            props.Add(new Int32Property(PropertyNames.tkPhases, 30, 0, 100));
            props.Add(new Int32Property(PropertyNames.tkRessed, 1, 0, 100000));			
            props.Add(StaticListChoiceProperty.CreateForEnum<tkShadowModeOptions>(PropertyNames.tkShadowMode, tkShadowModeOptions.tkShadowModeOption5, false));
            props.Add(new Int32Property(PropertyNames.tkShadowLength, 30, 1, 100));
            props.Add(new BooleanProperty(PropertyNames.tkBothSides, false));
            props.Add(StaticListChoiceProperty.CreateForEnum<tkMethodOptions>(PropertyNames.tkMethod, tkMethodOptions.tkMethodOption1, false));
            props.Add(new BooleanProperty(PropertyNames.tkaa, false));

            List<PropertyCollectionRule> rules = new List<PropertyCollectionRule>();

            // Makes shadow length read-only while the shadow choice is the first option (no
            // shadow), because Render draws no shadow band then.
            rules.Add(new ReadOnlyBoundToValueRule<object, StaticListChoiceProperty>(PropertyNames.tkShadowLength, PropertyNames.tkShadowMode, tkShadowModeOptions.tkShadowModeOption1, false));

            return new PropertyCollection(props, rules);
        }

        /// <summary>
        /// Starts from the default controls, then sets slider steps, radio-button lists and the
        /// labels for the language chosen by CICC.
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);

            configUI.SetPropertyControlValue(PropertyNames.tkRange, ControlInfoPropertyNames.SliderSmallChange, 1.0);
            configUI.SetPropertyControlValue(PropertyNames.tkRange, ControlInfoPropertyNames.SliderLargeChange, 0.5);
            configUI.SetPropertyControlValue(PropertyNames.tkRange, ControlInfoPropertyNames.UpDownIncrement, 1.0);
            configUI.SetPropertyControlValue(PropertyNames.tkRange, ControlInfoPropertyNames.DecimalPlaces, 1);

            configUI.SetPropertyControlValue(PropertyNames.tkSampleLength, ControlInfoPropertyNames.SliderSmallChange, 1.0);
            configUI.SetPropertyControlValue(PropertyNames.tkSampleLength, ControlInfoPropertyNames.SliderLargeChange, 0.5);
            configUI.SetPropertyControlValue(PropertyNames.tkSampleLength, ControlInfoPropertyNames.UpDownIncrement, 1.0);
            configUI.SetPropertyControlValue(PropertyNames.tkSampleLength, ControlInfoPropertyNames.DecimalPlaces, 1);

            configUI.SetPropertyControlType(PropertyNames.tkShadowMode, PropertyControlType.RadioButton);
            PropertyControlInfo tkShadowModeControl = configUI.FindControlForPropertyName(PropertyNames.tkShadowMode);

            // The two checkboxes get an empty display name, and their visible text is set later
            // through Description in each language branch.
            configUI.SetPropertyControlValue(PropertyNames.tkBothSides, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.tkaa, ControlInfoPropertyNames.DisplayName, string.Empty);

            configUI.SetPropertyControlType(PropertyNames.tkMethod, PropertyControlType.RadioButton);
            PropertyControlInfo tkModeControl = configUI.FindControlForPropertyName(PropertyNames.tkMethod);

            // The three branches set the same properties in the same order, so a new setting needs
            // a label in every branch.
            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.tkRange, ControlInfoPropertyNames.DisplayName, "Couverture");
                configUI.SetPropertyControlValue(PropertyNames.tkSampleLength, ControlInfoPropertyNames.DisplayName, "% longueur d'échantillon");
                configUI.SetPropertyControlValue(PropertyNames.tkSoftness, ControlInfoPropertyNames.DisplayName, "Adoucissement");
                configUI.SetPropertyControlValue(PropertyNames.tkPhases, ControlInfoPropertyNames.DisplayName, "Distortion / Nombre de phases");
                configUI.SetPropertyControlValue(PropertyNames.tkRessed, ControlInfoPropertyNames.DisplayName, "Reseed");
                configUI.SetPropertyControlValue(PropertyNames.tkShadowMode, ControlInfoPropertyNames.DisplayName, "Ombre");
                tkShadowModeControl.SetValueDisplayName(tkShadowModeOptions.tkShadowModeOption1, "Aucune");
                tkShadowModeControl.SetValueDisplayName(tkShadowModeOptions.tkShadowModeOption2, "Noire");
                tkShadowModeControl.SetValueDisplayName(tkShadowModeOptions.tkShadowModeOption3, "Blanche");
                tkShadowModeControl.SetValueDisplayName(tkShadowModeOptions.tkShadowModeOption4, "Blanche + Noire");
                tkShadowModeControl.SetValueDisplayName(tkShadowModeOptions.tkShadowModeOption5, "Noire + Blanche");
                configUI.SetPropertyControlValue(PropertyNames.tkShadowLength, ControlInfoPropertyNames.DisplayName, "Longueur de l'ombre");
                configUI.SetPropertyControlValue(PropertyNames.tkBothSides, ControlInfoPropertyNames.Description, "Double sens");
                configUI.SetPropertyControlValue(PropertyNames.tkMethod, ControlInfoPropertyNames.DisplayName, "Méthode");
                tkModeControl.SetValueDisplayName(tkMethodOptions.tkMethodOption1, "Courbe Sinus");
                tkModeControl.SetValueDisplayName(tkMethodOptions.tkMethodOption2, "Totalement aléatoire");
                configUI.SetPropertyControlValue(PropertyNames.tkaa, ControlInfoPropertyNames.Description, "Qualité");
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.tkRange, ControlInfoPropertyNames.DisplayName, "Покрытие");
                configUI.SetPropertyControlValue(PropertyNames.tkSampleLength, ControlInfoPropertyNames.DisplayName, "Размер узора, %");
                configUI.SetPropertyControlValue(PropertyNames.tkSoftness, ControlInfoPropertyNames.DisplayName, "Сглаженность");
                configUI.SetPropertyControlValue(PropertyNames.tkPhases, ControlInfoPropertyNames.DisplayName, "Искажение / Количество фаз");
                configUI.SetPropertyControlValue(PropertyNames.tkRessed, ControlInfoPropertyNames.DisplayName, "Фактор случайности");
                configUI.SetPropertyControlValue(PropertyNames.tkShadowMode, ControlInfoPropertyNames.DisplayName, "Растушевка");
                tkShadowModeControl.SetValueDisplayName(tkShadowModeOptions.tkShadowModeOption1, "Нет");
                tkShadowModeControl.SetValueDisplayName(tkShadowModeOptions.tkShadowModeOption2, "Черная");
                tkShadowModeControl.SetValueDisplayName(tkShadowModeOptions.tkShadowModeOption3, "Белая");
                tkShadowModeControl.SetValueDisplayName(tkShadowModeOptions.tkShadowModeOption4, "Белая+черная");
                tkShadowModeControl.SetValueDisplayName(tkShadowModeOptions.tkShadowModeOption5, "Черная+белая");
                configUI.SetPropertyControlValue(PropertyNames.tkShadowLength, ControlInfoPropertyNames.DisplayName, "Глубина растушевки");
                configUI.SetPropertyControlValue(PropertyNames.tkBothSides, ControlInfoPropertyNames.Description, "С обоих сторон");
                configUI.SetPropertyControlValue(PropertyNames.tkMethod, ControlInfoPropertyNames.DisplayName, "Метод");
                tkModeControl.SetValueDisplayName(tkMethodOptions.tkMethodOption1, "Синусоидальный");
                tkModeControl.SetValueDisplayName(tkMethodOptions.tkMethodOption2, "Случайный");
                configUI.SetPropertyControlValue(PropertyNames.tkaa, ControlInfoPropertyNames.Description, "Качество");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.tkRange, ControlInfoPropertyNames.DisplayName, "Range");
                configUI.SetPropertyControlValue(PropertyNames.tkSampleLength, ControlInfoPropertyNames.DisplayName, "% Sample length");
                configUI.SetPropertyControlValue(PropertyNames.tkSoftness, ControlInfoPropertyNames.DisplayName, "Softness");
                configUI.SetPropertyControlValue(PropertyNames.tkPhases, ControlInfoPropertyNames.DisplayName, "Distortion / Number of phases");
                configUI.SetPropertyControlValue(PropertyNames.tkRessed, ControlInfoPropertyNames.DisplayName, "Reseed");
                configUI.SetPropertyControlValue(PropertyNames.tkShadowMode, ControlInfoPropertyNames.DisplayName, "Shadow");
                tkShadowModeControl.SetValueDisplayName(tkShadowModeOptions.tkShadowModeOption1, "None");
                tkShadowModeControl.SetValueDisplayName(tkShadowModeOptions.tkShadowModeOption2, "Black");
                tkShadowModeControl.SetValueDisplayName(tkShadowModeOptions.tkShadowModeOption3, "White");
                tkShadowModeControl.SetValueDisplayName(tkShadowModeOptions.tkShadowModeOption4, "White+Black");
                tkShadowModeControl.SetValueDisplayName(tkShadowModeOptions.tkShadowModeOption5, "Black+White");
                configUI.SetPropertyControlValue(PropertyNames.tkShadowLength, ControlInfoPropertyNames.DisplayName, "Shadow length");
                configUI.SetPropertyControlValue(PropertyNames.tkBothSides, ControlInfoPropertyNames.Description, "Both sides");
                configUI.SetPropertyControlValue(PropertyNames.tkMethod, ControlInfoPropertyNames.DisplayName, "Method");
                tkModeControl.SetValueDisplayName(tkMethodOptions.tkMethodOption1, "Sinus curve");
                tkModeControl.SetValueDisplayName(tkMethodOptions.tkMethodOption2, "Full random");
                configUI.SetPropertyControlValue(PropertyNames.tkaa, ControlInfoPropertyNames.Description, "Quality");
            }
            return configUI;
        }

				/// <summary>
				/// Setting init to false makes the next Render rebuild the noise table even when no
				/// setting changed, for example after the selection changes.
				/// </summary>
				protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            tkRange = newToken.GetProperty<DoubleProperty>(PropertyNames.tkRange).Value;
            tkSampleLength = newToken.GetProperty<DoubleProperty>(PropertyNames.tkSampleLength).Value;
            tkSoftness = newToken.GetProperty<Int32Property>(PropertyNames.tkSoftness).Value;
            tkPhases = newToken.GetProperty<Int32Property>(PropertyNames.tkPhases).Value;
            tkRessed = newToken.GetProperty<Int32Property>(PropertyNames.tkRessed).Value;
            tkShadowMode = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.tkShadowMode).Value;
            tkShadowLength = newToken.GetProperty<Int32Property>(PropertyNames.tkShadowLength).Value;
            tkBothSides = newToken.GetProperty<BooleanProperty>(PropertyNames.tkBothSides).Value;
            tkMethod = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.tkMethod).Value;
            tkaa = newToken.GetProperty<BooleanProperty>(PropertyNames.tkaa).Value;
            init = false;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

				protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            // Add help button to effect UI
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;

            Version version = Assembly.GetExecutingAssembly().GetName().Version;

            string xVersion = " V" + version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision + "\n\n" + StaticDescription + "\n";

            // Set effect UI window title
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;

            // Add help text to effect UI
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + xVersion + "\n" + StaticCopyright;

            base.OnCustomizeConfigUIWindowProperties(props);
        }

        #region Icon, Name and Submenu Stuff

        /// <summary>
        /// The name shown in the menu and the dialog title, chosen by the same culture test as the
        /// labels.
        /// </summary>
        public static string StaticName
        {
            get
            {
                if (CICC == "French")
                {
                    return "Fondre";
                }
                else if (CICC == "Russian")
                {
                    return "Растекание";
                }
                else
                {
                    return "Melting";
                }
            }
        }

        /// <summary>
        /// Unlike the other getters, this one switches on the culture's short name, so it matches
        /// only when Name is exactly "fr" or "ru".
        /// </summary>
        public static string StaticDescription
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        {
                            return "Fondre/dégouliner depuis le haut de l'image.";
                        }
                    case "ru":
                        {
                            return "Растекание/плавление/таяние изображения сверху вниз.";
                        }
                    default:
                        {
                            return "Melting/trickle from the top of the image.";
                        }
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
        /// Loads the embedded resource "Melting.png", resolved against the namespace of this type.
        /// </summary>
        public static Image StaticIcon
        {
            get
            {
                return new Bitmap(typeof(MeltingEffectPlugin), "Melting.png");
            }
        }

        /// <summary>
        /// Places the effect in the host's Distort submenu.
        /// </summary>
        public static string SubmenuName
        {
            get
            {
                return SubmenuNames.Distort;
            }
        }

        #endregion

        /// <summary>
        /// Renders rois[startIndex] up to rois[startIndex + length - 1], one rectangle at a time.
        /// Render does the shared setup on every call.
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
        /// Shared by all threads and instances. Rand sets it to true after a rebuild.
        /// OnSetRenderInfo, or a changed setting seen in Render, sets it back to false.
        /// </summary>
        private static bool init = false;

        /// <summary>
        /// Guards the comparison of settings, the derived statics and the rebuild of the noise
        /// table.
        /// </summary>
        private static readonly object InitLock = new object();

        /// <summary>
        /// Each thread has its own generator, but Render sets it to null just before Rand, so every
        /// rebuild starts a new generator from GetSeed.
        /// </summary>
        [ThreadStatic]
        private static Random rnd;

        /// <summary>
        /// The static fields below are derived values and cached copies of the settings. Render
        /// rewrites them on every tile, and all threads read them.
        /// </summary>
        private static double SampleLength;

        private static double EffectRange;

        private static double Phases;

        private static double aSampleLength;

        private static double aEffectRange;

        private static double k1shadow;

        /// <summary>
        /// One entry per column plus two extra. After Rand each entry is a fraction of the
        /// selection height, and the largest one equals EffectRange.
        /// </summary>
        private static double[] noise;

        private static int reseed;

        /// <summary>
        /// Selection width, set again on every tile. The noise table and the column wrap are sized
        /// from it.
        /// </summary>
        private static int w;

        /// <summary>
        /// With a reseed of 0 the seed is the tick count times the managed thread id, and that
        /// product may wrap under the default unchecked arithmetic. Any other reseed value is used
        /// as it is, so the same settings and selection give the same table.
        /// </summary>
        private static int GetSeed()
        {
            int seed = 0;
            if (reseed == 0)
            {
                try
                {
                    seed = Environment.TickCount * Thread.CurrentThread.ManagedThreadId;
                }
                catch
                {
                }
            }
            else
            {
                seed = reseed;
            }
            return seed;
        }

        private static int h;

        private static int w2;

        private static int shadow;

        private static int shadowlength;

        private static int ashadowlength;

        private static int Softness;

        private static int aSoftness;

        private static int aPhases;

        private static int method;

        private static bool bothsides;

        private static bool antialiasing;

        /// <summary>
        /// Builds the noise table only when rnd is null, which Render arranges before each rebuild.
        /// It then marks init and returns a fresh random number, which Render does not use.
        /// </summary>
        private double Rand()
        {
            double noisept = 0;
            double noisemax = 0;
            double maxvalue = 0.0;
            if (rnd == null)
            {
                rnd = new Random(GetSeed());
                noise = new double[w2];
                noisept = rnd.NextDouble();
                // Random method: Phases here holds 1 - tkPhases/100, so each column picks a new
                // value with a chance of tkPhases/100. With tkPhases 30, about 30% of the columns
                // start a new step. With tkPhases 0, every column keeps the first value.
                if (method == 1)
                {
                    // random distortion, smooth if phases=0
                    for (int y = 0; y < w2; ++y)
                    {
                        if (rnd.NextDouble() > Phases)
                        {
                            noisept = rnd.NextDouble();
                        }
                        noise[y] = noisept - (int)noisept;
                    }
                }
                else
                {
                    // sin distortion
                    double a = (100 * Phases * Math.PI) / w2, aa = a;
                    double min = 0;
                    noisemax = rnd.NextDouble();
                    double noise2 = rnd.NextDouble();
                    for (int y = 0; y < w2; ++y)
                    {
                        // Draws a new amplitude and offset when the previous column was a trough.
                        // At that point the column two back was higher and the value predicted for
                        // this column, kept in min, is higher too.
                        if ((y > 0) && (noise[Math.Max(0, y - 2)] > noisept) && (noisept < min))
                        {
                            noisemax = rnd.NextDouble();
                            noise2 = rnd.NextDouble();
                        }
                        noisept = Math.Abs(noise2 * Math.Sin(aa)) + noisemax;
                        aa += a;
                        noise[y] = noisept;
                        // Predicts the next column's value with the current amplitude, for the
                        // trough test on the next pass.
                        min = Math.Abs(noise2 * Math.Sin(aa)) + noisemax;
                    }
                }
                // Smooth
                for (int y = 0; y < (w); ++y)
                {
                    double total = 0;
                    int num = 0;
                    for (int x = -Softness; x <= Softness; ++x)
                    {
                        int newPos = y + x;
                        if (newPos >= 0 && newPos < (w))
                        {
                            ++num;
                            total += noise[newPos];
                        }
                    }
                    noise[y] = total / num;
                    if (noise[y] > maxvalue)
                    {
                        maxvalue = noise[y];
                    }
                }
                // normalization
                for (int y = 0; y < ((w) + 2); ++y)
                {
                    noise[y] = EffectRange * noise[y] / maxvalue;
                }
            }
            init = true;
            noisept = rnd.NextDouble();
            return noisept;
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            // Every tile works in selection coordinates: sx and sy are its top-left corner, and w
            // and h are its size.
            Rectangle selection = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            ColorBgra su, s2, f;
            int sx = selection.Left, sy = selection.Top;
            w = selection.Right - sx;
            w2 = w + 2;
            h = selection.Bottom - sy;
            // Any change to a setting since the last tile forces the noise table to be rebuilt.
            // The values are cached first and then compared here.
            // Render threads compare, cache and rebuild under one lock, so only the first tile
            // of a render builds the shared table and no tile reads it half filled.
            lock (InitLock)
            {
                if (aEffectRange != tkRange) { init = false; }
                if (aSampleLength != tkSampleLength) { init = false; }
                if (aSoftness != tkSoftness) { init = false; }
                if (aPhases != tkPhases) { init = false; }
                if (reseed != tkRessed) { init = false; }
                if (shadow != tkShadowMode) { init = false; }
                if (ashadowlength != tkShadowLength) { init = false; }
                if (bothsides != tkBothSides) { init = false; }
                if (method != tkMethod) { init = false; }
                if (antialiasing != tkaa) { init = false; }
                aEffectRange = tkRange;
                aSampleLength = tkSampleLength;
                aSoftness = tkSoftness;
                aPhases = tkPhases;
                reseed = tkRessed;
                shadow = tkShadowMode;
                ashadowlength = tkShadowLength;
                bothsides = tkBothSides;
                method = tkMethod;
                antialiasing = tkaa;
                // Percentages become fractions here, so tkRange 30 gives 0.3 of the selection
                // height.
                EffectRange = tkRange / 100.0;
                SampleLength = tkSampleLength / 100.0;
                // Keeps the smoothing radius below the width. For example, 500 on a width of 200
                // gives 100.
                Softness = tkSoftness % w;
                Phases = tkPhases / 100.0;
                shadowlength = tkShadowLength;
                // For the random method, this turns the percentage into the chance that a column
                // keeps its value, which is what Rand tests against.
                if (method != 0) { Phases = 1 - Phases; }
                // Shadow strength per row. A length of 30 gives about 8.53 per row, so the shadow
                // fades from 256 at the edge to 0 thirty rows above it.
                k1shadow = 256.0 / shadowlength;
                if (!init)
                {
                    rnd = null;
                    Rand();
                }
            }
            // The last index is w+1, capped at w, so the modulo below wraps columns over entries 0
            // to w-1.
            int maxnoise = noise.GetUpperBound(0);
            if (maxnoise > w) { maxnoise = w; }
            // These persist across pixels within this tile. lasty holds the previous pixel's edge
            // row for shadow modes 3 and 4.
            double lasty = 0.0;
            bool lastshadowdir = false;
            for (int y = rect.Top; y < rect.Bottom; ++y)
            {
                // Gives the first blend of each row a real previous pixel.
                su = src[rect.Left, y];
                s2 = su;
                if (IsCancelRequested) return;
                for (int x = rect.Left; x < rect.Right; ++x)
                {
                    if (antialiasing)
                    {
                        // At this point su still holds the previous pixel's final output, which
                        // becomes s2 for the blend.
                        s2 = su;
                    }
                    double localNoise = noise[(x - sx) % maxnoise];
                    // Edge row of this column. For example, h 200 and a noise value of 0.3 put the
                    // edge 60 rows below the selection's top.
                    double miny = sy + Math.Floor(localNoise * h);
                    su = src.GetBilinearSampleWrapped(x, y);
                    if (y < miny)
                    {
                        // Rows above the edge are stretched from the source. The row, counted from
                        // the selection's top, is divided by the column's drift fraction and then
                        // scaled by the sample length. A result outside the selection falls back
                        // to the unchanged row.
                        double ssy = (y - sy) / localNoise;
                        // With a noise value of 0.3 and SampleLength 0.5, row 30 maps to ssy 100
                        // and ny 50. When SampleLength equals the noise value, each row maps to
                        // itself.
                        double ny = sy + ssy * SampleLength;
                        if ((ny >= sy + h) || (ny < sy)) { ny = y; }
                        su = src.GetBilinearSampleWrapped(x, (float)ny);
                    }
                    else
                    {
                        if ((bothsides) && (h != localNoise))
                        {
                            // With both sides on, rows at and below the edge are remapped against
                            // the height left below the edge. Roughly, with h 200, an edge 60 rows
                            // down and row 100, the sample comes from about row 70.
                            double ssy = (y - sy - SampleLength) / (h - SampleLength);
                            double ny = sy + SampleLength + ssy * (h - miny + sy);
                            if ((ny >= sy + h) || (ny < sy)) { ny = y; }
                            su = src.GetBilinearSampleWrapped(x, (float)ny);
                        }
                    }
                    // The shadow band covers the shadowlength rows above the edge and the edge row
                    // itself.
                    if ((shadow > 0) && (y >= (miny - shadowlength)) && (y <= miny))
                    {
                        if (shadow == 1) { lastshadowdir = false; }
                        if (shadow == 2) { lastshadowdir = true; }
                        // In modes 3 and 4 the direction changes only when the edge row differs
                        // from the previous pixel's edge. Otherwise the last direction carries
                        // over.
                        if ((shadow > 2) && (miny != lasty))
                        {
                            lastshadowdir = (miny > lasty);
                            if (shadow == 4)
                            {
                                lastshadowdir = !lastshadowdir;
                            }
                        }
                        // At the edge the full 256 is applied. For example, 15 rows above the edge
                        // with a length of 30 gives 256 - 15·8.53 ≈ 128.
                        double shadoweffe = (256 - ((miny - y) * k1shadow));
                        int value2calc;
                        // True adds the amount and clamps at 255, which lightens. False subtracts
                        // it and clamps at 0, which darkens. Alpha is left unchanged.
                        if (lastshadowdir)
                        {
                            value2calc = (int)(shadoweffe + su.R);
                            if (value2calc > 255) { value2calc = 255; }
                            su.R = (byte)(value2calc);
                            value2calc = (int)(shadoweffe + su.G);
                            if (value2calc > 255) { value2calc = 255; }
                            su.G = (byte)(value2calc);
                            value2calc = (int)(shadoweffe + su.B);
                            if (value2calc > 255) { value2calc = 255; }
                            su.B = (byte)(value2calc);
                        }
                        else
                        {
                            value2calc = (int)(su.R - shadoweffe);
                            if (value2calc < 0) { value2calc = 0; }
                            su.R = (byte)(value2calc);
                            value2calc = (int)(su.G - shadoweffe);
                            if (value2calc < 0) { value2calc = 0; }
                            su.G = (byte)(value2calc);
                            value2calc = (int)(su.B - shadoweffe);
                            if (value2calc < 0) { value2calc = 0; }
                            su.B = (byte)(value2calc);
                        }
                    }
                    if (antialiasing)
                    {
                        // The blend runs on rows above the edge plus the two rows just below it,
                        // or on every row when both sides are on.
                        if ((y < (miny + 2)) || (bothsides))
                        {
                            // The neighbour goes through the same edge, stretch and shadow steps
                            // as the pixel itself. The wrapped bilinear sample allows it to lie
                            // outside the tile.
                            int fx = ((x < (rect.Right)) ? (x + 1) : (int)((rect.Right) - 1));
                            localNoise = noise[(fx - sx) % maxnoise];
                            double f_miny = sy + Math.Floor(localNoise * h);
                            f = src.GetBilinearSampleWrapped(fx, y);
                            if (y < f_miny)
                            {
                                double ssy = (y - sy) / localNoise;
                                double ny = sy + ssy * SampleLength;
                                if ((ny >= sy + h) || (ny < sy)) { ny = y; }
                                f = src.GetBilinearSampleWrapped(fx, (float)ny);
                            }
                            else
                            {
                                if ((bothsides) && (h != localNoise))
                                {
                                    double ssy = (y - sy - SampleLength) / (h - SampleLength);
                                    double ny = sy + SampleLength + ssy * (h - f_miny + sy);
                                    if ((ny >= sy + h) || (ny < sy)) { ny = y; }
                                    f = src.GetBilinearSampleWrapped(fx, (float)ny);
                                }
                            }
                            if ((shadow > 0) && (y >= (f_miny - shadowlength)) && (y <= f_miny))
                            {
                                // The neighbour's shadow also updates lastshadowdir, and later
                                // pixels in this tile see that change.
                                if (shadow == 1) { lastshadowdir = false; }
                                if (shadow == 2) { lastshadowdir = true; }
                                if ((shadow > 2) && (f_miny != lasty))
                                {
                                    lastshadowdir = (f_miny > lasty);
                                    if (shadow == 4) { lastshadowdir = !lastshadowdir; }
                                }
                                double shadoweffe = (256 - ((f_miny - y) * k1shadow));
                                int value2calc;
                                if (lastshadowdir)
                                {
                                    value2calc = (int)(shadoweffe + f.R);
                                    if (value2calc > 255)
                                    {
                                        value2calc = 255;
                                    }
                                    f.R = (byte)(value2calc);
                                    value2calc = (int)(shadoweffe + f.G);
                                    if (value2calc > 255)
                                    {
                                        value2calc = 255;
                                    }
                                    f.G = (byte)(value2calc);
                                    value2calc = (int)(shadoweffe + f.B);
                                    if (value2calc > 255)
                                    {
                                        value2calc = 255;
                                    }
                                    f.B = (byte)(value2calc);
                                }
                                else
                                {
                                    value2calc = (int)(f.R - shadoweffe);
                                    if (value2calc < 0)
                                    {
                                        value2calc = 0;
                                    }
                                    f.R = (byte)(value2calc);
                                    value2calc = (int)(f.G - shadoweffe);
                                    if (value2calc < 0)
                                    {
                                        value2calc = 0;
                                    }
                                    f.G = (byte)(value2calc);
                                    value2calc = (int)(f.B - shadoweffe);
                                    if (value2calc < 0)
                                    {
                                        value2calc = 0;
                                    }
                                    f.B = (byte)(value2calc);
                                }
                            }
                            // The result is half the pixel plus a quarter each of the previous
                            // output and the right neighbour. For example, with R values 100, 200
                            // and 50 the result is 0.5·(150 + 50) = 100.
                            su.R = (byte)(0.5 * (((s2.R + f.R) * 0.5) + su.R));
                            su.G = (byte)(0.5 * (((s2.G + f.G) * 0.5) + su.G));
                            su.B = (byte)(0.5 * (((s2.B + f.B) * 0.5) + su.B));
                        }
                    }
                    dst[x, y] = su;
                    // Stored so the next pixel's shadow direction can compare edges.
                    lasty = miny;
                }
            }
        }

    }
}
