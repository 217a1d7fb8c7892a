/*
 * Handles edits to the dialog's controls. Three lock buttons each flip a string kept in their Tag
 * between "o" and "f" and show a matching image. There are seven families of fourteen numeric
 * controls (NF, ND, NI, NE, NR, NA and NC, numbered 00 to 13) and four more NG controls. Each of
 * these pulls its Value back inside its own Minimum and Maximum and then calls TokenChange. Only
 * the NF handlers add a step in between: they pass the bounded value and the PF field with the
 * same number to SetIcon. No handler reads another control, and the lock handlers never call
 * TokenChange.
 */
using PaintDotNet.Effects;
using System;
using System.Windows.Forms;

namespace LensFlare
{
    public partial class LensFlareConfigDialog : EffectConfigDialog
    {
        #region Private Methods

        /// <summary>
        /// Flips the lock state of BtnLock11 on each click. The state lives only in the button's
        /// Tag as "o" or "f", and the Image is swapped at the same time so the two never disagree.
        /// Example: a Tag of "o" becomes "f" with the lockon image, and a second click returns it
        /// to "o" with lockoff.
        /// </summary>
        private void BtnLock11_Click(object sender, EventArgs e)
        {
            // Tag must already hold a value before the first click, because ToString is called on
            // it. The comparison is an exact, case-sensitive string match, so only the text "o"
            // takes this branch; "O" or " o" does not.
            if (BtnLock11.Tag.ToString() == "o")
            {
                // Tag and Image are set together in both branches, so code that later reads Tag
                // sees the same state the button shows.
                BtnLock11.Tag = "f";
                BtnLock11.Image = LensFlareResource.lockon;
            }
            else
            {
                // This branch catches "f" and every other Tag text. Any unexpected value is
                // therefore reset to "o" with the lockoff image instead of being kept.
                BtnLock11.Tag = "o";
                BtnLock11.Image = LensFlareResource.lockoff;
            }
        } // BtnLock11_Click

        /// <summary>
        /// Same two-state toggle as BtnLock11, but on BtnLock12's own Tag and Image. Clicking one
        /// lock never changes the other two.
        /// </summary>
        private void BtnLock12_Click(object sender, EventArgs e)
        {
            // A Tag written by other code must be exactly "o" or "f" for this test to read it the
            // way these handlers write it.
            if (BtnLock12.Tag.ToString() == "o")
            {
                // All three lock handlers pair "f" with lockon and "o" with lockoff.
                BtnLock12.Tag = "f";
                BtnLock12.Image = LensFlareResource.lockon;
            }
            else
            {
                BtnLock12.Tag = "o";
                BtnLock12.Image = LensFlareResource.lockoff;
            }
        } // BtnLock12_Click

        /// <summary>
        /// Third lock toggle, for BtnLock13. Like the other two, it changes only the button's own
        /// Tag and Image. Unlike every numeric handler below, it does not call TokenChange.
        /// </summary>
        private void BtnLock13_Click(object sender, EventArgs e)
        {
            if (BtnLock13.Tag.ToString() == "o")
            {
                BtnLock13.Tag = "f";
                BtnLock13.Image = LensFlareResource.lockon;
            }
            else
            {
                // After any click has run, Tag holds only "o" or "f", so from then on clicks
                // strictly alternate between the two states. Example: a starting Tag of "x" goes
                // to "o" on the first click and to "f" on the second.
                BtnLock13.Tag = "o";
                BtnLock13.Image = LensFlareResource.lockoff;
            }
        } // BtnLock13_Click

        /// <summary>
        /// Runs when NF00's value changes. It bounds the value, refreshes the PF00 icon from it,
        /// then calls TokenChange. Example with Minimum 0 and Maximum 10: a Value of 12 is set to
        /// 10, -3 is set to 0, and 7 is left alone, so SetIcon receives a value from 0 to 10.
        /// </summary>
        private void NF00_ValChg(object sender, EventArgs e)
        {
            // The else means at most one bound is applied per call. When Minimum is not above
            // Maximum, a value cannot be under one bound and over the other, so one test is
            // enough. If writing Value raises this handler again, that second pass finds the value
            // in range and only repeats SetIcon and TokenChange.
            if (NF00.Value < NF00.Minimum) NF00.Value = NF00.Minimum;
            else if (NF00.Value > NF00.Maximum) NF00.Value = NF00.Maximum;
            // SetIcon runs after the bounding step, so it never sees a value outside NF00's
            // limits. PF00 is passed by ref, which lets SetIcon assign a new object to the field
            // itself rather than only change the object it holds.
            SetIcon(ref PF00, NF00.Value);
            // TokenChange comes last, so whatever it reads from this control and from PF00 is
            // already bounded and updated.
            this.TokenChange();
        } // NF00_ValChg

        /// <summary>
        /// NF01 follows NF00 step for step, with PF01 as its icon. Each NF handler pairs its number
        /// with the PF field of the same number. A copied handler must change both names together,
        /// or it will update the wrong icon.
        /// </summary>
        private void NF01_ValChg(object sender, EventArgs e)
        {
            if (NF01.Value < NF01.Minimum) NF01.Value = NF01.Minimum;
            else if (NF01.Value > NF01.Maximum) NF01.Value = NF01.Maximum;
            // The value handed on is NF01.Value read after the bound check. Under a Maximum of 10,
            // a Value of 12 therefore reaches SetIcon as 10.
            SetIcon(ref PF01, NF01.Value);
            this.TokenChange();
        } // NF01_ValChg

