/*
 * Implements a Paint.NET effect that shifts the red, green and blue channels of the selection
 * independently. OnCreatePropertyCollection declares the settings, and OnCreateConfigUI lays out
 * and localizes the dialog. OnSetRenderInfo copies the token values into fields before rendering.
 * OnRender passes each rectangle to Render, which refreshes the selection bounds into shared
 * fields and turns each channel's vector into a whole-pixel offset. For every pixel, Transforme
 * supplies the shifted sample under the chosen border mode, and Render keeps that channel and
 * blends the result with the source by the mix percentage.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Globalization;

namespace coloraberationEffect
{
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Color Aberration")]
    public class coloraberationEffectPlugin
        : PropertyBasedEffect
    {
        /// <summary>
        /// Property keys: three channel offset vectors (red, green, blue by their dialog labels),
        /// then border mode, offset unit, channel link flag and mix percentage.
        /// </summary>
        public enum PropertyNames
        {
            Amount1,
            Amount2,
            Amount3,
            Amount4,
            Amount5,
            Amount6,
            Amount7
        }

        /// <summary>
        /// Border modes. Their zero-based order is the mode number Transforme switches on: 0 clamp,
        /// 1 wrap, 2 bounce, 3 original, 4 primary color, 5 secondary color. Reordering them
        /// changes behavior.
        /// </summary>
        public enum Amount4Options
        {
            Amount4Option1,
            Amount4Option2,
            Amount4Option3,
            Amount4Option4,
            Amount4Option5,
            Amount4Option6
        }

        /// <summary>
        /// Offset unit. Index 0 scales offsets by the selection size, and index 1 by a fixed 100
        /// pixels.
        /// </summary>
        public enum Amount5Options
        {
            Amount5Option1,
            Amount5Option2
        }

        /// <summary>
        /// Localized effect name chosen from CICC; culture names other than French and Russian get
        /// English.
        /// </summary>
        public static string StaticName
        {
            get { switch(CICC)
				{
				case "French":
					return "Aberration de couleur";
				case "Russian":
					return "Аберрация цвета";
				default :
            		return "Color Aberration";
				} }
        }

        /// <summary>
        /// Offset vectors for red, green and blue, each component in -1..1, filled by
        /// OnSetRenderInfo.
        /// </summary>
        private Pair<double, double> Amount1;
        private Pair<double, double> Amount2;
        private Pair<double, double> Amount3;
        /// <summary>
        /// Zero-based indices of the chosen border mode and offset unit.
        /// </summary>
        private byte Amount4;
        private byte Amount5;
        private bool Amount6;
        /// <summary>
        /// Mix percentage in 0..100.
        /// </summary>
        private double Amount7;
        /// <summary>
        /// Selection bounds (right and bottom exclusive) and selection size, set by Render and read
        /// by Transforme.
        /// </summary>
        private int minx, miny, maxx, maxy, sh, sw;
        /// <summary>
        /// Palette colors read by Render and returned by border modes 4 and 5.
        /// </summary>
        private ColorBgra PrimaryColor, SecondaryColor;

        /// <summary>
        /// Chooses by the UI culture's short name rather than CICC; only the exact names fr and ru
        /// select a translation.
        /// </summary>
        public static string StaticDescription
        {
        	get { switch(CultureInfo.CurrentUICulture.Name)
        		{
        		case "fr":
        			return  "Aberration de couleur. Voici un effet pour déplacer séparément les canaux de couleurs RVB.";
        		case "ru":
        			return "Аберрация цвета";
        		default :
            		return "Color Aberration. This is a plugin to move separatly the RGB channel.";
        		} }
        }

        /// <summary>
        /// English name of the UI culture, read once when the type is initialized, so later culture
        /// changes are not seen. A neutral culture gives names like French, while a regional
        /// culture adds the region in parentheses and matches no case.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        public static string StaticCopyright
        {
            get { switch(CICC)
				{
				case "French":
					return "Copyright ©2017 par MelraRio\nTous droits réservés.";
				case "Russian":
					return "Copyright ©MelraRio, 2017\nВсе права защищены.";
				default :
            		return "Copyright ©2017 by MelraRio\nAll rights reserved.";
				} }
        }

        /// <summary>
        /// Loads the embedded coloraberation.png resource relative to this type's namespace,
        /// building a new Bitmap on every read.
        /// </summary>
        public static Image StaticIcon
        {
            get { return new Bitmap(typeof(coloraberationEffectPlugin), "coloraberation.png"); }
        }


        /// <summary>
        /// Registers the effect under the Color submenu as configurable, so the host shows the
        /// dialog built in OnCreateConfigUI.
        /// </summary>
        public coloraberationEffectPlugin()
            : base(StaticName, StaticIcon, SubmenuNames.Color, EffectFlags.Configurable)
        {
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            // Each offset defaults to (0,0), which Render treats as no shift for that channel, and
            // is limited to -1..1 on both axes.
            props.Add(new DoubleVectorProperty(PropertyNames.Amount1, Pair.Create(0.0, 0.0), Pair.Create(-1.0, -1.0), Pair.Create(1.0, 1.0)));
            props.Add(new DoubleVectorProperty(PropertyNames.Amount2, Pair.Create(0.0, 0.0), Pair.Create(-1.0, -1.0), Pair.Create(1.0, 1.0)));
            props.Add(new DoubleVectorProperty(PropertyNames.Amount3, Pair.Create(0.0, 0.0), Pair.Create(-1.0, -1.0), Pair.Create(1.0, 1.0)));
            // Both choice lists default to their first option: mode 0 and the percentage unit.
            props.Add(StaticListChoiceProperty.CreateForEnum<Amount4Options>(PropertyNames.Amount4, Amount4Options.Amount4Option1, false));
            props.Add(StaticListChoiceProperty.CreateForEnum<Amount5Options>(PropertyNames.Amount5, Amount5Options.Amount5Option1, false));
            props.Add(new BooleanProperty(PropertyNames.Amount6, false));
            // Mix defaults to 100, the full effect; 0 leaves the image unchanged.
            props.Add(new DoubleProperty(PropertyNames.Amount7, 100.0, 0.0, 100.0));
            // Finally create the new property collection
            return new PropertyCollection(props);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            // ControlInfo can be seen as a "form descriptor" because it tells the form creation function
            // how to build the EffectConfigForm from the properties dictionary above. It can also be
            // used as a way to set arbitrary control properties when using the default config dialog.
            ControlInfo configUI = CreateDefaultConfigUI(props);
            // Initialize various UI elements in the effect UI.
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.SliderSmallChangeX, 0.05d);
            // Step sizes for the offset picker; the same values repeat for the other two channels.
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.SliderLargeChangeX, 0.25d);
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.UpDownIncrementX, 0.01d);
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.SliderSmallChangeY, 0.05d);
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.SliderLargeChangeY, 0.25d);
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.UpDownIncrementY, 0.01d);
            // Shows the source image behind the offset picker by wrapping the source surface in an
            // aliased bitmap. Each of the three pickers gets its own bitmap.
            Surface srcsur1 = this.EnvironmentParameters.SourceSurface;
            Bitmap srcbmp1 = srcsur1.CreateAliasedBitmap();
            ImageResource image11 = ImageResource.FromImage(srcbmp1);
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.StaticImageUnderlay, image11);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.SliderSmallChangeX, 0.05d);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.SliderLargeChangeX, 0.25d);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.UpDownIncrementX, 0.01d);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.SliderSmallChangeY, 0.05d);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.SliderLargeChangeY, 0.25d);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.UpDownIncrementY, 0.01d);
            Surface srcsur2 = this.EnvironmentParameters.SourceSurface;
            Bitmap srcbmp2 = srcsur2.CreateAliasedBitmap();
            ImageResource image212 = ImageResource.FromImage(srcbmp2);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.StaticImageUnderlay, image212);
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.SliderSmallChangeX, 0.05d);
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.SliderLargeChangeX, 0.25d);
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.UpDownIncrementX, 0.01d);
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.SliderSmallChangeY, 0.05d);
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.SliderLargeChangeY, 0.25d);
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.UpDownIncrementY, 0.01d);
            Surface srcsur3 = this.EnvironmentParameters.SourceSurface;
            Bitmap srcbmp3 = srcsur3.CreateAliasedBitmap();
            ImageResource image313 = ImageResource.FromImage(srcbmp3);
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.StaticImageUnderlay, image313);
            // Control handles used below to set localized labels for each option value.
            PropertyControlInfo Amount4Control = configUI.FindControlForPropertyName(PropertyNames.Amount4);
            PropertyControlInfo Amount5Control = configUI.FindControlForPropertyName(PropertyNames.Amount5);
            // Blanks the checkbox heading so the per-language Description text set below is its
            // only label.
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, string.Empty);
            // Slider and spin steps for the mix control, in percent units.
            configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.SliderLargeChange, 0.25d);
            configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.SliderSmallChange, 0.05d);
            configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.UpDownIncrement, 0.01d);

            // Labels the controls and option values in French, Russian or English according to
            // CICC. Any other name gets the English labels.
            switch(CICC)
			{
			case "French":
				configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Offset Rouge");
				configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Offset Vert");
				configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Offset Bleu");
				configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Action sur les bords");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option1, "Bloque");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option2, "Enroulement");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option3, "Rebond");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option4, "Original");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option5, "Couleur Primaire");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option6, "Couleur Secondaire");
				configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Unité Offset");
				Amount5Control.SetValueDisplayName(Amount5Options.Amount5Option1, "Pourcentage");
				Amount5Control.SetValueDisplayName(Amount5Options.Amount5Option2, "Pixel");
				configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.Description, "Lier Couleurs (sur le rouge)");
				configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, "mixage de l'effet");
				break;
			case "Russian":
				configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Смещение красного");
				configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Смещение зеленого");
				configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Смещение синего");
				configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Поведение границ");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option1, "Фиксация");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option2, "Заворачивание");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option3, "Отражение");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option4, "Исходное изображение");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option5, "Основной цвет");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option6, "Дополнительный цвет");
				configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Единицы смещения");
				Amount5Control.SetValueDisplayName(Amount5Options.Amount5Option1, "Проценты");
				Amount5Control.SetValueDisplayName(Amount5Options.Amount5Option2, "Пиксели");
				configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.Description, "Связать каналы (используется красный)");
				configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, "Смешивание");
				break;
			default :
				configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Offset Red");
				configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Offset Green");
				configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Offset Blue");
				configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Border behave");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option1, "Clamp");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option2, "Wrap");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option3, "Bounce");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option4, "Original");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option5, "Primary color");
				Amount4Control.SetValueDisplayName(Amount4Options.Amount4Option6, "Secondary color");
				configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Offset unit");
				Amount5Control.SetValueDisplayName(Amount5Options.Amount5Option1, "Percentage");
				Amount5Control.SetValueDisplayName(Amount5Options.Amount5Option2, "Pixel");
				configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.Description, "Link Chanels (used Red)");
				configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, "Effect mix");
				break;
        	}
            return configUI;
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // Copies the token values into fields so Render works from fixed settings.
            Amount1 = ((DoubleVectorProperty)newToken.GetProperty(PropertyNames.Amount1)).Value;
            Amount2 = ((DoubleVectorProperty)newToken.GetProperty(PropertyNames.Amount2)).Value;
            Amount3 = ((DoubleVectorProperty)newToken.GetProperty(PropertyNames.Amount3)).Value;
            // Choice values arrive as boxed enums. They are unboxed to int, then narrowed to byte
            // as zero-based option indices.
            Amount4 = (byte)(int)((StaticListChoiceProperty)newToken.GetProperty(PropertyNames.Amount4)).Value;
            Amount5 = (byte)(int)((StaticListChoiceProperty)newToken.GetProperty(PropertyNames.Amount5)).Value;
            Amount6 = ((BooleanProperty)newToken.GetProperty(PropertyNames.Amount6)).Value;
            Amount7 = ((DoubleProperty)newToken.GetProperty(PropertyNames.Amount7)).Value;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            // Change the effect window's title based on the effect name
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            Version plugVer = Assembly.GetExecutingAssembly().GetName().Version;
            string labelText = " V" + plugVer.Major + "." + plugVer.Minor + "." + plugVer.Build + "." + plugVer.Revision + "\n\n" + StaticDescription + "\n";
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + labelText + "\n" + StaticCopyright;
            base.OnCustomizeConfigUIWindowProperties(props);
        }

        /// <summary>
        /// Renders the rectangles rois[startIndex] through rois[startIndex + length - 1]; an empty
        /// slice returns at once.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            if (length == 0) return;
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
            }
        }

        private void Render (Surface dst, Surface src, Rectangle rect) {
            // Integer bounding box of the selection, which is the area shifted samples are
            // confined to. Left and Top are inclusive; Right and Bottom are exclusive.
            Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            minx   = selection.Left;
            maxx   = selection.Right;
			miny   = selection.Top;
			maxy   = selection.Bottom;
			sw = selection.Width;
			sh = selection.Height;
            int offsetType = Amount4;
            double mix = Amount7 / 100.0;
            PrimaryColor = EnvironmentParameters.PrimaryColor;
            SecondaryColor = EnvironmentParameters.SecondaryColor;
            int offsex = 0, offsey = 0, offsegx = 0, offsegy = 0, offsebx = 0, offseby = 0;
            bool useRed = false, useGreen = false, useBlue = false;
            // Scales are negative because the output pixel reads from the opposite side. A
            // positive value pulls from smaller coordinates, so the channel appears moved toward
            // larger ones. In pixel mode a full value of 1 moves it 100 pixels.
            float xmult = -100, ymult = -100;
            // In percentage mode the scale is the selection size. With width 400, an X value of
            // 0.1 gives (int)(-400*0.1) = -40, so red is read 40 pixels to the left. The int cast
            // truncates toward zero, so shifts under one pixel become 0.
            if (0 == Amount5) { xmult = -(float)sw;  ymult = -(float)sh; }
            // A zero vector leaves the channel off and skips its per-pixel lookup.
            if (Amount1.First != 0 || Amount1.Second != 0) {
                useRed = true;
                offsex = (int)(xmult * Amount1.First);
                offsey = (int)(ymult * Amount1.Second);
            }
            // Linking gives green and blue red's offsets and on/off state, ignoring their own
            // vectors.
            if (Amount6) {
                offsegx = offsex;
                offsegy = offsey;
                offsebx = offsex;
                offseby = offsey;
                useGreen = useRed;
                useBlue = useRed;
            } else {
                if (Amount2.First != 0 || Amount2.Second != 0) {
                    useGreen = true;
                    offsegx = (int)(xmult * Amount2.First);
                    offsegy = (int)(ymult * Amount2.Second);
                }
                if (Amount3.First != 0 || Amount3.Second != 0) {
                    useBlue = true;
                    offsebx = (int)(xmult * Amount3.First);
                    offseby = (int)(ymult * Amount3.Second);
                }
            }
            for (int y = rect.Top; y < rect.Bottom; y++) {
                for (int x = rect.Left; x < rect.Right; x++) {
                    ColorBgra ReplColr;
                    byte ChanSrc;
                    // A mix of 0 copies the source pixel unchanged.
                    if (mix <= 0.0) {
                        ReplColr = src[x, y];
                    }
                    else {
                        // Starts from the source pixel, so alpha and any unshifted channel keep
                        // their values. Each shifted channel takes only its own component from the
                        // displaced sample.
                        ReplColr = src[x, y];
                        if (useRed) {
                            ChanSrc = Transforme(src, x, y, offsex, offsey, offsetType).R;
                            ReplColr.R = ChanSrc;
                        }
                        if (useGreen) {
                            ChanSrc = Transforme(src, x, y, offsegx, offsegy, offsetType).G;
                            ReplColr.G = ChanSrc;
                        }
                        if (useBlue) {
                            ChanSrc = Transforme(src, x, y, offsebx, offseby, offsetType).B;
                            ReplColr.B = ChanSrc;
                        }
                        // Linear blend toward the source, truncated to byte. With mix 0.25,
                        // shifted 200 and original 100, the result is 200*0.25 + 0.75*100 = 125.
                        if (mix < 1.0) {
                            ColorBgra old1col = src[x, y]; //old color pix 1
                            ReplColr.R = (byte)(ReplColr.R * mix + (1.0 - mix) * old1col.R);
                            ReplColr.G = (byte)(ReplColr.G * mix + (1.0 - mix) * old1col.G);
                            ReplColr.B = (byte)(ReplColr.B * mix + (1.0 - mix) * old1col.B);
                        }
                    }
                    dst[x, y] = ReplColr;
                }
            }
        }

        /// <summary>
        /// Returns the source pixel at (x+drx, y+dry), resolving positions outside the selection
        /// bounds by mode. An axis whose offset is 0 keeps its coordinate. It depends on minx,
        /// maxx, miny, maxy, sw and sh having been set by Render.
        /// </summary>
        private ColorBgra Transforme(Surface src, int x, int y, int drx, int dry, int mode) {
        	bool ok = false;
        	int new_x;
            switch (mode) {
                // Clamp moves an outside coordinate to the nearest edge. With minx 0 and maxx 100,
                // x 5 and drx -40 give -35, which is clamped to 0.
                case 0 :
        			if(drx != 0) {
        				x = x + drx;
        				if(x < minx) {x = minx;} else
        				if(x >= maxx) {x = maxx - 1;}
        			}
        			if(dry != 0) {
        				y = y + dry;
        				if(y < miny) {y = miny;} else
        				if(y >= maxy) {y = maxy - 1;}
        			}
        			return src[x, y];
                // Wrap adds or subtracts the selection size until the coordinate is inside, so any
                // offset size works. With width 100, the same -35 becomes 65.
                case 1 :
        			if(drx != 0) {
        				x = x + drx;
        				while(x < minx) {x = x + sw;}
        				while(x >= maxx) {x = x - sw;}
        			}
        			if(dry != 0) {
        				y = y + dry;
        				while(y < miny) {y = y + sh;}
        				while(y >= maxy) {y = y - sh;}
        			}
        			return src[x, y];
                // Bounce mirrors about the first or last pixel, so -35 becomes 35 and 130 becomes
                // 2*99-130 = 68. A mirrored value still outside, from an offset larger than the
                // selection, is then clamped.
                case 2 :
        			if(drx != 0) {
        				x = x + drx;
        				if(x < minx) {x = 2 * minx - x;} else
        				if(x >= maxx) {x = 2 * (maxx - 1) - x;}
        				if(x < minx) {x = minx;} else
        				if(x >= maxx) {x = maxx - 1;}
        			}
        			if(dry != 0) {
        				y = y + dry;
        				if(y < miny) {y = 2 * miny - y;} else
        				if(y >= maxy) {y = 2 * (maxy - 1) - y;}
        				if(y < miny) {y = miny;} else
        				if(y >= maxy) {y = maxy - 1;}
        			}
        			return src[x, y];
        		// Original: an axis whose shifted position leaves the selection keeps its
        		// unshifted coordinate, while the other axis may still move.
        		case 3 :
        			ok = false;
        			if(drx != 0) {
        				new_x = x + drx;
        				if(new_x < minx) {ok = true;} else
        				if(new_x >= maxx) {ok = true;} else {
        					x = new_x;
        				}
        			}
        			if(dry != 0) {
        				new_x = y + dry;
        				if(new_x < miny) {ok = true;} else
        				if(new_x >= maxy) {ok = true;} else {
        					y = new_x;
        				}
        			}
        			return src[x, y];
        		// If either shifted coordinate leaves the selection, returns the primary color,
        		// and Render takes the current channel from it. Otherwise returns the shifted
        		// sample.
        		case 4 :
        			ok = false;
        			if(drx != 0) {
        				new_x = x + drx;
        				if(new_x < minx) {ok = true;} else
        				if(new_x >= maxx) {ok = true;} else {
        					x = new_x;
        				}
        			}
        			if(dry != 0) {
        				new_x = y + dry;
        				if(new_x < miny) {ok = true;} else
        				if(new_x >= maxy) {ok = true;} else {
        					y = new_x;
        				}
        			}
        			if(ok) {
        				return(PrimaryColor);
        			}
        			return src[x, y];
        		// Same as mode 4, but returns the secondary color.
        		case 5 :
        			ok = false;
        			if(drx != 0) {
        				new_x = x + drx;
        				if(new_x < minx) {ok = true;} else
        				if(new_x >= maxx) {ok = true;} else {
        					x = new_x;
        				}
        			}
        			if(dry != 0) {
        				new_x = y + dry;
        				if(new_x < miny) {ok = true;} else
        				if(new_x >= maxy) {ok = true;} else {
        					y = new_x;
        				}
        			}
        			if(ok) {
        				return(SecondaryColor);
        			}
        			return src[x, y];
                // Any other index returns the unshifted pixel.
                default :
            		return src[x, y];
            }
        }
    }
}
