/*
 * Builds the configuration dialog for a Paint.NET lens flare effect. The dialog has a grid of
 * numeric fields for fourteen rows, seven global factor spinners, a set-all cell under each
 * column, XML load and save menu items, and several buttons. The constructor picks English, French
 * or Russian tooltip and caption text from the current UI culture. It then paints the status strip
 * and the numeric fields in the form's colors and attaches the tooltips. InitialInitToken supplies
 * the starting LensFlareConfigToken: a short run of global values and two flags, followed by one
 * group of eight integers per row.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System.Globalization;

#endregion

namespace LensFlare {
	public partial class LensFlareConfigDialog : EffectConfigDialog {

		/// <summary>
		/// Control fields for the dialog. Each row shares its two-digit suffix, 00 to 13, across
		/// PF, NF, ND, NI, NE, NR, NA, NC, NG and BtnLock, so row 05 is PF05, NF05 through NG05 and
		/// BtnLock05. The seven Lbl/N pairs from DIST to BLUR are the global factor spinners.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnOk;
		private System.Windows.Forms.Button BtnReset;
		private System.Windows.Forms.Button BtnSmart;
		private System.Windows.Forms.Button BtnTabSeq;
		private System.Windows.Forms.Button BtnRst1;
		private System.Windows.Forms.Button BtnRst2;
		private System.Windows.Forms.Button BtnRst3;
		private System.Windows.Forms.Button BtnRst4;
		private System.Windows.Forms.Button BtnRst5;
		private System.Windows.Forms.Button BtnRst6;
		private System.Windows.Forms.Button BtnRst7;
		private System.Windows.Forms.Label LblDIST;
		private System.Windows.Forms.Label LblRADI;
		private System.Windows.Forms.Label LblKINT;
		private System.Windows.Forms.Label LblRINT;
		private System.Windows.Forms.Label LblKWDH;
		private System.Windows.Forms.Label LblRWDH;
		private System.Windows.Forms.Label LblBLUR;
		private System.Windows.Forms.NumericUpDown NDIST;
		private System.Windows.Forms.NumericUpDown NRADI;
		private System.Windows.Forms.NumericUpDown NKINT;
		private System.Windows.Forms.NumericUpDown NRINT;
		private System.Windows.Forms.NumericUpDown NKWDH;
		private System.Windows.Forms.NumericUpDown NRWDH;
		private System.Windows.Forms.NumericUpDown NBLUR;
		private System.Windows.Forms.PictureBox PF00;
		private System.Windows.Forms.PictureBox PF01;
		private System.Windows.Forms.PictureBox PF02;
		private System.Windows.Forms.PictureBox PF03;
		private System.Windows.Forms.PictureBox PF04;
		private System.Windows.Forms.PictureBox PF05;
		private System.Windows.Forms.PictureBox PF06;
		private System.Windows.Forms.PictureBox PF07;
		private System.Windows.Forms.PictureBox PF08;
		private System.Windows.Forms.PictureBox PF09;
		private System.Windows.Forms.PictureBox PF10;
		private System.Windows.Forms.PictureBox PF11;
		private System.Windows.Forms.PictureBox PF12;
		private System.Windows.Forms.PictureBox PF13;
		private System.Windows.Forms.Label LblFXT;
		private System.Windows.Forms.Label LblDST;
		private System.Windows.Forms.Label LblIRD;
		private System.Windows.Forms.Label LblERD;
		private System.Windows.Forms.Label LblRAY;
		private System.Windows.Forms.Label LblINV;
		private System.Windows.Forms.Label LblLUM;
		private System.Windows.Forms.Label LblANG;
		private System.Windows.Forms.NumericUpDown NF00;
		private System.Windows.Forms.NumericUpDown NF01;
		private System.Windows.Forms.NumericUpDown NF02;
		private System.Windows.Forms.NumericUpDown NF03;
		private System.Windows.Forms.NumericUpDown NF04;
		private System.Windows.Forms.NumericUpDown NF05;
		private System.Windows.Forms.NumericUpDown NF06;
		private System.Windows.Forms.NumericUpDown NF07;
		private System.Windows.Forms.NumericUpDown NF08;
		private System.Windows.Forms.NumericUpDown NF09;
		private System.Windows.Forms.NumericUpDown NF10;
		private System.Windows.Forms.NumericUpDown NF11;
		private System.Windows.Forms.NumericUpDown NF12;
		private System.Windows.Forms.NumericUpDown NF13;
		private System.Windows.Forms.NumericUpDown ND00;
		private System.Windows.Forms.NumericUpDown ND01;
		private System.Windows.Forms.NumericUpDown ND02;
		private System.Windows.Forms.NumericUpDown ND03;
		private System.Windows.Forms.NumericUpDown ND04;
		private System.Windows.Forms.NumericUpDown ND05;
		private System.Windows.Forms.NumericUpDown ND06;
		private System.Windows.Forms.NumericUpDown ND07;
		private System.Windows.Forms.NumericUpDown ND08;
		private System.Windows.Forms.NumericUpDown ND09;
		private System.Windows.Forms.NumericUpDown ND10;
		private System.Windows.Forms.NumericUpDown ND11;
		private System.Windows.Forms.NumericUpDown ND12;
		private System.Windows.Forms.NumericUpDown ND13;
		private System.Windows.Forms.NumericUpDown NI00;
		private System.Windows.Forms.NumericUpDown NI01;
		private System.Windows.Forms.NumericUpDown NI02;
		private System.Windows.Forms.NumericUpDown NI03;
		private System.Windows.Forms.NumericUpDown NI04;
		private System.Windows.Forms.NumericUpDown NI05;
		private System.Windows.Forms.NumericUpDown NI06;
		private System.Windows.Forms.NumericUpDown NI07;
		private System.Windows.Forms.NumericUpDown NI08;
		private System.Windows.Forms.NumericUpDown NI09;
		private System.Windows.Forms.NumericUpDown NI10;
		private System.Windows.Forms.NumericUpDown NI11;
		private System.Windows.Forms.NumericUpDown NI12;
		private System.Windows.Forms.NumericUpDown NI13;
		private System.Windows.Forms.NumericUpDown NE00;
		private System.Windows.Forms.NumericUpDown NE01;
		private System.Windows.Forms.NumericUpDown NE02;
		private System.Windows.Forms.NumericUpDown NE03;
		private System.Windows.Forms.NumericUpDown NE04;
		private System.Windows.Forms.NumericUpDown NE05;
		private System.Windows.Forms.NumericUpDown NE06;
		private System.Windows.Forms.NumericUpDown NE07;
		private System.Windows.Forms.NumericUpDown NE08;
		private System.Windows.Forms.NumericUpDown NE09;
		private System.Windows.Forms.NumericUpDown NE10;
		private System.Windows.Forms.NumericUpDown NE11;
		private System.Windows.Forms.NumericUpDown NE12;
		private System.Windows.Forms.NumericUpDown NE13;
		private System.Windows.Forms.NumericUpDown NR00;
		private System.Windows.Forms.NumericUpDown NR01;
		private System.Windows.Forms.NumericUpDown NR02;
		private System.Windows.Forms.NumericUpDown NR03;
		private System.Windows.Forms.NumericUpDown NR04;
		private System.Windows.Forms.NumericUpDown NR05;
		private System.Windows.Forms.NumericUpDown NR06;
		private System.Windows.Forms.NumericUpDown NR07;
		private System.Windows.Forms.NumericUpDown NR08;
		private System.Windows.Forms.NumericUpDown NR09;
		private System.Windows.Forms.NumericUpDown NR10;
		private System.Windows.Forms.NumericUpDown NR11;
		private System.Windows.Forms.NumericUpDown NR12;
		private System.Windows.Forms.NumericUpDown NR13;
		private System.Windows.Forms.NumericUpDown NA00;
		private System.Windows.Forms.NumericUpDown NA01;
		private System.Windows.Forms.NumericUpDown NA02;
		private System.Windows.Forms.NumericUpDown NA03;
		private System.Windows.Forms.NumericUpDown NA04;
		private System.Windows.Forms.NumericUpDown NA05;
		private System.Windows.Forms.NumericUpDown NA06;
		private System.Windows.Forms.NumericUpDown NA07;
		private System.Windows.Forms.NumericUpDown NA08;
		private System.Windows.Forms.NumericUpDown NA09;
		private System.Windows.Forms.NumericUpDown NA10;
		private System.Windows.Forms.NumericUpDown NA11;
		private System.Windows.Forms.NumericUpDown NA12;
		private System.Windows.Forms.NumericUpDown NA13;
		private System.Windows.Forms.NumericUpDown NC00;
		private System.Windows.Forms.NumericUpDown NC01;
		private System.Windows.Forms.NumericUpDown NC02;
		private System.Windows.Forms.NumericUpDown NC03;
		private System.Windows.Forms.NumericUpDown NC04;
		private System.Windows.Forms.NumericUpDown NC05;
		private System.Windows.Forms.NumericUpDown NC06;
		private System.Windows.Forms.NumericUpDown NC07;
		private System.Windows.Forms.NumericUpDown NC08;
		private System.Windows.Forms.NumericUpDown NC09;
		private System.Windows.Forms.NumericUpDown NC10;
		private System.Windows.Forms.NumericUpDown NC11;
		private System.Windows.Forms.NumericUpDown NC12;
		private System.Windows.Forms.NumericUpDown NC13;
		private System.Windows.Forms.NumericUpDown NG00;
		private System.Windows.Forms.NumericUpDown NG01;
		private System.Windows.Forms.NumericUpDown NG02;
		private System.Windows.Forms.NumericUpDown NG03;
		private System.Windows.Forms.NumericUpDown NG04;
		private System.Windows.Forms.NumericUpDown NG05;
		private System.Windows.Forms.NumericUpDown NG06;
		private System.Windows.Forms.NumericUpDown NG07;
		private System.Windows.Forms.NumericUpDown NG08;
		private System.Windows.Forms.NumericUpDown NG09;
		private System.Windows.Forms.NumericUpDown NG10;
		private System.Windows.Forms.NumericUpDown NG11;
		private System.Windows.Forms.NumericUpDown NG12;
		private System.Windows.Forms.NumericUpDown NG13;
		private System.Windows.Forms.Button BtnLock00;
		private System.Windows.Forms.Button BtnLock01;
		private System.Windows.Forms.Button BtnLock02;
		private System.Windows.Forms.Button BtnLock03;
		private System.Windows.Forms.Button BtnLock04;
		private System.Windows.Forms.Button BtnLock05;
		private System.Windows.Forms.Button BtnLock06;
		private System.Windows.Forms.Button BtnLock07;
		private System.Windows.Forms.Button BtnLock08;
		private System.Windows.Forms.Button BtnLock09;
		private System.Windows.Forms.Button BtnLock10;
		private System.Windows.Forms.Button BtnLock11;
		private System.Windows.Forms.Button BtnLock12;
		private System.Windows.Forms.Button BtnLock13;
		private System.Windows.Forms.StatusStrip StatusStrip1;
		private System.Windows.Forms.OpenFileDialog OpenFileDialog1;
		private System.Windows.Forms.SaveFileDialog SaveFileDialog1;
		private System.Windows.Forms.ToolStripDropDownButton TStripDropDownButton1;
		private System.Windows.Forms.ToolStripMenuItem LoadTStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SaveTStripMenuItem;
		private System.Windows.Forms.Label LblSetAll;
		/// <summary>
		/// Set-all cells, one per column letter F, D, I, E, R, A, C and G, matching the NF to NG
		/// column prefixes. The recolor loop in the constructor skips them by their NALL name
		/// prefix, so they keep their own colors.
		/// </summary>
		private System.Windows.Forms.NumericUpDown NALLF;
		private System.Windows.Forms.NumericUpDown NALLD;
		private System.Windows.Forms.NumericUpDown NALLI;
		private System.Windows.Forms.NumericUpDown NALLE;
		private System.Windows.Forms.NumericUpDown NALLR;
		private System.Windows.Forms.NumericUpDown NALLA;
		private System.Windows.Forms.NumericUpDown NALLC;
		private System.Windows.Forms.NumericUpDown NALLG;
		/// <summary>
		/// TipSetAll carries TTip1 for the set-all label and cells, and TipTabSeq carries TTip2 for
		/// BtnTabSeq only.
		/// </summary>
		private System.Windows.Forms.ToolTip TipTabSeq;
		private System.Windows.Forms.ToolTip TipSetAll;
		private System.Windows.Forms.CheckBox CbIRad;
		private System.Windows.Forms.CheckBox CbColors;

		/// <summary>
		/// Tooltip texts. They get English defaults, are overwritten for fr or ru before
		/// InitializeComponent runs, and are attached to controls only after it.
		/// </summary>
		public string TTip1;
		public string TTip2;

		/// <summary>
		/// Exposes the private cancel button. The setter only swaps the field reference; it does
		/// not add the new button to Controls or move any event handlers to it.
		/// </summary>
		public System.Windows.Forms.Button ButtonCancel {
			get { return this.BtnCancel; }
			set { this.BtnCancel = value; }
		}

		public LensFlareConfigDialog() {
			this.TTip1 = "Enter a value in the\r\ndark cell to set all values\r\nin the column above.";
			this.TTip2 = "Click to switch\r\ntabulation sequence:\r\nvertical <--> horizontal";
			// The culture name is compared exactly, so a specific culture such as fr-FR or ru-RU
			// does not match and keeps the English strings. Only a UI culture whose Name is
			// exactly fr or ru switches language, here and again after InitializeComponent.
			string IsoLang = CultureInfo.CurrentUICulture.Name;
			if (IsoLang == "fr") {
				this.TTip1 = "Entrez une valeur dans la\r\ncase noire pour changer toutes les valeurs\r\nde la colonne au-dessus.";
				this.TTip2 = "Cliquez pour changer la\r\nséquence de tabulation :\r\nverticale <--> horizontale";
			} else if (IsoLang == "ru") {
				this.TTip1 = "Введите значение в темной\r\nячейке, чтобы установить\r\nодинаковыми все значения\r\nв столбце выше.";
				this.TTip2 = "Щелкните для переключения\r\nпоследовательности табуляции:\r\nвертикальная <--> горизонтальная.";
			}
			// Every step after this call dereferences the control fields, so the theme, recolor,
			// tooltip and caption steps must stay below it.
			this.InitializeComponent();
			// The status strip gets a ThemeRenderer built from the form's current ForeColor and
			// BackColor, so it draws in the same colors as the rest of the dialog.
			this.StatusStrip1.Renderer = new ThemeRenderer(this.ForeColor, this.BackColor);
			// Only direct children of the form are visited, so a NumericUpDown nested inside
			// another container is not recolored.
			foreach (Control c in this.Controls) {
				// The test compares the first four characters of Name. For NALLF they are NALL, so
				// the cell keeps its colors; for NF00 or NDIST they differ, so the control takes
				// the form's colors.
				if (c is System.Windows.Forms.NumericUpDown && c.Name.Substring(0, 4) != "NALL") {
					c.ForeColor = this.ForeColor;
					c.BackColor = this.BackColor;
				}
			}
			// All eight set-all cells and their label share TTip1, so hovering over any of them
			// shows the same hint.
			this.TipSetAll.SetToolTip(this.LblSetAll, this.TTip1);
			this.TipSetAll.SetToolTip(this.NALLF, this.TTip1);
			this.TipSetAll.SetToolTip(this.NALLD, this.TTip1);
			this.TipSetAll.SetToolTip(this.NALLI, this.TTip1);
			this.TipSetAll.SetToolTip(this.NALLE, this.TTip1);
			this.TipSetAll.SetToolTip(this.NALLR, this.TTip1);
			this.TipSetAll.SetToolTip(this.NALLA, this.TTip1);
			this.TipSetAll.SetToolTip(this.NALLC, this.TTip1);
			this.TipSetAll.SetToolTip(this.NALLG, this.TTip1);
			// The tab-sequence button is the only control given TTip2.
			this.TipTabSeq.SetToolTip(this.BtnTabSeq, this.TTip2);
			// Overwrites the captions, menu texts and file dialog filters and titles for French or
			// Russian. For any other culture, every control keeps the text it received from
			// InitializeComponent.
			if (IsoLang == "fr") {
				base.Text = "Eclat lentille optique";
				this.BtnCancel.Text = "Annuler";
				this.BtnOk.Text = "OK";
				this.BtnReset.Text = "Reset défaut";
				this.BtnSmart.Text = "Valeurs douces";
				this.LblFXT.Text = "Type fx";
				this.LblDST.Text = "Distance";
				this.LblIRD.Text = "Rayon int";
				this.CbIRad.Text = "%ray.ext";
				this.CbColors.Text = "Couleurs";
				this.LblERD.Text = "Rayon ext";
				this.LblRAY.Text = "Ray/Cerc";
				this.LblINV.Text = "Invers";
				this.LblLUM.Text = "Niv.gris";
				this.LblANG.Text = "Angle";
				this.LblSetAll.Text = "Chg. tous";
				this.LblDIST.Text = "Facteur distance";
				this.LblRADI.Text = "Facteur rayon";
				this.LblKINT.Text = "Facteur intensité étoile";
				this.LblRINT.Text = "Facteur intensité cercle";
				this.LblKWDH.Text = "Facteur larg.rayon étoile";
				this.LblRWDH.Text = "Facteur larg.rayon cercle";
				this.LblBLUR.Text = "Flou final";
				// The XML menu and both file dialogs are localized here as well, so their filter
				// and title differ by culture.
				this.TStripDropDownButton1.Text = "Paramètres XML";
				this.LoadTStripMenuItem.Text = "Charger...";
				this.SaveTStripMenuItem.Text = "Sauver...";
				this.OpenFileDialog1.Filter = "Fichier XML (*.xml)| *.xml";
				this.OpenFileDialog1.Title = "Charger paramètres";
				this.SaveFileDialog1.Filter = "Fichier XML (*.xml)| *.xml";
				this.SaveFileDialog1.Title = "Sauver paramètres";
			}
			else if (IsoLang == "ru") {
				base.Text = "Блики объектива";
				this.BtnCancel.Text = "Отмена";
				this.BtnOk.Text = "OK";
				this.BtnReset.Text = "Сбросить все";
				this.BtnSmart.Text = "Предустановки";
				this.LblFXT.Text = "Тип FX";
				this.LblDST.Text = "Дистанция";
				this.LblIRD.Text = "Внт. рад.";
				this.CbIRad.Text = "Внш. рад., %";
				this.CbColors.Text = "Цвет";
				this.LblERD.Text = "Внш. рад.";
				this.LblRAY.Text = "Луч/Круг";
				this.LblINV.Text = "Инверсия";
				this.LblLUM.Text = "Ур. серого";
				this.LblANG.Text = "Угол";
				this.LblSetAll.Text = "Изм.";
				this.LblDIST.Text = "Расстояние";
				this.LblRADI.Text = "Радиус";
				this.LblKINT.Text = "Интенсивности лучей вспышки";
				this.LblRINT.Text = "Интенсивность блика";
				this.LblKWDH.Text = "Ширина луча вспышки";
				this.LblRWDH.Text = "Коррекция ширины блика";
				this.LblBLUR.Text = "Окончательное размытие";
				this.TStripDropDownButton1.Text = "Параметры XML";
				this.LoadTStripMenuItem.Text = "Загрузить...";
				this.SaveTStripMenuItem.Text = "Сохранить...";
				this.OpenFileDialog1.Filter = "Файлы XML (*.xml)| *.xml";
				this.OpenFileDialog1.Title = "Загрузить настройки";
				this.SaveFileDialog1.Filter = "Файлы XML (*.xml)| *.xml";
				this.SaveFileDialog1.Title = "Сохранить настройки";
			}
		}

		/// <summary>
		/// Paint.NET calls this to create the dialog's starting token. The first nine arguments are
		/// seven numbers (20.0f, 40, 255, 130, 4, 2, 4) and two flags. These counts match the seven
		/// factor spinners and the two checkboxes. Then come 112 integers that split into 14 runs
		/// of eight, matching the 14 rows and the eight set-all columns.
		/// </summary>
		protected override void InitialInitToken() {
			// Within each run of eight, the first value is 1, 2 or 3, and the second steps down
			// from 500 in the first run, through 1 in the ninth, to -500 in the last. The sixth
			// value is always 0 or 1, the seventh lies between 140 and 255, and the eighth is 0 in
			// every run.
			theEffectToken = new LensFlareConfigToken(
				20.0f, 40,
				255, 130, 4, 2, 4, false, false,
				1, 500, 0, 80, 32, 1, 180, 0, 2, 450, 0, 460, 32, 0, 255,     0, 1, 450, 90, 115,     18, 0, 240, 0, 3, 380, 180, 200, 20, 0, 220, 0, 3, 300, 140, 170, 18,
				0, 255, 0, 3, 200,  20, 140,     18, 1, 180, 0, 3, 100,   0,  70,     18, 1, 200, 0, 3,  40,   0,  50, 24, 1, 180, 0, 1,   1,   10,  16, 18, 0, 255, 0, 1, -40,   0,  20, 18, 1, 200,
				0, 3, -120, 0, 110, 18, 0, 140, 0, 3, -200, 0,  70, 20, 1, 160, 0, 1, -330, 0,  40, 18, 1, 160, 0, 1, -500, 0, 200, 20, 1, 210, 0
			);
		}
	}
}