        /// <summary>
        /// NF02 is bounded against its own limits, which may differ from NF00's. Each control's
        /// Minimum and Maximum are read fresh on every call.
        /// </summary>
        private void NF02_ValChg(object sender, EventArgs e)
        {
            if (NF02.Value < NF02.Minimum) NF02.Value = NF02.Minimum;
            else if (NF02.Value > NF02.Maximum) NF02.Value = NF02.Maximum;
            SetIcon(ref PF02, NF02.Value);
            this.TokenChange();
        } // NF02_ValChg

        /// <summary>
        /// NF03: a Value equal to Minimum or Maximum passes both tests untouched, because the
        /// checks use strict less-than and greater-than.
        /// </summary>
        private void NF03_ValChg(object sender, EventArgs e)
        {
            if (NF03.Value < NF03.Minimum) NF03.Value = NF03.Minimum;
            else if (NF03.Value > NF03.Maximum) NF03.Value = NF03.Maximum;
            SetIcon(ref PF03, NF03.Value);
            this.TokenChange();
        } // NF03_ValChg

        /// <summary>
        /// NF04: the bounds are read at call time. Changing NF04's Minimum or Maximum elsewhere
        /// therefore has no effect here until the next value change runs this handler.
        /// </summary>
        private void NF04_ValChg(object sender, EventArgs e)
        {
            if (NF04.Value < NF04.Minimum) NF04.Value = NF04.Minimum;
            else if (NF04.Value > NF04.Maximum) NF04.Value = NF04.Maximum;
            SetIcon(ref PF04, NF04.Value);
            this.TokenChange();
        } // NF04_ValChg

        /// <summary>
        /// NF05 passes its Value to SetIcon without any conversion or scaling, so SetIcon gets
        /// exactly the bounded Value.
        /// </summary>
        private void NF05_ValChg(object sender, EventArgs e)
        {
            if (NF05.Value < NF05.Minimum) NF05.Value = NF05.Minimum;
            else if (NF05.Value > NF05.Maximum) NF05.Value = NF05.Maximum;
            SetIcon(ref PF05, NF05.Value);
            this.TokenChange();
        } // NF05_ValChg

        /// <summary>
        /// NF06 updates PF06 before TokenChange. If SetIcon throws, TokenChange does not run for
        /// this change.
        /// </summary>
        private void NF06_ValChg(object sender, EventArgs e)
        {
            if (NF06.Value < NF06.Minimum) NF06.Value = NF06.Minimum;
            else if (NF06.Value > NF06.Maximum) NF06.Value = NF06.Maximum;
            SetIcon(ref PF06, NF06.Value);
            this.TokenChange();
        } // NF06_ValChg

        /// <summary>
        /// NF07 ignores the sender and e arguments and names NF07 directly. The handler acts on
        /// NF07 even if it is wired to another control's event.
        /// </summary>
        private void NF07_ValChg(object sender, EventArgs e)
        {
            if (NF07.Value < NF07.Minimum) NF07.Value = NF07.Minimum;
            else if (NF07.Value > NF07.Maximum) NF07.Value = NF07.Maximum;
            SetIcon(ref PF07, NF07.Value);
            this.TokenChange();
        } // NF07_ValChg

        /// <summary>
        /// NF08 with PF08: the value read for SetIcon is NF08.Value after any correction, not a
        /// copy taken before the bound check.
        /// </summary>
        private void NF08_ValChg(object sender, EventArgs e)
        {
            if (NF08.Value < NF08.Minimum) NF08.Value = NF08.Minimum;
            else if (NF08.Value > NF08.Maximum) NF08.Value = NF08.Maximum;
            SetIcon(ref PF08, NF08.Value);
            this.TokenChange();
        } // NF08_ValChg

        /// <summary>
        /// NF09 keeps the same three steps in the same order: bound, icon, TokenChange. Swapping
        /// the first two would let SetIcon see a value that is about to be corrected.
        /// </summary>
        private void NF09_ValChg(object sender, EventArgs e)
        {
            if (NF09.Value < NF09.Minimum) NF09.Value = NF09.Minimum;
            else if (NF09.Value > NF09.Maximum) NF09.Value = NF09.Maximum;
            SetIcon(ref PF09, NF09.Value);
            this.TokenChange();
        } // NF09_ValChg

        /// <summary>
        /// NF10: a ref argument must be an assignable variable such as a field, not a property.
        /// That is why PF10 is passed directly.
        /// </summary>
        private void NF10_ValChg(object sender, EventArgs e)
        {
            if (NF10.Value < NF10.Minimum) NF10.Value = NF10.Minimum;
            else if (NF10.Value > NF10.Maximum) NF10.Value = NF10.Maximum;
            SetIcon(ref PF10, NF10.Value);
            this.TokenChange();
        } // NF10_ValChg

        /// <summary>
        /// NF11 and PF11 follow the same pairing. Every NF handler from 00 to 13 calls SetIcon
        /// exactly once per run.
        /// </summary>
        private void NF11_ValChg(object sender, EventArgs e)
        {
            if (NF11.Value < NF11.Minimum) NF11.Value = NF11.Minimum;
            else if (NF11.Value > NF11.Maximum) NF11.Value = NF11.Maximum;
            SetIcon(ref PF11, NF11.Value);
            this.TokenChange();
        } // NF11_ValChg

