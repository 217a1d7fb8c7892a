/*
 * Configuration dialog for a Paint.NET effect whose captions describe generated shapes. It has six
 * parameters that each pair a numeric box with a track bar, one vertical track bar on its own,
 * four check boxes and five shape radio buttons, and it keeps all of them in step with a
 * KaleidoGenConfigToken. The base dialog drives the token's life cycle: InitialInitToken supplies
 * the defaults, InitDialogFromToken loads a token into the controls, and InitTokenFromDialog
 * copies the controls back into the token. Every control handler ends with FinishTokenUpdate, so
 * each edit is handed back to the base dialog. Captions are chosen once, while the form is built,
 * from the UI culture's English name.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

#pragma warning disable 1591

namespace PaintDotNet.Effects
{
    /// <summary>
    /// Derives from EffectConfigDialog, so the base class decides when the three token overrides
    /// run; the handlers below only change controls or token fields and then call
    /// FinishTokenUpdate.
    /// </summary>
    public class KaleidoGenConfigDialog : EffectConfigDialog
    {

        #region Локализация
        public static String CICC = CultureInfo.CurrentUICulture.EnglishName;//Определяем язык системы и присваиваем это значение константе CICC.
        /// <summary>
        /// Container released by Dispose; nothing in InitializeComponent adds to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;// Создаем переменную.
        #endregion

        #region Объявление элементов на форме эффекта.
        private Button buttonCancel;
        private Button buttonOk;
        private Button buttonReset;
        private Button rst1;
        private Button rst2;
        private Button rst3;
        private Label label1;
        private Label label2;
        private Label label5;
        /// <summary>
        /// Each nAmountN is mirrored by sAmountN with the same Minimum and Maximum, so a value
        /// copied between the two always fits.
        /// </summary>
        private NumericUpDown nAmount1;
        private NumericUpDown nAmount2;
        private NumericUpDown nAmount3;
        private TrackBar sAmount1;
        private TrackBar sAmount2;
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private Button button1;
        private GroupBox groupBox1;
        private RadioButton radioButton5;
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        private RadioButton radioButton1;

        private Button rst4;
        private NumericUpDown nAmount4;
        private Label label3;
        private TrackBar sAmount4;
        private Button rst5;
        private NumericUpDown nAmount5;
        private Label label4;
        private TrackBar sAmount5;
        private CheckBox checkBox4;
        private Button rst6;
        private NumericUpDown nAmount6;
        private Label label6;
        private TrackBar sAmount6;
        private RadioButton radioButton4;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        /// <summary>
        /// Has no numeric partner; its value goes to the token's amount7 directly from the slider.
        /// </summary>
        private TrackBar sAmount7;
        private TrackBar sAmount3;
        #endregion

        #region Конструктор, инициализация при запуске, и выделение ресурсов

        /// <summary>
        /// All controls, ranges, event wiring and localized captions are set up here before the
        /// base class loads any token.
        /// </summary>
        public KaleidoGenConfigDialog()
        {
            InitializeComponent();// Загружаем наш код.
        }

        protected override void InitialInitToken()
        {
            // The twelve arguments are the same values, in the same order, that buttonReset writes
            // to the token fields: 5, 200, 200, 200, 200, 128, 20, then true, false, false, false
            // and shape 1.
            theEffectToken = new KaleidoGenConfigToken(5, 200, 200, 200, 200, 128, 20, true, false, false, false, 1);
        }

        /// <summary>
        /// Copies control state into the current token; the (int) casts drop no digits because the
        /// numeric boxes keep the default of zero decimal places.
        /// </summary>
        protected override void InitTokenFromDialog()
        {
            ((KaleidoGenConfigToken)EffectToken).amount1 = (int)nAmount1.Value;
            ((KaleidoGenConfigToken)EffectToken).amount2 = (int)nAmount2.Value;
            ((KaleidoGenConfigToken)EffectToken).amount3 = (int)nAmount3.Value;
            ((KaleidoGenConfigToken)EffectToken).amount4 = (int)nAmount4.Value;
            ((KaleidoGenConfigToken)EffectToken).amount5 = (int)nAmount5.Value;
            ((KaleidoGenConfigToken)EffectToken).amount6 = (int)nAmount6.Value;
            ((KaleidoGenConfigToken)EffectToken).amount7 = sAmount7.Value;
            ((KaleidoGenConfigToken)EffectToken).antia = checkBox1.Checked;
            ((KaleidoGenConfigToken)EffectToken).fgrad = checkBox2.Checked;
            ((KaleidoGenConfigToken)EffectToken).bordr = checkBox3.Checked;
            ((KaleidoGenConfigToken)EffectToken).greyc = checkBox4.Checked;
            ((KaleidoGenConfigToken)EffectToken).shapes = 1;
            // The radio buttons share groupBox1 and so are mutually exclusive, leaving shapes at
            // the preset 1 unless one of buttons 2 to 5 is checked; the result is the number of
            // the checked button, 1 to 5.
            if (radioButton2.Checked){((KaleidoGenConfigToken)EffectToken).shapes = 2;}
            if (radioButton3.Checked){((KaleidoGenConfigToken)EffectToken).shapes = 3;}
            if (radioButton4.Checked){((KaleidoGenConfigToken)EffectToken).shapes = 4;}
            if (radioButton5.Checked){((KaleidoGenConfigToken)EffectToken).shapes = 5;}
        }

        /// <summary>
        /// Works on a clone, so loading controls never writes back into the token passed in.
        /// </summary>
        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            KaleidoGenConfigToken token = (KaleidoGenConfigToken)effectToken.Clone();
            // NumericUpDown.Value throws if set outside Minimum..Maximum, so token values must
            // stay within the control ranges: amount1 1 to 50, amount2, amount4 and amount5 1 to
            // 1000, amount3 1 to 100000, amount6 0 to 255, and amount7 1 to 300 for sAmount7.
            this.nAmount1.Value = token.amount1;
            this.nAmount2.Value = token.amount2;
            this.nAmount3.Value = token.amount3;
            this.nAmount4.Value = token.amount4;
            this.nAmount5.Value = token.amount5;
            this.nAmount6.Value = token.amount6;
            // These assignments repeat what the nAmount handlers have already mirrored. For a
            // value equal to the current one the track bar raises no event.
            this.sAmount1.Value = token.amount1;
            this.sAmount2.Value = token.amount2;
            this.sAmount3.Value = token.amount3;
            this.sAmount4.Value = token.amount4;
            this.sAmount5.Value = token.amount5;
            this.sAmount6.Value = token.amount6;
            this.sAmount7.Value = token.amount7;
            this.checkBox1.Checked = token.antia;
            this.checkBox2.Checked = token.fgrad;
            this.checkBox3.Checked = token.bordr;
            this.checkBox4.Checked = token.greyc;
            // A shapes value outside 1 to 5 matches no branch, so the radio buttons keep their
            // previous state.
            if (token.shapes == 1){this.radioButton1.Checked = true;}
            if (token.shapes == 2){this.radioButton2.Checked = true;}
            if (token.shapes == 3){this.radioButton3.Checked = true;}
            if (token.shapes == 4){this.radioButton4.Checked = true;}
            if (token.shapes == 5){this.radioButton5.Checked = true;}
            FinishTokenUpdate();
        }

        /// <summary>
        /// Standard dispose pattern: the container is released only when called with disposing set
        /// to true.
        /// </summary>
        protected override void Dispose(bool disposing)// Освобождение пространства используемой памяти, чтобы другие процессы e эффекты имели возможность его использовать.
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // Clearing the field makes a second Dispose call skip the container.
                components = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Инициализация формы, параметры
        /// <summary>
        /// BeginInit and SuspendLayout hold off validation and layout until every property is set;
        /// the matching EndInit and ResumeLayout calls at the end must stay paired with them.
        /// Captions come from an exact comparison of CICC with "French" or "Russian", and any other
        /// culture name gets the English texts.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.nAmount1 = new System.Windows.Forms.NumericUpDown();
            this.nAmount2 = new System.Windows.Forms.NumericUpDown();
            this.nAmount3 = new System.Windows.Forms.NumericUpDown();
            this.rst1 = new System.Windows.Forms.Button();
            this.rst2 = new System.Windows.Forms.Button();
            this.rst3 = new System.Windows.Forms.Button();
            this.sAmount1 = new System.Windows.Forms.TrackBar();
            this.sAmount2 = new System.Windows.Forms.TrackBar();
            this.sAmount3 = new System.Windows.Forms.TrackBar();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.sAmount7 = new System.Windows.Forms.TrackBar();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rst4 = new System.Windows.Forms.Button();
            this.nAmount4 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.sAmount4 = new System.Windows.Forms.TrackBar();
            this.rst5 = new System.Windows.Forms.Button();
            this.nAmount5 = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.sAmount5 = new System.Windows.Forms.TrackBar();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.rst6 = new System.Windows.Forms.Button();
            this.nAmount6 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.sAmount6 = new System.Windows.Forms.TrackBar();

            ((System.ComponentModel.ISupportInitialize)(this.nAmount1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount3)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount6)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(503, 294);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 27;
            this.buttonCancel.UseVisualStyleBackColor = true;

            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(422, 294);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 26;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReset.Location = new System.Drawing.Point(309, 294);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(84, 23);
            this.buttonReset.TabIndex = 25;
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 13);
            this.label1.TabIndex = 19;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(147, 13);
            this.label2.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(1, 212);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(103, 13);
            this.label5.TabIndex = 7;
            // 
            // nAmount1
            // 
            this.nAmount1.Location = new System.Drawing.Point(285, 10);
            this.nAmount1.Maximum = new decimal(new int[] {50, 0, 0, 0});
            this.nAmount1.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.nAmount1.Name = "nAmount1";
            this.nAmount1.Size = new System.Drawing.Size(56, 20);
            this.nAmount1.TabIndex = 2;
            this.nAmount1.TextAlign = HorizontalAlignment.Center;
            this.nAmount1.Value = new decimal(new int[] {5, 0, 0, 0});
            this.nAmount1.ValueChanged += new System.EventHandler(this.nAmount1_ValueChanged);
            //
            // nAmount2
            // 
            this.nAmount2.Location = new System.Drawing.Point(285, 60);
            this.nAmount2.Maximum = new decimal(new int[] {1000, 0, 0, 0});
            this.nAmount2.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.nAmount2.Name = "nAmount2";
            this.nAmount2.Size = new System.Drawing.Size(56, 20);
            this.nAmount2.TabIndex = 5;
            this.nAmount2.TextAlign = HorizontalAlignment.Center;
            this.nAmount2.Value = new decimal(new int[] {100, 0, 0, 0});
            this.nAmount2.ValueChanged += new System.EventHandler(this.nAmount2_ValueChanged);
            // 
            // nAmount3
            // 
            this.nAmount3.Location = new System.Drawing.Point(285, 210);
            this.nAmount3.Maximum = new decimal(new int[] {100000, 0, 0, 0});
            this.nAmount3.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.nAmount3.Name = "nAmount3";
            this.nAmount3.Size = new System.Drawing.Size(56, 20);
            this.nAmount3.TabIndex = 15;
            this.nAmount3.TextAlign = HorizontalAlignment.Center;
            this.nAmount3.Value = new decimal(new int[] {1000, 0, 0, 0});
            this.nAmount3.ValueChanged += new System.EventHandler(this.nAmount3_ValueChanged);
            // 
            // rst1
            // 
            this.rst1.Location = new System.Drawing.Point(347, 10);
            this.rst1.Name = "rst1";
            this.rst1.Size = new System.Drawing.Size(46, 20);
            this.rst1.TabIndex = 3;
            this.rst1.UseVisualStyleBackColor = true;
            this.rst1.Click += new System.EventHandler(this.rst1_Click);
            // 
            // rst2
            // 
            this.rst2.Location = new System.Drawing.Point(347, 60);
            this.rst2.Name = "rst2";
            this.rst2.Size = new System.Drawing.Size(46, 20);
            this.rst2.TabIndex = 6;
            this.rst2.UseVisualStyleBackColor = true;
            this.rst2.Click += new System.EventHandler(this.rst2_Click);
            // 
            // rst3
            // 
            this.rst3.Location = new System.Drawing.Point(347, 210);
            this.rst3.Name = "rst3";
            this.rst3.Size = new System.Drawing.Size(46, 20);
            this.rst3.TabIndex = 16;
            this.rst3.UseVisualStyleBackColor = true;
            this.rst3.Click += new System.EventHandler(this.rst3_Click);
            // 
            // sAmount1
            // 
            this.sAmount1.LargeChange = 20;
            this.sAmount1.Location = new System.Drawing.Point(152, 10);
            this.sAmount1.Maximum = 50;
            this.sAmount1.Minimum = 1;
            this.sAmount1.Name = "sAmount1";
            this.sAmount1.Size = new System.Drawing.Size(130, 45);
            this.sAmount1.SmallChange = 2;
            this.sAmount1.TabIndex = 1;
            this.sAmount1.TickFrequency = 10;
            this.sAmount1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sAmount1.Value = 5;
            this.sAmount1.Scroll += new System.EventHandler(this.sAmount1_ValueChanged);
            this.sAmount1.ValueChanged += new System.EventHandler(this.sAmount1_ValueChanged);
            // 
            // sAmount2
            // 
            this.sAmount2.Location = new System.Drawing.Point(152, 60);
            this.sAmount2.Maximum = 1000;
            this.sAmount2.Minimum = 1;
            this.sAmount2.Name = "sAmount2";
            this.sAmount2.Size = new System.Drawing.Size(130, 45);
            this.sAmount2.TabIndex = 4;
            this.sAmount2.TickFrequency = 100;
            this.sAmount2.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sAmount2.Value = 100;
            this.sAmount2.Scroll += new System.EventHandler(this.sAmount2_ValueChanged);
            this.sAmount2.ValueChanged += new System.EventHandler(this.sAmount2_ValueChanged);
            // 
            // sAmount3
            // 
            this.sAmount3.Location = new System.Drawing.Point(152, 210);
            this.sAmount3.Maximum = 100000;
            this.sAmount3.Minimum = 1;
            this.sAmount3.Name = "sAmount3";
            this.sAmount3.Size = new System.Drawing.Size(130, 45);
            this.sAmount3.TabIndex = 14;
            this.sAmount3.TickFrequency = 1000;
            this.sAmount3.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sAmount3.Value = 1000;
            this.sAmount3.Scroll += new System.EventHandler(this.sAmount3_ValueChanged);
            this.sAmount3.ValueChanged += new System.EventHandler(this.sAmount3_ValueChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(430, 187);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(94, 17);
            this.checkBox1.TabIndex = 21;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(430, 210);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(73, 17);
            this.checkBox2.TabIndex = 22;
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(430, 233);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(70, 17);
            this.checkBox3.TabIndex = 23;
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(120, 210);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(31, 22);
            this.button1.TabIndex = 13;
            this.button1.Text = "?";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.radioButton4);
            this.groupBox1.Controls.Add(this.radioButton5);
            this.groupBox1.Controls.Add(this.radioButton3);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Location = new System.Drawing.Point(400, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(180, 150);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.sAmount7);
            this.groupBox2.Location = new System.Drawing.Point(117, 30);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(59, 114);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            // 
            // sAmount7
            // 
            this.sAmount7.Location = new System.Drawing.Point(9, 18);
            this.sAmount7.Maximum = 300;
            this.sAmount7.Minimum = 1;
            this.sAmount7.Name = "sAmount7";
            this.sAmount7.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.sAmount7.Size = new System.Drawing.Size(45, 92);
            this.sAmount7.TabIndex = 18;
            this.sAmount7.TickFrequency = 30;
            this.sAmount7.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sAmount7.Value = 20;
            this.sAmount7.Scroll += new System.EventHandler(this.sAmount7_Scroll);
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(8, 92);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(98, 17);
            this.radioButton4.TabIndex = 4;
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(8, 116);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(90, 17);
            this.radioButton5.TabIndex = 3;
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(8, 68);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(70, 17);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(8, 44);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(111, 17);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(8, 20);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(96, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(82, 95);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(58, 10);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            // 
            // rst4
            // 
            this.rst4.Location = new System.Drawing.Point(347, 160);
            this.rst4.Name = "rst4";
            this.rst4.Size = new System.Drawing.Size(46, 20);
            this.rst4.TabIndex = 12;
            this.rst4.UseVisualStyleBackColor = true;
            this.rst4.Click += new System.EventHandler(this.rst4_Click);
            // 
            // nAmount4
            // 
            this.nAmount4.Location = new System.Drawing.Point(285, 160);
            this.nAmount4.Maximum = new decimal(new int[] {1000, 0, 0, 0});
            this.nAmount4.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.nAmount4.Name = "nAmount4";
            this.nAmount4.Size = new System.Drawing.Size(56, 20);
            this.nAmount4.TabIndex = 11;
            this.nAmount4.TextAlign = HorizontalAlignment.Center;
            this.nAmount4.Value = new decimal(new int[] {100, 0, 0, 0});
            this.nAmount4.ValueChanged += new System.EventHandler(this.nAmount4_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1, 162);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 13);
            this.label3.TabIndex = 63;
            // 
            // sAmount4
            // 
            this.sAmount4.Location = new System.Drawing.Point(152, 160);
            this.sAmount4.Maximum = 1000;
            this.sAmount4.Minimum = 1;
            this.sAmount4.Name = "sAmount4";
            this.sAmount4.Size = new System.Drawing.Size(130, 45);
            this.sAmount4.TabIndex = 10;
            this.sAmount4.TickFrequency = 100;
            this.sAmount4.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sAmount4.Value = 100;
            this.sAmount4.Scroll += new System.EventHandler(this.sAmount4_Scroll);
            // 
            // rst5
            // 
            this.rst5.Location = new System.Drawing.Point(347, 110);
            this.rst5.Name = "rst5";
            this.rst5.Size = new System.Drawing.Size(46, 20);
            this.rst5.TabIndex = 9;
            this.rst5.UseVisualStyleBackColor = true;
            this.rst5.Click += new System.EventHandler(this.rst5_Click);
            // 
            // nAmount5
            // 
            this.nAmount5.Location = new System.Drawing.Point(285, 110);
            this.nAmount5.Maximum = new decimal(new int[] {1000, 0, 0, 0});
            this.nAmount5.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.nAmount5.Name = "nAmount5";
            this.nAmount5.Size = new System.Drawing.Size(56, 20);
            this.nAmount5.TabIndex = 8;
            this.nAmount5.TextAlign = HorizontalAlignment.Center;
            this.nAmount5.Value = new decimal(new int[] {100, 0, 0, 0});
            this.nAmount5.ValueChanged += new System.EventHandler(this.nAmount5_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(1, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(146, 13);
            this.label4.TabIndex = 67;
            // 
            // sAmount5
            // 
            this.sAmount5.Location = new System.Drawing.Point(152, 110);
            this.sAmount5.Maximum = 1000;
            this.sAmount5.Minimum = 1;
            this.sAmount5.Name = "sAmount5";
            this.sAmount5.Size = new System.Drawing.Size(130, 45);
            this.sAmount5.TabIndex = 7;
            this.sAmount5.TickFrequency = 100;
            this.sAmount5.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sAmount5.Value = 100;
            this.sAmount5.Scroll += new System.EventHandler(this.sAmount5_Scroll);
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(430, 256);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(106, 17);
            this.checkBox4.TabIndex = 24;
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            // 
            // rst6
            // 
            this.rst6.Location = new System.Drawing.Point(347, 260);
            this.rst6.Name = "rst6";
            this.rst6.Size = new System.Drawing.Size(46, 20);
            this.rst6.TabIndex = 19;
            this.rst6.UseVisualStyleBackColor = true;
            this.rst6.Click += new System.EventHandler(this.rst6_Click);
            // 
            // nAmount6
            // 
            this.nAmount6.Location = new System.Drawing.Point(285, 260);
            this.nAmount6.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nAmount6.Name = "nAmount6";
            this.nAmount6.Size = new System.Drawing.Size(56, 20);
            this.nAmount6.TabIndex = 18;
            this.nAmount6.TextAlign = HorizontalAlignment.Center;
            this.nAmount6.Value = new decimal(new int[] {128, 0, 0, 0});
            this.nAmount6.ValueChanged += new System.EventHandler(this.nAmount6_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(1, 262);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(124, 13);
            this.label6.TabIndex = 72;
            // 
            // sAmount6
            // 
            this.sAmount6.Location = new System.Drawing.Point(152, 260);
            this.sAmount6.Maximum = 255;
            this.sAmount6.Name = "sAmount6";
            this.sAmount6.Size = new System.Drawing.Size(130, 45);
            this.sAmount6.TabIndex = 17;
            this.sAmount6.TickFrequency = 100;
            this.sAmount6.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sAmount6.Value = 128;
            this.sAmount6.Scroll += new System.EventHandler(this.sAmount6_Scroll);

            // Локализация на русский и французуский
            if (CICC == "French")
            {
                this.buttonCancel.Text = "Cancel"; // отмена анализа
                this.buttonReset.Text = "Reset Tout"; // сбрасывает все
                this.label1.Text = "Quantité de formes"; // количество форм
                this.label2.Text = "Largeur de zone de dessin"; // ширина рисовальной поверхности
                this.label5.Text = "Regénérer"; // перегенерировать
                this.rst1.Text = "Reset"; // возобновление
                this.rst2.Text = "Reset"; // возобновление
                this.rst3.Text = "Reset"; // возобновление
                this.checkBox1.Text = "Anti-Alias"; // устранение ступенчатости изображения
                this.checkBox2.Text = "Gradient"; // градиент
                this.checkBox3.Text = "Contours"; // контуры
                this.groupBox1.Text = "Choix de forme:"; // выбор формы
                this.groupBox2.Text = "taille"; // размер
                this.radioButton4.Text = "Ligne Bezier"; // кривые Безье
                this.radioButton5.Text = "Mixe de tout"; // смешение всего
                this.radioButton3.Text = "Ellipses"; // эллипсы
                this.radioButton2.Text = "Rectangles"; // прямоугольники
                this.radioButton1.Text = "Triangles"; // треугольники
                this.rst4.Text = "Reset"; // возобновление
                this.label3.Text = "Taux de couverture"; // количество перекрытий
                this.rst5.Text = "Reset"; // возобновление
                this.label4.Text = "Hauteur de zone de dessin"; // высота рисовального поле
                this.checkBox4.Text = "Nuances de gris"; // оттенки серого
                this.rst6.Text = "Reset"; // возобновление
                this.label6.Text = "Niveau transparence"; // уровень прозрачности
            }
            else if (CICC == "Russian")
            {
                this.buttonCancel.Text = "Отмена";
                this.buttonReset.Text = "Сбросить все";
                this.label1.Text = "Количество форм";
                this.label2.Text = "Ширина области рисования";
                this.label5.Text = "Перегенерировать";
                this.rst1.Text = "Сброс";
                this.rst2.Text = "Сброс";
                this.rst3.Text = "Сброс";
                this.checkBox1.Text = "Сглаживание";
                this.checkBox2.Text = "Градиент";
                this.checkBox3.Text = "Границы";
                this.groupBox1.Text = "Выбор формы:";
                this.groupBox2.Text = "размер";
                this.radioButton4.Text = "Кривые Безье";
                this.radioButton3.Text = "Эллипсы";
                this.radioButton2.Text = "Прямоугольники";
                this.radioButton1.Text = "Треугольники";
                this.radioButton5.Text = "Выбрать все";
                this.rst4.Text = "Сброс";
                this.label3.Text = "Количество перекрытий";
                this.rst5.Text = "Сброс";
                this.label4.Text = "Высота области рисования";
                this.checkBox4.Text = "Оттенки серого";
                this.rst6.Text = "Сброс";
                this.label6.Text = "Уровень прозрачности";
            }
            else
            {
                this.buttonCancel.Text = "Cancel";
                this.buttonReset.Text = "Reset All";
                this.label1.Text = "Quantity of shapes";
                this.label2.Text = "Drawing area width";
                this.label5.Text = "Reseed";
                this.rst1.Text = "Reset";
                this.rst2.Text = "Reset";
                this.rst3.Text = "Reset";
                this.checkBox1.Text = "Anti-Alias";
                this.checkBox2.Text = "Gradient";
                this.checkBox3.Text = "Borders";
                this.groupBox1.Text = "Choose the shape:";
                this.groupBox2.Text = "size";
                this.radioButton4.Text = "Bezier Lines";
                this.radioButton5.Text = "Mix of all";
                this.radioButton3.Text = "Ellipses";
                this.radioButton2.Text = "Rectangles";
                this.radioButton1.Text = "Triangles";
                this.rst4.Text = "Reset";
                this.label3.Text = "Overlay amount";
                this.rst5.Text = "Reset";
                this.label4.Text = "Drawing area height";
                this.checkBox4.Text = "Grey colors";
                this.rst6.Text = "Reset";
                this.label6.Text = "Transparency level";
            }
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(587, 324);
            this.Controls.Add(this.rst6);
            this.Controls.Add(this.nAmount6);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.sAmount6);
            this.Controls.Add(this.checkBox4);
            this.Controls.Add(this.rst5);
            this.Controls.Add(this.nAmount5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.sAmount5);
            this.Controls.Add(this.rst4);
            this.Controls.Add(this.nAmount4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.sAmount4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.sAmount3);
            this.Controls.Add(this.rst3);
            this.Controls.Add(this.rst2);
            this.Controls.Add(this.rst1);
            this.Controls.Add(this.nAmount3);
            this.Controls.Add(this.nAmount2);
            this.Controls.Add(this.nAmount1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.sAmount1);
            this.Controls.Add(this.sAmount2);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "KaleidoGenConfigDialog";
            if (CICC == "French")
            {
                this.Text = "KaleidoGen";
            }
            else if (CICC == "Russian")
            {
                this.Text = "Калейдоскоп-генератор";
            }
            else
            {
                this.Text = "KaleidoGen";
            }

            ((System.ComponentModel.ISupportInitialize)(this.nAmount1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount3)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Кнопки и контроллеры
        // Количество форм:
        private void nAmount1_ValueChanged(object sender, EventArgs e)
        {
            // Guard clamps against the control's own range before the value is copied into the
            // track bar, whose Value setter throws when given an out-of-range value.
            if (nAmount1.Value < nAmount1.Minimum) { nAmount1.Value = (int)nAmount1.Minimum; }
            if (nAmount1.Value > nAmount1.Maximum) { nAmount1.Value = (int)nAmount1.Maximum; }
            // Copies the box value into the slider, which fires sAmount1_ValueChanged. That
            // handler writes the same number back, and an unchanged value raises no further event,
            // so the echo stops after one round. Example: typing 7 sets the slider to 7, and the
            // slider sets the box to 7 with no new event. FinishTokenUpdate therefore runs twice.
            sAmount1.Value = (int)nAmount1.Value;// Чйтобы значение датчика, действовало：
            FinishTokenUpdate();
        }

        // Ипользовать значения ползунка № 1 для переменной № 1:
        private void sAmount1_ValueChanged(object sender, EventArgs e)
        {
            // Handles both Scroll and ValueChanged of sAmount1, so the box follows the slider
            // whether the user drags it or code sets it.
            if (sAmount1.Value < sAmount1.Minimum) { sAmount1.Value = sAmount1.Minimum; }
            if (sAmount1.Value > sAmount1.Maximum) { sAmount1.Value = sAmount1.Maximum; }
            nAmount1.Value = sAmount1.Value;
            FinishTokenUpdate();
        }

        // Ширина рабочей области:
        private void nAmount2_ValueChanged(object sender, EventArgs e)
        {
            if (nAmount2.Value < nAmount2.Minimum) { nAmount2.Value = (int)nAmount2.Minimum; }
            if (nAmount2.Value > nAmount2.Maximum) { nAmount2.Value = (int)nAmount2.Maximum; }
            sAmount2.Value = (int)nAmount2.Value;// Чйтобы значение датчика, действовало：
            FinishTokenUpdate();
        }

        // Ипользовать значения ползунка № 2 для переменной № 2:
        private void sAmount2_ValueChanged(object sender, EventArgs e)
        {
            // sAmount2 and sAmount3 are wired the same way as sAmount1, to both Scroll and
            // ValueChanged.
            if (sAmount2.Value < sAmount2.Minimum) { sAmount2.Value = sAmount2.Minimum; }
            if (sAmount2.Value > sAmount2.Maximum) { sAmount2.Value = sAmount2.Maximum; }
            nAmount2.Value = sAmount2.Value;
            FinishTokenUpdate();
        }

        // Генератор случайных чисел:
        private void nAmount3_ValueChanged(object sender, EventArgs e)
        {
            if (nAmount3.Value < nAmount3.Minimum) { nAmount3.Value = (int)nAmount3.Minimum; }
            if (nAmount3.Value > nAmount3.Maximum) { nAmount3.Value = (int)nAmount3.Maximum; }
            sAmount3.Value = (int)nAmount3.Value;// Чйтобы значение датчика, действовало：
            FinishTokenUpdate();
        }

        // Ипользовать значения ползунка № 3 для переменной № 3:
        private void sAmount3_ValueChanged(object sender, EventArgs e)
        {
            if (sAmount3.Value < sAmount3.Minimum) { sAmount3.Value = sAmount3.Minimum; }
            if (sAmount3.Value > sAmount3.Maximum) { sAmount3.Value = sAmount3.Maximum; }
            nAmount3.Value = sAmount3.Value;
            FinishTokenUpdate();
        }

        // Количество перекрытий:
        private void nAmount4_ValueChanged(object sender, EventArgs e)
        {
            if (nAmount4.Value < nAmount4.Minimum) { nAmount4.Value = (int)nAmount4.Minimum; }
            if (nAmount4.Value > nAmount4.Maximum) { nAmount4.Value = (int)nAmount4.Maximum; }
            sAmount4.Value = (int)nAmount4.Value;// Чйтобы значение датчика, действовало：
            FinishTokenUpdate();
        }

        // Ипользовать значения ползунка № 4 для переменной № 4:
        private void sAmount4_Scroll(object sender, EventArgs e)
        {
            // sAmount4, sAmount5 and sAmount6 are wired only to Scroll. A value set in code on
            // these sliders is not copied back to their boxes, which is why the reset code sets
            // both controls.
            if (sAmount4.Value < sAmount4.Minimum) { sAmount4.Value = sAmount4.Minimum; }
            if (sAmount4.Value > sAmount4.Maximum) { sAmount4.Value = sAmount4.Maximum; }
            nAmount4.Value = sAmount4.Value;
            FinishTokenUpdate();
        }

        // Высота рабочей области:
        private void nAmount5_ValueChanged(object sender, EventArgs e)
        {
            if (nAmount5.Value < nAmount5.Minimum) { nAmount5.Value = (int)nAmount5.Minimum; }
            if (nAmount5.Value > nAmount5.Maximum) { nAmount5.Value = (int)nAmount5.Maximum; }
            sAmount5.Value = (int)nAmount5.Value;// Чйтобы значение датчика, действовало：
            FinishTokenUpdate();
        }

        // Ипользовать значения ползунка № 5 для переменной № 5:
        private void sAmount5_Scroll(object sender, EventArgs e)
        {
            if (sAmount5.Value < sAmount5.Minimum) { sAmount5.Value = sAmount5.Minimum; }
            if (sAmount5.Value > sAmount5.Maximum) { sAmount5.Value = sAmount5.Maximum; }
            nAmount5.Value = sAmount5.Value;
            FinishTokenUpdate();
        }

        // Степень прозрачности:
        private void nAmount6_ValueChanged(object sender, EventArgs e)
        {
            // nAmount6 and sAmount6 keep the default Minimum of 0, so this parameter alone may be
            // zero, giving the range 0 to 255.
            if (nAmount6.Value < nAmount6.Minimum) { nAmount6.Value = (int)nAmount6.Minimum; }
            if (nAmount6.Value > nAmount6.Maximum) { nAmount6.Value = (int)nAmount6.Maximum; }
            sAmount6.Value = (int)nAmount6.Value;// Чйтобы значение датчика, действовало：
            FinishTokenUpdate();
        }

        // Ипользовать значения ползунка № 6 для переменной № 6:
        private void sAmount6_Scroll(object sender, EventArgs e)
        {
            if (sAmount6.Value < sAmount6.Minimum) { sAmount6.Value = sAmount6.Minimum; }
            if (sAmount6.Value > sAmount6.Maximum) { sAmount6.Value = sAmount6.Maximum; }
            nAmount6.Value = sAmount6.Value;
            FinishTokenUpdate();
        }
        #endregion

        #region Кнопки галочек
        /// <summary>
        /// Only clamps and notifies; the token picks up the slider value later in
        /// InitTokenFromDialog.
        /// </summary>
        private void sAmount7_Scroll(object sender, EventArgs e)
        {
            if (sAmount7.Value < sAmount7.Minimum) { sAmount7.Value = sAmount7.Minimum; }
            if (sAmount7.Value > sAmount7.Maximum) { sAmount7.Value = sAmount7.Maximum; }
            FinishTokenUpdate();
        }

        /// <summary>
        /// Updates the token first so the values are current before the dialog closes with an OK
        /// result.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)// Кнопка ОК.
        {
            FinishTokenUpdate();
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Gets its Cancel result from buttonCancel.DialogResult, and the form also treats this
        /// button as its CancelButton.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)// Кнопка Cancel.
        {
            Close();
        }
        /// <summary>
        /// Returns every control to the defaults given in InitialInitToken and then writes the
        /// token fields directly.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)// Кнопка RESET.
        {
            // Setting nAmount1 to 3, nAmount2 and nAmount3 also moves the matching sliders through
            // their handlers. nAmount4 to nAmount6 do so as well, through their own ValueChanged
            // handlers.
            nAmount1.Value = 5;
            nAmount2.Value = 200;
            nAmount3.Value = 200;
            nAmount4.Value = 200;
            nAmount5.Value = 200;
            nAmount6.Value = 128;
            checkBox1.Checked = true;
            checkBox2.Checked = false;
            checkBox3.Checked = false;
            checkBox4.Checked = false;
            // Sets the sliders explicitly as well, which matters for sAmount7, since it has no
            // numeric box.
            sAmount1.Value = 5;
            sAmount2.Value = 200;
            sAmount3.Value = 200;
            sAmount4.Value = 200;
            sAmount5.Value = 200;
            sAmount6.Value = 128;
            sAmount7.Value = 20;
            // Checking radioButton1 clears the others in the group, so the four false assignments
            // only restate that state.
            radioButton1.Checked = true;
            radioButton2.Checked = false;
            radioButton3.Checked = false;
            radioButton4.Checked = false;
            radioButton5.Checked = false;
            ((KaleidoGenConfigToken)EffectToken).amount1 = (int)nAmount1.Value;
            ((KaleidoGenConfigToken)EffectToken).amount2 = (int)nAmount2.Value;
            ((KaleidoGenConfigToken)EffectToken).amount3 = (int)nAmount3.Value;
            ((KaleidoGenConfigToken)EffectToken).amount4 = (int)nAmount4.Value;
            ((KaleidoGenConfigToken)EffectToken).amount5 = (int)nAmount5.Value;
            ((KaleidoGenConfigToken)EffectToken).amount6 = (int)nAmount6.Value;
            ((KaleidoGenConfigToken)EffectToken).amount7 = sAmount7.Value;
            ((KaleidoGenConfigToken)EffectToken).antia = checkBox1.Checked;
            ((KaleidoGenConfigToken)EffectToken).fgrad = checkBox2.Checked;
            ((KaleidoGenConfigToken)EffectToken).bordr = checkBox3.Checked;
            ((KaleidoGenConfigToken)EffectToken).greyc = checkBox4.Checked;
            ((KaleidoGenConfigToken)EffectToken).shapes = 1;
            // Same shape mapping as InitTokenFromDialog; with radioButton1 checked, shapes stays
            // 1.
            if (radioButton2.Checked){((KaleidoGenConfigToken)EffectToken).shapes = 2;}
            if (radioButton3.Checked){((KaleidoGenConfigToken)EffectToken).shapes = 3;}
            if (radioButton4.Checked){((KaleidoGenConfigToken)EffectToken).shapes = 4;}
            if (radioButton5.Checked){((KaleidoGenConfigToken)EffectToken).shapes = 5;}
            // Every assignment above has already triggered handler calls to FinishTokenUpdate, and
            // this last call runs once all fields are set.
            FinishTokenUpdate();
        }
        // Дополнительные функции:
        // Сброс 1 параметра:
        private void rst1_Click(object sender, EventArgs e)
        {
            // Resets one parameter to its default and writes it into the token before notifying;
            // rst2 to rst6 follow the same pattern with 200, 200, 200, 200 and 128.
            nAmount1.Value = 5;
            sAmount1.Value = 5;
            ((KaleidoGenConfigToken)EffectToken).amount1 = (int)nAmount1.Value;
            FinishTokenUpdate();
        }
        // Сброс 2 параметра:
        private void rst2_Click(object sender, EventArgs e)
        {
            nAmount2.Value = 200;
            sAmount2.Value = 200;
            ((KaleidoGenConfigToken)EffectToken).amount2 = (int)nAmount2.Value;
            FinishTokenUpdate();
        }
        // Сброс 3 параметра:
        private void rst3_Click(object sender, EventArgs e)
        {
            nAmount3.Value = 200;
            sAmount3.Value = 200;
            ((KaleidoGenConfigToken)EffectToken).amount3 = (int)nAmount3.Value;
            FinishTokenUpdate();
        }
        // Сброс 4 параметра:
        private void rst4_Click(object sender, EventArgs e)
        {
            nAmount4.Value = 200;
            sAmount4.Value = 200;
            ((KaleidoGenConfigToken)EffectToken).amount4 = (int)nAmount4.Value;
            FinishTokenUpdate();
        }
        // Сброс 5 параметра:
        private void rst5_Click(object sender, EventArgs e)
        {
            nAmount5.Value = 200;
            sAmount5.Value = 200;
            ((KaleidoGenConfigToken)EffectToken).amount5 = (int)nAmount5.Value;
            FinishTokenUpdate();
        }
        // Сброс 6 параметра:
        private void rst6_Click(object sender, EventArgs e)
        {
            nAmount6.Value = 128;
            sAmount6.Value = 128;
            ((KaleidoGenConfigToken)EffectToken).amount6 = (int)nAmount6.Value;
            FinishTokenUpdate();
        }
        // Кнопка: «Обработка - сглаживание»:
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }
        // Кнопка: «Градиент цвета»:
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }
        // Кнопка: «Контуры»:
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }
        // Кнопка: «Полутона»:
        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }
        // Кнопка: «Генератор случайньх чисел»:
        private void button1_Click(object sender, EventArgs e)
        {
            // Picks a random value for parameter 3, whose control caption reads "Reseed".
            int rnd;
            System.Random rndclass = new System.Random();
            // Next(100000) returns 0 to 99999, so adding 1 gives 1 to 100000, exactly the range of
            // nAmount3 and sAmount3.
            rnd = rndclass.Next(100000)+1;
            // Setting the box already moves the slider through nAmount3_ValueChanged, so the next
            // line sets the slider to a value it already holds.
            nAmount3.Value = rnd;
            sAmount3.Value = rnd;
            ((KaleidoGenConfigToken)EffectToken).amount3 = (int)nAmount3.Value;
            FinishTokenUpdate();
        }
        /// <summary>
        /// CheckedChanged fires both on the button that loses its check and on the one that gains
        /// it, so switching shape calls FinishTokenUpdate twice.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void radioButton8_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void radioButton9_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }
        #endregion
    }
}
#pragma warning restore 1591
