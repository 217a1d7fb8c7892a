/*
 * Recolors an image in Paint.NET by mapping each source pixel to a new color computed from a
 * weighted sum of its red, green and blue channels. OnCreatePropertyCollection declares five
 * settings: three channel weights in percent, an angle and a color mode. OnCreateConfigUI labels
 * them for the current UI language, and OnSetRenderInfo copies them into instance fields. OnRender
 * then hands each rectangle of its slice to Render, which passes the weighted sum to one of three
 * color mappings chosen by Mode. Render and the mappings read those fields, so OnSetRenderInfo
 * must run before OnRender.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Reflection;

using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System.Globalization;

namespace RecolorGray
{
	public class PluginSupportInfo : IPluginSupportInfo {
		public string Author
		{ get { return "MelraRio"; } }
		public string Copyright
		{ get { return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false)[0]).Copyright; } }
		public string DisplayName
		{ get { return ((AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)[0]).Product; } }
		public Version Version
		{ get { return this.GetType().Assembly.GetName().Version; } }
		public Uri WebsiteUri
		{ get { return new Uri("http://forums.getpaint.net/index.php?showtopic=111672"); } }

        /// <summary>
        /// The switch matches the exact culture name, so a regional name such as "fr-FR" falls to
        /// the default English text.
        /// </summary>
        public string plugin_browser_Keywords { get { switch (CultureInfo.CurrentUICulture.Name) { case "fr": return "recoloriser|gris|couleur"; case "ru": return "ru|Перекрасить серый|recolorgray|gray|grey|recolor"; default: return "recolorgray|gray|grey|recolor"; } } }
		public string plugin_browser_Description { get { switch (CultureInfo.CurrentUICulture.Name) { case "fr": return "Recolorise les gris (ou toute autre couleur) d'une image en fonction du niveau."; case "ru": return "Recolor gray, grey or any color with a formula."; default: return "Recolor gray, grey or any color with a formula."; } } }
    }

	// Effect Plugin
	[PluginSupportInfo(typeof(PluginSupportInfo), DisplayName="RecolorGray")]
	public class RecolorGrayPlugin : PropertyBasedEffect
	{
		public static string StaticDescription { get { switch (CultureInfo.CurrentUICulture.Name) { case "fr": return "Recolorise les gris (ou toute autre couleur) d'une image en fonction du niveau."; case "ru": return "Recolor gray, grey or any color with a formula."; default: return "Recolor gray, grey or any color with a formula."; } } }
        /// <summary>
        /// Compares CICC, an English culture name, with "French" or "Russian", so only neutral
        /// cultures match; "French (France)", for example, gets the English text.
        /// </summary>
        public static string StaticCopyright { get { if (CICC == "French") { return "Copyright ©2017 par MelraRio\nTous droits réservés."; } else if (CICC == "Russian") { return "Copyright ©MelraRio, 2017\nВсе права защищены."; } else { return "Copyright ©2017 by MelraRio\nAll rights reserved."; } } }
        public static string StaticName { get { if (CICC == "French") { return "Recolorer Gris"; } else if (CICC == "Russian") { return "Перекрасить серый"; } else { return "Recolor Gray"; } } }
		public static Image StaticIcon { get { return new Bitmap(typeof(RecolorGrayPlugin), "RecolorGray.png"); } }
        /// <summary>
        /// A static initializer runs once for the class, so a UI culture change after the class is
        /// loaded is not picked up.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        /// <summary>
        /// The numeric values are the case labels in Render's switch, because Mode stores the
        /// selected option cast to an integer.
        /// </summary>
        public enum ModeOptions
        {
            Rainbow = 0,
            RGB = 1,
            GP = 2,
            Gray = 3
        }

		public RecolorGrayPlugin()
			: base(StaticName, StaticIcon, "Color", EffectFlags.Configurable)
		{
		}

        /// <summary>
        /// Filled by OnSetRenderInfo and read by Render and the color mappings. Red, Green and Blue
        /// are percentages, Angle is in degrees, and Mode is the option number.
        /// </summary>
        int Red;
        int Green;
        int Blue;
        double Angle;
        byte Mode;

		public enum PropertyNames
		{
            Red,
            Green,
            Blue,
            Angle,
            Mode
		}

		protected override PropertyCollection OnCreatePropertyCollection()
		{
			List<Property> props = new List<Property>();

			// The weights range from -100 to 100 and default to 100; Render divides each by 100,
			// so a white pixel at the defaults sums to 255 * 3 = 765.
			props.Add(new Int32Property(PropertyNames.Red, 100, -100, 100));
			props.Add(new Int32Property(PropertyNames.Green, 100, -100, 100));
			props.Add(new Int32Property(PropertyNames.Blue, 100, -100, 100));
			// Added in degrees as a phase offset by the sine and tangent mappings.
			props.Add(new DoubleProperty(PropertyNames.Angle, 0, -180, 180));
            props.Add(StaticListChoiceProperty.CreateForEnum<ModeOptions>(PropertyNames.Mode, ModeOptions.Rainbow, false));

			return new PropertyCollection(props);
		}

		protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
		{
			ControlInfo configUI = CreateDefaultConfigUI(props);

            // Fine steps let the angle be adjusted by hundredths of a degree.
            configUI.SetPropertyControlValue(PropertyNames.Angle, ControlInfoPropertyNames.SliderLargeChange, 0.25 );
            configUI.SetPropertyControlValue(PropertyNames.Angle, ControlInfoPropertyNames.SliderSmallChange, 0.05 );
            configUI.SetPropertyControlValue(PropertyNames.Angle, ControlInfoPropertyNames.UpDownIncrement, 0.01 );

            // Taken before the language branches so the mode options can be renamed.
            PropertyControlInfo PropertyControlMode = configUI.FindControlForPropertyName(PropertyNames.Mode);
            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.Red, ControlInfoPropertyNames.DisplayName, "% Rouge");
                configUI.SetPropertyControlValue(PropertyNames.Green, ControlInfoPropertyNames.DisplayName, "% Vert");
                configUI.SetPropertyControlValue(PropertyNames.Blue, ControlInfoPropertyNames.DisplayName, "% Bleu");
                configUI.SetPropertyControlValue(PropertyNames.Angle, ControlInfoPropertyNames.DisplayName, "Angle");
                configUI.SetPropertyControlValue(PropertyNames.Mode, ControlInfoPropertyNames.DisplayName, "Mode Couleur");
                PropertyControlMode.SetValueDisplayName(ModeOptions.Rainbow, "Arc-en-ciel");
                PropertyControlMode.SetValueDisplayName(ModeOptions.RGB, "RVB");
                PropertyControlMode.SetValueDisplayName(ModeOptions.GP, "Vert-violet");
                PropertyControlMode.SetValueDisplayName(ModeOptions.Gray, "Gris");
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.Red, ControlInfoPropertyNames.DisplayName, "Красный, %");
                configUI.SetPropertyControlValue(PropertyNames.Green, ControlInfoPropertyNames.DisplayName, "Зеленый, %");
                configUI.SetPropertyControlValue(PropertyNames.Blue, ControlInfoPropertyNames.DisplayName, "Синий, %");
                configUI.SetPropertyControlValue(PropertyNames.Angle, ControlInfoPropertyNames.DisplayName, "Угол");
                configUI.SetPropertyControlValue(PropertyNames.Mode, ControlInfoPropertyNames.DisplayName, "Цветовой режим");
                PropertyControlMode.SetValueDisplayName(ModeOptions.Rainbow, "Радуга");
                PropertyControlMode.SetValueDisplayName(ModeOptions.GP, "Зелено-фиолетовый");
                PropertyControlMode.SetValueDisplayName(ModeOptions.Gray, "Серый");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.Red, ControlInfoPropertyNames.DisplayName, "% Red");
                configUI.SetPropertyControlValue(PropertyNames.Green, ControlInfoPropertyNames.DisplayName, "% Green");
                configUI.SetPropertyControlValue(PropertyNames.Blue, ControlInfoPropertyNames.DisplayName, "% Blue");
                configUI.SetPropertyControlValue(PropertyNames.Angle, ControlInfoPropertyNames.DisplayName, "Angle");
                configUI.SetPropertyControlValue(PropertyNames.Mode, ControlInfoPropertyNames.DisplayName, "Color mode");
                // Options that are not renamed keep their enum member names as labels.
                PropertyControlMode.SetValueDisplayName(ModeOptions.GP, "Green-purple");
            }

			return configUI;
		}

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            Red = newToken.GetProperty<Int32Property>(PropertyNames.Red).Value;
            Green = newToken.GetProperty<Int32Property>(PropertyNames.Green).Value;
            Blue = newToken.GetProperty<Int32Property>(PropertyNames.Blue).Value;
            Angle = newToken.GetProperty<DoubleProperty>(PropertyNames.Angle).Value;
            // The choice value comes back as a boxed enum, so it is unboxed to int and then
            // narrowed to the byte compared in Render.
            Mode = (byte)(int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Mode).Value;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

		protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
		{
			// Show the help content as plain text
			props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;

            // Assembly version in 0.0.0.0 format, with leading "V", and Build and Revision always shown
            Version v = Assembly.GetExecutingAssembly().GetName().Version;
            string VersionPlugin = (" V" + v.Major + "." + v.Minor + "." + v.Build + "." + v.Revision);

			// Change the effect title
			props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;

			// Change the help content to this plugin's info
			props[ControlInfoPropertyNames.WindowHelpContent].Value =
			    StaticName + VersionPlugin + "\n" +
			    "\n" +
			    StaticDescription + "\n" +
			    "\n" +
			    StaticCopyright;

			// Call the base method
			base.OnCustomizeConfigUIWindowProperties(props);
		}

		/// <summary>
		/// Each call renders only its own slice of rois, entries startIndex through startIndex +
		/// length - 1.
		/// </summary>
		protected override void OnRender(Rectangle[] rois, int startIndex, int length)
		{
			if(length == 0)
				return;

			for(int i = startIndex; i < startIndex + length; ++i)
			{
				Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
			}
		}

		// Called when it's time to render the effect
		void Render(Surface dst, Surface src, Rectangle rect)
		{
            int grayLevel;

			for(int y = rect.Top; y < rect.Bottom; ++y)
			{
				// Cancellation is checked once per row, so an aborted render leaves rows below
				// unprocessed.
				if(IsCancelRequested) return;
				for(int x = rect.Left; x < rect.Right; ++x)
				{
					ColorBgra pix = src[x, y];

					switch (Mode)
                    {
                        case 0: //DoubleToColorSin
                            // Example: pixel (200,100,50) with weights 100, 50 and -100 gives 200
                            // + 50 - 50 = 200, which is then read as a phase in degrees.
                            pix = DoubleToColorSin((Red / 100.0) * pix.R + (Green / 100.0) * pix.G + (Blue / 100.0) * pix.B);
                            break;
                        case 1: //DoubleToColorRGB
                            pix = DoubleToColorRGB((Red / 100.0) * pix.R + (Green / 100.0) * pix.G + (Blue / 100.0) * pix.B);
                            break;
                        case 2: //DoubleToColorTan
                            pix = DoubleToColorTan((Red / 100.0) * pix.R + (Green / 100.0) * pix.G + (Blue / 100.0) * pix.B);
                            break;
                        case 3: //Gray
                            // Builds the tangent color first and then reduces it to gray.
                            pix = DoubleToColorTan((Red / 100.0) * pix.R + (Green / 100.0) * pix.G + (Blue / 100.0) * pix.B);
                            // Integer division truncates; (255,1,255) averages to 170.
                            grayLevel = (pix.R + pix.G + pix.B) / 3;
                            pix = ColorBgra.FromBgr((byte)grayLevel, (byte)grayLevel, (byte)grayLevel);
                        break;
                    }

                    // Each mode replaces pix with a color built by FromBgr, so the source alpha is
                    // not copied.
                    dst[x, y] = pix;
				}
			}
		}

        /// <summary>
        /// Sets the phase a2 to Angle plus w, both in degrees converted to radians. Red, green and
        /// blue are sines a quarter turn apart, each 128 + 127·sin, so they stay within 1..255 and
        /// repeat every 360 in w. Example: Angle 0, w 90 gives red 255, green 128, blue 1.
        /// </summary>
        ColorBgra DoubleToColorSin(double w)
        {
            int r, g, b;

            double a = Angle * Math.PI / 180.0;
            double a2 = a + w * Math.PI / 180.0;

            r = (int)(128 + 127 * Math.Sin(a2));
            g = (int)(128 + 127 * Math.Sin(Math.PI / 2 + a2));
            b = (int)(128 + 127 * Math.Sin(Math.PI + a2));

            return ColorBgra.FromBgr(
                Int32Util.ClampToByte(b),
                Int32Util.ClampToByte(g),
                Int32Util.ClampToByte(r));
        }

        ColorBgra DoubleToColorRGB(double t)
        {
            // Scales t by 65536 so the whole part lands in the red byte and the fraction fills
            // green and blue. Example: t 1.5 gives 0x18000, so red 1, green 128, blue 0. Example:
            // t 765 gives 0x2FD0000, so the mask keeps red 253 and green and blue are 0.
            int hexValue = (int)((t)*65536);
            int Red = (hexValue & 0xFF0000) >> 16;
            int Green = (hexValue & 0x00FF00) >> 8;
            int Blue = hexValue & 0x0000FF;

            return ColorBgra.FromBgr(
                Int32Util.ClampToByte(Blue),
                Int32Util.ClampToByte(Green),
                Int32Util.ClampToByte(Red));
        }

        /// <summary>
        /// Uses the same phase as the sine mapping, but with tangents. The channel values are
        /// unbounded near odd multiples of 90°, so clamping pins them to 0 or 255. Example: a phase
        /// of 45° gives red 255, green 1, blue 255.
        /// </summary>
        ColorBgra DoubleToColorTan(double w)
        {
            int r, g, b;

            double a = Angle * Math.PI / 180.0;
            double a2 = a + w * Math.PI / 180.0;

            r = (int)(128 + 127 * Math.Tan(a2));
            g = (int)(128 + 127 * Math.Tan(a2 + Math.PI / 2));
            // The tangent repeats every π, so blue tracks red up to rounding.
            b = (int)(128 + 127 * Math.Tan(a2 + Math.PI));

            return ColorBgra.FromBgr(
                Int32Util.ClampToByte(b),
                Int32Util.ClampToByte(g),
                Int32Util.ClampToByte(r));
        }
	}
}
