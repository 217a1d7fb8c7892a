/*
 * Paint.NET effect plugin that draws a sunflower-like spiral of filled ellipses or rectangles over
 * the current selection. OnCreatePropertyCollection and OnCreateConfigUI build the dialog, and
 * OnSetRenderInfo copies the chosen values into instance fields before rendering. OnRender then
 * calls Render once for each region of interest. Render copies the source pixels of its rectangle
 * into the destination, then runs the whole seed loop with GDI+ clipped to that rectangle, so each
 * region keeps only its own part of the drawing. UI text is chosen by the static CICC English
 * culture name or by CurrentUICulture.Name.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
//for Keywords
using System.Reflection;
using System.Globalization;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace TournesolEffect
{
	public class PluginSupportInfo
		: IPluginSupportInfo
	{
		public string Author { get { return "MelraRio"; } }
		public string Copyright
		{
			// The assembly must carry an AssemblyCopyrightAttribute, or indexing [0] on the empty
			// attribute array throws.
			get { return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright; }
		}

		public string DisplayName
		{
			get { return ((AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product; }
		}

		public Version Version
		{
			get { return this.GetType().Assembly.GetName().Version; }
		}

		public Uri WebsiteUri
		{
			get { return new Uri("http://forums.getpaint.net/index.php?showtopic=111832"); }
		}
		
		public string plugin_browser_Keywords
		{
			get {
				// Name must equal exactly "fr" or "ru", which only the neutral cultures produce; a
				// specific culture such as "fr-FR" falls through to the default text.
				switch(CultureInfo.CurrentUICulture.Name) {
					case "fr": return "tournesol|texture|cercle|anneau|soleil|fleur|graine|spirale";
					case "ru": return "подсолнух|текстура|круг|кольцо|цветок|";
					default: return "tournesol|texture|circle|ring|sun|flower|seed" ;
				}
			}	
		}
		
		public string plugin_browser_Description
		{
			get {
				switch(CultureInfo.CurrentUICulture.Name) {
					case "fr": return "Dispose des cercles (ou carrés) à la façon des graines d'une fleur de tournesol,\nplusieurs spirales concentriques.";
					case "ru": return "Создайте круги (или квадраты), похожие на подсолнух.";
					default: return "Place circles (or squares) like Sun Flower Seeds.";
				}
			}	
		}
	}

	[PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Tournesol")]
	
	public class TournesolEffectPlugin
		: PropertyBasedEffect
	{
	//Important : Static= Class members have one copy of variable for all instances. 
	//            Non-Static= Class members have separate copies of variable for different instances. 
		public static string StaticName {
			get {
				// CICC holds the UI culture's English name, so this matches only when that name is
				// exactly "French"; specific cultures add a region in parentheses and get the
				// default branch.
				if ( CICC == "French" ) {
					return "Tournesol";
				}
				else if ( CICC == "Russian" ) {
					return "Подсолнух";
				}
				else {
					return "Tournesol";
				}
			}
		}
				
		public static Image StaticIcon {
			// Loads the embedded resource "Tournesol.png" scoped to this type's namespace,
			// creating a new Bitmap on every access.
			get { return new Bitmap(typeof(TournesolEffectPlugin), "Tournesol.png"); }
		}

		public static string SubmenuName {
			get { return "Texture"; }
		}

		public static string StaticDescription {
			get {
				switch(CultureInfo.CurrentUICulture.Name) {
					case "fr": return "Dispose des cercles (ou carrés) à la façon des graines d'une fleur de tournesol,\nplusieurs spirales concentriques.";
					case "ru": return "Создайте круги (или квадраты), похожие на подсолнух.";
					default: return "Place circles (or squares) like Sun Flower Seeds.";
				}
			}	
		}
		
		public static string StaticCopyright {
			get {
				if( CICC == "French" ) {
					return "Copyright ©2017 par MelraRio\nTous droits réservés.";
				}
				else if ( CICC == "Russian" ) {
					return "Copyright ©MelraRio, 2017\nВсе права защищены.";
				}
				else {
					return "Copyright ©2017 by MelraRio\nAll rights reserved.";
				}
			}
		}
		
		//language
		public static string CICC = CultureInfo.CurrentUICulture.EnglishName;
				
		/// <summary>
		/// Configurable makes the host show the dialog built from the property collection before
		/// rendering.
		/// </summary>
		public TournesolEffectPlugin()
			: base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable)
		{
		}

		/// <summary>
		/// Enum members serve as property keys shared by the property collection, the UI setup and
		/// OnSetRenderInfo; the dialog order follows the list in OnCreatePropertyCollection, not
		/// this enum.
		/// </summary>
		public enum PropertyNames
		{
			Quantity,
			Freq,
			Radius,
			RadiusInt,
			SeedRadius,
			RatioHV,
			RatioSeed,
			NumberOfColors,
			StartingColor,
			Alpha,
			Offset,
			SecColor,
			SeedBord,
			Squares, //for rectangles
			AntiAlias
		}
				
		//Configure your parameters
		
		private double Radius;                     //Tournesol distance
		/// <summary>
		/// Divided by 20 in Render to derive both the spiral exponent and the angle step between
		/// seeds.
		/// </summary>
		private double Freq;                       //Window Tournesol move
		private int Quantity;            		//Number of Circles
		/// <summary>
		/// Added straight into each seed's size, so it sets the smallest seed's diameter.
		/// </summary>
		private int SeedRadius;             		//Circles radius
		/// <summary>
		/// Range -100..100, mapped in Render to horizontal and vertical scales that always sum to
		/// 2.
		/// </summary>
		private int RatioHV;                       //Circles Ellipse
		private int RatioSeed;                     //Circles Ellipse on each
		private int RadiusInt;                     //Tournesol Internal radius
		private int Alpha;                       //Transparency
		/// <summary>
		/// Zero disables palette colors; otherwise it is how many consecutive palette entries are
		/// cycled.
		/// </summary>
		public int NumberOfColors;            		  //Choose max tertiary colors
		/// <summary>
		/// One-based palette index where the cycled range begins.
		/// </summary>
		public int StartingColor;            		  //Choose tertiary colors number
		private bool SecColor;                 //Use Secondary Color
		private bool SeedBord;                 //Use Tournesol Seed border (noir et largeur de pinceau)
		private bool Squares;                  //Use Squares instead of circles
		private bool AntiAlias;                 //pour le lissage des bords
		//for center offset (dx, dy):
		private Pair<double, double> Offset = Pair.Create(0.0, 0.0);
		

		/// <summary>
		/// Sets defaults and ranges; the minimums matter in Render, where Quantity of at least 1
		/// and Radius of at least 0.1 keep nbr / 10.0 and nbr / Radius from being zero.
		/// </summary>
		protected override PropertyCollection OnCreatePropertyCollection()
		{
			List<Property> props = new List<Property>();		
			props.Add(new Int32Property(PropertyNames.Quantity, 3000, 1, 20000));
			props.Add(new DoubleProperty(PropertyNames.Freq, 100, 0.1, 500));
			props.Add(new DoubleProperty(PropertyNames.Radius, 3, 0.1, 100));
			props.Add(new Int32Property(PropertyNames.RadiusInt, 0, -500, 500));
			props.Add(new Int32Property(PropertyNames.SeedRadius, 1, 0, 1000));
			props.Add(new Int32Property(PropertyNames.RatioHV, 0, -100, 100 ));
			props.Add(new Int32Property(PropertyNames.RatioSeed, 0, -100, 100 ));
			// Both palette values are capped at 96, matching the modulo 96 Render applies when
			// indexing the palette.
			props.Add(new Int32Property(PropertyNames.NumberOfColors, 0, 0, 96));
			props.Add(new Int32Property(PropertyNames.StartingColor, 1, 1, 96));		
			props.Add(new Int32Property(PropertyNames.Alpha, 255, 0, 255));
			// Offset is a fraction of the selection's width and height, so -2..2 lets the center
			// move up to twice the selection size past its middle.
			props.Add(new DoubleVectorProperty(PropertyNames.Offset, Pair.Create(0.0, 0.0), Pair.Create(-2.0, -2.0), Pair.Create(2.0, 2.0)));
			props.Add(new BooleanProperty(PropertyNames.SecColor, false));
			props.Add(new BooleanProperty(PropertyNames.SeedBord, false));
			props.Add(new BooleanProperty(PropertyNames.Squares, false));
			props.Add(new BooleanProperty(PropertyNames.AntiAlias, true));
			return new PropertyCollection(props);
		}
		
		/// <summary>
		/// Controls given an empty display name show no heading of their own and read under the
		/// preceding combined label, such as "Radius: Overall / Internal / Seed"; checkboxes get
		/// their visible text through Description instead.
		/// </summary>
		protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
		{
			ControlInfo info = CreateDefaultConfigUI(props);
			info.SetPropertyControlValue(PropertyNames.SeedRadius, ControlInfoPropertyNames.DisplayName, string.Empty);
			info.SetPropertyControlValue(PropertyNames.RadiusInt, ControlInfoPropertyNames.DisplayName, string.Empty);
			info.SetPropertyControlValue(PropertyNames.RatioSeed, ControlInfoPropertyNames.DisplayName, string.Empty);
			info.SetPropertyControlValue(PropertyNames.SecColor, ControlInfoPropertyNames.DisplayName, string.Empty);
			info.SetPropertyControlValue(PropertyNames.SeedBord, ControlInfoPropertyNames.DisplayName, string.Empty);
			info.SetPropertyControlValue(PropertyNames.Squares, ControlInfoPropertyNames.DisplayName, string.Empty);
			info.SetPropertyControlValue(PropertyNames.AntiAlias, ControlInfoPropertyNames.DisplayName, string.Empty);
			info.SetPropertyControlValue(PropertyNames.StartingColor, ControlInfoPropertyNames.DisplayName, string.Empty);
			
			
			if( CICC == "French" ) {
				info.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.DisplayName, "Quantité de graines");
				info.SetPropertyControlValue(PropertyNames.Freq, ControlInfoPropertyNames.DisplayName, "Fréquence");
				info.SetPropertyControlValue(PropertyNames.Radius, ControlInfoPropertyNames.DisplayName, "Rayon: Global / Intérieur / Graine");
				info.SetPropertyControlValue(PropertyNames.RatioHV, ControlInfoPropertyNames.DisplayName, "Ratio Horizontal-Vertical : Global / Graine");
				info.SetPropertyControlValue(PropertyNames.NumberOfColors, ControlInfoPropertyNames.DisplayName, "Couleur de la palette courante : Nombre / Départ");
				info.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Transparence");
				info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Position du centre");
				info.SetPropertyControlValue(PropertyNames.SecColor, ControlInfoPropertyNames.Description, "Utiliser couleur secondaire");
				info.SetPropertyControlValue(PropertyNames.SeedBord, ControlInfoPropertyNames.Description, "Ajouter un bord à la graine (noir et largeur de pinceau)");
				info.SetPropertyControlValue(PropertyNames.Squares, ControlInfoPropertyNames.Description, "Dessiner des carrés");
				info.SetPropertyControlValue(PropertyNames.AntiAlias, ControlInfoPropertyNames.Description, "Anti-alias");
			}
			else if ( CICC == "Russian" ) {
				info.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.DisplayName, "Количество семян");
				info.SetPropertyControlValue(PropertyNames.Freq, ControlInfoPropertyNames.DisplayName, "Частота");
				info.SetPropertyControlValue(PropertyNames.Radius, ControlInfoPropertyNames.DisplayName, "Радиус: Общий / Внутренний / Семени");
				info.SetPropertyControlValue(PropertyNames.RatioHV, ControlInfoPropertyNames.DisplayName, "Пропорции (X / Y): Общие / Семени");
				info.SetPropertyControlValue(PropertyNames.NumberOfColors, ControlInfoPropertyNames.DisplayName, "Цвета из палитры: Количество / Начальный");
				info.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Прозрачность");
				info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Позиция центра");
				info.SetPropertyControlValue(PropertyNames.SecColor, ControlInfoPropertyNames.Description, "Использовать дополнительный цвет");
				info.SetPropertyControlValue(PropertyNames.SeedBord, ControlInfoPropertyNames.Description, "Добавить контур семян (черный в размер кисти)");
				info.SetPropertyControlValue(PropertyNames.Squares, ControlInfoPropertyNames.Description, "Квадраты");
				info.SetPropertyControlValue(PropertyNames.AntiAlias, ControlInfoPropertyNames.Description, "Сглаживание");
			}
			else {
				info.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.DisplayName, "Quantity of seeds");
				info.SetPropertyControlValue(PropertyNames.Freq, ControlInfoPropertyNames.DisplayName, "Frequency");
				info.SetPropertyControlValue(PropertyNames.Radius, ControlInfoPropertyNames.DisplayName, "Radius: Overall / Internal / Seed");
				info.SetPropertyControlValue(PropertyNames.RatioHV, ControlInfoPropertyNames.DisplayName, "Ratio Horizontal-Vertical: Overall / Seed");
				info.SetPropertyControlValue(PropertyNames.NumberOfColors, ControlInfoPropertyNames.DisplayName, "Colors from palette: Number / Start");
				info.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Transparency");
				info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Offset Center");
				info.SetPropertyControlValue(PropertyNames.SecColor, ControlInfoPropertyNames.Description, "Use Secondary Color");
				info.SetPropertyControlValue(PropertyNames.SeedBord, ControlInfoPropertyNames.Description, "Add Seed border (black and brushwidth)");
				info.SetPropertyControlValue(PropertyNames.Squares, ControlInfoPropertyNames.Description, "Draw squares");
				info.SetPropertyControlValue(PropertyNames.AntiAlias, ControlInfoPropertyNames.Description, "Anti-alias");
			}
			//this is to set the parameters increment/decrement
			info.SetPropertyControlValue(PropertyNames.Radius, ControlInfoPropertyNames.SliderSmallChange, 0.01);
			// Radius and Freq share the same step sizes and two decimal places, fine enough for
			// the exponent derived from Freq.
			info.SetPropertyControlValue(PropertyNames.Radius, ControlInfoPropertyNames.SliderLargeChange, 0.1);
			info.SetPropertyControlValue(PropertyNames.Radius, ControlInfoPropertyNames.UpDownIncrement, 0.1);
			info.SetPropertyControlValue(PropertyNames.Radius, ControlInfoPropertyNames.DecimalPlaces, 2);

			info.SetPropertyControlValue(PropertyNames.Freq, ControlInfoPropertyNames.SliderSmallChange, 0.01);
			info.SetPropertyControlValue(PropertyNames.Freq, ControlInfoPropertyNames.SliderLargeChange, 0.1);
			info.SetPropertyControlValue(PropertyNames.Freq, ControlInfoPropertyNames.UpDownIncrement, 0.1);
			info.SetPropertyControlValue(PropertyNames.Freq, ControlInfoPropertyNames.DecimalPlaces, 2 );

			info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.SliderSmallChangeX, 0.05);
			info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.SliderLargeChangeX, 0.1);
			info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.UpDownIncrementX, 0.1);
			info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.SliderSmallChangeY, 0.05);			
			info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.SliderLargeChangeY, 0.1);
			info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.UpDownIncrementY, 0.1);

			// Offset shows three decimals because it is a fraction of the selection size, where
			// 0.001 can still move the center by pixels on large images.
			info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DecimalPlaces, 3);

			// Uses a snapshot of the selected source area as the background of the offset picker,
			// so the user sees where the center will land.
			Rectangle selectionBounds = EnvironmentParameters.GetSelection(EnvironmentParameters.SourceSurface.Bounds).GetBoundsInt();
			ImageResource icon = ImageResource.FromImage(EnvironmentParameters.SourceSurface.CreateAliasedBitmap(selectionBounds));
			info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.StaticImageUnderlay, icon);

			return info;
		}
	
		/// <summary>
		/// The host calls this before any OnRender, so Render reads plain fields instead of looking
		/// properties up in the token for every region.
		/// </summary>
		protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
		{
			Quantity = newToken.GetProperty<Int32Property>(PropertyNames.Quantity).Value;
			Radius = newToken.GetProperty<DoubleProperty>(PropertyNames.Radius).Value;
			Freq = newToken.GetProperty<DoubleProperty>(PropertyNames.Freq).Value;
			SeedRadius = newToken.GetProperty<Int32Property>(PropertyNames.SeedRadius).Value;
			RatioHV = newToken.GetProperty<Int32Property>(PropertyNames.RatioHV).Value;
			RatioSeed = newToken.GetProperty<Int32Property>(PropertyNames.RatioSeed).Value;
			RadiusInt = newToken.GetProperty<Int32Property>(PropertyNames.RadiusInt).Value;
			NumberOfColors = newToken.GetProperty<Int32Property>(PropertyNames.NumberOfColors).Value;
			StartingColor = newToken.GetProperty<Int32Property>(PropertyNames.StartingColor).Value;
			Alpha = newToken.GetProperty<Int32Property>(PropertyNames.Alpha).Value;
			Offset = newToken.GetProperty<DoubleVectorProperty>(PropertyNames.Offset).Value;
			SecColor = newToken.GetProperty<BooleanProperty>(PropertyNames.SecColor).Value;
			SeedBord = newToken.GetProperty<BooleanProperty>(PropertyNames.SeedBord).Value;
			Squares = newToken.GetProperty<BooleanProperty>(PropertyNames.Squares).Value;
			AntiAlias = newToken.GetProperty<BooleanProperty>(PropertyNames.AntiAlias).Value;
			
			base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
		}
		
		//This is for help
		protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
		{
			// Add help button to effect UI
			props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
			
			string formatted_version;
			System.Version verAssembly = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			// Builds the help text header as the four-part assembly version followed by the
			// localized description.
			formatted_version = " V" + verAssembly.Major + "." + verAssembly.Minor + "." + verAssembly.Build + "." + verAssembly.Revision + "\n\n" + StaticDescription + "\n";
			props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
			props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + formatted_version + "\n" + StaticCopyright;

			// Call the base method to finish normal processing of this event
			base.OnCustomizeConfigUIWindowProperties(props);
		}
		 
		/// <summary>
		/// The host may split the work into several calls with different slices of rois; each
		/// rectangle is rendered on its own.
		/// </summary>
		protected override void OnRender(Rectangle[] rois, int startIndex, int length)
		{
			if (length == 0) return;
			for (int i = startIndex; i < startIndex + length; ++i)
			{
				Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
			}
		}

		//Main Loop Tournesol
		private void Render (Surface dst, Surface src, Rectangle rect)
		{
		
			//nbr = Quantity
			//Radius = repartition

			//Quantity
			int nbr = Quantity;

			// With the default Freq of 100, optFreq is 5, so opti is (sqrt(5) + 1) / 2 ≈ 1.618 and
			// opti2 ≈ 10.17 radians between consecutive seeds.
			double optFreq = Freq/20; 
		
			double opti = (Math.Sqrt(optFreq) + 1)/2;
			double opti2 = 2 * Math.PI * opti;
						
			//Ellipse Circle ratio
			double Ratio1 = (((double)RatioHV + 100)/100);
			// Ratio1 and Ratio2 always sum to 2: RatioHV 0 gives 1 and 1, a round spiral, while
			// RatioHV 50 gives 1.5 and 0.5, a spiral stretched horizontally and squeezed
			// vertically.
			double Ratio2 = 2 - Ratio1;
			
			//Ellipse Circle for seed
			double RatioCS = (((double)RatioSeed + 100)/100);
			// Same mapping for each seed's own shape, applied only when RatioSeed is not zero.
			double RatioCS2 = 2 - RatioCS;

			//Field of the effect			
			Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
					
			// Width and height of the selection's bounding box, used to scale the offset fraction.
			int cw = selection.Right - selection.Left;
			int ch = selection.Bottom - selection.Top;
				
			//for Center		
			int cent_x = (int)(Offset.First * cw + cw / 2) + selection.Left;
			int cent_y = (int)(Offset.Second * ch + ch / 2) + selection.Top;
		
			//Colors					
			ColorBgra PrimaryColor = EnvironmentParameters.PrimaryColor;
			// Paint.NET's current primary and secondary colors, used when palette cycling is off.
			ColorBgra SecondaryColor = EnvironmentParameters.SecondaryColor; 
				
			ColorBgra LectureCouleur1 = PrimaryColor;
			ColorBgra LectureCouleur2 = SecondaryColor;
				
			//for tertiary colors in palette
			IReadOnlyList<ColorBgra> ListColors = Services.GetService<PaintDotNet.AppModel.IPalettesService>().CurrentPalette;
			// t starts at the last one-based index of the cycled range; with NumberOfColors 3 and
			// StartingColor 5, t is 7 and the loop reads zero-based entries 6, 5, 4 before
			// wrapping back to 7.
			int t = NumberOfColors+StartingColor-1;				
			
			// Brush alpha comes from the Alpha slider, not from the colors' own alpha.
			SolidBrush PrimaryBrush = new SolidBrush(Color.FromArgb(Alpha,PrimaryColor.R,PrimaryColor.G,PrimaryColor.B));
			SolidBrush SecondaryBrush = new SolidBrush(Color.FromArgb(Alpha,SecondaryColor.R,SecondaryColor.G,SecondaryColor.B));
			
			//Set Pen					
						
			//brushwidth
			float BrushWidth = EnvironmentParameters.BrushWidth;
			//black pen
			Pen PenSeed = new Pen(Color.FromArgb(Alpha, 0, 0, 0), BrushWidth); 
	
			// Without SecColor both brush variables refer to one brush, so alternating seeds look
			// the same.
			if( SecColor == false ) {
				SecondaryBrush = PrimaryBrush;
			}
			//copy the source into the destination
			for (int py = rect.Top; py < rect.Bottom; py++)
			{
				// Cancellation is checked once per row during the copy.
				if (IsCancelRequested) {
					return;
				}
				for (int px = rect.Left; px < rect.Right; px++)
				{
					// The seeds are drawn over a copy of the source image rather than onto a blank
					// surface.
					dst[px, py] = src[px, py];
				}
			}		
			
			// Wrapping the destination surface gives a GDI+ Graphics that draws directly into dst.
			RenderArgs args = new RenderArgs(dst);
			
			Graphics g = args.Graphics;	

			//For Anti Aliasing 
			if ( AntiAlias == true ) {
				// The clip set next limits drawing to this call's rectangle, so regions rendered
				// in parallel do not overwrite each other.
				g.SmoothingMode = SmoothingMode.AntiAlias;
			}
	
			//Region is to clip, fields, What appear
			g.Clip = new Region(rect);
				
			//MAIN
			double x, y, x_circle, y_circle, r, Radius_CircleX, Radius_CircleY, A;
			
			//internal variable for alternative the 2 colors			
			bool alt = true;//for camembert selection between 2 colors
		
			// Every call walks all nbr seeds, even those outside its rectangle; the clip discards
			// them. Cancellation is checked per seed.
			for ( int k = 0; k < nbr; k++) {
				if (IsCancelRequested) {
					return;
				}
				//This is to generate tertiary colors
				if( NumberOfColors != 0 ) {
					// The modulo keeps the index below 96; t counts down, so colors are taken from
					// the end of the range toward its start.
					LectureCouleur1 = ListColors[(t-1)%96];
					t -= 1;
					// Once t drops below the first index of the range it wraps to the last,
					// repeating the cycle.
					if( t < StartingColor ) {
						t = NumberOfColors+StartingColor-1;
					}
					PrimaryBrush.Dispose();
					PrimaryBrush = new SolidBrush(Color.FromArgb(Alpha,LectureCouleur1.R,LectureCouleur1.G,LectureCouleur1.B));					
					// The secondary color consumes the next palette entry, so each seed pair takes
					// two consecutive palette colors.
					if( SecColor == true ) {
						LectureCouleur2 = ListColors[(t-1)%96];
						t -= 1;
						if( t < StartingColor ) {
							t = NumberOfColors+StartingColor-1;
						}
						SecondaryBrush.Dispose();
						SecondaryBrush = new SolidBrush(Color.FromArgb(Alpha,LectureCouleur2.R,LectureCouleur2.G,LectureCouleur2.B));
					}
					else {
						// Without SecColor the secondary brush points to the same brush as the
						// primary.
						SecondaryBrush = PrimaryBrush;
					}
				} 	

				// Seed size grows linearly with k: RadiusInt / 10 + SeedRadius + 10 * k / nbr.
				// With defaults (0, 1, 3000), the first seed is 1 and the last about 11. Abs keeps
				// the size positive when RadiusInt is negative.
				A = Math.Abs(RadiusInt / 10.0 + SeedRadius + (k ) / (nbr / 10.0));
				
				// Zero keeps the seed round; otherwise RatioCS and RatioCS2 stretch one axis and
				// shrink the other by the same amount.
				if (RatioSeed == 0 ) {
					Radius_CircleX = A;
					Radius_CircleY = A;
				}
				else {
					//Ellipse Circle
					Radius_CircleX = RatioCS * A;
					Radius_CircleY = RatioCS2 * A;
				}
				
				// Distance from the center grows as k^opti scaled by Radius / nbr, plus RadiusInt;
				// with defaults, seed 1000 sits about 71 pixels out and seed 3000 about 422.
				r = RadiusInt + Math.Pow(k, opti) / (nbr / Radius);
					
				// Half sizes shift the bounding box so the shape is centered on (x, y).
				x_circle = Radius_CircleX / 2;
				y_circle = Radius_CircleY / 2;
					
				// Sine for x and cosine for y put seed 0 straight below the center at distance
				// RadiusInt, since 0^opti is 0 and the y axis points down.
				x = Ratio1 * r * (Math.Sin(opti2 * k)) + cent_x;
				y = Ratio2 * r * (Math.Cos(opti2 * k)) + cent_y;
   				
				// To draw Seed border (black)
				if ( SeedBord == true ) {
					if ( Squares == true ) {
						// Coordinates and sizes are truncated to int. The border is drawn before
						// the fill, so the fill covers the inner half of the centered pen stroke.
						g.DrawRectangle(PenSeed, (int)(x - x_circle), (int)(y - y_circle), (int)Radius_CircleX, (int)Radius_CircleY);
					}
					else {
						g.DrawEllipse(PenSeed, (int)(x - x_circle), (int)(y - y_circle), (int)Radius_CircleX, (int)Radius_CircleY);
					}
				}
				// alt flips every seed, so even k uses the primary brush and odd k the secondary.
				if ( alt == true ) {
					alt=(!alt);
					if( Squares == true ) {
						g.FillRectangle(PrimaryBrush, (int)(x - x_circle), (int)(y - y_circle), (int)Radius_CircleX, (int)Radius_CircleY);
					}
					else {
						g.FillEllipse(PrimaryBrush, (int)(x - x_circle), (int)(y - y_circle), (int)Radius_CircleX, (int)Radius_CircleY);
					}
				
				}
				else {
					alt=(!alt);
					if( Squares == true ) {
						g.FillRectangle(SecondaryBrush, (int)(x - x_circle), (int)(y -y_circle), (int)Radius_CircleX, (int)Radius_CircleY);
					}
					else {
						g.FillEllipse(SecondaryBrush, (int)(x - x_circle), (int)(y -y_circle), (int)Radius_CircleX, (int)Radius_CircleY);
					}
				
				}
			}
			
			//Destroy brushes				
			PrimaryBrush.Dispose();
			// Releases the GDI+ brush and pen handles created for this region before the Graphics
			// object is released.
			SecondaryBrush.Dispose();
			PenSeed.Dispose();
			
			// Releases the Graphics created over dst; a new one is made on each call to Render.
			g.Dispose();
		}
	}
}
