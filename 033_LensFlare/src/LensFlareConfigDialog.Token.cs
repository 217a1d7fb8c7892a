/*
 * Moves the lens flare settings between the dialog's input controls and a LensFlareConfigToken, in
 * both directions, and releases the dialog's component container when it is disposed.
 * InitTokenFromDialog copies seven numeric settings, two check boxes and eight banks of fourteen
 * numeric fields (the F, D, I, E, R, A, C and G banks, indexed 00 to 13) into the token.
 * InitDialogFromToken writes the same 121 values back into the same controls. The two methods are
 * a mirror pair: each token property is written by one and read back by the other. A setting added
 * to only one of them will not survive a round trip through the token.
 */
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;

namespace LensFlare
{
	public partial class LensFlareConfigDialog : EffectConfigDialog
	{
		/// <summary>
		/// Fills the current token from the controls. EffectToken is cast afresh on every
		/// assignment, so it must already hold a LensFlareConfigToken, or the first assignment
		/// throws InvalidCastException. The control values are decimal. Distance is converted to
		/// float, so its fractional part is kept. Every other numeric value goes through (int),
		/// which truncates toward zero: 12.9 becomes 12 and -3.5 becomes -3, and a value outside
		/// the int range throws OverflowException. Checked is already bool, so the two check boxes
		/// copy straight across. The banks are read one letter at a time, all fourteen entries of F
		/// before D, and so on through G.
		/// </summary>
		protected override void InitTokenFromDialog()
		{
			((LensFlareConfigToken)EffectToken).Tdistance = (float)NDIST.Value;
			((LensFlareConfigToken)EffectToken).Tradiusfx = (int)NRADI.Value;
			((LensFlareConfigToken)EffectToken).Tkintens = (int)NKINT.Value;
			((LensFlareConfigToken)EffectToken).Trintens = (int)NRINT.Value;
			((LensFlareConfigToken)EffectToken).Tkwidth = (int)NKWDH.Value;
			((LensFlareConfigToken)EffectToken).Trwidth = (int)NRWDH.Value;
			((LensFlareConfigToken)EffectToken).Tbluramnt = (int)NBLUR.Value;

			((LensFlareConfigToken)EffectToken).Tirpurc = (bool)CbIRad.Checked;
			((LensFlareConfigToken)EffectToken).Tusecolor = (bool)CbColors.Checked;

			((LensFlareConfigToken)EffectToken).Tbf00 = (int)NF00.Value;
			((LensFlareConfigToken)EffectToken).Tbf01 = (int)NF01.Value;
			((LensFlareConfigToken)EffectToken).Tbf02 = (int)NF02.Value;
			((LensFlareConfigToken)EffectToken).Tbf03 = (int)NF03.Value;
			((LensFlareConfigToken)EffectToken).Tbf04 = (int)NF04.Value;
			((LensFlareConfigToken)EffectToken).Tbf05 = (int)NF05.Value;
			((LensFlareConfigToken)EffectToken).Tbf06 = (int)NF06.Value;
			((LensFlareConfigToken)EffectToken).Tbf07 = (int)NF07.Value;
			((LensFlareConfigToken)EffectToken).Tbf08 = (int)NF08.Value;
			((LensFlareConfigToken)EffectToken).Tbf09 = (int)NF09.Value;
			((LensFlareConfigToken)EffectToken).Tbf10 = (int)NF10.Value;
			((LensFlareConfigToken)EffectToken).Tbf11 = (int)NF11.Value;
			((LensFlareConfigToken)EffectToken).Tbf12 = (int)NF12.Value;
			((LensFlareConfigToken)EffectToken).Tbf13 = (int)NF13.Value;

			((LensFlareConfigToken)EffectToken).Tbd00 = (int)ND00.Value;
			((LensFlareConfigToken)EffectToken).Tbd01 = (int)ND01.Value;
			((LensFlareConfigToken)EffectToken).Tbd02 = (int)ND02.Value;
			((LensFlareConfigToken)EffectToken).Tbd03 = (int)ND03.Value;
			((LensFlareConfigToken)EffectToken).Tbd04 = (int)ND04.Value;
			((LensFlareConfigToken)EffectToken).Tbd05 = (int)ND05.Value;
			((LensFlareConfigToken)EffectToken).Tbd06 = (int)ND06.Value;
			((LensFlareConfigToken)EffectToken).Tbd07 = (int)ND07.Value;
			((LensFlareConfigToken)EffectToken).Tbd08 = (int)ND08.Value;
			((LensFlareConfigToken)EffectToken).Tbd09 = (int)ND09.Value;
			((LensFlareConfigToken)EffectToken).Tbd10 = (int)ND10.Value;
			((LensFlareConfigToken)EffectToken).Tbd11 = (int)ND11.Value;
			((LensFlareConfigToken)EffectToken).Tbd12 = (int)ND12.Value;
			((LensFlareConfigToken)EffectToken).Tbd13 = (int)ND13.Value;

			((LensFlareConfigToken)EffectToken).Tbi00 = (int)NI00.Value;
			((LensFlareConfigToken)EffectToken).Tbi01 = (int)NI01.Value;
			((LensFlareConfigToken)EffectToken).Tbi02 = (int)NI02.Value;
			((LensFlareConfigToken)EffectToken).Tbi03 = (int)NI03.Value;
			((LensFlareConfigToken)EffectToken).Tbi04 = (int)NI04.Value;
			((LensFlareConfigToken)EffectToken).Tbi05 = (int)NI05.Value;
			((LensFlareConfigToken)EffectToken).Tbi06 = (int)NI06.Value;
			((LensFlareConfigToken)EffectToken).Tbi07 = (int)NI07.Value;
			((LensFlareConfigToken)EffectToken).Tbi08 = (int)NI08.Value;
			((LensFlareConfigToken)EffectToken).Tbi09 = (int)NI09.Value;
			((LensFlareConfigToken)EffectToken).Tbi10 = (int)NI10.Value;
			((LensFlareConfigToken)EffectToken).Tbi11 = (int)NI11.Value;
			((LensFlareConfigToken)EffectToken).Tbi12 = (int)NI12.Value;
			((LensFlareConfigToken)EffectToken).Tbi13 = (int)NI13.Value;

			((LensFlareConfigToken)EffectToken).Tbe00 = (int)NE00.Value;
			((LensFlareConfigToken)EffectToken).Tbe01 = (int)NE01.Value;
			((LensFlareConfigToken)EffectToken).Tbe02 = (int)NE02.Value;
			((LensFlareConfigToken)EffectToken).Tbe03 = (int)NE03.Value;
			((LensFlareConfigToken)EffectToken).Tbe04 = (int)NE04.Value;
			((LensFlareConfigToken)EffectToken).Tbe05 = (int)NE05.Value;
			((LensFlareConfigToken)EffectToken).Tbe06 = (int)NE06.Value;
			((LensFlareConfigToken)EffectToken).Tbe07 = (int)NE07.Value;
			((LensFlareConfigToken)EffectToken).Tbe08 = (int)NE08.Value;
			((LensFlareConfigToken)EffectToken).Tbe09 = (int)NE09.Value;
			((LensFlareConfigToken)EffectToken).Tbe10 = (int)NE10.Value;
			((LensFlareConfigToken)EffectToken).Tbe11 = (int)NE11.Value;
			((LensFlareConfigToken)EffectToken).Tbe12 = (int)NE12.Value;
			((LensFlareConfigToken)EffectToken).Tbe13 = (int)NE13.Value;

			((LensFlareConfigToken)EffectToken).Tbr00 = (int)NR00.Value;
			((LensFlareConfigToken)EffectToken).Tbr01 = (int)NR01.Value;
			((LensFlareConfigToken)EffectToken).Tbr02 = (int)NR02.Value;
			((LensFlareConfigToken)EffectToken).Tbr03 = (int)NR03.Value;
			((LensFlareConfigToken)EffectToken).Tbr04 = (int)NR04.Value;
			((LensFlareConfigToken)EffectToken).Tbr05 = (int)NR05.Value;
			((LensFlareConfigToken)EffectToken).Tbr06 = (int)NR06.Value;
			((LensFlareConfigToken)EffectToken).Tbr07 = (int)NR07.Value;
			((LensFlareConfigToken)EffectToken).Tbr08 = (int)NR08.Value;
			((LensFlareConfigToken)EffectToken).Tbr09 = (int)NR09.Value;
			((LensFlareConfigToken)EffectToken).Tbr10 = (int)NR10.Value;
			((LensFlareConfigToken)EffectToken).Tbr11 = (int)NR11.Value;
			((LensFlareConfigToken)EffectToken).Tbr12 = (int)NR12.Value;
			((LensFlareConfigToken)EffectToken).Tbr13 = (int)NR13.Value;

			((LensFlareConfigToken)EffectToken).Tba00 = (int)NA00.Value;
			((LensFlareConfigToken)EffectToken).Tba01 = (int)NA01.Value;
			((LensFlareConfigToken)EffectToken).Tba02 = (int)NA02.Value;
			((LensFlareConfigToken)EffectToken).Tba03 = (int)NA03.Value;
			((LensFlareConfigToken)EffectToken).Tba04 = (int)NA04.Value;
			((LensFlareConfigToken)EffectToken).Tba05 = (int)NA05.Value;
			((LensFlareConfigToken)EffectToken).Tba06 = (int)NA06.Value;
			((LensFlareConfigToken)EffectToken).Tba07 = (int)NA07.Value;
			((LensFlareConfigToken)EffectToken).Tba08 = (int)NA08.Value;
			((LensFlareConfigToken)EffectToken).Tba09 = (int)NA09.Value;
			((LensFlareConfigToken)EffectToken).Tba10 = (int)NA10.Value;
			((LensFlareConfigToken)EffectToken).Tba11 = (int)NA11.Value;
			((LensFlareConfigToken)EffectToken).Tba12 = (int)NA12.Value;
			((LensFlareConfigToken)EffectToken).Tba13 = (int)NA13.Value;

			((LensFlareConfigToken)EffectToken).Tbc00 = (int)NC00.Value;
			((LensFlareConfigToken)EffectToken).Tbc01 = (int)NC01.Value;
			((LensFlareConfigToken)EffectToken).Tbc02 = (int)NC02.Value;
			((LensFlareConfigToken)EffectToken).Tbc03 = (int)NC03.Value;
			((LensFlareConfigToken)EffectToken).Tbc04 = (int)NC04.Value;
			((LensFlareConfigToken)EffectToken).Tbc05 = (int)NC05.Value;
			((LensFlareConfigToken)EffectToken).Tbc06 = (int)NC06.Value;
			((LensFlareConfigToken)EffectToken).Tbc07 = (int)NC07.Value;
			((LensFlareConfigToken)EffectToken).Tbc08 = (int)NC08.Value;
			((LensFlareConfigToken)EffectToken).Tbc09 = (int)NC09.Value;
			((LensFlareConfigToken)EffectToken).Tbc10 = (int)NC10.Value;
			((LensFlareConfigToken)EffectToken).Tbc11 = (int)NC11.Value;
			((LensFlareConfigToken)EffectToken).Tbc12 = (int)NC12.Value;
			((LensFlareConfigToken)EffectToken).Tbc13 = (int)NC13.Value;

			((LensFlareConfigToken)EffectToken).Tbg00 = (int)NG00.Value;
			((LensFlareConfigToken)EffectToken).Tbg01 = (int)NG01.Value;
			((LensFlareConfigToken)EffectToken).Tbg02 = (int)NG02.Value;
			((LensFlareConfigToken)EffectToken).Tbg03 = (int)NG03.Value;
			((LensFlareConfigToken)EffectToken).Tbg04 = (int)NG04.Value;
			((LensFlareConfigToken)EffectToken).Tbg05 = (int)NG05.Value;
			((LensFlareConfigToken)EffectToken).Tbg06 = (int)NG06.Value;
			((LensFlareConfigToken)EffectToken).Tbg07 = (int)NG07.Value;
			((LensFlareConfigToken)EffectToken).Tbg08 = (int)NG08.Value;
			((LensFlareConfigToken)EffectToken).Tbg09 = (int)NG09.Value;
			((LensFlareConfigToken)EffectToken).Tbg10 = (int)NG10.Value;
			((LensFlareConfigToken)EffectToken).Tbg11 = (int)NG11.Value;
			((LensFlareConfigToken)EffectToken).Tbg12 = (int)NG12.Value;
			((LensFlareConfigToken)EffectToken).Tbg13 = (int)NG13.Value;
		}

