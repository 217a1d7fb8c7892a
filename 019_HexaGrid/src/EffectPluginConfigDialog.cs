/*
 * Configuration dialog for a Paint.NET effect that draws a hexagonal grid: it builds its WinForms
 * layout, swaps label text for a French or Russian UI culture, and keeps each trackbar in step
 * with its numeric box. Settings flow from the token into the controls in InitDialogFromToken, and
 * back from the controls into the token in InitTokenFromDialog, which the base class runs when
 * FinishTokenUpdate is called. Almost every change handler ends with FinishTokenUpdate, so the
 * preview follows each edit. The three colors are kept in private fields rather than controls, and
 * are copied into their color dialogs and button backgrounds whenever they are set.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;

using PaintDotNet;
using PaintDotNet.Effects;
using Pencil = System.Drawing.Pen;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using PointF = System.Drawing.PointF;
using Region = System.Drawing.Region;
using Rectangle = System.Drawing.Rectangle;

// Namespace defined as in effect name
namespace HexaGrid
{
// Definition of the configuration dialog class inheriting base class
	public class EffectPluginConfigDialog: EffectConfigDialog {

		/// <summary>
		/// Compared as an exact string below, so only a culture whose English name is exactly
		/// "French" or "Russian" gets translated; any other culture keeps the English text set in
		/// InitializeComponent.
		/// </summary>
		public static string CICC = System.Globalization.CultureInfo.CurrentUICulture.EnglishName;

		// Default constructor
		public EffectPluginConfigDialog() {

            // Must run before the translations, because InitializeComponent assigns the English
            // Text that the branches below overwrite.
            InitializeComponent();

            if (CICC == "French")
            {
                // The embedded \r\n splits the label over two lines, matching the two-line English
                // layout.
                label2.Text = "Taille\r\nhorizontale";
                lbSizb.Text = "Taille\r\nverticale";
                label3.Text = "Mode de dessin";
                DrawMode1.Text = "Gauche";
                DrawMode2.Text = "Centre";
                DrawMode3.Text = "Droite";
                DrawMode4.Text = "Haut";
                DrawMode5.Text = "Centre";
                DrawMode6.Text = "Bas";
                label5.Text = "Largeur de trait:";
                AntiAliased.Text = "Qualité";
                SpotCross.Text = "Marquer les jonctions";
                buttonCancel.Text = "Annuler";
                cbEnd.Text = "< Extrémités des lignes";
                cbSize.Text = "Tailles liées";
                label1.Text = "Transparence:";
                Text = "Grille hexagonale";
                label4.Text = "Couleurs";
                buttonRstAll.Text = "Reset tout";
            }
            else if (CICC == "Russian")
            {
                label2.Text = "Размер по\r\nгоризонтали";
                label3.Text = "Варианты отрисовки";
                DrawMode1.Text = "Слева";
                DrawMode2.Text = "По центру";
                DrawMode3.Text = "Справа";
                DrawMode4.Text = "Сверху";
                DrawMode5.Text = "По центру";
                DrawMode6.Text = "Снизу";
                label5.Text = "Ширина линий:";
                AntiAliased.Text = "Сглаживание";
                SpotCross.Text = "Точка слияния";
                buttonCancel.Text = "Отмена";
                cbEnd.Text = "< Окончание линий";
                lbSizb.Text = "Размер по\r\nвертикали";
                cbSize.Text = "Связать размеры";
                label1.Text = "Прозрачность:";
                Text = "Шестиугольная сетка";
                label4.Text = "Цвета";
                buttonRstAll.Text = "Сбросить все";
            }

        }


		// Return an instance of the config token to perform initialization
		protected override void InitialInitToken() {
			theEffectToken = new EffectPluginConfigToken();
		}


		// Initialize token with controls values
		protected override void InitTokenFromDialog() {

			// Cast effect token in right type (will always be right)
			EffectPluginConfigToken token = (EffectPluginConfigToken) EffectToken;

			// Put modified control values in token fiels
			token.AntiAliased = AntiAliased.Checked;
            token.SpotCross = SpotCross.Checked;
            // The numeric boxes allow 1 to 1000 with no decimals, so the decimal-to-int cast
            // cannot lose a value or overflow.
            token.SizeHexa =  (int) SizeUpDown.Value;
            token.SizeHexb = (int)SizbUpDown.Value;
            token.SizeLink = cbSize.Checked;
            token.TransAlpha = (int) AlphaUpDown.Value;
            token.BrushWidth = (int) BrushUpDown.Value;
            token.DrawMode1 = DrawMode1.Checked;
            token.DrawMode2 = DrawMode2.Checked;
            token.DrawMode3 = DrawMode3.Checked;
            token.DrawMode4 = DrawMode4.Checked;
            token.DrawMode5 = DrawMode5.Checked;
            token.DrawMode6 = DrawMode6.Checked;
            token.EndMode = cbEnd.Checked;
            // Colors come from the private fields, which the color-picker handlers and Reset All
            // keep current.
            token.Color1 = Color1;
            token.Color2 = Color2;
            token.ColorSpot = ColorSpot;
        }


		// Initialize controls with token values
		protected override void InitDialogFromToken(EffectConfigToken effectToken) {
			// cast effect token in right type (will always be right)
			// A copy is read, as the change handlers below rebuild the live token from the dialog.
			EffectPluginConfigToken token = (EffectPluginConfigToken) effectToken.Clone();

			// Put token values in control fiels
            Color1 = token.Color1;
            Color2 = token.Color2;
            ColorSpot = token.ColorSpot;

            // Keeps each color dialog opening on the stored color and each swatch button showing
            // it.
            colorDialog1.Color = this.Color1;
            colorDialog2.Color = this.Color2;
            colorDialogSpot.Color = this.ColorSpot;
            ColPick1.BackColor = this.Color1;
            ColPick2.BackColor = this.Color2;
            ColPickSpot.BackColor = this.ColorSpot;

            AntiAliased.Checked = token.AntiAliased;
            SpotCross.Checked = token.SpotCross;
            cbEnd.Checked = token.EndMode;
            DrawMode1.Checked = token.DrawMode1;
            DrawMode2.Checked = token.DrawMode2;
            DrawMode3.Checked = token.DrawMode3;
            DrawMode4.Checked = token.DrawMode4;
            DrawMode5.Checked = token.DrawMode5;
            DrawMode6.Checked = token.DrawMode6;
            // Setting a NumericUpDown value raises ValueChanged, which syncs the trackbar and
            // calls FinishTokenUpdate; a token value outside the box's Minimum/Maximum (for
            // example brush width 501 or size 0) makes the setter throw
            // ArgumentOutOfRangeException.
            AlphaUpDown.Value = token.TransAlpha;
            BrushUpDown.Value = token.BrushWidth;
            SizeUpDown.Value = token.SizeHexa;
            SizbUpDown.Value = token.SizeHexb;
            // When this changes the checked state, CBSize_CheckedChanged runs: it disables the
            // vertical-size controls and, if linked, copies the horizontal size into the vertical
            // one.
            cbSize.Checked = token.SizeLink;
            // Rebuilds the live token from the controls now that every control holds the token's
            // values.
            this.FinishTokenUpdate();

        }

        /// <summary>
        /// Builds and places every control; the ranges set here are sizes 1 to 1000, brush width 1
        /// to 500 and alpha 0 to 255, and DrawMode1 starts checked. Each trackbar and numeric box
        /// pair shares the same range, so the sync handlers never assign an out-of-range value.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbSizb = new System.Windows.Forms.Label();
            this.SizeHexa = new System.Windows.Forms.TrackBar();
            this.SizeUpDown = new System.Windows.Forms.NumericUpDown();
            this.DrawMode1 = new System.Windows.Forms.CheckBox();
            this.DrawMode2 = new System.Windows.Forms.CheckBox();
            this.DrawMode3 = new System.Windows.Forms.CheckBox();
            this.DrawMode4 = new System.Windows.Forms.CheckBox();
            this.DrawMode5 = new System.Windows.Forms.CheckBox();
            this.DrawMode6 = new System.Windows.Forms.CheckBox();
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.PictureBox2 = new System.Windows.Forms.PictureBox();
            this.PictureBox3 = new System.Windows.Forms.PictureBox();
            this.PictureBox4 = new System.Windows.Forms.PictureBox();
            this.PictureBox5 = new System.Windows.Forms.PictureBox();
            this.PictureBox6 = new System.Windows.Forms.PictureBox();
            this.cbBrush = new System.Windows.Forms.TrackBar();
            this.BrushUpDown = new System.Windows.Forms.NumericUpDown();
            this.AntiAliased = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.cbEnd = new System.Windows.Forms.CheckBox();
            this.SizbUpDown = new System.Windows.Forms.NumericUpDown();
            this.SizeHexb = new System.Windows.Forms.TrackBar();
            this.cbSize = new System.Windows.Forms.CheckBox();
            this.AlphaUpDown = new System.Windows.Forms.NumericUpDown();
            this.tbAlpha = new System.Windows.Forms.TrackBar();
            this.ColPick2 = new System.Windows.Forms.Button();
            this.ColPick1 = new System.Windows.Forms.Button();
            this.SpotCross = new System.Windows.Forms.CheckBox();
            this.ColPickSpot = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.colorDialog2 = new System.Windows.Forms.ColorDialog();
            this.colorDialogSpot = new System.Windows.Forms.ColorDialog();
            this.PictureBox7 = new System.Windows.Forms.PictureBox();
            this.buttonRstAll = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.SizeHexa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SizeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBrush)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrushUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SizbUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SizeHexb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlphaUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAlpha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox7)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(14, 304);
            this.label1.Name = "label1";
            this.label1.Size = new Size(75, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "Transparency:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(14, 6);
            this.label2.Name = "label2";
            this.label2.Size = new Size(54, 26);
            this.label2.TabIndex = 6;
            this.label2.Text = "Horizontal\r\nSize ";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new Point(11, 121);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(347, 131);
            this.label3.TabIndex = 35;
            this.label3.Text = "Draw mode:";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Location = new Point(361, 121);
            this.label4.Name = "label4";
            this.label4.Size = new Size(55, 131);
            this.label4.TabIndex = 35;
            this.label4.Text = "Colors";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(14, 269);
            this.label5.Name = "label5";
            this.label5.Size = new Size(65, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Brush width:";
            // 
            // lbSizb
            // 
            this.lbSizb.AutoSize = true;
            this.lbSizb.Location = new Point(14, 44);
            this.lbSizb.Name = "lbSizb";
            this.lbSizb.Size = new Size(42, 26);
            this.lbSizb.TabIndex = 23;
            this.lbSizb.Text = "Vertical\r\nSize";
            // 
            // SizeHexa
            // 
            this.SizeHexa.LargeChange = 10;
            this.SizeHexa.Location = new Point(102, 8);
            this.SizeHexa.Maximum = 1000;
            this.SizeHexa.Minimum = 1;
            this.SizeHexa.Name = "SizeHexa";
            this.SizeHexa.Size = new Size(224, 45);
            this.SizeHexa.TabIndex = 2;
            this.SizeHexa.TickFrequency = 100;
            this.SizeHexa.TickStyle = System.Windows.Forms.TickStyle.None;
            this.SizeHexa.Value = 100;
            this.SizeHexa.Scroll += new System.EventHandler(this.SizeHexa_Scroll);
            // 
            // SizeUpDown
            // 
            this.SizeUpDown.Location = new Point(340, 10);
            this.SizeUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.SizeUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.SizeUpDown.Name = "SizeUpDown";
            this.SizeUpDown.Size = new Size(58, 20);
            this.SizeUpDown.TabIndex = 3;
            this.SizeUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.SizeUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.SizeUpDown.ValueChanged += new System.EventHandler(this.SizeUpDown_ValueChanged);
            // 
            // DrawMode1
            // 
            this.DrawMode1.AutoSize = true;
            this.DrawMode1.Checked = true;
            this.DrawMode1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DrawMode1.Location = new Point(50, 145);
            this.DrawMode1.Name = "DrawMode1";
            this.DrawMode1.Size = new Size(44, 17);
            this.DrawMode1.TabIndex = 19;
            this.DrawMode1.Text = "Left";
            this.DrawMode1.UseVisualStyleBackColor = true;
            this.DrawMode1.CheckedChanged += new System.EventHandler(this.DrawMode1_CheckedChanged);
            // 
            // DrawMode2
            // 
            this.DrawMode2.AutoSize = true;
            this.DrawMode2.Location = new Point(166, 145);
            this.DrawMode2.Name = "DrawMode2";
            this.DrawMode2.Size = new Size(57, 17);
            this.DrawMode2.TabIndex = 18;
            this.DrawMode2.Text = "Center";
            this.DrawMode2.UseVisualStyleBackColor = true;
            this.DrawMode2.CheckedChanged += new System.EventHandler(this.DrawMode2_CheckedChanged);
            // 
            // DrawMode3
            // 
            this.DrawMode3.AutoSize = true;
            this.DrawMode3.Location = new Point(286, 145);
            this.DrawMode3.Name = "DrawMode3";
            this.DrawMode3.Size = new Size(51, 17);
            this.DrawMode3.TabIndex = 22;
            this.DrawMode3.Text = "Right";
            this.DrawMode3.UseVisualStyleBackColor = true;
            this.DrawMode3.CheckedChanged += new System.EventHandler(this.DrawMode3_CheckedChanged);
            // 
            // DrawMode4
            // 
            this.DrawMode4.AutoSize = true;
            this.DrawMode4.Location = new Point(51, 185);
            this.DrawMode4.Name = "DrawMode4";
            this.DrawMode4.Size = new Size(40, 17);
            this.DrawMode4.TabIndex = 25;
            this.DrawMode4.Text = "Up";
            this.DrawMode4.UseVisualStyleBackColor = true;
            this.DrawMode4.CheckedChanged += new System.EventHandler(this.DrawMode4_CheckedChanged);
            // 
            // DrawMode5
            // 
            this.DrawMode5.AutoSize = true;
            this.DrawMode5.Location = new Point(166, 185);
            this.DrawMode5.Name = "DrawMode5";
            this.DrawMode5.Size = new Size(57, 17);
            this.DrawMode5.TabIndex = 24;
            this.DrawMode5.Text = "Center";
            this.DrawMode5.UseVisualStyleBackColor = true;
            this.DrawMode5.CheckedChanged += new System.EventHandler(this.DrawMode5_CheckedChanged);
            // 
            // DrawMode6
            // 
            this.DrawMode6.AutoSize = true;
            this.DrawMode6.Location = new Point(286, 185);
            this.DrawMode6.Name = "DrawMode6";
            this.DrawMode6.Size = new Size(54, 17);
            this.DrawMode6.TabIndex = 28;
            this.DrawMode6.Text = "Down";
            this.DrawMode6.UseVisualStyleBackColor = true;
            this.DrawMode6.CheckedChanged += new System.EventHandler(this.DrawMode6_CheckedChanged);
            // 
            // PictureBox1
            // 
            this.PictureBox1.Image = Properties.Resources.draw1;
            this.PictureBox1.Location = new Point(18, 138);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new Size(29, 29);
            this.PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBox1.TabIndex = 20;
            this.PictureBox1.TabStop = false;
            this.PictureBox1.Click += new System.EventHandler(this.PictureBox1_Click);
            // 
            // PictureBox2
            // 
            this.PictureBox2.Image = Properties.Resources.draw2;
            this.PictureBox2.Location = new Point(132, 139);
            this.PictureBox2.Name = "PictureBox2";
            this.PictureBox2.Size = new Size(29, 29);
            this.PictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBox2.TabIndex = 21;
            this.PictureBox2.TabStop = false;
            this.PictureBox2.Click += new System.EventHandler(this.PictureBox2_Click);
            // 
            // PictureBox3
            // 
            this.PictureBox3.Image = Properties.Resources.draw3;
            this.PictureBox3.Location = new Point(252, 139);
            this.PictureBox3.Name = "PictureBox3";
            this.PictureBox3.Size = new Size(29, 29);
            this.PictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBox3.TabIndex = 23;
            this.PictureBox3.TabStop = false;
            this.PictureBox3.Click += new System.EventHandler(this.PictureBox3_Click);
            // 
            // PictureBox4
            // 
            this.PictureBox4.Image = Properties.Resources.draw4;
            this.PictureBox4.Location = new Point(18, 179);
            this.PictureBox4.Name = "PictureBox4";
            this.PictureBox4.Size = new Size(29, 29);
            this.PictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBox4.TabIndex = 26;
            this.PictureBox4.TabStop = false;
            this.PictureBox4.Click += new System.EventHandler(this.PictureBox4_Click);
            // 
            // PictureBox5
            // 
            this.PictureBox5.Image = Properties.Resources.draw5;
            this.PictureBox5.Location = new Point(132, 179);
            this.PictureBox5.Name = "PictureBox5";
            this.PictureBox5.Size = new Size(29, 29);
            this.PictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBox5.TabIndex = 27;
            this.PictureBox5.TabStop = false;
            this.PictureBox5.Click += new System.EventHandler(this.PictureBox5_Click);
            // 
            // PictureBox6
            // 
            this.PictureBox6.Image = Properties.Resources.draw6;
            this.PictureBox6.Location = new Point(252, 179);
            this.PictureBox6.Name = "PictureBox6";
            this.PictureBox6.Size = new Size(29, 29);
            this.PictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBox6.TabIndex = 29;
            this.PictureBox6.TabStop = false;
            this.PictureBox6.Click += new System.EventHandler(this.PictureBox6_Click);
            // 
            // cbBrush
            // 
            this.cbBrush.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cbBrush.LargeChange = 10;
            this.cbBrush.Location = new Point(102, 268);
            this.cbBrush.Maximum = 500;
            this.cbBrush.Minimum = 1;
            this.cbBrush.Name = "cbBrush";
            this.cbBrush.Size = new Size(224, 45);
            this.cbBrush.TabIndex = 7;
            this.cbBrush.TickFrequency = 100;
            this.cbBrush.TickStyle = System.Windows.Forms.TickStyle.None;
            this.cbBrush.Value = 2;
            this.cbBrush.Scroll += new System.EventHandler(this.CBBrush_Scroll);
            // 
            // BrushUpDown
            // 
            this.BrushUpDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.BrushUpDown.Location = new Point(340, 268);
            this.BrushUpDown.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.BrushUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.BrushUpDown.Name = "BrushUpDown";
            this.BrushUpDown.Size = new Size(58, 20);
            this.BrushUpDown.TabIndex = 8;
            this.BrushUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.BrushUpDown.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.BrushUpDown.ValueChanged += new System.EventHandler(this.BrushUpDown_ValueChanged);
            // 
            // AntiAliased
            // 
            this.AntiAliased.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.AntiAliased.Location = new Point(150, 76);
            this.AntiAliased.Name = "AntiAliased";
            this.AntiAliased.Size = new Size(125, 34);
            this.AntiAliased.TabIndex = 9;
            this.AntiAliased.Text = "Anti-Aliased";
            this.AntiAliased.UseVisualStyleBackColor = true;
            this.AntiAliased.CheckedChanged += new System.EventHandler(this.AntiAliased_CheckedChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonCancel.Location = new Point(339, 357);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonOK.Location = new Point(258, 357);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // cbEnd
            // 
            this.cbEnd.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cbEnd.Location = new Point(286, 76);
            this.cbEnd.Name = "cbEnd";
            this.cbEnd.Size = new Size(125, 34);
            this.cbEnd.TabIndex = 20;
            this.cbEnd.Text = "< Ends of lines";
            this.cbEnd.UseVisualStyleBackColor = true;
            this.cbEnd.CheckedChanged += new System.EventHandler(this.CBEnd_CheckedChanged);
            // 
            // SizbUpDown
            // 
            this.SizbUpDown.Location = new Point(340, 49);
            this.SizbUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.SizbUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.SizbUpDown.Name = "SizbUpDown";
            this.SizbUpDown.Size = new Size(58, 20);
            this.SizbUpDown.TabIndex = 22;
            this.SizbUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.SizbUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.SizbUpDown.ValueChanged += new System.EventHandler(this.SizbUpDown_ValueChanged);
            // 
            // SizeHexb
            // 
            this.SizeHexb.LargeChange = 10;
            this.SizeHexb.Location = new Point(102, 45);
            this.SizeHexb.Maximum = 1000;
            this.SizeHexb.Minimum = 1;
            this.SizeHexb.Name = "SizeHexb";
            this.SizeHexb.Size = new Size(224, 45);
            this.SizeHexb.TabIndex = 21;
            this.SizeHexb.TickFrequency = 100;
            this.SizeHexb.TickStyle = System.Windows.Forms.TickStyle.None;
            this.SizeHexb.Value = 100;
            this.SizeHexb.Scroll += new System.EventHandler(this.SizeHexb_Scroll);
            // 
            // cbSize
            // 
            this.cbSize.Location = new Point(14, 76);
            this.cbSize.Name = "cbSize";
            this.cbSize.Size = new Size(125, 34);
            this.cbSize.TabIndex = 27;
            this.cbSize.Text = "Linked sizes";
            this.cbSize.UseVisualStyleBackColor = true;
            this.cbSize.CheckedChanged += new System.EventHandler(this.CBSize_CheckedChanged);
            // 
            // AlphaUpDown
            // 
            this.AlphaUpDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.AlphaUpDown.Location = new Point(340, 303);
            this.AlphaUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.AlphaUpDown.Name = "AlphaUpDown";
            this.AlphaUpDown.Size = new Size(58, 20);
            this.AlphaUpDown.TabIndex = 29;
            this.AlphaUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AlphaUpDown.Value = new decimal(new int[] { 255, 0, 0, 0 });
            this.AlphaUpDown.ValueChanged += new System.EventHandler(this.AlphaUpDown_ValueChanged);
            // 
            // tbAlpha
            // 
            this.tbAlpha.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.tbAlpha.LargeChange = 10;
            this.tbAlpha.Location = new Point(102, 303);
            this.tbAlpha.Maximum = 255;
            this.tbAlpha.Name = "tbAlpha";
            this.tbAlpha.Size = new Size(224, 45);
            this.tbAlpha.TabIndex = 28;
            this.tbAlpha.TickFrequency = 100;
            this.tbAlpha.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbAlpha.Value = 255;
            this.tbAlpha.Scroll += new System.EventHandler(this.TBAlpha_Scroll);
            // 
            // ColPick2
            // 
            this.ColPick2.Location = new Point(372, 178);
            this.ColPick2.Margin = new System.Windows.Forms.Padding(2);
            this.ColPick2.Name = "ColPick2";
            this.ColPick2.Size = new Size(24, 24);
            this.ColPick2.TabIndex = 8;
            this.ColPick2.UseVisualStyleBackColor = true;
            this.ColPick2.Click += new System.EventHandler(this.ColPick2_Click);
            // 
            // ColPick1
            // 
            this.ColPick1.Location = new Point(372, 138);
            this.ColPick1.Margin = new System.Windows.Forms.Padding(2);
            this.ColPick1.Name = "ColPick1";
            this.ColPick1.Size = new Size(24, 24);
            this.ColPick1.TabIndex = 7;
            this.ColPick1.UseVisualStyleBackColor = true;
            this.ColPick1.Click += new System.EventHandler(this.ColPick1_Click);
            // 
            // SpotCross
            // 
            this.SpotCross.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.SpotCross.AutoSize = true;
            this.SpotCross.Location = new Point(224, 226);
            this.SpotCross.Name = "SpotCross";
            this.SpotCross.Size = new Size(95, 17);
            this.SpotCross.TabIndex = 32;
            this.SpotCross.Text = "Spot crossings";
            this.SpotCross.UseVisualStyleBackColor = true;
            this.SpotCross.CheckedChanged += new System.EventHandler(this.SpotCross_CheckedChanged);
            // 
            // ColPickSpot
            // 
            this.ColPickSpot.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ColPickSpot.Location = new Point(372, 219);
            this.ColPickSpot.Margin = new System.Windows.Forms.Padding(2);
            this.ColPickSpot.Name = "ColPickSpot";
            this.ColPickSpot.Size = new Size(24, 24);
            this.ColPickSpot.TabIndex = 34;
            this.ColPickSpot.UseVisualStyleBackColor = true;
            this.ColPickSpot.Click += new System.EventHandler(this.ColPickSpot_Click);
            // 
            // PictureBox7
            // 
            this.PictureBox7.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.PictureBox7.Image = Properties.Resources.draws0;
            this.PictureBox7.Location = new Point(188, 218);
            this.PictureBox7.Name = "PictureBox7";
            this.PictureBox7.Size = new Size(29, 29);
            this.PictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBox7.TabIndex = 33;
            this.PictureBox7.TabStop = false;
            // 
            // buttonRstAll
            // 
            this.buttonRstAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonRstAll.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonRstAll.Location = new Point(13, 357);
            this.buttonRstAll.Name = "buttonRstAll";
            this.buttonRstAll.Size = new Size(96, 23);
            this.buttonRstAll.TabIndex = 36;
            this.buttonRstAll.Text = "Reset All";
            this.buttonRstAll.UseVisualStyleBackColor = true;
            this.buttonRstAll.Click += new System.EventHandler(this.ButtonRstAll_Click);
            // 
            // EffectPluginConfigDialog
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(426, 392);
            this.Controls.Add(this.buttonRstAll);
            this.Controls.Add(this.cbSize);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lbSizb);
            this.Controls.Add(this.ColPickSpot);
            this.Controls.Add(this.PictureBox1);
            this.Controls.Add(this.PictureBox2);
            this.Controls.Add(this.PictureBox3);
            this.Controls.Add(this.PictureBox4);
            this.Controls.Add(this.PictureBox5);
            this.Controls.Add(this.PictureBox6);
            this.Controls.Add(this.PictureBox7);
            this.Controls.Add(this.SpotCross);
            this.Controls.Add(this.ColPick1);
            this.Controls.Add(this.ColPick2);
            this.Controls.Add(this.AlphaUpDown);
            this.Controls.Add(this.tbAlpha);
            this.Controls.Add(this.SizbUpDown);
            this.Controls.Add(this.cbEnd);
            this.Controls.Add(this.DrawMode1);
            this.Controls.Add(this.DrawMode2);
            this.Controls.Add(this.DrawMode3);
            this.Controls.Add(this.DrawMode4);
            this.Controls.Add(this.DrawMode5);
            this.Controls.Add(this.DrawMode6);
            this.Controls.Add(this.BrushUpDown);
            this.Controls.Add(this.cbBrush);
            this.Controls.Add(this.AntiAliased);
            this.Controls.Add(this.SizeUpDown);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.SizeHexb);
            this.Controls.Add(this.SizeHexa);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.ForeColor = Color.White;
            this.Location = new Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "EffectPluginConfigDialog";
            this.Text = "Hexagonal Grid";
            this.UseAppThemeColors = true;
            ((System.ComponentModel.ISupportInitialize)(this.SizeHexa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SizeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBrush)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrushUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SizbUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SizeHexb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlphaUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAlpha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox7)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    
		// This method handles Click events on OK button
		private void ButtonOK_Click(object sender, EventArgs e) {
			// Commits the controls into the token before the dialog closes with OK.
			base.FinishTokenUpdate();
			DialogResult = DialogResult.OK;
			this.Close();
		}

        // This method handles Click events on cancel button
        private void ButtonCancel_Click(object sender, EventArgs e) {

			// buttonCancel also carries DialogResult.Cancel and is the form's CancelButton, so
			// Escape closes the dialog the same way.
			this.Close();
		}

        // This method handles Click events on ResetAll button
        private void ButtonRstAll_Click(object sender, EventArgs e)
        {
            // Reset defaults: black grid colors, gray junction color.
            Color1 = Color.Black;
            Color2 = Color.Black;
            ColorSpot = Color.Gray;
            colorDialog1.Color = this.Color1;
            colorDialog2.Color = this.Color2;
            colorDialogSpot.Color = this.ColorSpot;
            ColPick1.BackColor = this.Color1;
            ColPick2.BackColor = this.Color2;
            ColPickSpot.BackColor = this.ColorSpot;

            // Setting a trackbar value in code raises no Scroll event; the numeric box assignment
            // that follows raises ValueChanged, but its guard finds the trackbar already at 100
            // and does nothing more.
            SizeHexa.Value = 100;
            SizeHexb.Value = 100;
            SizeUpDown.Value = 100;
            SizbUpDown.Value = 100;
            // If this flips the box, CBSize_CheckedChanged disables the vertical controls and
            // calls UpdateSizes.
            cbSize.Checked = true;
            AlphaUpDown.Value = 255;
            BrushUpDown.Value = 2;
            AntiAliased.Checked = true;
            SpotCross.Checked = false;
            DrawMode1.Checked = true;
            DrawMode2.Checked = false;
            DrawMode3.Checked = false;
            DrawMode4.Checked = false;
            DrawMode5.Checked = false;
            DrawMode6.Checked = false;
            cbEnd.Checked = false;


            // cast effect token in right type (will always be right)
            EffectPluginConfigToken token = (EffectPluginConfigToken)EffectToken;

            // Put modified control values in token fiels
            token.Color1 = Color1;
            token.Color2 = Color2;
            token.ColorSpot = ColorSpot;
            // Read from the trackbars, which equal the numeric boxes after the assignments above.
            token.SizeHexa = SizeHexa.Value;
            token.SizeHexb = SizeHexb.Value;
            token.TransAlpha = (int)AlphaUpDown.Value;
            token.BrushWidth = (int)BrushUpDown.Value;
            token.DrawMode1 = DrawMode1.Checked;
            token.DrawMode2 = DrawMode2.Checked;
            token.DrawMode3 = DrawMode3.Checked;
            token.DrawMode4 = DrawMode4.Checked;
            token.DrawMode5 = DrawMode5.Checked;
            token.DrawMode6 = DrawMode6.Checked;
            token.SpotCross = SpotCross.Checked;
            token.AntiAliased = AntiAliased.Checked;
            token.EndMode = cbEnd.Checked;

            // InitTokenFromDialog runs again here and copies every field from the controls,
            // including SizeLink, which the writes above leave out.
            this.FinishTokenUpdate();
        }


        /// <summary>
        /// Shared tail of the four size handlers. Example with linked sizes and horizontal moved to
        /// 250: SizbUpDown becomes 250, its handler sees SizeHexb at 100, sets it to 250 and
        /// re-enters this method, which finds nothing left to change and updates the token; control
        /// then returns here and the token is updated a second time.
        /// </summary>
        private void UpdateSizes()
        {
            if (cbSize.Checked)
            {
                SizbUpDown.Value = SizeHexa.Value;
                SizeHexb.Value = SizeHexa.Value;
            }
            // Form.Update repaints any invalidated parts of the dialog straight away.
            Update();
            this.FinishTokenUpdate();
        }

        private void SizeHexa_Scroll(object sender, EventArgs e)
        {
            // The inequality guard stops the two controls from re-triggering each other: the
            // numeric box's ValueChanged then finds the trackbar already equal and returns.
            if ((decimal)SizeHexa.Value != SizeUpDown.Value)
            {
                SizeUpDown.Value = SizeHexa.Value;
                UpdateSizes();
            }
        }


        private void SizeHexb_Scroll(object sender, EventArgs e)
        {
            if ((decimal)SizeHexb.Value != SizbUpDown.Value)
            {
                SizbUpDown.Value = SizeHexb.Value;
                UpdateSizes();
            }
        }


        private void SizeUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Covers typed and arrow-key edits; the box clamps to 1 to 1000, the trackbar's own
            // range, so this assignment cannot throw.
            if (SizeHexa.Value != (int)SizeUpDown.Value)
            {
                SizeHexa.Value = (int)SizeUpDown.Value;
                UpdateSizes();
            }
        }
        
        
        private void SizbUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Vertical edits only arrive while sizes are unlinked, since CBSize_CheckedChanged
            // disables these controls when linked.
            if (SizeHexb.Value != (int)SizbUpDown.Value)
            {
                SizeHexb.Value = (int)SizbUpDown.Value;
                UpdateSizes();
            }
        }
        
        
        /// <summary>
        /// Anti-aliasing has no paired control, so it only refreshes the token.
        /// </summary>
        private void AntiAliased_CheckedChanged(object sender, EventArgs e)
        {
            this.FinishTokenUpdate();
        }

        private void SpotCross_CheckedChanged(object sender, EventArgs e)
        {
            // Swaps the sample picture beside the checkbox to show junctions marked or unmarked.
            if (SpotCross.Checked == true)
            {
                PictureBox7.Image = Properties.Resources.draws1;
            }
            else
            {
                PictureBox7.Image = Properties.Resources.draws0;
            }
            this.FinishTokenUpdate();
        }

        private void CBBrush_Scroll(object sender, EventArgs e)
        {
            // Same two-way sync as the size pair, but with no linked partner, so it updates the
            // token directly instead of through UpdateSizes.
            if ((decimal)cbBrush.Value != BrushUpDown.Value)
            {
                BrushUpDown.Value = cbBrush.Value;
                Update();
                this.FinishTokenUpdate();
            }
        }

        private void BrushUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (cbBrush.Value != (int)BrushUpDown.Value)
            {
                cbBrush.Value = (int)BrushUpDown.Value;
                Update();
                this.FinishTokenUpdate();
            }
        }

        private void TBAlpha_Scroll(object sender, EventArgs e)
        {
            // Alpha ranges 0 to 255 on both controls, so copying between them never goes out of
            // range.
            if ((decimal)tbAlpha.Value != AlphaUpDown.Value)
            {
                AlphaUpDown.Value = tbAlpha.Value;
                Update();
                this.FinishTokenUpdate();
            }
        }

        private void AlphaUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (tbAlpha.Value != (int)AlphaUpDown.Value)
            {
                tbAlpha.Value = (int)AlphaUpDown.Value;
                Update();
                this.FinishTokenUpdate();
            }
        }

        /// <summary>
        /// The six draw-mode boxes are independent: nothing here unchecks the others, so any
        /// combination, including none, reaches the token.
        /// </summary>
        private void DrawMode1_CheckedChanged(object sender, EventArgs e)
        {
            this.FinishTokenUpdate();
        }

        private void DrawMode2_CheckedChanged(object sender, EventArgs e)
        {
            this.FinishTokenUpdate();
        }

        private void DrawMode3_CheckedChanged(object sender, EventArgs e)
        {
            this.FinishTokenUpdate();
        }

        private void DrawMode4_CheckedChanged(object sender, EventArgs e)
        {
            this.FinishTokenUpdate();
        }

        private void DrawMode5_CheckedChanged(object sender, EventArgs e)
        {
            this.FinishTokenUpdate();
        }

        private void DrawMode6_CheckedChanged(object sender, EventArgs e)
        {
            this.FinishTokenUpdate();
        }

        private void PictureBox1_Click(object sender, EventArgs e)
        {
            // Clicking the picture toggles its checkbox, whose CheckedChanged handler already
            // calls FinishTokenUpdate, so the token is rebuilt twice per click.
            DrawMode1.Checked = !DrawMode1.Checked;
            base.FinishTokenUpdate();
        }

        private void PictureBox2_Click(object sender, EventArgs e)
        {
            DrawMode2.Checked = !DrawMode2.Checked;
            base.FinishTokenUpdate();
        }

        private void PictureBox3_Click(object sender, EventArgs e)
        {
            DrawMode3.Checked = !DrawMode3.Checked;
            base.FinishTokenUpdate();
        }

        private void PictureBox4_Click(object sender, EventArgs e)
        {
            DrawMode4.Checked = !DrawMode4.Checked;
            base.FinishTokenUpdate();
        }

        private void PictureBox5_Click(object sender, EventArgs e)
        {
            DrawMode5.Checked = !DrawMode5.Checked;
            base.FinishTokenUpdate();
        }

        private void PictureBox6_Click(object sender, EventArgs e)
        {
            DrawMode6.Checked = !DrawMode6.Checked;
            base.FinishTokenUpdate();
        }
        /// <summary>
        /// Line-end mode has no paired control, so it only refreshes the token.
        /// </summary>
        private void CBEnd_CheckedChanged(object sender, EventArgs e)
        {
            this.FinishTokenUpdate();
        }

        private void CBSize_CheckedChanged(object sender, EventArgs e)
        {
            // While linked, the vertical size is driven by the horizontal one, so its label,
            // trackbar and box are disabled.
            lbSizb.Enabled = !cbSize.Checked;
            SizeHexb.Enabled = !cbSize.Checked;
            SizbUpDown.Enabled = !cbSize.Checked;
            // Applies the link at once, copying the current horizontal size into the vertical
            // controls when checked.
            UpdateSizes();
        }

        private void ColPick1_Click(object sender, EventArgs e)
        {
            // Only an OK result changes the color; on cancel the previous color stays, yet the
            // token is still refreshed below.
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.ColPick1.BackColor = this.colorDialog1.Color;
                Color1 = this.colorDialog1.Color;
            }

            this.FinishTokenUpdate();
        }

        private void ColPick2_Click(object sender, EventArgs e)
        {
            if (colorDialog2.ShowDialog() == DialogResult.OK)
            {
                this.ColPick2.BackColor = this.colorDialog2.Color;
                Color2 = this.colorDialog2.Color;
            }
            this.FinishTokenUpdate();
        }

        private void ColPickSpot_Click(object sender, EventArgs e)
        {
            if (colorDialogSpot.ShowDialog() == DialogResult.OK)
            {
                this.ColPickSpot.BackColor = this.colorDialogSpot.Color;
                this.ColorSpot = this.colorDialogSpot.Color;
            }
            this.FinishTokenUpdate();
        }

        /// <summary>
        /// Control fields created and wired up in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Button ColPick1;
        private System.Windows.Forms.Button ColPick2;
        private System.Windows.Forms.Button ColPickSpot;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonRstAll;
        private System.Windows.Forms.CheckBox AntiAliased;
        private System.Windows.Forms.CheckBox cbEnd;
        private System.Windows.Forms.CheckBox cbSize;
        private System.Windows.Forms.CheckBox DrawMode1;
        private System.Windows.Forms.CheckBox DrawMode2;
        private System.Windows.Forms.CheckBox DrawMode3;
        private System.Windows.Forms.CheckBox DrawMode4;
        private System.Windows.Forms.CheckBox DrawMode5;
        private System.Windows.Forms.CheckBox DrawMode6;
        private System.Windows.Forms.CheckBox SpotCross;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.ColorDialog colorDialog2;
        private System.Windows.Forms.ColorDialog colorDialogSpot;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbSizb;
        private System.Windows.Forms.NumericUpDown AlphaUpDown;
        private System.Windows.Forms.NumericUpDown BrushUpDown;
        private System.Windows.Forms.NumericUpDown SizbUpDown;
        private System.Windows.Forms.NumericUpDown SizeUpDown;
        private System.Windows.Forms.PictureBox PictureBox1;
        private System.Windows.Forms.PictureBox PictureBox2;
        private System.Windows.Forms.PictureBox PictureBox3;
        private System.Windows.Forms.PictureBox PictureBox4;
        private System.Windows.Forms.PictureBox PictureBox5;
        private System.Windows.Forms.PictureBox PictureBox6;
        private System.Windows.Forms.PictureBox PictureBox7;
        private System.Windows.Forms.TrackBar SizeHexa;
        private System.Windows.Forms.TrackBar SizeHexb;
        private System.Windows.Forms.TrackBar cbBrush;
        private System.Windows.Forms.TrackBar tbAlpha;
        /// <summary>
        /// Sole holders of the chosen colors; InitTokenFromDialog reads them because no control
        /// stores a color value.
        /// </summary>
        private Color Color1;
        private Color Color2;
        private Color ColorSpot;

    }

} // End of namespace
