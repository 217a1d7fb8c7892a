/*
 * Event handlers for a Paint.NET effect settings dialog that has a 14-row grid of numeric
 * controls, each row with its own lock button, plus seven standalone numeric controls. Each lock
 * button stores its state in its Tag, "o" or "f". The Smart button reads those Tags so that it
 * leaves locked rows alone while it fills rows 1 to 12 of six grid columns with values stepped
 * from row 0 toward row 13. The tab-order button renumbers TabIndex 100 to 225 over the grid,
 * either row by row or column by column, and keeps the current order in its own Tag. The reset
 * buttons, the value-changed handlers, Smart and OK all end by calling TokenChange.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace LensFlare
{
    public partial class LensFlareConfigDialog : EffectConfigDialog
    {
        /// <summary>
        /// Reads the lock state of all 14 rows. When at least two rows are unlocked, it rewrites
        /// the unlocked rows 1 to 12 of the ND, NI, NE, NR, NC and NG columns as evenly stepped
        /// values between that column's row 0 and row 13. Rows 0 and 13 are only read and never
        /// written. The NF and NA columns are not touched. TokenChange runs at the end whether or
        /// not anything changed.
        /// </summary>
        private void BtnSmart_Click(object sender, EventArgs e)
        {
            // 'Smart' distributes the settings in a 'smart' manner.
            // Except for the locked ones.
            // First ones, then last ones, then set ones inbetween to calculated values.
            // Colors are gradients, so are excentricity.

            int ifrst, ilast, ivlu, curvlu, dstvlu;
            // cntr starts at -1 so that after the 14 lock checks it holds the number of unlocked
            // rows minus one, which is the number of gaps between them. With all 14 rows unlocked
            // it ends at 13.
            int cntr = -1;
            // The per-step increment, recomputed for each column from that column's row 0 and row
            // 13.
            double slope;
            // Index i is true when row i's lock button is on; rows 0 to 13 map to BtnLock00 to
            // BtnLock13.
            bool[] locked = new bool[14];

            // A Tag of "f" marks a locked row, the state the BtnLockNN handlers set together with
            // the lockon image; any other Tag counts as unlocked. Tag must not be null, or
            // ToString throws.
            locked[0] = BtnLock00.Tag.ToString() == "f";
            if (!locked[0]) { cntr++; }
            locked[1] = BtnLock01.Tag.ToString() == "f";
            if (!locked[1]) { cntr++; }
            locked[2] = BtnLock02.Tag.ToString() == "f";
            if (!locked[2]) { cntr++; }
            locked[3] = BtnLock03.Tag.ToString() == "f";
            if (!locked[3]) { cntr++; }
            locked[4] = BtnLock04.Tag.ToString() == "f";
            if (!locked[4]) { cntr++; }
            locked[5] = BtnLock05.Tag.ToString() == "f";
            if (!locked[5]) { cntr++; }
            locked[6] = BtnLock06.Tag.ToString() == "f";
            if (!locked[6]) { cntr++; }
            locked[7] = BtnLock07.Tag.ToString() == "f";
            if (!locked[7]) { cntr++; }
            locked[8] = BtnLock08.Tag.ToString() == "f";
            if (!locked[8]) { cntr++; }
            locked[9] = BtnLock09.Tag.ToString() == "f";
            if (!locked[9]) { cntr++; }
            locked[10] = BtnLock10.Tag.ToString() == "f";
            if (!locked[10]) { cntr++; }
            locked[11] = BtnLock11.Tag.ToString() == "f";
            if (!locked[11]) { cntr++; }
            locked[12] = BtnLock12.Tag.ToString() == "f";
            if (!locked[12]) { cntr++; }
            locked[13] = BtnLock13.Tag.ToString() == "f";
            if (!locked[13]) { cntr++; }
            // At least two unlocked rows are needed. With one (cntr 0) the ND slope below would
            // divide by zero, and with none (cntr -1) there is nothing to move. This gate covers
            // all six columns, even those that divide by a fixed 13.
            if (cntr > 0) // We don't have to calculate it if we don't move.
            {
                ifrst = (int)ND00.Value; // first one...
                // ND13 serves only as the end point and is never written, even when its row is
                // unlocked.
                ilast = (int)ND13.Value; // last one...
                // Dividing by the gap count makes the unlocked rows land evenly between the two
                // ends. With ND00 0, ND13 130 and rows 3 to 5 locked, cntr is 10 and slope 13, so
                // row 1 gets 13, row 2 gets 26, row 6 gets 39 and row 12 gets 117.
                slope = (double)(ilast - ifrst) / (double)cntr; // ...slope in our calculation.
                // When row 0 and row 13 hold the same value, the column is left as it is rather
                // than flattened to that value.
                if (ifrst != ilast) // Only if they differ.
                {
                    // The step index restarts at 1 and advances only on unlocked rows, so a locked
                    // row keeps its value and uses up no step. The cast to int truncates, so 1 *
                    // 6.5 from a start of 0 gives 6.
                    cntr = 1; // Start with one.
                    if (!locked[1]) { ND01.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[2]) { ND02.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[3]) { ND03.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[4]) { ND04.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[5]) { ND05.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[6]) { ND06.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[7]) { ND07.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[8]) { ND08.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[9]) { ND09.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[10]) { ND10.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[11]) { ND11.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[12]) { ND12.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                }
                // The other five columns divide by a fixed 13 rather than by the gap count, while
                // the step index still skips locked rows. With no locks, row i gets ifrst + i *
                // slope. With NI00 0, NI13 130 and rows 3 to 5 locked, the slope is 10, row 6 gets
                // 30 and row 12 gets 90.
                ifrst = (int)NI00.Value;
                ilast = (int)NI13.Value;
                // The difference is cast to double before the division, so the division is
                // floating-point. A span of 20 gives about 1.538 per step, so row 1 gets 1 and row
                // 7 gets 10 after truncation.
                slope = (double)(ilast - ifrst) / 13;
                if (ifrst != ilast)
                {
                    cntr = 1;
                    if (!locked[1]) { NI01.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[2]) { NI02.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[3]) { NI03.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[4]) { NI04.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[5]) { NI05.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[6]) { NI06.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[7]) { NI07.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[8]) { NI08.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[9]) { NI09.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[10]) { NI10.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[11]) { NI11.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[12]) { NI12.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                }
                // Same fixed-13 stepping as NI, applied to the NE column.
                ifrst = (int)NE00.Value;
                ilast = (int)NE13.Value;
                // Casting the divisor instead of the difference gives the same floating division
                // as for NI.
                slope = (ilast - ifrst) / (double)13;
                if (ifrst != ilast)
                {
                    cntr = 1;
                    if (!locked[1]) { NE01.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[2]) { NE02.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[3]) { NE03.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[4]) { NE04.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[5]) { NE05.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[6]) { NE06.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[7]) { NE07.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[8]) { NE08.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[9]) { NE09.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[10]) { NE10.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[11]) { NE11.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[12]) { NE12.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                }
                // Same fixed-13 stepping, applied to the NR column.
                ifrst = (int)NR00.Value;
                ilast = (int)NR13.Value;
                slope = (ilast - ifrst) / (double)13;
                if (ifrst != ilast)
                {
                    cntr = 1;
                    if (!locked[1]) { NR01.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[2]) { NR02.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[3]) { NR03.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[4]) { NR04.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[5]) { NR05.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[6]) { NR06.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[7]) { NR07.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[8]) { NR08.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[9]) { NR09.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[10]) { NR10.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[11]) { NR11.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[12]) { NR12.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                }
                // Same fixed-13 stepping, applied to the NC column.
                ifrst = (int)NC00.Value;
                ilast = (int)NC13.Value;
                slope = (ilast - ifrst) / (double)13;
                if (ifrst != ilast)
                {
                    cntr = 1;
                    if (!locked[1]) { NC01.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[2]) { NC02.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[3]) { NC03.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[4]) { NC04.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[5]) { NC05.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[6]) { NC06.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[7]) { NC07.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[8]) { NC08.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[9]) { NC09.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[10]) { NC10.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[11]) { NC11.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[12]) { NC12.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                }
                // Same fixed-13 stepping, applied to the NG column.
                ifrst = (int)NG00.Value;
                ilast = (int)NG13.Value;
                slope = (ilast - ifrst) / (double)13;
                if (ifrst != ilast)
                {
                    cntr = 1;
                    if (!locked[1]) { NG01.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[2]) { NG02.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[3]) { NG03.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[4]) { NG04.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[5]) { NG05.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[6]) { NG06.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[7]) { NG07.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[8]) { NG08.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[9]) { NG09.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[10]) { NG10.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[11]) { NG11.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                    if (!locked[12]) { NG12.Value = (int)(ifrst + ((double)cntr++ * slope)); }
                }
            }
            // Runs even when the gate above skipped every change.
            TokenChange();
        }
        /// <summary>
        /// TokenChange is called before the result is set and the form is closed, so it sees the
        /// controls' final values while the dialog is still open.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            TokenChange();
            // Setting OK before Close lets the code that showed the dialog tell acceptance apart
            // from the Cancel path.
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Closes without calling TokenChange and without setting DialogResult here.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Toggles the keyboard tab order of the 14-by-9 grid, where each row runs lock button, NF,
        /// ND, NI, NE, NR, NA, NC, NG. Both orders use each TabIndex from 100 to 225 once, so only
        /// the sequence changes. The button's Tag names the order in force and its image is swapped
        /// to match.
        /// </summary>
        private void BtnTabSeq_Click(object sender, EventArgs e)
        {
            // Tag "v" means column order is current, so this branch switches to row order. Any
            // other Tag, including "h", goes to the else branch and switches to column order.
            if (BtnTabSeq.Tag.ToString() == "v")
            {
                BtnTabSeq.Image = LensFlareResource.tabh;
                BtnTabSeq.Tag = "h";
                // Row order: index = 100 + 9 * row + column, with column 0 the lock button and
                // column 8 NG. For example, NI02 is 100 + 18 + 3 = 121.
                BtnLock00.TabIndex = 100; NF00.TabIndex = 101; ND00.TabIndex = 102; NI00.TabIndex = 103; NE00.TabIndex = 104; NR00.TabIndex = 105; NA00.TabIndex = 106; NC00.TabIndex = 107; NG00.TabIndex = 108;
                BtnLock01.TabIndex = 109; NF01.TabIndex = 110; ND01.TabIndex = 111; NI01.TabIndex = 112; NE01.TabIndex = 113; NR01.TabIndex = 114; NA01.TabIndex = 115; NC01.TabIndex = 116; NG01.TabIndex = 117;
                BtnLock02.TabIndex = 118; NF02.TabIndex = 119; ND02.TabIndex = 120; NI02.TabIndex = 121; NE02.TabIndex = 122; NR02.TabIndex = 123; NA02.TabIndex = 124; NC02.TabIndex = 125; NG02.TabIndex = 126;
                BtnLock03.TabIndex = 127; NF03.TabIndex = 128; ND03.TabIndex = 129; NI03.TabIndex = 130; NE03.TabIndex = 131; NR03.TabIndex = 132; NA03.TabIndex = 133; NC03.TabIndex = 134; NG03.TabIndex = 135;
                BtnLock04.TabIndex = 136; NF04.TabIndex = 137; ND04.TabIndex = 138; NI04.TabIndex = 139; NE04.TabIndex = 140; NR04.TabIndex = 141; NA04.TabIndex = 142; NC04.TabIndex = 143; NG04.TabIndex = 144;
                BtnLock05.TabIndex = 145; NF05.TabIndex = 146; ND05.TabIndex = 147; NI05.TabIndex = 148; NE05.TabIndex = 149; NR05.TabIndex = 150; NA05.TabIndex = 151; NC05.TabIndex = 152; NG05.TabIndex = 153;
                BtnLock06.TabIndex = 154; NF06.TabIndex = 155; ND06.TabIndex = 156; NI06.TabIndex = 157; NE06.TabIndex = 158; NR06.TabIndex = 159; NA06.TabIndex = 160; NC06.TabIndex = 161; NG06.TabIndex = 162;
                BtnLock07.TabIndex = 163; NF07.TabIndex = 164; ND07.TabIndex = 165; NI07.TabIndex = 166; NE07.TabIndex = 167; NR07.TabIndex = 168; NA07.TabIndex = 169; NC07.TabIndex = 170; NG07.TabIndex = 171;
                BtnLock08.TabIndex = 172; NF08.TabIndex = 173; ND08.TabIndex = 174; NI08.TabIndex = 175; NE08.TabIndex = 176; NR08.TabIndex = 177; NA08.TabIndex = 178; NC08.TabIndex = 179; NG08.TabIndex = 180;
                BtnLock09.TabIndex = 181; NF09.TabIndex = 182; ND09.TabIndex = 183; NI09.TabIndex = 184; NE09.TabIndex = 185; NR09.TabIndex = 186; NA09.TabIndex = 187; NC09.TabIndex = 188; NG09.TabIndex = 189;
                BtnLock10.TabIndex = 190; NF10.TabIndex = 191; ND10.TabIndex = 192; NI10.TabIndex = 193; NE10.TabIndex = 194; NR10.TabIndex = 195; NA10.TabIndex = 196; NC10.TabIndex = 197; NG10.TabIndex = 198;
                BtnLock11.TabIndex = 199; NF11.TabIndex = 200; ND11.TabIndex = 201; NI11.TabIndex = 202; NE11.TabIndex = 203; NR11.TabIndex = 204; NA11.TabIndex = 205; NC11.TabIndex = 206; NG11.TabIndex = 207;
                BtnLock12.TabIndex = 208; NF12.TabIndex = 209; ND12.TabIndex = 210; NI12.TabIndex = 211; NE12.TabIndex = 212; NR12.TabIndex = 213; NA12.TabIndex = 214; NC12.TabIndex = 215; NG12.TabIndex = 216;
                BtnLock13.TabIndex = 217; NF13.TabIndex = 218; ND13.TabIndex = 219; NI13.TabIndex = 220; NE13.TabIndex = 221; NR13.TabIndex = 222; NA13.TabIndex = 223; NC13.TabIndex = 224; NG13.TabIndex = 225;
                // Called in both branches once the tab indexes are set.
                FinishTokenUpdate();
            }
            else
            {
                BtnTabSeq.Tag = "v";
                BtnTabSeq.Image = LensFlareResource.tabv;
                // Column order: index = 100 + 14 * column + row, so the whole of one column comes
                // before the next. For example, NI02 is 100 + 42 + 2 = 144, and NG13 is 225, the
                // same last value as in row order.
                BtnLock00.TabIndex = 100; NF00.TabIndex = 114; ND00.TabIndex = 128; NI00.TabIndex = 142; NE00.TabIndex = 156; NR00.TabIndex = 170; NA00.TabIndex = 184; NC00.TabIndex = 198; NG00.TabIndex = 212;
                BtnLock01.TabIndex = 101; NF01.TabIndex = 115; ND01.TabIndex = 129; NI01.TabIndex = 143; NE01.TabIndex = 157; NR01.TabIndex = 171; NA01.TabIndex = 185; NC01.TabIndex = 199; NG01.TabIndex = 213;
                BtnLock02.TabIndex = 102; NF02.TabIndex = 116; ND02.TabIndex = 130; NI02.TabIndex = 144; NE02.TabIndex = 158; NR02.TabIndex = 172; NA02.TabIndex = 186; NC02.TabIndex = 200; NG02.TabIndex = 214;
                BtnLock03.TabIndex = 103; NF03.TabIndex = 117; ND03.TabIndex = 131; NI03.TabIndex = 145; NE03.TabIndex = 159; NR03.TabIndex = 173; NA03.TabIndex = 187; NC03.TabIndex = 201; NG03.TabIndex = 215;
                BtnLock04.TabIndex = 104; NF04.TabIndex = 118; ND04.TabIndex = 132; NI04.TabIndex = 146; NE04.TabIndex = 160; NR04.TabIndex = 174; NA04.TabIndex = 188; NC04.TabIndex = 202; NG04.TabIndex = 216;
                BtnLock05.TabIndex = 105; NF05.TabIndex = 119; ND05.TabIndex = 133; NI05.TabIndex = 147; NE05.TabIndex = 161; NR05.TabIndex = 175; NA05.TabIndex = 189; NC05.TabIndex = 203; NG05.TabIndex = 217;
                BtnLock06.TabIndex = 106; NF06.TabIndex = 120; ND06.TabIndex = 134; NI06.TabIndex = 148; NE06.TabIndex = 162; NR06.TabIndex = 176; NA06.TabIndex = 190; NC06.TabIndex = 204; NG06.TabIndex = 218;
                BtnLock07.TabIndex = 107; NF07.TabIndex = 121; ND07.TabIndex = 135; NI07.TabIndex = 149; NE07.TabIndex = 163; NR07.TabIndex = 177; NA07.TabIndex = 191; NC07.TabIndex = 205; NG07.TabIndex = 219;
                BtnLock08.TabIndex = 108; NF08.TabIndex = 122; ND08.TabIndex = 136; NI08.TabIndex = 150; NE08.TabIndex = 164; NR08.TabIndex = 178; NA08.TabIndex = 192; NC08.TabIndex = 206; NG08.TabIndex = 220;
                BtnLock09.TabIndex = 109; NF09.TabIndex = 123; ND09.TabIndex = 137; NI09.TabIndex = 151; NE09.TabIndex = 165; NR09.TabIndex = 179; NA09.TabIndex = 193; NC09.TabIndex = 207; NG09.TabIndex = 221;
                BtnLock10.TabIndex = 110; NF10.TabIndex = 124; ND10.TabIndex = 138; NI10.TabIndex = 152; NE10.TabIndex = 166; NR10.TabIndex = 180; NA10.TabIndex = 194; NC10.TabIndex = 208; NG10.TabIndex = 222;
                BtnLock11.TabIndex = 111; NF11.TabIndex = 125; ND11.TabIndex = 139; NI11.TabIndex = 153; NE11.TabIndex = 167; NR11.TabIndex = 181; NA11.TabIndex = 195; NC11.TabIndex = 209; NG11.TabIndex = 223;
                BtnLock12.TabIndex = 112; NF12.TabIndex = 126; ND12.TabIndex = 140; NI12.TabIndex = 154; NE12.TabIndex = 168; NR12.TabIndex = 182; NA12.TabIndex = 196; NC12.TabIndex = 210; NG12.TabIndex = 224;
                BtnLock13.TabIndex = 113; NF13.TabIndex = 127; ND13.TabIndex = 141; NI13.TabIndex = 155; NE13.TabIndex = 169; NR13.TabIndex = 183; NA13.TabIndex = 197; NC13.TabIndex = 211; NG13.TabIndex = 225;
                FinishTokenUpdate();
            }
        }
        /// <summary>
        /// Each reset button puts one standalone control back to a fixed value, copies it into the
        /// matching token field, then calls TokenChange. The cast needs EffectToken to be a
        /// LensFlareConfigToken, or it throws InvalidCastException.
        /// </summary>
        private void BtnRst1_Click(object sender, EventArgs e)
        {
            // The token field is read back from the control after Value is set, so both hold the
            // same number; decimal to int truncates any fraction.
            NDIST.Value = 20;
            ((LensFlareConfigToken)EffectToken).Tdistance = (int)this.NDIST.Value;
            TokenChange();
        }
        private void BtnRst2_Click(object sender, EventArgs e)
        {
            // Same set, copy, then TokenChange order as BtnRst1_Click, here for NRADI and
            // Tradiusfx.
            NRADI.Value = 40;
            ((LensFlareConfigToken)EffectToken).Tradiusfx = (int)this.NRADI.Value;
            TokenChange();
        }
        private void BtnRst3_Click(object sender, EventArgs e)
        {
            // Same pattern for NKINT and Tkintens; the default lives only in this literal.
            NKINT.Value = 255;
            ((LensFlareConfigToken)EffectToken).Tkintens = (int)this.NKINT.Value;
            TokenChange();
        }
        private void BtnRst4_Click(object sender, EventArgs e)
        {
            // Same pattern for NRINT and Trintens.
            NRINT.Value = 130;
            ((LensFlareConfigToken)EffectToken).Trintens = (int)this.NRINT.Value;
            TokenChange();
        }
        private void BtnRst5_Click(object sender, EventArgs e)
        {
            // Same pattern for NKWDH and Tkwidth.
            NKWDH.Value = 4;
            ((LensFlareConfigToken)EffectToken).Tkwidth = (int)this.NKWDH.Value;
            TokenChange();
        }
        private void BtnRst6_Click(object sender, EventArgs e)
        {
            // Same pattern for NRWDH and Trwidth.
            NRWDH.Value = 2;
            ((LensFlareConfigToken)EffectToken).Trwidth = (int)this.NRWDH.Value;
            TokenChange();
        }
        private void BtnRst7_Click(object sender, EventArgs e)
        {
            // Same pattern for NBLUR and Tbluramnt.
            NBLUR.Value = 4;
            ((LensFlareConfigToken)EffectToken).Tbluramnt = (int)this.NBLUR.Value;
            TokenChange();
        }
        // Check limits, trigger change...
        private void NDIST_ValChg(object sender, EventArgs e)
        {
            // A Value below Minimum is raised to Minimum and one above Maximum is lowered to
            // Maximum. With a range of 0 to 100, an entry of 120 becomes 100.
            if (this.NDIST.Value < this.NDIST.Minimum)
            {
                this.NDIST.Value = this.NDIST.Minimum;
            }
            else if (this.NDIST.Value > this.NDIST.Maximum)
            {
                this.NDIST.Value = this.NDIST.Maximum;
            }
            // Runs even when Value was already in range and nothing was clamped.
            this.TokenChange();
        }
        private void NKINT_ValChg(object sender, EventArgs e)
        {
            // Same clamp-then-TokenChange as NDIST_ValChg, here for NKINT.
            if (this.NKINT.Value < this.NKINT.Minimum)
            {
                this.NKINT.Value = this.NKINT.Minimum;
            }
            else if (this.NKINT.Value > this.NKINT.Maximum)
            {
                this.NKINT.Value = this.NKINT.Maximum;
            }
            this.TokenChange();
        }
        private void NKWDH_ValChg(object sender, EventArgs e)
        {
            // Same clamp for NKWDH. Only one branch can apply, since Minimum comes first.
            if (this.NKWDH.Value < this.NKWDH.Minimum)
            {
                this.NKWDH.Value = this.NKWDH.Minimum;
            }
            else if (this.NKWDH.Value > this.NKWDH.Maximum)
            {
                this.NKWDH.Value = this.NKWDH.Maximum;
            }
            this.TokenChange();
        }
        private void NRADI_ValChg(object sender, EventArgs e)
        {
            // Same clamp for NRADI.
            if (this.NRADI.Value < this.NRADI.Minimum)
            {
                this.NRADI.Value = this.NRADI.Minimum;
            }
            else if (this.NRADI.Value > this.NRADI.Maximum)
            {
                this.NRADI.Value = this.NRADI.Maximum;
            }
            this.TokenChange();
        }
        private void NRINT_ValChg(object sender, EventArgs e)
        {
            // Same clamp for NRINT.
            if (this.NRINT.Value < this.NRINT.Minimum)
            {
                this.NRINT.Value = this.NRINT.Minimum;
            }
            else if (this.NRINT.Value > this.NRINT.Maximum)
            {
                this.NRINT.Value = this.NRINT.Maximum;
            }
            this.TokenChange();
        }
        private void NRWDH_ValChg(object sender, EventArgs e)
        {
            // Same clamp for NRWDH.
            if (this.NRWDH.Value < this.NRWDH.Minimum)
            {
                this.NRWDH.Value = this.NRWDH.Minimum;
            }
            else if (this.NRWDH.Value > this.NRWDH.Maximum)
            {
                this.NRWDH.Value = this.NRWDH.Maximum;
            }
            this.TokenChange();
        }
        private void NBLUR_ValChg(object sender, EventArgs e)
        {
            // Same clamp for NBLUR.
            if (this.NBLUR.Value < this.NBLUR.Minimum)
            {
                this.NBLUR.Value = this.NBLUR.Minimum;
            }
            else if (this.NBLUR.Value > this.NBLUR.Maximum)
            {
                this.NBLUR.Value = this.NBLUR.Maximum;
            }
            this.TokenChange();
        }
        /// <summary>
        /// Picks the icon for an effect type code: 1 to 9 each map to their own image, and only
        /// pbx.Image is changed. Because the parameter is ref, callers must pass a variable or
        /// field, not a property or expression.
        /// </summary>
        private void SetIcon(ref PictureBox pbx, decimal FxType)
        {
            switch (FxType)
            {
                case 1:
                    pbx.Image = LensFlareResource.flare;
                    break;
                case 2:
                    pbx.Image = LensFlareResource.flake;
                    break;
                case 3:
                    pbx.Image = LensFlareResource.hexag;
                    break;
                case 4:
                    pbx.Image = LensFlareResource.diam;
                    break;
                case 5:
                    pbx.Image = LensFlareResource.penta;
                    break;
                case 6:
                    pbx.Image = LensFlareResource.star;
                    break;
                case 7:
                    pbx.Image = LensFlareResource.flower;
                    break;
                case 8:
                    pbx.Image = LensFlareResource.triangle;
                    break;
                case 9:
                    pbx.Image = LensFlareResource.heart;
                    break;
                // Catches 0, negative numbers, 10 and above, and any decimal with a fractional
                // part such as 2.5, since each case matches only an exact value.
                default:
                    pbx.Image = LensFlareResource.fnone;
                    break;
            }
        }
        /// Handles the lock/unlock lock button.
        private void BtnLock00_Click(object sender, EventArgs e)
        {
            // Tag "o" is the unlocked state. Clicking it sets "f" and the lockon image, which
            // BtnSmart_Click reads as locked. Any Tag other than "o", including "f", flips back to
            // "o" with lockoff. Toggling a lock changes only Tag and image and does not call
            // TokenChange.
            if (BtnLock00.Tag.ToString() == "o")
            {
                BtnLock00.Tag = "f";
                BtnLock00.Image = LensFlareResource.lockon;
            }
            else
            {
                BtnLock00.Tag = "o";
                BtnLock00.Image = LensFlareResource.lockoff;
            }
        }
        private void BtnLock01_Click(object sender, EventArgs e)
        {
            // Same toggle as BtnLock00_Click for row 1; its Tag feeds locked[1] in BtnSmart_Click.
            if (BtnLock01.Tag.ToString() == "o")
            {
                BtnLock01.Tag = "f";
                BtnLock01.Image = LensFlareResource.lockon;
            }
            else
            {
                BtnLock01.Tag = "o";
                BtnLock01.Image = LensFlareResource.lockoff;
            }
        }
        private void BtnLock02_Click(object sender, EventArgs e)
        {
            // Same toggle for row 2, read as locked[2].
            if (BtnLock02.Tag.ToString() == "o")
            {
                BtnLock02.Tag = "f";
                BtnLock02.Image = LensFlareResource.lockon;
            }
            else
            {
                BtnLock02.Tag = "o";
                BtnLock02.Image = LensFlareResource.lockoff;
            }
        }
        private void BtnLock03_Click(object sender, EventArgs e)
        {
            // Same toggle for row 3, read as locked[3].
            if (BtnLock03.Tag.ToString() == "o")
            {
                BtnLock03.Tag = "f";
                BtnLock03.Image = LensFlareResource.lockon;
            }
            else
            {
                BtnLock03.Tag = "o";
                BtnLock03.Image = LensFlareResource.lockoff;
            }
        }
        private void BtnLock04_Click(object sender, EventArgs e)
        {
            // Same toggle for row 4, read as locked[4].
            if (BtnLock04.Tag.ToString() == "o")
            {
                BtnLock04.Tag = "f";
                BtnLock04.Image = LensFlareResource.lockon;
            }
            else
            {
                BtnLock04.Tag = "o";
                BtnLock04.Image = LensFlareResource.lockoff;
            }
        }
        private void BtnLock05_Click(object sender, EventArgs e)
        {
            // Same toggle for row 5, read as locked[5].
            if (BtnLock05.Tag.ToString() == "o")
            {
                BtnLock05.Tag = "f";
                BtnLock05.Image = LensFlareResource.lockon;
            }
            else
            {
                BtnLock05.Tag = "o";
                BtnLock05.Image = LensFlareResource.lockoff;
            }
        }
        private void BtnLock06_Click(object sender, EventArgs e)
        {
            // Same toggle for row 6, read as locked[6].
            if (BtnLock06.Tag.ToString() == "o")
            {
                BtnLock06.Tag = "f";
                BtnLock06.Image = LensFlareResource.lockon;
            }
            else
            {
                BtnLock06.Tag = "o";
                BtnLock06.Image = LensFlareResource.lockoff;
            }
        }
        private void BtnLock07_Click(object sender, EventArgs e)
        {
            // Same toggle for row 7, read as locked[7].
            if (BtnLock07.Tag.ToString() == "o")
            {
                BtnLock07.Tag = "f";
                BtnLock07.Image = LensFlareResource.lockon;
            }
            else
            {
                BtnLock07.Tag = "o";
                BtnLock07.Image = LensFlareResource.lockoff;
            }
        }
        private void BtnLock08_Click(object sender, EventArgs e)
        {
            // Same toggle for row 8, read as locked[8].
            if (BtnLock08.Tag.ToString() == "o")
            {
                BtnLock08.Tag = "f";
                BtnLock08.Image = LensFlareResource.lockon;
            }
            else
            {
                BtnLock08.Tag = "o";
                BtnLock08.Image = LensFlareResource.lockoff;
            }
        }
        private void BtnLock09_Click(object sender, EventArgs e)
        {
            // Same toggle for row 9, read as locked[9].
            if (BtnLock09.Tag.ToString() == "o")
            {
                BtnLock09.Tag = "f";
                BtnLock09.Image = LensFlareResource.lockon;
            }
            else
            {
                BtnLock09.Tag = "o";
                BtnLock09.Image = LensFlareResource.lockoff;
            }
        }
        private void BtnLock10_Click(object sender, EventArgs e)
        {
            // Same toggle for row 10, read as locked[10].
            if (BtnLock10.Tag.ToString() == "o")
            {
                BtnLock10.Tag = "f";
                BtnLock10.Image = LensFlareResource.lockon;
            }
            else
            {
                BtnLock10.Tag = "o";
                BtnLock10.Image = LensFlareResource.lockoff;
            }
        }

    }

}
