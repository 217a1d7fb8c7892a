/*
 * Handles the interactive side of the lens flare settings dialog. It clamps one column of numeric
 * boxes, copies master values into each row whose lock button is set, and converts the intensity
 * column between two scales. It also saves and loads the settings as XML. Changes that must reach
 * the effect go through TokenChange, which hands off to the base dialog's FinishTokenUpdate so the
 * token is rebuilt from the controls. Loading runs the other way: a LensFlareConfigToken is
 * deserialized and passed to InitDialogFromToken to refill the controls. Saving writes the token
 * the dialog holds at that moment, so the file reflects the last rebuild rather than a fresh read
 * of the controls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;


using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;



namespace LensFlare
{    
    public partial class LensFlareConfigDialog : EffectConfigDialog
    {
        #region REAL TIME FUNCTION
        #region Val Chg;  clamp out-of-range values
        /// <summary>
        /// Pulls an out-of-range NG04 value back to the nearest bound before telling the effect
        /// about the change. For example, with bounds 0 to 100, a value of 120 becomes 100 and -5
        /// becomes 0. The else-if means at most one bound is applied per call.
        /// </summary>
        private void NG04_ValChg(object sender, EventArgs e)
        {
            if (NG04.Value < NG04.Minimum) { NG04.Value = NG04.Minimum; }
            else if (NG04.Value > NG04.Maximum) { NG04.Value = NG04.Maximum; }
            TokenChange();
        }

        /// <summary>
        /// Same clamp-then-notify pattern as NG04_ValChg, applied to NG05 against its own Minimum
        /// and Maximum.
        /// </summary>
        private void NG05_ValChg(object sender, EventArgs e)
        {
            if (NG05.Value < NG05.Minimum) { NG05.Value = NG05.Minimum; }
            else if (NG05.Value > NG05.Maximum) { NG05.Value = NG05.Maximum; }
            TokenChange();
        }

        /// <summary>
        /// Same clamp-then-notify pattern, applied to NG06 against its own bounds.
        /// </summary>
        private void NG06_ValChg(object sender, EventArgs e)
        {
            if (NG06.Value < NG06.Minimum) { NG06.Value = NG06.Minimum; }
            else if (NG06.Value > NG06.Maximum) { NG06.Value = NG06.Maximum; }
            TokenChange();
        }

        /// <summary>
        /// Same clamp-then-notify pattern, applied to NG07 against its own bounds.
        /// </summary>
        private void NG07_ValChg(object sender, EventArgs e)
        {
            if (NG07.Value < NG07.Minimum) { NG07.Value = NG07.Minimum; }
            else if (NG07.Value > NG07.Maximum) { NG07.Value = NG07.Maximum; }
            TokenChange();
        }

        /// <summary>
        /// Same clamp-then-notify pattern, applied to NG08 against its own bounds.
        /// </summary>
        private void NG08_ValChg(object sender, EventArgs e)
        {
            if (NG08.Value < NG08.Minimum) { NG08.Value = NG08.Minimum; }
            else if (NG08.Value > NG08.Maximum) { NG08.Value = NG08.Maximum; }
            TokenChange();
        }

        /// <summary>
        /// Same clamp-then-notify pattern, applied to NG09 against its own bounds.
        /// </summary>
        private void NG09_ValChg(object sender, EventArgs e)
        {
            if (NG09.Value < NG09.Minimum) { NG09.Value = NG09.Minimum; }
            else if (NG09.Value > NG09.Maximum) { NG09.Value = NG09.Maximum; }
            TokenChange();
        }

        /// <summary>
        /// Same clamp-then-notify pattern, applied to NG10 against its own bounds.
        /// </summary>
        private void NG10_ValChg(object sender, EventArgs e)
        {
            if (NG10.Value < NG10.Minimum) { NG10.Value = NG10.Minimum; }
            else if (NG10.Value > NG10.Maximum) { NG10.Value = NG10.Maximum; }
            TokenChange();
        }

        /// <summary>
        /// Same clamp-then-notify pattern, applied to NG11 against its own bounds.
        /// </summary>
        private void NG11_ValChg(object sender, EventArgs e)
        {
            if (NG11.Value < NG11.Minimum) { NG11.Value = NG11.Minimum; }
            else if (NG11.Value > NG11.Maximum) { NG11.Value = NG11.Maximum; }
            TokenChange();
        }

        /// <summary>
        /// Same clamp-then-notify pattern, applied to NG12 against its own bounds.
        /// </summary>
        private void NG12_ValChg(object sender, EventArgs e)
        {
            if (NG12.Value < NG12.Minimum) { NG12.Value = NG12.Minimum; }
            else if (NG12.Value > NG12.Maximum) { NG12.Value = NG12.Maximum; }
            TokenChange();
        }

        /// <summary>
        /// Same clamp-then-notify pattern, applied to NG13 against its own bounds.
        /// </summary>
        private void NG13_ValChg(object sender, EventArgs e)
        {
            if (NG13.Value < NG13.Minimum) { NG13.Value = NG13.Minimum; }
            else if (NG13.Value > NG13.Maximum) { NG13.Value = NG13.Maximum; }
            TokenChange();
        }
        #endregion

        /// <summary>
        /// Single funnel through which control changes reach the effect. FinishTokenUpdate is the
        /// base EffectConfigDialog call that rebuilds the token from the dialog's controls and
        /// raises the token-changed notification. Routing every handler through here keeps one
        /// place to change if extra work is needed on each update.
        /// </summary>
        private void TokenChange()
        {
            FinishTokenUpdate();
        }

        /// <summary>
        /// Lets the user pick a saved settings file and loads it into the dialog. Controls are only
        /// touched after the whole file has deserialized without error.
        /// </summary>
        private void LoadTStripMenuItem_Click(object sender, EventArgs e)
        {
            if (OpenFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // FileMode.Open needs an existing file. A missing file raises
                    // FileNotFoundException, which is an IOException and so lands in the first
                    // handler below.
                    using (FileStream input = new FileStream(OpenFileDialog1.FileName, FileMode.Open, FileAccess.Read))
                    {
                        // The serializer is built for LensFlareConfigToken, so the XML root and
                        // element names must match that type's serializable members.
                        System.Xml.Serialization.XmlSerializer ser =
                            new System.Xml.Serialization.XmlSerializer(typeof(LensFlareConfigToken));
                        LensFlareConfigToken saveFileParameters = (LensFlareConfigToken)ser.Deserialize(input);
                        // InitDialogFromToken pushes the loaded values into the controls. Members
                        // absent from the XML keep whatever the token's parameterless constructor
                        // set, because XmlSerializer only assigns the elements it finds.
                        this.InitDialogFromToken((EffectConfigToken)saveFileParameters);
                    }
                }
                catch (System.IO.IOException ex)
                {
                    // Read failures such as a locked or missing file are shown to the user, and
                    // the dialog keeps its current values.
                    System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                catch (UnauthorizedAccessException ue)
                {
                    // Raised when the file can't be opened for reading because of permissions or
                    // because the path is a directory.
                    System.Windows.Forms.MessageBox.Show(this, ue.Message, this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                catch (InvalidOperationException ie)
                {
                    // Get the nested exception if it exists.
                    string exceptionMessage = ie.Message;
                    // XmlSerializer reports malformed or mismatched XML as an
                    // InvalidOperationException whose inner exception names the specific parse
                    // problem, so that message is shown in preference to the generic outer one.
                    if (ie.InnerException != null)
                        exceptionMessage = ie.InnerException.Message;
                    MessageBox.Show(this, exceptionMessage, this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Writes the dialog's current token to a user-chosen file as XML, in the same format
        /// LoadTStripMenuItem_Click reads back.
        /// </summary>
        private void SaveTStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SaveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // FileMode.Create makes a new file or truncates an existing one of the same
                    // name before writing.
                    using (FileStream output =
                        new FileStream(SaveFileDialog1.FileName, FileMode.Create, FileAccess.Write))
                    {
                        System.Xml.Serialization.XmlSerializer ser =
                          new System.Xml.Serialization.XmlSerializer(typeof(LensFlareConfigToken));
                        // The token must be a LensFlareConfigToken at this point, or the cast
                        // throws. Only IOException and UnauthorizedAccessException are caught
                        // around this call.
                        ser.Serialize(output, (LensFlareConfigToken)this.theEffectToken);
                    }

                }
                catch (System.IO.IOException ex)
                {
                    // Write failures such as a full disk or a locked file are reported to the user
                    // and the dialog stays open.
                    System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                catch (UnauthorizedAccessException ue)
                {
                    System.Windows.Forms.MessageBox.Show(this, ue.Message, this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }


        /// <summary>
        /// Opens the plug-in's forum help page through the shell, which hands the address to the
        /// default browser.
        /// </summary>
        private void LensFlareConfigDialog_HelpButtonClicked(object sender, EventArgs e)
        {
            Process.Start("http://forums.getpaint.net/index.php?showtopic=112248");
        }


        #region LOCK ALL CONTROLS

        /// <summary>
        /// Copies the master NALLF value into each NF row whose lock button's Tag is the string
        /// "o"; rows with any other Tag keep their values. Each row is tested on its own, so with
        /// only rows 02 and 05 locked, just NF02 and NF05 change. Every BtnLock Tag must be
        /// non-null because ToString is called on it. NALLF's value must also lie within each
        /// locked row's range, since NumericUpDown.Value rejects values outside Minimum to Maximum.
        /// </summary>
        private void NALLF_ValueChanged(object sender, EventArgs e)
        {   
            if (BtnLock00.Tag.ToString() == "o") { this.NF00.Value = this.NALLF.Value; }
            if (BtnLock01.Tag.ToString() == "o") { this.NF01.Value = this.NALLF.Value; }
            if (BtnLock02.Tag.ToString() == "o") { this.NF02.Value = this.NALLF.Value; }
            if (BtnLock03.Tag.ToString() == "o") { this.NF03.Value = this.NALLF.Value; }
            if (BtnLock04.Tag.ToString() == "o") { this.NF04.Value = this.NALLF.Value; }
            if (BtnLock05.Tag.ToString() == "o") { this.NF05.Value = this.NALLF.Value; }
            if (BtnLock06.Tag.ToString() == "o") { this.NF06.Value = this.NALLF.Value; }
            if (BtnLock07.Tag.ToString() == "o") { this.NF07.Value = this.NALLF.Value; }
            if (BtnLock08.Tag.ToString() == "o") { this.NF08.Value = this.NALLF.Value; }
            if (BtnLock09.Tag.ToString() == "o") { this.NF09.Value = this.NALLF.Value; }
            if (BtnLock10.Tag.ToString() == "o") { this.NF10.Value = this.NALLF.Value; }
            if (BtnLock11.Tag.ToString() == "o") { this.NF11.Value = this.NALLF.Value; }
            if (BtnLock12.Tag.ToString() == "o") { this.NF12.Value = this.NALLF.Value; }
            if (BtnLock13.Tag.ToString() == "o") { this.NF13.Value = this.NALLF.Value; }
        }

        /// <summary>
        /// Same lock-gated copy as NALLF_ValueChanged, from NALLD into the ND column.
        /// </summary>
        private void NALLD_ValueChanged(object sender, EventArgs e)
        {
            if (BtnLock00.Tag.ToString() == "o") { this.ND00.Value = this.NALLD.Value; }
            if (BtnLock01.Tag.ToString() == "o") { this.ND01.Value = this.NALLD.Value; }
            if (BtnLock02.Tag.ToString() == "o") { this.ND02.Value = this.NALLD.Value; }
            if (BtnLock03.Tag.ToString() == "o") { this.ND03.Value = this.NALLD.Value; }
            if (BtnLock04.Tag.ToString() == "o") { this.ND04.Value = this.NALLD.Value; }
            if (BtnLock05.Tag.ToString() == "o") { this.ND05.Value = this.NALLD.Value; }
            if (BtnLock06.Tag.ToString() == "o") { this.ND06.Value = this.NALLD.Value; }
            if (BtnLock07.Tag.ToString() == "o") { this.ND07.Value = this.NALLD.Value; }
            if (BtnLock08.Tag.ToString() == "o") { this.ND08.Value = this.NALLD.Value; }
            if (BtnLock09.Tag.ToString() == "o") { this.ND09.Value = this.NALLD.Value; }
            if (BtnLock10.Tag.ToString() == "o") { this.ND10.Value = this.NALLD.Value; }
            if (BtnLock11.Tag.ToString() == "o") { this.ND11.Value = this.NALLD.Value; }
            if (BtnLock12.Tag.ToString() == "o") { this.ND12.Value = this.NALLD.Value; }
            if (BtnLock13.Tag.ToString() == "o") { this.ND13.Value = this.NALLD.Value; }
        }

        /// <summary>
        /// Same lock-gated copy, from NALLI into the NI column.
        /// </summary>
        private void NALLI_ValueChanged(object sender, EventArgs e)
        {
            if (BtnLock00.Tag.ToString() == "o") { this.NI00.Value = this.NALLI.Value; }
            if (BtnLock01.Tag.ToString() == "o") { this.NI01.Value = this.NALLI.Value; }
            if (BtnLock02.Tag.ToString() == "o") { this.NI02.Value = this.NALLI.Value; }
            if (BtnLock03.Tag.ToString() == "o") { this.NI03.Value = this.NALLI.Value; }
            if (BtnLock04.Tag.ToString() == "o") { this.NI04.Value = this.NALLI.Value; }
            if (BtnLock05.Tag.ToString() == "o") { this.NI05.Value = this.NALLI.Value; }
            if (BtnLock06.Tag.ToString() == "o") { this.NI06.Value = this.NALLI.Value; }
            if (BtnLock07.Tag.ToString() == "o") { this.NI07.Value = this.NALLI.Value; }
            if (BtnLock08.Tag.ToString() == "o") { this.NI08.Value = this.NALLI.Value; }
            if (BtnLock09.Tag.ToString() == "o") { this.NI09.Value = this.NALLI.Value; }
            if (BtnLock10.Tag.ToString() == "o") { this.NI10.Value = this.NALLI.Value; }
            if (BtnLock11.Tag.ToString() == "o") { this.NI11.Value = this.NALLI.Value; }
            if (BtnLock12.Tag.ToString() == "o") { this.NI12.Value = this.NALLI.Value; }
            if (BtnLock13.Tag.ToString() == "o") { this.NI13.Value = this.NALLI.Value; }
        }

        /// <summary>
        /// Same lock-gated copy, from NALLE into the NE column.
        /// </summary>
        private void NALLE_ValueChanged(object sender, EventArgs e)
        {
            if (BtnLock00.Tag.ToString() == "o") { this.NE00.Value = this.NALLE.Value; }
            if (BtnLock01.Tag.ToString() == "o") { this.NE01.Value = this.NALLE.Value; }
            if (BtnLock02.Tag.ToString() == "o") { this.NE02.Value = this.NALLE.Value; }
            if (BtnLock03.Tag.ToString() == "o") { this.NE03.Value = this.NALLE.Value; }
            if (BtnLock04.Tag.ToString() == "o") { this.NE04.Value = this.NALLE.Value; }
            if (BtnLock05.Tag.ToString() == "o") { this.NE05.Value = this.NALLE.Value; }
            if (BtnLock06.Tag.ToString() == "o") { this.NE06.Value = this.NALLE.Value; }
            if (BtnLock07.Tag.ToString() == "o") { this.NE07.Value = this.NALLE.Value; }
            if (BtnLock08.Tag.ToString() == "o") { this.NE08.Value = this.NALLE.Value; }
            if (BtnLock09.Tag.ToString() == "o") { this.NE09.Value = this.NALLE.Value; }
            if (BtnLock10.Tag.ToString() == "o") { this.NE10.Value = this.NALLE.Value; }
            if (BtnLock11.Tag.ToString() == "o") { this.NE11.Value = this.NALLE.Value; }
            if (BtnLock12.Tag.ToString() == "o") { this.NE12.Value = this.NALLE.Value; }
            if (BtnLock13.Tag.ToString() == "o") { this.NE13.Value = this.NALLE.Value; }
        }

        /// <summary>
        /// Same lock-gated copy, from NALLR into the NR column.
        /// </summary>
        private void NALLR_ValueChanged(object sender, EventArgs e)
        {
            if (BtnLock00.Tag.ToString() == "o") { this.NR00.Value = this.NALLR.Value; }
            if (BtnLock01.Tag.ToString() == "o") { this.NR01.Value = this.NALLR.Value; }
            if (BtnLock02.Tag.ToString() == "o") { this.NR02.Value = this.NALLR.Value; }
            if (BtnLock03.Tag.ToString() == "o") { this.NR03.Value = this.NALLR.Value; }
            if (BtnLock04.Tag.ToString() == "o") { this.NR04.Value = this.NALLR.Value; }
            if (BtnLock05.Tag.ToString() == "o") { this.NR05.Value = this.NALLR.Value; }
            if (BtnLock06.Tag.ToString() == "o") { this.NR06.Value = this.NALLR.Value; }
            if (BtnLock07.Tag.ToString() == "o") { this.NR07.Value = this.NALLR.Value; }
            if (BtnLock08.Tag.ToString() == "o") { this.NR08.Value = this.NALLR.Value; }
            if (BtnLock09.Tag.ToString() == "o") { this.NR09.Value = this.NALLR.Value; }
            if (BtnLock10.Tag.ToString() == "o") { this.NR10.Value = this.NALLR.Value; }
            if (BtnLock11.Tag.ToString() == "o") { this.NR11.Value = this.NALLR.Value; }
            if (BtnLock12.Tag.ToString() == "o") { this.NR12.Value = this.NALLR.Value; }
            if (BtnLock13.Tag.ToString() == "o") { this.NR13.Value = this.NALLR.Value; }
        }

        /// <summary>
        /// Same lock-gated copy, from NALLA into the NA column.
        /// </summary>
        private void NALLA_ValueChanged(object sender, EventArgs e)
        {
            if (BtnLock00.Tag.ToString() == "o") { this.NA00.Value = this.NALLA.Value; }
            if (BtnLock01.Tag.ToString() == "o") { this.NA01.Value = this.NALLA.Value; }
            if (BtnLock02.Tag.ToString() == "o") { this.NA02.Value = this.NALLA.Value; }
            if (BtnLock03.Tag.ToString() == "o") { this.NA03.Value = this.NALLA.Value; }
            if (BtnLock04.Tag.ToString() == "o") { this.NA04.Value = this.NALLA.Value; }
            if (BtnLock05.Tag.ToString() == "o") { this.NA05.Value = this.NALLA.Value; }
            if (BtnLock06.Tag.ToString() == "o") { this.NA06.Value = this.NALLA.Value; }
            if (BtnLock07.Tag.ToString() == "o") { this.NA07.Value = this.NALLA.Value; }
            if (BtnLock08.Tag.ToString() == "o") { this.NA08.Value = this.NALLA.Value; }
            if (BtnLock09.Tag.ToString() == "o") { this.NA09.Value = this.NALLA.Value; }
            if (BtnLock10.Tag.ToString() == "o") { this.NA10.Value = this.NALLA.Value; }
            if (BtnLock11.Tag.ToString() == "o") { this.NA11.Value = this.NALLA.Value; }
            if (BtnLock12.Tag.ToString() == "o") { this.NA12.Value = this.NALLA.Value; }
            if (BtnLock13.Tag.ToString() == "o") { this.NA13.Value = this.NALLA.Value; }
        }

        /// <summary>
        /// Same lock-gated copy, from NALLC into the NC column.
        /// </summary>
        private void NALLC_ValueChanged(object sender, EventArgs e)
        {
            if (BtnLock00.Tag.ToString() == "o") { this.NC00.Value = this.NALLC.Value; }
            if (BtnLock01.Tag.ToString() == "o") { this.NC01.Value = this.NALLC.Value; }
            if (BtnLock02.Tag.ToString() == "o") { this.NC02.Value = this.NALLC.Value; }
            if (BtnLock03.Tag.ToString() == "o") { this.NC03.Value = this.NALLC.Value; }
            if (BtnLock04.Tag.ToString() == "o") { this.NC04.Value = this.NALLC.Value; }
            if (BtnLock05.Tag.ToString() == "o") { this.NC05.Value = this.NALLC.Value; }
            if (BtnLock06.Tag.ToString() == "o") { this.NC06.Value = this.NALLC.Value; }
            if (BtnLock07.Tag.ToString() == "o") { this.NC07.Value = this.NALLC.Value; }
            if (BtnLock08.Tag.ToString() == "o") { this.NC08.Value = this.NALLC.Value; }
            if (BtnLock09.Tag.ToString() == "o") { this.NC09.Value = this.NALLC.Value; }
            if (BtnLock10.Tag.ToString() == "o") { this.NC10.Value = this.NALLC.Value; }
            if (BtnLock11.Tag.ToString() == "o") { this.NC11.Value = this.NALLC.Value; }
            if (BtnLock12.Tag.ToString() == "o") { this.NC12.Value = this.NALLC.Value; }
            if (BtnLock13.Tag.ToString() == "o") { this.NC13.Value = this.NALLC.Value; }
        }

        /// <summary>
        /// Same lock-gated copy, from NALLG into the NG column. For rows 04 to 13 this assignment
        /// goes through the clamp handlers above if they are wired to those boxes.
        /// </summary>
        private void NALLG_ValueChanged(object sender, EventArgs e)
        {
            if (BtnLock00.Tag.ToString() == "o") { this.NG00.Value = this.NALLG.Value; }
            if (BtnLock01.Tag.ToString() == "o") { this.NG01.Value = this.NALLG.Value; }
            if (BtnLock02.Tag.ToString() == "o") { this.NG02.Value = this.NALLG.Value; }
            if (BtnLock03.Tag.ToString() == "o") { this.NG03.Value = this.NALLG.Value; }
            if (BtnLock04.Tag.ToString() == "o") { this.NG04.Value = this.NALLG.Value; }
            if (BtnLock05.Tag.ToString() == "o") { this.NG05.Value = this.NALLG.Value; }
            if (BtnLock06.Tag.ToString() == "o") { this.NG06.Value = this.NALLG.Value; }
            if (BtnLock07.Tag.ToString() == "o") { this.NG07.Value = this.NALLG.Value; }
            if (BtnLock08.Tag.ToString() == "o") { this.NG08.Value = this.NALLG.Value; }
            if (BtnLock09.Tag.ToString() == "o") { this.NG09.Value = this.NALLG.Value; }
            if (BtnLock10.Tag.ToString() == "o") { this.NG10.Value = this.NALLG.Value; }
            if (BtnLock11.Tag.ToString() == "o") { this.NG11.Value = this.NALLG.Value; }
            if (BtnLock12.Tag.ToString() == "o") { this.NG12.Value = this.NALLG.Value; }
            if (BtnLock13.Tag.ToString() == "o") { this.NG13.Value = this.NALLG.Value; }
        }

        #endregion
        #region INTENSITY NORMALISATION
        /// <summary>
        /// Rescales every NI intensity against its row's NE value when the checkbox changes, so the
        /// displayed number switches between a raw figure and one expressed relative to NE. The two
        /// branches are inverses of each other, and the branch taken follows the box's Checked
        /// state at click time.
        /// </summary>
        private void CbIRad_Click(object sender, EventArgs e)
        {
            decimal tmp;
            // Checked branch: divides by NE, giving intensity as a percentage of NE. For example,
            // NI=50 and NE=200 gives 100*50/200 = 25.
            if (CbIRad.Checked == true)
            {
                // Rows whose NE is zero are left unchanged, which avoids a DivideByZeroException
                // on decimal division.
                if (this.NE00.Value != 0)
                {
                    // Multiplying before dividing keeps decimal precision: 100*50/200 is computed
                    // as 5000/200 = 25.
                    tmp = 100 * this.NI00.Value / this.NE00.Value;
                    // Clamping means the round trip is not always exact. If NI00.Maximum were 100,
                    // then NI=80 and NE=50 would give 160, clamped to 100, and unchecking would
                    // restore 50*100/100 = 50 rather than 80.
                    if (tmp < this.NI00.Minimum) { tmp = this.NI00.Minimum; }
                    else if (tmp > this.NI00.Maximum) { tmp = this.NI00.Maximum; }
                    this.NI00.Value = tmp;
                }
                // The same zero guard, percentage conversion and clamp repeat for each row 01 to
                // 13, each against its own NE and NI bounds.
                if (this.NE01.Value != 0)
                {
                    tmp = 100 * this.NI01.Value / this.NE01.Value;
                    if (tmp < this.NI01.Minimum) { tmp = this.NI01.Minimum; }
                    else if (tmp > this.NI01.Maximum) { tmp = this.NI01.Maximum; }
                    this.NI01.Value = tmp;
                }
                if (this.NE02.Value != 0)
                {
                    tmp = 100 * this.NI02.Value / this.NE02.Value;
                    if (tmp < this.NI02.Minimum) { tmp = this.NI02.Minimum; }
                    else if (tmp > this.NI02.Maximum) { tmp = this.NI02.Maximum; }
                    this.NI02.Value = tmp;
                }
                if (this.NE03.Value != 0)
                {
                    tmp = 100 * this.NI03.Value / this.NE03.Value;
                    if (tmp < this.NI03.Minimum) { tmp = this.NI03.Minimum; }
                    else if (tmp > this.NI03.Maximum) { tmp = this.NI03.Maximum; }
                    this.NI03.Value = tmp;
                }
                if (this.NE04.Value != 0)
                {
                    tmp = 100 * this.NI04.Value / this.NE04.Value;
                    if (tmp < this.NI04.Minimum) { tmp = this.NI04.Minimum; }
                    else if (tmp > this.NI04.Maximum) { tmp = this.NI04.Maximum; }
                    this.NI04.Value = tmp;
                }
                if (this.NE05.Value != 0)
                {
                    tmp = 100 * this.NI05.Value / this.NE05.Value;
                    if (tmp < this.NI05.Minimum) { tmp = this.NI05.Minimum; }
                    else if (tmp > this.NI05.Maximum) { tmp = this.NI05.Maximum; }
                    this.NI05.Value = tmp;
                }
                if (this.NE06.Value != 0)
                {
                    tmp = 100 * this.NI06.Value / this.NE06.Value;
                    if (tmp < this.NI06.Minimum) { tmp = this.NI06.Minimum; }
                    else if (tmp > this.NI06.Maximum) { tmp = this.NI06.Maximum; }
                    this.NI06.Value = tmp;
                }
                if (this.NE07.Value != 0)
                {
                    tmp = 100 * this.NI07.Value / this.NE07.Value;
                    if (tmp < this.NI07.Minimum) { tmp = this.NI07.Minimum; }
                    else if (tmp > this.NI07.Maximum) { tmp = this.NI07.Maximum; }
                    this.NI07.Value = tmp;
                }
                if (this.NE08.Value != 0)
                {
                    tmp = 100 * this.NI08.Value / this.NE08.Value;
                    if (tmp < this.NI08.Minimum) { tmp = this.NI08.Minimum; }
                    else if (tmp > this.NI08.Maximum) { tmp = this.NI08.Maximum; }
                    this.NI08.Value = tmp;
                }
                if (this.NE09.Value != 0)
                {
                    tmp = 100 * this.NI09.Value / this.NE09.Value;
                    if (tmp < this.NI09.Minimum) { tmp = this.NI09.Minimum; }
                    else if (tmp > this.NI09.Maximum) { tmp = this.NI09.Maximum; }
                    this.NI09.Value = tmp;
                }
                if (this.NE10.Value != 0)
                {
                    tmp = 100 * this.NI10.Value / this.NE10.Value;
                    if (tmp < this.NI10.Minimum) { tmp = this.NI10.Minimum; }
                    else if (tmp > this.NI10.Maximum) { tmp = this.NI10.Maximum; }
                    this.NI10.Value = tmp;
                }
                if (this.NE11.Value != 0)
                {
                    tmp = 100 * this.NI11.Value / this.NE11.Value;
                    if (tmp < this.NI11.Minimum) { tmp = this.NI11.Minimum; }
                    else if (tmp > this.NI11.Maximum) { tmp = this.NI11.Maximum; }
                    this.NI11.Value = tmp;
                }
                if (this.NE12.Value != 0)
                {
                    tmp = 100 * this.NI12.Value / this.NE12.Value;
                    if (tmp < this.NI12.Minimum) { tmp = this.NI12.Minimum; }
                    else if (tmp > this.NI12.Maximum) { tmp = this.NI12.Maximum; }
                    this.NI12.Value = tmp;
                }
                if (this.NE13.Value != 0)
                {
                    tmp = 100 * this.NI13.Value / this.NE13.Value;
                    if (tmp < this.NI13.Minimum) { tmp = this.NI13.Minimum; }
                    else if (tmp > this.NI13.Maximum) { tmp = this.NI13.Maximum; }
                    this.NI13.Value = tmp;
                }
            }
            else
            {
                // Unchecked branch: undoes the percentage by multiplying back. For example, NE=200
                // and NI=25 gives 200*25/100 = 50. No zero guard is needed here because nothing
                // divides by NE. An NE of zero yields 0, which is then clamped up to NI00.Minimum
                // if that is above zero.
                tmp = this.NE00.Value * this.NI00.Value / 100;
                if (tmp < this.NI00.Minimum) { tmp = this.NI00.Minimum; }
                else if (tmp > this.NI00.Maximum) { tmp = this.NI00.Maximum; }
                this.NI00.Value = tmp;

                // Rows 01 to 13 follow the same multiply, clamp and assign steps as row 00.
                tmp = this.NE01.Value * this.NI01.Value / 100;
                if (tmp < this.NI01.Minimum) { tmp = this.NI01.Minimum; }
                else if (tmp > this.NI01.Maximum) { tmp = this.NI01.Maximum; }
                this.NI01.Value = tmp;

                tmp = this.NE02.Value * this.NI02.Value / 100;
                if (tmp < this.NI02.Minimum) { tmp = this.NI02.Minimum; }
                else if (tmp > this.NI02.Maximum) { tmp = this.NI02.Maximum; }
                this.NI02.Value = tmp;

                tmp = this.NE03.Value * this.NI03.Value / 100;
                if (tmp < this.NI03.Minimum) { tmp = this.NI03.Minimum; }
                else if (tmp > this.NI03.Maximum) { tmp = this.NI03.Maximum; }
                this.NI03.Value = tmp;

                tmp = this.NE04.Value * this.NI04.Value / 100;
                if (tmp < this.NI04.Minimum) { tmp = this.NI04.Minimum; }
                else if (tmp > this.NI04.Maximum) { tmp = this.NI04.Maximum; }
                this.NI04.Value = tmp;

                tmp = this.NE05.Value * this.NI05.Value / 100;
                if (tmp < this.NI05.Minimum) { tmp = this.NI05.Minimum; }
                else if (tmp > this.NI05.Maximum) { tmp = this.NI05.Maximum; }
                this.NI05.Value = tmp;

                tmp = this.NE06.Value * this.NI06.Value / 100;
                if (tmp < this.NI06.Minimum) { tmp = this.NI06.Minimum; }
                else if (tmp > this.NI06.Maximum) { tmp = this.NI06.Maximum; }
                this.NI06.Value = tmp;

                tmp = this.NE07.Value * this.NI07.Value / 100;
                if (tmp < this.NI07.Minimum) { tmp = this.NI07.Minimum; }
                else if (tmp > this.NI07.Maximum) { tmp = this.NI07.Maximum; }
                this.NI07.Value = tmp;

                tmp = this.NE08.Value * this.NI08.Value / 100;
                if (tmp < this.NI08.Minimum) { tmp = this.NI08.Minimum; }
                else if (tmp > this.NI08.Maximum) { tmp = this.NI08.Maximum; }
                this.NI08.Value = tmp;

                tmp = this.NE09.Value * this.NI09.Value / 100;
                if (tmp < this.NI09.Minimum) { tmp = this.NI09.Minimum; }
                else if (tmp > this.NI09.Maximum) { tmp = this.NI09.Maximum; }
                this.NI09.Value = tmp;

                tmp = this.NE10.Value * this.NI10.Value / 100;
                if (tmp < this.NI10.Minimum) { tmp = this.NI10.Minimum; }
                else if (tmp > this.NI10.Maximum) { tmp = this.NI10.Maximum; }
                this.NI10.Value = tmp;

                tmp = this.NE11.Value * this.NI11.Value / 100;
                if (tmp < this.NI11.Minimum) { tmp = this.NI11.Minimum; }
                else if (tmp > this.NI11.Maximum) { tmp = this.NI11.Maximum; }
                this.NI11.Value = tmp;

                tmp = this.NE12.Value * this.NI12.Value / 100;
                if (tmp < this.NI12.Minimum) { tmp = this.NI12.Minimum; }
                else if (tmp > this.NI12.Maximum) { tmp = this.NI12.Maximum; }
                this.NI12.Value = tmp;

                tmp = this.NE13.Value * this.NI13.Value / 100;
                if (tmp < this.NI13.Minimum) { tmp = this.NI13.Minimum; }
                else if (tmp > this.NI13.Maximum) { tmp = this.NI13.Maximum; }
                this.NI13.Value = tmp;
            }
        }
        #endregion
        /// <summary>
        /// The colour checkbox has no local state to adjust, so clicking it only triggers a token
        /// rebuild to carry its state to the effect.
        /// </summary>
        private void CbColors_Click(object sender, EventArgs e)
        {
            TokenChange();
        }
        #endregion
    }
}
