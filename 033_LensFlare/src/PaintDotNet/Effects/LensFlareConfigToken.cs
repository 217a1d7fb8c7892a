/*
 * Holds a set of effect settings as one mutable token: nine general values (one float, six ints,
 * two bools) plus fourteen numbered groups of eight ints each, 121 values in all. Each value sits
 * in a private field behind a public property whose name starts with T, and no accessor checks or
 * clamps anything. Three constructors fill the fields: one with fixed defaults, one from a
 * positional argument list, and a protected copy constructor. Clone uses the copy constructor to
 * produce an independent duplicate.
 */
namespace PaintDotNet.Effects
{
	/// <summary>
	/// Adding a setting means touching five places: a field with its property, the default
	/// constructor, the full constructor's parameter list and body, and the copy constructor.
	/// Leaving out the copy constructor makes every clone silently reset that setting to 0 or
	/// false. This happens because the copy constructor chains to base(copyMe), not to this(), so
	/// nothing else assigns the field.
	/// </summary>
	public class LensFlareConfigToken
			: EffectConfigToken
	{
		#region Properties
		/// <summary>
		/// This is the only float among the settings and defaults to 20.0f; every other numeric
		/// setting is an int, so code mixing them must convert explicitly.
		/// </summary>
		private float Distance;
		/// <summary>
		/// Like every property in this class, this is a plain pass-through: the setter stores the
		/// value exactly as given. Any range limit has to be enforced by whoever writes the value
		/// or by whoever reads it.
		/// </summary>
		public float Tdistance
		{
			get { return Distance; }
			set { Distance = value; }
		}

		private int RadiusFx;
		public int Tradiusfx
		{
			get { return RadiusFx; }
			set { RadiusFx = value; }
		}

		/// <summary>
		/// KIntens and RIntens default to 255 and 130, and KWidth and RWidth default to 4 and 2. As
		/// ints they also accept zero or negative values without complaint.
		/// </summary>
		private int KIntens;
		public int Tkintens
		{
			get { return KIntens; }
			set { KIntens = value; }
		}

		private int RIntens;
		public int Trintens
		{
			get { return RIntens; }
			set { RIntens = value; }
		}

		private int KWidth;
		public int Tkwidth
		{
			get { return KWidth; }
			set { KWidth = value; }
		}

		private int RWidth;
		public int Trwidth
		{
			get { return RWidth; }
			set { RWidth = value; }
		}

		private int BlurAmnt;
		public int Tbluramnt
		{
			get { return BlurAmnt; }
			set { BlurAmnt = value; }
		}

		/// <summary>
		/// IRpurc and UseColor are the only two bool settings, and both default to false.
		/// </summary>
		private bool IRpurc;
		public bool Tirpurc
		{
			get { return IRpurc; }
			set { IRpurc = value; }
		}

		private bool UseColor;
		public bool Tusecolor
		{
			get { return UseColor; }
			set { UseColor = value; }
		}

		/// <summary>
		/// This is the first of fourteen groups, suffixed 00 to 13. Each group has the same eight
		/// ints in the order F, D, I, E, R, A, C, G. Every constructor uses the same order, so a
		/// group's eight members always appear together.
		/// </summary>
		private int TBF00;
		public int Tbf00
		{
			get { return TBF00; }
			set { TBF00 = value; }
		}

		/// <summary>
		/// This member is signed, and groups 09 to 13 have negative defaults, so code reading any D
		/// member must not assume it is non-negative. Across the default groups, D falls steadily
		/// from 500 in group 00 to -500 in group 13.
		/// </summary>
		private int TBD00;
		public int Tbd00
		{
			get { return TBD00; }
			set { TBD00 = value; }
		}

		private int TBI00;
		public int Tbi00
		{
			get { return TBI00; }
			set { TBI00 = value; }
		}

		private int TBE00;
		public int Tbe00
		{
			get { return TBE00; }
			set { TBE00 = value; }
		}

		private int TBR00;
		public int Tbr00
		{
			get { return TBR00; }
			set { TBR00 = value; }
		}

		/// <summary>
		/// In the defaults, every A member is either 0 or 1. The property is still an int and
		/// stores any value it is given.
		/// </summary>
		private int TBA00;
		public int Tba00
		{
			get { return TBA00; }
			set { TBA00 = value; }
		}

		/// <summary>
		/// In the defaults, the C members range from 140 (group 10) to 255 (groups 01, 04 and 08).
		/// </summary>
		private int TBC00;
		public int Tbc00
		{
			get { return TBC00; }
			set { TBC00 = value; }
		}

		/// <summary>
		/// The G member defaults to 0 in all fourteen groups.
		/// </summary>
		private int TBG00;
		public int Tbg00
		{
			get { return TBG00; }
			set { TBG00 = value; }
		}

		private int TBF01;
		public int Tbf01
		{
			get { return TBF01; }
			set { TBF01 = value; }
		}

		private int TBD01;
		public int Tbd01
		{
			get { return TBD01; }
			set { TBD01 = value; }
		}

		private int TBI01;
		public int Tbi01
		{
			get { return TBI01; }
			set { TBI01 = value; }
		}

		private int TBE01;
		public int Tbe01
		{
			get { return TBE01; }
			set { TBE01 = value; }
		}

		private int TBR01;
		public int Tbr01
		{
			get { return TBR01; }
			set { TBR01 = value; }
		}

		private int TBA01;
		public int Tba01
		{
			get { return TBA01; }
			set { TBA01 = value; }
		}

		private int TBC01;
		public int Tbc01
		{
			get { return TBC01; }
			set { TBC01 = value; }
		}

		private int TBG01;
		public int Tbg01
		{
			get { return TBG01; }
			set { TBG01 = value; }
		}

		private int TBF02;
		public int Tbf02
		{
			get { return TBF02; }
			set { TBF02 = value; }
		}

		private int TBD02;
		public int Tbd02
		{
			get { return TBD02; }
			set { TBD02 = value; }
		}

		private int TBI02;
		public int Tbi02
		{
			get { return TBI02; }
			set { TBI02 = value; }
		}

		private int TBE02;
		public int Tbe02
		{
			get { return TBE02; }
			set { TBE02 = value; }
		}

		private int TBR02;
		public int Tbr02
		{
			get { return TBR02; }
			set { TBR02 = value; }
		}

		private int TBA02;
		public int Tba02
		{
			get { return TBA02; }
			set { TBA02 = value; }
		}

		private int TBC02;
		public int Tbc02
		{
			get { return TBC02; }
			set { TBC02 = value; }
		}

		private int TBG02;
		public int Tbg02
		{
			get { return TBG02; }
			set { TBG02 = value; }
		}

		private int TBF03;
		public int Tbf03
		{
			get { return TBF03; }
			set { TBF03 = value; }
		}

		private int TBD03;
		public int Tbd03
		{
			get { return TBD03; }
			set { TBD03 = value; }
		}

		private int TBI03;
		public int Tbi03
		{
			get { return TBI03; }
			set { TBI03 = value; }
		}

		private int TBE03;
		public int Tbe03
		{
			get { return TBE03; }
			set { TBE03 = value; }
		}

		private int TBR03;
		public int Tbr03
		{
			get { return TBR03; }
			set { TBR03 = value; }
		}

		private int TBA03;
		public int Tba03
		{
			get { return TBA03; }
			set { TBA03 = value; }
		}

		private int TBC03;
		public int Tbc03
		{
			get { return TBC03; }
			set { TBC03 = value; }
		}

		private int TBG03;
		public int Tbg03
		{
			get { return TBG03; }
			set { TBG03 = value; }
		}

		private int TBF04;
		public int Tbf04
		{
			get { return TBF04; }
			set { TBF04 = value; }
		}

		private int TBD04;
		public int Tbd04
		{
			get { return TBD04; }
			set { TBD04 = value; }
		}

		private int TBI04;
		public int Tbi04
		{
			get { return TBI04; }
			set { TBI04 = value; }
		}

		private int TBE04;
		public int Tbe04
		{
			get { return TBE04; }
			set { TBE04 = value; }
		}

		private int TBR04;
		public int Tbr04
		{
			get { return TBR04; }
			set { TBR04 = value; }
		}

		private int TBA04;
		public int Tba04
		{
			get { return TBA04; }
			set { TBA04 = value; }
		}

		private int TBC04;
		public int Tbc04
		{
			get { return TBC04; }
			set { TBC04 = value; }
		}

		private int TBG04;
		public int Tbg04
		{
			get { return TBG04; }
			set { TBG04 = value; }
		}

		private int TBF05;
		public int Tbf05
		{
			get { return TBF05; }
			set { TBF05 = value; }
		}

		private int TBD05;
		public int Tbd05
		{
			get { return TBD05; }
			set { TBD05 = value; }
		}

		private int TBI05;
		public int Tbi05
		{
			get { return TBI05; }
			set { TBI05 = value; }
		}

		private int TBE05;
		public int Tbe05
		{
			get { return TBE05; }
			set { TBE05 = value; }
		}

		private int TBR05;
		public int Tbr05
		{
			get { return TBR05; }
			set { TBR05 = value; }
		}

		private int TBA05;
		public int Tba05
		{
			get { return TBA05; }
			set { TBA05 = value; }
		}

		private int TBC05;
		public int Tbc05
		{
			get { return TBC05; }
			set { TBC05 = value; }
		}

		private int TBG05;
		public int Tbg05
		{
			get { return TBG05; }
			set { TBG05 = value; }
		}

		private int TBF06;
		public int Tbf06
		{
			get { return TBF06; }
			set { TBF06 = value; }
		}

		private int TBD06;
		public int Tbd06
		{
			get { return TBD06; }
			set { TBD06 = value; }
		}

		private int TBI06;
		public int Tbi06
		{
			get { return TBI06; }
			set { TBI06 = value; }
		}

		private int TBE06;
		public int Tbe06
		{
			get { return TBE06; }
			set { TBE06 = value; }
		}

		private int TBR06;
		public int Tbr06
		{
			get { return TBR06; }
			set { TBR06 = value; }
		}

		private int TBA06;
		public int Tba06
		{
			get { return TBA06; }
			set { TBA06 = value; }
		}

		private int TBC06;
		public int Tbc06
		{
			get { return TBC06; }
			set { TBC06 = value; }
		}

		private int TBG06;
		public int Tbg06
		{
			get { return TBG06; }
			set { TBG06 = value; }
		}

		private int TBF07;
		public int Tbf07
		{
			get { return TBF07; }
			set { TBF07 = value; }
		}

		private int TBD07;
		public int Tbd07
		{
			get { return TBD07; }
			set { TBD07 = value; }
		}

		private int TBI07;
		public int Tbi07
		{
			get { return TBI07; }
			set { TBI07 = value; }
		}

		private int TBE07;
		public int Tbe07
		{
			get { return TBE07; }
			set { TBE07 = value; }
		}

		private int TBR07;
		public int Tbr07
		{
			get { return TBR07; }
			set { TBR07 = value; }
		}

		private int TBA07;
		public int Tba07
		{
			get { return TBA07; }
			set { TBA07 = value; }
		}

		private int TBC07;
		public int Tbc07
		{
			get { return TBC07; }
			set { TBC07 = value; }
		}

		private int TBG07;
		public int Tbg07
		{
			get { return TBG07; }
			set { TBG07 = value; }
		}

		private int TBF08;
		public int Tbf08
		{
			get { return TBF08; }
			set { TBF08 = value; }
		}

		private int TBD08;
		public int Tbd08
		{
			get { return TBD08; }
			set { TBD08 = value; }
		}

		private int TBI08;
		public int Tbi08
		{
			get { return TBI08; }
			set { TBI08 = value; }
		}

		private int TBE08;
		public int Tbe08
		{
			get { return TBE08; }
			set { TBE08 = value; }
		}

		private int TBR08;
		public int Tbr08
		{
			get { return TBR08; }
			set { TBR08 = value; }
		}

		private int TBA08;
		public int Tba08
		{
			get { return TBA08; }
			set { TBA08 = value; }
		}

		private int TBC08;
		public int Tbc08
		{
			get { return TBC08; }
			set { TBC08 = value; }
		}

		private int TBG08;
		public int Tbg08
		{
			get { return TBG08; }
			set { TBG08 = value; }
		}

		private int TBF09;
		public int Tbf09
		{
			get { return TBF09; }
			set { TBF09 = value; }
		}

		private int TBD09;
		public int Tbd09
		{
			get { return TBD09; }
			set { TBD09 = value; }
		}

		private int TBI09;
		public int Tbi09
		{
			get { return TBI09; }
			set { TBI09 = value; }
		}

		private int TBE09;
		public int Tbe09
		{
			get { return TBE09; }
			set { TBE09 = value; }
		}

		private int TBR09;
		public int Tbr09
		{
			get { return TBR09; }
			set { TBR09 = value; }
		}

		private int TBA09;
		public int Tba09
		{
			get { return TBA09; }
			set { TBA09 = value; }
		}

		private int TBC09;
		public int Tbc09
		{
			get { return TBC09; }
			set { TBC09 = value; }
		}

		private int TBG09;
		public int Tbg09
		{
			get { return TBG09; }
			set { TBG09 = value; }
		}

		private int TBF10;
		public int Tbf10
		{
			get { return TBF10; }
			set { TBF10 = value; }
		}

		private int TBD10;
		public int Tbd10
		{
			get { return TBD10; }
			set { TBD10 = value; }
		}

		private int TBI10;
		public int Tbi10
		{
			get { return TBI10; }
			set { TBI10 = value; }
		}

		private int TBE10;
		public int Tbe10
		{
			get { return TBE10; }
			set { TBE10 = value; }
		}

		private int TBR10;
		public int Tbr10
		{
			get { return TBR10; }
			set { TBR10 = value; }
		}

		private int TBA10;
		public int Tba10
		{
			get { return TBA10; }
			set { TBA10 = value; }
		}

		private int TBC10;
		public int Tbc10
		{
			get { return TBC10; }
			set { TBC10 = value; }
		}

		private int TBG10;
		public int Tbg10
		{
			get { return TBG10; }
			set { TBG10 = value; }
		}

		private int TBF11;
		public int Tbf11
		{
			get { return TBF11; }
			set { TBF11 = value; }
		}

		private int TBD11;
		public int Tbd11
		{
			get { return TBD11; }
			set { TBD11 = value; }
		}

		private int TBI11;
		public int Tbi11
		{
			get { return TBI11; }
			set { TBI11 = value; }
		}

		private int TBE11;
		public int Tbe11
		{
			get { return TBE11; }
			set { TBE11 = value; }
		}

		private int TBR11;
		public int Tbr11
		{
			get { return TBR11; }
			set { TBR11 = value; }
		}

		private int TBA11;
		public int Tba11
		{
			get { return TBA11; }
			set { TBA11 = value; }
		}

		private int TBC11;
		public int Tbc11
		{
			get { return TBC11; }
			set { TBC11 = value; }
		}

		private int TBG11;
		public int Tbg11
		{
			get { return TBG11; }
			set { TBG11 = value; }
		}

		private int TBF12;
		public int Tbf12
		{
			get { return TBF12; }
			set { TBF12 = value; }
		}

		private int TBD12;
		public int Tbd12
		{
			get { return TBD12; }
			set { TBD12 = value; }
		}

		private int TBI12;
		public int Tbi12
		{
			get { return TBI12; }
			set { TBI12 = value; }
		}

		private int TBE12;
		public int Tbe12
		{
			get { return TBE12; }
			set { TBE12 = value; }
		}

		private int TBR12;
		public int Tbr12
		{
			get { return TBR12; }
			set { TBR12 = value; }
		}

		private int TBA12;
		public int Tba12
		{
			get { return TBA12; }
			set { TBA12 = value; }
		}

		private int TBC12;
		public int Tbc12
		{
			get { return TBC12; }
			set { TBC12 = value; }
		}

		private int TBG12;
		public int Tbg12
		{
			get { return TBG12; }
			set { TBG12 = value; }
		}

		private int TBF13;
		public int Tbf13
		{
			get { return TBF13; }
			set { TBF13 = value; }
		}

		private int TBD13;
		public int Tbd13
		{
			get { return TBD13; }
			set { TBD13 = value; }
		}

		private int TBI13;
		public int Tbi13
		{
			get { return TBI13; }
			set { TBI13 = value; }
		}

		private int TBE13;
		public int Tbe13
		{
			get { return TBE13; }
			set { TBE13 = value; }
		}

		private int TBR13;
		public int Tbr13
		{
			get { return TBR13; }
			set { TBR13 = value; }
		}

		private int TBA13;
		public int Tba13
		{
			get { return TBA13; }
			set { TBA13 = value; }
		}

		private int TBC13;
		public int Tbc13
		{
			get { return TBC13; }
			set { TBC13 = value; }
		}

		/// <summary>
		/// This is the last member of the last group. All three constructors also end with it, so a
		/// new group 14 would follow it in each of them.
		/// </summary>
		private int TBG13;
		public int Tbg13
		{
			get { return TBG13; }
			set { TBG13 = value; }
		}

		#endregion

		/// <summary>
		/// Builds a token with fixed values for all 121 settings and reads no other token. This is
		/// the state of a fresh token before any property is written.
		/// </summary>
		public LensFlareConfigToken()
			: base()
		{
			// These nine lines set the general values. The two bools are assigned false explicitly
			// even though that is already a bool field's default, so every setting stays visible
			// in one place.
			Distance = 20.0f;
			RadiusFx = 40;
			KIntens = 255;
			RIntens = 130;
			KWidth = 4;
			RWidth = 2;
			BlurAmnt = 4;
			IRpurc = false;
			UseColor = false;

			// Each group block lists its eight members in the same F, D, I, E, R, A, C, G order as
			// the fields, so a value placed in the wrong group or slot stands out when blocks are
			// compared side by side.
			TBF00 = 1;
			TBD00 = 500;
			TBI00 = 0;
			TBE00 = 80;
			TBR00 = 32;
			TBA00 = 1;
			TBC00 = 180;
			TBG00 = 0;

			// Group 01 is the only group whose F default is 2; the other groups use 1 or 3.
			TBF01 = 2;
			TBD01 = 450;
			TBI01 = 0;
			TBE01 = 460;
			TBR01 = 32;
			TBA01 = 0;
			TBC01 = 255;
			TBG01 = 0;

			TBF02 = 1;
			TBD02 = 450;
			TBI02 = 90;
			TBE02 = 115;
			TBR02 = 18;
			TBA02 = 0;
			TBC02 = 240;
			TBG02 = 0;

			TBF03 = 3;
			TBD03 = 380;
			TBI03 = 180;
			TBE03 = 200;
			TBR03 = 20;
			TBA03 = 0;
			TBC03 = 220;
			TBG03 = 0;

			TBF04 = 3;
			TBD04 = 300;
			TBI04 = 140;
			TBE04 = 170;
			TBR04 = 18;
			TBA04 = 0;
			TBC04 = 255;
			TBG04 = 0;

			TBF05 = 3;
			TBD05 = 200;
			TBI05 = 20;
			TBE05 = 140;
			TBR05 = 18;
			TBA05 = 1;
			TBC05 = 180;
			TBG05 = 0;

			TBF06 = 3;
			TBD06 = 100;
			TBI06 = 0;
			TBE06 = 70;
			TBR06 = 18;
			TBA06 = 1;
			TBC06 = 200;
			TBG06 = 0;

			TBF07 = 3;
			TBD07 = 40;
			TBI07 = 0;
			TBE07 = 50;
			TBR07 = 24;
			TBA07 = 1;
			TBC07 = 180;
			TBG07 = 0;

			// The D defaults cross from positive to negative here: 40 in group 07, 1 in this
			// group, and -40 in group 09.
			TBF08 = 1;
			TBD08 = 1;
			TBI08 = 10;
			TBE08 = 16;
			TBR08 = 18;
			TBA08 = 0;
			TBC08 = 255;
			TBG08 = 0;

			// Groups 09 through 13 all get negative D defaults, falling from -40 to -500.
			TBF09 = 1;
			TBD09 = -40;
			TBI09 = 0;
			TBE09 = 20;
			TBR09 = 18;
			TBA09 = 1;
			TBC09 = 200;
			TBG09 = 0;

			TBF10 = 3;
			TBD10 = -120;
			TBI10 = 0;
			TBE10 = 110;
			TBR10 = 18;
			TBA10 = 0;
			TBC10 = 140;
			TBG10 = 0;

			TBF11 = 3;
			TBD11 = -200;
			TBI11 = 0;
			TBE11 = 70;
			TBR11 = 20;
			TBA11 = 1;
			TBC11 = 160;
			TBG11 = 0;

			TBF12 = 1;
			TBD12 = -330;
			TBI12 = 0;
			TBE12 = 40;
			TBR12 = 18;
			TBA12 = 1;
			TBC12 = 160;
			TBG12 = 0;

			// This is the last default group. Its D value of -500 is the lowest in the table and
			// has the same magnitude as group 00's 500.
			TBF13 = 1;
			TBD13 = -500;
			TBI13 = 0;
			TBE13 = 200;
			TBR13 = 20;
			TBA13 = 1;
			TBC13 = 210;
			TBG13 = 0;
		}

		/// <summary>
		/// Sets every value from arguments in field order: the nine general values first, then
		/// groups 00 to 13 with eight ints each. Arguments are positional, and all but three are
		/// int, so two swapped int arguments still compile; callers must follow this order exactly.
		/// With no initializer, this constructor implicitly calls the base's parameterless
		/// constructor, the same one the default constructor names explicitly.
		/// </summary>
		public LensFlareConfigToken(float Distance, int RadiusFx, int KIntens,
		                            int RIntens, int KWidth, int RWidth,
		                            int BlurAmnt, bool IRpurc, bool UseColor,
		                            int TBF00, int TBD00, int TBI00, int TBE00,
		                            int TBR00, int TBA00, int TBC00, int TBG00,
		                            int TBF01, int TBD01, int TBI01, int TBE01,
		                            int TBR01, int TBA01, int TBC01, int TBG01,
		                            int TBF02, int TBD02, int TBI02, int TBE02,
		                            int TBR02, int TBA02, int TBC02, int TBG02,
		                            int TBF03, int TBD03, int TBI03, int TBE03,
		                            int TBR03, int TBA03, int TBC03, int TBG03,
		                            int TBF04, int TBD04, int TBI04, int TBE04,
		                            int TBR04, int TBA04, int TBC04, int TBG04,
		                            int TBF05, int TBD05, int TBI05, int TBE05,
		                            int TBR05, int TBA05, int TBC05, int TBG05,
		                            int TBF06, int TBD06, int TBI06, int TBE06,
		                            int TBR06, int TBA06, int TBC06, int TBG06,
		                            int TBF07, int TBD07, int TBI07, int TBE07,
		                            int TBR07, int TBA07, int TBC07, int TBG07,
		                            int TBF08, int TBD08, int TBI08, int TBE08,
		                            int TBR08, int TBA08, int TBC08, int TBG08,
		                            int TBF09, int TBD09, int TBI09, int TBE09,
		                            int TBR09, int TBA09, int TBC09, int TBG09,
		                            int TBF10, int TBD10, int TBI10, int TBE10,
		                            int TBR10, int TBA10, int TBC10, int TBG10,
		                            int TBF11, int TBD11, int TBI11, int TBE11,
		                            int TBR11, int TBA11, int TBC11, int TBG11,
		                            int TBF12, int TBD12, int TBI12, int TBE12,
		                            int TBR12, int TBA12, int TBC12, int TBG12,   
		                            int TBF13, int TBD13, int TBI13, int TBE13,
		                            int TBR13, int TBA13, int TBC13, int TBG13)
		{
			// Parameters share the field names and hide them, so the this. prefix is what makes
			// each line write the field. Without it, each parameter would be assigned to itself
			// and the field would stay at 0 or false.
			this.Distance = Distance;
			this.RadiusFx = RadiusFx;
			this.KIntens = KIntens;
			this.RIntens = RIntens;
			this.KWidth = KWidth;
			this.RWidth = RWidth;
			this.BlurAmnt = BlurAmnt;
			this.IRpurc = IRpurc;
			this.UseColor = UseColor;
			// The group assignments follow, eight per group and in the same order as the parameter
			// list, from group 00 through group 13.
			this.TBF00 = TBF00;
			this.TBD00 = TBD00;
			this.TBI00 = TBI00;
			this.TBE00 = TBE00;
			this.TBR00 = TBR00;
			this.TBA00 = TBA00;
			this.TBC00 = TBC00;
			this.TBG00 = TBG00;
			this.TBF01 = TBF01;
			this.TBD01 = TBD01;
			this.TBI01 = TBI01;
			this.TBE01 = TBE01;
			this.TBR01 = TBR01;
			this.TBA01 = TBA01;
			this.TBC01 = TBC01;
			this.TBG01 = TBG01;
			this.TBF02 = TBF02;
			this.TBD02 = TBD02;
			this.TBI02 = TBI02;
			this.TBE02 = TBE02;
			this.TBR02 = TBR02;
			this.TBA02 = TBA02;
			this.TBC02 = TBC02;
			this.TBG02 = TBG02;
			this.TBF03 = TBF03;
			this.TBD03 = TBD03;
			this.TBI03 = TBI03;
			this.TBE03 = TBE03;
			this.TBR03 = TBR03;
			this.TBA03 = TBA03;
			this.TBC03 = TBC03;
			this.TBG03 = TBG03;
			this.TBF04 = TBF04;
			this.TBD04 = TBD04;
			this.TBI04 = TBI04;
			this.TBE04 = TBE04;
			this.TBR04 = TBR04;
			this.TBA04 = TBA04;
			this.TBC04 = TBC04;
			this.TBG04 = TBG04;
			this.TBF05 = TBF05;
			this.TBD05 = TBD05;
			this.TBI05 = TBI05;
			this.TBE05 = TBE05;
			this.TBR05 = TBR05;
			this.TBA05 = TBA05;
			this.TBC05 = TBC05;
			this.TBG05 = TBG05;
			this.TBF06 = TBF06;
			this.TBD06 = TBD06;
			this.TBI06 = TBI06;
			this.TBE06 = TBE06;
			this.TBR06 = TBR06;
			this.TBA06 = TBA06;
			this.TBC06 = TBC06;
			this.TBG06 = TBG06;
			this.TBF07 = TBF07;
			this.TBD07 = TBD07;
			this.TBI07 = TBI07;
			this.TBE07 = TBE07;
			this.TBR07 = TBR07;
			this.TBA07 = TBA07;
			this.TBC07 = TBC07;
			this.TBG07 = TBG07;
			this.TBF08 = TBF08;
			this.TBD08 = TBD08;
			this.TBI08 = TBI08;
			this.TBE08 = TBE08;
			this.TBR08 = TBR08;
			this.TBA08 = TBA08;
			this.TBC08 = TBC08;
			this.TBG08 = TBG08;
			this.TBF09 = TBF09;
			this.TBD09 = TBD09;
			this.TBI09 = TBI09;
			this.TBE09 = TBE09;
			this.TBR09 = TBR09;
			this.TBA09 = TBA09;
			this.TBC09 = TBC09;
			this.TBG09 = TBG09;
			this.TBF10 = TBF10;
			this.TBD10 = TBD10;
			this.TBI10 = TBI10;
			this.TBE10 = TBE10;
			this.TBR10 = TBR10;
			this.TBA10 = TBA10;
			this.TBC10 = TBC10;
			this.TBG10 = TBG10;
			this.TBF11 = TBF11;
			this.TBD11 = TBD11;
			this.TBI11 = TBI11;
			this.TBE11 = TBE11;
			this.TBR11 = TBR11;
			this.TBA11 = TBA11;
			this.TBC11 = TBC11;
			this.TBG11 = TBG11;
			this.TBF12 = TBF12;
			this.TBD12 = TBD12;
			this.TBI12 = TBI12;
			this.TBE12 = TBE12;
			this.TBR12 = TBR12;
			this.TBA12 = TBA12;
			this.TBC12 = TBC12;
			this.TBG12 = TBG12;
			this.TBF13 = TBF13;
			this.TBD13 = TBD13;
			this.TBI13 = TBI13;
			this.TBE13 = TBE13;
			this.TBR13 = TBR13;
			this.TBA13 = TBA13;
			this.TBC13 = TBC13;
			this.TBG13 = TBG13;
		}

		/// <summary>
		/// Protected, so outside code duplicates a token through Clone while a subclass can still
		/// chain to this constructor. copyMe is handed to the base constructor before any field
		/// here is copied. copyMe must not be null, because the field reads below dereference it.
		/// </summary>
		protected LensFlareConfigToken(LensFlareConfigToken copyMe) : base(copyMe)
		{
			// Every field is a float, int or bool, so plain assignment gives the new token its own
			// values. For example, if a token with Tbd13 at -250 is cloned and the clone's Tbd13
			// is then set to 0, the original still reads -250.
			this.Distance = copyMe.Distance;
			this.RadiusFx = copyMe.RadiusFx;
			this.KIntens = copyMe.KIntens;
			this.RIntens = copyMe.RIntens;
			this.KWidth = copyMe.KWidth;
			this.RWidth = copyMe.RWidth;
			this.BlurAmnt = copyMe.BlurAmnt;
			this.IRpurc = copyMe.IRpurc;
			this.UseColor = copyMe.UseColor;
			// Reading copyMe's private fields directly is allowed because both objects are this
			// same class. This bypasses the properties, so any logic later added to a property's
			// getter would not run during a copy.
			this.TBF00 = copyMe.TBF00;
			this.TBD00 = copyMe.TBD00;
			this.TBI00 = copyMe.TBI00;
			this.TBE00 = copyMe.TBE00;
			this.TBR00 = copyMe.TBR00;
			this.TBA00 = copyMe.TBA00;
			this.TBC00 = copyMe.TBC00;
			this.TBG00 = copyMe.TBG00;
			this.TBF01 = copyMe.TBF01;
			this.TBD01 = copyMe.TBD01;
			this.TBI01 = copyMe.TBI01;
			this.TBE01 = copyMe.TBE01;
			this.TBR01 = copyMe.TBR01;
			this.TBA01 = copyMe.TBA01;
			this.TBC01 = copyMe.TBC01;
			this.TBG01 = copyMe.TBG01;
			this.TBF02 = copyMe.TBF02;
			this.TBD02 = copyMe.TBD02;
			this.TBI02 = copyMe.TBI02;
			this.TBE02 = copyMe.TBE02;
			this.TBR02 = copyMe.TBR02;
			this.TBA02 = copyMe.TBA02;
			this.TBC02 = copyMe.TBC02;
			this.TBG02 = copyMe.TBG02;
			this.TBF03 = copyMe.TBF03;
			this.TBD03 = copyMe.TBD03;
			this.TBI03 = copyMe.TBI03;
			this.TBE03 = copyMe.TBE03;
			this.TBR03 = copyMe.TBR03;
			this.TBA03 = copyMe.TBA03;
			this.TBC03 = copyMe.TBC03;
			this.TBG03 = copyMe.TBG03;
			this.TBF04 = copyMe.TBF04;
			this.TBD04 = copyMe.TBD04;
			this.TBI04 = copyMe.TBI04;
			this.TBE04 = copyMe.TBE04;
			this.TBR04 = copyMe.TBR04;
			this.TBA04 = copyMe.TBA04;
			this.TBC04 = copyMe.TBC04;
			this.TBG04 = copyMe.TBG04;
			this.TBF05 = copyMe.TBF05;
			this.TBD05 = copyMe.TBD05;
			this.TBI05 = copyMe.TBI05;
			this.TBE05 = copyMe.TBE05;
			this.TBR05 = copyMe.TBR05;
			this.TBA05 = copyMe.TBA05;
			this.TBC05 = copyMe.TBC05;
			this.TBG05 = copyMe.TBG05;
			this.TBF06 = copyMe.TBF06;
			this.TBD06 = copyMe.TBD06;
			this.TBI06 = copyMe.TBI06;
			this.TBE06 = copyMe.TBE06;
			this.TBR06 = copyMe.TBR06;
			this.TBA06 = copyMe.TBA06;
			this.TBC06 = copyMe.TBC06;
			this.TBG06 = copyMe.TBG06;
			this.TBF07 = copyMe.TBF07;
			this.TBD07 = copyMe.TBD07;
			this.TBI07 = copyMe.TBI07;
			this.TBE07 = copyMe.TBE07;
			this.TBR07 = copyMe.TBR07;
			this.TBA07 = copyMe.TBA07;
			this.TBC07 = copyMe.TBC07;
			this.TBG07 = copyMe.TBG07;
			this.TBF08 = copyMe.TBF08;
			this.TBD08 = copyMe.TBD08;
			this.TBI08 = copyMe.TBI08;
			this.TBE08 = copyMe.TBE08;
			this.TBR08 = copyMe.TBR08;
			this.TBA08 = copyMe.TBA08;
			this.TBC08 = copyMe.TBC08;
			this.TBG08 = copyMe.TBG08;
			this.TBF09 = copyMe.TBF09;
			this.TBD09 = copyMe.TBD09;
			this.TBI09 = copyMe.TBI09;
			this.TBE09 = copyMe.TBE09;
			this.TBR09 = copyMe.TBR09;
			this.TBA09 = copyMe.TBA09;
			this.TBC09 = copyMe.TBC09;
			this.TBG09 = copyMe.TBG09;
			this.TBF10 = copyMe.TBF10;
			this.TBD10 = copyMe.TBD10;
			this.TBI10 = copyMe.TBI10;
			this.TBE10 = copyMe.TBE10;
			this.TBR10 = copyMe.TBR10;
			this.TBA10 = copyMe.TBA10;
			this.TBC10 = copyMe.TBC10;
			this.TBG10 = copyMe.TBG10;
			this.TBF11 = copyMe.TBF11;
			this.TBD11 = copyMe.TBD11;
			this.TBI11 = copyMe.TBI11;
			this.TBE11 = copyMe.TBE11;
			this.TBR11 = copyMe.TBR11;
			this.TBA11 = copyMe.TBA11;
			this.TBC11 = copyMe.TBC11;
			this.TBG11 = copyMe.TBG11;
			this.TBF12 = copyMe.TBF12;
			this.TBD12 = copyMe.TBD12;
			this.TBI12 = copyMe.TBI12;
			this.TBE12 = copyMe.TBE12;
			this.TBR12 = copyMe.TBR12;
			this.TBA12 = copyMe.TBA12;
			this.TBC12 = copyMe.TBC12;
			this.TBG12 = copyMe.TBG12;
			this.TBF13 = copyMe.TBF13;
			this.TBD13 = copyMe.TBD13;
			this.TBI13 = copyMe.TBI13;
			this.TBE13 = copyMe.TBE13;
			this.TBR13 = copyMe.TBR13;
			this.TBA13 = copyMe.TBA13;
			this.TBC13 = copyMe.TBC13;
			this.TBG13 = copyMe.TBG13;
		}

		/// <summary>
		/// The return type is object, matching the base signature, so callers must cast the result
		/// back to LensFlareConfigToken. The runtime type is always exactly this class, even when
		/// Clone is called on a subclass instance that does not override it.
		/// </summary>
		public override object Clone()
		{
			// All copying is delegated to the protected constructor, which makes it the single
			// place that decides which fields a clone keeps.
			return new LensFlareConfigToken(this);
		}
	}
}
