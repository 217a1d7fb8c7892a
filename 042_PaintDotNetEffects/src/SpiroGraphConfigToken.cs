/*
 * Holds the Spirograph settings that the dialog edits and Render reads: six integers and six
 * flags, with defaults and a copy path the host uses through Clone.
 */
namespace PaintDotNet.Effects
{
    public class SpiroGraphConfigToken : EffectConfigToken
    {
        /// <summary>
        /// Render reads Amount1 as the vertex count and Amount2 as the step divisor. Amount3 is the
        /// percentage of the radius to shrink away, and Amount4 the radius as a percentage of the
        /// half side. Amount5 is the start angle in degrees and Amount6 the gradient scale
        /// percentage.
        /// </summary>
        private int Amount1;
        private int Amount2;
        private int Amount3;
        private int Amount4;
        private int Amount5;
        private int Amount6;
        /// <summary>
        /// In Render, flags 1 and 2 draw outlines in primary-first and swapped order, 3 a solid
        /// fill and 4 a gradient fill. Flag 5 stretches the polygons to the selection's aspect, and
        /// 6 turns the outline pens black and white.
        /// </summary>
        private bool CheckB1;
        private bool CheckB2;
        private bool CheckB3;
        private bool CheckB4;
        private bool CheckB5;
        private bool CheckB6;

        public int amount1 { get { return Amount1; } set { Amount1 = value; } }
        public int amount2 { get { return Amount2; } set { Amount2 = value; } }
        public int amount3 { get { return Amount3; } set { Amount3 = value; } }
        public int amount4 { get { return Amount4; } set { Amount4 = value; } }
        public int amount5 { get { return Amount5; } set { Amount5 = value; } }
        public int amount6 { get { return Amount6; } set { Amount6 = value; } }
        public bool checkb1 { get { return CheckB1; } set { CheckB1 = value; } }
        public bool checkb2 { get { return CheckB2; } set { CheckB2 = value; } }
        public bool checkb3 { get { return CheckB3; } set { CheckB3 = value; } }
        public bool checkb4 { get { return CheckB4; } set { CheckB4 = value; } }
        public bool checkb5 { get { return CheckB5; } set { CheckB5 = value; } }
        public bool checkb6 { get { return CheckB6; } set { CheckB6 = value; } }

        public SpiroGraphConfigToken()
        {
            // Defaults give a pentagon whose vertices move a fifth of the way per step, shrunk to
            // half the radius, drawn at 98% of the half side with a solid fill only.
            Amount1 = 5;
            Amount2 = 5;
            Amount3 = 50;
            Amount4 = 98;
            Amount5 = 0;
            Amount6 = 100;
            CheckB1 = false;
            CheckB2 = false;
            CheckB3 = true;
            CheckB4 = false;
            CheckB5 = false;
            CheckB6 = false;
        }
        public SpiroGraphConfigToken(int Amount1, int Amount2, int Amount3, int Amount4, int Amount5, int Amount6, bool CheckB1, bool CheckB2, bool CheckB3, bool CheckB4, bool CheckB5, bool CheckB6)
        {
            this.Amount1 = Amount1;
            this.Amount2 = Amount2;
            this.Amount3 = Amount3;
            this.Amount4 = Amount4;
            this.Amount5 = Amount5;
            this.Amount6 = Amount6;
            this.CheckB1 = CheckB1;
            this.CheckB2 = CheckB2;
            this.CheckB3 = CheckB3;
            this.CheckB4 = CheckB4;
            this.CheckB5 = CheckB5;
            this.CheckB6 = CheckB6;
        }
        /// <summary>
        /// Every field is an int or bool, so the field-by-field copy leaves the clone sharing
        /// nothing with the source token.
        /// </summary>
        protected SpiroGraphConfigToken(SpiroGraphConfigToken copyMe) : base(copyMe)
        {
            this.Amount1 = copyMe.Amount1;
            this.Amount2 = copyMe.Amount2;
            this.Amount3 = copyMe.Amount3;
            this.Amount4 = copyMe.Amount4;
            this.Amount5 = copyMe.Amount5;
            this.Amount6 = copyMe.Amount6;
            this.CheckB1 = copyMe.CheckB1;
            this.CheckB2 = copyMe.CheckB2;
            this.CheckB3 = copyMe.CheckB3;
            this.CheckB4 = copyMe.CheckB4;
            this.CheckB5 = copyMe.CheckB5;
            this.CheckB6 = copyMe.CheckB6;
        }
        public override object Clone()
        {
            return new SpiroGraphConfigToken(this);
        }
    }
}
