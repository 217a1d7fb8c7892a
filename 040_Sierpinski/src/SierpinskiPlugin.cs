////////////////////////////////////////////////////////////////////////
// A Sierpinski triangle plugin for Paint.NET
////////////////////////////////////////////////////////////////////////

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.AppModel;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace Sierpinski
{
    /// <summary>
    /// Links the effect to PluginSupportInfo for its metadata and sets its display name. Because
    /// the effect derives from PropertyBasedEffect, its properties, dialog and render pass are
    /// driven by the overrides below.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Sierpinski triangle")]

    public class SierpinskiPlugin : PropertyBasedEffect
    {

        /// //////////////////////////////////////////////////////////////////////////////////////
        // Code for managing the GUI and loading data
        /// //////////////////////////////////////////////////////////////////////////////////////

        private RichTextBox rtb_HelpBox;
        /// <summary>
        /// Created anew each time the help window opens, and kept in a field so rtb_LinkClicked can
        /// return focus to it.
        /// </summary>
        private Button btn_HelpBoxOKButton;
        /// <summary>
        /// Native calls used by LoadLocalizedString to read a string resource out of a module
        /// already loaded in the process.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetModuleHandle", CharSet = CharSet.Auto)]
        private static extern IntPtr GetModuleHandle(string lpModuleName);
        [DllImport("user32.dll", EntryPoint = "LoadString", CharSet = CharSet.Auto)]
        private static extern int LoadString(IntPtr hInstance, uint uID, StringBuilder lpBuffer, int nBufferMax);

        /// <summary>
        /// Read once when the class is first used, so a later UI language change is not seen. It is
        /// compared below with "French" and "Russian". A specific culture's English name carries a
        /// region, such as "French (France)", and then takes the English branch.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        /// <summary>
        /// Effect name shown in the menu and used as the prefix of the help window title; it is
        /// passed to the base constructor.
        /// </summary>
        public static string StaticName
        {
            get
            {
                if (CICC == "French")
                {
                    return "Triangle de Sierpinski";
                }
                else if (CICC == "Russian")
                {
                    return "Треугольник Серпинского";
                }
                else
                {
                    return "Sierpinski triangle";
                }
            }
        }
        /// <summary>
        /// Loads the embedded "sierpinski.png" resource scoped to this type's namespace, building a
        /// new Bitmap on every read.
        /// </summary>
        public static Image StaticIcon
        {
            get
            {
                return new Bitmap(typeof(SierpinskiPlugin), "sierpinski.png");
            }
        }

        /// <summary>
        /// Chooses by culture Name rather than CICC, so it matches only the neutral "fr" and "ru"
        /// names.
        /// </summary>
        public static string StaticDescription
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Triangle de Sierpinski revisité basé sur http://lodev.org/cgtutor/sierpinski.html";
                    case "ru":
                        return "Sierpinski triangle remastered based on http://lodev.org/cgtutor/sierpinski.html";
                    default:
                        return "Sierpinski triangle remastered based on http://lodev.org/cgtutor/sierpinski.html";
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

        /// <summary>
        /// Name of the Paint.NET submenu the effect is placed in.
        /// </summary>
        public static string SubmenuName
        {
            get { return "Texture"; }
        }

        /// <summary>
        /// The Configurable flag makes Paint.NET show the property dialog before rendering.
        /// </summary>
        public SierpinskiPlugin()
            : base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// Hands the clicked link text to the host shell service to open it, then moves focus back
        /// to the help window's OK button.
        /// </summary>
        private void rtb_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Services.GetService<IShellService>().LaunchUrl(null, e.LinkText);
            btn_HelpBoxOKButton.Focus();
        }

        /// <summary>
        /// Returns string resource ident from the module named libraryName. It falls back to
        /// defaultText when that module is not loaded in this process (GetModuleHandle does not
        /// load it) or when LoadString copies no characters. The buffer holds 1024 characters, so a
        /// longer resource is cut.
        /// </summary>
        private static string LoadLocalizedString(string libraryName, uint ident, string defaultText)
        {
            IntPtr hInst = GetModuleHandle(libraryName);
            string str;
            if (hInst != IntPtr.Zero)
            {
                StringBuilder sb = new StringBuilder(1024);
                if (LoadString(hInst, ident, sb, 1024) > 0)
                {
                    str = sb.ToString();
                }
                else
                {
                    str = defaultText;
                }
            }
            else
            {
                str = defaultText;
            }
            return str;
        }

        /// <summary>
        /// Expects base64 text whose first 4 bytes give the uncompressed length as an Int32 in
        /// machine byte order, followed by GZip data; the output is decoded as UTF-8. Example:
        /// header bytes 10 00 00 00 on a little-endian machine give a 16-byte output buffer.
        /// </summary>
        public static string DecompressString(string compressedText)
        {
            byte[] CTBytes = Convert.FromBase64String(compressedText);
            byte[] decompressedBytes;

            using (var inputStream = new MemoryStream())
            {
                int DataLength = BitConverter.ToInt32(CTBytes, 0);
                // Skips the 4-byte length header so the stream starts at the GZip data.
                inputStream.Write(CTBytes, 4, CTBytes.Length - 4);
                decompressedBytes = new byte[DataLength];
                // Rewinds after writing; otherwise the GZip reader would start at the end of the
                // stream and find nothing.
                inputStream.Position = 0;

                using (var gzipStream = new GZipStream(inputStream, CompressionMode.Decompress))
                {
                    gzipStream.Read(decompressedBytes, 0, decompressedBytes.Length);
                }
            }
            return Encoding.UTF8.GetString(decompressedBytes);
        }
        /// <summary>
        /// Shows a modal help window. helpContent is used directly as a manifest resource name,
        /// like the .rtz names set in OnCustomizeConfigUIWindowProperties, and the resource text
        /// must be in the form DecompressString reads. A missing resource yields a null stream, and
        /// the StreamReader constructor then throws.
        /// </summary>
        private void OnWindowHelpButtonClicked(IWin32Window owner, String helpContent)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            string fullResourceName = helpContent;
            string resourceContentsString = "";
            using (Stream stream = assembly.GetManifestResourceStream(fullResourceName))
            {
                using (StreamReader resourceReader = new StreamReader(stream))
                {
                    resourceContentsString = resourceReader.ReadToEnd();
                }
            }
            // Creation of Help windows
            using (Form F = new Form())
            {
                // Layout is suspended while the controls are built and resumed just before the
                // window is shown.
                F.SuspendLayout();
                // Scaling against 96 DPI lets the pixel sizes below grow on high-DPI screens.
                F.AutoScaleDimensions = new SizeF((float)96, (float)96);
                F.AutoScaleMode = AutoScaleMode.Dpi;
                if (CICC == "French")
                {
                    F.Text = StaticName + " - Aide";
                }
                else if (CICC == "Russian")
                {
                    F.Text = "Справка - " + StaticName;
                }
                else
                {
                    F.Text = StaticName + " - Help";
                }
                F.AutoSize = false;
                // Size 
                F.ClientSize = new System.Drawing.Size(439, 333);
                F.MinimumSize = new System.Drawing.Size(330, 282);
                F.FormBorderStyle = FormBorderStyle.Sizable;
                F.ShowInTaskbar = false;
                F.MinimizeBox = false;
                F.StartPosition = FormStartPosition.CenterParent;
                // Icon
                if (StaticIcon != null)
                {
                    // StaticIcon builds a new Bitmap on each read, so the null check and the cast
                    // use two separate images; GetHicon turns the second one into the form's icon.
                    F.Icon = Icon.FromHandle(((Bitmap)StaticIcon).GetHicon());
                }
                else
                {
                    F.ShowIcon = false;
                }
                //OK button
                btn_HelpBoxOKButton = new Button();
                btn_HelpBoxOKButton.AutoSize = true;

                // Takes the button caption from resource 800 of user32.dll, with "OK" as the
                // fallback.
                btn_HelpBoxOKButton.Text = LoadLocalizedString("user32.dll", (uint)800, "OK");
                // A Cancel dialog result makes a click on the button close the modal form.
                btn_HelpBoxOKButton.DialogResult = DialogResult.Cancel;
                // The size is fixed
                btn_HelpBoxOKButton.Size = new System.Drawing.Size(84, 24);
                // Fixed position
                btn_HelpBoxOKButton.Location = new System.Drawing.Point(347, 300);
                // At size 84x24 and position (347, 300) in the 439x333 client area, the button
                // sits 8 pixels from the right edge and 9 from the bottom. The bottom-right anchor
                // keeps those margins when the window is resized.
                btn_HelpBoxOKButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
                F.Controls.Add(btn_HelpBoxOKButton);

                // Help box
                rtb_HelpBox = new RichTextBox();
                // Size
                rtb_HelpBox.Size = new System.Drawing.Size(439, 291);
                // Position
                rtb_HelpBox.Location = new System.Drawing.Point(0, 0);
                // Resizable
                rtb_HelpBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                // The text box fills the top 291 pixels, leaving 42 for the button row. DetectUrls
                // turns web addresses in the RTF into links that raise LinkClicked.
                rtb_HelpBox.DetectUrls = true;
                rtb_HelpBox.WordWrap = true;
                rtb_HelpBox.BorderStyle = BorderStyle.None;
                // Keeps the current font family and sets its size to 10 points.
                rtb_HelpBox.Font = new Font(rtb_HelpBox.SelectionFont.Name, 10);
                rtb_HelpBox.LinkClicked += new LinkClickedEventHandler(rtb_LinkClicked);
                // The box stays writable while the decompressed RTF is assigned, and is then made
                // read-only so the reader cannot edit the help text.
                rtb_HelpBox.ReadOnly = false;
                // R.T.F decompression
                rtb_HelpBox.Rtf = DecompressString(resourceContentsString);
                rtb_HelpBox.ReadOnly = true;
                F.Controls.Add(rtb_HelpBox);
                F.ResumeLayout();
                // Blocks until the window closes; the using block then disposes the form and its
                // controls.
                F.ShowDialog();
            }
        }

        // This function creates our editable properties, with their default values.
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            // Ranges and defaults are: Amount1 zoom 1–1000 (default 10, read as a factor of 1.0),
            // Amount2 origin with each axis in -2..2, Amount3 and Amount4 flags, Amount5 level
            // 1–100 and Amount6 color adjustment 0–40.
            List<Property> props = new List<Property>();

            props.Add(new Int32Property(PropertyNames.Amount1, 10, 1, 1000));
            props.Add(new DoubleVectorProperty(PropertyNames.Amount2, Pair.Create(0.0, 0.0), Pair.Create(-2.0, -2.0), Pair.Create(2.0, 2.0)));
            props.Add(new BooleanProperty(PropertyNames.Amount3, false));
            props.Add(new BooleanProperty(PropertyNames.Amount4, false));
            props.Add(new Int32Property(PropertyNames.Amount5, 15, 1, 100));
            props.Add(new DoubleProperty(PropertyNames.Amount6, 25, 0, 40));

            List<PropertyCollectionRule> propRules = new List<PropertyCollectionRule>();
            // Inverse binding: the level and color adjustment properties are read-only while
            // Amount4 is off, since only the color path in Render reads them.
            propRules.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Amount5, PropertyNames.Amount4, true));
            propRules.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Amount6, PropertyNames.Amount4, true));

            return new PropertyCollection(props, propRules);
        }

        // Create our GUI
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);

            // Slider and spin-box steps for the origin pad, which is shown with two decimals.
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.SliderSmallChangeX, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.SliderLargeChangeX, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.UpDownIncrementX, 0.01);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.SliderSmallChangeY, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.SliderLargeChangeY, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.UpDownIncrementY, 0.01);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DecimalPlaces, 2);

            // Display Central of preview image
            Rectangle selectionRectangle = EnvironmentParameters.GetSelection(EnvironmentParameters.SourceSurface.Bounds).GetBoundsInt();
            // The selection's pixels become the backdrop image of the origin pad.
            ImageResource thumbNail = ImageResource.FromImage(EnvironmentParameters.SourceSurface.CreateAliasedBitmap(selectionRectangle));
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.StaticImageUnderlay, thumbNail);

            // Hide static labels
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, string.Empty);
            // With both display names empty, each checkbox shows only its own text, which is set
            // from Description below.
            configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, string.Empty);

            // Color adjustment slider steps
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.SliderLargeChange, 1.0);
            // Steps for the color adjustment control: 1.0 per large move, 0.5 per small move and
            // 0.1 in the spin box, with one decimal shown.
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.SliderSmallChange, 0.5);
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.UpDownIncrement, 0.1);
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DecimalPlaces, 1);

            // Any translations needed
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Zoom");
            // "Zoom" and "Origine" apply to every culture except Russian, whose branch replaces
            // them.
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Origine");
            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.Description, "Reflet");
                configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.Description, "Utiliser couleur");
                configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Niveau");
                configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Ajuster couleur");

            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Масштаб");
                configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Позиция");
                configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.Description, "Отражение");
                configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.Description, "Использовать цвет");
                configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Уровень");
                configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Настройка цвета");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.Description, "Reflect");
                configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.Description, "Use Color");
                configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Level");
                configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Color adjustment");
            }

            return configUI;
        }

        // Different behaviors are available by overriding PropertyBasedEffect methods
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // Copies the token values into fields before base runs, so every later OnRender call
            // reads the settings of this token.
            Amount1 = newToken.GetProperty<Int32Property>(PropertyNames.Amount1).Value;
            Amount2 = newToken.GetProperty<DoubleVectorProperty>(PropertyNames.Amount2).Value;
            Amount3 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount3).Value;
            Amount4 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount4).Value;
            Amount5 = newToken.GetProperty<Int32Property>(PropertyNames.Amount5).Value;
            Amount6 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount6).Value;

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);

        }

        // Enable help content
        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            // Action Button of configUI Window
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.CustomViaCallback;
            // Each name is a manifest resource holding text in the compressed form that
            // OnWindowHelpButtonClicked reads.
            if (CICC == "French")
            {
                props[ControlInfoPropertyNames.WindowHelpContent].Value = "Sierpinski.Sierpinski_fr.rtz";
            }
            else if (CICC == "Russian")
            {
                props[ControlInfoPropertyNames.WindowHelpContent].Value = "Sierpinski.Sierpinski_ru.rtz";
            }
            else
            {
                props[ControlInfoPropertyNames.WindowHelpContent].Value = "Sierpinski.Sierpinski_en.rtz";
            }
            base.OnCustomizeConfigUIWindowProperties(props);

        }

        /// //////////////////////////////////////////////////////////////////////////////////////
        // Variables for render
        /// //////////////////////////////////////////////////////////////////////////////////////

        public enum PropertyNames
        {
            Amount1,
            Amount2,
            Amount3,
            Amount4,
            Amount5,
            Amount6
        }

        /// <summary>
        /// Render-time copies of the six properties, set in OnSetRenderInfo; Amount5 and Amount6
        /// are also read by pointval and the color helpers.
        /// </summary>
        private int Amount1;
        private Pair<double, double> Amount2;
        private bool Amount3;
        private bool Amount4;
        private int Amount5;
        private double Amount6;

        /// //////////////////////////////////////////////////////////////////////////////////////
        // Main rendering function
        /// //////////////////////////////////////////////////////////////////////////////////////

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // Nothing to draw when the host passes an empty slice.
            if (length == 0)
            {
                return;
            }

            // Renders only rois[startIndex] through rois[startIndex + length - 1].
            for (int ri = startIndex; ri < startIndex + length; ++ri)
            {
                Render(DstArgs.Surface, SrcArgs.Surface, rois[ri]);
            }
        }

        /// //////////////////////////////////////////////////////////////////////////////////////
        // Color computing functions
        /// //////////////////////////////////////////////////////////////////////////////////////

        private ColorBgra DoubleToColorSin(double w)
        {
            int r, g, b;
            double w2;
            // Turns a hit count into a phase angle, then adds Amount6 as an offset where each step
            // of 1 is π/20. Example with Amount5 = 15 and Amount6 = 25: w = 480 gives 480/π/15 ≈
            // 10.19, plus 25π/20 ≈ 3.93, so w2 ≈ 14.12.
            w2 = w / Math.PI / Amount5;
            w2 += Amount6 * Math.PI / 20;
            // Red, green and blue follow one sine with phases a quarter turn and a half turn
            // apart. 128 + 127·sin stays within 1..255 after truncation.
            r = (int)(128 + 127 * Math.Sin(w2));
            g = (int)(128 + 127 * Math.Sin(Math.PI / 2 + w2));
            b = (int)(128 + 127 * Math.Sin(Math.PI + w2));
            return ColorBgra.FromBgr(Int32Util.ClampToByte(b), Int32Util.ClampToByte(g), Int32Util.ClampToByte(r));
        }

        private ColorBgra DoubleToColorCos(double w)
        {
            int r, g, b;
            double w2;
            w2 = w / Math.PI / Amount5;
            w2 += Amount6 * Math.PI / 20;
            // Same mapping with cosine, so for equal input this palette is a quarter turn away
            // from DoubleToColorSin; Render uses it for the reflected half.
            r = (int)(128 + 127 * Math.Cos(w2));
            g = (int)(128 + 127 * Math.Cos(w2 + Math.PI / 2));
            b = (int)(128 + 127 * Math.Cos(w2 + Math.PI));
            return ColorBgra.FromBgr(Int32Util.ClampToByte(b), Int32Util.ClampToByte(g), Int32Util.ClampToByte(r));
        }

        /// <summary>
        /// Counts how many points of the (2·Amount5+1)² square around (x, y) pass a bit test like
        /// Render's triangle test, sampling row 2y+i. With Amount5 = 15 that is 961 tests, so the
        /// result ranges over 0..961.
        /// </summary>
        private int pointval(int x, int y)
        {
            int i, j, value;
            value = 0;
            for (i = -Amount5; i <= Amount5; i++)
            {
                for (j = -Amount5; j <= Amount5; j++)
                {
                    // Division by 2 truncates toward zero, and & acts on two's-complement values,
                    // so negative coordinates are tested as well.
                    if (((x + j - ((2 * y + i) / 2)) & (2 * y + i)) == 0) value++;
                }
            }
            return value;
        }

        /// //////////////////////////////////////////////////////////////////////////////////////
        // Rendering
        /// //////////////////////////////////////////////////////////////////////////////////////

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            // Amount2 is mapped onto the selection: -1 gives its left or top edge, 0 its center
            // and 1 its right or bottom edge. Values up to ±2 move the origin outside the
            // selection. Example: with a selection 800 wide starting at 0, First = 0.5 gives X0 =
            // 1.5·800/2 = 600.
            Rectangle selectionRectangle = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            int X0 = (int)((1 + Amount2.First) * (double)(selectionRectangle.Right - selectionRectangle.Left) / 2.0) + selectionRectangle.Left;
            int Y0 = (int)((1 + Amount2.Second) * (double)(selectionRectangle.Bottom - selectionRectangle.Top) / 2.0) + selectionRectangle.Top;

            // Zoom factor: the default 10 gives 1.0 (one pattern unit per pixel), 20 gives 2.0 and
            // doubles the pattern's size, and 1 gives 0.1.
            double mult = Amount1 / 10.0;
            int bit_and;
            int x, y;

            double yL, yR;
            int iyL, iyR;
            // Pixels inside the triangle start with the primary color and the rest with the
            // secondary color. With Amount4 set, coulP and coulPT are replaced for each pixel
            // below, while coulST keeps the secondary color.
            ColorBgra coulP = EnvironmentParameters.PrimaryColor;
            ColorBgra coulS = EnvironmentParameters.SecondaryColor;
            ColorBgra coulPT = coulP;
            ColorBgra coulST = coulS;
            ColorBgra pixelColorCompo = coulP;
            bit_and = 0;

            for (y = rect.Top; y < rect.Bottom; ++y)
            {
                // Checked once per row, so a cancel takes effect within the current row.
                if (IsCancelRequested)
                {
                    return;
                }
                // yL grows downward from the origin and yR upward, so the second test draws the
                // triangle reflected across row Y0.
                yL = (y - Y0) / mult;
                yR = (Y0 - y) / mult;

                // Halving and truncating toward zero stretches each pattern row over two units;
                // rows within two units on either side of Y0 map to 0.
                iyL = (int)(yL / 2.0);
                iyR = (int)(yR / 2.0);

                for (x = rect.Left; x < rect.Right; x++)
                {
                    double xF = (x - X0) / mult;
                    int ixF = (int)xF;

                    // In color mode both colors come from neighborhood counts computed for every
                    // pixel; at level 15 that is 2 × 961 tests per pixel.
                    if (Amount4)
                    {
                        int value = pointval(ixF, iyL);
                        coulP = DoubleToColorSin(value);
                        value = pointval(ixF, iyR);
                        coulPT = DoubleToColorCos(value);
                    }

                    // A pixel is inside the triangle when (column − row) shares no set bit with
                    // twice the row. Example: iyL = 1 tests (ixF − 1) & 2, so ixF = 1, 2, 5 and 6
                    // pass while 3 and 4 fail; iyL = 0 makes every pixel pass.
                    bit_and = (ixF - iyL) & (2 * iyL);
                    if (bit_and == 0) pixelColorCompo = coulP; else
                    {
                        // With reflect on, pixels outside the lower triangle get the same test
                        // against the mirrored row; those that pass take coulPT and the rest take
                        // coulST.
                        if (Amount3)
                        {
                            bit_and = (ixF - iyR) & (2 * iyR);
                            if (bit_and == 0) pixelColorCompo = coulPT; else pixelColorCompo = coulST;
                        }
                        else pixelColorCompo = coulS;
                    }
                    // Every pixel in rect is written, so no source pixel is carried over.
                    dst[x, y] = pixelColorCompo;
                }
            }
        }
    }
}
