/*
 * Carries the KaleidoGen settings as twelve plain value fields that the twelve-argument
 * constructor fills by position. Clone goes through the protected copy constructor, and since
 * every field is an int or bool, a clone shares no state with its source.
 */
namespace PaintDotNet.Effects
{
    /// <summary>
    /// Settings passed from the dialog to Render: amount1 shape count, amount2 and amount5 drawing
    /// area width and height, amount3 seed, amount4 overlay amount, amount6 transparency, amount7
    /// shape size, then the four options and the shape kind (1 to 5).
    /// </summary>
    public class KaleidoGenConfigToken : EffectConfigToken
    {
        private int Amount1;
        private int Amount2;
        private int Amount3;
        private int Amount4;
        private int Amount5;
        /// <summary>
        /// Render uses this as the alpha of every fill, gradient and border colour, so it must stay
        /// within 0 to 255 or Color.FromArgb throws.
        /// </summary>
        private int Amount6;
        /// <summary>
        /// Render picks each shape's width and height between 1 and this value; with 1, every shape
        /// is 1 by 1.
        /// </summary>
        private int Amount7;
        private bool Antia;
        private bool Fgrad;
        private bool Bordr;
        private bool Greyc;
        /// <summary>
        /// Render draws 1 as a triangle, 2 as a rectangle, 3 as an ellipse, 5 as a random pick of 1
        /// to 4 for each shape, and any other value as a curve.
        /// </summary>
        private int Shapes;

        public int amount1 { get { return Amount1; } set { Amount1 = value; } }
        public int amount2 { get { return Amount2; } set { Amount2 = value; } }
        public int amount3 { get { return Amount3; } set { Amount3 = value; } }
        public int amount4 { get { return Amount4; } set { Amount4 = value; } }
        public int amount5 { get { return Amount5; } set { Amount5 = value; } }
        public int amount6 { get { return Amount6; } set { Amount6 = value; } }
        public int amount7 { get { return Amount7; } set { Amount7 = value; } }
        public bool antia { get { return Antia; } set { Antia = value; } }
        public bool fgrad { get { return Fgrad; } set { Fgrad = value; } }
        public bool bordr { get { return Bordr; } set { Bordr = value; } }
        public bool greyc { get { return Greyc; } set { Greyc = value; } }
        public int shapes { get { return Shapes; } set { Shapes = value; } }

        public KaleidoGenConfigToken(int Amount1, int Amount2, int Amount3, int Amount4, int Amount5, int Amount6, int Amount7, bool Antia, bool Fgrad, bool Bordr, bool Greyc, int Shapes)
        {
            this.Amount1 = Amount1;
            this.Amount2 = Amount2;
            this.Amount3 = Amount3;
            this.Amount4 = Amount4;
            this.Amount5 = Amount5;
            this.Amount6 = Amount6;
            this.Amount7 = Amount7;
            this.Antia = Antia;
            this.Fgrad = Fgrad;
            this.Bordr = Bordr;
            this.Greyc = Greyc;
            this.Shapes = Shapes;
        }

        /// <summary>
        /// Passing copyMe to the base constructor copies the state held by EffectConfigToken before
        /// the fields here are copied.
        /// </summary>
        protected KaleidoGenConfigToken(KaleidoGenConfigToken copyMe) : base(copyMe)
        {
            this.Amount1 = copyMe.Amount1;
            this.Amount2 = copyMe.Amount2;
            this.Amount3 = copyMe.Amount3;
            this.Amount4 = copyMe.Amount4;
            this.Amount5 = copyMe.Amount5;
            this.Amount6 = copyMe.Amount6;
            this.Amount7 = copyMe.Amount7;
            this.Antia = copyMe.Antia;
            this.Fgrad = copyMe.Fgrad;
            this.Bordr = copyMe.Bordr;
            this.Greyc = copyMe.Greyc;
            this.Shapes = copyMe.Shapes;
        }

        public override object Clone()
        {
            return new KaleidoGenConfigToken(this);
        }
    }
}