        /// <summary>
        /// NF12 with PF12. Example with Minimum 1 and Maximum 5: a Value of 0 becomes 1 before
        /// SetIcon sees it, and 9 becomes 5.
        /// </summary>
        private void NF12_ValChg(object sender, EventArgs e)
        {
            if (NF12.Value < NF12.Minimum) NF12.Value = NF12.Minimum;
            else if (NF12.Value > NF12.Maximum) NF12.Value = NF12.Maximum;
            SetIcon(ref PF12, NF12.Value);
            this.TokenChange();
        } // NF12_ValChg

        /// <summary>
        /// NF13 is the last of the fourteen NF handlers and the last one that touches an icon.
        /// Every handler after it only bounds its value and calls TokenChange.
        /// </summary>
        private void NF13_ValChg(object sender, EventArgs e)
        {
            if (NF13.Value < NF13.Minimum) NF13.Value = NF13.Minimum;
            else if (NF13.Value > NF13.Maximum) NF13.Value = NF13.Maximum;
            SetIcon(ref PF13, NF13.Value);
            this.TokenChange();
        } // NF13_ValChg

        /// <summary>
        /// ND00 uses the same bounding as the NF handlers but has no icon to update, so the value
        /// goes straight on to TokenChange. With Minimum 0 and Maximum 100, a Value of 150 is set
        /// to 100 first.
        /// </summary>
        private void ND00_ValChg(object sender, EventArgs e)
        {
            // If both tests could hold, the first one wins. That only happens when Minimum is
            // above Maximum, and then Value is set to Minimum.
            if (ND00.Value < ND00.Minimum) ND00.Value = ND00.Minimum;
            else if (ND00.Value > ND00.Maximum) ND00.Value = ND00.Maximum;
            // TokenChange is called even when the bound check changed nothing, so every change of
            // ND00 reaches it.
            this.TokenChange();
        } // ND00_ValChg

        /// <summary>
        /// ND01 works only on ND01. No ND handler reads a sibling ND control, so their values are
        /// bounded independently of one another.
        /// </summary>
        private void ND01_ValChg(object sender, EventArgs e)
        {
            if (ND01.Value < ND01.Minimum) ND01.Value = ND01.Minimum;
            else if (ND01.Value > ND01.Maximum) ND01.Value = ND01.Maximum;
            this.TokenChange();
        } // ND01_ValChg

        private void ND02_ValChg(object sender, EventArgs e)
        {
            if (ND02.Value < ND02.Minimum) ND02.Value = ND02.Minimum;
            else if (ND02.Value > ND02.Maximum) ND02.Value = ND02.Maximum;
            this.TokenChange();
        } // ND02_ValChg

        private void ND03_ValChg(object sender, EventArgs e)
        {
            if (ND03.Value < ND03.Minimum) ND03.Value = ND03.Minimum;
            else if (ND03.Value > ND03.Maximum) ND03.Value = ND03.Maximum;
            this.TokenChange();
        } // ND03_ValChg

        private void ND04_ValChg(object sender, EventArgs e)
        {
            if (ND04.Value < ND04.Minimum) ND04.Value = ND04.Minimum;
            else if (ND04.Value > ND04.Maximum) ND04.Value = ND04.Maximum;
            this.TokenChange();
        } // ND04_ValChg

        /// <summary>
        /// ND05: a value already inside its limits passes through untouched. The handler then
        /// reduces to a single TokenChange call.
        /// </summary>
        private void ND05_ValChg(object sender, EventArgs e)
        {
            if (ND05.Value < ND05.Minimum) ND05.Value = ND05.Minimum;
            else if (ND05.Value > ND05.Maximum) ND05.Value = ND05.Maximum;
            this.TokenChange();
        } // ND05_ValChg

        private void ND06_ValChg(object sender, EventArgs e)
        {
            if (ND06.Value < ND06.Minimum) ND06.Value = ND06.Minimum;
            else if (ND06.Value > ND06.Maximum) ND06.Value = ND06.Maximum;
            this.TokenChange();
        } // ND06_ValChg

        private void ND07_ValChg(object sender, EventArgs e)
        {
            if (ND07.Value < ND07.Minimum) ND07.Value = ND07.Minimum;
            else if (ND07.Value > ND07.Maximum) ND07.Value = ND07.Maximum;
            this.TokenChange();
        } // ND07_ValChg

        private void ND08_ValChg(object sender, EventArgs e)
        {
            if (ND08.Value < ND08.Minimum) ND08.Value = ND08.Minimum;
            else if (ND08.Value > ND08.Maximum) ND08.Value = ND08.Maximum;
            this.TokenChange();
        } // ND08_ValChg

        /// <summary>
        /// ND09: when the bound check writes Value, the control ends at exactly Minimum or Maximum,
        /// never at a value in between.
        /// </summary>
        private void ND09_ValChg(object sender, EventArgs e)
        {
            if (ND09.Value < ND09.Minimum) ND09.Value = ND09.Minimum;
            else if (ND09.Value > ND09.Maximum) ND09.Value = ND09.Maximum;
            this.TokenChange();
        } // ND09_ValChg

        private void ND10_ValChg(object sender, EventArgs e)
        {
            if (ND10.Value < ND10.Minimum) ND10.Value = ND10.Minimum;
            else if (ND10.Value > ND10.Maximum) ND10.Value = ND10.Maximum;
            this.TokenChange();
        } // ND10_ValChg

