/*
 * Detects edges in a Paint.NET image and paints them in two colors. A pixel counts as an edge when
 * its summed RGB difference from an enabled neighbor exceeds a threshold; it is painted with the
 * dark or the light color depending on which of the two is brighter. Other pixels are kept,
 * blurred with a weighted 3x3 kernel, or replaced by a background color. The host first builds the
 * properties and dialog, then calls OnSetRenderInfo to copy the token into fields. Only after that
 * does it call OnRender, whose Render method reads those fields through TestChanel, ColorBreak and
 * EffectMix.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;

namespace OverlinerEffect
{
	[PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Overliner")]
	public class OverlinerEffectPlugin : PropertyBasedEffect
	{
		/// <summary>
		/// CICC holds the English name of the UI culture, and the comparison is exact. A
		/// translation is chosen only when that name is exactly French or Russian; anything else
		/// falls back to English.
		/// </summary>
		public static string StaticName => (CICC != "French") ? ((CICC != "Russian") ? "Overliner" : "Маркер") : "Surligneur";

		public static string StaticDescription
		{
			get
			{
				// Unlike the other localized members, this one switches on the culture Name, so
				// only the neutral codes fr and ru select a translation.
				string cultureName = CultureInfo.CurrentUICulture.Name;

				switch (cultureName)
				{
					case "fr":

						return "Ajoute un bord avec deux couleurs entre les zones de couleurs différentes.";

					case "ru":

						return "Добавление двухцветных штрихов между областями различных цветов.";

					default:

						return "Adds an edge with two colors between areas of different colors.";
				}
			}
		}

		public static string StaticCopyright =>
			(CICC != "French") ?
			((CICC != "Russian") ? 
			"Copyright ©2017 by MelraRio\nAll rights reserved." : "Copyright ©MelraRio, 2017\nВсе права защищены.") : 
			"Copyright ©2017 par MelraRio\nTous droits réservés.";

		/// <summary>
		/// Loads a resource named Overliner.png, scoped to this type's namespace, and creates a new
		/// Bitmap on every access.
		/// </summary>
		public static Image StaticIcon => new Bitmap(typeof(OverlinerEffectPlugin), "Overliner.png");

		public static string SubmenuName => SubmenuNames.Stylize;

		/// <summary>
		/// Static, so it is set once when the type initializes and read by StaticName before the
		/// base constructor runs. A later change of UI culture is not picked up.
		/// </summary>
		public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

		/// <summary>
		/// EffectFlags.Configurable makes the host show the dialog built by
		/// OnCreatePropertyCollection and OnCreateConfigUI.
		/// </summary>
		public OverlinerEffectPlugin() : base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable) { }

		/// <summary>
		/// These keys tie together the property list, the UI labels and the token reads in
		/// OnSetRenderInfo.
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
			Amount15,
			Amount16,
			Amount17,
			Amount18
		}

		/// <summary>
		/// The choice index becomes the byte Amount14, going by the English labels: 0 none, 1 blur
		/// with liner, 2 blur only, 3 show noise. Render and ColorBreak test it numerically (&gt;
		/// 0, &lt; 2, == 3), so reordering these members changes behavior.
		/// </summary>
		public enum Amount14Options
		{
			Amount14Option1,
			Amount14Option2,
			Amount14Option3,
			Amount14Option4
		}

		/// <summary>
		/// Edge threshold, compared against the sum of absolute R, G and B differences. That sum
		/// ranges from 0 to 765, while this value can only reach 255.
		/// </summary>
		int Amount1 = 10;
		/// <summary>
		/// When false, non-edge pixels become BackColor instead of keeping or blurring the source.
		/// </summary>
		bool Amount2 = true;
		/// <summary>
		/// Swaps the dark and light colors in OnSetRenderInfo.
		/// </summary>
		bool Amount3 = false;
		/// <summary>
		/// Amount4 to Amount7 enable the up, right, down and left neighbor tests.
		/// </summary>
		bool Amount4 = true;
		bool Amount5 = true;
		bool Amount6 = true;
		bool Amount7 = true;
		/// <summary>
		/// These defaults are placeholders; OnSetRenderInfo overwrites all three colors from the
		/// token before any render.
		/// </summary>
		ColorBgra Amount8 = ColorBgra.FromBgr(0, 0, 0);
		ColorBgra Amount9 = ColorBgra.FromBgr(0, 0, 0);
		ColorBgra Amount10 = ColorBgra.FromBgr(0, 0, 0);
		/// <summary>
		/// Amount11 to Amount13 include red, green and blue in the difference; TestChanel
		/// neutralizes any channel that is off.
		/// </summary>
		bool Amount11 = true;
		bool Amount12 = true;
		bool Amount13 = true;
		/// <summary>
		/// Blur mode index taken from Amount14Options.
		/// </summary>
		byte Amount14;
		/// <summary>
		/// Effect strength in percent; below 100 the result is blended with the source.
		/// </summary>
		int Amount15 = 100;
		/// <summary>
		/// Kernel weights for the center, edges and corners. The center pixel actually receives
		/// Amount16 + Amount17.
		/// </summary>
		int Amount16 = 1;
		int Amount17 = 1;
		int Amount18 = 1;

		/// <summary>
		/// Working copies of Amount8 to Amount10. They are reloaded with each new token because
		/// the Amount3 swap mutates them in place, and they are set before the render threads
		/// start, which only read them.
		/// </summary>
		ColorBgra DarkColor;
		ColorBgra LiteColor;
		ColorBgra BackColor;

		protected override PropertyCollection OnCreatePropertyCollection()
		{
			List<Property> props = new List<Property>();

			// The primary color becomes the default dark color, and the secondary color the
			// default light and background colors. Alpha is forced opaque.
			ColorBgra borderColor = EnvironmentParameters.PrimaryColor;
			borderColor.A = 255;

			ColorBgra backColor = EnvironmentParameters.SecondaryColor;
			backColor.A = 255;

			// Threshold slider from 0 to 255, default 10.
			props.Add(new Int32Property(PropertyNames.Amount1, 10, 0, 255));
			props.Add(new BooleanProperty(PropertyNames.Amount2, true));
			props.Add(new BooleanProperty(PropertyNames.Amount3, false));
			props.Add(new BooleanProperty(PropertyNames.Amount4, true));
			props.Add(new BooleanProperty(PropertyNames.Amount5, true));
			props.Add(new BooleanProperty(PropertyNames.Amount6, true));
			props.Add(new BooleanProperty(PropertyNames.Amount7, true));
			// Colors are stored as opaque RGB integers so the ColorWheel control set in
			// OnCreateConfigUI can edit them.
			props.Add(new Int32Property(PropertyNames.Amount8, ColorBgra.ToOpaqueInt32(borderColor), 0x000000, 0xffffff));
			props.Add(new Int32Property(PropertyNames.Amount9, ColorBgra.ToOpaqueInt32(backColor), 0x000000, 0xffffff));
			props.Add(new Int32Property(PropertyNames.Amount10, ColorBgra.ToOpaqueInt32(backColor), 0x000000, 0xffffff));
			props.Add(new BooleanProperty(PropertyNames.Amount11, true));
			props.Add(new BooleanProperty(PropertyNames.Amount12, true));
			props.Add(new BooleanProperty(PropertyNames.Amount13, true));
			props.Add(StaticListChoiceProperty.CreateForEnum(PropertyNames.Amount14, Amount14Options.Amount14Option1, false));
			// Mix percentage, from 0 (source only) to 100 (effect only).
			props.Add(new Int32Property(PropertyNames.Amount15, 100, 0, 100));
			// The weights may be negative, which allows sharpening kernels but also lets the
			// divisor reach zero; Render skips the blur in that case.
			props.Add(new Int32Property(PropertyNames.Amount16, 1, -20, 20));
			props.Add(new Int32Property(PropertyNames.Amount17, 1, -20, 20));
			props.Add(new Int32Property(PropertyNames.Amount18, 1, -20, 20));

			List<PropertyCollectionRule> propRules = new List<PropertyCollectionRule>();
			// These three rules make the kernel weights read-only while the blur mode is the first
			// option, when Render does not use them.
			propRules.Add(new ReadOnlyBoundToValueRule<object, StaticListChoiceProperty>(PropertyNames.Amount16, PropertyNames.Amount14, Amount14Options.Amount14Option1, false));
			propRules.Add(new ReadOnlyBoundToValueRule<object, StaticListChoiceProperty>(PropertyNames.Amount17, PropertyNames.Amount14, Amount14Options.Amount14Option1, false));
			propRules.Add(new ReadOnlyBoundToValueRule<object, StaticListChoiceProperty>(PropertyNames.Amount18, PropertyNames.Amount14, Amount14Options.Amount14Option1, false));
			// Binds the background color's read-only state to the Amount2 checkbox; Render uses
			// BackColor only when Amount2 is false.
			propRules.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Amount10, PropertyNames.Amount2, false));

			return new PropertyCollection(props, propRules);
		}

		protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
		{
			ControlInfo configUI = CreateDefaultConfigUI(props);

			// Blanking the display name of a checkbox leaves only its Description as the visible
			// caption.
			configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, string.Empty);
			configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, string.Empty);
			configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, string.Empty);
			configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, string.Empty);
			configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, string.Empty);
			configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, string.Empty);
			configUI.SetPropertyControlType(PropertyNames.Amount8, PropertyControlType.ColorWheel);
			configUI.SetPropertyControlType(PropertyNames.Amount9, PropertyControlType.ColorWheel);
			configUI.SetPropertyControlType(PropertyNames.Amount10, PropertyControlType.ColorWheel);
			configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, string.Empty);
			configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.DisplayName, string.Empty);
			configUI.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.DisplayName, string.Empty);
			// With their names blanked, the two sliders sit under the single Center / Edges /
			// Corners label set on Amount16.
			configUI.SetPropertyControlValue(PropertyNames.Amount17, ControlInfoPropertyNames.DisplayName, string.Empty);
			configUI.SetPropertyControlValue(PropertyNames.Amount18, ControlInfoPropertyNames.DisplayName, string.Empty);

			// Fetched once and used in every language branch to label the four blur-mode choices.
			PropertyControlInfo BlurModeControlInfo = configUI.FindControlForPropertyName(PropertyNames.Amount14);

			// Chooses one of three label sets by CICC, so the dialog matches StaticName.
			if (CICC == "French")
			{
				configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Niveau de différence");
				configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.Description, "Conserver image");
				configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.Description, "Inverser couleurs");
				configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.Description, "Tester haut");
				configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.Description, "Tester droite");
				configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.Description, "Tester bas");
				configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.Description, "Tester gauche");
				configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, "Couleur sombre");
				configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Couleur claire");
				configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, "Couleur arrière-plan");
				configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.Description, "Rouge");
				configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.Description, "Vert");
				configUI.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.Description, "Bleu");

				configUI.SetPropertyControlValue(PropertyNames.Amount14, ControlInfoPropertyNames.DisplayName, "Mode flou");
				BlurModeControlInfo.SetValueDisplayName(Amount14Options.Amount14Option1, "Aucun");
				BlurModeControlInfo.SetValueDisplayName(Amount14Options.Amount14Option2, "Flou avec surligneur");
				BlurModeControlInfo.SetValueDisplayName(Amount14Options.Amount14Option3, "Flou seulement");
				BlurModeControlInfo.SetValueDisplayName(Amount14Options.Amount14Option4, "Montrer bruit");
				configUI.SetPropertyControlValue(PropertyNames.Amount15, ControlInfoPropertyNames.DisplayName, "Mixage de l'effet");
				configUI.SetPropertyControlValue(PropertyNames.Amount16, ControlInfoPropertyNames.DisplayName, "Facteur de Matrice Centre / Bords / Coins");
			}
			else if (CICC == "Russian")
			{
					configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Уровень различий");
					configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.Description, "Сохранять изображение");
					configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.Description, "Инвертировать цвета");
					configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.Description, "Различие сверху");
					configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.Description, "Различие справа");
					configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.Description, "Различие снизу");
					configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.Description, "Различие слева");
					configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, "Темный цвет");
					configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Светлый цвет");
					configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, "Цвет фона");
					configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.Description, "Красный");
					configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.Description, "Зеленый");
					configUI.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.Description, "Синий");
					configUI.SetPropertyControlValue(PropertyNames.Amount14, ControlInfoPropertyNames.DisplayName, "Режим размытия");
					BlurModeControlInfo.SetValueDisplayName(Amount14Options.Amount14Option1, "Нет");
					BlurModeControlInfo.SetValueDisplayName(Amount14Options.Amount14Option2, "Маркер и размытие");
					BlurModeControlInfo.SetValueDisplayName(Amount14Options.Amount14Option3, "Только размытие");
					BlurModeControlInfo.SetValueDisplayName(Amount14Options.Amount14Option4, "Отображать шум");
					configUI.SetPropertyControlValue(PropertyNames.Amount15, ControlInfoPropertyNames.DisplayName, "Смешивание");
					configUI.SetPropertyControlValue(PropertyNames.Amount16, ControlInfoPropertyNames.DisplayName, "Коэффициенты матрицы: центр / стороны / углы");
			}
			else
			{
				configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Difference level");
				configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.Description, "Keep image");
				configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.Description, "Switch colors");
				configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.Description, "Check Up");
				configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.Description, "Check Right");
				configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.Description, "Check Down");
				configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.Description, "Check Left");
				configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, "Dark Color");
				configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Light Color");
				configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, "Background Color");
				configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.Description, "Red");
				configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.Description, "Green");
				configUI.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.Description, "Blue");
				configUI.SetPropertyControlValue(PropertyNames.Amount14, ControlInfoPropertyNames.DisplayName, "Blur mode");
				BlurModeControlInfo.SetValueDisplayName(Amount14Options.Amount14Option1, "None");
				BlurModeControlInfo.SetValueDisplayName(Amount14Options.Amount14Option2, "Blur w/liner");
				BlurModeControlInfo.SetValueDisplayName(Amount14Options.Amount14Option3, "Blur only");
				BlurModeControlInfo.SetValueDisplayName(Amount14Options.Amount14Option4, "Show Noise");
				configUI.SetPropertyControlValue(PropertyNames.Amount15, ControlInfoPropertyNames.DisplayName, "Effect Mix");
				configUI.SetPropertyControlValue(PropertyNames.Amount16, ControlInfoPropertyNames.DisplayName, "Matrice factor Center / Edges / Corners");
			}

			return configUI;
		}

		protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
		{
			// Every value is copied into fields here because the render threads read only these
			// fields, never the token.
			Amount1 = newToken.GetProperty<Int32Property>(PropertyNames.Amount1).Value;
			Amount2 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount2).Value;
			Amount3 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount3).Value;
			Amount4 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount4).Value;
			Amount5 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount5).Value;
			Amount6 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount6).Value;
			Amount7 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount7).Value;
			// FromOpaqueInt32 yields alpha 255, so every painted color and BackColor is fully
			// opaque.
			Amount8 = ColorBgra.FromOpaqueInt32(newToken.GetProperty<Int32Property>(PropertyNames.Amount8).Value);
			Amount9 = ColorBgra.FromOpaqueInt32(newToken.GetProperty<Int32Property>(PropertyNames.Amount9).Value);
			Amount10 = ColorBgra.FromOpaqueInt32(newToken.GetProperty<Int32Property>(PropertyNames.Amount10).Value);
			Amount11 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount11).Value;
			Amount12 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount12).Value;
			Amount13 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount13).Value;
			// The choice value is a boxed enum, so it is unboxed to int and then narrowed to byte.
			Amount14 = (byte)(int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Amount14).Value;
			Amount15 = newToken.GetProperty<Int32Property>(PropertyNames.Amount15).Value;
			Amount16 = newToken.GetProperty<Int32Property>(PropertyNames.Amount16).Value;
			Amount17 = newToken.GetProperty<Int32Property>(PropertyNames.Amount17).Value;
			Amount18 = newToken.GetProperty<Int32Property>(PropertyNames.Amount18).Value;
			// The working colors are reset from the token on every call; otherwise a second swap
			// would undo the first.
			DarkColor = Amount8;
			LiteColor = Amount9;
			BackColor = Amount10;

			ColorBgra TempColor;
			if (Amount3)
			{
				TempColor = DarkColor;
				DarkColor = LiteColor;
				LiteColor = TempColor;
			}

			// Called last, so the fields are complete before the base class continues.
			base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
		}

		protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
		{
			props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
			// The four version parts come from the executing assembly, the one holding this
			// effect.
			Version version = Assembly.GetExecutingAssembly().GetName().Version;
			string seff = " V" + version.Major.ToString()
				+ "." + version.Minor.ToString()
				+ "." + version.Build.ToString()
				+ "." + version.Revision.ToString()
				+ "\n\n" + StaticDescription
				+ "\n";
			props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
			props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + seff + "\n" + StaticCopyright;
			base.OnCustomizeConfigUIWindowProperties(props);
		}

		protected override void OnRender(Rectangle[] rois, int startIndex, int length)
		{
			// Nothing to render for an empty slice.
			if (length == 0) return;
			for (int ri = startIndex; ri < startIndex + length; ++ri)
			{
				// Renders only the slice of rois from startIndex through startIndex + length - 1.
				Render(DstArgs.Surface, SrcArgs.Surface, rois[ri]);
			}
		}

		void Render(Surface dst, Surface src, Rectangle rect)
		{
			// Uses the bounding rectangle of the selection, so neighbor lookups are clamped to
			// that box rather than to the exact selection shape.
			Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

			ColorBgra CurrColor;
			bool borderFlag;
			double k = Amount15 / 100.0; // Фактор смешивания эффекта с оригиналом
			// The weights sum to 1 + 1*5 + 1*4 = 10 at the defaults. A zero sum skips the blur below.
			float matrixFactor = Amount16 + Amount17 * 5 + Amount18 * 4;
			for (int y = rect.Top; y < rect.Bottom; y++)
			{
				// Cancellation is checked once per row; a canceled render leaves the rest of the
				// rectangle unwritten.
				if (IsCancelRequested) return;
				// Clamping makes the top row compare against itself. The difference is then 0, so
				// no edge appears there; the bottom row gets the same treatment through DOWNline.
				int UPline = y - 1;
				if (UPline < selection.Top) UPline = selection.Top;
				int DOWNline = y + 1;
				if (DOWNline >= selection.Bottom) DOWNline = selection.Bottom - 1;
				for (int x = rect.Left; x < rect.Right; x++)
				{
					CurrColor = src[x, y];
					borderFlag = false; // флаг. если нет различий ( граница не определена ) пускать дальше и обрабатывать по матрице.
					// The up neighbor is read even when Amount4 is off, because UPline is also
					// needed by the blur.
					ColorBgra UP = TestChanel(src[x, UPline], CurrColor);
					// The tests run in the order up, down, left, right. The first one that finds
					// an edge sets borderFlag, and the remaining tests are skipped.
					if (Amount4 && borderFlag == false)
						CurrColor = ColorBreak(CurrColor, UP, ref borderFlag);
					if (Amount6 && borderFlag == false)
					{
						ColorBgra DOWN = TestChanel(src[x, DOWNline], CurrColor);
						CurrColor = ColorBreak(CurrColor, DOWN, ref borderFlag);
					}
					// Left and right are not clamped; instead they are skipped at the selection's
					// side columns.
					if (Amount7 && borderFlag == false && x > selection.Left)
					{
						ColorBgra LEFT = TestChanel(src[x - 1, y], CurrColor);
						CurrColor = ColorBreak(CurrColor, LEFT, ref borderFlag);
					}
					if (Amount5 && borderFlag == false && x < (selection.Right - 1))
					{
						ColorBgra RIGHT = TestChanel(src[x + 1, y], CurrColor);
						CurrColor = ColorBreak(CurrColor, RIGHT, ref borderFlag);
					}
					// Фильтр линейного размытия по матрице
					if (borderFlag == false)
					{
						// Without Amount2, every non-edge pixel becomes BackColor, and the blur is
						// never reached.
						if (Amount2 == false)
						{ CurrColor = BackColor; }
						else
						{
							// Blurs only when a blur mode is chosen and the weights do not sum to
							// zero. In modes 2 and 3 edge pixels keep their source color, because
							// borderFlag skips this block.
							if (Amount14 > 0 && matrixFactor != 0)
							{
								// Horizontal neighbors are clamped like the rows, so border pixels
								// reuse themselves in the kernel.
								int xl = x - 1;
								if (xl < selection.Left) xl = selection.Left;
								int xr = x + 1;
								if (xr >= selection.Right) xr = selection.Right - 1;
								// Integer sums can go negative or above 255 × 10 when weights are
								// negative or large; the clamp below handles both.
								int xR = 0, xG = 0, xB = 0;
								{
									xR += src[xl, UPline].R * Amount18;
									xG += src[xl, UPline].G * Amount18;
									xB += src[xl, UPline].B * Amount18;
									xR += src[x, UPline].R * Amount17;
									xG += src[x, UPline].G * Amount17;
									xB += src[x, UPline].B * Amount17;
									xR += src[xr, UPline].R * Amount18;
									xG += src[xr, UPline].G * Amount18;
									xB += src[xr, UPline].B * Amount18;
									xR += src[xl, y].R * Amount17;
									xG += src[xl, y].G * Amount17;
									xB += src[xl, y].B * Amount17;
									// The center weight is Amount16 + Amount17. That is why the
									// divisor counts Amount17 five times.
									xR += src[x, y].R * (Amount16 + Amount17);
									xG += src[x, y].G * (Amount16 + Amount17);
									xB += src[x, y].B * (Amount16 + Amount17);
									xR += src[xr, y].R * Amount17;
									xG += src[xr, y].G * Amount17;
									xB += src[xr, y].B * Amount17;
									xR += src[xl, DOWNline].R * Amount18;
									xG += src[xl, DOWNline].G * Amount18;
									xB += src[xl, DOWNline].B * Amount18;
									xR += src[x, DOWNline].R * Amount17;
									xG += src[x, DOWNline].G * Amount17;
									xB += src[x, DOWNline].B * Amount17;
									xR += src[xr, DOWNline].R * Amount18;
									xG += src[xr, DOWNline].G * Amount18;
									xB += src[xr, DOWNline].B * Amount18;
								}
								// Example: in a flat region with R = 100 at the default weights,
								// xR = 1000 and 1000 / 10 = 100. The result is truncated, then
								// clamped to 0 to 255. Alpha stays the source alpha.
								CurrColor.R = Int32Util.ClampToByte((int)(xR / matrixFactor));
								CurrColor.G = Int32Util.ClampToByte((int)(xG / matrixFactor));
								CurrColor.B = Int32Util.ClampToByte((int)(xB / matrixFactor));
							}
						}
					}
					// Show Noise mode: colors a pixel dark if the processing changed it by at most
					// the threshold, and light otherwise.
					if (Amount14 == 3)
					{
						ColorBgra NotACurrColor = TestChanel(src[x, y], CurrColor);
						int Delta = Math.Abs((CurrColor.R - NotACurrColor.R)) + Math.Abs((CurrColor.G - NotACurrColor.G)) + Math.Abs((CurrColor.B - NotACurrColor.B));
						// Example: blur moves R from 100 to 90 while G and B are unchanged, with
						// threshold 10. Delta is 10, which is at most 10, so the pixel becomes
						// DarkColor.
						if (Delta <= Amount1)
						{ CurrColor = DarkColor; }
						else
						{ CurrColor = LiteColor; }
					}
					// At 100 the effect color is written directly; below that EffectMix blends it
					// with the source pixel.
					if (Amount15 < 100)
					{ dst[x, y] = EffectMix(CurrColor, src[x, y], k); }
					else
					{ dst[x, y] = CurrColor; }
				}
			}
		}

		/// <summary>
		/// Per channel, returns intensity × effect + (1 - intensity) × source, truncated to a byte.
		/// Alpha is kept from the effect color.
		/// </summary>
		private ColorBgra EffectMix(ColorBgra dstpix, ColorBgra srcpix, double intensity)
		{
			// Example: effect R 200, source R 100, intensity 0.25 gives 50 + 75 = 125.
			dstpix.R = (byte)(dstpix.R * intensity + (1.0 - intensity) * srcpix.R);
			dstpix.G = (byte)(dstpix.G * intensity + (1.0 - intensity) * srcpix.G);
			dstpix.B = (byte)(dstpix.B * intensity + (1.0 - intensity) * srcpix.B);
			return dstpix;
		}

		/// <summary>
		/// Copies each excluded channel from cur into pix, so that channel contributes zero to any
		/// difference and to the brightness sum in ColorBreak.
		/// </summary>
		private ColorBgra TestChanel(ColorBgra pix, ColorBgra cur)
		{
			if (!Amount11) pix.R = cur.R;
			if (!Amount12) pix.G = cur.G;
			if (!Amount13) pix.B = cur.B;
			return pix;
		}

		/// <summary>
		/// Marks an edge by setting bord and, in modes 0 and 1, returns DarkColor or LiteColor. In
		/// modes 2 and 3 it returns the pixel unchanged, so the edge keeps its source color.
		/// </summary>
		private ColorBgra ColorBreak(ColorBgra CurrPixel, ColorBgra TempPixel, ref bool bord)
		{
			int delta = Math.Abs((CurrPixel.R - TempPixel.R)) + Math.Abs((CurrPixel.G - TempPixel.G)) + Math.Abs((CurrPixel.B - TempPixel.B));
			// The test is strict: a difference equal to Amount1 is not an edge, so a threshold of
			// 0 marks any difference at all.
			if (delta > Amount1)
			{
				bord = true;
				if (Amount14 < 2)
				{
					delta = CurrPixel.R + CurrPixel.G + CurrPixel.B;
					int med = TempPixel.R + TempPixel.G + TempPixel.B;
					// Compares RGB sums. Example: current pixel (10,10,10) against neighbor
					// (200,200,200) gives 30 < 600, so the pixel becomes DarkColor. Equal sums
					// choose LiteColor.
					if (delta < med)
						CurrPixel = DarkColor;
					else
						CurrPixel = LiteColor;
				}
			}
			return CurrPixel;
		}

	}
}
