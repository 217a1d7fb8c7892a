/*
 * A Paint.NET distortion effect that moves each pixel by a sine-and-cosine wave offset and takes
 * its colour from the moved position. The host builds the properties through
 * OnCreatePropertyCollection and the dialog through OnCreateConfigUI. It then calls
 * OnSetRenderInfo, which copies the chosen values into the Amount fields, before OnRender hands
 * each region of interest to Render. Render reads only those fields and the source surface, writes
 * the destination surface, and can average several sub-pixel samples and blend with the original.
 * Labels and help text switch among French, Russian and English by the current UI culture.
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

namespace DistortingMirror
{
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Distorting Mirror")]
	public class DistortingMirrorPlugin : PropertyBasedEffect
	{
		/// <summary>
		/// Keys that tie each property, its dialog control and its Amount field together; the
		/// property collection, the UI setup and OnSetRenderInfo all look values up by these
		/// members.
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
			Amount11
		}

		/// <summary>
		/// Render compares the stored byte against these ordinals 0, 1 and 2: the first moves both
		/// coordinates, the second only x, and the third only y.
		/// </summary>
		public enum Amount6Options
		{
			Amount6Option1,
			Amount6Option2,
			Amount6Option3
		}

        /// <summary>
        /// Converts degrees to radians, e.g. 45 × π/180 ≈ 0.785; Render uses it both for the angle
        /// property and for the wave phase.
        /// </summary>
        public const double DEGR_PI = Math.PI / 180.0;
        /// <summary>
        /// Read once when the type is initialized, so later UI culture changes do not reach the
        /// labels; callers compare it against the exact strings "French" and "Russian".
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

		/// <summary>
		/// Render settings copied from the config token in OnSetRenderInfo and only read during
		/// rendering; their ranges come from OnCreatePropertyCollection.
		/// </summary>
		private double Amount1;
		private double Amount2;
		private int Amount3;
		private int Amount4;
		private double Amount5;
		/// <summary>
		/// Ordinal of the chosen Amount6Options member.
		/// </summary>
		private byte Amount6;
		private bool Amount7;
		private double Amount8;
		private double Amount9;
		/// <summary>
		/// Mix percentage 0..100; Render turns it into a 0..1 blend weight.
		/// </summary>
		private int Amount10;
		/// <summary>
		/// Anti-alias level 0..5; 0 takes one sample per pixel, n takes n·n + 1 samples.
		/// </summary>
		private int Amount11;

        /// <summary>
        /// Any culture name other than the two matched falls through to the English name.
        /// </summary>
        public static string StaticName
		{
			get
			{
				bool flag = DistortingMirrorPlugin.CICC == "French";
				string text;
				if (flag)
				{
					text = "Miroir déformant";
				}
				else
				{
					bool flag2 = DistortingMirrorPlugin.CICC == "Russian";
					if (flag2)
					{
						text = "Кривое зеркало";
					}
					else
					{
						text = "Distorting Mirror";
					}
				}
				return text;
			}
		}

		public static string StaticDescription
		{
            get
            {
                // Unlike the other localized properties, this one switches on the culture's name
                // code, so only the exact names "fr" and "ru" take their own branches.
                var text = CultureInfo.CurrentUICulture.Name;
                switch (text)
                {
                    case "fr":
                        return "Déformation comme un miroir qu'on trouve dans une foire aux manèges.";
                    case "ru":
                        return "Mirror distortion you might have in an amusement park.";
                    default:
                        return "Mirror distortion you might have in an amusement park.";
                }
            }
        }

		public static string StaticCopyright
		{
			get
			{
				bool flag = DistortingMirrorPlugin.CICC == "French";
				string text;
				if (flag)
				{
					text = "Copyright ©2017 par MelraRio\nTous droits réservés.";
				}
				else
				{
					bool flag2 = DistortingMirrorPlugin.CICC == "Russian";
					if (flag2)
					{
						text = "Copyright ©MelraRio, 2017\nВсе права защищены.";
					}
					else
					{
						text = "Copyright ©2017 by MelraRio\nAll rights reserved.";
					}
				}
				return text;
			}
		}

		/// <summary>
		/// Creates a new Bitmap on every read from the resource embedded under this type's
		/// namespace; the image must be embedded under that name or the constructor fails.
		/// </summary>
		public static Image StaticIcon
		{
			get
			{
				return new Bitmap(typeof(DistortingMirrorPlugin), "Distorting Mirror.png");
			}
		}

		public static string SubmenuName
		{
			get
			{
				return SubmenuNames.Distort;
			}
		}

		/// <summary>
		/// The Configurable flag makes the host show the dialog built by OnCreateConfigUI before
		/// rendering.
		/// </summary>
		public DistortingMirrorPlugin() : base(DistortingMirrorPlugin.StaticName, DistortingMirrorPlugin.StaticIcon, DistortingMirrorPlugin.SubmenuName, EffectFlags.Configurable)
		{
		}

		protected override PropertyCollection OnCreatePropertyCollection()
		{
			List<Property> list = new List<Property>();
			List<PropertyCollectionRule> list2 = new List<PropertyCollectionRule>();
			list.Add(new DoubleProperty(DistortingMirrorPlugin.PropertyNames.Amount1, 10.0, -500.0, 500.0));
			list.Add(new DoubleProperty(DistortingMirrorPlugin.PropertyNames.Amount2, 10.0, -500.0, 500.0));
			// A lower bound of 1 keeps the divisions w / Amount3 and h / Amount4 in Render from
			// dividing by zero.
			list.Add(new Int32Property(DistortingMirrorPlugin.PropertyNames.Amount3, 1, 1, 500));
			list.Add(new Int32Property(DistortingMirrorPlugin.PropertyNames.Amount4, 1, 1, 500));
			list.Add(new DoubleProperty(DistortingMirrorPlugin.PropertyNames.Amount5, 45.0, -180.0, 180.0));
			list.Add(StaticListChoiceProperty.CreateForEnum<DistortingMirrorPlugin.Amount6Options>(DistortingMirrorPlugin.PropertyNames.Amount6, DistortingMirrorPlugin.Amount6Options.Amount6Option1, false));
			list.Add(new BooleanProperty(DistortingMirrorPlugin.PropertyNames.Amount7, false));
			list.Add(new DoubleProperty(DistortingMirrorPlugin.PropertyNames.Amount8, 0.0, -500.0, 500.0));
			list.Add(new DoubleProperty(DistortingMirrorPlugin.PropertyNames.Amount9, 0.0, -500.0, 500.0));
			// Defaults to 100, which Render treats as the full effect with no blending.
			list.Add(new Int32Property(DistortingMirrorPlugin.PropertyNames.Amount10, 100, 0, 100));
			// The default of 2 gives five samples per pixel.
			list.Add(new Int32Property(DistortingMirrorPlugin.PropertyNames.Amount11, 2, 0, 5));
			// The final true inverts the binding, so the X and Y variation sliders are read-only
			// while the Amount7 checkbox is off, matching Render, which ignores them then.
			list2.Add(new ReadOnlyBoundToBooleanRule(DistortingMirrorPlugin.PropertyNames.Amount8, DistortingMirrorPlugin.PropertyNames.Amount7, true));
			list2.Add(new ReadOnlyBoundToBooleanRule(DistortingMirrorPlugin.PropertyNames.Amount9, DistortingMirrorPlugin.PropertyNames.Amount7, true));
			return new PropertyCollection(list, list2);
		}

		protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
		{
			// Starts from the host's default controls and then adjusts step sizes and labels;
			// properties not adjusted here keep their defaults.
			ControlInfo controlInfo = PropertyBasedEffect.CreateDefaultConfigUI(props);
			// Fine steps for the wave sliders, whose range is ±500.
			controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount1, ControlInfoPropertyNames.SliderLargeChange, 0.25);
			controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount1, ControlInfoPropertyNames.SliderSmallChange, 0.05);
			controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount1, ControlInfoPropertyNames.UpDownIncrement, 0.01);
			controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount2, ControlInfoPropertyNames.SliderLargeChange, 0.25);
			controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount2, ControlInfoPropertyNames.SliderSmallChange, 0.05);
			controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount2, ControlInfoPropertyNames.UpDownIncrement, 0.01);
			// The angle is shown as a dial in whole degrees.
			controlInfo.SetPropertyControlType(DistortingMirrorPlugin.PropertyNames.Amount5, PropertyControlType.AngleChooser);
			controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount5, ControlInfoPropertyNames.DecimalPlaces, 0);
			// Looked up once so each language branch can rename the three mode choices.
			PropertyControlInfo propertyControlInfo = controlInfo.FindControlForPropertyName(DistortingMirrorPlugin.PropertyNames.Amount6);
			// A blank label leaves the checkbox showing only its description text, which is set
			// per language below.
			controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, string.Empty);
			controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount8, ControlInfoPropertyNames.SliderLargeChange, 0.25);
			controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount8, ControlInfoPropertyNames.SliderSmallChange, 0.05);
			controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount8, ControlInfoPropertyNames.UpDownIncrement, 0.01);
			controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount9, ControlInfoPropertyNames.SliderLargeChange, 0.25);
			controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount9, ControlInfoPropertyNames.SliderSmallChange, 0.05);
			controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount9, ControlInfoPropertyNames.UpDownIncrement, 0.01);
			// All three branches set the same properties; any culture other than French or Russian
			// gets English.
			bool flag = DistortingMirrorPlugin.CICC == "French";
			if (flag)
			{
				controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Vague horizontale (X)");
				controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Vague verticale (Y)");
				controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Nombre X");
				controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Nombre Y");
				controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Angle");
				controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Mode");
				propertyControlInfo.SetValueDisplayName(DistortingMirrorPlugin.Amount6Options.Amount6Option1, "Ensemble X,Y");
				propertyControlInfo.SetValueDisplayName(DistortingMirrorPlugin.Amount6Options.Amount6Option2, "Vagues X");
				propertyControlInfo.SetValueDisplayName(DistortingMirrorPlugin.Amount6Options.Amount6Option3, "Vagues Y");
				controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount7, ControlInfoPropertyNames.Description, "Faire des variations");
				controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, "variation X");
				controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "variation Y");
				controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, "mixage de l'effet");
				controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, "Qualité (AntiAlias)");
			}
			else
			{
				bool flag2 = DistortingMirrorPlugin.CICC == "Russian";
				if (flag2)
				{
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Кривизна по X");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Кривизна по Y");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Коррекция по X");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Коррекция по Y");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Угол");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Режим");
					propertyControlInfo.SetValueDisplayName(DistortingMirrorPlugin.Amount6Options.Amount6Option1, "Волны по X и Y");
					propertyControlInfo.SetValueDisplayName(DistortingMirrorPlugin.Amount6Options.Amount6Option2, "Волны по X");
					propertyControlInfo.SetValueDisplayName(DistortingMirrorPlugin.Amount6Options.Amount6Option3, "Волны по Y");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount7, ControlInfoPropertyNames.Description, "Использовать вариации");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, "Вариации по X");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Вариации по Y");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, "Смешивание");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, "Качество (сглаживание)");
				}
				else
				{
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Wave X Amount");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Wave Y Amount");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "X amount");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Y amount");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Angle");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Mode");
					propertyControlInfo.SetValueDisplayName(DistortingMirrorPlugin.Amount6Options.Amount6Option1, "Both X,Y");
					propertyControlInfo.SetValueDisplayName(DistortingMirrorPlugin.Amount6Options.Amount6Option2, "Waves X");
					propertyControlInfo.SetValueDisplayName(DistortingMirrorPlugin.Amount6Options.Amount6Option3, "Waves Y");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount7, ControlInfoPropertyNames.Description, "Use variations");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, "X variation");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Y variation");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, "Effect Mix");
					controlInfo.SetPropertyControlValue(DistortingMirrorPlugin.PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, "Quality (AntiAlias)");
				}
			}
			return controlInfo;
		}

		/// <summary>
		/// Called by the host before OnRender with the latest dialog values; the fields have to be
		/// filled here because Render never reads the token.
		/// </summary>
		protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
		{
			this.Amount1 = newToken.GetProperty<DoubleProperty>(DistortingMirrorPlugin.PropertyNames.Amount1).Value;
			this.Amount2 = newToken.GetProperty<DoubleProperty>(DistortingMirrorPlugin.PropertyNames.Amount2).Value;
			this.Amount3 = newToken.GetProperty<Int32Property>(DistortingMirrorPlugin.PropertyNames.Amount3).Value;
			this.Amount4 = newToken.GetProperty<Int32Property>(DistortingMirrorPlugin.PropertyNames.Amount4).Value;
			this.Amount5 = newToken.GetProperty<DoubleProperty>(DistortingMirrorPlugin.PropertyNames.Amount5).Value;
			// The choice property holds an enum value; casting through int stores its ordinal, 0
			// to 2.
			this.Amount6 = (byte)(int)newToken.GetProperty<StaticListChoiceProperty>(DistortingMirrorPlugin.PropertyNames.Amount6).Value;
			this.Amount7 = newToken.GetProperty<BooleanProperty>(DistortingMirrorPlugin.PropertyNames.Amount7).Value;
			this.Amount8 = newToken.GetProperty<DoubleProperty>(DistortingMirrorPlugin.PropertyNames.Amount8).Value;
			this.Amount9 = newToken.GetProperty<DoubleProperty>(DistortingMirrorPlugin.PropertyNames.Amount9).Value;
			this.Amount10 = newToken.GetProperty<Int32Property>(DistortingMirrorPlugin.PropertyNames.Amount10).Value;
			this.Amount11 = newToken.GetProperty<Int32Property>(DistortingMirrorPlugin.PropertyNames.Amount11).Value;
			base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
		}

		protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
		{
			props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
			Version version = Assembly.GetExecutingAssembly().GetName().Version;
			string text = string.Concat(new object[]
			{
				" V",
				version.Major,
				".",
				version.Minor,
				".",
				version.Build,
				".",
				version.Revision,
				"\n\n",
				DistortingMirrorPlugin.StaticDescription,
				"\n"
			});
			props[ControlInfoPropertyNames.WindowTitle].Value = DistortingMirrorPlugin.StaticName;
			props[ControlInfoPropertyNames.WindowHelpContent].Value = DistortingMirrorPlugin.StaticName + text + "\n" + DistortingMirrorPlugin.StaticCopyright;
			base.OnCustomizeConfigUIWindowProperties(props);
		}
	
		/// <summary>
		/// The host may split the work across calls; each call renders rois[startIndex] through
		/// rois[startIndex + length − 1], one rectangle at a time.
		/// </summary>
		protected override void OnRender(Rectangle[] rois, int startIndex, int length)
		{
            if (length == 0) return;
            for (int i = startIndex; i < startIndex + length; ++i)
				{
					this.Render(this.DstArgs.Surface, this.SrcArgs.Surface, rois[i]);
				}
		}

		/// <summary>
		/// Blends each colour channel as effect·intensity + source·(1 − intensity), truncated to a
		/// byte, while alpha stays the effect pixel's; e.g. intensity 0.25, effect R 200 and source
		/// R 40 give 50 + 30 = 80.
		/// </summary>
		private ColorBgra EffectMix(ColorBgra dstpix, ColorBgra srcpix, double intensity)
		{
            dstpix.R = (byte)(dstpix.R * intensity + (1.0 - intensity) * srcpix.R);
            dstpix.G = (byte)(dstpix.G * intensity + (1.0 - intensity) * srcpix.G);
            dstpix.B = (byte)(dstpix.B * intensity + (1.0 - intensity) * srcpix.B);
            return dstpix;
		}

		/// <summary>
		/// Wave phases use absolute pixel coordinates, and sizes and wrapping use the whole
		/// selection rather than the rectangle passed in, so the result does not depend on how the
		/// host splits the work.
		/// </summary>
		private void Render(Surface dst, Surface src, Rectangle rect)
		{
			Rectangle selection = base.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
			float param_WaveX = (float)this.Amount1;
			float param_WaveY = (float)this.Amount2;
			float param_RAngle = (float)((double)this.Amount5 * DistortingMirrorPlugin.DEGR_PI);
			int x_Left = selection.Left;
			// Inclusive right and bottom edges, used for the bounds tests and the wrapping below.
			int x_Right = selection.Right - 1;
			int y_Top = selection.Top;
			int y_Bottom = selection.Bottom - 1;
			float w = (float)(selection.Right - selection.Left);
			float h = (float)(selection.Bottom - selection.Top);
			// Sets how much the other coordinate shifts the wave phase: with a 400-pixel-wide
			// selection and Amount3 = 1, moving 400 pixels in x adds 1 degree to the cosine phase.
			float par_Xwaves = w / (float)this.Amount3;
			float par_Ywaves = h / (float)this.Amount4;
			// Variation is given per 100 pixels: Amount8 = 50 adds 0.5 to the X amplitude for each
			// pixel of x.
			float vari_x = (float)this.Amount8 / 100f;
			float vari_y = (float)this.Amount9 / 100f;
			int x = 0;
			int y = 0;
			byte mod = this.Amount6;
			double mode = (double)this.Amount10 / 100.0;
			ColorBgra ColBgra;
			int quality = this.Amount11;
			// Quality 2 gives 2·2 + 1 = 5 sub-pixel samples; quality 0 gives 1, which is unused
			// because the single-sample path runs instead.
			int sampleCount = quality * quality + 1;
			PointF[] array = new PointF[sampleCount];
			// Spreads the offsets over the unit square; for quality 2 they are (0, 0), (0.4, 0.2),
			// (0.8, 0.4), (0.2, 0.6) and (0.6, 0.8).
			for (int i = 0; i < sampleCount; i++)
			{
				double offsetX = (double)(i * quality) / (double)sampleCount;
				double offsetY = (double)i / (double)sampleCount;
				// Keeps only the fractional part, so 1.2 becomes 0.2.
				offsetX -= (double)((int)offsetX);
				ref PointF ptrhere = ref array[i];
				ptrhere = new PointF((float)offsetX, (float)offsetY);
			}
			for (int y2 = rect.Top; y2 < rect.Bottom; ++y2)
			{
				// Checked once per row, so a cancelled render stops between rows and leaves the
				// remaining destination rows unwritten.
				if (this.IsCancelRequested) return;
				// With variations on, the Y amplitude grows linearly with the row: Amount2 = 10
				// and Amount9 = 20 give 10 + 0.2·y, which is 30 at row 100.
				if (vari_y != 0f && Amount7)
				{
					param_WaveY = (float)this.Amount2 + (float)y2 * vari_y;
				}
				for (int x3 = rect.Left; x3 < rect.Right; ++x3)
				{
					// Single-sample path: one displaced lookup per pixel.
					if (quality <= 0)
					{
						if (vari_x != 0f && Amount7)
						{
							param_WaveX = (float)this.Amount1 + (float)x3 * vari_x;
						}
						// Both phases are in degrees: the pixel's own coordinate plus a small
						// share of the other one, shifted by the angle. x moves by A·(sin − cos)
						// and y by the opposite sign of that difference, so pixels shift along a
						// diagonal.
						double pix_sin = Math.Sin((double)((float)x3 + (float)y2 / par_Ywaves) * DEGR_PI + (double)param_RAngle);
						double pix_cos = Math.Cos((double)((float)y2 + (float)x3 / par_Xwaves) * DEGR_PI + (double)param_RAngle);
						// E.g. angle 45°, both amplitudes 10, pixel (0, 90) in a tall selection:
						// sin ≈ 0.707 and cos(135°) ≈ −0.707, so x ≈ 0.5 + 14.1 → 14 and y ≈ 90.5
						// − 14.1 → 76; the added 0.5 rounds non-negative values.
						x = (int)(0.5f + (float)x3 + param_WaveX * pix_sin - param_WaveX * pix_cos);
						y = (int)(0.5f + (float)y2 - param_WaveY * pix_sin + param_WaveY * pix_cos);
						// A coordinate past the right or bottom edge wraps back by the selection
						// size: with left 0 and width 400, x = 405 becomes 5.
						if (x < x_Left || x > x_Right) x = ((x - x_Left) % (int)w + x_Left);
						if (y < y_Top || y > y_Bottom) y = ((y - y_Top) % (int)h + y_Top);
						// The mode decides which coordinates keep their displacement; the others
						// fall back to the pixel's own x3 or y2.
						if (mod == (int)Amount6Options.Amount6Option1)
						{
							ColBgra = src.GetBilinearSample((float)x, (float)y);
						}
						else if (mod == (int)Amount6Options.Amount6Option2)
						{
							ColBgra = src.GetBilinearSample((float)x, (float)y2);
						}
						else
						{
							ColBgra = src.GetBilinearSample((float)x3, (float)y);
						}
						// Fully transparent samples are replaced by the untouched source pixel.
						if (ColBgra.A == 0) ColBgra = src[x3, y2];
						// Blending is skipped at 100 percent, where EffectMix would return the
						// effect pixel unchanged anyway.
						if (Amount10 < 100)
						dst[x3, y2] = this.EffectMix(ColBgra, src[x3, y2], mode);
						else
						dst[x3, y2] = ColBgra;
					}
					else
					{
						// The integer sums hold at most 26 samples of 255 each, so they cannot
						// overflow.
						int sumB = 0;
						int sumG = 0;
						int sumR = 0;
						int sumA = 0;
						int count = 0;
						// Starts as the source pixel so that, if every sample falls outside the
						// selection, the pixel keeps its original colour before mixing.
						ColBgra = src[x3, y2];
						foreach (PointF offset in array)
						{
							float dx = (float)(offset.X + x3);
							float dy = (float)(offset.Y + y2);
							// Sub-pixel positions past the inclusive edges are dropped; with
							// quality 2, only the (0, 0) offset survives on the right-most column.
							if (dx < x_Left || dx > x_Right || dy < y_Top || dy > y_Bottom) continue;
							count++;
							// Per sample, the X amplitude follows the sample's fractional x, while
							// the Y amplitude stays the row value set above.
							if (vari_x != 0f && Amount7)
							{
								param_WaveX = (float)this.Amount1 + dx * vari_x;
							}
							double pix_sin = Math.Sin((double)(dx + dy / par_Ywaves) * DEGR_PI + (double)param_RAngle);
							double pix_cos = Math.Cos((double)(dy + dx / par_Xwaves) * DEGR_PI + (double)param_RAngle);
							x = (int)(0.5f + dx + param_WaveX * pix_sin - param_WaveX * pix_cos);
							y = (int)(0.5f + dy - param_WaveY * pix_sin + param_WaveY * pix_cos);
							if (x < x_Left || x > x_Right)
								x = ((x - x_Left) % (int)w + x_Left);
							if (y < y_Top || y > y_Bottom)
								y = ((y - y_Top) % (int)h + y_Top);
							if (mod == (int)Amount6Options.Amount6Option1)
							{
								ColBgra = src.GetBilinearSample((float)x, (float)y);
							}
							else if (mod == (int)Amount6Options.Amount6Option2)
							{
								ColBgra = src.GetBilinearSample((float)x, (float)y2);
							}
							else
							{
								ColBgra = src.GetBilinearSample((float)x3, (float)y);
							}
							if (ColBgra.A == 0) ColBgra = src[x3, y2];
							sumR += ColBgra.R;
							sumG += ColBgra.G;
							sumB += ColBgra.B;
							sumA += ColBgra.A;
						}
						// The average uses integer division, so red samples 10, 11 and 11 give 32
						// / 3 = 10; with no counted samples, the starting source pixel is kept.
						if (count != 0)
						{
							ColBgra.R = (byte)(sumR / count);
							ColBgra.G = (byte)(sumG / count);
							ColBgra.B = (byte)(sumB / count);
							ColBgra.A = (byte)(sumA / count);
						}
						if (Amount10 < 100)
							dst[x3, y2] = this.EffectMix(ColBgra, src[x3, y2], mode);
						else
							dst[x3, y2] = ColBgra;
					}
				}
			}
		}
	}
}