        private void ND11_ValChg(object sender, EventArgs e)
        {
            if (ND11.Value < ND11.Minimum) ND11.Value = ND11.Minimum;
            else if (ND11.Value > ND11.Maximum) ND11.Value = ND11.Maximum;
            this.TokenChange();
        } // ND11_ValChg

        private void ND12_ValChg(object sender, EventArgs e)
        {
            if (ND12.Value < ND12.Minimum) ND12.Value = ND12.Minimum;
            else if (ND12.Value > ND12.Maximum) ND12.Value = ND12.Maximum;
            this.TokenChange();
        } // ND12_ValChg

        /// <summary>
        /// ND13 closes the ND family of fourteen. The NI family that follows uses the same two
        /// steps.
        /// </summary>
        private void ND13_ValChg(object sender, EventArgs e)
        {
            if (ND13.Value < ND13.Minimum) ND13.Value = ND13.Minimum;
            else if (ND13.Value > ND13.Maximum) ND13.Value = ND13.Maximum;
            this.TokenChange();
        } // ND13_ValChg

        /// <summary>
        /// NI00 bounds its Value to its own range, then calls TokenChange. With Minimum -10 and
        /// Maximum 10, a Value of -12 becomes -10 and 4 stays 4.
        /// </summary>
        private void NI00_ValChg(object sender, EventArgs e)
        {
            if (NI00.Value < NI00.Minimum) NI00.Value = NI00.Minimum;
            else if (NI00.Value > NI00.Maximum) NI00.Value = NI00.Maximum;
            this.TokenChange();
        } // NI00_ValChg

        private void NI01_ValChg(object sender, EventArgs e)
        {
            if (NI01.Value < NI01.Minimum) NI01.Value = NI01.Minimum;
            else if (NI01.Value > NI01.Maximum) NI01.Value = NI01.Maximum;
            this.TokenChange();
        } // NI01_ValChg

        private void NI02_ValChg(object sender, EventArgs e)
        {
            if (NI02.Value < NI02.Minimum) NI02.Value = NI02.Minimum;
            else if (NI02.Value > NI02.Maximum) NI02.Value = NI02.Maximum;
            this.TokenChange();
        } // NI02_ValChg

        private void NI03_ValChg(object sender, EventArgs e)
        {
            if (NI03.Value < NI03.Minimum) NI03.Value = NI03.Minimum;
            else if (NI03.Value > NI03.Maximum) NI03.Value = NI03.Maximum;
            this.TokenChange();
        } // NI03_ValChg

        /// <summary>
        /// NI04: the bound is written back into the control itself. TokenChange and any later
        /// reader see the corrected value, not the out-of-range one.
        /// </summary>
        private void NI04_ValChg(object sender, EventArgs e)
        {
            if (NI04.Value < NI04.Minimum) NI04.Value = NI04.Minimum;
            else if (NI04.Value > NI04.Maximum) NI04.Value = NI04.Maximum;
            this.TokenChange();
        } // NI04_ValChg

        private void NI05_ValChg(object sender, EventArgs e)
        {
            if (NI05.Value < NI05.Minimum) NI05.Value = NI05.Minimum;
            else if (NI05.Value > NI05.Maximum) NI05.Value = NI05.Maximum;
            this.TokenChange();
        } // NI05_ValChg

        private void NI06_ValChg(object sender, EventArgs e)
        {
            if (NI06.Value < NI06.Minimum) NI06.Value = NI06.Minimum;
            else if (NI06.Value > NI06.Maximum) NI06.Value = NI06.Maximum;
            this.TokenChange();
        } // NI06_ValChg

        private void NI07_ValChg(object sender, EventArgs e)
        {
            if (NI07.Value < NI07.Minimum) NI07.Value = NI07.Minimum;
            else if (NI07.Value > NI07.Maximum) NI07.Value = NI07.Maximum;
            this.TokenChange();
        } // NI07_ValChg

        /// <summary>
        /// NI08: for a valid range the order of the two tests does not matter, since a value can
        /// break at most one of them.
        /// </summary>
        private void NI08_ValChg(object sender, EventArgs e)
        {
            if (NI08.Value < NI08.Minimum) NI08.Value = NI08.Minimum;
            else if (NI08.Value > NI08.Maximum) NI08.Value = NI08.Maximum;
            this.TokenChange();
        } // NI08_ValChg

        private void NI09_ValChg(object sender, EventArgs e)
        {
            if (NI09.Value < NI09.Minimum) NI09.Value = NI09.Minimum;
            else if (NI09.Value > NI09.Maximum) NI09.Value = NI09.Maximum;
            this.TokenChange();
        } // NI09_ValChg

        private void NI10_ValChg(object sender, EventArgs e)
        {
            if (NI10.Value < NI10.Minimum) NI10.Value = NI10.Minimum;
            else if (NI10.Value > NI10.Maximum) NI10.Value = NI10.Maximum;
            this.TokenChange();
        } // NI10_ValChg

        private void NI11_ValChg(object sender, EventArgs e)
        {
            if (NI11.Value < NI11.Minimum) NI11.Value = NI11.Minimum;
            else if (NI11.Value > NI11.Maximum) NI11.Value = NI11.Maximum;
            this.TokenChange();
        } // NI11_ValChg

