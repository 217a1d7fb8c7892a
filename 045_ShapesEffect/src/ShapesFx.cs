/*
 * Implements a Paint.NET render effect that draws a chosen built-in shape many times over the
 * selection; as the labels describe, the settings vary its position, size, rotation and stroke
 * width from one step to the next. OnCreatePropertyCollection declares the settings, and
 * OnCreateConfigUI captions them in French, Russian or English according to the UI culture. When
 * the host applies settings, OnSetRenderInfo copies every token value and the primary and
 * secondary colors into instance fields, then draws the whole selection in one call to RenderRI,
 * which is why OnRender is empty. Gdraw reads the same fields to draw one step's points, rotated
 * through RotatePoints, as a polygon, a closed curve or single pixels.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

using Shapes;

namespace ShapesEffect
{
    [PaintDotNet.PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Shapes")]
    public sealed partial class ShapesFx : PropertyBasedEffect
    { // ***********************************************************************

        /// <summary>
        /// Upper bound of the step-count slider (tSteps), so a step count never exceeds 1000.
        /// </summary>
        public const int MaxPoints = 1000;
        #region PropNames
        // ---------------
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName; // Effect GCultureInfo.
        // ---------------
        public static string StaticName
        {
            // ***********************************************************************
            get {
                // The culture test compares CICC, the UI culture's English name, for exact
                // equality, so only a culture whose English name is exactly "French" or "Russian"
                // gets the translated menu name; every other culture falls through to the English
                // default.
                string a = "Shapes";
                if (CICC == "French") { // French
                    a = "Formes";
                } else if (CICC == "Russian") { // Russian
                    a = "Формы";
                }
                return a;
            }
        }
        // ---------------
        public static string StaticDescription
        {
            // ***********************************************************************
            get {
                string a;
                // Unlike the other Static properties, this one switches on the culture's Name code
                // ("fr", "ru") instead of its English name, so the match rule differs from
                // StaticName and StaticCopyright.
                switch (CultureInfo.CurrentUICulture.Name) {
                    case "fr":
                        a = "Dessine une forme prédéfinie répétitivement sur l'image.";
                        break;

                    case "ru":
                        a = "Draw a repeating built-in shape over the canvas.";
                        break;

                    default:
                        a = "Draw a repeating built-in shape over the canvas.";
                        break;
                }
                return a;
            }
        }
        // ---------------
        public static string StaticCopyright
        {
            // ***********************************************************************
            get {
                string a = "Copyright ©2017 by MelraRio\nAll rights reserved.";
                if (CICC == "French") { // French
                    a = "Copyright ©2017 par MelraRio\nTous droits réservés.";
                } else if (CICC == "Russian") { // Russian
                    a = "Copyright ©MelraRio, 2017\nВсе права защищены.";
                }
                return a;
            }
        }
        // ---------------
        public static Bitmap StaticImage
        {
            // ***********************************************************************
            get {
                // Icon shown beside the menu entry; it is passed to the base constructor together
                // with the name and submenu.
                return Resource.Shapes;
            }
        }
        // ---------------
        public static string StaticSubMenuName
        {
            // ***********************************************************************
            get {
                // Places the effect under the host's Render submenu.
                return SubmenuNames.Render;
            }
        }
        // ---------------

        public ShapesFx()
            : base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
        {  // ***********************************************************************
        }
        // ---------------

        public enum ShapesList
        {
            /// <summary>
            /// The declaration order fixes each shape's integer value, which OnSetRenderInfo stores
            /// in aShape through an int cast, so reordering or inserting members changes which
            /// shape a saved setting selects.
            /// </summary>
            Square,
            Circle,
            Triangle,
            Diamond,
            Star,
            Hexa,
            Hexa2,
            Plus,
            Heart,
            Cloud,
            Cross,
            Sun,
            Splash,
            Snowflake,
            Butterfly,
            Frog,
            Bat,
            Spider,
            Flower,
            Wings,
            M,
            Spiral,
            Jigsaw,
            Witch,
        }
        // ---------------
        public enum DashList
        {
            /// <summary>
            /// Cast to int into aDash; the order of these values is what the drawing code receives.
            /// </summary>
            Solid,
            Dash,
            DashDot,
            DashDotDot,
            Dot,
        }
        // ---------------
        public enum JoinList
        {
            /// <summary>
            /// Cast to int into aJoin in OnSetRenderInfo, so the order of the three members gives
            /// their integer codes 0, 1 and 2.
            /// </summary>
            Miter,
            Bevel,
            Round,
        }
        // ---------------
        public enum PropertyNames
        {
            /// <summary>
            /// Keys that tie each property in OnCreatePropertyCollection to its caption in
            /// OnCreateConfigUI and to its read in OnSetRenderInfo; the order of controls in the
            /// dialog comes from the order of props.Add calls, not from this enum.
            /// </summary>
            tShapes,
            tSteps,
            tLink,
            tMoveX,
            tMoveY,
            tSizeX,
            tSizeY,
            tMarge,
            tTension,
            tBrushVar,
            tTrans,
            tRotate,
            t2color,
            tRevert,
            tDash,
            tJoin,
            tSwitch,
            tGrad,
            tRatio,
            tFit,
            tFill,
        }
        // ---------------
        private int aShape;
        /// <summary>
        /// Together with aShape above, these fields are rewritten from the token by every
        /// OnSetRenderInfo call and then read by the drawing code, so they hold only the settings
        /// of the latest render.
        /// </summary>
        private int aDash;
        private int aJoin;
        private int aSteps;
        private int aTrans;
        private double aMoveX;
        private double aMoveY;
        private double aSizeX;
        private double aSizeY;
        private int aColin;
        private float aMargin;
        private float aTension;
        private double aRotate;
        private double aBrush;
        private bool a2color;
        private bool aReverse;
        private bool aSwitch;
        private bool aGrad;
        private bool aRatio;
        private bool aFit;
        private bool aLink;
        private bool aFill;
        /// <summary>
        /// Checked by OnSetRenderInfo and Gdraw; when true, the step count is forced to 1 and Gdraw
        /// writes single pixels instead of drawing outlines.
        /// </summary>
        private bool aPoint;
        private ColorBgra aPC;
        private ColorBgra aSC;
        #endregion
        // ***********************************************************************
        // set the config UI
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();
            // The order of the Add calls is the order of the controls; OnCreateConfigUI blanks the
            // captions of tDash, tJoin, tSizeX and tSizeY so that each appears under the combined
            // caption of the control just before it ("Shape / Line style / Corner style", "X step
            // : Move / Change size").
            props.Add(StaticListChoiceProperty.CreateForEnum<ShapesList>(PropertyNames.tShapes, ShapesList.Square, false));
            props.Add(StaticListChoiceProperty.CreateForEnum<DashList>(PropertyNames.tDash, DashList.Solid, false));
            props.Add(StaticListChoiceProperty.CreateForEnum<JoinList>(PropertyNames.tJoin, JoinList.Miter, false));
            // Default of 20 steps, limited to 1..MaxPoints so the loop count stays bounded.
            props.Add(new Int32Property(PropertyNames.tSteps, 20, 1, MaxPoints));
            props.Add(new BooleanProperty(PropertyNames.tLink, true));
            // The X and Y pairs are added as move-then-size so that each size slider sits under
            // its move slider's shared caption.
            props.Add(new DoubleProperty(PropertyNames.tMoveX, 15.0, -1000.0, 1000.0));
            props.Add(new DoubleProperty(PropertyNames.tSizeX, -30.0, -1000.0, 1000.0));
            props.Add(new DoubleProperty(PropertyNames.tMoveY, 15.0, -1000.0, 1000.0));
            props.Add(new DoubleProperty(PropertyNames.tSizeY, -30.0, -1000.0, 1000.0));
            props.Add(new DoubleProperty(PropertyNames.tMarge, 0.0, -1000.0, 1000.0));
            props.Add(new DoubleProperty(PropertyNames.tTension, 0.0, -1000.0, 1000.0));
            // Transparency runs from -1 to 255 with 255 as the default.
            props.Add(new Int32Property(PropertyNames.tTrans, 255, -1, 255));
            // Rotation per step is limited to ±180 degrees; Gdraw multiplies it by the step index.
            props.Add(new DoubleProperty(PropertyNames.tRotate, 0.0, -180.0, 180.0));
            props.Add(new DoubleProperty(PropertyNames.tBrushVar, 0.0, -1000.0, 1000.0));
            props.Add(new BooleanProperty(PropertyNames.t2color, false));
            props.Add(new BooleanProperty(PropertyNames.tRevert, false));
            props.Add(new BooleanProperty(PropertyNames.tSwitch, false));
            props.Add(new BooleanProperty(PropertyNames.tFill, false));
            props.Add(new BooleanProperty(PropertyNames.tGrad, true));
            props.Add(new BooleanProperty(PropertyNames.tRatio, true));
            props.Add(new BooleanProperty(PropertyNames.tFit, true));

            // The three rules below tie the read-only state of tMoveY, tSizeX and tSizeY to the
            // boolean tLink; whatever their state, OnSetRenderInfo overwrites all three from
            // tMoveX whenever tLink is on.
            List<PropertyCollectionRule> rules = new List<PropertyCollectionRule>();
            rules.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.tMoveY, PropertyNames.tLink, false));
            rules.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.tSizeX, PropertyNames.tLink, false));
            rules.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.tSizeY, PropertyNames.tLink, false));

            return new PropertyCollection(props, rules);
        }
        // ***********************************************************************
        // configUI
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            // Starts from the default controls and changes only captions, so each control type
            // still comes from the property type.
            ControlInfo configUI = PropertyBasedEffect.CreateDefaultConfigUI(props);
            // Blanking the DisplayName of the boolean properties leaves only the Description,
            // which the culture switch below sets as each check box's own label text.
            configUI.SetPropertyControlValue(PropertyNames.t2color, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.tRevert, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.tSwitch, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.tFill, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.tLink, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.tGrad, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.tRatio, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.tFit, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.tDash, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.tJoin, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.tSizeX, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.tSizeY, ControlInfoPropertyNames.DisplayName, string.Empty);
            // The three list controls are looked up once so that each culture branch can rename
            // individual enum values; a value without a SetValueDisplayName call keeps the name it
            // had from the default UI.
            PropertyControlInfo configShapes = configUI.FindControlForPropertyName(PropertyNames.tShapes);
            PropertyControlInfo configDash = configUI.FindControlForPropertyName(PropertyNames.tDash);
            PropertyControlInfo configJoin = configUI.FindControlForPropertyName(PropertyNames.tJoin);
            // Switches on the same exact English culture name as StaticName, so the dialog
            // captions and the menu name always agree on the language.
            switch (CICC) {
                case "French": // French
                    configUI.SetPropertyControlValue(PropertyNames.tShapes, ControlInfoPropertyNames.DisplayName, "Forme / Style de ligne / Style des extrémités");
                    configUI.SetPropertyControlValue(PropertyNames.tSteps, ControlInfoPropertyNames.DisplayName, "Nombre de pas");
                    configUI.SetPropertyControlValue(PropertyNames.tMoveX, ControlInfoPropertyNames.DisplayName, "Variation X en pas : position / taille du pas");
                    configUI.SetPropertyControlValue(PropertyNames.tMoveY, ControlInfoPropertyNames.DisplayName, "Variation Y en pas : position / taille du pas");
                    configUI.SetPropertyControlValue(PropertyNames.tMarge, ControlInfoPropertyNames.DisplayName, "Marge Extérieure");
                    configUI.SetPropertyControlValue(PropertyNames.tTension, ControlInfoPropertyNames.DisplayName, "Tension 0=droite");
                    configUI.SetPropertyControlValue(PropertyNames.tTrans, ControlInfoPropertyNames.DisplayName, "Transparence");
                    configUI.SetPropertyControlValue(PropertyNames.tRotate, ControlInfoPropertyNames.DisplayName, "Rotation /pas");
                    configUI.SetPropertyControlValue(PropertyNames.tBrushVar, ControlInfoPropertyNames.DisplayName, "Variation épaisseur de trait /pas");
                    configUI.SetPropertyControlValue(PropertyNames.t2color, ControlInfoPropertyNames.Description, "Alterner les couleurs");
                    configUI.SetPropertyControlValue(PropertyNames.tRevert, ControlInfoPropertyNames.Description, "Inverser le dessin");
                    configUI.SetPropertyControlValue(PropertyNames.tSwitch, ControlInfoPropertyNames.Description, "Inverser les couleurs");
                    configUI.SetPropertyControlValue(PropertyNames.tFill, ControlInfoPropertyNames.Description, "Remplir l'intérieur");
                    configUI.SetPropertyControlValue(PropertyNames.tLink, ControlInfoPropertyNames.Description, "Lier les variations");
                    configUI.SetPropertyControlValue(PropertyNames.tGrad, ControlInfoPropertyNames.Description, "Faire un dégradé");
                    configUI.SetPropertyControlValue(PropertyNames.tRatio, ControlInfoPropertyNames.Description, "Valeur proportionnelles °/00");
                    configUI.SetPropertyControlValue(PropertyNames.tFit, ControlInfoPropertyNames.Description, "Ajuster: Off=image, On=carré");
                    configShapes.SetValueDisplayName(ShapesList.Square, "Carré");
                    configShapes.SetValueDisplayName(ShapesList.Circle, "Cercle");
                    configShapes.SetValueDisplayName(ShapesList.Diamond, "Losange");
                    configShapes.SetValueDisplayName(ShapesList.Star, "Etoile");
                    configShapes.SetValueDisplayName(ShapesList.Hexa, "Hexagone 1");
                    configShapes.SetValueDisplayName(ShapesList.Hexa2, "Hexagone 2");
                    configShapes.SetValueDisplayName(ShapesList.Heart, "Coeur");
                    configShapes.SetValueDisplayName(ShapesList.Cloud, "Nuage");
                    configShapes.SetValueDisplayName(ShapesList.Cross, "Croix");
                    configShapes.SetValueDisplayName(ShapesList.Sun, "Soleil");
                    configShapes.SetValueDisplayName(ShapesList.Splash, "Tache");
                    configShapes.SetValueDisplayName(ShapesList.Snowflake, "Flocon");
                    configShapes.SetValueDisplayName(ShapesList.Butterfly, "Papillon");
                    configShapes.SetValueDisplayName(ShapesList.Frog, "Grenouille");
                    configShapes.SetValueDisplayName(ShapesList.Bat, "Chauve-souris");
                    configShapes.SetValueDisplayName(ShapesList.Spider, "Araignée");
                    configShapes.SetValueDisplayName(ShapesList.Flower, "Fleur");
                    configShapes.SetValueDisplayName(ShapesList.Wings, "Ailes");
                    configDash.SetValueDisplayName(DashList.Solid, "Continu");
                    configDash.SetValueDisplayName(DashList.Dash, "Tiret");
                    configDash.SetValueDisplayName(DashList.DashDot, "Tiret point");
                    configDash.SetValueDisplayName(DashList.DashDotDot, "Tiret point point");
                    configDash.SetValueDisplayName(DashList.Dot, "Point");
                    configJoin.SetValueDisplayName(JoinList.Miter, "Carré");
                    configJoin.SetValueDisplayName(JoinList.Round, "Rond");
                    configJoin.SetValueDisplayName(JoinList.Bevel, "Biseau");
                    break;
                case "Russian": // Russian
                    configUI.SetPropertyControlValue(PropertyNames.tShapes, ControlInfoPropertyNames.DisplayName, "Форма / Стиль линии / Стиль углов");
                    configUI.SetPropertyControlValue(PropertyNames.tSteps, ControlInfoPropertyNames.DisplayName, "Количество шагов");
                    configUI.SetPropertyControlValue(PropertyNames.tMoveX, ControlInfoPropertyNames.DisplayName, "Сдвиг X /шаг - Изменить размер");
                    configUI.SetPropertyControlValue(PropertyNames.tMoveY, ControlInfoPropertyNames.DisplayName, "Сдвиг Y /шаг - Изменить размер");
                    configUI.SetPropertyControlValue(PropertyNames.tMarge, ControlInfoPropertyNames.DisplayName, "Внешний отступ");
                    configUI.SetPropertyControlValue(PropertyNames.tTension, ControlInfoPropertyNames.DisplayName, "Растяжение, 0=без искажения");
                    configUI.SetPropertyControlValue(PropertyNames.tTrans, ControlInfoPropertyNames.DisplayName, "Прозрачность");
                    configUI.SetPropertyControlValue(PropertyNames.tRotate, ControlInfoPropertyNames.DisplayName, "Поворот /шаг");
                    configUI.SetPropertyControlValue(PropertyNames.tBrushVar, ControlInfoPropertyNames.DisplayName, "Изменение ширины линии /шаг");
                    configUI.SetPropertyControlValue(PropertyNames.t2color, ControlInfoPropertyNames.Description, "Чередование цветов");
                    configUI.SetPropertyControlValue(PropertyNames.tRevert, ControlInfoPropertyNames.Description, "Инвертировать рисунок");
                    configUI.SetPropertyControlValue(PropertyNames.tSwitch, ControlInfoPropertyNames.Description, "Инвертировать цвета");
                    configUI.SetPropertyControlValue(PropertyNames.tFill, ControlInfoPropertyNames.Description, "Внутренняя заливка");
                    configUI.SetPropertyControlValue(PropertyNames.tLink, ControlInfoPropertyNames.Description, "Связанные значения X,Y");
                    configUI.SetPropertyControlValue(PropertyNames.tGrad, ControlInfoPropertyNames.Description, "Градиент");
                    configUI.SetPropertyControlValue(PropertyNames.tRatio, ControlInfoPropertyNames.Description, "Пропорциональные значения °/00");
                    configUI.SetPropertyControlValue(PropertyNames.tFit, ControlInfoPropertyNames.Description, "Уместить в: выкл.=изображение, вкл.=квадрат");
                    configShapes.SetValueDisplayName(ShapesList.Square, "Квадрат");
                    configShapes.SetValueDisplayName(ShapesList.Circle, "Круг");
                    configShapes.SetValueDisplayName(ShapesList.Triangle, "Треугольник");
                    configShapes.SetValueDisplayName(ShapesList.Diamond, "Ромб");
                    configShapes.SetValueDisplayName(ShapesList.Star, "Звезда");
                    configShapes.SetValueDisplayName(ShapesList.Hexa, "Шестиугольник 1");
                    configShapes.SetValueDisplayName(ShapesList.Hexa2, "Шестиугольник 2");
                    configShapes.SetValueDisplayName(ShapesList.Plus, "Плюс");
                    configShapes.SetValueDisplayName(ShapesList.Heart, "Сердце");
                    configShapes.SetValueDisplayName(ShapesList.Cloud, "Облако");
                    configShapes.SetValueDisplayName(ShapesList.Cross, "Крест");
                    configShapes.SetValueDisplayName(ShapesList.Sun, "Солнце");
                    configShapes.SetValueDisplayName(ShapesList.Splash, "Всплеск");
                    configShapes.SetValueDisplayName(ShapesList.Snowflake, "Снежинка");
                    configShapes.SetValueDisplayName(ShapesList.Butterfly, "Бабочка");
                    configShapes.SetValueDisplayName(ShapesList.Frog, "Лягушка");
                    configShapes.SetValueDisplayName(ShapesList.Bat, "Летучая мышь");
                    configShapes.SetValueDisplayName(ShapesList.Spider, "Паук");
                    configShapes.SetValueDisplayName(ShapesList.Flower, "Цветок");
                    configShapes.SetValueDisplayName(ShapesList.Wings, "Крылья");
                    configShapes.SetValueDisplayName(ShapesList.Spiral, "Спираль");
                    configShapes.SetValueDisplayName(ShapesList.Jigsaw, "Пазл");
                    configDash.SetValueDisplayName(DashList.Solid, "Сплошная");
                    configDash.SetValueDisplayName(DashList.Dash, "Тире");
                    configDash.SetValueDisplayName(DashList.DashDot, "Точка-тире");
                    configDash.SetValueDisplayName(DashList.DashDotDot, "Точка-точка-тире");
                    configDash.SetValueDisplayName(DashList.Dot, "Точка");
                    configJoin.SetValueDisplayName(JoinList.Miter, "Исходный");
                    configJoin.SetValueDisplayName(JoinList.Round, "Скругленный");
                    configJoin.SetValueDisplayName(JoinList.Bevel, "Срезанный");
                    break;
                // Only a few shape names and the Miter join (shown as "Flat") are renamed in
                // English; the rest of the list values keep their default names.
                default:    // English
                    configUI.SetPropertyControlValue(PropertyNames.tShapes, ControlInfoPropertyNames.DisplayName, "Shape / Line style / Corner style");
                    configUI.SetPropertyControlValue(PropertyNames.tSteps, ControlInfoPropertyNames.DisplayName, "Number of steps");
                    configUI.SetPropertyControlValue(PropertyNames.tMoveX, ControlInfoPropertyNames.DisplayName, "X step : Move / Change size");
                    configUI.SetPropertyControlValue(PropertyNames.tMoveY, ControlInfoPropertyNames.DisplayName, "Y step : Move / Change size");
                    configUI.SetPropertyControlValue(PropertyNames.tMarge, ControlInfoPropertyNames.DisplayName, "External margin");
                    configUI.SetPropertyControlValue(PropertyNames.tTension, ControlInfoPropertyNames.DisplayName, "Tension 0=straight");
                    configUI.SetPropertyControlValue(PropertyNames.tTrans, ControlInfoPropertyNames.DisplayName, "Transparency");
                    configUI.SetPropertyControlValue(PropertyNames.tRotate, ControlInfoPropertyNames.DisplayName, "Rotation /step");
                    configUI.SetPropertyControlValue(PropertyNames.tBrushVar, ControlInfoPropertyNames.DisplayName, "Change Brushwidth /step");
                    configUI.SetPropertyControlValue(PropertyNames.t2color, ControlInfoPropertyNames.Description, "Alternating colors");
                    configUI.SetPropertyControlValue(PropertyNames.tRevert, ControlInfoPropertyNames.Description, "Invert the draw");
                    configUI.SetPropertyControlValue(PropertyNames.tSwitch, ControlInfoPropertyNames.Description, "Switch the colors");
                    configUI.SetPropertyControlValue(PropertyNames.tFill, ControlInfoPropertyNames.Description, "Fill inside");
                    configUI.SetPropertyControlValue(PropertyNames.tLink, ControlInfoPropertyNames.Description, "Link X/Y values");
                    configUI.SetPropertyControlValue(PropertyNames.tGrad, ControlInfoPropertyNames.Description, "Do a gradient");
                    configUI.SetPropertyControlValue(PropertyNames.tRatio, ControlInfoPropertyNames.Description, "Proportional values °/00");
                    configUI.SetPropertyControlValue(PropertyNames.tFit, ControlInfoPropertyNames.Description, "Adjust: Off=image, On=square");
                    configShapes.SetValueDisplayName(ShapesList.Square, "Square");
                    configShapes.SetValueDisplayName(ShapesList.Circle, "Circle");
                    configShapes.SetValueDisplayName(ShapesList.Hexa, "Hexagone 1");
                    configShapes.SetValueDisplayName(ShapesList.Hexa2, "Hexagone 2");
                    configJoin.SetValueDisplayName(JoinList.Miter, "Flat");
                    break;
            }
            return configUI;
        }
        // ***********************************************************************
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        { // get the effect parameters and the Primary,Secondary colors
            // Every setting is copied into a field on each call, so the drawing code never reads
            // the token directly.
            aShape = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.tShapes).Value;
            aDash = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.tDash).Value;
            aJoin = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.tJoin).Value;
            aSteps = newToken.GetProperty<Int32Property>(PropertyNames.tSteps).Value;
            aMoveX = newToken.GetProperty<DoubleProperty>(PropertyNames.tMoveX).Value;
            aMoveY = newToken.GetProperty<DoubleProperty>(PropertyNames.tMoveY).Value;
            aSizeX = newToken.GetProperty<DoubleProperty>(PropertyNames.tSizeX).Value;
            aSizeY = newToken.GetProperty<DoubleProperty>(PropertyNames.tSizeY).Value;
            // Fixed at 32 on every call rather than read from the token.
            aColin = 32;
            aMargin = (float)newToken.GetProperty<DoubleProperty>(PropertyNames.tMarge).Value;
            // The slider value is divided by 10 before it is used as the curve tension, e.g. a
            // slider value of 5 gives 0.5f; a value of 0 makes Gdraw draw straight polygons
            // instead of curves.
            aTension = (float)newToken.GetProperty<DoubleProperty>(PropertyNames.tTension).Value / 10f;
            a2color = newToken.GetProperty<BooleanProperty>(PropertyNames.t2color).Value;
            aReverse = newToken.GetProperty<BooleanProperty>(PropertyNames.tRevert).Value;
            aSwitch = newToken.GetProperty<BooleanProperty>(PropertyNames.tSwitch).Value;
            aFit = newToken.GetProperty<BooleanProperty>(PropertyNames.tFit).Value;
            aLink = newToken.GetProperty<BooleanProperty>(PropertyNames.tLink).Value;
            aFill = newToken.GetProperty<BooleanProperty>(PropertyNames.tFill).Value;
            aGrad = newToken.GetProperty<BooleanProperty>(PropertyNames.tGrad).Value;
            aTrans = newToken.GetProperty<Int32Property>(PropertyNames.tTrans).Value;
            aRatio = newToken.GetProperty<BooleanProperty>(PropertyNames.tRatio).Value;
            aRotate = newToken.GetProperty<DoubleProperty>(PropertyNames.tRotate).Value;
            aBrush = newToken.GetProperty<DoubleProperty>(PropertyNames.tBrushVar).Value;
            // The palette colors are captured at render time, so changing them afterwards has no
            // effect until the next OnSetRenderInfo call.
            aPC = base.EnvironmentParameters.PrimaryColor;
            aSC = base.EnvironmentParameters.SecondaryColor;
            // In pixel mode only one step is drawn, whatever the slider says.
            if (aPoint) aSteps = 1;
            // Linking derives Y movement and both size changes from the X movement, overriding
            // their own sliders: with MoveX 15, MoveY becomes 15 and SizeX and SizeY become -30,
            // the same as their default values.
            if (aLink) {
                aMoveY = aMoveX;
                aSizeX = -2 * aMoveX;
                aSizeY = -2 * aMoveX;
            }
            // The base call comes before the drawing, and every field above is set by then, so
            // RenderRI sees a complete set of settings.
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
            // The selection is reduced to its integer bounding rectangle inside the source surface
            // bounds, and this rectangle is what RenderRI receives.
            Rectangle pRect = base.EnvironmentParameters.GetSelection(base.SrcArgs.Surface.Bounds).GetBoundsInt();
            // The whole effect is drawn here in one call on the destination and source surfaces,
            // instead of tile by tile in OnRender.
            RenderRI(base.DstArgs.Surface, base.SrcArgs.Surface, pRect);
        }
        // ***********************************************************************
        // This OnCustomizeConfigUIWindowProperties adds a help button to the dialog box
        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            // The help content is plain text, so the "\n" breaks in the strings below show as line
            // breaks.
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            Version pVersion = Assembly.GetExecutingAssembly().GetName().Version;
            string pEffectVersion = " V" + pVersion.Major + "." + pVersion.Minor + "." + pVersion.Build + "." + pVersion.Revision + "\n\n" + StaticDescription + "\n";
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + pEffectVersion + "\n" + StaticCopyright;

            // The base call follows the changes, so the base class receives the props after they
            // are set.
            base.OnCustomizeConfigUIWindowProperties(props);
        }
        // ***********************************************************************
        protected override void OnRender(System.Drawing.Rectangle[] rois, int startIndex, int length)
        {
            // Do nothing - handled from OnSetRenderInfo
        }
        // ***********************************************************************
        public PointF[] RotatePoints(PointF[] listePoints, double angle, float cx, float cy)
        { // rotate the points using a list of point and a center
            // A new array of the same length is filled and returned, so the caller's array is left
            // unchanged; an empty input returns an empty array.
            PointF[] rpoints = new PointF[listePoints.Length];
            // Converts degrees to radians for Math.Cos and Math.Sin.
            double angleRad = angle * Math.PI / 180.0;
            float cosA = (float)Math.Cos(angleRad);
            float sinA = (float)Math.Sin(angleRad);
            for (int i = 0; i < listePoints.Length; i++) {
                // Each point is shifted so that the center is the origin, rotated by the standard
                // 2D rotation matrix, then shifted back; with screen Y pointing down, a positive
                // angle turns clockwise on screen, e.g. (cx+10, cy) at 90 degrees goes to (cx,
                // cy+10), which is below the center.
                float x = listePoints[i].X - cx;
                float y = listePoints[i].Y - cy;
                rpoints[i].X = x * cosA - y * sinA + cx;
                rpoints[i].Y = x * sinA + y * cosA + cy;
            }
            return rpoints;
        } // End RotatePoints
        // ***********************************************************************
        private void Gdraw(Graphics g, PointF[] GPiece, Brush GBrush, Pen GPen, int j, float CenX, float CenY)
        { // from the geometric shape and the graphic parameters, draw the set of shapes for the j coefficient
            // The rotation grows with the step index j: with 10 degrees per step, step 3 is turned
            // 30 degrees about (CenX, CenY); a zero rotation skips the call and draws the points
            // as given.
            if (aRotate != 0.0) GPiece = RotatePoints(GPiece, aRotate * j, CenX, CenY);
            if (aPoint == false) {
                // if we fill inside and not dot shapes then fill the shape
                if (aFill) {
                    // Zero tension fills a straight-sided polygon; any other value fills a
                    // cardinal-spline closed curve through the same points, with the alternate
                    // fill mode deciding which self-overlapping areas are inside.
                    if (aTension == 0F) {
                        g.FillPolygon(GBrush, GPiece);
                    } else {
                        g.FillClosedCurve(GBrush, GPiece, FillMode.Alternate, aTension);
                    }
                }
                // draw the shape border
                if (aTension == 0F) {
                    // The outline is drawn after the fill, so the pen always sits on top of the
                    // brush; the pen's dash and join settings apply to both the polygon and the
                    // curve.
                    g.DrawPolygon(GPen, GPiece);
                } else {
                    g.DrawClosedCurve(GPen, GPiece, aTension, FillMode.Alternate);
                }
            } else {
                // dot shapes: write each point with its index coded in the green and blue channels
                ColorBgra pc = aPC;
                // Each pixel is written fully opaque with red at 0, so only green and blue carry
                // information.
                pc.A = 255;
                pc.R = 0;
                pc.G = 0;
                pc.B = 0;
                // Green holds the high byte and blue the low byte of the point index, e.g. index
                // 300 gives G = 1 and B = 44, so indexes up to 65535 can be coded without overlap.
                for (int p = 0; p < GPiece.Length; p++) {
                    pc.G = (byte)(p / 256);
                    pc.B = (byte)(p % 256);
                    // Coordinates are rounded by adding 0.5 and truncating, then written directly
                    // to the destination surface rather than through g, so the brush and pen play
                    // no part in this mode.
                    int px = (int)(0.5f + GPiece[p].X);
                    int py = (int)(0.5f + GPiece[p].Y);
                    base.DstArgs.Surface[px, py] = pc;
                }
            }
        } // End GDraw
    }
} //ShapesEffect
