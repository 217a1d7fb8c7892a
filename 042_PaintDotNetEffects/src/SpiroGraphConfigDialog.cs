/*
 * Edits the settings of a spirograph effect: six whole-number amounts and six flags, held in a
 * SpiroGraphConfigToken owned by the EffectConfigDialog base class. Each amount appears twice, as
 * a TrackBar (sAmountN) and a NumericUpDown (nAmountN). Each ValueChanged handler copies its value
 * to the partner control and calls FinishTokenUpdate, so the two always agree. The base class
 * drives the token through the three overrides: InitialInitToken creates the defaults,
 * InitDialogFromToken loads the controls, and InitTokenFromDialog reads them back. Captions are
 * chosen once, from the UI culture, in InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{
    public class SpiroGraphConfigDialog
        : EffectConfigDialog
    {
        /// <summary>
        /// Read once, when the class is first used, so a later change of the thread's UI culture
        /// does not change the captions. Only the exact strings "French" and "Russian" select those
        /// languages; any other name gets the English texts.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;
        private IContainer components;
        private Button buttonCancel;
        private Button buttonOk;
        private Button buttonReset;
        private GroupBox drawing_options;
        private Label label1;
        private Label label2;
        private Label label5;
        private Label label6;
        private NumericUpDown nAmount2;
        private NumericUpDown nAmount1;
        private NumericUpDown nAmount3;
        private NumericUpDown nAmount5;
        private NumericUpDown nAmount4;
        private TrackBar sAmount2;
        private TrackBar sAmount1;
        private TrackBar sAmount3;
        private TrackBar sAmount4;
        private GroupBox groupBox1;
        private Label label3;
        private Label label4;
        private Label label7;
        private Label label8;
        private CheckBox checkBox5;
        private CheckBox checkBox4;
        private CheckBox checkBox3;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        private Button rst1;
        private Button rst2;
        private Button rst3;
        private Button rst4;
        private Button rst5;
        private Button rst6;
        private Label label9;
        private TrackBar sAmount6;
        private NumericUpDown nAmount6;
        private Label label10;
        private CheckBox checkBox6;
        private TrackBar sAmount5;

        public SpiroGraphConfigDialog()
        {
            InitializeComponent();
        }

        protected override void InitialInitToken()
        {
            // These defaults are the same numbers and flags that buttonReset_Click and the rstN
            // buttons restore: amounts 5, 5, 50, 98, 0, 100, and only the third flag set.
            theEffectToken = new SpiroGraphConfigToken(5, 5, 50, 98, 0, 100, false, false, true, false, false, false);
        }

        /// <summary>
        /// Reads the sliders rather than the numeric boxes. Either would do, because every
        /// ValueChanged handler keeps each pair equal.
        /// </summary>
        protected override void InitTokenFromDialog()
        {
            ((SpiroGraphConfigToken)EffectToken).amount1 = sAmount1.Value;
            ((SpiroGraphConfigToken)EffectToken).amount2 = sAmount2.Value;
            ((SpiroGraphConfigToken)EffectToken).amount3 = sAmount3.Value;
            ((SpiroGraphConfigToken)EffectToken).amount4 = sAmount4.Value;
            ((SpiroGraphConfigToken)EffectToken).amount5 = sAmount5.Value;
            ((SpiroGraphConfigToken)EffectToken).amount6 = sAmount6.Value;
            ((SpiroGraphConfigToken)EffectToken).checkb1 = checkBox1.Checked;
            ((SpiroGraphConfigToken)EffectToken).checkb2 = checkBox2.Checked;
            ((SpiroGraphConfigToken)EffectToken).checkb3 = checkBox3.Checked;
            ((SpiroGraphConfigToken)EffectToken).checkb4 = checkBox4.Checked;
            ((SpiroGraphConfigToken)EffectToken).checkb5 = checkBox5.Checked;
            ((SpiroGraphConfigToken)EffectToken).checkb6 = checkBox6.Checked;
        }

        /// <summary>
        /// Every assignment here raises the control's ValueChanged or CheckedChanged event, so the
        /// partner control and the token are refreshed as each value lands. TrackBar and
        /// NumericUpDown throw ArgumentOutOfRangeException for values outside their range. A token
        /// must therefore hold amount1 in 3–25, amount2 and amount3 in 2–99, amount4 and amount6 in
        /// 1–300, and amount5 in -180–180.
        /// </summary>
        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            SpiroGraphConfigToken effectTokenCast = (SpiroGraphConfigToken)effectToken;
            this.sAmount1.Value = effectTokenCast.amount1;
            this.sAmount2.Value = effectTokenCast.amount2;
            this.sAmount3.Value = effectTokenCast.amount3;
            this.sAmount4.Value = effectTokenCast.amount4;
            this.sAmount5.Value = effectTokenCast.amount5;
            this.sAmount6.Value = effectTokenCast.amount6;
            this.nAmount1.Value = effectTokenCast.amount1;
            this.nAmount2.Value = effectTokenCast.amount2;
            this.nAmount3.Value = effectTokenCast.amount3;
            this.nAmount4.Value = effectTokenCast.amount4;
            this.nAmount5.Value = effectTokenCast.amount5;
            this.nAmount6.Value = effectTokenCast.amount6;
            this.checkBox1.Checked = effectTokenCast.checkb1;
            this.checkBox2.Checked = effectTokenCast.checkb2;
            this.checkBox3.Checked = effectTokenCast.checkb3;
            this.checkBox4.Checked = effectTokenCast.checkb4;
            this.checkBox5.Checked = effectTokenCast.checkb5;
            this.checkBox6.Checked = effectTokenCast.checkb6;
        }

        /// <summary>
        /// Releases the designer container if one was created, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                components = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds all controls with BeginInit/SuspendLayout so that range and value settings are
        /// applied together before layout runs. The slider and numeric ranges are set pair by pair
        /// to the same limits. nAmount5's Minimum uses the decimal(int[]) constructor, where the
        /// sign bit in the fourth element makes it -180. The caption texts are picked by CICC
        /// before the controls are added to the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.nAmount2 = new System.Windows.Forms.NumericUpDown();
            this.nAmount1 = new System.Windows.Forms.NumericUpDown();
            this.nAmount3 = new System.Windows.Forms.NumericUpDown();
            this.nAmount5 = new System.Windows.Forms.NumericUpDown();
            this.nAmount4 = new System.Windows.Forms.NumericUpDown();
            this.drawing_options = new System.Windows.Forms.GroupBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.sAmount2 = new System.Windows.Forms.TrackBar();
            this.sAmount1 = new System.Windows.Forms.TrackBar();
            this.sAmount3 = new System.Windows.Forms.TrackBar();
            this.sAmount4 = new System.Windows.Forms.TrackBar();
            this.sAmount5 = new System.Windows.Forms.TrackBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rst5 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.rst1 = new System.Windows.Forms.Button();
            this.rst2 = new System.Windows.Forms.Button();
            this.rst3 = new System.Windows.Forms.Button();
            this.rst4 = new System.Windows.Forms.Button();
            this.rst6 = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.sAmount6 = new System.Windows.Forms.TrackBar();
            this.nAmount6 = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount4)).BeginInit();
            this.drawing_options.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount5)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount6)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(437, 252);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += buttonCancel_Click;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(356, 252);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += buttonOk_Click;
            // 
            // buttonReset
            // 
            this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReset.Location = new System.Drawing.Point(256, 252);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(85, 23);
            this.buttonReset.TabIndex = 7;
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += buttonReset_Click;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(170, 161);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 19;
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(170, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 8;
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(170, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 13);
            this.label5.TabIndex = 7;
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(170, 112);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 13);
            this.label6.TabIndex = 6;
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // nAmount2
            // 
            this.nAmount2.Location = new System.Drawing.Point(392, 61);
            this.nAmount2.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nAmount2.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nAmount2.Name = "nAmount2";
            this.nAmount2.Size = new System.Drawing.Size(68, 20);
            this.nAmount2.TabIndex = 3;
            this.nAmount2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nAmount2.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nAmount2.ValueChanged += nAmount2_ValueChanged;
            // 
            // nAmount1
            // 
            this.nAmount1.Location = new System.Drawing.Point(392, 12);
            this.nAmount1.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.nAmount1.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nAmount1.Name = "nAmount1";
            this.nAmount1.Size = new System.Drawing.Size(68, 20);
            this.nAmount1.TabIndex = 0;
            this.nAmount1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nAmount1.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nAmount1.ValueChanged += nAmount1_ValueChanged;
            // 
            // nAmount3
            // 
            this.nAmount3.Location = new System.Drawing.Point(392, 110);
            this.nAmount3.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nAmount3.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nAmount3.Name = "nAmount3";
            this.nAmount3.Size = new System.Drawing.Size(68, 20);
            this.nAmount3.TabIndex = 2;
            this.nAmount3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nAmount3.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nAmount3.ValueChanged += nAmount3_ValueChanged;
            // 
            // nAmount5
            // 
            this.nAmount5.Location = new System.Drawing.Point(11, 49);
            this.nAmount5.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nAmount5.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.nAmount5.Name = "nAmount5";
            this.nAmount5.Size = new System.Drawing.Size(52, 20);
            this.nAmount5.TabIndex = 1;
            this.nAmount5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nAmount5.ValueChanged += nAmount5_ValueChanged;
            // 
            // nAmount4
            // 
            this.nAmount4.Location = new System.Drawing.Point(392, 159);
            this.nAmount4.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nAmount4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nAmount4.Name = "nAmount4";
            this.nAmount4.Size = new System.Drawing.Size(68, 20);
            this.nAmount4.TabIndex = 50;
            this.nAmount4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nAmount4.Value = new decimal(new int[] {
            98,
            0,
            0,
            0});
            this.nAmount4.ValueChanged += nAmount4_ValueChanged;
            // 
            // drawing_options
            // 
            this.drawing_options.Controls.Add(this.checkBox6);
            this.drawing_options.Controls.Add(this.checkBox5);
            this.drawing_options.Controls.Add(this.checkBox4);
            this.drawing_options.Controls.Add(this.checkBox3);
            this.drawing_options.Controls.Add(this.checkBox2);
            this.drawing_options.Controls.Add(this.checkBox1);
            this.drawing_options.Location = new System.Drawing.Point(6, 98);
            this.drawing_options.Name = "drawing_options";
            this.drawing_options.Size = new System.Drawing.Size(164, 164);
            this.drawing_options.TabIndex = 17;
            this.drawing_options.TabStop = false;
            // 
            // checkBox6
            // 
            this.checkBox6.AutoSize = true;
            this.checkBox6.Location = new System.Drawing.Point(6, 66);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(146, 17);
            this.checkBox6.TabIndex = 5;
            this.checkBox6.UseVisualStyleBackColor = true;
            this.checkBox6.CheckedChanged += checkBox6_CheckedChanged;
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new System.Drawing.Point(6, 135);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(120, 17);
            this.checkBox5.TabIndex = 4;
            this.checkBox5.UseVisualStyleBackColor = true;
            this.checkBox5.CheckedChanged += checkBox5_CheckedChanged;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(6, 112);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(126, 17);
            this.checkBox4.TabIndex = 3;
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.CheckedChanged += checkBox4_CheckedChanged;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Location = new System.Drawing.Point(6, 89);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(154, 17);
            this.checkBox3.TabIndex = 2;
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += checkBox3_CheckedChanged;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(6, 43);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(137, 17);
            this.checkBox2.TabIndex = 1;
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += checkBox2_CheckedChanged;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(7, 20);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(57, 17);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += checkBox1_CheckedChanged;
            // 
            // sAmount2
            // 
            this.sAmount2.Location = new System.Drawing.Point(231, 61);
            this.sAmount2.Maximum = 99;
            this.sAmount2.Minimum = 2;
            this.sAmount2.Name = "sAmount2";
            this.sAmount2.Size = new System.Drawing.Size(155, 45);
            this.sAmount2.TabIndex = 0;
            this.sAmount2.TickFrequency = 10;
            this.sAmount2.Value = 5;
            this.sAmount2.ValueChanged += sAmount2_ValueChanged;
            // 
            // sAmount1
            // 
            this.sAmount1.Location = new System.Drawing.Point(231, 12);
            this.sAmount1.Maximum = 25;
            this.sAmount1.Minimum = 3;
            this.sAmount1.Name = "sAmount1";
            this.sAmount1.Size = new System.Drawing.Size(155, 45);
            this.sAmount1.TabIndex = 0;
            this.sAmount1.Value = 5;
            this.sAmount1.ValueChanged += sAmount1_ValueChanged;
            // 
            // sAmount3
            // 
            this.sAmount3.Location = new System.Drawing.Point(231, 110);
            this.sAmount3.Maximum = 99;
            this.sAmount3.Minimum = 2;
            this.sAmount3.Name = "sAmount3";
            this.sAmount3.Size = new System.Drawing.Size(155, 45);
            this.sAmount3.TabIndex = 13;
            this.sAmount3.TickFrequency = 10;
            this.sAmount3.Value = 50;
            this.sAmount3.ValueChanged += sAmount3_ValueChanged;
            // 
            // sAmount4
            // 
            this.sAmount4.LargeChange = 20;
            this.sAmount4.Location = new System.Drawing.Point(231, 159);
            this.sAmount4.Maximum = 300;
            this.sAmount4.Minimum = 1;
            this.sAmount4.Name = "sAmount4";
            this.sAmount4.Size = new System.Drawing.Size(155, 45);
            this.sAmount4.TabIndex = 20;
            this.sAmount4.TickFrequency = 30;
            this.sAmount4.Value = 98;
            this.sAmount4.ValueChanged += sAmount4_ValueChanged;
            // 
            // sAmount5
            // 
            this.sAmount5.LargeChange = 12;
            this.sAmount5.Location = new System.Drawing.Point(10, 15);
            this.sAmount5.Maximum = 180;
            this.sAmount5.Minimum = -180;
            this.sAmount5.Name = "sAmount5";
            this.sAmount5.Size = new System.Drawing.Size(145, 45);
            this.sAmount5.TabIndex = 52;
            this.sAmount5.TickFrequency = 36;
            this.sAmount5.ValueChanged += sAmount5_Changed;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rst5);
            this.groupBox1.Controls.Add(this.nAmount5);
            this.groupBox1.Controls.Add(this.sAmount5);
            this.groupBox1.Location = new System.Drawing.Point(6, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(164, 76);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            // 
            // rst5
            // 
            this.rst5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rst5.Location = new System.Drawing.Point(112, 49);
            this.rst5.Name = "rst5";
            this.rst5.Size = new System.Drawing.Size(46, 22);
            this.rst5.TabIndex = 59;
            this.rst5.UseVisualStyleBackColor = true;
            this.rst5.Click += rst5_Click;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(392, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 51;
            this.label3.Text = "(3 - 25)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(392, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 52;
            this.label4.Text = "(2 - 99)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(392, 133);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 13);
            this.label7.TabIndex = 53;
            this.label7.Text = "(2 - 99)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(392, 182);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(46, 13);
            this.label8.TabIndex = 54;
            this.label8.Text = "(1 - 300)";
            this.label8.Click += label8_Click;
            // 
            // rst1
            // 
            this.rst1.Location = new System.Drawing.Point(466, 11);
            this.rst1.Name = "rst1";
            this.rst1.Size = new System.Drawing.Size(46, 22);
            this.rst1.TabIndex = 55;
            this.rst1.UseVisualStyleBackColor = true;
            this.rst1.Click += rst1_Click;
            // 
            // rst2
            // 
            this.rst2.Location = new System.Drawing.Point(466, 60);
            this.rst2.Name = "rst2";
            this.rst2.Size = new System.Drawing.Size(46, 22);
            this.rst2.TabIndex = 56;
            this.rst2.UseVisualStyleBackColor = true;
            this.rst2.Click += rst2_Click;
            // 
            // rst3
            // 
            this.rst3.Location = new System.Drawing.Point(466, 109);
            this.rst3.Name = "rst3";
            this.rst3.Size = new System.Drawing.Size(46, 22);
            this.rst3.TabIndex = 57;
            this.rst3.UseVisualStyleBackColor = true;
            this.rst3.Click += rst3_Click;
            // 
            // rst4
            // 
            this.rst4.Location = new System.Drawing.Point(466, 158);
            this.rst4.Name = "rst4";
            this.rst4.Size = new System.Drawing.Size(46, 22);
            this.rst4.TabIndex = 58;
            this.rst4.UseVisualStyleBackColor = true;
            this.rst4.Click += rst4_Click;
            // 
            // rst6
            // 
            this.rst6.Location = new System.Drawing.Point(466, 207);
            this.rst6.Name = "rst6";
            this.rst6.Size = new System.Drawing.Size(46, 22);
            this.rst6.TabIndex = 63;
            this.rst6.UseVisualStyleBackColor = true;
            this.rst6.Click += rst6_Click;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(392, 231);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 13);
            this.label9.TabIndex = 62;
            this.label9.Text = "(1 - 300)";
            // 
            // sAmount6
            // 
            this.sAmount6.LargeChange = 20;
            this.sAmount6.Location = new System.Drawing.Point(231, 208);
            this.sAmount6.Maximum = 300;
            this.sAmount6.Minimum = 1;
            this.sAmount6.Name = "sAmount6";
            this.sAmount6.Size = new System.Drawing.Size(155, 45);
            this.sAmount6.TabIndex = 60;
            this.sAmount6.TickFrequency = 30;
            this.sAmount6.Value = 100;
            this.sAmount6.ValueChanged += sAmount6_ValueChanged;
            // 
            // nAmount6
            // 
            this.nAmount6.Location = new System.Drawing.Point(392, 208);
            this.nAmount6.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nAmount6.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nAmount6.Name = "nAmount6";
            this.nAmount6.Size = new System.Drawing.Size(68, 20);
            this.nAmount6.TabIndex = 61;
            this.nAmount6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nAmount6.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nAmount6.ValueChanged += nAmount6_ValueChanged;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(170, 210);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(61, 13);
            this.label10.TabIndex = 59;
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            if (CICC == "French")
            {
                this.buttonCancel.Text = "Annuler";
                this.buttonReset.Text = "Reset tout";

                this.label2.Text = "Sommets";
                this.label5.Text = "Densité";
                this.label6.Text = "Profondeur";
                this.label1.Text = "Zoom";
                this.label10.Text = "Dégradé";

                this.drawing_options.Text = "Options de dessin";
                this.checkBox1.Text = "Lignes";
                this.checkBox2.Text = "Inverser couleurs lignes";
                this.checkBox6.Text = "Lignes noires et blanches";
                this.checkBox3.Text = "Rempli avec couleur pleine";
                this.checkBox4.Text = "Rempli avec gradient";
                this.checkBox5.Text = "Utiliser taille d'image";
                this.groupBox1.Text = "Rotation";

                this.rst1.Text = "Reset";
                this.rst2.Text = "Reset";
                this.rst3.Text = "Reset";
                this.rst4.Text = "Reset";
                this.rst5.Text = "Reset";
                this.rst6.Text = "Reset";
            }
            else if (CICC == "Russian")
            {
                this.buttonCancel.Text = "Отмена";
                this.buttonReset.Text = "Сбросить все";

                this.label2.Text = "Углы";
                this.label5.Text = "Плотность";
                this.label6.Text = "Глубина";
                this.label1.Text = "Масштаб";
                this.label10.Text = "Градиент";

                this.drawing_options.Text = "Варианты рисования";
                this.checkBox1.Text = "Линии";
                this.checkBox2.Text = "Инверсия цвета линий";
                this.checkBox6.Text = "Черно-белые линии";
                this.checkBox3.Text = "Заливка цветом";
                this.checkBox4.Text = "Заливка градиентом";
                this.checkBox5.Text = "Уместить в вид";
                this.groupBox1.Text = "Поворот";

                this.rst1.Text = "Сброс";
                this.rst2.Text = "Сброс";
                this.rst3.Text = "Сброс";
                this.rst4.Text = "Сброс";
                this.rst5.Text = "Сброс";
                this.rst6.Text = "Сброс";
            }
            else
            {
                this.buttonCancel.Text = "Cancel";
                this.buttonReset.Text = "Reset all";

                this.label2.Text = "Angles";
                this.label5.Text = "Density";
                this.label6.Text = "Depth";
                this.label1.Text = "Zoom";
                this.label10.Text = "Gradient";

                this.drawing_options.Text = "Drawing options";
                this.checkBox1.Text = "Lines";
                this.checkBox2.Text = "Lines switched color";
                this.checkBox6.Text = "Black && White lines";
                this.checkBox3.Text = "Filled with solid color";
                this.checkBox4.Text = "Filled with gradient";
                this.checkBox5.Text = "Fit image size";
                this.groupBox1.Text = "Rotation";

                this.rst1.Text = "Reset";
                this.rst2.Text = "Reset";
                this.rst3.Text = "Reset";
                this.rst4.Text = "Reset";
                this.rst5.Text = "Reset";
                this.rst6.Text = "Reset";
            }
            // 
            // SpiroGraphConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(519, 283);
            this.Controls.Add(this.rst6);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.sAmount6);
            this.Controls.Add(this.nAmount6);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.rst4);
            this.Controls.Add(this.rst3);
            this.Controls.Add(this.rst2);
            this.Controls.Add(this.rst1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.sAmount4);
            this.Controls.Add(this.sAmount3);
            this.Controls.Add(this.sAmount1);
            this.Controls.Add(this.sAmount2);
            this.Controls.Add(this.nAmount4);
            this.Controls.Add(this.nAmount3);
            this.Controls.Add(this.nAmount1);
            this.Controls.Add(this.nAmount2);
            this.Controls.Add(this.drawing_options);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "SpiroGraphConfigDialog";
            if (CICC == "French")
            {
                this.Text = "Spirographe";
            }
            else if (CICC == "Russian")
            {
                this.Text = "Спирограф";
            }
            else
            {
                this.Text = "Spirograph";
            }
            ((System.ComponentModel.ISupportInitialize)(this.nAmount2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount4)).EndInit();
            this.drawing_options.ResumeLayout(false);
            this.drawing_options.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount5)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Setting sAmount1 raises sAmount1_ValueChanged, which writes the same number back into
        /// nAmount1. Because neither control raises ValueChanged when the value is unchanged, the
        /// echo stops after one round trip. Example: typing 7 moves the slider to 7; the slider
        /// handler sets nAmount1 to 7 (no event) and calls FinishTokenUpdate; control then returns
        /// here and FinishTokenUpdate runs a second time.
        /// </summary>
        private void nAmount1_ValueChanged(object sender, EventArgs e)
        {
            if (nAmount1.Value < nAmount1.Minimum)
            {
                nAmount1.Value = (int)nAmount1.Minimum;
            }
            if (nAmount1.Value > nAmount1.Maximum)
            {
                nAmount1.Value = (int)nAmount1.Maximum;
            }
            sAmount1.Value = (int)nAmount1.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// Mirror of nAmount1_ValueChanged for slider moves. The slider's int value is converted
        /// implicitly to decimal for the numeric box.
        /// </summary>
        private void sAmount1_ValueChanged(object sender, EventArgs e)
        {
            if (sAmount1.Value < sAmount1.Minimum)
            {
                sAmount1.Value = sAmount1.Minimum;
            }
            if (sAmount1.Value > sAmount1.Maximum)
            {
                sAmount1.Value = sAmount1.Maximum;
            }
            nAmount1.Value = sAmount1.Value;
            this.FinishTokenUpdate();
        }
        
        /// <summary>
        /// Same pairing as amount 1, with the 2–99 range.
        /// </summary>
        private void nAmount2_ValueChanged(object sender, EventArgs e)
        {
            if (nAmount2.Value < nAmount2.Minimum)
            {
                nAmount2.Value = (int)nAmount2.Minimum;
            }
            if (nAmount2.Value > nAmount2.Maximum)
            {
                nAmount2.Value = (int)nAmount2.Maximum;
            }
            sAmount2.Value = (int)nAmount2.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// Slider side of the amount 2 pair.
        /// </summary>
        private void sAmount2_ValueChanged(object sender, EventArgs e)
        {
            if (sAmount2.Value < sAmount2.Minimum)
            {
                sAmount2.Value = sAmount2.Minimum;
            }
            if (sAmount2.Value > sAmount2.Maximum)
            {
                sAmount2.Value = sAmount2.Maximum;
            }
            nAmount2.Value = sAmount2.Value;
            this.FinishTokenUpdate();
        }
        
        /// <summary>
        /// Same pairing as amount 1, with the 2–99 range.
        /// </summary>
        private void nAmount3_ValueChanged(object sender, EventArgs e)
        {
            if (nAmount3.Value < nAmount3.Minimum)
            {
                nAmount3.Value = (int)nAmount3.Minimum;
            }
            if (nAmount3.Value > nAmount3.Maximum)
            {
                nAmount3.Value = (int)nAmount3.Maximum;
            }
            sAmount3.Value = (int)nAmount3.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// Slider side of the amount 3 pair.
        /// </summary>
        private void sAmount3_ValueChanged(object sender, EventArgs e)
        {
            if (sAmount3.Value < sAmount3.Minimum)
            {
                sAmount3.Value = sAmount3.Minimum;
            }
            if (sAmount3.Value > sAmount3.Maximum)
            {
                sAmount3.Value = sAmount3.Maximum;
            }
            nAmount3.Value = sAmount3.Value;
            this.FinishTokenUpdate();
        }

        /// <summary>
        /// Slider and numeric box share the -180 to 180 range, so the copy always fits nAmount5.
        /// The numeric handler then echoes the value back once.
        /// </summary>
        private void sAmount5_Changed(object sender, EventArgs e)
        {
            nAmount5.Value = sAmount5.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// Numeric side of the rotation pair. Zero is the centre that rst5_Click restores.
        /// </summary>
        private void nAmount5_ValueChanged(object sender, EventArgs e)
        {
            if (nAmount5.Value < nAmount5.Minimum)
            {
                nAmount5.Value = (int)nAmount5.Minimum;
            }
            if (nAmount5.Value > nAmount5.Maximum)
            {
                nAmount5.Value = (int)nAmount5.Maximum;
            }
            sAmount5.Value = (int)nAmount5.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// Same pairing as amount 1, with the 1–300 range.
        /// </summary>
        private void nAmount4_ValueChanged(object sender, EventArgs e)
        {
            if (nAmount4.Value < nAmount4.Minimum)
            {
                nAmount4.Value = (int)nAmount4.Minimum;
            }
            if (nAmount4.Value > nAmount4.Maximum)
            {
                nAmount4.Value = (int)nAmount4.Maximum;
            }
            sAmount4.Value = (int)nAmount4.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// Slider side of the amount 4 pair.
        /// </summary>
        private void sAmount4_ValueChanged(object sender, EventArgs e)
        {
            if (sAmount4.Value < sAmount4.Minimum)
            {
                sAmount4.Value = sAmount4.Minimum;
            }
            if (sAmount4.Value > sAmount4.Maximum)
            {
                sAmount4.Value = sAmount4.Maximum;
            }
            nAmount4.Value = sAmount4.Value;
            this.FinishTokenUpdate();
        }

        /// <summary>
        /// Same pairing as amount 1, with the 1–300 range.
        /// </summary>
        private void nAmount6_ValueChanged(object sender, EventArgs e)
        {
            if (nAmount6.Value < nAmount6.Minimum)
            {
                nAmount6.Value = (int)nAmount6.Minimum;
            }
            if (nAmount6.Value > nAmount6.Maximum)
            {
                nAmount6.Value = (int)nAmount6.Maximum;
            }
            sAmount6.Value = (int)nAmount6.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// Slider side of the amount 6 pair.
        /// </summary>
        private void sAmount6_ValueChanged(object sender, EventArgs e)
        {
            if (sAmount6.Value < sAmount6.Minimum)
            {
                sAmount6.Value = sAmount6.Minimum;
            }
            if (sAmount6.Value > sAmount6.Maximum)
            {
                sAmount6.Value = sAmount6.Maximum;
            }
            nAmount6.Value = sAmount6.Value;
            this.FinishTokenUpdate();
        }

        /// <summary>
        /// The token is brought up to date before DialogResult is set, so the caller reading the OK
        /// result sees the final values.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            FinishTokenUpdate();
            DialogResult = DialogResult.OK;
            Close();
        }
        
        /// <summary>
        /// buttonCancel already carries DialogResult.Cancel and is the form's CancelButton, so
        /// closing here reports Cancel.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        
        /// <summary>
        /// Each numeric assignment already moves its slider through the handlers, so the later
        /// slider assignments find equal values and raise no events. Setting checkBox3 true runs
        /// its handler, which clears checkBox4 before checkBox4 is set false explicitly. The token
        /// is then written straight from the numeric boxes, casting their decimals to int, and
        /// FinishTokenUpdate is called once more.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            nAmount1.Value = 5;
            nAmount2.Value = 5;
            nAmount3.Value = 50;
            nAmount4.Value = 98;
            nAmount5.Value = 0;
            nAmount6.Value = 100;

            sAmount1.Value = 5;
            sAmount2.Value = 5;
            sAmount3.Value = 50;
            sAmount4.Value = 98;
            sAmount5.Value = 0;
            sAmount6.Value = 100;

            checkBox1.Checked = false;
            checkBox2.Checked = false;
            checkBox3.Checked = true;
            checkBox4.Checked = false;
            checkBox5.Checked = false;
            checkBox6.Checked = false;

            ((SpiroGraphConfigToken)EffectToken).amount1 = (int)nAmount1.Value;
            ((SpiroGraphConfigToken)EffectToken).amount2 = (int)nAmount2.Value;
            ((SpiroGraphConfigToken)EffectToken).amount3 = (int)nAmount3.Value;
            ((SpiroGraphConfigToken)EffectToken).amount4 = (int)nAmount4.Value;
            ((SpiroGraphConfigToken)EffectToken).amount5 = (int)nAmount5.Value;
            ((SpiroGraphConfigToken)EffectToken).amount6 = (int)nAmount6.Value;
            ((SpiroGraphConfigToken)EffectToken).checkb1 = checkBox1.Checked;
            ((SpiroGraphConfigToken)EffectToken).checkb2 = checkBox2.Checked;
            ((SpiroGraphConfigToken)EffectToken).checkb3 = checkBox3.Checked;
            ((SpiroGraphConfigToken)EffectToken).checkb4 = checkBox4.Checked;
            ((SpiroGraphConfigToken)EffectToken).checkb5 = checkBox5.Checked;
            ((SpiroGraphConfigToken)EffectToken).checkb6 = checkBox6.Checked;

            FinishTokenUpdate();
        }

        /// <summary>
        /// Lines and switched-colour lines exclude each other; both may still be off. Clearing
        /// checkBox2 raises its handler, which sees it unchecked, changes nothing, and only calls
        /// FinishTokenUpdate.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                checkBox2.Checked = false;
            }
            FinishTokenUpdate();
        }

        /// <summary>
        /// Counterpart of checkBox1_CheckedChanged for the same exclusive pair.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox2.Checked == true)
            {
                checkBox1.Checked = false;
            }
            FinishTokenUpdate();
        }

        /// <summary>
        /// Solid fill and gradient fill exclude each other in the same way as flags 1 and 2.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox3.Checked == true)
            {
                checkBox4.Checked = false;
            }
            FinishTokenUpdate();
        }

        /// <summary>
        /// Counterpart of checkBox3_CheckedChanged, clearing the solid fill.
        /// </summary>
        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox4.Checked == true)
            {
                checkBox3.Checked = false;
            }
            FinishTokenUpdate();
        }

        /// <summary>
        /// Independent flag; no other box is touched.
        /// </summary>
        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        /// <summary>
        /// Independent flag; no other box is touched.
        /// </summary>
        private void checkBox6_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        /// <summary>
        /// Restores amount 1 to its default of 5. The numeric assignment already syncs the slider,
        /// so the second line only matters if the handlers did not fire.
        /// </summary>
        private void rst1_Click(object sender, EventArgs e)
        {
            nAmount1.Value = 5;
            sAmount1.Value = 5;
            FinishTokenUpdate();
        }

        private void rst2_Click(object sender, EventArgs e)
        {
            nAmount2.Value = 5;
            sAmount2.Value = 5;
            FinishTokenUpdate();
        }

        private void rst3_Click(object sender, EventArgs e)
        {
            nAmount3.Value = 50;
            sAmount3.Value = 50;
            FinishTokenUpdate();
        }

        private void rst4_Click(object sender, EventArgs e)
        {
            nAmount4.Value = 98;
            sAmount4.Value = 98;
            FinishTokenUpdate();
        }

        /// <summary>
        /// Rotation resets to 0, the centre of the -180 to 180 range.
        /// </summary>
        private void rst5_Click(object sender, EventArgs e)
        {
            nAmount5.Value = 0;
            sAmount5.Value = 0;
            FinishTokenUpdate();
        }

        /// <summary>
        /// Restores amount 6 to its default of 100.
        /// </summary>
        private void rst6_Click(object sender, EventArgs e)
        {
            nAmount6.Value = 100;
            sAmount6.Value = 100;
            FinishTokenUpdate();
        }

        private void label8_Click(object sender, EventArgs e)
        {
        }
    }
}