        private void NI12_ValChg(object sender, EventArgs e)
        {
            if (NI12.Value < NI12.Minimum) NI12.Value = NI12.Minimum;
            else if (NI12.Value > NI12.Maximum) NI12.Value = NI12.Maximum;
            this.TokenChange();
        } // NI12_ValChg

        /// <summary>
        /// NI13 ends the NI family of fourteen. Its limits, like every control's, are its own and
        /// are not shared with NI00 to NI12.
        /// </summary>
        private void NI13_ValChg(object sender, EventArgs e)
        {
            if (NI13.Value < NI13.Minimum) NI13.Value = NI13.Minimum;
            else if (NI13.Value > NI13.Maximum) NI13.Value = NI13.Maximum;
            this.TokenChange();
        } // NI13_ValChg

        /// <summary>
        /// NE00 applies the same bound-then-TokenChange pair as the ND and NI handlers, using
        /// NE00's own limits.
        /// </summary>
        private void NE00_ValChg(object sender, EventArgs e)
        {
            if (NE00.Value < NE00.Minimum) NE00.Value = NE00.Minimum;
            else if (NE00.Value > NE00.Maximum) NE00.Value = NE00.Maximum;
            this.TokenChange();
        } // NE00_ValChg

        private void NE01_ValChg(object sender, EventArgs e)
        {
            if (NE01.Value < NE01.Minimum) NE01.Value = NE01.Minimum;
            else if (NE01.Value > NE01.Maximum) NE01.Value = NE01.Maximum;
            this.TokenChange();
        } // NE01_ValChg

        private void NE02_ValChg(object sender, EventArgs e)
        {
            if (NE02.Value < NE02.Minimum) NE02.Value = NE02.Minimum;
            else if (NE02.Value > NE02.Maximum) NE02.Value = NE02.Maximum;
            this.TokenChange();
        } // NE02_ValChg

        private void NE03_ValChg(object sender, EventArgs e)
        {
            if (NE03.Value < NE03.Minimum) NE03.Value = NE03.Minimum;
            else if (NE03.Value > NE03.Maximum) NE03.Value = NE03.Maximum;
            this.TokenChange();
        } // NE03_ValChg

        private void NE04_ValChg(object sender, EventArgs e)
        {
            if (NE04.Value < NE04.Minimum) NE04.Value = NE04.Minimum;
            else if (NE04.Value > NE04.Maximum) NE04.Value = NE04.Maximum;
            this.TokenChange();
        } // NE04_ValChg

        private void NE05_ValChg(object sender, EventArgs e)
        {
            if (NE05.Value < NE05.Minimum) NE05.Value = NE05.Minimum;
            else if (NE05.Value > NE05.Maximum) NE05.Value = NE05.Maximum;
            this.TokenChange();
        } // NE05_ValChg

        /// <summary>
        /// NE06: with Minimum 0 and Maximum 360, a Value of 365 is set to 360, not wrapped around
        /// to 5. Out-of-range values are clipped, never taken modulo the range.
        /// </summary>
        private void NE06_ValChg(object sender, EventArgs e)
        {
            if (NE06.Value < NE06.Minimum) NE06.Value = NE06.Minimum;
            else if (NE06.Value > NE06.Maximum) NE06.Value = NE06.Maximum;
            this.TokenChange();
        } // NE06_ValChg

        private void NE07_ValChg(object sender, EventArgs e)
        {
            if (NE07.Value < NE07.Minimum) NE07.Value = NE07.Minimum;
            else if (NE07.Value > NE07.Maximum) NE07.Value = NE07.Maximum;
            this.TokenChange();
        } // NE07_ValChg

        private void NE08_ValChg(object sender, EventArgs e)
        {
            if (NE08.Value < NE08.Minimum) NE08.Value = NE08.Minimum;
            else if (NE08.Value > NE08.Maximum) NE08.Value = NE08.Maximum;
            this.TokenChange();
        } // NE08_ValChg

        private void NE09_ValChg(object sender, EventArgs e)
        {
            if (NE09.Value < NE09.Minimum) NE09.Value = NE09.Minimum;
            else if (NE09.Value > NE09.Maximum) NE09.Value = NE09.Maximum;
            this.TokenChange();
        } // NE09_ValChg

        private void NE10_ValChg(object sender, EventArgs e)
        {
            if (NE10.Value < NE10.Minimum) NE10.Value = NE10.Minimum;
            else if (NE10.Value > NE10.Maximum) NE10.Value = NE10.Maximum;
            this.TokenChange();
        } // NE10_ValChg

        private void NE11_ValChg(object sender, EventArgs e)
        {
            if (NE11.Value < NE11.Minimum) NE11.Value = NE11.Minimum;
            else if (NE11.Value > NE11.Maximum) NE11.Value = NE11.Maximum;
            this.TokenChange();
        } // NE11_ValChg

        private void NE12_ValChg(object sender, EventArgs e)
        {
            if (NE12.Value < NE12.Minimum) NE12.Value = NE12.Minimum;
            else if (NE12.Value > NE12.Maximum) NE12.Value = NE12.Maximum;
            this.TokenChange();
        } // NE12_ValChg

        /// <summary>
        /// NE13 closes the NE family. Like its siblings, it leaves all follow-up work to
        /// TokenChange.
        /// </summary>
        private void NE13_ValChg(object sender, EventArgs e)
        {
            if (NE13.Value < NE13.Minimum) NE13.Value = NE13.Minimum;
            else if (NE13.Value > NE13.Maximum) NE13.Value = NE13.Maximum;
            this.TokenChange();
        } // NE13_ValChg

