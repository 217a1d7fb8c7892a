/*
 * Builds a Paint.NET effect that stamps a line of text, or a PNG image loaded from a path, onto
 * the current selection. The property collection and config UI define fifteen settings, and
 * OnSetRenderInfo copies them into the Amount fields. OnRender then calls Render once for each
 * region of interest it is handed. Render copies source to destination, lays the stamp out against
 * the whole selection's bounds and draws it clipped to the current rectangle, so the pieces drawn
 * by separate calls line up. ResizeImage scales a loaded image when the size setting is not 10.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace SignatureEffect
{
	/// <summary>
	/// Supplies the plugin's about-box data, reading most of it from assembly-level attributes.
	/// </summary>
	public class PluginSupportInfo : IPluginSupportInfo
	{
		public string Author
		{
			get
			{
				// Reads AssemblyCopyrightAttribute; indexing [0] throws if the assembly has no
				// such attribute.
				return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), inherit: false)[0]).Copyright;
			}
		}

		public string Copyright
		{
			get
			{
				// Reads AssemblyDescriptionAttribute, with the same requirement that the attribute
				// exists.
				return ((AssemblyDescriptionAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), inherit: false)[0]).Description;
			}
		}

		public string DisplayName
		{
			get
			{
				return ((AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), inherit: false)[0]).Product;
			}
		}

		public Version Version
		{
			get
			{
				// Reports the assembly version, not a hard-coded string.
				return GetType().Assembly.GetName().Version;
			}
		}

		public Uri WebsiteUri
		{
			get
			{
				return new Uri("http://forums.getpaint.net/index.php?showtopic=112441");
			}
		}
	}
	[PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Signature stamp")]
	public class SignatureEffectPlugin : PropertyBasedEffect
	{
		/// <summary>
		/// Each member keys one property, and OnSetRenderInfo reads the values back into the
		/// like-named private fields below.
		/// </summary>
		public enum PropertyNames
		{
			Amount1,
			Amount2,
			Amount3,
			Amount4,
			Amount5,
			Amount6,
			Amount7,
			Amount8,
			Amount9,
			Amount10,
			Amount11,
			Amount12,
			Amount13,
			Amount14,
			Amount15
		}

		/// <summary>
		/// Values 0 to 3 select regular, italic, bold or bold italic in Render's font-style switch.
		/// </summary>
		public enum Amount5Options
		{
			Amount5Option1,
			Amount5Option2,
			Amount5Option3,
			Amount5Option4
		}

		/// <summary>
		/// Values 0 to 8 select the nine anchor positions handled by Render's placement switch,
		/// where 0 is top-left and the default.
		/// </summary>
		public enum Amount7Options
		{
			Amount7Option1,
			Amount7Option2,
			Amount7Option3,
			Amount7Option4,
			Amount7Option5,
			Amount7Option6,
			Amount7Option7,
			Amount7Option8,
			Amount7Option9
		}

		/// <summary>
		/// Value 0 draws only the text, and values 1 to 4 add an outline, a trail, an empty
		/// rectangle or a filled rectangle behind it.
		/// </summary>
		public enum Amount9Options
		{
			Amount9Option1,
			Amount9Option2,
			Amount9Option3,
			Amount9Option4,
			Amount9Option5
		}

		/// <summary>
		/// These fields hold the values last copied in by OnSetRenderInfo, and Render reads them.
		/// Render also overwrites some of them when the personal-signature flag is on or when an
		/// image path fails.
		/// </summary>
		private bool Amount1;
		private string Amount2 = "your text here";
		private int Amount3 = 10;
		private FontFamily Amount4 = new FontFamily("Arial");
		private byte Amount5 = 4;
		private int Amount6 = 4;
		private byte Amount7 = 4;
		private bool Amount8 = true;
		private byte Amount9 = 1;
		private ColorBgra Amount10 = ColorBgra.FromBgr(0, 0, 0);
		private int Amount11 = 255;
		private ColorBgra Amount12 = ColorBgra.FromBgr(255, 255, 255);
		private int Amount13 = 120;
		private bool Amount14;
		private bool Amount15;

		public static string StaticName
		{
			get
			{
				return "Signature stamp";
			}
		}

		public static Image StaticIcon
		{
			get
			{
				// Loads the icon from a manifest resource named relative to this type's namespace.
				return new Bitmap(typeof(SignatureEffectPlugin), "Signature.png");
			}
		}

		public static string SubmenuName => null;

		public SignatureEffectPlugin()
			: base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable)
		{
		}

		/// <summary>
		/// Builds the fifteen properties in PropertyNames order, with their defaults and ranges,
		/// plus one rule linking two of them.
		/// </summary>
		protected override PropertyCollection OnCreatePropertyCollection()
		{
			List<Property> propertys = new List<Property>();
			// The primary and secondary palette colors are made fully opaque, because their alpha
			// is set separately by the two transparency sliders.
			ColorBgra primary = base.EnvironmentParameters.PrimaryColor;
			primary.A = byte.MaxValue;
			ColorBgra second = base.EnvironmentParameters.SecondaryColor;
			second.A = byte.MaxValue;
			propertys.Add(new BooleanProperty(PropertyNames.Amount1, val: false));
			propertys.Add(new StringProperty(PropertyNames.Amount2, "", 255));
			propertys.Add(new Int32Property(PropertyNames.Amount3, 10, 5, 100));
			// The font list is the set of installed families, and index 0 is the default choice.
			FontFamily[] array = new InstalledFontCollection().Families;
			propertys.Add(new StaticListChoiceProperty(PropertyNames.Amount4, array, 0, false));
			// Each ternary keeps the wanted default index if the enum defines it, otherwise 0.
			// This makes Amount7 default to 4 (bottom-right) and Amount9 default to 1 (outline).
			Amount5Options choice = (Amount5Options)(Enum.IsDefined(typeof(Amount5Options), 0) ? 0 : 0);
			propertys.Add(StaticListChoiceProperty.CreateForEnum(PropertyNames.Amount5, choice, false));
			propertys.Add(new Int32Property(PropertyNames.Amount6, 4, -10, 400));
			Amount7Options choice2 = (Amount7Options)(Enum.IsDefined(typeof(Amount7Options), 4) ? 4 : 0);
			propertys.Add(StaticListChoiceProperty.CreateForEnum(PropertyNames.Amount7, choice2, false));
			propertys.Add(new BooleanProperty(PropertyNames.Amount8, val: true));
			Amount9Options choice3 = (Amount9Options)(Enum.IsDefined(typeof(Amount9Options), 1) ? 1 : 0);
			propertys.Add(StaticListChoiceProperty.CreateForEnum(PropertyNames.Amount9, choice3, false));
			// The color is stored as a 24-bit RGB integer, so the range tops out at 0xFFFFFF, and
			// the color-wheel control set in OnCreateConfigUI edits it.
			propertys.Add(new Int32Property(PropertyNames.Amount10, ColorBgra.ToOpaqueInt32(primary), 0, 16777215));
			propertys.Add(new Int32Property(PropertyNames.Amount11, 255, 0, 255));
			propertys.Add(new Int32Property(PropertyNames.Amount12, ColorBgra.ToOpaqueInt32(second), 0, 16777215));
			propertys.Add(new Int32Property(PropertyNames.Amount13, 120, 0, 255));
			propertys.Add(new BooleanProperty(PropertyNames.Amount14, val: false));
			propertys.Add(new BooleanProperty(PropertyNames.Amount15, val: false));
			List<PropertyCollectionRule> rules = new List<PropertyCollectionRule>();
			// The text box is read-only while the personal-signature checkbox is ticked, because
			// Render then replaces the text itself.
			rules.Add(new ReadOnlyBoundToBooleanRule("Amount2", "Amount1", false));
			return new PropertyCollection(propertys, rules);
		}

		/// <summary>
		/// Adds labels and list captions to the default UI. The numeric prefixes in the captions
		/// match the case values used by Render's switches.
		/// </summary>
		protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
		{
			ControlInfo config = PropertyBasedEffect.CreateDefaultConfigUI(props);
			config.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, string.Empty);
			config.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.Description, "Personal signature");
			config.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Signature text");
			config.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Size (10=100% for image)");
			config.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Font");
			PropertyControlInfo collistform1 = config.FindControlForPropertyName(PropertyNames.Amount4);
			// Lists the installed families again so that each list entry shows the family name as
			// its caption.
			Array array = new InstalledFontCollection().Families;
			foreach (FontFamily item in array)
			{
				collistform1.SetValueDisplayName(item, item.Name);
			}
			config.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Font style");
			PropertyControlInfo collistform2 = config.FindControlForPropertyName(PropertyNames.Amount5);
			collistform2.SetValueDisplayName(Amount5Options.Amount5Option1, "0=Normal");
			collistform2.SetValueDisplayName(Amount5Options.Amount5Option2, "1=Italic");
			collistform2.SetValueDisplayName(Amount5Options.Amount5Option3, "2=Bold");
			collistform2.SetValueDisplayName(Amount5Options.Amount5Option4, "3=Bold Italic");
			config.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Margin");
			config.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, "Position");
			PropertyControlInfo collistform3 = config.FindControlForPropertyName(PropertyNames.Amount7);
			collistform3.SetValueDisplayName(Amount7Options.Amount7Option1, "0=Top-Left");
			collistform3.SetValueDisplayName(Amount7Options.Amount7Option2, "1=Top");
			collistform3.SetValueDisplayName(Amount7Options.Amount7Option3, "2=Top-Right");
			collistform3.SetValueDisplayName(Amount7Options.Amount7Option4, "3=Right");
			collistform3.SetValueDisplayName(Amount7Options.Amount7Option5, "4=Bottom-Right");
			collistform3.SetValueDisplayName(Amount7Options.Amount7Option6, "5=Bottom");
			collistform3.SetValueDisplayName(Amount7Options.Amount7Option7, "6=Bottom-Left");
			collistform3.SetValueDisplayName(Amount7Options.Amount7Option8, "7=Left");
			collistform3.SetValueDisplayName(Amount7Options.Amount7Option9, "8=Center");
			// An empty DisplayName with a Description shows the checkbox with only its side
			// caption.
			config.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, string.Empty);
			config.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.Description, "AntiAlias");
			config.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Draw with secondary color");
			PropertyControlInfo collistform4 = config.FindControlForPropertyName(PropertyNames.Amount9);
			collistform4.SetValueDisplayName(Amount9Options.Amount9Option1, "0=Nothing");
			collistform4.SetValueDisplayName(Amount9Options.Amount9Option2, "1=Outline");
			collistform4.SetValueDisplayName(Amount9Options.Amount9Option3, "2=Trail");
			collistform4.SetValueDisplayName(Amount9Options.Amount9Option4, "3=Empty Rectangle");
			collistform4.SetValueDisplayName(Amount9Options.Amount9Option5, "4=Filled Rectangle");
			config.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, "Fore color");
			config.SetPropertyControlType(PropertyNames.Amount10, PropertyControlType.ColorWheel);
			config.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, "Fore color transparency");
			config.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.DisplayName, "Back color");
			config.SetPropertyControlType(PropertyNames.Amount12, PropertyControlType.ColorWheel);
			config.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.DisplayName, "Back color transparency");
			config.SetPropertyControlValue(PropertyNames.Amount14, ControlInfoPropertyNames.DisplayName, string.Empty);
			config.SetPropertyControlValue(PropertyNames.Amount14, ControlInfoPropertyNames.Description, "Swap Colors");
			config.SetPropertyControlValue(PropertyNames.Amount15, ControlInfoPropertyNames.DisplayName, string.Empty);
			config.SetPropertyControlValue(PropertyNames.Amount15, ControlInfoPropertyNames.Description, "Text is a valid path to an image.png");
			return config;
		}

		protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
		{
			props[ControlInfoPropertyNames.WindowTitle].Value = "Signature stamp";
			props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
			props[ControlInfoPropertyNames.WindowHelpContent].Value = "Signature stamp v1,5\nCopyright ©2018 by MelraRio (Sam Example)\nAll rights reserved.";
			base.OnCustomizeConfigUIWindowProperties(props);
		}

		/// <summary>
		/// Copies every token value into its field before rendering begins. Enum choices are
		/// unboxed to int and narrowed to byte so that Render can switch on plain numbers.
		/// </summary>
		protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
		{
			Amount1 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount1).Value;
			Amount2 = newToken.GetProperty<StringProperty>(PropertyNames.Amount2).Value;
			Amount3 = newToken.GetProperty<Int32Property>(PropertyNames.Amount3).Value;
			FontFamily sFamily = (FontFamily)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Amount4).Value;
			// Rebuilds the family from its name, giving the field a FontFamily instance separate
			// from the one held by the property.
			Amount4 = new FontFamily(sFamily.Name);
			Amount5 = (byte)(int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Amount5).Value;
			Amount6 = newToken.GetProperty<Int32Property>(PropertyNames.Amount6).Value;
			Amount7 = (byte)(int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Amount7).Value;
			Amount8 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount8).Value;
			Amount9 = (byte)(int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Amount9).Value;
			Amount10 = ColorBgra.FromOpaqueInt32(newToken.GetProperty<Int32Property>(PropertyNames.Amount10).Value);
			Amount11 = newToken.GetProperty<Int32Property>(PropertyNames.Amount11).Value;
			Amount12 = ColorBgra.FromOpaqueInt32(newToken.GetProperty<Int32Property>(PropertyNames.Amount12).Value);
			Amount13 = newToken.GetProperty<Int32Property>(PropertyNames.Amount13).Value;
			Amount14 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount14).Value;
			Amount15 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount15).Value;
			base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
		}

		/// <summary>
		/// Renders only the slice rois[startIndex .. startIndex+length-1] that this call was
		/// handed.
		/// </summary>
		protected override void OnRender(Rectangle[] rois, int startIndex, int length)
		{
			if (length != 0)
			{
				for (int i = startIndex; i < startIndex + length; i++)
				{
					Render(base.DstArgs.Surface, base.SrcArgs.Surface, rois[i]);
				}
			}
		}

		private void Render(Surface dst, Surface src, Rectangle rect)
		{
			// Placement uses the selection's bounding box, not the band rect, so every band
			// computes the same stamp position.
			Rectangle roi = base.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
			// The band is first filled with the unchanged source, so pixels outside the stamp keep
			// their values.
			dst.CopySurface(src, rect.Location, rect);
			if (!base.IsCancelRequested)
			{
				int w = roi.Width;
				// Personal mode replaces the text with a fixed name plus the current year and
				// month, and picks the size from the selection width.
				if (Amount1)
				{
					Amount2 = "MelraRio" +"  "+ DateTime.Now.ToString("yyyy-MM");
					// Each threshold the width reaches adds a step. For example, w=1600 gives
					// 8+2+3 = 13, and w=2600 gives 8+2+3+4+5 = 22.
					Amount3 = 8 + ((w < 1000) ? 0 : 2) + ((w < 1500) ? 0 : 3) + ((w < 2000) ? 0 : 4) + ((w < 2500) ? 0 : 5);
					Amount4 = new FontFamily("Century Gothic");
				}
				// A missing image path drops back to text mode and shows the path with an error
				// suffix.
				if (Amount15 && !File.Exists(Amount2))
				{
					Amount15 = false;
					Amount2 +=":Error!";
				}
				// The transparency sliders (0 to 255) become the alpha channels of the fore and
				// back colors.
				Amount10.A = (byte)Amount11;
				Amount12.A = (byte)Amount13;
				Pen alphapen = new Pen((Color)Amount12);
				SolidBrush alphabr = new SolidBrush((Color)Amount12);
				SolidBrush norbr = new SolidBrush((Color)Amount10);
				// Swap mode exchanges the roles of the two colors for the main brush, the effect
				// brush and the pen.
				if (Amount14)
				{
					alphabr = new SolidBrush((Color)Amount10);
					norbr = new SolidBrush((Color)Amount12);
					alphapen = new Pen((Color)Amount10);
				}
				Graphics contextDst = new RenderArgs(dst).Graphics;
				// Clips drawing to this band so that parallel calls never paint outside their own
				// rectangle.
				contextDst.Clip = new Region(rect);
				if (Amount8)
				{
					contextDst.SmoothingMode = SmoothingMode.AntiAlias;
					contextDst.InterpolationMode = InterpolationMode.HighQualityBicubic;
					contextDst.PixelOffsetMode = PixelOffsetMode.HighQuality;
				}
				else
				{
					contextDst.SmoothingMode = SmoothingMode.Default;
					// With antialiasing off, text is drawn as hard one-bit glyphs snapped to the
					// pixel grid.
					contextDst.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
				}
				FontStyle fntStyle = FontStyle.Regular;
				switch (Amount5)
				{
				case 1:
					fntStyle = FontStyle.Italic;
					break;
				case 2:
					fntStyle = FontStyle.Bold;
					break;
				case 3:
					fntStyle = (FontStyle.Bold | FontStyle.Italic);
					break;
				}
				// Amount3 is used as the font's em size.
				Font font = new Font(Amount4, Amount3, fntStyle);
				string texte = Amount2;
				// The measured text box sets wtexte and htexte, which placement and the rectangle
				// effects use.
				Size szTxt = (contextDst.MeasureString(texte, font)).ToSize();
				int wtexte = szTxt.Width;
				int htexte = szTxt.Height;
				Bitmap bmpTxt = null;
				Bitmap imgCopy = null;
				// Image mode replaces the text size with the loaded image's size, and falls back
				// to error text if loading or scaling throws.
				if (Amount15)
				{
					try
					{
						bmpTxt = (Bitmap)Image.FromFile(Amount2);
						if (Amount3!=10)
						{
							// Amount3 is read as tenths. For example, Amount3=15 turns a 200x100
							// image into 300x150.
							int newW = (int)(bmpTxt.Width * ((float) (Amount3/10f)));
							int newH = (int)(bmpTxt.Height * ((float)(Amount3 / 10f)));
							imgCopy = SignatureEffectPlugin.ResizeImage(bmpTxt, newW, newH);
						}
						else 
						{
							// At exactly 10 the loaded bitmap is drawn unscaled.
							imgCopy = bmpTxt;
						}
						wtexte = imgCopy.Width;
						htexte = imgCopy.Height;
					}
					catch
					{
						Amount15 = false;
						texte = Amount2+":Error!";
						// The error text is measured again, because the suffix makes it wider than
						// the original text.
						szTxt = (contextDst.MeasureString(texte, font)).ToSize();
						wtexte = szTxt.Width;
						htexte = szTxt.Height;
					}
				}
				// Default placement is top-left, inset by the margin on both axes, and each case
				// below overrides only the axis that it changes.
				int X = roi.Left + Amount6;
				int Y = roi.Top + Amount6;
				switch (Amount7)
				{
				case 1:
					// Centred axes ignore the margin. For example, a roi 800 wide at Left 0 with
					// 200-wide text gives X = 300.
					X = (roi.Width - wtexte) / 2 + roi.Left;
					break;
				case 2:
					// Right-aligned placement subtracts the margin from the right edge. For
					// example, width 800, text 200 and margin 4 give X = 596.
					X = roi.Width - wtexte + roi.Left - Amount6;
					break;
				case 3:
					X = roi.Width - wtexte + roi.Left - Amount6;
					Y = (roi.Height - htexte) / 2 + roi.Top;
					break;
				case 4:
					X = roi.Width - wtexte + roi.Left - Amount6;
					Y = roi.Height - htexte + roi.Top - Amount6;
					break;
				case 5:
					X = (roi.Width - wtexte) / 2 + roi.Left;
					Y = roi.Height - htexte + roi.Top - Amount6;
					break;
				case 6:
					Y = roi.Height - htexte + roi.Top - Amount6;
					break;
				case 7:
					Y = (roi.Height - htexte) / 2 + roi.Top;
					break;
				case 8:
					X = (roi.Width - wtexte) / 2 + roi.Left;
					Y = (roi.Height - htexte) / 2 + roi.Top;
					break;
				}
				if (Amount15)
				{
					contextDst.DrawImage(imgCopy, X, Y);
				}
				else
				{
					switch (Amount9)
					{

						case 1:
							// The outline comes from four copies offset one pixel diagonally in
							// each direction. The main text drawn afterwards covers their centre.
							contextDst.DrawString(texte, font, alphabr, X - 1f, (float)Y - 1f);
							contextDst.DrawString(texte, font, alphabr, X - 1f, Y + 1f);
							contextDst.DrawString(texte, font, alphabr, X + 1f, (float)Y - 1f);
							contextDst.DrawString(texte, font, alphabr, X + 1f, Y + 1f);
							break;
						case 2:
							// The trail comes from four copies stepping one to four pixels down
							// and right, so it reads as a drop shadow.
							contextDst.DrawString(texte, font, alphabr, X + 1f, Y + 1f);
							contextDst.DrawString(texte, font, alphabr, (float)X + 2f, (Y + 2f));
							contextDst.DrawString(texte, font, alphabr, (float)X + 3f, (Y + 3f));
							contextDst.DrawString(texte, font, alphabr, (float)X + 4f, (Y + 4f));
							break;
						case 3:
							// The box starts 4 pixels left and 2 above the text, and is 2 wider
							// and 4 taller than the measured size.
							contextDst.DrawRectangle(alphapen, (float)X - 4, (float)Y - 2, (float)wtexte + 2f, (float)htexte + 4f);
							break;
						case 4:
							contextDst.FillRectangle(alphabr, (float)X - 4, (float)Y - 2, (float)wtexte + 2f, (float)htexte + 4f);
							break;

					}
					// The main text is drawn last, over whichever effect was chosen.
					contextDst.DrawString(texte, font, norbr, X, Y);
				}
				alphabr.Dispose();
				norbr.Dispose();
				contextDst.Dispose();
				font.Dispose();
				if(imgCopy!=null) imgCopy.Dispose();
				if (bmpTxt != null) bmpTxt.Dispose();
			}
		}
		/// <summary>
		/// Returns a new width x height bitmap holding the image scaled with high-quality settings.
		/// The caller owns and disposes the result.
		/// </summary>
		public static Bitmap ResizeImage(Bitmap image, int width, int height)
		{
			var destRect = new Rectangle(0, 0, width, height);
			var destImage = new Bitmap(width, height);

			// Copies the source DPI so that the scaled image keeps its physical resolution
			// metadata.
			destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

			using (var graphics = Graphics.FromImage(destImage))
			{
				// SourceCopy writes the scaled pixels, alpha included, straight into the fresh
				// bitmap without blending.
				graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
				graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
				graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

				using (var wrapMode = new ImageAttributes())
				{
					// Clamp wrap mode keeps bicubic sampling at the edges from pulling in pixels
					// from beyond the source, which would leave a faint border.
					wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.Clamp);
					graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
				}
			}

			return destImage;
		}
	}
}
