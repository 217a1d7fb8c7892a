/*
 * Renders a moiré texture as a Paint.NET effect: each pixel's four channels are set from a sine of
 * its squared distance to a center point, and no source pixel is read. OnCreatePropertyCollection
 * declares thirteen settings keyed by PropertyNames, and OnCreateConfigUI labels and groups them
 * in French, Russian or English. OnSetRenderInfo copies the chosen values into instance fields,
 * then OnRender walks its slice of rectangles and RenderRI fills each one from those fields, so
 * OnSetRenderInfo must run before any render call. The static name, image and text properties feed
 * the base constructor and the dialog's title and help text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using Moire.Properties;
using PaintDotNet.PropertySystem;
using PaintDotNet.IndirectUI;

namespace MoireEffect
{
    /// <summary>
    /// Links the effect to PluginSupportInfo, which supplies its author, version and other
    /// metadata.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Moire")]
    
	public sealed class MoireFx : PropertyBasedEffect
    {
		public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        /// <summary>
        /// Per-channel settings copied from the token: Z from the zoom, L from the light and F from
        /// the fog property of red, green, blue and alpha.
        /// </summary>
        double vRZ, vRL, vRF, vGZ, vGL, vGF, vBZ, vBL, vBF, vAZ, vAL, vAF;
        /// <summary>
        /// Center shift per axis, from -2 to 2, which RenderRI turns into a multiplier of 1 +
        /// offset on the selection center.
        /// </summary>
        Pair<double, double> offset;

        public static Bitmap StaticImage
        {
            get
            {
                return Moire.Resource.Moire; //Your logo (Logo must have the same name as the pluggin).
            }
        }

		public static string StaticDescription
		{
			get
			{
				// Reads the culture on each call, unlike CICC; only the exact names "fr" and "ru"
				// match, so "fr-FR" gets the default text.
				switch (CultureInfo.CurrentUICulture.Name)
				{
					case "fr": { return "Code original Moire venant des exemples fournis avec CodeLab, revisité."; }
					case "ru": { return "Revised code Moire included in the Codelab samples."; }
					default: { return "Revised code Moire included in the Codelab samples."; }
				}
			}
		}
        
		public static string StaticCopyright
        {
            get
            {
                if (CICC == "French")
                {
                    return "Copyright ©2017 par MelraRio" + "\n" + @"Tous droits réservés.";
                }
                else if (CICC == "Russian")
                {
                    return "Copyright ©MelraRio, 2017" + "\n" + @"Все права защищены.";
                }
                else
                {
                    return "Copyright ©2017 by MelraRio" + "\n" + @"All rights reserved."; // Write the Copyright terms
                }
            }
        }
        
		public static string StaticName //The pluggin category name.
        {
            get
            {
                if (CICC == "French")
                {
                    return "Moiré";
                }
                else if (CICC == "Russian")
				{
					return "Муар";
				}
                else
                {
                    return "Moire";
                }
            }
        }
        
		public static string StaticSubMenuName //The pluggin category subname.
        {
            get
            {
                return "Texture";
            }
        }
        
		/// <summary>
		/// Configurable makes Paint.NET open the dialog built by OnCreateConfigUI before rendering.
		/// </summary>
		public MoireFx()
			: base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable) 
		{
		}

        protected override PropertyCollection OnCreatePropertyCollection()
        {
			List<Property> props = new List<Property>();
            
            // Each DoubleProperty is name, default, minimum, maximum; with light 128 and fog 127
            // the default red, green and blue values swing from 1 to 255.
            props.Add(new DoubleProperty(PropertyNames.RZoom, 12, 3, 60));
            props.Add(new DoubleProperty(PropertyNames.RLight, 128, 1, 255));
			props.Add(new DoubleProperty(PropertyNames.RFog, 127, 1, 255));
			props.Add(new DoubleProperty(PropertyNames.GZoom, 12, 3, 60));
            props.Add(new DoubleProperty(PropertyNames.GLight, 128, 1, 255));
			props.Add(new DoubleProperty(PropertyNames.GFog, 127, 1, 255));
            props.Add(new DoubleProperty(PropertyNames.BZoom, 12, 3, 60));
            props.Add(new DoubleProperty(PropertyNames.BLight, 128, 1, 255));
			props.Add(new DoubleProperty(PropertyNames.BFog, 127, 1, 255));
            // Alpha zoom 60 gives a divisor of 10^12 in RenderRI, keeping the sine near zero over
            // usual image sizes, so light 255 yields opaque pixels.
            props.Add(new DoubleProperty(PropertyNames.AZoom, 60, 3, 60));
            props.Add(new DoubleProperty(PropertyNames.ALight, 255, 1, 255));
			props.Add(new DoubleProperty(PropertyNames.AFog, 255, 1, 255));
            // The default (0, 0) keeps the rings on the selection center.
            props.Add(new DoubleVectorProperty(PropertyNames.Offset, Pair.Create(0.0, 0.0), Pair.Create(-2.0, -2.0), Pair.Create(2.0, 2.0)));

            return new PropertyCollection(props);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props) //Designing the GUI
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);

            if (CICC == "French")
			{
				// Only each channel's zoom control gets a label, worded for all three sliders; the
				// light and fog labels are empty so the three read as one group.
				configUI.SetPropertyControlValue(PropertyNames.RZoom, ControlInfoPropertyNames.DisplayName, "Canal Rouge : Zoom / Luminosité / Brouillard");
				configUI.SetPropertyControlValue(PropertyNames.RLight, ControlInfoPropertyNames.DisplayName, "");
                configUI.SetPropertyControlValue(PropertyNames.RFog, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.GZoom, ControlInfoPropertyNames.DisplayName, "Canal Vert : Zoom / Luminosité / Brouillard");
				configUI.SetPropertyControlValue(PropertyNames.GLight, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.GFog, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.BZoom, ControlInfoPropertyNames.DisplayName, "Canal Bleu : Zoom / Luminosité / Brouillard");
				configUI.SetPropertyControlValue(PropertyNames.BLight, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.BFog, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.AZoom, ControlInfoPropertyNames.DisplayName, "Canal Alpha : Zoom / Luminosité / Brouillard");
				configUI.SetPropertyControlValue(PropertyNames.ALight, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.AFog, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Décalage du centre");
            }
			else if (CICC == "Russian")
			{
				configUI.SetPropertyControlValue(PropertyNames.RZoom, ControlInfoPropertyNames.DisplayName, "Красный канал: масштаб / яркость / четкость");
				configUI.SetPropertyControlValue(PropertyNames.RLight, ControlInfoPropertyNames.DisplayName, "");
                configUI.SetPropertyControlValue(PropertyNames.RFog, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.GZoom, ControlInfoPropertyNames.DisplayName, "Зеленый канал: масштаб / яркость / четкость");
				configUI.SetPropertyControlValue(PropertyNames.GLight, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.GFog, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.BZoom, ControlInfoPropertyNames.DisplayName, "Синий канал: масштаб / яркость / четкость");
				configUI.SetPropertyControlValue(PropertyNames.BLight, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.BFog, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.AZoom, ControlInfoPropertyNames.DisplayName, "Альфа канал: масштаб / яркость / четкость");
				configUI.SetPropertyControlValue(PropertyNames.ALight, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.AFog, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Смещение центра"); 
			}
            else
            {
				configUI.SetPropertyControlValue(PropertyNames.RZoom, ControlInfoPropertyNames.DisplayName, "Red Channel:Zoom / Light / Fog");
				configUI.SetPropertyControlValue(PropertyNames.RLight, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.RFog, ControlInfoPropertyNames.DisplayName, "");
                configUI.SetPropertyControlValue(PropertyNames.GZoom, ControlInfoPropertyNames.DisplayName, "Green Channel:Zoom / Light / Fog");
				configUI.SetPropertyControlValue(PropertyNames.GLight, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.GFog, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.BZoom, ControlInfoPropertyNames.DisplayName, "Blue Channel:Zoom / Light / Fog");
				configUI.SetPropertyControlValue(PropertyNames.BLight, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.BFog, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.AZoom, ControlInfoPropertyNames.DisplayName, "Alpha Channel:Zoom / Light / Fog");
				configUI.SetPropertyControlValue(PropertyNames.ALight, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.AFog, ControlInfoPropertyNames.DisplayName, "");
				configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Offset of the center");
			}
            
			//All of below is just Paint.net's supported functions, no specific pluggin setting here.
			configUI.SetPropertyControlValue(PropertyNames.RZoom, ControlInfoPropertyNames.ShowHeaderLine, true); // Header lines
			// Together with the red one above, each channel's first slider gets a separator line
			// marking the start of its group.
			configUI.SetPropertyControlValue(PropertyNames.GZoom, ControlInfoPropertyNames.ShowHeaderLine, true);
			configUI.SetPropertyControlValue(PropertyNames.BZoom, ControlInfoPropertyNames.ShowHeaderLine, true);
			configUI.SetPropertyControlValue(PropertyNames.AZoom, ControlInfoPropertyNames.ShowHeaderLine, true);

			// The current source image becomes the backdrop of the offset picker, so the center is
			// chosen on the picture itself.
			Surface sourceSurface = this.EnvironmentParameters.SourceSurface;
			Bitmap tempBitmap = sourceSurface.CreateAliasedBitmap();
			ImageResource imgResource = ImageResource.FromImage(tempBitmap);

            configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.StaticImageUnderlay, imgResource);

            return configUI;
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // RenderRI reads only these fields, so every value is copied here before
            // base.OnSetRenderInfo is called.
            vRZ = newToken.GetProperty<DoubleProperty>(PropertyNames.RZoom).Value;
            vRL = newToken.GetProperty<DoubleProperty>(PropertyNames.RLight).Value;
            vRF = newToken.GetProperty<DoubleProperty>(PropertyNames.RFog).Value;
            vGZ = newToken.GetProperty<DoubleProperty>(PropertyNames.GZoom).Value;
            vGL = newToken.GetProperty<DoubleProperty>(PropertyNames.GLight).Value;
            vGF = newToken.GetProperty<DoubleProperty>(PropertyNames.GFog).Value;
            vBZ = newToken.GetProperty<DoubleProperty>(PropertyNames.BZoom).Value;
            vBL = newToken.GetProperty<DoubleProperty>(PropertyNames.BLight).Value;
            vBF = newToken.GetProperty<DoubleProperty>(PropertyNames.BFog).Value;
            vAZ = newToken.GetProperty<DoubleProperty>(PropertyNames.AZoom).Value;
            vAL = newToken.GetProperty<DoubleProperty>(PropertyNames.ALight).Value;
            vAF = newToken.GetProperty<DoubleProperty>(PropertyNames.AFog).Value;
            offset = newToken.GetProperty<DoubleVectorProperty>(PropertyNames.Offset).Value;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }
		
		protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;

            Version VerPlugin = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            string VerPluginStr = " V" + VerPlugin.Major + "." + VerPlugin.Minor + "." + VerPlugin.Build + "." + VerPlugin.Revision + "\n\n" + StaticDescription + "\n";
        
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + VerPluginStr + "\n" + StaticCopyright;

            base.OnCustomizeConfigUIWindowProperties(props);
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
		{
			// Handles only its slice of rois; each rectangle is drawn without reference to the
			// others.
			for (int i = startIndex; i < (startIndex + length); ++i)
			{
				Rectangle rect = rois[i];
				RenderRI(DstArgs.Surface, this.SrcArgs.Surface, rect);
			}
		}

        private void RenderRI(Surface dst, Surface src, Rectangle rect)
        {
            // Zoom maps exponentially to a divisor 100^(zoom/10): zoom 3 gives about 3.98, the
            // default 12 about 251, and 60 gives 10^12; a larger divisor spreads the rings apart.
            double scaleRed = Math.Pow(100, this.vRZ / 10);
            double scaleGreen = Math.Pow(100, this.vGZ / 10);
            double scaleBlue = Math.Pow(100, this.vBZ / 10);
            double scaleAlpha = Math.Pow(100, this.vAZ / 10);

            // Offset scales the center instead of adding pixels: with offset 0.5 and center x 400
            // the rings center on x 600; with offset -1 the center term becomes 0.
            double iScaleX = 1.0 + this.offset.First;
            double iScaleY = 1.0 + this.offset.Second;

            // The center comes from the selection bounds, not from rect, so all rectangles share
            // one center and the rings run on across their edges.
            Rectangle selection = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            // Integer division: a selection from x 0 to 801 gives center 400.
            long centerX = (selection.Right - selection.Left) / 2 + selection.Left;
            long centerY = (selection.Bottom - selection.Top) / 2 + selection.Top;

            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                // Checked once per row; on cancel the rest of the rectangle stays unwritten.
                if (base.IsCancelRequested)
                {
                    return;
                }
                // Coordinates are doubled before squaring: at offset 0 a pixel 10 right of center
                // has posX 20, adding 400 to the squared distance.
                double posY = 2 * (y - iScaleY * centerY);

                for (int x = rect.Left; x < rect.Right; x++)
                {
                    double posX = 2 * (x - iScaleX * centerX);

                    // Each channel is light + fog * sin(d / scale), with d the squared distance
                    // rounded to float; at the center d is 0, giving the light value, the int cast
                    // truncates toward zero and ClampToByte keeps results in 0..255.
                    byte b = Int32Util.ClampToByte((int)(this.vRL + this.vRF * Math.Sin((float)(posX * posX + posY * posY) / scaleRed)));
                    
                    byte g = Int32Util.ClampToByte((int)(this.vGL + this.vGF * Math.Sin((float)(posX * posX + posY * posY) / scaleGreen)));
                    
                    byte r = Int32Util.ClampToByte((int)(this.vBL + this.vBF * Math.Sin((float)(posX * posX + posY * posY) / scaleBlue)));
                    
                    byte a = Int32Util.ClampToByte((int)(this.vAL + this.vAF * Math.Sin((float)(posX * posX + posY * posY) / scaleAlpha)));

                    // FromBgra takes blue, green, red, alpha in that order, so r (from the blue
                    // settings) lands in blue and b (from the red settings) in red; each channel
                    // follows its own settings.
                    dst[x, y] = ColorBgra.FromBgra(r, g, b, a);
                }
            }
        }

        /// <summary>
        /// Keys shared by the property collection, the UI calls and the token lookups; a new member
        /// needs a property added in OnCreatePropertyCollection before the UI or the token can find
        /// it.
        /// </summary>
        public enum PropertyNames
        {
            RZoom,
            RLight,
            RFog,
            GZoom,
            GLight,
            GFog,
            BZoom,
            BLight,
            BFog,
            AZoom,
            ALight,
            AFog,
            Offset
        }
    }
}