        /// <summary>
        /// NR00 clamps to its own Minimum and Maximum, then calls TokenChange. The sender argument
        /// is not used.
        /// </summary>
        private void NR00_ValChg(object sender, EventArgs e)
        {
            if (NR00.Value < NR00.Minimum) NR00.Value = NR00.Minimum;
            else if (NR00.Value > NR00.Maximum) NR00.Value = NR00.Maximum;
            this.TokenChange();
        } // NR00_ValChg

        private void NR01_ValChg(object sender, EventArgs e)
        {
            if (NR01.Value < NR01.Minimum) NR01.Value = NR01.Minimum;
            else if (NR01.Value > NR01.Maximum) NR01.Value = NR01.Maximum;
            this.TokenChange();
        } // NR01_ValChg

        private void NR02_ValChg(object sender, EventArgs e)
        {
            if (NR02.Value < NR02.Minimum) NR02.Value = NR02.Minimum;
            else if (NR02.Value > NR02.Maximum) NR02.Value = NR02.Maximum;
            this.TokenChange();
        } // NR02_ValChg

        private void NR03_ValChg(object sender, EventArgs e)
        {
            if (NR03.Value < NR03.Minimum) NR03.Value = NR03.Minimum;
            else if (NR03.Value > NR03.Maximum) NR03.Value = NR03.Maximum;
            this.TokenChange();
        } // NR03_ValChg

        private void NR04_ValChg(object sender, EventArgs e)
        {
            if (NR04.Value < NR04.Minimum) NR04.Value = NR04.Minimum;
            else if (NR04.Value > NR04.Maximum) NR04.Value = NR04.Maximum;
            this.TokenChange();
        } // NR04_ValChg

        private void NR05_ValChg(object sender, EventArgs e)
        {
            if (NR05.Value < NR05.Minimum) NR05.Value = NR05.Minimum;
            else if (NR05.Value > NR05.Maximum) NR05.Value = NR05.Maximum;
            this.TokenChange();
        } // NR05_ValChg

        private void NR06_ValChg(object sender, EventArgs e)
        {
            if (NR06.Value < NR06.Minimum) NR06.Value = NR06.Minimum;
            else if (NR06.Value > NR06.Maximum) NR06.Value = NR06.Maximum;
            this.TokenChange();
        } // NR06_ValChg

        /// <summary>
        /// NR07: the clamp keeps values at the boundary rather than rejecting them. A Value of 2.5
        /// under a Maximum of 2 becomes 2.
        /// </summary>
        private void NR07_ValChg(object sender, EventArgs e)
        {
            if (NR07.Value < NR07.Minimum) NR07.Value = NR07.Minimum;
            else if (NR07.Value > NR07.Maximum) NR07.Value = NR07.Maximum;
            this.TokenChange();
        } // NR07_ValChg

        private void NR08_ValChg(object sender, EventArgs e)
        {
            if (NR08.Value < NR08.Minimum) NR08.Value = NR08.Minimum;
            else if (NR08.Value > NR08.Maximum) NR08.Value = NR08.Maximum;
            this.TokenChange();
        } // NR08_ValChg

        private void NR09_ValChg(object sender, EventArgs e)
        {
            if (NR09.Value < NR09.Minimum) NR09.Value = NR09.Minimum;
            else if (NR09.Value > NR09.Maximum) NR09.Value = NR09.Maximum;
            this.TokenChange();
        } // NR09_ValChg

        private void NR10_ValChg(object sender, EventArgs e)
        {
            if (NR10.Value < NR10.Minimum) NR10.Value = NR10.Minimum;
            else if (NR10.Value > NR10.Maximum) NR10.Value = NR10.Maximum;
            this.TokenChange();
        } // NR10_ValChg

        private void NR11_ValChg(object sender, EventArgs e)
        {
            if (NR11.Value < NR11.Minimum) NR11.Value = NR11.Minimum;
            else if (NR11.Value > NR11.Maximum) NR11.Value = NR11.Maximum;
            this.TokenChange();
        } // NR11_ValChg

        private void NR12_ValChg(object sender, EventArgs e)
        {
            if (NR12.Value < NR12.Minimum) NR12.Value = NR12.Minimum;
            else if (NR12.Value > NR12.Maximum) NR12.Value = NR12.Maximum;
            this.TokenChange();
        } // NR12_ValChg

        /// <summary>
        /// NR13 is the last NR handler. Fourteen NR controls, 00 to 13, each have their own copy of
        /// this logic.
        /// </summary>
        private void NR13_ValChg(object sender, EventArgs e)
        {
            if (NR13.Value < NR13.Minimum) NR13.Value = NR13.Minimum;
            else if (NR13.Value > NR13.Maximum) NR13.Value = NR13.Maximum;
            this.TokenChange();
        } // NR13_ValChg

        /// <summary>
        /// NA00 clamps its Value into range and then calls TokenChange. No icon or other control is
        /// touched.
        /// </summary>
        private void NA00_ValChg(object sender, EventArgs e)
        {
            if (NA00.Value < NA00.Minimum) NA00.Value = NA00.Minimum;
            else if (NA00.Value > NA00.Maximum) NA00.Value = NA00.Maximum;
            this.TokenChange();
        } // NA00_ValChg

