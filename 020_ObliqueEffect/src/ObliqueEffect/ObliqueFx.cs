/*
 * Implements a Paint.NET distortion effect that shears the image about its centre: each row slides
 * sideways in proportion to its distance from the middle row, each column slides up or down in
 * proportion to its distance from the middle column, and pixels pushed past an edge wrap around.
 * The host gets the three settings from OnCreatePropertyCollection and shows them through
 * OnCreateConfigUI. It then calls OnSetRenderInfo, which copies the chosen values into private
 * fields that OnRender reads for every tile. Labels and help text follow the UI culture, through
 * CICC or, for the description, the culture name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using PaintDotNet.IndirectUI;
using Oblique;
using System.Reflection;
using System.CodeDom.Compiler;
using System.Globalization;


namespace ObliqueEffect
{
    /// <summary>
    /// Points the host at PluginSupportInfo for the author, version and link shown for this plugin.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Oblique")]
    public class ObliqueFx : PropertyBasedEffect
    {
        #region Strings
        /// <summary>
        /// Compares the whole of CICC with "French" or "Russian", so a culture whose English name
        /// carries a region suffix gets the English text.
        /// </summary>
        public static string StaticName
        {
            get
            {
                if (CICC == "French")
                {
                    return "Pencher";
                }
                else if (CICC == "Russian")
                {
                    return "Наклон";
                }
                else
                {
                    return "Oblique";
                }
            }
        }
        /// <summary>
        /// Reads the culture Name on every call instead of using CICC, and matches only the exact
        /// codes "fr" and "ru"; every other name falls to default.
        /// </summary>
        public static string StaticDescription
        {
            get
            {
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Incline ou penche textes ou images, verticalement, horizontalement ou les deux.";
                    case "ru":
                        return "Incline texts or images, vertically horizontally or both.";
                    default:
                        return "Incline texts or images, vertically horizontally or both.";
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
        public static System.Drawing.Bitmap StaticImage
        {
            get
            {
                return Oblique.Resource.Icon;
            }
        }
        public static string StaticSubMenuName
        {
            get
            {
                return SubmenuNames.Distort;
            }
        }
        #endregion Strings

        /// <summary>
        /// Registers the effect under the Distort submenu; EffectFlags.Configurable makes the host
        /// open the settings dialog before rendering.
        /// </summary>
        public ObliqueFx()
            : base(ObliqueFx.StaticName, (Bitmap)ObliqueFx.StaticImage, ObliqueFx.StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        public enum PropertyNames
        {
            Step,
            Offset,
            AALevel
        }
        /// <summary>
        /// Offset is a pair with each part in [-1, 1], defaulting to (0, 0), which gives no shear.
        /// Step scales it from 0.01 to 10, defaulting to 1. AALevel runs from 0 to 5, and 0 selects
        /// the single-sample path in OnRender.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<PaintDotNet.PropertySystem.Property> list = new List<PaintDotNet.PropertySystem.Property>();
            list.Add(new PaintDotNet.PropertySystem.DoubleVectorProperty(PropertyNames.Offset, Pair.Create<double, double>(0.0, 0.0), Pair.Create<double, double>(-1.0, -1.0), Pair.Create<double, double>(1.0, 1.0)));
            list.Add(new PaintDotNet.PropertySystem.DoubleProperty(PropertyNames.Step, 1.0, 0.01, 10.0));
            list.Add(new PaintDotNet.PropertySystem.Int32Property(PropertyNames.AALevel, 0, 0, 5));
            return new PropertyCollection(list);
        }
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo info = CreateDefaultConfigUI(props);

            if (CICC == "French")
            {
                info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Direction (décallage X,Y)");
                info.SetPropertyControlValue(PropertyNames.Step, ControlInfoPropertyNames.DisplayName, "Multiplicateur de pas");
                info.SetPropertyControlValue(PropertyNames.AALevel, ControlInfoPropertyNames.DisplayName, "Qualité (anti-aliasing)");
            }
            else if (CICC == "Russian")
            {
                info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Смещение по X,Y (направление)");
                info.SetPropertyControlValue(PropertyNames.Step, ControlInfoPropertyNames.DisplayName, "Множитель");
                info.SetPropertyControlValue(PropertyNames.AALevel, ControlInfoPropertyNames.DisplayName, "Детализация (сглаживание)");
            }
            else
            {
                info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "X,Y Offset (direction)");
                info.SetPropertyControlValue(PropertyNames.Step, ControlInfoPropertyNames.DisplayName, "Steps factor");
                info.SetPropertyControlValue(PropertyNames.AALevel, ControlInfoPropertyNames.DisplayName, "Detail level (anti-aliasing)");
            }

            // The source image becomes the backdrop of the Offset control, so the direction is
            // picked over the picture itself.
            Surface source = this.EnvironmentParameters.SourceSurface;
            Bitmap wallpaper = source.CreateAliasedBitmap();
            ImageResource wallpaperResource = ImageResource.FromImage(wallpaper);

            info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.StaticImageUnderlay, wallpaperResource);
            info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.SliderSmallChangeX, 0.05);
            info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.SliderLargeChangeY, 0.25);
            info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.UpDownIncrementX, 0.01);
            info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.SliderSmallChangeY, 0.05);
            info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.SliderLargeChangeX, 0.25);
            info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.UpDownIncrementY, 0.01);
            info.SetPropertyControlValue(PropertyNames.Step, ControlInfoPropertyNames.SliderLargeChange, 1.00);
            info.SetPropertyControlValue(PropertyNames.Step, ControlInfoPropertyNames.SliderSmallChange, 0.50);
            info.SetPropertyControlValue(PropertyNames.Step, ControlInfoPropertyNames.UpDownIncrement, 1.00);

            return info;
        }

        /// <summary>
        /// Written only by OnSetRenderInfo and read by OnRender.
        /// </summary>
        private double step;
        private int   aalvl;
        private Pair<double, double> offset;

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            step = ((PaintDotNet.PropertySystem.DoubleProperty)newToken.GetProperty(PropertyNames.Step)).Value;
            aalvl = ((PaintDotNet.PropertySystem.Int32Property)newToken.GetProperty(PropertyNames.AALevel)).Value;
            offset = ((PaintDotNet.PropertySystem.DoubleVectorProperty)newToken.GetProperty(PropertyNames.Offset)).Value;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }
        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string version_string = " V" + version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision + "\n\n" + StaticDescription + "\n";
            props[ControlInfoPropertyNames.DialogTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + version_string + "\n" + StaticCopyright;
            base.OnCustomizeConfigUIWindowProperties(props);
        }

        /// <summary>
        /// Evaluated once when the type is initialised, so a later change of UI culture does not
        /// change the texts that test it.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        /// <summary>
        /// For destination pixel (x, y) the source point is x + ((y − H/2)·offset_X mod W), y + ((x
        /// − W/2)·offset_Y mod H), folded back into the image. Pixels on the centre column keep
        /// their row, and pixels on the centre row keep their column.
        /// </summary>
        protected unsafe override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            PdnRegion selection = this.EnvironmentParameters.GetSelection(this.SrcArgs.Bounds);
            Rectangle selection_bb = this.EnvironmentParameters.GetSelection(this.SrcArgs.Bounds).GetBoundsInt();

            // With Step 2 and Offset (0.25, 0.5), offset_X is 0.5 and offset_Y is −1.0, because
            // the vertical part enters negated.
            double offset_X = step * offset.First;
            double offset_Y = step * -offset.Second;
            int AALevel = aalvl; //square
            // One more sample than the square of the level: level 1 gives 2 samples and level 5
            // gives 26.
            int AAtotal = AALevel * AALevel + 1;

            PointF[] samples = new PointF[AAtotal];
            // j rises by 1/AAtotal each step while i is the fractional part of n·AALevel/AAtotal.
            // For AALevel 2 this gives (0,0), (0.4,0.2), (0.8,0.4), (0.2,0.6) and (0.6,0.8).
            for (int n = 0; n < AAtotal; n++)
            {
                double i = (double)(n * AALevel) / AAtotal;
                double j = (double)n / AAtotal;
                i = i - (int)i;
                samples[n] = new PointF((float)i, (float)j);
            }
			
            for (int rectIndex = startIndex; rectIndex < startIndex + length; ++rectIndex)
            {
                Rectangle rect = rois[rectIndex];
                Surface dst = this.DstArgs.Surface;
                Surface src = this.SrcArgs.Surface;
                // The destination size is both the wrap period and the shear centre (W2, H2).
                double W = dst.Width;
                double H = dst.Height;
                double W2 = dst.Width / 2.0;
                double H2 = dst.Height / 2.0;

                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    // Cancellation is checked once per row; returning leaves the rest of the tile
                    // unwritten.
                    if (this.IsCancelRequested)
                        return;

                    // The row start address is fetched once and then advanced one pixel per x
                    // below.
                    ColorBgra* dstPtr = dst.GetPointAddressUnchecked(rect.Left, y);

                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        if (AALevel > 0)
                        {
                            // At most 26 samples of 255 each, so the int sums cannot overflow and
                            // each average fits in a byte.
                            int sampleR = 0, sampleG = 0, sampleB = 0, sampleA = 0;

                            foreach (PointF p in samples)
                            {
                                // The % applies to the shear product alone. The C# remainder keeps
                                // that product's sign and stays below H in size, so Y ends up
                                // within one height of y plus the sample offset, and one add or
                                // subtract of Height folds it back.
                                double Y = p.Y + ((double)y - H2 + ((double)x - W2) * offset_Y % H) + H2;
                                if (Y < 0.0) Y = Y + dst.Height;
                                if (Y >= dst.Height) Y = Y - dst.Height;
                                double X = p.X + ((double)x - W2 + ((double)y - H2) * offset_X % W) + W2;
                                if (X < 0.0) X = X + dst.Width;
                                if (X >= dst.Width) X = X - dst.Width;

                                // Blends the neighbouring source pixels at the fractional point
                                // and wraps coordinates at the image edges.
                                ColorBgra src_sample_color = src.GetBilinearSampleWrapped((float)X, (float)Y);
                                sampleB += src_sample_color.B;
                                sampleG += src_sample_color.G;
                                sampleR += src_sample_color.R;
                                sampleA += src_sample_color.A;
                            }
                            *dstPtr = ColorBgra.FromBgra((byte)(sampleB / (AAtotal)), (byte)(sampleG / (AAtotal)), (byte)(sampleR / (AAtotal)), (byte)(sampleA / (AAtotal)));
                        }
                        else
                        {
                            // Adding 0.5 before the int cast rounds non-negative coordinates to
                            // the nearest pixel. With W = H = 100, offset_X 0.5 and offset_Y −0.2,
                            // pixel (80, 10) gives Y = (int)(0.5 − 40 − 6 + 50) = 4 and X =
                            // (int)(0.5 + 30 − 20 + 50) = 60, so it copies src[60, 4].
                            int Y = (int)(0.5 + ((double)y - H2 + ((double)x - W2) * offset_Y % H) + H2);
                            if (Y < 0) Y = Y + dst.Height;
                            if (Y >= dst.Height) Y = Y - dst.Height;
                            int X = (int)(0.5 + ((double)x - W2 + ((double)y - H2) * offset_X % W) + W2);
                            if (X < 0) X = X + dst.Width;
                            if (X >= dst.Width) X = X - dst.Width;

                            *dstPtr = src[X, Y];
                        }
                        dstPtr++;
                    }
                }
            }
        }
    }
}
