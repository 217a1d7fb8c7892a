using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace StarGlowEffect
{
    /// <summary>
    /// The attribute links the effect to the PluginSupportInfo type for its support details and
    /// gives "StarGlow" as the display name.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "StarGlow")]
    public class StarGlowEffectPlugin : PropertyBasedEffect
    {

        /// <summary>
        /// Captured once, when the type is first used, from the English name of the UI culture.
        /// StaticName, StaticCopyright and OnCreateConfigUI compare it by exact string equality
        /// with "French" and "Russian". Any other value selects the English texts.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;


        #region Static Effect Information
        /// <summary>
        /// Used both as the menu name passed to the base constructor and as the dialog title, so
        /// changing it changes both.
        /// </summary>
        public static string StaticName
        {
            get
            {
                // Branches on the shared CICC value, so the language is the one seen when the type
                // was first initialized.
                if (CICC == "French")
                {
                    return "Brillant d'étoile";
                }
                else if (CICC == "Russian")
                {
                    return "Звездный блеск";
                }
                else
                {
                    return "Star Glow";
                }
            }
        }
        /// <summary>
        /// Unlike the other localized properties, this one switches on the culture's short name
        /// ("fr", "ru") and reads CurrentUICulture at each call instead of using CICC.
        /// </summary>
        public static string StaticDescription
        {
            get
            {
                // Only an exact neutral culture name matches a case; a name that adds a region
                // goes to the default branch.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Star Glow: Ajoute du brillant et du scintillant à votre image (l'effet recherche les pixels blancs).";
                    case "ru":
                        return "Star Glow: Add some shiny glow to your image (it looks for white pixels).";

                    default:
                        return "Star Glow: Add some shiny glow to your image (it looks for white pixels).";
                }
            }
        }
        /// <summary>
        /// Shown only in the help text built by OnCustomizeConfigUIWindowProperties, below the name
        /// and description.
        /// </summary>
        public static string StaticCopyright
        {
            get
            {
                if (CICC == "French")
                {
                    return "Copyright © 2018 par MelraRio\nTous droits réservés.";
                }
                else if (CICC == "Russian")
                {
                    return "Copyright ©MelraRio, 2018\nВсе права защищены.";
                }
                else
                {
                    return "Copyright © 2018 by MelraRio\nAll rights reserved.";
                }
            }
        }


        /// <summary>
        /// Loads an embedded PNG resource named relative to this type's namespace and creates a new
        /// Bitmap on every access. The base constructor reads it once.
        /// </summary>
        public static Image StaticIcon
        {
            get { return new Bitmap(typeof(StarGlowEffectPlugin), "StarGlow.png"); }
        }
        #endregion

        /// <summary>
        /// Registers the effect under the Stylize submenu. The Configurable flag makes the host
        /// show the dialog built from the property collection below.
        /// </summary>
        public StarGlowEffectPlugin()
            : base(StaticName, StaticIcon, SubmenuNames.Stylize, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// The members are the keys shared by the property collection, the dialog setup and
        /// OnSetRenderInfo. The token lookups depend on each name matching the type of property
        /// created for it.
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
        /// Lower bound of the channel-average band (0..255). A pixel counts as glowing only when
        /// its average is within the band, bounds included.
        /// </summary>
        private int Amount1
;
        /// <summary>
        /// Upper bound of the channel-average band (0..255). Render swaps the two bounds if they
        /// arrive reversed.
        /// </summary>
        private int Amount2;
        /// <summary>
        /// Radius in pixels (0..100). It is also the weight of the centre pixel, and straight rays
        /// reach Amount3 - 1 pixels out.
        /// </summary>
        private int Amount3;
        /// <summary>
        /// Amount4 to Amount6 pick which of R, G and B go into the average. Amount7 to Amount14
        /// turn single ray directions on or off. Amount15 turns the brightening into darkening.
        /// </summary>
        private bool Amount4;
        private bool Amount5;
        private bool Amount6;
        private bool Amount7;
        private bool Amount8;
        private bool Amount9;
        private bool Amount10;
        private bool Amount11;
        private bool Amount12;
        private bool Amount13;
        private bool Amount14;
        private bool Amount15;

        /// <summary>
        /// Lists the properties in enum order with their defaults and ranges, and adds a rule that
        /// links the two band limits.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();
            // Default band 220..255 counts pixels whose average is near white.
            props.Add(new Int32Property(PropertyNames.Amount1, 220, 0, 255));
            props.Add(new Int32Property(PropertyNames.Amount2, 255, 0, 255));
            // Default radius 40 gives straight rays 39 pixels long and diagonal rays (int)(40 *
            // 0.80) - 1 = 31 pixels long.
            props.Add(new Int32Property(PropertyNames.Amount3, 40, 0, 100));
            // All three channels are on by default, so the average is (R + G + B) / 3.
            props.Add(new BooleanProperty(PropertyNames.Amount4, true));
            props.Add(new BooleanProperty(PropertyNames.Amount5, true));
            // Four straight directions are on by default and the four diagonals are off, which
            // gives a plus-shaped star.
            props.Add(new BooleanProperty(PropertyNames.Amount6, true));
            props.Add(new BooleanProperty(PropertyNames.Amount7, true));
            props.Add(new BooleanProperty(PropertyNames.Amount8, false));
            props.Add(new BooleanProperty(PropertyNames.Amount9, true));
            props.Add(new BooleanProperty(PropertyNames.Amount10, false));
            props.Add(new BooleanProperty(PropertyNames.Amount11, true));
            props.Add(new BooleanProperty(PropertyNames.Amount12, false));
            props.Add(new BooleanProperty(PropertyNames.Amount13, true));
            props.Add(new BooleanProperty(PropertyNames.Amount14, false));
            // Off by default, so the effect brightens unless the user asks for the inverted,
            // darkening glow.
            props.Add(new BooleanProperty(PropertyNames.Amount15, false));

            List<PropertyCollectionRule> rules = new List<PropertyCollectionRule>();
            // Ties Amount1 and Amount2 as a min/max pair in the dialog, keeping the lower slider
            // from being set above the upper one.
            rules.Add(new SoftMutuallyBoundMinMaxRule<int, Int32Property>(PropertyNames.Amount1, PropertyNames.Amount2));

            return new PropertyCollection(props, rules);
        }

        /// <summary>
        /// Starts from the default controls for every property, then overrides the labels.
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);
            // The display names of the twelve check boxes are blanked, so each box shows only its
            // Description text. The language branches below supply that text.
            configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount14, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount15, ControlInfoPropertyNames.DisplayName, string.Empty);
            // The language is chosen through CICC, as in StaticName. An unmatched culture gets the
            // English labels in the final branch.
            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Mini");
                configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Maxi");
                configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Rayon");
                // For check boxes the localized text goes into Description, not DisplayName,
                // because DisplayName was blanked above.
                configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.Description, "Rouge");
                configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.Description, "Vert");
                configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.Description, "Bleu");
                configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.Description, "Rayon Droite");
                configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.Description, "Diag Haut-Droite");
                configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.Description, "Ray Haut");
                configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.Description, "Diag Haut-Gauche");
                configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.Description, "Rayon Gauche");
                configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.Description, "Diag Bas-Gauche");
                configUI.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.Description, "Rayon Bas");
                configUI.SetPropertyControlValue(PropertyNames.Amount14, ControlInfoPropertyNames.Description, "Diag Bas-Droite");
                configUI.SetPropertyControlValue(PropertyNames.Amount15, ControlInfoPropertyNames.Description, "Rayon noir");
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Минимум");
                configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Максимум");
                configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Радиус");
                configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.Description, "Красный");
                configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.Description, "Зеленый");
                configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.Description, "Синий");
                configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.Description, "Луч вправо");
                configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.Description, "Диагональ вверх вправо");
                configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.Description, "Луч вверх");
                configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.Description, "Диагональ вверх влево");
                configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.Description, "Луч влево");
                configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.Description, "Диагональ вниз влево");
                configUI.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.Description, "Луч вниз");
                configUI.SetPropertyControlValue(PropertyNames.Amount14, ControlInfoPropertyNames.Description, "Диагональ вниз вправо");
                configUI.SetPropertyControlValue(PropertyNames.Amount15, ControlInfoPropertyNames.Description, "Черный луч");
            }
            else
            {
                // The English branch is the fallback for every culture not matched above.
                configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Mini");
                configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Maxi");
                configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Radius");
                configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.Description, "Red");
                configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.Description, "Green");
                configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.Description, "Blue");
                configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.Description, "Ray Right");
                configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.Description, "Diag Up-Right");
                configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.Description, "Ray Up");
                configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.Description, "Diag Up-Left");
                configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.Description, "Ray Left");
                configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.Description, "Diag Down-Left");
                configUI.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.Description, "Ray Down");
                configUI.SetPropertyControlValue(PropertyNames.Amount14, ControlInfoPropertyNames.Description, "Diag Down-Right");
                configUI.SetPropertyControlValue(PropertyNames.Amount15, ControlInfoPropertyNames.Description, "Ray in Black");
            }

            return configUI;
        }

        /// <summary>
        /// Copies each token value into the private fields that Render reads. Each value is read
        /// with the property type it was created with in OnCreatePropertyCollection.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            Amount1 = newToken.GetProperty<Int32Property>(PropertyNames.Amount1).Value;
            Amount2 = newToken.GetProperty<Int32Property>(PropertyNames.Amount2).Value;
            Amount3 = newToken.GetProperty<Int32Property>(PropertyNames.Amount3).Value;
            Amount4 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount4).Value;
            Amount5 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount5).Value;
            Amount6 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount6).Value;
            Amount7 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount7).Value;
            Amount8 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount8).Value;
            Amount9 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount9).Value;
            Amount10 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount10).Value;
            Amount11 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount11).Value;
            Amount12 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount12).Value;
            Amount13 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount13).Value;
            Amount14 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount14).Value;
            Amount15 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount15).Value;

            // The base call keeps the framework's own handling of the new token after the fields
            // are filled.
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        /// <summary>
        /// Sets up the dialog window: plain-text help content and a title equal to StaticName.
        /// </summary>
        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;

            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string versionInfo = " V" + version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision + "\n\n" + StaticDescription + "\n";

            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + versionInfo + "\n" + StaticCopyright;
            base.OnCustomizeConfigUIWindowProperties(props);
        }

        /// <summary>
        /// Handles the slice of rectangles from startIndex to startIndex + length - 1 in the rois
        /// array. Each rectangle is drawn on its own by Render.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // When the slice is empty the loop would not run anyway, so this check only returns
            // early.
            if (length == 0) return;
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
            }
        }

        /// <summary>
        /// For each pixel in rect, sums weights from the pixel and its ray neighbours that fall
        /// inside the average band. It adds that sum (negated when inverted) to the pixel's three
        /// colour channels.
        /// </summary>
        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            // Neighbour sampling is limited to the bounding box of the selection, not to rect.
            // Rays can therefore read pixels in other tiles, so the result does not depend on how
            // the image is split into tiles.
            Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            // Local copies of the band limits, so the shared fields are never changed during
            // rendering.
            int minAverage = Amount1;
            int maxAverage = Amount2;

            // Swap the bounds so the range test still works if Amount1 exceeds Amount2. They
            // bound the channel average.
            if (minAverage > maxAverage)
            {
                minAverage = Amount2;
                maxAverage = Amount1;
            }

            // Left and top are inclusive limits, while Right and Bottom are exclusive. This is why
            // the tests below use >= for DL and DT but < for DR and DB.
            int DL = selection.Left;
            int DR = selection.Right;
            int DT = selection.Top;
            int DB = selection.Bottom;

            // Number of channels in the average, from 0 to 3. It is also the divisor, so it must
            // be above zero before any average is taken.
            int TotalColorsCount = 0;

            int RayIntensity;
            // These flags choose between two loops for each axis group. In the "all around" loop
            // all four directions are tested; in the "one ray" loop each direction is tested only
            // if its switch is on. With all four on, both loops give the same sum.
            bool AllAroundNormale = false;
            bool AllAroundDiag = false;
            bool OneRayNormale = false;
            bool OneRayDiag = false;

            // With all three channels on, R=250, G=200, B=210 averages to 660 / 3 = 220, which
            // lies inside the default 220..255 band. With only red on, the average is just R.
            if (Amount4) ++TotalColorsCount;
            if (Amount5) ++TotalColorsCount;
            if (Amount6) ++TotalColorsCount;
            // All four of Amount7, Amount9, Amount11 and Amount13 must be on to use the loop that
            // tests every straight direction.
            if (Amount7 && Amount9 && Amount11 && Amount13) AllAroundNormale = true;
            if (Amount8 && Amount10 && Amount12 && Amount14) AllAroundDiag = true;
            // If only some straight switches are on, the per-switch loop is used. If none are on,
            // neither loop runs and there are no straight rays.
            if (AllAroundNormale == false) { if (Amount7 || Amount9 || Amount11 || Amount13) OneRayNormale = true; }
            if (AllAroundDiag == false) { if (Amount8 || Amount10 || Amount12 || Amount14) OneRayDiag = true; }

            if (true)
            {
                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    if (IsCancelRequested) return;
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        // The glow total is reset for each pixel. Each pixel that qualifies adds a
                        // weight based on its distance, so the total grows with how many band
                        // pixels lie along the rays and how close they are.
                        int StarGlowValue = 0;

                        // With no channel chosen, the glow stays 0 and the destination gets an
                        // unchanged copy of the source. This also avoids dividing by zero.
                        if (TotalColorsCount > 0)
                        {
                            // The centre pixel carries the full radius as its weight. With radius
                            // 40, a centre inside the band adds 40 before any ray is sampled.
                            int RayLength = Amount3;
                            int R, G, B, RGB;
                            // The centre pixel is read without a selection check because x and y
                            // come from rect.
                            ColorBgra SrcPixel = src[x, y];
                            RGB = 0;
                            R = SrcPixel.R;
                            G = SrcPixel.G;
                            B = SrcPixel.B;
                            if (Amount4) RGB += R;
                            if (Amount5) RGB += G;
                            if (Amount6) RGB += B;
                            // Integer division rounds down, so 659 / 3 gives 219. That average
                            // misses a minimum of 220 by one.
                            RGB = RGB / TotalColorsCount;
                            // Both band limits are inclusive. The same test repeats for every
                            // sampled neighbour below.
                            if (RGB >= minAverage && RGB <= maxAverage) StarGlowValue += RayLength;

                            // Straight rays: at distance i the weight is RayIntensity - i. With
                            // radius 40 that is 39 at distance 1 down to 1 at distance 39, for at
                            // most 780 per direction.
                            if (AllAroundNormale)
                            {
                                RayIntensity = Amount3;
                                // When the radius is 0 or 1 the loop does not run, so only the
                                // centre weight counts.
                                for (int i = 1; i < RayIntensity; ++i)
                                {
                                    RayLength = RayIntensity - i;
                                    // Each direction is skipped once it leaves the selection box.
                                    // Near an edge a ray is cut short, not wrapped.
                                    if (x - i >= DL)
                                    {
                                        SrcPixel = src[x - i, y];
                                        RGB = 0;
                                        R = SrcPixel.R;
                                        G = SrcPixel.G;
                                        B = SrcPixel.B;
                                        if (Amount4) RGB += R;
                                        if (Amount5) RGB += G;
                                        if (Amount6) RGB += B;
                                        RGB = RGB / TotalColorsCount;
                                        if (RGB >= minAverage && RGB <= maxAverage) StarGlowValue += RayLength;
                                    }
                                    // Right-hand neighbours must stay left of the exclusive right
                                    // edge of the selection.
                                    if (x + i < DR)
                                    {
                                        SrcPixel = src[x + i, y];
                                        RGB = 0;
                                        R = SrcPixel.R;
                                        G = SrcPixel.G;
                                        B = SrcPixel.B;
                                        if (Amount4) RGB += R;
                                        if (Amount5) RGB += G;
                                        if (Amount6) RGB += B;
                                        RGB = RGB / TotalColorsCount;
                                        if (RGB >= minAverage && RGB <= maxAverage) StarGlowValue += RayLength;
                                    }
                                    // Pixels above must stay at or below the top edge of the
                                    // selection.
                                    if (y - i >= DT)
                                    {
                                        SrcPixel = src[x, y - i];
                                        RGB = 0;
                                        R = SrcPixel.R;
                                        G = SrcPixel.G;
                                        B = SrcPixel.B;
                                        if (Amount4) RGB += R;
                                        if (Amount5) RGB += G;
                                        if (Amount6) RGB += B;
                                        RGB = RGB / TotalColorsCount;
                                        if (RGB >= minAverage && RGB <= maxAverage) StarGlowValue += RayLength;
                                    }
                                    // Pixels below must stay above the exclusive bottom edge of
                                    // the selection.
                                    if (y + i < DB)
                                    {
                                        SrcPixel = src[x, y + i];
                                        RGB = 0;
                                        R = SrcPixel.R;
                                        G = SrcPixel.G;
                                        B = SrcPixel.B;
                                        if (Amount4) RGB += R;
                                        if (Amount5) RGB += G;
                                        if (Amount6) RGB += B;
                                        RGB = RGB / TotalColorsCount;
                                        if (RGB >= minAverage && RGB <= maxAverage) StarGlowValue += RayLength;
                                    }
                                }
                            }
                            else if (OneRayNormale)
                            {
                                // Same weights as the loop above, but each direction is tested
                                // only when its own switch is on.
                                RayIntensity = Amount3;
                                for (int i = 1; i < RayIntensity; ++i)
                                {
                                    RayLength = RayIntensity - i;
                                    // Amount7 gates sampling of the pixels at x - i on the same
                                    // row.
                                    if (Amount7 && x - i >= DL)
                                    {
                                        SrcPixel = src[x - i, y];
                                        RGB = 0;
                                        R = SrcPixel.R;
                                        G = SrcPixel.G;
                                        B = SrcPixel.B;
                                        if (Amount4) RGB += R;
                                        if (Amount5) RGB += G;
                                        if (Amount6) RGB += B;
                                        RGB = RGB / TotalColorsCount;
                                        if (RGB >= minAverage && RGB <= maxAverage) StarGlowValue += RayLength;
                                    }
                                    // Amount11 gates sampling of the pixels at x + i on the same
                                    // row.
                                    if (Amount11 && x + i < DR)
                                    {
                                        SrcPixel = src[x + i, y];
                                        RGB = 0;
                                        R = SrcPixel.R;
                                        G = SrcPixel.G;
                                        B = SrcPixel.B;
                                        if (Amount4) RGB += R;
                                        if (Amount5) RGB += G;
                                        if (Amount6) RGB += B;
                                        RGB = RGB / TotalColorsCount;
                                        if (RGB >= minAverage && RGB <= maxAverage) StarGlowValue += RayLength;
                                    }
                                    // Amount13 gates sampling of the pixels at y - i in the same
                                    // column.
                                    if (Amount13 && y - i >= DT)
                                    {
                                        SrcPixel = src[x, y - i];
                                        RGB = 0;
                                        R = SrcPixel.R;
                                        G = SrcPixel.G;
                                        B = SrcPixel.B;
                                        if (Amount4) RGB += R;
                                        if (Amount5) RGB += G;
                                        if (Amount6) RGB += B;
                                        RGB = RGB / TotalColorsCount;
                                        if (RGB >= minAverage && RGB <= maxAverage) StarGlowValue += RayLength;
                                    }
                                    // Amount9 gates sampling of the pixels at y + i in the same
                                    // column.
                                    if (Amount9 && y + i < DB)
                                    {
                                        SrcPixel = src[x, y + i];
                                        RGB = 0;
                                        R = SrcPixel.R;
                                        G = SrcPixel.G;
                                        B = SrcPixel.B;
                                        if (Amount4) RGB += R;
                                        if (Amount5) RGB += G;
                                        if (Amount6) RGB += B;
                                        RGB = RGB / TotalColorsCount;
                                        if (RGB >= minAverage && RGB <= maxAverage) StarGlowValue += RayLength;
                                    }
                                }
                            }

                            // The diagonal group is tested separately from the straight group, so
                            // a pixel can get both straight and diagonal rays, and their sums add
                            // together.
                            if (AllAroundDiag)
                            {
                                // Diagonal rays use 80% of the radius, cut to an integer. A radius
                                // of 40 gives 32, so the weights run from 31 down to 1. A radius
                                // of 1 gives 0, so there are no diagonals.
                                RayIntensity = (int)(Amount3 * 0.80);
                                // Each diagonal step moves one pixel on both axes, so both
                                // coordinates must pass their selection checks.
                                for (int i = 1; i < RayIntensity; ++i)
                                {
                                    RayLength = RayIntensity - i;
                                    // Up-left neighbour: both x - i and y - i must stay within the
                                    // left and top limits.
                                    if (x - i >= DL && y - i >= DT)
                                    {
                                        SrcPixel = src[x - i, y - i];
                                        RGB = 0;
                                        R = SrcPixel.R;
                                        G = SrcPixel.G;
                                        B = SrcPixel.B;
                                        if (Amount4) RGB += R;
                                        if (Amount5) RGB += G;
                                        if (Amount6) RGB += B;
                                        RGB = RGB / TotalColorsCount;
                                        if (RGB >= minAverage && RGB <= maxAverage) StarGlowValue += RayLength;
                                    }
                                    // Down-right neighbour: both coordinates must stay inside the
                                    // exclusive right and bottom limits.
                                    if (x + i < DR && y + i < DB)
                                    {
                                        SrcPixel = src[x + i, y + i];
                                        RGB = 0;
                                        R = SrcPixel.R;
                                        G = SrcPixel.G;
                                        B = SrcPixel.B;
                                        if (Amount4) RGB += R;
                                        if (Amount5) RGB += G;
                                        if (Amount6) RGB += B;
                                        RGB = RGB / TotalColorsCount;
                                        if (RGB >= minAverage && RGB <= maxAverage) StarGlowValue += RayLength;
                                    }
                                    // Up-right neighbour: mixes the exclusive right limit with the
                                    // inclusive top limit.
                                    if (x + i < DR && y - i >= DT)
                                    {
                                        SrcPixel = src[x + i, y - i];
                                        RGB = 0;
                                        R = SrcPixel.R;
                                        G = SrcPixel.G;
                                        B = SrcPixel.B;
                                        if (Amount4) RGB += R;
                                        if (Amount5) RGB += G;
                                        if (Amount6) RGB += B;
                                        RGB = RGB / TotalColorsCount;
                                        if (RGB >= minAverage && RGB <= maxAverage) StarGlowValue += RayLength;
                                    }
                                    // Down-left neighbour: mixes the inclusive left limit with the
                                    // exclusive bottom limit.
                                    if (x - i >= DL && y + i < DB)
                                    {
                                        SrcPixel = src[x - i, y + i];
                                        RGB = 0;
                                        R = SrcPixel.R;
                                        G = SrcPixel.G;
                                        B = SrcPixel.B;
                                        if (Amount4) RGB += R;
                                        if (Amount5) RGB += G;
                                        if (Amount6) RGB += B;
                                        RGB = RGB / TotalColorsCount;
                                        if (RGB >= minAverage && RGB <= maxAverage) StarGlowValue += RayLength;
                                    }
                                }
                            }
                            else if (OneRayDiag)
                            {
                                // Same shortened diagonal radius as the all-around loop, but each
                                // diagonal is tested only when its own switch is on.
                                RayIntensity = (int)(Amount3 * 0.80);
                                for (int i = 1; i < RayIntensity; ++i)
                                {
                                    RayLength = RayIntensity - i;
                                    // Amount14 gates sampling of the pixels at (x - i, y - i).
                                    if (Amount14 && x - i >= DL && y - i >= DT)
                                    {
                                        SrcPixel = src[x - i, y - i];
                                        RGB = 0;
                                        R = SrcPixel.R;
                                        G = SrcPixel.G;
                                        B = SrcPixel.B;
                                        if (Amount4) RGB += R;
                                        if (Amount5) RGB += G;
                                        if (Amount6) RGB += B;
                                        RGB = RGB / TotalColorsCount;
                                        if (RGB >= minAverage && RGB <= maxAverage) StarGlowValue += RayLength;
                                    }
                                    // Amount10 gates sampling of the pixels at (x + i, y + i).
                                    if (Amount10 && x + i < DR && y + i < DB)
                                    {
                                        SrcPixel = src[x + i, y + i];
                                        RGB = 0;
                                        R = SrcPixel.R;
                                        G = SrcPixel.G;
                                        B = SrcPixel.B;
                                        if (Amount4) RGB += R;
                                        if (Amount5) RGB += G;
                                        if (Amount6) RGB += B;
                                        RGB = RGB / TotalColorsCount;
                                        if (RGB >= minAverage && RGB <= maxAverage) StarGlowValue += RayLength;
                                    }
                                    // Amount12 gates sampling of the pixels at (x + i, y - i).
                                    if (Amount12 && x + i < DR && y - i >= DT)
                                    {
                                        SrcPixel = src[x + i, y - i];
                                        RGB = 0;
                                        R = SrcPixel.R;
                                        G = SrcPixel.G;
                                        B = SrcPixel.B;
                                        if (Amount4) RGB += R;
                                        if (Amount5) RGB += G;
                                        if (Amount6) RGB += B;
                                        RGB = RGB / TotalColorsCount;
                                        if (RGB >= minAverage && RGB <= maxAverage) StarGlowValue += RayLength;
                                    }
                                    // Amount8 gates sampling of the pixels at (x - i, y + i).
                                    if (Amount8 && x - i >= DL && y + i < DB)
                                    {
                                        SrcPixel = src[x - i, y + i];
                                        RGB = 0;
                                        R = SrcPixel.R;
                                        G = SrcPixel.G;
                                        B = SrcPixel.B;
                                        if (Amount4) RGB += R;
                                        if (Amount5) RGB += G;
                                        if (Amount6) RGB += B;
                                        RGB = RGB / TotalColorsCount;
                                        if (RGB >= minAverage && RGB <= maxAverage) StarGlowValue += RayLength;
                                    }
                                }
                            }
                        }
                        // The output is always built from the source pixel, so earlier writes to
                        // the destination never feed back into later samples.
                        ColorBgra pixel = src[x, y];
                        // Negating turns the same glow total into darkening. Clamping below then
                        // floors each channel at 0 where the sum would go under it.
                        if (Amount15) StarGlowValue = -StarGlowValue;

                        // The same offset goes into the three colour channels, each clamped to
                        // 0..255, while alpha is kept. With B = 200 and a glow of 120 the result is 255;
                        // inverted it is 80. Overlapping rays easily pass 255, so clamping, not
                        // scaling, decides where the glow saturates.
                        dst[x, y] = ColorBgra.FromBgra(Int32Util.ClampToByte(pixel.B + StarGlowValue), Int32Util.ClampToByte(pixel.G + StarGlowValue), Int32Util.ClampToByte(pixel.R + StarGlowValue), pixel.A);
                    }
                }
            }
        }
    }
}