        private void NA01_ValChg(object sender, EventArgs e)
        {
            if (NA01.Value < NA01.Minimum) NA01.Value = NA01.Minimum;
            else if (NA01.Value > NA01.Maximum) NA01.Value = NA01.Maximum;
            this.TokenChange();
        } // NA01_ValChg

        private void NA02_ValChg(object sender, EventArgs e)
        {
            if (NA02.Value < NA02.Minimum) NA02.Value = NA02.Minimum;
            else if (NA02.Value > NA02.Maximum) NA02.Value = NA02.Maximum;
            this.TokenChange();
        } // NA02_ValChg

        private void NA03_ValChg(object sender, EventArgs e)
        {
            if (NA03.Value < NA03.Minimum) NA03.Value = NA03.Minimum;
            else if (NA03.Value > NA03.Maximum) NA03.Value = NA03.Maximum;
            this.TokenChange();
        } // NA03_ValChg

        private void NA04_ValChg(object sender, EventArgs e)
        {
            if (NA04.Value < NA04.Minimum) NA04.Value = NA04.Minimum;
            else if (NA04.Value > NA04.Maximum) NA04.Value = NA04.Maximum;
            this.TokenChange();
        } // NA04_ValChg

        private void NA05_ValChg(object sender, EventArgs e)
        {
            if (NA05.Value < NA05.Minimum) NA05.Value = NA05.Minimum;
            else if (NA05.Value > NA05.Maximum) NA05.Value = NA05.Maximum;
            this.TokenChange();
        } // NA05_ValChg

        /// <summary>
        /// NA06: a value that is already at its Maximum stays there, because the greater-than test
        /// is strict.
        /// </summary>
        private void NA06_ValChg(object sender, EventArgs e)
        {
            if (NA06.Value < NA06.Minimum) NA06.Value = NA06.Minimum;
            else if (NA06.Value > NA06.Maximum) NA06.Value = NA06.Maximum;
            this.TokenChange();
        } // NA06_ValChg

        private void NA07_ValChg(object sender, EventArgs e)
        {
            if (NA07.Value < NA07.Minimum) NA07.Value = NA07.Minimum;
            else if (NA07.Value > NA07.Maximum) NA07.Value = NA07.Maximum;
            this.TokenChange();
        } // NA07_ValChg

        private void NA08_ValChg(object sender, EventArgs e)
        {
            if (NA08.Value < NA08.Minimum) NA08.Value = NA08.Minimum;
            else if (NA08.Value > NA08.Maximum) NA08.Value = NA08.Maximum;
            this.TokenChange();
        } // NA08_ValChg

        private void NA09_ValChg(object sender, EventArgs e)
        {
            if (NA09.Value < NA09.Minimum) NA09.Value = NA09.Minimum;
            else if (NA09.Value > NA09.Maximum) NA09.Value = NA09.Maximum;
            this.TokenChange();
        } // NA09_ValChg

        private void NA10_ValChg(object sender, EventArgs e)
        {
            if (NA10.Value < NA10.Minimum) NA10.Value = NA10.Minimum;
            else if (NA10.Value > NA10.Maximum) NA10.Value = NA10.Maximum;
            this.TokenChange();
        } // NA10_ValChg

        private void NA11_ValChg(object sender, EventArgs e)
        {
            if (NA11.Value < NA11.Minimum) NA11.Value = NA11.Minimum;
            else if (NA11.Value > NA11.Maximum) NA11.Value = NA11.Maximum;
            this.TokenChange();
        } // NA11_ValChg

        private void NA12_ValChg(object sender, EventArgs e)
        {
            if (NA12.Value < NA12.Minimum) NA12.Value = NA12.Minimum;
            else if (NA12.Value > NA12.Maximum) NA12.Value = NA12.Maximum;
            this.TokenChange();
        } // NA12_ValChg

        /// <summary>
        /// NA13 ends the NA family. A new NA control needs its own handler of this shape to be
        /// bounded and passed on.
        /// </summary>
        private void NA13_ValChg(object sender, EventArgs e)
        {
            if (NA13.Value < NA13.Minimum) NA13.Value = NA13.Minimum;
            else if (NA13.Value > NA13.Maximum) NA13.Value = NA13.Maximum;
            this.TokenChange();
        } // NA13_ValChg

        /// <summary>
        /// NC00 applies the same clamp-then-TokenChange sequence. With Minimum 0 and Maximum 255, a
        /// Value of 300 becomes 255.
        /// </summary>
        private void NC00_ValChg(object sender, EventArgs e)
        {
            if (NC00.Value < NC00.Minimum) NC00.Value = NC00.Minimum;
            else if (NC00.Value > NC00.Maximum) NC00.Value = NC00.Maximum;
            this.TokenChange();
        } // NC00_ValChg

        private void NC01_ValChg(object sender, EventArgs e)
        {
            if (NC01.Value < NC01.Minimum) NC01.Value = NC01.Minimum;
            else if (NC01.Value > NC01.Maximum) NC01.Value = NC01.Maximum;
            this.TokenChange();
        } // NC01_ValChg

        private void NC02_ValChg(object sender, EventArgs e)
        {
            if (NC02.Value < NC02.Minimum) NC02.Value = NC02.Minimum;
            else if (NC02.Value > NC02.Maximum) NC02.Value = NC02.Maximum;
            this.TokenChange();
        } // NC02_ValChg

