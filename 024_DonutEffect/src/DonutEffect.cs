using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System.Globalization;

namespace DonutEffect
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
				return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
			}
		}
		
		public string DisplayName
		{
			get
			{
				return ((AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
			}
		}
		
		public Version Version
		{
			get
			{
                return this.GetType().Assembly.GetName().Version;
			}
		}
		
		public Uri WebsiteUri
		{
			get
			{
				return new Uri("http://forums.getpaint.net/index.php?showtopic=23400");
			}
		}
		
		public string plugin_browser_Keywords
		{
			get
			{				
				// Matches only the neutral culture names "fr" and "ru". A specific culture such as
				// a regional French one falls through to the English text.
				switch(CultureInfo.CurrentUICulture.Name)
				{
					case "fr":  return "beignet|rond|cercle|déformation|distortion";
					case "ru":  return "ru|Кольцевая деформация|donut|distortion|circle|ring";
					default:  return "donut|distortion|circle|ring";
				}
			}
		}
		
		public string plugin_browser_Description
		{
			get
			{
				switch(CultureInfo.CurrentUICulture.Name)
				{
					case "fr":  return "Déformation comme un beignet (en O donut).";
					case "ru":  return "Distortion of the picture like a donut.";
					default:  return "Distortion of the picture like a donut.";
				}
			}
		}
	}
	
	// this is the entry point for your effect
	[PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Donut")]
	public class DonutEffectPlugin : PropertyBasedEffect
	{        
		public const double FULL_PI = Math.PI;
		public const double DEGR_PI = Math.PI / 180;
		
		/// <summary>
		/// Read once, when the class is first used. StaticName, StaticCopyright and the dialog
		/// texts compare the English name, while the descriptions compare the culture code.
		/// </summary>
		public static string CICC = CultureInfo.CurrentUICulture.EnglishName;
		
		public static string StaticName
		{
			get
			{
				if (CICC == "French")
				    return "Donut";				
				else if (CICC == "Russian")
				    return "Кольцо";								
				else			    
				    return "Donut";
			}
		}
		public static string StaticDescription
		{
			get
			{
				switch(CultureInfo.CurrentUICulture.Name)
				{
					case "fr":  return "Déformation comme un beignet (en O donut).";
					case "ru":  return "Distortion of the picture like a donut.";
					default:  return "Distortion of the picture like a donut.";
				}
			}
		}
		public static string StaticCopyright
		{
			get
			{
				if (CICC == "French")
				    return "Copyright ©2017 par MelraRio\nTous droits réservés.";				
				else if (CICC == "Russian")
				    return "Copyright ©MelraRio, 2017\nВсе права защищены.";				
				else			    
				    return "Copyright ©2017 by MelraRio\nAll rights reserved.";
			}
		}
		
		public static Image StaticIcon
		{
			get
			{				
				return new Bitmap(typeof(DonutEffectPlugin), "Donut.png");
			}			
		}
		
		// Menu localisation
	    public static string SubmenuName
	    {
	        get { return SubmenuNames.Distort; }
	    }	
		
		public DonutEffectPlugin()
			: base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable)
		{
		}
		
		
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
			Amount9
		}
		

		public enum Amount7Options
		{
			Amount7Option1,
			Amount7Option2,
			Amount7Option3,
			Amount7Option4
		}

    	// Default values
    	int					Amount1 = 300;
    	int					Amount2 = 100;

		bool				Amount3 = false;
		double				Amount4 = 10;
	    int					Amount5 = 2;
		int					Amount6 = 100;
		/// <summary>
		/// Index of the curve mode: 0 raised cosine, 1 sine, 2 semicircle, 3 cosine.
		/// </summary>
		byte				Amount7 = 0;
		bool					Amount8 = false;

		
		/// <summary>
		/// Offset of the centre, with each axis ranging from -1 to 1 as a fraction of the
		/// selection's half size.
		/// </summary>
		Pair<double, double>				Amount9 = Pair.Create(0.0,0.0);

		
		// Callback GUI
		protected override PropertyCollection OnCreatePropertyCollection()
		{
			List<Property> props = new List<Property>();

            // Radius		    
			props.Add(new Int32Property(PropertyNames.Amount1, 300, 0, 1000));
			props.Add(new Int32Property(PropertyNames.Amount2, 100, 0, 1000));
			
			props.Add(new BooleanProperty(PropertyNames.Amount3, false));
			
			props.Add(new DoubleProperty(PropertyNames.Amount4, 10, -360, 360));
			
			props.Add(new Int32Property(PropertyNames.Amount5, 2, 0, 5));
			props.Add(new Int32Property(PropertyNames.Amount6, 100, 0, 100));
			
			props.Add(StaticListChoiceProperty.CreateForEnum<Amount7Options>(PropertyNames.Amount7, Amount7Options.Amount7Option1, false));
			
			props.Add(new BooleanProperty(PropertyNames.Amount8, false));
			
			props.Add(new DoubleVectorProperty(PropertyNames.Amount9, Pair.Create(0.0,0.0), Pair.Create(-1.0,-1.0), Pair.Create(1.0,1.0)));

			
			List<PropertyCollectionRule> propRules = new List<PropertyCollectionRule>();
			
			// Internal radius bounded by external radius
			propRules.Add(new SoftMutuallyBoundMinMaxRule<Int32, Int32Property>(PropertyNames.Amount2, PropertyNames.Amount1));
			
			
			return new PropertyCollection(props, propRules);
		}

		// GUI
		protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
		{
            ControlInfo config = PropertyBasedEffect.CreateDefaultConfigUI(props);
                        
			// The checkbox text comes from the Description set below. Clearing the name avoids
			// showing a second label.
			config.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, string.Empty);	
			config.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, string.Empty);	
			
			// Button in GUI			
			PropertyControlInfo amount7Control, amount7Controln, amount7Controlr;
			
			if(CICC == "French")
			{
				// Radius/AntiAlias
				
				config.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Rayon externe");				
				config.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Rayon interne");					
								
				config.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.Description, "Unité : Off=pixels, On=x/1000 du plus petit bord");
				
				config.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Angle de distortion");
				
				config.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Qualité (AntiAlias)");
				
				config.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Mixage de l'effet");
				
				config.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, "Mode");	
				amount7Control = config.FindControlForPropertyName(PropertyNames.Amount7);
				amount7Control.SetValueDisplayName(Amount7Options.Amount7Option1, "Doux");
				amount7Control.SetValueDisplayName(Amount7Options.Amount7Option2, "Moyen");
				amount7Control.SetValueDisplayName(Amount7Options.Amount7Option3, "Fort");	
                amount7Control.SetValueDisplayName(Amount7Options.Amount7Option4, "Destructif");				
				
				config.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.Description, "Effacer arrière-plan");
				
				config.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Offset");
			}
			else if(CICC == "Russian")
			{
				// Radius/AntiAlias

				config.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Внешний радиус");				
				config.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Внутренний радиус");					

				config.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.Description, "Единицы : ВЫКЛ.=пиксели, ВКЛ.=x/1000 по меньшей стороне");	
				
				config.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Угол искажения");
				
				config.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Качество (сглаживание)");

				config.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Смешивание");
				
				config.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, "Режим");	
				amount7Controln = config.FindControlForPropertyName(PropertyNames.Amount7);
				amount7Controln.SetValueDisplayName(Amount7Options.Amount7Option1, "Мягкий");
				amount7Controln.SetValueDisplayName(Amount7Options.Amount7Option2, "Средний");
				amount7Controln.SetValueDisplayName(Amount7Options.Amount7Option3, "Жесткий");
				amount7Controln.SetValueDisplayName(Amount7Options.Amount7Option4, "Разрушение");							
				
				config.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.Description, "Удалить фон");
				
				config.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Смещение");
			}
			else 
			{
				// Radius/AntiAlias
			
				config.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "External radius");				
				config.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Internal Radius");					
								
				config.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.Description, "Unit : Off=pixels, On=x/1000 of smallest side");
				
				config.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Distortion angle");
				
				config.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Quality (AntiAlias)");				
				
				config.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Effect Mix");
				
				config.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, "Mode");	
				amount7Controlr = config.FindControlForPropertyName(PropertyNames.Amount7);
				amount7Controlr.SetValueDisplayName(Amount7Options.Amount7Option1, "Soft");
				amount7Controlr.SetValueDisplayName(Amount7Options.Amount7Option2, "Medium");
				amount7Controlr.SetValueDisplayName(Amount7Options.Amount7Option3, "Hard");	
				amount7Controlr.SetValueDisplayName(Amount7Options.Amount7Option4, "Destroy");							
				
				config.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.Description, "Erase backgroung");
								
				config.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Offset");
			}
			

			// Linear inc
			config.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.SliderSmallChange, 5*0.1);
			config.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.SliderLargeChange, 0.1);
			config.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.UpDownIncrement, 0.1);
			

			// Decimal places
			config.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DecimalPlaces, 1);
			
            // Picture offset gui inc
            config.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.SliderLargeChangeX, 0.05);
            config.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.SliderSmallChangeX, 0.25);
            config.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.UpDownIncrementX, 0.01);
            config.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.SliderLargeChangeY, 0.05);
            config.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.SliderSmallChangeY, 0.25);
            config.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.UpDownIncrementY, 0.01);
            
            // Offset decimal places
			config.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DecimalPlaces, 3);			

            // Calculate the size
            Rectangle selection = EnvironmentParameters.GetSelection(EnvironmentParameters.SourceSurface.Bounds).GetBoundsInt();
            // Shows the selected area under the offset control, so the centre can be placed over
            // the picture.
            ImageResource img = ImageResource.FromImage((Image)EnvironmentParameters.SourceSurface.CreateAliasedBitmap(selection));
            
			// Picture under the offset control
			config.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.StaticImageUnderlay, img);

			return config;
		}
		
		// Render infos
		protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
		{	
            Amount1             = newToken.GetProperty<Int32Property>(PropertyNames.Amount1).Value;
            Amount2             = newToken.GetProperty<Int32Property>(PropertyNames.Amount2).Value;
            Amount3             = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount3).Value;
            Amount4             = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount4).Value;
            Amount5             = newToken.GetProperty<Int32Property>(PropertyNames.Amount5).Value;
            Amount6             = newToken.GetProperty<Int32Property>(PropertyNames.Amount6).Value;
            // The choice's enum value is stored as a byte, so the switch in Render compares it
            // with 0..3 in declaration order; reordering Amount7Options would change which curve
            // each mode uses.
            Amount7             = (byte)(int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Amount7).Value;
            Amount8             = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount8).Value;
            Amount9             = newToken.GetProperty<DoubleVectorProperty>(PropertyNames.Amount9).Value;
                                    
			base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
		}
		
		// Custom Help
		protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
		{
			// Help button
			props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;

			// Localiser
			Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			string version_spec = " V" + version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision + "\n\n" + StaticDescription + "\n";

			// Title
			props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;

			// Help text
			props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + version_spec + "\n" + StaticCopyright;

			// Custom help
			base.OnCustomizeConfigUIWindowProperties(props);
		}
        
		// Render
		protected override void OnRender(Rectangle[] rois, int startIndex, int length)		
		{
			// Nothing to render for an empty slice of the rectangle array.
			if (length == 0) return;
			
			for (int i = startIndex; i < startIndex + length; ++i)
			{
				Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
			}
		}
		
		/* Mix */
		private ColorBgra EffectMix(ColorBgra dstpix, ColorBgra srcpix, double intensity)
		{
			// intensity is between 0 and 1, so each weighted sum stays within 0..255 and the byte
			// cast only truncates.
			dstpix.R = (byte)(dstpix.R * (intensity) + (1 - intensity) * (srcpix.R));
			dstpix.G = (byte)(dstpix.G * (intensity) + (1 - intensity) * (srcpix.G));
			dstpix.B = (byte)(dstpix.B * (intensity) + (1 - intensity) * (srcpix.B));
			return dstpix;
		}       


        /*

        La methode.

        Pour chaque pixel de la sélection, parcourir
        la sélection (Left .. Right) x (Top..Bottom)...

        Pour chaque pixel scanné (= point X,Y), conaître
        l'offset par rapport au centre de la sélection.
        
        L'offset par rapport au centre de la sélection
        correspond en réalité à calculer le rayon (la longueur)
        entre le point scanné X,Y et le centre C.

        Le calcul de la position dans la "donuterie"
        pour le point scanné se fait par rapport au minimum
        entre le rayon (donc la longueur) scanné par rapport
        au centre et la boucle ai<ANTIALIAS du AntiAlias.      

        */
		private void Render(Surface dst, Surface src, Rectangle rect)
		{
		    // Source image GetSelection
		    Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
		    int left = selection.Left;
            int right = selection.Right;
            int top = selection.Top;
            int bottom = selection.Bottom;
            int w = right - left;
            int h = bottom - top;

		    // Half size of the selection
			double cx = w/2.0;
			double cy = h/2.0;
			
			// Offset pic relative to offset pic into GUI
			double radius_cx = cx * (1.0 + Amount9.First) + left;
			double radius_cy = cy * (1.0 + Amount9.Second) + top;
			
			// Exernal and INterval
			float MaxRadius = Amount1;
			// Sorts the two radii, so the order the user picked does not matter even if the
			// min/max rule lets them cross.
			if ( Amount2 > MaxRadius ) MaxRadius = Amount2;
			float MinRadius = Amount2;
			if ( Amount1 < MinRadius ) MinRadius = Amount1;

			// Correction with the size of pic
			if ( Amount3 )
			{
			    float unit = w;
			    if ( h < w )    unit = h;
			    // Dividing by 2000 makes the value 1000 equal to half the shorter side, so the
			    // ring can just fill the selection. Example: a 600 px short side with a radius of
			    // 500 gives 150 px.
			    float unit_percent = unit / 2000;

                MaxRadius *= unit_percent;
                MinRadius *= unit_percent;
            }
			
			// Interval > 0
			if ( MaxRadius == MinRadius ) MaxRadius ++;
			
			// ^2
			float MaxR = MaxRadius * MaxRadius;
			float MinR = MinRadius * MinRadius;
			
			// Translation angle
			float cisel_angle = (float) (Amount4 * DEGR_PI);
			
			int sumb, sump, sumt, suma;
			// Amount6 runs from 0 to 100, mapped here to 0..1 for EffectMix.
			double intensity = ((double)Amount6)/100;
			ColorBgra c, temp_c;

			
			// Antialias
			int linsz = Amount5;
			// Amount5 = 2 gives 5 samples. With 0 there is a single sample at offset (-0.5, -0.5),
			// so antialiasing is turned off.
			int antialias = linsz * linsz + 1;
			PointF[] aa_pixels = new PointF[antialias];
            for (int ai = 0; ai < antialias; ai++) {
                
                // Sample ai;  (Left; Top) .. (Right; Bottom)
                double ax = (double) (ai * linsz) / (double) antialias;
                double ay = (double) (ai) / (double) antialias;

                // Limit fractional parts to [0,1)
                ax -= (int) (ax);

                // sample starts at center of pixel
                aa_pixels[ai] = new PointF((float) ax - 0.5f, (float) ay - 0.5f);
            }

			// For all pixels...
			for (int y = rect.Top; y < rect.Bottom; y++)
			{
				// Checked once per row, so cancelling takes effect within a single row.
				if (IsCancelRequested) return;	
				
				for (int x = rect.Left; x < rect.Right; x++)
				{					
					c = src[x, y];

                      

					// Distance between current point and center
					float xcntr = (float)(x - radius_cx);
					float ycntr = (float)(y - radius_cy);
					
					// These sums are per pixel and must be cleared before each pixel's samples are
					// added.
					sumt = sump = sumb = suma = 0;
					int cnt = 0;
                    
					// All antialis point
					foreach (PointF pf in aa_pixels)
					{
						// Current sample
						float xc = (float)(pf.X + xcntr);
						float yc = (float)(pf.Y + ycntr);

						// Exclusion check
						float r2 = (xc) * (xc) + (yc) * (yc);
						// Only samples inside the ring are rotated; comparing squared values
						// avoids a square root per sample.
						if (r2 >= MinR && r2 <= MaxR)
						{
							// Distance between center and semple
							float relay = MaxR - MinR;
							// Position inside the ring, measured on squared distances, so it is
							// not linear in the radius. Example: MinRadius 100 and MaxRadius 300
							// put a sample at radius 200 at (40000-10000)/80000 = 0.375, not 0.5.
							float distance_from_min = ((r2) - MinR) / relay;

							// Add variation of rotation angle (cisel).
														
							float distance_angle = 0;
							// Effect curve distance
							switch (Amount7)
							{
							    // cos -.5 .5
							    case 0:
							        // Raised cosine: (cos((1-2d)*pi)+1)/2 is 0 at d=0, 1 at d=0.5
							        // and 0 again at d=1, so the twist fades smoothly to zero at
							        // both radii. Example: d=0.25 gives (cos(pi/2)+1)/2 = 0.5.
							        distance_angle = (float) ( ( Math.Cos( ((1-2*distance_from_min)) * FULL_PI ) +1) /2);
							        break;
							    // sine ] 0 1 [    
							    case 1:
							        // Sine hump, 0 at both radii and 1 halfway; it starts more
							        // steeply than the raised cosine, so the edges of the ring
							        // twist sooner.
							        distance_angle = (float) (Math.Sin(distance_from_min * FULL_PI));
							        break;
							    // sqrt(1-x²)            
							    case 2:
							        // Maps distance_from_min from 0..1 onto -1..1, so the curve
							        // below is a semicircle: 0 at both radii and 1 at the
							        // midpoint. Example: distance_from_min 0.75 gives cut_x 0.5
							        // and sqrt(0.75), about 0.866.
							        float cut_x = (distance_from_min-0.5f) * 2;
							        // Avoid sqrt<0
							        if (cut_x == 1)
							            distance_angle = 0;
							        else							            
							           distance_angle = (float) (Math.Sqrt(1-cut_x*cut_x)); 
							        break;
							    // cos 1 0
							    case 3:
							        // Runs from 1 at the inner radius to -1 at the outer one, so
							        // the two edges turn in opposite directions and only the
							        // midpoint stays unrotated.
							        distance_angle = (float) (Math.Cos(distance_from_min * FULL_PI));							    
							        break;
							}

							// Angle
							float cosv = (float)(Math.Cos(cisel_angle*distance_angle));
							float sinv = (float)(Math.Sin(cisel_angle*distance_angle));
							   
							// Rotates the sample's offset from the centre by the scaled angle,
							// then moves it back to image coordinates; this is the point read from
							// the source.
							float xf = (float) (radius_cx + (xc * cosv - yc *sinv));
							float yf = (float) (radius_cy + (xc * sinv + yc *cosv));
                            
							// Current color
							c = src.GetBilinearSampleWrapped(xf,yf);
							
							// A fully transparent sample falls back to the untouched source pixel,
							// so transparent areas pulled in by the rotation do not thin out the
							// average.
							if ( c.A == 0 )
							{
							    c = src[x, y];
							}
							
							// Count
							cnt++;
							
							// Pixal sum
							sump += c.R;
							sumt += c.G;
							sumb += c.B;
							suma += c.A;
						}								
						else
						{
						    // Off
						    if ( Amount8 )  c.A = 0;
                        }
					}
					
					// Antialias average
					if (cnt != 0)
					{
						c.R = (byte)(sump/cnt);
						c.G = (byte)(sumt/cnt);
						c.B = (byte)(sumb/cnt);
						c.A = (byte)(suma/cnt);
					}

					// Mix effect
					if (Amount6 < 100)
					{
						temp_c = EffectMix(c,src[x,y],intensity);
						dst[x, y] = temp_c;
					}
					else
					{
					    dst[x, y] = c;
					}
				}
			}
		}
	}
}
