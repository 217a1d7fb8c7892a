/*
 * Copies the source image and draws a grid of coordinate labels over it, one label every StepX by
 * StepY pixels, starting at the selection's top-left corner. OnCreatePropertyCollection and
 * OnCreateConfigUI build the dialog, with captions in the UI culture's language. OnSetRenderInfo
 * copies the chosen values into fields before OnRender runs. OnRender then draws each label as
 * primary-colored text over a secondary-colored shadow, optionally on a white block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Reflection;

using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace XYCoordsEffect
{
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "XYCoords")]

    public class XYCoordsEffectPlugin: PropertyBasedEffect
    {
        /// <summary>
        /// The six fields below are written only by OnSetRenderInfo and read by OnRender, so they
        /// hold the settings of the latest token.
        /// </summary>
        private int stepx;
        private int stepy;
        private int size;
        private bool backgr;
        private bool showXY;
        private Pair<double, double> offset;

        // Culture Info Current User Interface
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        /// <summary>
        /// Compares against CICC, which is captured once when the type initializes. Only the
        /// neutral-culture English names "French" and "Russian" match, so a culture whose English
        /// name includes a region gets English.
        /// </summary>
        public static string StaticName
        {
            get
            {
                if (CICC == "French") { return "X,Y (Repères)"; }
                else if (CICC == "Russian") { return "X,Y (координаты)"; }
                else { return "XYCoords"; }
            }
        }

        /// <summary>
        /// Switches on the culture Name rather than CICC, but like StaticName it matches only
        /// neutral cultures.
        /// </summary>
        public static string StaticDescription
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "Ecrit les coordonnées sur l'image (aide pour carte).";
                    case "ru": return "Нанесение координат X,Y (разметка)";
                    default: return "Place X,Y Coordinates (map helper).";
                }
            }
        }

        public static string StaticCopyright
        {
            get
            {
                if (CICC == "French") { return "Copyright © 2018 par MelraRio\nTous droits réservés."; }
                else if (CICC == "Russian") { return "Copyright ©MelraRio, 2018\nВсе права защищены."; }
                else { return "Copyright © 2018 by MelraRio\nAll rights reserved."; }
            }
        }

        /// <summary>
        /// Loads the embedded "XYCoords.png" resource and builds a new Bitmap on every read.
        /// </summary>
        public static Image StaticImage { get { return new Bitmap(typeof(XYCoordsEffectPlugin), "XYCoords.png"); } }
        public static string StaticSubMenuName { get { return "Tools"; } }

        public XYCoordsEffectPlugin(): base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// Keys that tie each property in the collection to its dialog control and to the value
        /// read back in OnSetRenderInfo.
        /// </summary>
        public enum PropertyNames
        {
            StepX,
            StepY,
            Offset,
            Size,
            BG,
            XY
        }

        #region UI Initialization
        
        /// <summary>
        /// Steps range from 5 to 500 px (default 100) and font size from 5 to 20 (default 8). Each
        /// offset component ranges from -1 to 1, and the default (-1,-1) puts the text at the grid
        /// point itself.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            return new PropertyCollection(new List<Property>()
            {
                new Int32Property(PropertyNames.StepX,  100, 5, 500),
                new Int32Property(PropertyNames.StepY, 100, 5, 500),
                new Int32Property(PropertyNames.Size, 8, 5, 20),
                new BooleanProperty(PropertyNames.BG, true),
                new BooleanProperty(PropertyNames.XY, true),
                new DoubleVectorProperty(PropertyNames.Offset, Pair.Create(-1d, -1d), Pair.Create(-1d, -1d), Pair.Create(1d, 1d))
            });
        }

        /// <summary>
        /// Starts from the default controls, then overrides the captions for the detected language.
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);

            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.StepX, ControlInfoPropertyNames.DisplayName, "Pas X");
                configUI.SetPropertyControlValue(PropertyNames.StepY, ControlInfoPropertyNames.DisplayName, "Pas Y");
                configUI.SetPropertyControlValue(PropertyNames.Size, ControlInfoPropertyNames.DisplayName, "Taille de police");
                configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Décallage du texte X,Y");
                configUI.SetPropertyControlValue(PropertyNames.BG, ControlInfoPropertyNames.Description, "Arrière-plan blanc");
                configUI.SetPropertyControlValue(PropertyNames.XY, ControlInfoPropertyNames.Description, "Afficher X et Y");
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.StepX, ControlInfoPropertyNames.DisplayName, "Шаг X");
                configUI.SetPropertyControlValue(PropertyNames.StepY, ControlInfoPropertyNames.DisplayName, "Шаг Y");
                configUI.SetPropertyControlValue(PropertyNames.Size, ControlInfoPropertyNames.DisplayName, "Размер шрифта");
                configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Сдвиг текста");
                configUI.SetPropertyControlValue(PropertyNames.BG, ControlInfoPropertyNames.Description, "Белый фон");
                configUI.SetPropertyControlValue(PropertyNames.XY, ControlInfoPropertyNames.Description, "Отображать X,Y");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.StepX, ControlInfoPropertyNames.DisplayName, "Step X");
                configUI.SetPropertyControlValue(PropertyNames.StepY, ControlInfoPropertyNames.DisplayName, "Step Y");
                configUI.SetPropertyControlValue(PropertyNames.Size, ControlInfoPropertyNames.DisplayName, "Font size");
                configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Text Offset");
                configUI.SetPropertyControlValue(PropertyNames.BG, ControlInfoPropertyNames.Description, "White Background");
                configUI.SetPropertyControlValue(PropertyNames.XY, ControlInfoPropertyNames.Description, "Show X and Y");
            }
            
            // Shows the source image under the offset picker, so the user positions the text
            // against the actual picture.
            ImageResource image = ImageResource.FromImage(this.EnvironmentParameters.SourceSurface.CreateAliasedBitmap());
            configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.StaticImageUnderlay, image);
            // Blanks the BG caption so only its checkbox description labels the control.
            configUI.SetPropertyControlValue(PropertyNames.BG, ControlInfoPropertyNames.DisplayName, string.Empty);

            return configUI;
        }
        #endregion

        #region Validation and Initialisation
        /// <summary>
        /// Reads all six values out of the token into fields before calling the base class.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            this.stepx = newToken.GetProperty<Int32Property>(PropertyNames.StepX).Value;
            this.stepy = newToken.GetProperty<Int32Property>(PropertyNames.StepY).Value;
            this.size = newToken.GetProperty<Int32Property>(PropertyNames.Size).Value;
            this.offset = newToken.GetProperty<DoubleVectorProperty>(PropertyNames.Offset).Value;
            this.backgr = newToken.GetProperty<BooleanProperty>(PropertyNames.BG).Value;
            this.showXY = newToken.GetProperty<BooleanProperty>(PropertyNames.XY).Value;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }
        
        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            // Add help button to malu dialog
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string dlgText = " V" + version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision +
                                 "\n\n" + StaticDescription + "\n";
            props[ControlInfoPropertyNames.DialogTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + dlgText + "\n" + StaticCopyright;

            base.OnCustomizeConfigUIWindowProperties(props);
        }
        #endregion

        #region Do the rendering
        /// <summary>
        /// Called with a slice of the rectangles to render. Every rectangle is redrawn from the
        /// whole label grid and clipped to itself, so a label that crosses rectangles still appears
        /// whole.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, Int32 startIndex, Int32 length)
        {
            Surface dst_surface = this.DstArgs.Surface;
            Surface src_surface = this.SrcArgs.Surface;
            
            {
                // The grid is anchored to the bounds of the whole selection, not to the rectangle
                // being drawn, so labels line up across all rectangles.
                Rectangle roi = EnvironmentParameters.GetSelection(src_surface.Bounds).GetBoundsInt();

                ColorBgra pcolor = EnvironmentParameters.PrimaryColor;
                ColorBgra scolor = EnvironmentParameters.SecondaryColor;
                // GDI+ brushes built from the user's primary and secondary colors; the secondary
                // one draws the shadow.
                SolidBrush pbrush = new SolidBrush(Color.FromArgb(pcolor.A, pcolor.R, pcolor.G, pcolor.B));
                SolidBrush sbrush = new SolidBrush(Color.FromArgb(scolor.A, scolor.R, scolor.G, scolor.B));
                SolidBrush wbrush = new SolidBrush(Color.FromArgb(255, 255, 255, 255));
                Font sfont = new Font("Courier New", size); ;

                // Maps an offset of -1..1 onto 0..step. With stepx 100, offset -1 gives 0, offset
                // 0 gives 50 and offset 1 gives 100.
                int ox = (int)((0.5 + 0.5 * offset.First) * stepx);
                int oy = (int)((0.5 + 0.5 * offset.Second) * stepy);

                for (int i = startIndex; i < (startIndex + length); ++i)
                {
                    var roi_i = rois[i];

                    // The Graphics covers the whole destination surface, and the clip region keeps
                    // all drawing inside roi_i.
                    using (RenderArgs ra = new RenderArgs(dst_surface))
                    using (Graphics g = ra.Graphics)
                    using (Region clip = new Region(roi_i))
                    {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clip = clip;

                    // Copy OuterSource to OuterDest
                    for (int y = roi_i.Top; y < roi_i.Bottom; y++)
                    {
                        for (int x = roi_i.Left; x < roi_i.Right; x++)
                        {
                            // The source is copied first so the labels are drawn over the original
                            // pixels.
                            dst_surface[x, y] = src_surface[x, y];
                        }
                    }

                    // Cancellation is checked once per grid row; on cancel the method returns and
                    // leaves this rectangle partly drawn.
                    for (int y = roi.Top; y < roi.Bottom; y += stepy)
                    {
                        if (this.IsCancelRequested) { return; }
                        for (int x = roi.Left; x < roi.Right; x += stepx)
                        {
                            // Pixel, line position
                            {
                                // The shadow point sits one pixel up and left of the main text.
                                Point px = new Point(x + ox, y + oy);
                                Point pxb = new Point(x + ox - 1, y + oy - 1);

                                // The second line sits size + 2 pixels lower, with its own shadow
                                // offset in the same way.
                                Point lb = new Point(x + ox, y + oy + size + 2);
                                Point lbb = new Point(x + ox - 1, y + oy + size + 1);

                                String st;
                                String sb;

                                if (showXY)          
                                {
                                    // Grid indices count from the selection corner. For example, x
                                    // = roi.Left + 300 with stepx 100 gives "x:3".
                                    st = "x:" + Convert.ToString((x - roi.Left) / stepx);
                                    sb = "y:" + Convert.ToString((y - roi.Top) / stepy);
                                }
                                else
                                {
                                    // Without the XY prefixes both indices share one line, for
                                    // example "3.2", and the second line stays empty.
                                    st = Convert.ToString((x - roi.Left) / stepx) + "." + Convert.ToString((y - roi.Top) / stepy);
                                    sb = "";
                                }

                                {
                                    if (backgr)
                                    {
                                        // white background block
                                        SizeF ts = g.MeasureString(st, sfont);
                                        SizeF sb1 = g.MeasureString(sb, sfont);
                                        // Uses the larger of the two measured lines, so the block
                                        // is wide enough for either.
                                        int h = (int)Math.Max(ts.Height, sb1.Height);
                                        int w = (int)Math.Max(ts.Width, sb1.Width);
                                        // Covers two line heights even when the second line is
                                        // empty, with 2 px of padding around the shadow position.
                                        g.FillRectangle(wbrush, pxb.X - 2, pxb.Y - 2, w + 4, 2 * h + 4);
                                    }
                                    // The shadow is drawn whether or not the white block is drawn.
                                    g.DrawString(st, sfont, sbrush, pxb); // secondary color shadow
                                }
                                g.DrawString(st, sfont, pbrush, px); // primary color

                                // The second line is drawn even when it is empty.
                                g.DrawString(sb, sfont, sbrush, lbb); // secondary color shadow
                                g.DrawString(sb, sfont, pbrush, lb); // primary color
                            }
                        }
                    }
                    }
                } // loop
            }
        }
        #endregion
    }
}