        private void NC03_ValChg(object sender, EventArgs e)
        {
            if (NC03.Value < NC03.Minimum) NC03.Value = NC03.Minimum;
            else if (NC03.Value > NC03.Maximum) NC03.Value = NC03.Maximum;
            this.TokenChange();
        } // NC03_ValChg

        private void NC04_ValChg(object sender, EventArgs e)
        {
            if (NC04.Value < NC04.Minimum) NC04.Value = NC04.Minimum;
            else if (NC04.Value > NC04.Maximum) NC04.Value = NC04.Maximum;
            this.TokenChange();
        } // NC04_ValChg

        private void NC05_ValChg(object sender, EventArgs e)
        {
            if (NC05.Value < NC05.Minimum) NC05.Value = NC05.Minimum;
            else if (NC05.Value > NC05.Maximum) NC05.Value = NC05.Maximum;
            this.TokenChange();
        } // NC05_ValChg

        private void NC06_ValChg(object sender, EventArgs e)
        {
            if (NC06.Value < NC06.Minimum) NC06.Value = NC06.Minimum;
            else if (NC06.Value > NC06.Maximum) NC06.Value = NC06.Maximum;
            this.TokenChange();
        } // NC06_ValChg

        /// <summary>
        /// NC07: the clamp reads NC07.Minimum and NC07.Maximum on each call, so its limits can
        /// differ from those of the other NC controls.
        /// </summary>
        private void NC07_ValChg(object sender, EventArgs e)
        {
            if (NC07.Value < NC07.Minimum) NC07.Value = NC07.Minimum;
            else if (NC07.Value > NC07.Maximum) NC07.Value = NC07.Maximum;
            this.TokenChange();
        } // NC07_ValChg

        private void NC08_ValChg(object sender, EventArgs e)
        {
            if (NC08.Value < NC08.Minimum) NC08.Value = NC08.Minimum;
            else if (NC08.Value > NC08.Maximum) NC08.Value = NC08.Maximum;
            this.TokenChange();
        } // NC08_ValChg

        private void NC09_ValChg(object sender, EventArgs e)
        {
            if (NC09.Value < NC09.Minimum) NC09.Value = NC09.Minimum;
            else if (NC09.Value > NC09.Maximum) NC09.Value = NC09.Maximum;
            this.TokenChange();
        } // NC09_ValChg

        private void NC10_ValChg(object sender, EventArgs e)
        {
            if (NC10.Value < NC10.Minimum) NC10.Value = NC10.Minimum;
            else if (NC10.Value > NC10.Maximum) NC10.Value = NC10.Maximum;
            this.TokenChange();
        } // NC10_ValChg

        private void NC11_ValChg(object sender, EventArgs e)
        {
            if (NC11.Value < NC11.Minimum) NC11.Value = NC11.Minimum;
            else if (NC11.Value > NC11.Maximum) NC11.Value = NC11.Maximum;
            this.TokenChange();
        } // NC11_ValChg

        private void NC12_ValChg(object sender, EventArgs e)
        {
            if (NC12.Value < NC12.Minimum) NC12.Value = NC12.Minimum;
            else if (NC12.Value > NC12.Maximum) NC12.Value = NC12.Maximum;
            this.TokenChange();
        } // NC12_ValChg

        /// <summary>
        /// NC13 is the last of the fourteen NC handlers. After it comes the shorter NG family.
        /// </summary>
        private void NC13_ValChg(object sender, EventArgs e)
        {
            if (NC13.Value < NC13.Minimum) NC13.Value = NC13.Minimum;
            else if (NC13.Value > NC13.Maximum) NC13.Value = NC13.Maximum;
            this.TokenChange();
        } // NC13_ValChg

        /// <summary>
        /// NG00 opens the last family, which has four handlers, NG00 to NG03, instead of fourteen.
        /// Each still bounds its Value and then calls TokenChange.
        /// </summary>
        private void NG00_ValChg(object sender, EventArgs e)
        {
            if (NG00.Value < NG00.Minimum) NG00.Value = NG00.Minimum;
            else if (NG00.Value > NG00.Maximum) NG00.Value = NG00.Maximum;
            // TokenChange runs after the clamp, so whatever it reads from NG00 is already inside
            // NG00's limits.
            this.TokenChange();
        } // NG00_ValChg

        private void NG01_ValChg(object sender, EventArgs e)
        {
            if (NG01.Value < NG01.Minimum) NG01.Value = NG01.Minimum;
            else if (NG01.Value > NG01.Maximum) NG01.Value = NG01.Maximum;
            this.TokenChange();
        } // NG01_ValChg

        private void NG02_ValChg(object sender, EventArgs e)
        {
            if (NG02.Value < NG02.Minimum) NG02.Value = NG02.Minimum;
            else if (NG02.Value > NG02.Maximum) NG02.Value = NG02.Maximum;
            this.TokenChange();
        } // NG02_ValChg

        private void NG03_ValChg(object sender, EventArgs e)
        {
            if (NG03.Value < NG03.Minimum) NG03.Value = NG03.Minimum;
            else if (NG03.Value > NG03.Maximum) NG03.Value = NG03.Maximum;
            // This is the last call of the last handler. Like the rest, NG03 leaves all further
            // work to TokenChange once its value is bounded.
            this.TokenChange();
        } // NG03_ValChg
        #endregion
    } // LensFlareConfigDialog
} // LensFlare
