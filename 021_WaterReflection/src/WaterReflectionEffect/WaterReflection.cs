/*
 * Paints a rippled, mirrored copy of the image below a shore line as a distort effect, together
 * with the plugin's support metadata. The host builds the property collection and its localized
 * dialog. OnSetRenderInfo then copies the chosen values into private fields before OnRender is
 * handed rectangles, and RenderRI reads only those fields and its own locals. For each pixel below
 * the shore, RenderRI mirrors the row about the shore, offsets it with sine waves whose size grows
 * with depth, averages a blur square of such samples and can fade alpha with depth. Pixels at or
 * above the shore are copied unchanged unless full-height distortion is on.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using WaterReflection.Properties;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System.Drawing;
using System.Reflection;

namespace WaterReflectionEffect
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author
        {
            get
            {
                return "MelraRio";
            }
        }

        public string Copyright
        {
            get
            {
                // Takes the first AssemblyCopyrightAttribute on this assembly, so the attribute
                // must be present or the [0] index throws.
                return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                return ((AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            }
        }

        public Version Version
        {
            get
            {
                return GetType().Assembly.GetName().Version;
            }
        }

        public Uri WebsiteUri
        {
            get
            {
                return new Uri("http://forums.getpaint.net/index.php?showtopic=2482");
            }
        }
        /// <summary>
        /// Matches only the neutral culture names "fr" and "ru" exactly; a specific culture such as
        /// "fr-CA" falls through to the English list.
        /// </summary>
        public string plugin_browser_Keywords
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "distortion|déformation|reflet|reflexion|eau|vague|miroir";
                    case "ru":
                        return "ru|Отражение в воде|distortion|reflection|water|wave|ripple|mirror";
                    default:
                        return "distortion|reflection|water|wave|ripple|mirror";
                }
            }
        }
        /// <summary>
        /// Uses the same culture test as the keywords; the "ru" branch returns the same English
        /// text as the default.
        /// </summary>
        public string plugin_browser_Description
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Crée un reflet de miroir sur l'eau, avec des vagues et remous.";
                    case "ru":
                        return "Create a reflection like water mirror with waves ripples.";
                    default:
                        return "Create a reflection like water mirror with waves ripples.";
                }
            }
        }
    }
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Water Reflection")]
    public sealed class WaterReflectionFx : PropertyBasedEffect
    {
        #region UICode
        /// <summary>
        /// Compares CICC, the culture's English name, so only cultures whose English name is
        /// exactly "French" or "Russian" get a translation; a specific culture's English name
        /// carries the region in parentheses and falls back to English.
        /// </summary>
        public static string StaticName
        {
            get
            {
                if (CICC == "French")
                {
                    return "Réflexion liquide";
                }
                else if (CICC == "Russian")
                {
                    return "Отражение в воде";
                }
                return "Water Reflection";
            }
        }
        public static System.Drawing.Bitmap StaticImage
        {
            get
            {
                return WaterReflection.Resource.WaterReflection;
            }
        }
        /// <summary>
        /// Unlike StaticName, this tests CurrentUICulture.Name on every call instead of the cached
        /// CICC.
        /// </summary>
        public static string StaticDescription
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Crée un reflet de miroir sur l'eau, avec des vagues et remous.";
                    case "ru":
                        return "Create a reflection like water mirror with waves ripples.";
                    default:
                        return "Create a reflection like water mirror with waves ripples.";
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
                return "Copyright ©2017 by MelraRio\nAll rights reserved.";
            }
        }
        /// <summary>
        /// Places the effect in the host's Distort submenu.
        /// </summary>
        public static string StaticSubMenuName
        {
            get
            {
                return SubmenuNames.Distort;
            }
        }
        /// <summary>
        /// Set once, when the class is first used, so a later change of UI culture does not alter
        /// StaticName, StaticCopyright or the dialog labels, while StaticDescription and the
        /// support-info strings read the culture again each time.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;
        #endregion
        /// <summary>
        /// Registers the effect as configurable, so the host shows the dialog built by
        /// OnCreateConfigUI before rendering.
        /// </summary>
        public WaterReflectionFx()
                    : base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
        {
        }
        /// <summary>
        /// Render settings are copied from the token in OnSetRenderInfo and only read in RenderRI;
        /// this one is the shore height as a percent of the surface height.
        /// </summary>
        double iDistance;
        /// <summary>
        /// Divides the surface height to give Distortion; its 0.01 minimum keeps that division
        /// finite.
        /// </summary>
        double iScale;
        /// <summary>
        /// Percent that sets where the Formula alpha fade ends, after division by 50 into
        /// SampleFirst.
        /// </summary>
        double iDuration;
        /// <summary>
        /// Radius in pixels of the square averaged around each output pixel; 0 takes a single
        /// sample.
        /// </summary>
        int iBlur;
        /// <summary>
        /// Start angle in degrees, turned into radians in RenderRI.
        /// </summary>
        double iAngle;
        /// <summary>
        /// Shifts the horizontal wave phase through WindXe and, when nonzero, makes the vertical
        /// offset change from row to row.
        /// </summary>
        double iWindX;
        /// <summary>
        /// Added to 2 to give the horizontal wave amplitude in pixels.
        /// </summary>
        double iDistortX;
        /// <summary>
        /// Turns on the alpha fade with depth.
        /// </summary>
        bool iFormula;
        /// <summary>
        /// Distorts rows at and above the shore as well.
        /// </summary>
        bool iFullH;
        /// <summary>
        /// Finds the shore per column from transparency instead of from iDistance.
        /// </summary>
        bool iAlpha;
        /// <summary>
        /// Keys shared by the property collection, the dialog settings and OnSetRenderInfo.
        /// </summary>
        public enum PropertyNames
        {
            Distance,
            Scale,
            Duration,
            Blur,
            Angle,
            WindX,
            DistortX,
            FullH,
            Formula,
            Alpha
        }
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            // Each numeric entry gives default, minimum and maximum; these bounds keep Scale and
            // Duration above 0 for RenderRI.
            List<Property> props = new List<Property>();
            props.Add(new DoubleProperty(PropertyNames.Distance, 50, 0, 100));
            props.Add(new DoubleProperty(PropertyNames.Scale, 10, 0.01, 400));
            props.Add(new DoubleProperty(PropertyNames.Duration, 100, 0.01, 200));
            props.Add(new Int32Property(PropertyNames.Blur, 0, 0, 10));
            props.Add(new DoubleProperty(PropertyNames.Angle, 0, -180, 180));
            props.Add(new DoubleProperty(PropertyNames.WindX, 0, -100, 100));
            props.Add(new DoubleProperty(PropertyNames.DistortX, 0, -100, 100));
            // Formula carries the "Options" heading while FullH and Alpha get empty display names,
            // so the three checkboxes read as one labelled group.
            props.Add(new BooleanProperty(PropertyNames.Formula, false));
            props.Add(new BooleanProperty(PropertyNames.FullH, false));
            props.Add(new BooleanProperty(PropertyNames.Alpha, false));
            return new PropertyCollection(props);
        }
        /// <summary>
        /// Labels each control in French, Russian or English according to CICC; the label text
        /// repeats the ranges and defaults from OnCreatePropertyCollection, so both must change
        /// together.
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);
            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.Distance, ControlInfoPropertyNames.DisplayName, "Distance (0-100%,dft:50%)");
                configUI.SetPropertyControlValue(PropertyNames.Scale, ControlInfoPropertyNames.DisplayName, "Fréquence des vagues (0.01-400,dft:10)");
                configUI.SetPropertyControlValue(PropertyNames.Duration, ControlInfoPropertyNames.DisplayName, "Durée (0.01-200%,dft:100%)");
                configUI.SetPropertyControlValue(PropertyNames.Blur, ControlInfoPropertyNames.DisplayName, "Niveau de flou (0-10,dft:0)");
                configUI.SetPropertyControlValue(PropertyNames.Angle, ControlInfoPropertyNames.DisplayName, "Angle de départ (-180-180,dft:0)");
                configUI.SetPropertyControlValue(PropertyNames.WindX, ControlInfoPropertyNames.DisplayName, "Vent (-100-100,dft:0)");
                configUI.SetPropertyControlValue(PropertyNames.DistortX, ControlInfoPropertyNames.DisplayName, "Déformation (-100-100,dft:0)");

                // For checkboxes, Description is the text beside the box and DisplayName the
                // heading above it.
                configUI.SetPropertyControlValue(PropertyNames.Formula, ControlInfoPropertyNames.DisplayName, "Options");
                configUI.SetPropertyControlValue(PropertyNames.Formula, ControlInfoPropertyNames.Description, "Eau transparente");
                configUI.SetPropertyControlValue(PropertyNames.FullH, ControlInfoPropertyNames.Description, "Déformer sur toute la haute d'image");
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.Description, "Utiliser la transparence comme rivage");
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.Distance, ControlInfoPropertyNames.DisplayName, "Расстояние (0-100%,по умолч.: 50%)");
                configUI.SetPropertyControlValue(PropertyNames.Scale, ControlInfoPropertyNames.DisplayName, "Частота волн (0.01-400,по умолч.: 10)");
                configUI.SetPropertyControlValue(PropertyNames.Duration, ControlInfoPropertyNames.DisplayName, "Длительность (0.01-200%,по умолч.: 100%)");
                configUI.SetPropertyControlValue(PropertyNames.Blur, ControlInfoPropertyNames.DisplayName, "Уровень размытия (0-10,по умолч.: 0)");
                configUI.SetPropertyControlValue(PropertyNames.Angle, ControlInfoPropertyNames.DisplayName, "Начальный угол (-180-180,по умолч.: 0)");
                configUI.SetPropertyControlValue(PropertyNames.WindX, ControlInfoPropertyNames.DisplayName, "Ветер (-100-100,по умолч.: 0)");
                configUI.SetPropertyControlValue(PropertyNames.DistortX, ControlInfoPropertyNames.DisplayName, "Изгиб (-100-100,по умолч.: 0)");

                configUI.SetPropertyControlValue(PropertyNames.Formula, ControlInfoPropertyNames.DisplayName, "Параметры");
                configUI.SetPropertyControlValue(PropertyNames.Formula, ControlInfoPropertyNames.Description, "Прозрачная вода");
                configUI.SetPropertyControlValue(PropertyNames.FullH, ControlInfoPropertyNames.Description, "Искажение по всей высоте");
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.Description, "Использовать прозрачность как берег");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.Distance, ControlInfoPropertyNames.DisplayName, "Distance (0-100%,dft:50%)");
                configUI.SetPropertyControlValue(PropertyNames.Scale, ControlInfoPropertyNames.DisplayName, "Waves period (0.01-400,dft:10)");
                configUI.SetPropertyControlValue(PropertyNames.Duration, ControlInfoPropertyNames.DisplayName, "Duration (0.01-200%,dft:100%)");
                configUI.SetPropertyControlValue(PropertyNames.Blur, ControlInfoPropertyNames.DisplayName, "Blur level (0-10,dft:0)");
                configUI.SetPropertyControlValue(PropertyNames.Angle, ControlInfoPropertyNames.DisplayName, "Start angle (-180-180,dft:0)");
                configUI.SetPropertyControlValue(PropertyNames.WindX, ControlInfoPropertyNames.DisplayName, "Wind (-100-100,dft:0)");
                configUI.SetPropertyControlValue(PropertyNames.DistortX, ControlInfoPropertyNames.DisplayName, "Distort (-100-100,dft:0)");

                configUI.SetPropertyControlValue(PropertyNames.Formula, ControlInfoPropertyNames.DisplayName, "Options");
                configUI.SetPropertyControlValue(PropertyNames.Formula, ControlInfoPropertyNames.Description, "Transparent water");
                configUI.SetPropertyControlValue(PropertyNames.FullH, ControlInfoPropertyNames.Description, "Distort full height");
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.Description, "Use transparency as shore");
            }
            // Slider and spin steps are set after the language branch, so every language shares
            // them.
            configUI.SetPropertyControlValue(PropertyNames.Distance, ControlInfoPropertyNames.UpDownIncrement, 5.0);
            configUI.SetPropertyControlValue(PropertyNames.Distance, ControlInfoPropertyNames.SliderSmallChange, 1.0);
            configUI.SetPropertyControlValue(PropertyNames.Distance, ControlInfoPropertyNames.SliderLargeChange, 1.0);

            // An exponential slider gives usable resolution at the low end of the 0.01 to 400
            // range.
            configUI.SetPropertyControlValue(PropertyNames.Scale, ControlInfoPropertyNames.UseExponentialScale, true);

            configUI.SetPropertyControlValue(PropertyNames.Duration, ControlInfoPropertyNames.UpDownIncrement, 5.0);
            configUI.SetPropertyControlValue(PropertyNames.Duration, ControlInfoPropertyNames.SliderSmallChange, 1.0);
            configUI.SetPropertyControlValue(PropertyNames.Duration, ControlInfoPropertyNames.SliderLargeChange, 1.0);

            configUI.SetPropertyControlValue(PropertyNames.Blur, ControlInfoPropertyNames.UpDownIncrement, 2);
            configUI.SetPropertyControlValue(PropertyNames.Blur, ControlInfoPropertyNames.SliderSmallChange, 1);
            configUI.SetPropertyControlValue(PropertyNames.Blur, ControlInfoPropertyNames.SliderLargeChange, 1);

            // Shows the angle as a dial rather than a slider.
            configUI.SetPropertyControlType(PropertyNames.Angle, PropertyControlType.AngleChooser);

            configUI.SetPropertyControlValue(PropertyNames.WindX, ControlInfoPropertyNames.UpDownIncrement, 5.0);
            configUI.SetPropertyControlValue(PropertyNames.WindX, ControlInfoPropertyNames.SliderSmallChange, 1.0);
            configUI.SetPropertyControlValue(PropertyNames.WindX, ControlInfoPropertyNames.SliderLargeChange, 1.0);

            configUI.SetPropertyControlValue(PropertyNames.DistortX, ControlInfoPropertyNames.UpDownIncrement, 5.0);
            configUI.SetPropertyControlValue(PropertyNames.DistortX, ControlInfoPropertyNames.SliderSmallChange, 1.0);
            configUI.SetPropertyControlValue(PropertyNames.DistortX, ControlInfoPropertyNames.SliderLargeChange, 1.0);

            configUI.SetPropertyControlValue(PropertyNames.FullH, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, string.Empty);
            return configUI;
        }
        /// <summary>
        /// Copies each token value into a field so RenderRI reads plain fields, then calls the base
        /// after all fields are set.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken,RenderArgs dstArgs, RenderArgs srcArgs)
        {
            iDistance = newToken.GetProperty<DoubleProperty>(PropertyNames.Distance).Value;
            iScale = newToken.GetProperty<DoubleProperty>(PropertyNames.Scale).Value;
            iDuration = newToken.GetProperty<DoubleProperty>(PropertyNames.Duration).Value;
            iBlur = newToken.GetProperty<Int32Property>(PropertyNames.Blur).Value;
            iAngle = newToken.GetProperty<DoubleProperty>(PropertyNames.Angle).Value;
            iWindX = newToken.GetProperty<DoubleProperty>(PropertyNames.WindX).Value;
            iDistortX = newToken.GetProperty<DoubleProperty>(PropertyNames.DistortX).Value;
            iFormula = newToken.GetProperty<BooleanProperty>(PropertyNames.Formula).Value;
            iFullH = newToken.GetProperty<BooleanProperty>(PropertyNames.FullH).Value;
            iAlpha = newToken.GetProperty<BooleanProperty>(PropertyNames.Alpha).Value;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }
        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string ver = " V" + v.Major + "." + v.Minor + "." + v.Build + "." + v.Revision;
            ver += "\n\n" + StaticDescription + "\n";
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + ver + "\n" + StaticCopyright;
            base.OnCustomizeConfigUIWindowProperties(props);
        }
        /// <summary>
        /// Renders rois[startIndex] through rois[startIndex + length - 1] in turn; RenderRI writes
        /// only pixels inside the rectangle it is given.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                var rect = rois[i];
                RenderRI(DstArgs.Surface, SrcArgs.Surface, rect);
            }
        }
        private void RenderRI(Surface dst, Surface src, Rectangle rect)//main
        {
            var selectionMask = EnvironmentParameters.GetSelection(src.Bounds);
            // Bounds of the selection; its Top stops the shore scan, and its Bottom and Right are
            // the wrap and flip limits for sample positions.
            var selectionRegion = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt(); // selection size
            var envParPrimCol = EnvironmentParameters.PrimaryColor;
            ColorBgra sampleColor = envParPrimCol;
            // Degrees to radians, π/180 times the angle, so 90 gives about 1.5708.
            double iAngleRad = 0.017453292519943295 * iAngle;
            // Factor in 2 × shore − row, which mirrors a row about the shore: with the shore at
            // 300, row 330 samples row 270.
            double WavesPeriod = 2.0;
            // Horizontal wave amplitude in pixels: 2 by default and -98 to 102 over the DistortX
            // range, a negative value inverting the wave.
            double DistortWidth = 2.0 + iDistortX;
            // Ends the Formula fade at row SampleFirst × shore; Duration 100 gives 2, so the fade
            // reaches 0 at twice the shore row.
            double SampleFirst = iDuration / 50.0;
            int SurfaceHeight = dst.Height;
            int SurfaceWidth = dst.Width;
            // Horizontal phase offset: width 800 gives 400 at Wind 0, 800 at Wind -50 and -400 at
            // Wind 100.
            double WindXe = SurfaceWidth * (50.0 - iWindX) / 100.0; // campo de distorção em efeito
            // Shore row used when Alpha is off: height 600 at Distance 50 gives 300.
            double WaterLevel = SurfaceHeight * iDistance / 100.0;
            double NoWaterProbe = 0;
            // Wave size per shore height of depth: height 600 at Scale 10 gives 60.
            double Distortion = SurfaceHeight / iScale;
            for (int y = rect.Top; y < rect.Bottom; ++y) // TOP TO BOTTOM / de cima para baixo
            {
                // Checked once per row; a cancelled render leaves the remaining rows of this
                // rectangle unwritten.
                if (IsCancelRequested) return;
                // Vertical blur window clamped to the surface, ICy being the lower bound and
                // ICy_min the upper; columns are not clamped here, and positions outside the
                // surface are handled by the clamped sampler.
                int ICy = y - iBlur;
                int ICy_min = y + iBlur;
                if (ICy < 0) ICy = 0;
                if (ICy_min >= SurfaceHeight) ICy_min = SurfaceHeight - 1;

                for (int x = rect.Left; x < rect.Right; ++x) //LEFT TO RIGHT / da esquerda pra direita
                {

                    // Scanning up from this row, the shore is the first row at or above the
                    // selection top or holding a non-transparent pixel in this column. An opaque
                    // pixel is its own shore, so it stays unchanged unless FullH is set. A scan
                    // that reaches row 1 without a hit leaves the shore at 0, and each pixel may
                    // cost up to y reads.
                    if (iAlpha) // disable/enable mask
                    {
                        NoWaterProbe = 0;
                        for (int Probe = y;Probe > 0;--Probe)
                        {
                            if (Probe <= selectionRegion.Top || src[x,Probe].A != 0)
                            {
                                NoWaterProbe = Probe;
                                break;
                            }
                        }
                    }
                    else
                    {
                        NoWaterProbe = WaterLevel;
                    }
                    // Depths below are measured in shore heights. A shore on row 0 (Distance 0, or a
                    // column transparent to the top) measures them in rows instead of dividing by 0.
                    double ShoreScale = NoWaterProbe > 0 ? NoWaterProbe : 1;
                        
                    // Rows strictly below the shore are water; the shore row and everything above
                    // it are copied unless FullH distorts them too.
                    if(iFullH || y > NoWaterProbe)
                    {
                        int ICx = x - iBlur;
                        int ICx_min = x + iBlur;
                        // Counts samples: 2 × Blur + 1 rows by 2 × Blur + 1 columns, with fewer
                        // rows near the top and bottom edges, so Blur 1 gives 9, or 6 on row 0.
                        int AverageComponents = 0;
                        int BlueTotal = 0;
                        int GreenTotal = 0;
                        int RedTotal = 0;
                        int AlphaTotal = 0;
                        for (int Iy = ICy; Iy <= ICy_min; ++Iy)
                        {
                            double WaveDist1 = 0;
                            // Depth below the shore in shore heights, times Distortion: Distortion
                            // 60, shore 300 and row 330 give 6; rows above the shore, reached only
                            // with FullH, give negative values.
                            WaveDist1 = Distortion * (Iy - NoWaterProbe) / ShoreScale;
                            if (WaveDist1 == 0) WaveDist1 = 0.00001; // div by zero patch as a global variabos are used for distortion.
                            for (int Ix = ICx; Ix <= ICx_min; ++Ix)
                            {
                                float WaveDist2 = 0;
                                float WaveDist3 = 0;
                                float Dist2Width = 0;
                                float WaterReflectionX = 0;
                                // Horizontal offset of up to ±DistortWidth pixels; dividing by
                                // WaveDist1 makes the ripple tighter near the shore, where
                                // WaveDist1 is small, and wider further down.
                                WaveDist2 = (float)(DistortWidth * Math.Sin((Ix + WindXe) / WaveDist1));
                                // Adds a vertical swing of up to ±WaveDist1, so deeper rows move
                                // more; at Wind 0 the sine's argument is only the start angle, so
                                // at angle 0 WaveDist3 equals WaveDist2.
                                WaveDist3 = (float)(WaveDist2 + WaveDist1 * Math.Sin(iAngleRad + iWindX * Iy / WaveDist1));
                                // Mirrored source row shifted by the wave: shore 300, row 330 and
                                // WaveDist3 2 give 272.
                                Dist2Width = (float)(WavesPeriod * NoWaterProbe - Iy + WaveDist3); // inverted surf
                                // A single wrap into the range 0 to the selection bottom: with the
                                // shore at 50 and bottom 600, row 150 gives -50 and wraps to 550;
                                // a value still outside after one wrap is left to the sampler's
                                // clamping.
                                if (Dist2Width < 0)
                                {
                                    Dist2Width = (float)(selectionRegion.Bottom + Dist2Width);
                                }
                                if (Dist2Width >= selectionRegion.Bottom)
                                {
                                    Dist2Width = (float)(Dist2Width - selectionRegion.Bottom);
                                }
                                // Source column; if the offset pushes it below 0 or to the
                                // selection's Right or beyond, the offset is applied in the
                                // opposite direction instead.
                                WaterReflectionX = (float)(Ix + WaveDist2);
                                if (WaterReflectionX < 0)
                                {
                                    WaterReflectionX = (float)(Ix - WaveDist2);
                                }
                                if (WaterReflectionX >= selectionRegion.Right)
                                {
                                    WaterReflectionX = (float)(Ix - WaveDist2);
                                }
                                // Bilinear sampling blends neighbouring pixels at fractional
                                // coordinates and clamps positions outside the surface to its
                                // edge.
                                sampleColor = src.GetBilinearSampleClamped(WaterReflectionX, Dist2Width);
                                BlueTotal = BlueTotal + sampleColor.B;
                                GreenTotal = GreenTotal + sampleColor.G;
                                RedTotal = RedTotal + sampleColor.R;
                                AlphaTotal = AlphaTotal + sampleColor.A;
                                ++AverageComponents;
                            }
                        }
                        // Formula fades alpha linearly with depth: with SampleFirst 2 and shore
                        // 300 the factor is 1 at row 300, 0.9 at row 330, 0 at row 600 and
                        // negative beyond, which the clamp turns into 0; Duration above 100 lifts
                        // it over 1 near the shore, capped at 255.
                        double alphaMultiple = 1;
                        if (iFormula)
                        {
                            alphaMultiple = (SampleFirst*NoWaterProbe - y) / ShoreScale;
                        }
                        // Every channel is averaged over the blur samples. Alpha is then scaled by
                        // the fade factor, and every channel is clamped to 0..255.
                        dst[x, y] = ColorBgra.FromBgra(Int32Util.ClampToByte((int)((BlueTotal / AverageComponents) + 0.5)), Int32Util.ClampToByte((int)((GreenTotal / AverageComponents) + 0.5)), Int32Util.ClampToByte((int)((RedTotal / AverageComponents) + 0.5)), Int32Util.ClampToByte((int)(AlphaTotal / AverageComponents * alphaMultiple)));
                    }
                    else
                    {
                        // Dry pixels are copied from the source unchanged.
                        dst[x, y] = src[x,y];
                    }
                }
            }
        }
    }
}