		/// <summary>
		/// Restores the controls from a saved or default token, using the same control-to-property
		/// pairs that InitTokenFromDialog uses. The only difference is the order: the first nine
		/// settings come first, then the eight banks are walked one index at a time instead of one
		/// letter at a time.
		/// </summary>
		protected override void InitDialogFromToken(EffectConfigToken effectToken)
		{
			// The parameter is cast once into a local, so a token of any other type fails here
			// with InvalidCastException before any control changes.
			LensFlareConfigToken token = (LensFlareConfigToken)effectToken;
			// Converting a float to decimal throws OverflowException when the distance is NaN,
			// infinity or beyond decimal's range. A token therefore needs a finite distance before
			// it can be loaded into the dialog.
			NDIST.Value = (decimal)token.Tdistance;
			// Every int fits in a decimal exactly, so this setting and all the integer values
			// below come back unchanged. For example, a radius of 40 stored by InitTokenFromDialog
			// returns here as 40.
			NRADI.Value = (decimal)token.Tradiusfx;
			NKINT.Value = (decimal)token.Tkintens;
			NRINT.Value = (decimal)token.Trintens;
			NKWDH.Value = (decimal)token.Tkwidth;
			NRWDH.Value = (decimal)token.Trwidth;
			NBLUR.Value = (decimal)token.Tbluramnt;

			// The two booleans go straight back to their check boxes. No conversion is involved,
			// so these two lines cannot throw because of the value.
			CbIRad.Checked = (bool)token.Tirpurc;
			CbColors.Checked = (bool)token.Tusecolor;

			// From here on, each block restores one index across all eight banks, F through G.
			// This block covers index 00, so NF00, ND00 and so on each get the token property with
			// the matching letter and number. Keeping the number in the control name equal to the
			// number in the property name is what keeps this order-swapped copy matched to
			// InitTokenFromDialog.
			NF00.Value = (decimal)token.Tbf00;
			ND00.Value = (decimal)token.Tbd00;
			NI00.Value = (decimal)token.Tbi00;
			NE00.Value = (decimal)token.Tbe00;
			NR00.Value = (decimal)token.Tbr00;
			NA00.Value = (decimal)token.Tba00;
			NC00.Value = (decimal)token.Tbc00;
			NG00.Value = (decimal)token.Tbg00;

			// Index 01 repeats the same eight-bank pattern as index 00. Each later block moves up
			// by one, ending at index 13.
			NF01.Value = (decimal)token.Tbf01;
			ND01.Value = (decimal)token.Tbd01;
			NI01.Value = (decimal)token.Tbi01;
			NE01.Value = (decimal)token.Tbe01;
			NR01.Value = (decimal)token.Tbr01;
			NA01.Value = (decimal)token.Tba01;
			NC01.Value = (decimal)token.Tbc01;
			NG01.Value = (decimal)token.Tbg01;

			NF02.Value = (decimal)token.Tbf02;
			ND02.Value = (decimal)token.Tbd02;
			NI02.Value = (decimal)token.Tbi02;
			NE02.Value = (decimal)token.Tbe02;
			NR02.Value = (decimal)token.Tbr02;
			NA02.Value = (decimal)token.Tba02;
			NC02.Value = (decimal)token.Tbc02;
			NG02.Value = (decimal)token.Tbg02;

			NF03.Value = (decimal)token.Tbf03;
			ND03.Value = (decimal)token.Tbd03;
			NI03.Value = (decimal)token.Tbi03;
			NE03.Value = (decimal)token.Tbe03;
			NR03.Value = (decimal)token.Tbr03;
			NA03.Value = (decimal)token.Tba03;
			NC03.Value = (decimal)token.Tbc03;
			NG03.Value = (decimal)token.Tbg03;

			NF04.Value = (decimal)token.Tbf04;
			ND04.Value = (decimal)token.Tbd04;
			NI04.Value = (decimal)token.Tbi04;
			NE04.Value = (decimal)token.Tbe04;
			NR04.Value = (decimal)token.Tbr04;
			NA04.Value = (decimal)token.Tba04;
			NC04.Value = (decimal)token.Tbc04;
			NG04.Value = (decimal)token.Tbg04;

			NF05.Value = (decimal)token.Tbf05;
			ND05.Value = (decimal)token.Tbd05;
			NI05.Value = (decimal)token.Tbi05;
			NE05.Value = (decimal)token.Tbe05;
			NR05.Value = (decimal)token.Tbr05;
			NA05.Value = (decimal)token.Tba05;
			NC05.Value = (decimal)token.Tbc05;
			NG05.Value = (decimal)token.Tbg05;

			NF06.Value = (decimal)token.Tbf06;
			ND06.Value = (decimal)token.Tbd06;
			NI06.Value = (decimal)token.Tbi06;
			NE06.Value = (decimal)token.Tbe06;
			NR06.Value = (decimal)token.Tbr06;
			NA06.Value = (decimal)token.Tba06;
			NC06.Value = (decimal)token.Tbc06;
			NG06.Value = (decimal)token.Tbg06;

			NF07.Value = (decimal)token.Tbf07;
			ND07.Value = (decimal)token.Tbd07;
			NI07.Value = (decimal)token.Tbi07;
			NE07.Value = (decimal)token.Tbe07;
			NR07.Value = (decimal)token.Tbr07;
			NA07.Value = (decimal)token.Tba07;
			NC07.Value = (decimal)token.Tbc07;
			NG07.Value = (decimal)token.Tbg07;

			NF08.Value = (decimal)token.Tbf08;
			ND08.Value = (decimal)token.Tbd08;
			NI08.Value = (decimal)token.Tbi08;
			NE08.Value = (decimal)token.Tbe08;
			NR08.Value = (decimal)token.Tbr08;
			NA08.Value = (decimal)token.Tba08;
			NC08.Value = (decimal)token.Tbc08;
			NG08.Value = (decimal)token.Tbg08;

			NF09.Value = (decimal)token.Tbf09;
			ND09.Value = (decimal)token.Tbd09;
			NI09.Value = (decimal)token.Tbi09;
			NE09.Value = (decimal)token.Tbe09;
			NR09.Value = (decimal)token.Tbr09;
			NA09.Value = (decimal)token.Tba09;
			NC09.Value = (decimal)token.Tbc09;
			NG09.Value = (decimal)token.Tbg09;

			NF10.Value = (decimal)token.Tbf10;
			ND10.Value = (decimal)token.Tbd10;
			NI10.Value = (decimal)token.Tbi10;
			NE10.Value = (decimal)token.Tbe10;
			NR10.Value = (decimal)token.Tbr10;
			NA10.Value = (decimal)token.Tba10;
			NC10.Value = (decimal)token.Tbc10;
			NG10.Value = (decimal)token.Tbg10;

			NF11.Value = (decimal)token.Tbf11;
			ND11.Value = (decimal)token.Tbd11;
			NI11.Value = (decimal)token.Tbi11;
			NE11.Value = (decimal)token.Tbe11;
			NR11.Value = (decimal)token.Tbr11;
			NA11.Value = (decimal)token.Tba11;
			NC11.Value = (decimal)token.Tbc11;
			NG11.Value = (decimal)token.Tbg11;

			NF12.Value = (decimal)token.Tbf12;
			ND12.Value = (decimal)token.Tbd12;
			NI12.Value = (decimal)token.Tbi12;
			NE12.Value = (decimal)token.Tbe12;
			NR12.Value = (decimal)token.Tbr12;
			NA12.Value = (decimal)token.Tba12;
			NC12.Value = (decimal)token.Tbc12;
			NG12.Value = (decimal)token.Tbg12;

			// The final block, index 13, is the highest index either method uses. The banks
			// therefore hold fourteen entries each: 00 through 13.
			NF13.Value = (decimal)token.Tbf13;
			ND13.Value = (decimal)token.Tbd13;
			NI13.Value = (decimal)token.Tbi13;
			NE13.Value = (decimal)token.Tbe13;
			NR13.Value = (decimal)token.Tbr13;
			NA13.Value = (decimal)token.Tba13;
			NC13.Value = (decimal)token.Tbc13;
			// After this assignment, all 121 token properties that InitTokenFromDialog writes have
			// been copied back into their controls.
			NG13.Value = (decimal)token.Tbg13;
		}

		/// <summary>
		/// Follows the standard Dispose(bool) pattern for a form. It releases the components
		/// container that belongs to this dialog, then hands off to the base class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// When disposing is false, the call comes from finalization, and other managed objects
			// may already be finalized. In that case only the base class runs. The container is
			// disposed only on an explicit Dispose and only if it was created.
			if (disposing && components != null)
			{
				components.Dispose();
				// Clearing the field means a second Dispose(true) skips the container instead of
				// disposing it again.
				components = null;
			}
			// The base call runs on every path and after the container is released. The dialog's
			// own resources are therefore freed even when components is null or disposing is
			// false.
			base.Dispose(disposing);
		}
	}
}
