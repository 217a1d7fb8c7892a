namespace LensFlare
{
    using PaintDotNet.Effects;
    using PaintDotNet;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;

    public partial class
    LensFlareConfigDialog : EffectConfigDialog
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LensFlareConfigDialog));

            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnOk = new System.Windows.Forms.Button();
            this.BtnReset = new System.Windows.Forms.Button();
            this.BtnSmart = new System.Windows.Forms.Button();
            this.LblDIST = new System.Windows.Forms.Label();
            this.LblRADI = new System.Windows.Forms.Label();
            this.LblKINT = new System.Windows.Forms.Label();
            this.LblRINT = new System.Windows.Forms.Label();
            this.LblKWDH = new System.Windows.Forms.Label();
            this.LblRWDH = new System.Windows.Forms.Label();
            this.LblBLUR = new System.Windows.Forms.Label();
            this.LblFXT = new System.Windows.Forms.Label();
            this.LblDST = new System.Windows.Forms.Label();
            this.LblIRD = new System.Windows.Forms.Label();
            this.LblERD = new System.Windows.Forms.Label();
            this.LblRAY = new System.Windows.Forms.Label();
            this.LblINV = new System.Windows.Forms.Label();
            this.LblLUM = new System.Windows.Forms.Label();
            this.LblANG = new System.Windows.Forms.Label();
            this.NDIST = new System.Windows.Forms.NumericUpDown();
            this.NRADI = new System.Windows.Forms.NumericUpDown();
            this.NKINT = new System.Windows.Forms.NumericUpDown();
            this.NRINT = new System.Windows.Forms.NumericUpDown();
            this.NKWDH = new System.Windows.Forms.NumericUpDown();
            this.NRWDH = new System.Windows.Forms.NumericUpDown();
            this.NBLUR = new System.Windows.Forms.NumericUpDown();
            this.BtnLock00 = new System.Windows.Forms.Button();
            this.BtnLock01 = new System.Windows.Forms.Button();
            this.BtnLock02 = new System.Windows.Forms.Button();
            this.BtnLock03 = new System.Windows.Forms.Button();
            this.BtnLock04 = new System.Windows.Forms.Button();
            this.BtnLock05 = new System.Windows.Forms.Button();
            this.BtnLock06 = new System.Windows.Forms.Button();
            this.BtnLock07 = new System.Windows.Forms.Button();
            this.BtnLock08 = new System.Windows.Forms.Button();
            this.BtnLock09 = new System.Windows.Forms.Button();
            this.BtnLock10 = new System.Windows.Forms.Button();
            this.BtnLock11 = new System.Windows.Forms.Button();
            this.BtnLock12 = new System.Windows.Forms.Button();
            this.BtnLock13 = new System.Windows.Forms.Button();
            this.NF00 = new System.Windows.Forms.NumericUpDown();
            this.NF01 = new System.Windows.Forms.NumericUpDown();
            this.NF02 = new System.Windows.Forms.NumericUpDown();
            this.NF03 = new System.Windows.Forms.NumericUpDown();
            this.NF04 = new System.Windows.Forms.NumericUpDown();
            this.NF05 = new System.Windows.Forms.NumericUpDown();
            this.NF06 = new System.Windows.Forms.NumericUpDown();
            this.NF07 = new System.Windows.Forms.NumericUpDown();
            this.NF08 = new System.Windows.Forms.NumericUpDown();
            this.NF09 = new System.Windows.Forms.NumericUpDown();
            this.NF10 = new System.Windows.Forms.NumericUpDown();
            this.NF11 = new System.Windows.Forms.NumericUpDown();
            this.NF12 = new System.Windows.Forms.NumericUpDown();
            this.NF13 = new System.Windows.Forms.NumericUpDown();
            this.ND00 = new System.Windows.Forms.NumericUpDown();
            this.ND01 = new System.Windows.Forms.NumericUpDown();
            this.ND02 = new System.Windows.Forms.NumericUpDown();
            this.ND03 = new System.Windows.Forms.NumericUpDown();
            this.ND04 = new System.Windows.Forms.NumericUpDown();
            this.ND05 = new System.Windows.Forms.NumericUpDown();
            this.ND06 = new System.Windows.Forms.NumericUpDown();
            this.ND07 = new System.Windows.Forms.NumericUpDown();
            this.ND08 = new System.Windows.Forms.NumericUpDown();
            this.ND09 = new System.Windows.Forms.NumericUpDown();
            this.ND10 = new System.Windows.Forms.NumericUpDown();
            this.ND11 = new System.Windows.Forms.NumericUpDown();
            this.ND12 = new System.Windows.Forms.NumericUpDown();
            this.ND13 = new System.Windows.Forms.NumericUpDown();
            this.NI00 = new System.Windows.Forms.NumericUpDown();
            this.NI01 = new System.Windows.Forms.NumericUpDown();
            this.NI02 = new System.Windows.Forms.NumericUpDown();
            this.NI03 = new System.Windows.Forms.NumericUpDown();
            this.NI04 = new System.Windows.Forms.NumericUpDown();
            this.NI05 = new System.Windows.Forms.NumericUpDown();
            this.NI06 = new System.Windows.Forms.NumericUpDown();
            this.NI07 = new System.Windows.Forms.NumericUpDown();
            this.NI08 = new System.Windows.Forms.NumericUpDown();
            this.NI09 = new System.Windows.Forms.NumericUpDown();
            this.NI10 = new System.Windows.Forms.NumericUpDown();
            this.NI11 = new System.Windows.Forms.NumericUpDown();
            this.NI12 = new System.Windows.Forms.NumericUpDown();
            this.NI13 = new System.Windows.Forms.NumericUpDown();
            this.NE00 = new System.Windows.Forms.NumericUpDown();
            this.NE01 = new System.Windows.Forms.NumericUpDown();
            this.NE02 = new System.Windows.Forms.NumericUpDown();
            this.NE03 = new System.Windows.Forms.NumericUpDown();
            this.NE04 = new System.Windows.Forms.NumericUpDown();
            this.NE05 = new System.Windows.Forms.NumericUpDown();
            this.NE06 = new System.Windows.Forms.NumericUpDown();
            this.NE07 = new System.Windows.Forms.NumericUpDown();
            this.NE08 = new System.Windows.Forms.NumericUpDown();
            this.NE09 = new System.Windows.Forms.NumericUpDown();
            this.NE10 = new System.Windows.Forms.NumericUpDown();
            this.NE11 = new System.Windows.Forms.NumericUpDown();
            this.NE12 = new System.Windows.Forms.NumericUpDown();
            this.NE13 = new System.Windows.Forms.NumericUpDown();
            this.NR00 = new System.Windows.Forms.NumericUpDown();
            this.NR01 = new System.Windows.Forms.NumericUpDown();
            this.NR02 = new System.Windows.Forms.NumericUpDown();
            this.NR03 = new System.Windows.Forms.NumericUpDown();
            this.NR04 = new System.Windows.Forms.NumericUpDown();
            this.NR05 = new System.Windows.Forms.NumericUpDown();
            this.NR06 = new System.Windows.Forms.NumericUpDown();
            this.NR07 = new System.Windows.Forms.NumericUpDown();
            this.NR08 = new System.Windows.Forms.NumericUpDown();
            this.NR09 = new System.Windows.Forms.NumericUpDown();
            this.NR10 = new System.Windows.Forms.NumericUpDown();
            this.NR11 = new System.Windows.Forms.NumericUpDown();
            this.NR12 = new System.Windows.Forms.NumericUpDown();
            this.NR13 = new System.Windows.Forms.NumericUpDown();
            this.NA00 = new System.Windows.Forms.NumericUpDown();
            this.NA01 = new System.Windows.Forms.NumericUpDown();
            this.NA02 = new System.Windows.Forms.NumericUpDown();
            this.NA03 = new System.Windows.Forms.NumericUpDown();
            this.NA04 = new System.Windows.Forms.NumericUpDown();
            this.NA05 = new System.Windows.Forms.NumericUpDown();
            this.NA06 = new System.Windows.Forms.NumericUpDown();
            this.NA07 = new System.Windows.Forms.NumericUpDown();
            this.NA08 = new System.Windows.Forms.NumericUpDown();
            this.NA09 = new System.Windows.Forms.NumericUpDown();
            this.NA10 = new System.Windows.Forms.NumericUpDown();
            this.NA11 = new System.Windows.Forms.NumericUpDown();
            this.NA12 = new System.Windows.Forms.NumericUpDown();
            this.NA13 = new System.Windows.Forms.NumericUpDown();
            this.NC00 = new System.Windows.Forms.NumericUpDown();
            this.NC01 = new System.Windows.Forms.NumericUpDown();
            this.NC02 = new System.Windows.Forms.NumericUpDown();
            this.NC03 = new System.Windows.Forms.NumericUpDown();
            this.NC04 = new System.Windows.Forms.NumericUpDown();
            this.NC05 = new System.Windows.Forms.NumericUpDown();
            this.NC06 = new System.Windows.Forms.NumericUpDown();
            this.NC07 = new System.Windows.Forms.NumericUpDown();
            this.NC08 = new System.Windows.Forms.NumericUpDown();
            this.NC09 = new System.Windows.Forms.NumericUpDown();
            this.NC10 = new System.Windows.Forms.NumericUpDown();
            this.NC11 = new System.Windows.Forms.NumericUpDown();
            this.NC12 = new System.Windows.Forms.NumericUpDown();
            this.NC13 = new System.Windows.Forms.NumericUpDown();
            this.NG00 = new System.Windows.Forms.NumericUpDown();
            this.NG01 = new System.Windows.Forms.NumericUpDown();
            this.NG02 = new System.Windows.Forms.NumericUpDown();
            this.NG03 = new System.Windows.Forms.NumericUpDown();
            this.NG04 = new System.Windows.Forms.NumericUpDown();
            this.NG05 = new System.Windows.Forms.NumericUpDown();
            this.NG06 = new System.Windows.Forms.NumericUpDown();
            this.NG07 = new System.Windows.Forms.NumericUpDown();
            this.NG08 = new System.Windows.Forms.NumericUpDown();
            this.NG09 = new System.Windows.Forms.NumericUpDown();
            this.NG10 = new System.Windows.Forms.NumericUpDown();
            this.NG11 = new System.Windows.Forms.NumericUpDown();
            this.NG12 = new System.Windows.Forms.NumericUpDown();
            this.NG13 = new System.Windows.Forms.NumericUpDown();
            this.StatusStrip1 = new System.Windows.Forms.StatusStrip();
            this.TStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.LoadTStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveTStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.LblSetAll = new System.Windows.Forms.Label();
            this.NALLF = new System.Windows.Forms.NumericUpDown();
            this.NALLD = new System.Windows.Forms.NumericUpDown();
            this.NALLI = new System.Windows.Forms.NumericUpDown();
            this.NALLE = new System.Windows.Forms.NumericUpDown();
            this.NALLR = new System.Windows.Forms.NumericUpDown();
            this.NALLA = new System.Windows.Forms.NumericUpDown();
            this.NALLC = new System.Windows.Forms.NumericUpDown();
            this.NALLG = new System.Windows.Forms.NumericUpDown();
            this.TipTabSeq = new System.Windows.Forms.ToolTip(this.components);
            this.BtnTabSeq = new System.Windows.Forms.Button();
            this.TipSetAll = new System.Windows.Forms.ToolTip(this.components);
            this.PF00 = new System.Windows.Forms.PictureBox();
            this.PF01 = new System.Windows.Forms.PictureBox();
            this.PF02 = new System.Windows.Forms.PictureBox();
            this.PF03 = new System.Windows.Forms.PictureBox();
            this.PF04 = new System.Windows.Forms.PictureBox();
            this.PF05 = new System.Windows.Forms.PictureBox();
            this.PF06 = new System.Windows.Forms.PictureBox();
            this.PF07 = new System.Windows.Forms.PictureBox();
            this.PF08 = new System.Windows.Forms.PictureBox();
            this.PF09 = new System.Windows.Forms.PictureBox();
            this.PF10 = new System.Windows.Forms.PictureBox();
            this.PF11 = new System.Windows.Forms.PictureBox();
            this.PF12 = new System.Windows.Forms.PictureBox();
            this.PF13 = new System.Windows.Forms.PictureBox();
            this.BtnRst1 = new System.Windows.Forms.Button();
            this.BtnRst2 = new System.Windows.Forms.Button();
            this.BtnRst3 = new System.Windows.Forms.Button();
            this.BtnRst4 = new System.Windows.Forms.Button();
            this.BtnRst5 = new System.Windows.Forms.Button();
            this.BtnRst6 = new System.Windows.Forms.Button();
            this.BtnRst7 = new System.Windows.Forms.Button();
            this.CbIRad = new System.Windows.Forms.CheckBox();
            this.CbColors = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.NDIST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NRADI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NKINT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NRINT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NKWDH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NRWDH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NBLUR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG13)).BeginInit();
            this.StatusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NALLF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NALLD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NALLI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NALLE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NALLR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NALLA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NALLC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NALLG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF13)).BeginInit();
            this.SuspendLayout();
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BtnCancel.Location = new System.Drawing.Point(414, 595);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(70, 20);
            this.BtnCancel.TabIndex = 503;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // BtnOk
            // 
            this.BtnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BtnOk.Location = new System.Drawing.Point(334, 595);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(70, 20);
            this.BtnOk.TabIndex = 501;
            this.BtnOk.Text = "OK";
            this.BtnOk.UseVisualStyleBackColor = true;
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // BtnReset
            // 
            this.BtnReset.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BtnReset.Location = new System.Drawing.Point(239, 595);
            this.BtnReset.Name = "BtnReset";
            this.BtnReset.Size = new System.Drawing.Size(85, 20);
            this.BtnReset.TabIndex = 502;
            this.BtnReset.Text = "Reset All";
            this.BtnReset.UseVisualStyleBackColor = true;
            this.BtnReset.Click += new System.EventHandler(this.BtnReset_Click);
            // 
            // BtnSmart
            // 
            this.BtnSmart.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BtnSmart.Location = new System.Drawing.Point(77, 595);
            this.BtnSmart.Name = "BtnSmart";
            this.BtnSmart.Size = new System.Drawing.Size(94, 20);
            this.BtnSmart.TabIndex = 502;
            this.BtnSmart.Text = "Smart Values";
            this.BtnSmart.UseVisualStyleBackColor = true;
            this.BtnSmart.Click += new System.EventHandler(this.BtnSmart_Click);
            // 
            // LblDIST
            // 
            this.LblDIST.BackColor = System.Drawing.Color.Transparent;
            this.LblDIST.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblDIST.Location = new System.Drawing.Point(67, 10);
            this.LblDIST.Name = "LblDIST";
            this.LblDIST.Size = new System.Drawing.Size(220, 13);
            this.LblDIST.TabIndex = 19;
            this.LblDIST.Text = "Distance factor";
            // 
            // LblRADI
            // 
            this.LblRADI.BackColor = System.Drawing.Color.Transparent;
            this.LblRADI.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblRADI.Location = new System.Drawing.Point(67, 40);
            this.LblRADI.Name = "LblRADI";
            this.LblRADI.Size = new System.Drawing.Size(220, 13);
            this.LblRADI.TabIndex = 19;
            this.LblRADI.Text = "Radius factor";
            // 
            // LblKINT
            // 
            this.LblKINT.BackColor = System.Drawing.Color.Transparent;
            this.LblKINT.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblKINT.Location = new System.Drawing.Point(67, 70);
            this.LblKINT.Name = "LblKINT";
            this.LblKINT.Size = new System.Drawing.Size(220, 13);
            this.LblKINT.TabIndex = 19;
            this.LblKINT.Text = "Flake Intensity factor";
            // 
            // LblRINT
            // 
            this.LblRINT.BackColor = System.Drawing.Color.Transparent;
            this.LblRINT.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblRINT.Location = new System.Drawing.Point(67, 100);
            this.LblRINT.Name = "LblRINT";
            this.LblRINT.Size = new System.Drawing.Size(220, 13);
            this.LblRINT.TabIndex = 19;
            this.LblRINT.Text = "Flare Intensity factor";
            // 
            // LblKWDH
            // 
            this.LblKWDH.BackColor = System.Drawing.Color.Transparent;
            this.LblKWDH.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblKWDH.Location = new System.Drawing.Point(67, 130);
            this.LblKWDH.Name = "LblKWDH";
            this.LblKWDH.Size = new System.Drawing.Size(220, 13);
            this.LblKWDH.TabIndex = 19;
            this.LblKWDH.Text = "Flake width of ray";
            // 
            // LblRWDH
            // 
            this.LblRWDH.BackColor = System.Drawing.Color.Transparent;
            this.LblRWDH.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblRWDH.Location = new System.Drawing.Point(67, 160);
            this.LblRWDH.Name = "LblRWDH";
            this.LblRWDH.Size = new System.Drawing.Size(220, 13);
            this.LblRWDH.TabIndex = 19;
            this.LblRWDH.Text = "Flare width adjustment";
            // 
            // LblBLUR
            // 
            this.LblBLUR.BackColor = System.Drawing.Color.Transparent;
            this.LblBLUR.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblBLUR.Location = new System.Drawing.Point(67, 190);
            this.LblBLUR.Name = "LblBLUR";
            this.LblBLUR.Size = new System.Drawing.Size(220, 13);
            this.LblBLUR.TabIndex = 19;
            this.LblBLUR.Text = "Final Blur";
            // 
            // LblFXT
            // 
            this.LblFXT.BackColor = System.Drawing.Color.Transparent;
            this.LblFXT.Font = new System.Drawing.Font("Arial Narrow", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblFXT.Location = new System.Drawing.Point(50, 254);
            this.LblFXT.Name = "LblFXT";
            this.LblFXT.Size = new System.Drawing.Size(55, 15);
            this.LblFXT.TabIndex = 19;
            this.LblFXT.Text = "FX type";
            this.LblFXT.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LblDST
            // 
            this.LblDST.BackColor = System.Drawing.Color.Transparent;
            this.LblDST.Font = new System.Drawing.Font("Arial Narrow", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblDST.Location = new System.Drawing.Point(105, 254);
            this.LblDST.Name = "LblDST";
            this.LblDST.Size = new System.Drawing.Size(55, 15);
            this.LblDST.TabIndex = 19;
            this.LblDST.Text = "Distance";
            this.LblDST.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LblIRD
            // 
            this.LblIRD.BackColor = System.Drawing.Color.Transparent;
            this.LblIRD.Font = new System.Drawing.Font("Arial Narrow", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblIRD.Location = new System.Drawing.Point(160, 254);
            this.LblIRD.Name = "LblIRD";
            this.LblIRD.Size = new System.Drawing.Size(55, 15);
            this.LblIRD.TabIndex = 19;
            this.LblIRD.Text = "Int radius";
            this.LblIRD.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LblERD
            // 
            this.LblERD.BackColor = System.Drawing.Color.Transparent;
            this.LblERD.Font = new System.Drawing.Font("Arial Narrow", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblERD.Location = new System.Drawing.Point(215, 254);
            this.LblERD.Name = "LblERD";
            this.LblERD.Size = new System.Drawing.Size(55, 15);
            this.LblERD.TabIndex = 19;
            this.LblERD.Text = "Ext radius";
            this.LblERD.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LblRAY
            // 
            this.LblRAY.BackColor = System.Drawing.Color.Transparent;
            this.LblRAY.Font = new System.Drawing.Font("Arial Narrow", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblRAY.Location = new System.Drawing.Point(270, 254);
            this.LblRAY.Name = "LblRAY";
            this.LblRAY.Size = new System.Drawing.Size(55, 15);
            this.LblRAY.TabIndex = 19;
            this.LblRAY.Text = "Ray/Circle";
            this.LblRAY.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LblINV
            // 
            this.LblINV.BackColor = System.Drawing.Color.Transparent;
            this.LblINV.Font = new System.Drawing.Font("Arial Narrow", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblINV.Location = new System.Drawing.Point(325, 254);
            this.LblINV.Name = "LblINV";
            this.LblINV.Size = new System.Drawing.Size(55, 15);
            this.LblINV.TabIndex = 19;
            this.LblINV.Text = "Invert";
            this.LblINV.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LblLUM
            // 
            this.LblLUM.BackColor = System.Drawing.Color.Transparent;
            this.LblLUM.Font = new System.Drawing.Font("Arial Narrow", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblLUM.Location = new System.Drawing.Point(380, 254);
            this.LblLUM.Name = "LblLUM";
            this.LblLUM.Size = new System.Drawing.Size(55, 15);
            this.LblLUM.TabIndex = 19;
            this.LblLUM.Text = "Grey level";
            this.LblLUM.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LblANG
            // 
            this.LblANG.BackColor = System.Drawing.Color.Transparent;
            this.LblANG.Font = new System.Drawing.Font("Arial Narrow", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblANG.Location = new System.Drawing.Point(434, 254);
            this.LblANG.Name = "LblANG";
            this.LblANG.Size = new System.Drawing.Size(55, 15);
            this.LblANG.TabIndex = 19;
            this.LblANG.Text = "Angle";
            this.LblANG.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // NDIST
            // 
            this.NDIST.DecimalPlaces = 1;
            this.NDIST.Location = new System.Drawing.Point(296, 10);
            this.NDIST.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.NDIST.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            -2147483648});
            this.NDIST.Name = "NDIST";
            this.NDIST.Size = new System.Drawing.Size(60, 20);
            this.NDIST.TabIndex = 2;
            this.NDIST.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NDIST.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.NDIST.ValueChanged += new System.EventHandler(this.NDIST_ValChg);
            // 
            // NRADI
            // 
            this.NRADI.Location = new System.Drawing.Point(296, 40);
            this.NRADI.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.NRADI.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NRADI.Name = "NRADI";
            this.NRADI.Size = new System.Drawing.Size(60, 20);
            this.NRADI.TabIndex = 12;
            this.NRADI.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NRADI.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.NRADI.ValueChanged += new System.EventHandler(this.NRADI_ValChg);
            // 
            // NKINT
            // 
            this.NKINT.Location = new System.Drawing.Point(296, 70);
            this.NKINT.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NKINT.Name = "NKINT";
            this.NKINT.Size = new System.Drawing.Size(60, 20);
            this.NKINT.TabIndex = 22;
            this.NKINT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NKINT.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NKINT.ValueChanged += new System.EventHandler(this.NKINT_ValChg);
            // 
            // NRINT
            // 
            this.NRINT.Location = new System.Drawing.Point(296, 100);
            this.NRINT.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NRINT.Name = "NRINT";
            this.NRINT.Size = new System.Drawing.Size(60, 20);
            this.NRINT.TabIndex = 32;
            this.NRINT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NRINT.Value = new decimal(new int[] {
            130,
            0,
            0,
            0});
            this.NRINT.ValueChanged += new System.EventHandler(this.NRINT_ValChg);
            // 
            // NKWDH
            // 
            this.NKWDH.Location = new System.Drawing.Point(296, 130);
            this.NKWDH.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.NKWDH.Name = "NKWDH";
            this.NKWDH.Size = new System.Drawing.Size(60, 20);
            this.NKWDH.TabIndex = 42;
            this.NKWDH.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NKWDH.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.NKWDH.ValueChanged += new System.EventHandler(this.NKWDH_ValChg);
            // 
            // NRWDH
            // 
            this.NRWDH.Location = new System.Drawing.Point(296, 160);
            this.NRWDH.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.NRWDH.Name = "NRWDH";
            this.NRWDH.Size = new System.Drawing.Size(60, 20);
            this.NRWDH.TabIndex = 52;
            this.NRWDH.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NRWDH.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.NRWDH.ValueChanged += new System.EventHandler(this.NRWDH_ValChg);
            // 
            // NBLUR
            // 
            this.NBLUR.Location = new System.Drawing.Point(296, 190);
            this.NBLUR.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.NBLUR.Name = "NBLUR";
            this.NBLUR.Size = new System.Drawing.Size(60, 20);
            this.NBLUR.TabIndex = 62;
            this.NBLUR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NBLUR.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.NBLUR.ValueChanged += new System.EventHandler(this.NBLUR_ValChg);
            // 
            // BtnLock00
            // 
            this.BtnLock00.FlatAppearance.BorderSize = 0;
            this.BtnLock00.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLock00.Image = global::PaintDotNet.Effects.LensFlareResource.lockoff;
            this.BtnLock00.Location = new System.Drawing.Point(9, 273);
            this.BtnLock00.Margin = new System.Windows.Forms.Padding(0);
            this.BtnLock00.Name = "BtnLock00";
            this.BtnLock00.Size = new System.Drawing.Size(14, 14);
            this.BtnLock00.TabIndex = 100;
            this.BtnLock00.Tag = "o";
            this.BtnLock00.Click += new System.EventHandler(this.BtnLock00_Click);
            // 
            // BtnLock01
            // 
            this.BtnLock01.FlatAppearance.BorderSize = 0;
            this.BtnLock01.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLock01.Image = global::PaintDotNet.Effects.LensFlareResource.lockoff;
            this.BtnLock01.Location = new System.Drawing.Point(9, 293);
            this.BtnLock01.Margin = new System.Windows.Forms.Padding(0);
            this.BtnLock01.Name = "BtnLock01";
            this.BtnLock01.Size = new System.Drawing.Size(14, 14);
            this.BtnLock01.TabIndex = 101;
            this.BtnLock01.Tag = "o";
            this.BtnLock01.Click += new System.EventHandler(this.BtnLock01_Click);
            // 
            // BtnLock02
            // 
            this.BtnLock02.FlatAppearance.BorderSize = 0;
            this.BtnLock02.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLock02.Image = global::PaintDotNet.Effects.LensFlareResource.lockoff;
            this.BtnLock02.Location = new System.Drawing.Point(9, 313);
            this.BtnLock02.Margin = new System.Windows.Forms.Padding(0);
            this.BtnLock02.Name = "BtnLock02";
            this.BtnLock02.Size = new System.Drawing.Size(14, 14);
            this.BtnLock02.TabIndex = 102;
            this.BtnLock02.Tag = "o";
            this.BtnLock02.Click += new System.EventHandler(this.BtnLock02_Click);
            // 
            // BtnLock03
            // 
            this.BtnLock03.FlatAppearance.BorderSize = 0;
            this.BtnLock03.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLock03.Image = global::PaintDotNet.Effects.LensFlareResource.lockoff;
            this.BtnLock03.Location = new System.Drawing.Point(9, 333);
            this.BtnLock03.Margin = new System.Windows.Forms.Padding(0);
            this.BtnLock03.Name = "BtnLock03";
            this.BtnLock03.Size = new System.Drawing.Size(14, 14);
            this.BtnLock03.TabIndex = 103;
            this.BtnLock03.Tag = "o";
            this.BtnLock03.Click += new System.EventHandler(this.BtnLock03_Click);
            // 
            // BtnLock04
            // 
            this.BtnLock04.FlatAppearance.BorderSize = 0;
            this.BtnLock04.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLock04.Image = global::PaintDotNet.Effects.LensFlareResource.lockoff;
            this.BtnLock04.Location = new System.Drawing.Point(9, 353);
            this.BtnLock04.Margin = new System.Windows.Forms.Padding(0);
            this.BtnLock04.Name = "BtnLock04";
            this.BtnLock04.Size = new System.Drawing.Size(14, 14);
            this.BtnLock04.TabIndex = 104;
            this.BtnLock04.Tag = "o";
            this.BtnLock04.Click += new System.EventHandler(this.BtnLock04_Click);
            // 
            // BtnLock05
            // 
            this.BtnLock05.FlatAppearance.BorderSize = 0;
            this.BtnLock05.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLock05.Image = global::PaintDotNet.Effects.LensFlareResource.lockoff;
            this.BtnLock05.Location = new System.Drawing.Point(9, 373);
            this.BtnLock05.Margin = new System.Windows.Forms.Padding(0);
            this.BtnLock05.Name = "BtnLock05";
            this.BtnLock05.Size = new System.Drawing.Size(14, 14);
            this.BtnLock05.TabIndex = 105;
            this.BtnLock05.Tag = "o";
            this.BtnLock05.Click += new System.EventHandler(this.BtnLock05_Click);
            // 
            // BtnLock06
            // 
            this.BtnLock06.FlatAppearance.BorderSize = 0;
            this.BtnLock06.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLock06.Image = global::PaintDotNet.Effects.LensFlareResource.lockoff;
            this.BtnLock06.Location = new System.Drawing.Point(9, 393);
            this.BtnLock06.Margin = new System.Windows.Forms.Padding(0);
            this.BtnLock06.Name = "BtnLock06";
            this.BtnLock06.Size = new System.Drawing.Size(14, 14);
            this.BtnLock06.TabIndex = 106;
            this.BtnLock06.Tag = "o";
            this.BtnLock06.Click += new System.EventHandler(this.BtnLock06_Click);
            // 
            // BtnLock07
            // 
            this.BtnLock07.FlatAppearance.BorderSize = 0;
            this.BtnLock07.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLock07.Image = global::PaintDotNet.Effects.LensFlareResource.lockoff;
            this.BtnLock07.Location = new System.Drawing.Point(9, 413);
            this.BtnLock07.Margin = new System.Windows.Forms.Padding(0);
            this.BtnLock07.Name = "BtnLock07";
            this.BtnLock07.Size = new System.Drawing.Size(14, 14);
            this.BtnLock07.TabIndex = 107;
            this.BtnLock07.Tag = "o";
            this.BtnLock07.Click += new System.EventHandler(this.BtnLock07_Click);
            // 
            // BtnLock08
            // 
            this.BtnLock08.FlatAppearance.BorderSize = 0;
            this.BtnLock08.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLock08.Image = global::PaintDotNet.Effects.LensFlareResource.lockoff;
            this.BtnLock08.Location = new System.Drawing.Point(9, 433);
            this.BtnLock08.Margin = new System.Windows.Forms.Padding(0);
            this.BtnLock08.Name = "BtnLock08";
            this.BtnLock08.Size = new System.Drawing.Size(14, 14);
            this.BtnLock08.TabIndex = 108;
            this.BtnLock08.Tag = "o";
            this.BtnLock08.Click += new System.EventHandler(this.BtnLock08_Click);
            // 
            // BtnLock09
            // 
            this.BtnLock09.FlatAppearance.BorderSize = 0;
            this.BtnLock09.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLock09.Image = global::PaintDotNet.Effects.LensFlareResource.lockoff;
            this.BtnLock09.Location = new System.Drawing.Point(9, 453);
            this.BtnLock09.Margin = new System.Windows.Forms.Padding(0);
            this.BtnLock09.Name = "BtnLock09";
            this.BtnLock09.Size = new System.Drawing.Size(14, 14);
            this.BtnLock09.TabIndex = 109;
            this.BtnLock09.Tag = "o";
            this.BtnLock09.Click += new System.EventHandler(this.BtnLock09_Click);
            // 
            // BtnLock10
            // 
            this.BtnLock10.FlatAppearance.BorderSize = 0;
            this.BtnLock10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLock10.Image = global::PaintDotNet.Effects.LensFlareResource.lockoff;
            this.BtnLock10.Location = new System.Drawing.Point(9, 473);
            this.BtnLock10.Margin = new System.Windows.Forms.Padding(0);
            this.BtnLock10.Name = "BtnLock10";
            this.BtnLock10.Size = new System.Drawing.Size(14, 14);
            this.BtnLock10.TabIndex = 110;
            this.BtnLock10.Tag = "o";
            this.BtnLock10.Click += new System.EventHandler(this.BtnLock10_Click);
            // 
            // BtnLock11
            // 
            this.BtnLock11.FlatAppearance.BorderSize = 0;
            this.BtnLock11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLock11.Image = global::PaintDotNet.Effects.LensFlareResource.lockoff;
            this.BtnLock11.Location = new System.Drawing.Point(9, 493);
            this.BtnLock11.Margin = new System.Windows.Forms.Padding(0);
            this.BtnLock11.Name = "BtnLock11";
            this.BtnLock11.Size = new System.Drawing.Size(14, 14);
            this.BtnLock11.TabIndex = 111;
            this.BtnLock11.Tag = "o";
            this.BtnLock11.Click += new System.EventHandler(this.BtnLock11_Click);
            // 
            // BtnLock12
            // 
            this.BtnLock12.FlatAppearance.BorderSize = 0;
            this.BtnLock12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLock12.Image = global::PaintDotNet.Effects.LensFlareResource.lockoff;
            this.BtnLock12.Location = new System.Drawing.Point(9, 513);
            this.BtnLock12.Margin = new System.Windows.Forms.Padding(0);
            this.BtnLock12.Name = "BtnLock12";
            this.BtnLock12.Size = new System.Drawing.Size(14, 14);
            this.BtnLock12.TabIndex = 112;
            this.BtnLock12.Tag = "o";
            this.BtnLock12.Click += new System.EventHandler(this.BtnLock12_Click);
            // 
            // BtnLock13
            // 
            this.BtnLock13.FlatAppearance.BorderSize = 0;
            this.BtnLock13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLock13.Image = global::PaintDotNet.Effects.LensFlareResource.lockoff;
            this.BtnLock13.Location = new System.Drawing.Point(9, 533);
            this.BtnLock13.Margin = new System.Windows.Forms.Padding(0);
            this.BtnLock13.Name = "BtnLock13";
            this.BtnLock13.Size = new System.Drawing.Size(14, 14);
            this.BtnLock13.TabIndex = 113;
            this.BtnLock13.Tag = "o";
            this.BtnLock13.Click += new System.EventHandler(this.BtnLock13_Click);
            // 
            // NF00
            // 
            this.NF00.Location = new System.Drawing.Point(50, 272);
            this.NF00.Margin = new System.Windows.Forms.Padding(0);
            this.NF00.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.NF00.Name = "NF00";
            this.NF00.Size = new System.Drawing.Size(55, 20);
            this.NF00.TabIndex = 114;
            this.NF00.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NF00.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NF00.ValueChanged += new System.EventHandler(this.NF00_ValChg);
            // 
            // NF01
            // 
            this.NF01.Location = new System.Drawing.Point(50, 292);
            this.NF01.Margin = new System.Windows.Forms.Padding(0);
            this.NF01.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.NF01.Name = "NF01";
            this.NF01.Size = new System.Drawing.Size(55, 20);
            this.NF01.TabIndex = 115;
            this.NF01.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NF01.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.NF01.ValueChanged += new System.EventHandler(this.NF01_ValChg);
            // 
            // NF02
            // 
            this.NF02.Location = new System.Drawing.Point(50, 312);
            this.NF02.Margin = new System.Windows.Forms.Padding(0);
            this.NF02.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.NF02.Name = "NF02";
            this.NF02.Size = new System.Drawing.Size(55, 20);
            this.NF02.TabIndex = 116;
            this.NF02.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NF02.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NF02.ValueChanged += new System.EventHandler(this.NF02_ValChg);
            // 
            // NF03
            // 
            this.NF03.Location = new System.Drawing.Point(50, 332);
            this.NF03.Margin = new System.Windows.Forms.Padding(0);
            this.NF03.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.NF03.Name = "NF03";
            this.NF03.Size = new System.Drawing.Size(55, 20);
            this.NF03.TabIndex = 117;
            this.NF03.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NF03.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.NF03.ValueChanged += new System.EventHandler(this.NF03_ValChg);
            // 
            // NF04
            // 
            this.NF04.Location = new System.Drawing.Point(50, 352);
            this.NF04.Margin = new System.Windows.Forms.Padding(0);
            this.NF04.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.NF04.Name = "NF04";
            this.NF04.Size = new System.Drawing.Size(55, 20);
            this.NF04.TabIndex = 118;
            this.NF04.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NF04.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.NF04.ValueChanged += new System.EventHandler(this.NF04_ValChg);
            // 
            // NF05
            // 
            this.NF05.Location = new System.Drawing.Point(50, 372);
            this.NF05.Margin = new System.Windows.Forms.Padding(0);
            this.NF05.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.NF05.Name = "NF05";
            this.NF05.Size = new System.Drawing.Size(55, 20);
            this.NF05.TabIndex = 119;
            this.NF05.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NF05.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.NF05.ValueChanged += new System.EventHandler(this.NF05_ValChg);
            // 
            // NF06
            // 
            this.NF06.Location = new System.Drawing.Point(50, 392);
            this.NF06.Margin = new System.Windows.Forms.Padding(0);
            this.NF06.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.NF06.Name = "NF06";
            this.NF06.Size = new System.Drawing.Size(55, 20);
            this.NF06.TabIndex = 120;
            this.NF06.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NF06.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.NF06.ValueChanged += new System.EventHandler(this.NF06_ValChg);
            // 
            // NF07
            // 
            this.NF07.Location = new System.Drawing.Point(50, 412);
            this.NF07.Margin = new System.Windows.Forms.Padding(0);
            this.NF07.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.NF07.Name = "NF07";
            this.NF07.Size = new System.Drawing.Size(55, 20);
            this.NF07.TabIndex = 121;
            this.NF07.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NF07.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.NF07.ValueChanged += new System.EventHandler(this.NF07_ValChg);
            // 
            // NF08
            // 
            this.NF08.Location = new System.Drawing.Point(50, 432);
            this.NF08.Margin = new System.Windows.Forms.Padding(0);
            this.NF08.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.NF08.Name = "NF08";
            this.NF08.Size = new System.Drawing.Size(55, 20);
            this.NF08.TabIndex = 122;
            this.NF08.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NF08.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NF08.ValueChanged += new System.EventHandler(this.NF08_ValChg);
            // 
            // NF09
            // 
            this.NF09.Location = new System.Drawing.Point(50, 452);
            this.NF09.Margin = new System.Windows.Forms.Padding(0);
            this.NF09.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.NF09.Name = "NF09";
            this.NF09.Size = new System.Drawing.Size(55, 20);
            this.NF09.TabIndex = 123;
            this.NF09.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NF09.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NF09.ValueChanged += new System.EventHandler(this.NF09_ValChg);
            // 
            // NF10
            // 
            this.NF10.Location = new System.Drawing.Point(50, 472);
            this.NF10.Margin = new System.Windows.Forms.Padding(0);
            this.NF10.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.NF10.Name = "NF10";
            this.NF10.Size = new System.Drawing.Size(55, 20);
            this.NF10.TabIndex = 124;
            this.NF10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NF10.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.NF10.ValueChanged += new System.EventHandler(this.NF10_ValChg);
            // 
            // NF11
            // 
            this.NF11.Location = new System.Drawing.Point(50, 492);
            this.NF11.Margin = new System.Windows.Forms.Padding(0);
            this.NF11.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.NF11.Name = "NF11";
            this.NF11.Size = new System.Drawing.Size(55, 20);
            this.NF11.TabIndex = 125;
            this.NF11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NF11.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.NF11.ValueChanged += new System.EventHandler(this.NF11_ValChg);
            // 
            // NF12
            // 
            this.NF12.Location = new System.Drawing.Point(50, 512);
            this.NF12.Margin = new System.Windows.Forms.Padding(0);
            this.NF12.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.NF12.Name = "NF12";
            this.NF12.Size = new System.Drawing.Size(55, 20);
            this.NF12.TabIndex = 126;
            this.NF12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NF12.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NF12.ValueChanged += new System.EventHandler(this.NF12_ValChg);
            // 
            // NF13
            // 
            this.NF13.Location = new System.Drawing.Point(50, 532);
            this.NF13.Margin = new System.Windows.Forms.Padding(0);
            this.NF13.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.NF13.Name = "NF13";
            this.NF13.Size = new System.Drawing.Size(55, 20);
            this.NF13.TabIndex = 127;
            this.NF13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NF13.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NF13.ValueChanged += new System.EventHandler(this.NF13_ValChg);
            // 
            // ND00
            // 
            this.ND00.Location = new System.Drawing.Point(105, 272);
            this.ND00.Margin = new System.Windows.Forms.Padding(0);
            this.ND00.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ND00.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ND00.Name = "ND00";
            this.ND00.Size = new System.Drawing.Size(55, 20);
            this.ND00.TabIndex = 128;
            this.ND00.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ND00.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.ND00.ValueChanged += new System.EventHandler(this.ND00_ValChg);
            // 
            // ND01
            // 
            this.ND01.Location = new System.Drawing.Point(105, 292);
            this.ND01.Margin = new System.Windows.Forms.Padding(0);
            this.ND01.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ND01.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ND01.Name = "ND01";
            this.ND01.Size = new System.Drawing.Size(55, 20);
            this.ND01.TabIndex = 129;
            this.ND01.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ND01.Value = new decimal(new int[] {
            450,
            0,
            0,
            0});
            this.ND01.ValueChanged += new System.EventHandler(this.ND01_ValChg);
            // 
            // ND02
            // 
            this.ND02.Location = new System.Drawing.Point(105, 312);
            this.ND02.Margin = new System.Windows.Forms.Padding(0);
            this.ND02.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ND02.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ND02.Name = "ND02";
            this.ND02.Size = new System.Drawing.Size(55, 20);
            this.ND02.TabIndex = 130;
            this.ND02.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ND02.Value = new decimal(new int[] {
            450,
            0,
            0,
            0});
            this.ND02.ValueChanged += new System.EventHandler(this.ND02_ValChg);
            // 
            // ND03
            // 
            this.ND03.Location = new System.Drawing.Point(105, 332);
            this.ND03.Margin = new System.Windows.Forms.Padding(0);
            this.ND03.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ND03.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ND03.Name = "ND03";
            this.ND03.Size = new System.Drawing.Size(55, 20);
            this.ND03.TabIndex = 131;
            this.ND03.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ND03.Value = new decimal(new int[] {
            380,
            0,
            0,
            0});
            this.ND03.ValueChanged += new System.EventHandler(this.ND03_ValChg);
            // 
            // ND04
            // 
            this.ND04.Location = new System.Drawing.Point(105, 352);
            this.ND04.Margin = new System.Windows.Forms.Padding(0);
            this.ND04.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ND04.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ND04.Name = "ND04";
            this.ND04.Size = new System.Drawing.Size(55, 20);
            this.ND04.TabIndex = 132;
            this.ND04.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ND04.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.ND04.ValueChanged += new System.EventHandler(this.ND04_ValChg);
            // 
            // ND05
            // 
            this.ND05.Location = new System.Drawing.Point(105, 372);
            this.ND05.Margin = new System.Windows.Forms.Padding(0);
            this.ND05.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ND05.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ND05.Name = "ND05";
            this.ND05.Size = new System.Drawing.Size(55, 20);
            this.ND05.TabIndex = 133;
            this.ND05.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ND05.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.ND05.ValueChanged += new System.EventHandler(this.ND05_ValChg);
            // 
            // ND06
            // 
            this.ND06.Location = new System.Drawing.Point(105, 392);
            this.ND06.Margin = new System.Windows.Forms.Padding(0);
            this.ND06.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ND06.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ND06.Name = "ND06";
            this.ND06.Size = new System.Drawing.Size(55, 20);
            this.ND06.TabIndex = 134;
            this.ND06.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ND06.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.ND06.ValueChanged += new System.EventHandler(this.ND06_ValChg);
            // 
            // ND07
            // 
            this.ND07.Location = new System.Drawing.Point(105, 412);
            this.ND07.Margin = new System.Windows.Forms.Padding(0);
            this.ND07.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ND07.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ND07.Name = "ND07";
            this.ND07.Size = new System.Drawing.Size(55, 20);
            this.ND07.TabIndex = 135;
            this.ND07.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ND07.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.ND07.ValueChanged += new System.EventHandler(this.ND07_ValChg);
            // 
            // ND08
            // 
            this.ND08.Location = new System.Drawing.Point(105, 432);
            this.ND08.Margin = new System.Windows.Forms.Padding(0);
            this.ND08.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ND08.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ND08.Name = "ND08";
            this.ND08.Size = new System.Drawing.Size(55, 20);
            this.ND08.TabIndex = 136;
            this.ND08.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ND08.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ND08.ValueChanged += new System.EventHandler(this.ND08_ValChg);
            // 
            // ND09
            // 
            this.ND09.Location = new System.Drawing.Point(105, 452);
            this.ND09.Margin = new System.Windows.Forms.Padding(0);
            this.ND09.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ND09.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ND09.Name = "ND09";
            this.ND09.Size = new System.Drawing.Size(55, 20);
            this.ND09.TabIndex = 137;
            this.ND09.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ND09.Value = new decimal(new int[] {
            40,
            0,
            0,
            -2147483648});
            this.ND09.ValueChanged += new System.EventHandler(this.ND09_ValChg);
            // 
            // ND10
            // 
            this.ND10.Location = new System.Drawing.Point(105, 472);
            this.ND10.Margin = new System.Windows.Forms.Padding(0);
            this.ND10.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ND10.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ND10.Name = "ND10";
            this.ND10.Size = new System.Drawing.Size(55, 20);
            this.ND10.TabIndex = 138;
            this.ND10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ND10.Value = new decimal(new int[] {
            120,
            0,
            0,
            -2147483648});
            this.ND10.ValueChanged += new System.EventHandler(this.ND10_ValChg);
            // 
            // ND11
            // 
            this.ND11.Location = new System.Drawing.Point(105, 492);
            this.ND11.Margin = new System.Windows.Forms.Padding(0);
            this.ND11.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ND11.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ND11.Name = "ND11";
            this.ND11.Size = new System.Drawing.Size(55, 20);
            this.ND11.TabIndex = 139;
            this.ND11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ND11.Value = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.ND11.ValueChanged += new System.EventHandler(this.ND11_ValChg);
            // 
            // ND12
            // 
            this.ND12.Location = new System.Drawing.Point(105, 512);
            this.ND12.Margin = new System.Windows.Forms.Padding(0);
            this.ND12.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ND12.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ND12.Name = "ND12";
            this.ND12.Size = new System.Drawing.Size(55, 20);
            this.ND12.TabIndex = 140;
            this.ND12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ND12.Value = new decimal(new int[] {
            330,
            0,
            0,
            -2147483648});
            this.ND12.ValueChanged += new System.EventHandler(this.ND12_ValChg);
            // 
            // ND13
            // 
            this.ND13.Location = new System.Drawing.Point(105, 532);
            this.ND13.Margin = new System.Windows.Forms.Padding(0);
            this.ND13.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ND13.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ND13.Name = "ND13";
            this.ND13.Size = new System.Drawing.Size(55, 20);
            this.ND13.TabIndex = 141;
            this.ND13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ND13.Value = new decimal(new int[] {
            500,
            0,
            0,
            -2147483648});
            this.ND13.ValueChanged += new System.EventHandler(this.ND13_ValChg);
            // 
            // NI00
            // 
            this.NI00.Location = new System.Drawing.Point(160, 272);
            this.NI00.Margin = new System.Windows.Forms.Padding(0);
            this.NI00.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NI00.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NI00.Name = "NI00";
            this.NI00.Size = new System.Drawing.Size(55, 20);
            this.NI00.TabIndex = 142;
            this.NI00.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NI00.ValueChanged += new System.EventHandler(this.NI00_ValChg);
            // 
            // NI01
            // 
            this.NI01.Location = new System.Drawing.Point(160, 292);
            this.NI01.Margin = new System.Windows.Forms.Padding(0);
            this.NI01.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NI01.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NI01.Name = "NI01";
            this.NI01.Size = new System.Drawing.Size(55, 20);
            this.NI01.TabIndex = 143;
            this.NI01.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NI01.ValueChanged += new System.EventHandler(this.NI01_ValChg);
            // 
            // NI02
            // 
            this.NI02.Location = new System.Drawing.Point(160, 312);
            this.NI02.Margin = new System.Windows.Forms.Padding(0);
            this.NI02.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NI02.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NI02.Name = "NI02";
            this.NI02.Size = new System.Drawing.Size(55, 20);
            this.NI02.TabIndex = 144;
            this.NI02.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NI02.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.NI02.ValueChanged += new System.EventHandler(this.NI02_ValChg);
            // 
            // NI03
            // 
            this.NI03.Location = new System.Drawing.Point(160, 332);
            this.NI03.Margin = new System.Windows.Forms.Padding(0);
            this.NI03.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NI03.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NI03.Name = "NI03";
            this.NI03.Size = new System.Drawing.Size(55, 20);
            this.NI03.TabIndex = 145;
            this.NI03.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NI03.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NI03.ValueChanged += new System.EventHandler(this.NI03_ValChg);
            // 
            // NI04
            // 
            this.NI04.Location = new System.Drawing.Point(160, 352);
            this.NI04.Margin = new System.Windows.Forms.Padding(0);
            this.NI04.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NI04.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NI04.Name = "NI04";
            this.NI04.Size = new System.Drawing.Size(55, 20);
            this.NI04.TabIndex = 146;
            this.NI04.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NI04.Value = new decimal(new int[] {
            140,
            0,
            0,
            0});
            this.NI04.ValueChanged += new System.EventHandler(this.NI04_ValChg);
            // 
            // NI05
            // 
            this.NI05.Location = new System.Drawing.Point(160, 372);
            this.NI05.Margin = new System.Windows.Forms.Padding(0);
            this.NI05.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NI05.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NI05.Name = "NI05";
            this.NI05.Size = new System.Drawing.Size(55, 20);
            this.NI05.TabIndex = 147;
            this.NI05.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NI05.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.NI05.ValueChanged += new System.EventHandler(this.NI05_ValChg);
            // 
            // NI06
            // 
            this.NI06.Location = new System.Drawing.Point(160, 392);
            this.NI06.Margin = new System.Windows.Forms.Padding(0);
            this.NI06.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NI06.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NI06.Name = "NI06";
            this.NI06.Size = new System.Drawing.Size(55, 20);
            this.NI06.TabIndex = 148;
            this.NI06.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NI06.ValueChanged += new System.EventHandler(this.NI06_ValChg);
            // 
            // NI07
            // 
            this.NI07.Location = new System.Drawing.Point(160, 412);
            this.NI07.Margin = new System.Windows.Forms.Padding(0);
            this.NI07.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NI07.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NI07.Name = "NI07";
            this.NI07.Size = new System.Drawing.Size(55, 20);
            this.NI07.TabIndex = 149;
            this.NI07.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NI07.ValueChanged += new System.EventHandler(this.NI07_ValChg);
            // 
            // NI08
            // 
            this.NI08.Location = new System.Drawing.Point(160, 432);
            this.NI08.Margin = new System.Windows.Forms.Padding(0);
            this.NI08.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NI08.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NI08.Name = "NI08";
            this.NI08.Size = new System.Drawing.Size(55, 20);
            this.NI08.TabIndex = 150;
            this.NI08.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NI08.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.NI08.ValueChanged += new System.EventHandler(this.NI08_ValChg);
            // 
            // NI09
            // 
            this.NI09.Location = new System.Drawing.Point(160, 452);
            this.NI09.Margin = new System.Windows.Forms.Padding(0);
            this.NI09.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NI09.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NI09.Name = "NI09";
            this.NI09.Size = new System.Drawing.Size(55, 20);
            this.NI09.TabIndex = 151;
            this.NI09.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NI09.ValueChanged += new System.EventHandler(this.NI09_ValChg);
            // 
            // NI10
            // 
            this.NI10.Location = new System.Drawing.Point(160, 472);
            this.NI10.Margin = new System.Windows.Forms.Padding(0);
            this.NI10.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NI10.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NI10.Name = "NI10";
            this.NI10.Size = new System.Drawing.Size(55, 20);
            this.NI10.TabIndex = 152;
            this.NI10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NI10.ValueChanged += new System.EventHandler(this.NI10_ValChg);
            // 
            // NI11
            // 
            this.NI11.Location = new System.Drawing.Point(160, 492);
            this.NI11.Margin = new System.Windows.Forms.Padding(0);
            this.NI11.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NI11.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NI11.Name = "NI11";
            this.NI11.Size = new System.Drawing.Size(55, 20);
            this.NI11.TabIndex = 153;
            this.NI11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NI11.ValueChanged += new System.EventHandler(this.NI11_ValChg);
            // 
            // NI12
            // 
            this.NI12.Location = new System.Drawing.Point(160, 512);
            this.NI12.Margin = new System.Windows.Forms.Padding(0);
            this.NI12.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NI12.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NI12.Name = "NI12";
            this.NI12.Size = new System.Drawing.Size(55, 20);
            this.NI12.TabIndex = 154;
            this.NI12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NI12.ValueChanged += new System.EventHandler(this.NI12_ValChg);
            // 
            // NI13
            // 
            this.NI13.Location = new System.Drawing.Point(160, 532);
            this.NI13.Margin = new System.Windows.Forms.Padding(0);
            this.NI13.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NI13.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NI13.Name = "NI13";
            this.NI13.Size = new System.Drawing.Size(55, 20);
            this.NI13.TabIndex = 155;
            this.NI13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NI13.ValueChanged += new System.EventHandler(this.NI13_ValChg);
            // 
            // NE00
            // 
            this.NE00.Location = new System.Drawing.Point(215, 272);
            this.NE00.Margin = new System.Windows.Forms.Padding(0);
            this.NE00.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NE00.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NE00.Name = "NE00";
            this.NE00.Size = new System.Drawing.Size(55, 20);
            this.NE00.TabIndex = 156;
            this.NE00.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NE00.Value = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.NE00.ValueChanged += new System.EventHandler(this.NE00_ValChg);
            // 
            // NE01
            // 
            this.NE01.Location = new System.Drawing.Point(215, 292);
            this.NE01.Margin = new System.Windows.Forms.Padding(0);
            this.NE01.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NE01.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NE01.Name = "NE01";
            this.NE01.Size = new System.Drawing.Size(55, 20);
            this.NE01.TabIndex = 157;
            this.NE01.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NE01.Value = new decimal(new int[] {
            460,
            0,
            0,
            0});
            this.NE01.ValueChanged += new System.EventHandler(this.NE01_ValChg);
            // 
            // NE02
            // 
            this.NE02.Location = new System.Drawing.Point(215, 312);
            this.NE02.Margin = new System.Windows.Forms.Padding(0);
            this.NE02.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NE02.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NE02.Name = "NE02";
            this.NE02.Size = new System.Drawing.Size(55, 20);
            this.NE02.TabIndex = 158;
            this.NE02.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NE02.Value = new decimal(new int[] {
            115,
            0,
            0,
            0});
            this.NE02.ValueChanged += new System.EventHandler(this.NE02_ValChg);
            // 
            // NE03
            // 
            this.NE03.Location = new System.Drawing.Point(215, 332);
            this.NE03.Margin = new System.Windows.Forms.Padding(0);
            this.NE03.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NE03.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NE03.Name = "NE03";
            this.NE03.Size = new System.Drawing.Size(55, 20);
            this.NE03.TabIndex = 159;
            this.NE03.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NE03.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.NE03.ValueChanged += new System.EventHandler(this.NE03_ValChg);
            // 
            // NE04
            // 
            this.NE04.Location = new System.Drawing.Point(215, 352);
            this.NE04.Margin = new System.Windows.Forms.Padding(0);
            this.NE04.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NE04.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NE04.Name = "NE04";
            this.NE04.Size = new System.Drawing.Size(55, 20);
            this.NE04.TabIndex = 160;
            this.NE04.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NE04.Value = new decimal(new int[] {
            170,
            0,
            0,
            0});
            this.NE04.ValueChanged += new System.EventHandler(this.NE04_ValChg);
            // 
            // NE05
            // 
            this.NE05.Location = new System.Drawing.Point(215, 372);
            this.NE05.Margin = new System.Windows.Forms.Padding(0);
            this.NE05.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NE05.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NE05.Name = "NE05";
            this.NE05.Size = new System.Drawing.Size(55, 20);
            this.NE05.TabIndex = 161;
            this.NE05.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NE05.Value = new decimal(new int[] {
            140,
            0,
            0,
            0});
            this.NE05.ValueChanged += new System.EventHandler(this.NE05_ValChg);
            // 
            // NE06
            // 
            this.NE06.Location = new System.Drawing.Point(215, 392);
            this.NE06.Margin = new System.Windows.Forms.Padding(0);
            this.NE06.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NE06.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NE06.Name = "NE06";
            this.NE06.Size = new System.Drawing.Size(55, 20);
            this.NE06.TabIndex = 162;
            this.NE06.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NE06.Value = new decimal(new int[] {
            70,
            0,
            0,
            0});
            this.NE06.ValueChanged += new System.EventHandler(this.NE06_ValChg);
            // 
            // NE07
            // 
            this.NE07.Location = new System.Drawing.Point(215, 412);
            this.NE07.Margin = new System.Windows.Forms.Padding(0);
            this.NE07.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NE07.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NE07.Name = "NE07";
            this.NE07.Size = new System.Drawing.Size(55, 20);
            this.NE07.TabIndex = 163;
            this.NE07.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NE07.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.NE07.ValueChanged += new System.EventHandler(this.NE07_ValChg);
            // 
            // NE08
            // 
            this.NE08.Location = new System.Drawing.Point(215, 432);
            this.NE08.Margin = new System.Windows.Forms.Padding(0);
            this.NE08.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NE08.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NE08.Name = "NE08";
            this.NE08.Size = new System.Drawing.Size(55, 20);
            this.NE08.TabIndex = 164;
            this.NE08.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NE08.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.NE08.ValueChanged += new System.EventHandler(this.NE08_ValChg);
            // 
            // NE09
            // 
            this.NE09.Location = new System.Drawing.Point(215, 452);
            this.NE09.Margin = new System.Windows.Forms.Padding(0);
            this.NE09.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NE09.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NE09.Name = "NE09";
            this.NE09.Size = new System.Drawing.Size(55, 20);
            this.NE09.TabIndex = 165;
            this.NE09.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NE09.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.NE09.ValueChanged += new System.EventHandler(this.NE09_ValChg);
            // 
            // NE10
            // 
            this.NE10.Location = new System.Drawing.Point(215, 472);
            this.NE10.Margin = new System.Windows.Forms.Padding(0);
            this.NE10.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NE10.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NE10.Name = "NE10";
            this.NE10.Size = new System.Drawing.Size(55, 20);
            this.NE10.TabIndex = 166;
            this.NE10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NE10.Value = new decimal(new int[] {
            110,
            0,
            0,
            0});
            this.NE10.ValueChanged += new System.EventHandler(this.NE10_ValChg);
            // 
            // NE11
            // 
            this.NE11.Location = new System.Drawing.Point(215, 492);
            this.NE11.Margin = new System.Windows.Forms.Padding(0);
            this.NE11.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NE11.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NE11.Name = "NE11";
            this.NE11.Size = new System.Drawing.Size(55, 20);
            this.NE11.TabIndex = 167;
            this.NE11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NE11.Value = new decimal(new int[] {
            70,
            0,
            0,
            0});
            this.NE11.ValueChanged += new System.EventHandler(this.NE11_ValChg);
            // 
            // NE12
            // 
            this.NE12.Location = new System.Drawing.Point(215, 512);
            this.NE12.Margin = new System.Windows.Forms.Padding(0);
            this.NE12.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NE12.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NE12.Name = "NE12";
            this.NE12.Size = new System.Drawing.Size(55, 20);
            this.NE12.TabIndex = 168;
            this.NE12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NE12.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.NE12.ValueChanged += new System.EventHandler(this.NE12_ValChg);
            // 
            // NE13
            // 
            this.NE13.Location = new System.Drawing.Point(215, 532);
            this.NE13.Margin = new System.Windows.Forms.Padding(0);
            this.NE13.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NE13.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NE13.Name = "NE13";
            this.NE13.Size = new System.Drawing.Size(55, 20);
            this.NE13.TabIndex = 169;
            this.NE13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NE13.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.NE13.ValueChanged += new System.EventHandler(this.NE13_ValChg);
            // 
            // NR00
            // 
            this.NR00.Location = new System.Drawing.Point(270, 272);
            this.NR00.Margin = new System.Windows.Forms.Padding(0);
            this.NR00.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.NR00.Name = "NR00";
            this.NR00.Size = new System.Drawing.Size(55, 20);
            this.NR00.TabIndex = 170;
            this.NR00.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NR00.Value = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.NR00.ValueChanged += new System.EventHandler(this.NR00_ValChg);
            // 
            // NR01
            // 
            this.NR01.Location = new System.Drawing.Point(270, 292);
            this.NR01.Margin = new System.Windows.Forms.Padding(0);
            this.NR01.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.NR01.Name = "NR01";
            this.NR01.Size = new System.Drawing.Size(55, 20);
            this.NR01.TabIndex = 171;
            this.NR01.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NR01.Value = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.NR01.ValueChanged += new System.EventHandler(this.NR01_ValChg);
            // 
            // NR02
            // 
            this.NR02.Location = new System.Drawing.Point(270, 312);
            this.NR02.Margin = new System.Windows.Forms.Padding(0);
            this.NR02.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.NR02.Name = "NR02";
            this.NR02.Size = new System.Drawing.Size(55, 20);
            this.NR02.TabIndex = 172;
            this.NR02.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NR02.Value = new decimal(new int[] {
            18,
            0,
            0,
            0});
            this.NR02.ValueChanged += new System.EventHandler(this.NR02_ValChg);
            // 
            // NR03
            // 
            this.NR03.Location = new System.Drawing.Point(270, 332);
            this.NR03.Margin = new System.Windows.Forms.Padding(0);
            this.NR03.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.NR03.Name = "NR03";
            this.NR03.Size = new System.Drawing.Size(55, 20);
            this.NR03.TabIndex = 173;
            this.NR03.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NR03.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.NR03.ValueChanged += new System.EventHandler(this.NR03_ValChg);
            // 
            // NR04
            // 
            this.NR04.Location = new System.Drawing.Point(270, 352);
            this.NR04.Margin = new System.Windows.Forms.Padding(0);
            this.NR04.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.NR04.Name = "NR04";
            this.NR04.Size = new System.Drawing.Size(55, 20);
            this.NR04.TabIndex = 174;
            this.NR04.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NR04.Value = new decimal(new int[] {
            18,
            0,
            0,
            0});
            this.NR04.ValueChanged += new System.EventHandler(this.NR04_ValChg);
            // 
            // NR05
            // 
            this.NR05.Location = new System.Drawing.Point(270, 372);
            this.NR05.Margin = new System.Windows.Forms.Padding(0);
            this.NR05.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.NR05.Name = "NR05";
            this.NR05.Size = new System.Drawing.Size(55, 20);
            this.NR05.TabIndex = 175;
            this.NR05.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NR05.Value = new decimal(new int[] {
            18,
            0,
            0,
            0});
            this.NR05.ValueChanged += new System.EventHandler(this.NR05_ValChg);
            // 
            // NR06
            // 
            this.NR06.Location = new System.Drawing.Point(270, 392);
            this.NR06.Margin = new System.Windows.Forms.Padding(0);
            this.NR06.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.NR06.Name = "NR06";
            this.NR06.Size = new System.Drawing.Size(55, 20);
            this.NR06.TabIndex = 176;
            this.NR06.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NR06.Value = new decimal(new int[] {
            18,
            0,
            0,
            0});
            this.NR06.ValueChanged += new System.EventHandler(this.NR06_ValChg);
            // 
            // NR07
            // 
            this.NR07.Location = new System.Drawing.Point(270, 412);
            this.NR07.Margin = new System.Windows.Forms.Padding(0);
            this.NR07.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.NR07.Name = "NR07";
            this.NR07.Size = new System.Drawing.Size(55, 20);
            this.NR07.TabIndex = 177;
            this.NR07.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NR07.Value = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.NR07.ValueChanged += new System.EventHandler(this.NR07_ValChg);
            // 
            // NR08
            // 
            this.NR08.Location = new System.Drawing.Point(270, 432);
            this.NR08.Margin = new System.Windows.Forms.Padding(0);
            this.NR08.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.NR08.Name = "NR08";
            this.NR08.Size = new System.Drawing.Size(55, 20);
            this.NR08.TabIndex = 178;
            this.NR08.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NR08.Value = new decimal(new int[] {
            18,
            0,
            0,
            0});
            this.NR08.ValueChanged += new System.EventHandler(this.NR08_ValChg);
            // 
            // NR09
            // 
            this.NR09.Location = new System.Drawing.Point(270, 452);
            this.NR09.Margin = new System.Windows.Forms.Padding(0);
            this.NR09.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.NR09.Name = "NR09";
            this.NR09.Size = new System.Drawing.Size(55, 20);
            this.NR09.TabIndex = 179;
            this.NR09.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NR09.Value = new decimal(new int[] {
            18,
            0,
            0,
            0});
            this.NR09.ValueChanged += new System.EventHandler(this.NR09_ValChg);
            // 
            // NR10
            // 
            this.NR10.Location = new System.Drawing.Point(270, 472);
            this.NR10.Margin = new System.Windows.Forms.Padding(0);
            this.NR10.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.NR10.Name = "NR10";
            this.NR10.Size = new System.Drawing.Size(55, 20);
            this.NR10.TabIndex = 180;
            this.NR10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NR10.Value = new decimal(new int[] {
            18,
            0,
            0,
            0});
            this.NR10.ValueChanged += new System.EventHandler(this.NR10_ValChg);
            // 
            // NR11
            // 
            this.NR11.Location = new System.Drawing.Point(270, 492);
            this.NR11.Margin = new System.Windows.Forms.Padding(0);
            this.NR11.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.NR11.Name = "NR11";
            this.NR11.Size = new System.Drawing.Size(55, 20);
            this.NR11.TabIndex = 181;
            this.NR11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NR11.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.NR11.ValueChanged += new System.EventHandler(this.NR11_ValChg);
            // 
            // NR12
            // 
            this.NR12.Location = new System.Drawing.Point(270, 512);
            this.NR12.Margin = new System.Windows.Forms.Padding(0);
            this.NR12.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.NR12.Name = "NR12";
            this.NR12.Size = new System.Drawing.Size(55, 20);
            this.NR12.TabIndex = 182;
            this.NR12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NR12.Value = new decimal(new int[] {
            18,
            0,
            0,
            0});
            this.NR12.ValueChanged += new System.EventHandler(this.NR12_ValChg);
            // 
            // NR13
            // 
            this.NR13.Location = new System.Drawing.Point(270, 532);
            this.NR13.Margin = new System.Windows.Forms.Padding(0);
            this.NR13.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.NR13.Name = "NR13";
            this.NR13.Size = new System.Drawing.Size(55, 20);
            this.NR13.TabIndex = 183;
            this.NR13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NR13.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.NR13.ValueChanged += new System.EventHandler(this.NR13_ValChg);
            // 
            // NA00
            // 
            this.NA00.Location = new System.Drawing.Point(325, 272);
            this.NA00.Margin = new System.Windows.Forms.Padding(0);
            this.NA00.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA00.Name = "NA00";
            this.NA00.Size = new System.Drawing.Size(55, 20);
            this.NA00.TabIndex = 184;
            this.NA00.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NA00.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA00.ValueChanged += new System.EventHandler(this.NA00_ValChg);
            // 
            // NA01
            // 
            this.NA01.Location = new System.Drawing.Point(325, 292);
            this.NA01.Margin = new System.Windows.Forms.Padding(0);
            this.NA01.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA01.Name = "NA01";
            this.NA01.Size = new System.Drawing.Size(55, 20);
            this.NA01.TabIndex = 185;
            this.NA01.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NA01.ValueChanged += new System.EventHandler(this.NA01_ValChg);
            // 
            // NA02
            // 
            this.NA02.Location = new System.Drawing.Point(325, 312);
            this.NA02.Margin = new System.Windows.Forms.Padding(0);
            this.NA02.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA02.Name = "NA02";
            this.NA02.Size = new System.Drawing.Size(55, 20);
            this.NA02.TabIndex = 186;
            this.NA02.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NA02.ValueChanged += new System.EventHandler(this.NA02_ValChg);
            // 
            // NA03
            // 
            this.NA03.Location = new System.Drawing.Point(325, 332);
            this.NA03.Margin = new System.Windows.Forms.Padding(0);
            this.NA03.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA03.Name = "NA03";
            this.NA03.Size = new System.Drawing.Size(55, 20);
            this.NA03.TabIndex = 187;
            this.NA03.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NA03.ValueChanged += new System.EventHandler(this.NA03_ValChg);
            // 
            // NA04
            // 
            this.NA04.Location = new System.Drawing.Point(325, 352);
            this.NA04.Margin = new System.Windows.Forms.Padding(0);
            this.NA04.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA04.Name = "NA04";
            this.NA04.Size = new System.Drawing.Size(55, 20);
            this.NA04.TabIndex = 188;
            this.NA04.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NA04.ValueChanged += new System.EventHandler(this.NA04_ValChg);
            // 
            // NA05
            // 
            this.NA05.Location = new System.Drawing.Point(325, 372);
            this.NA05.Margin = new System.Windows.Forms.Padding(0);
            this.NA05.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA05.Name = "NA05";
            this.NA05.Size = new System.Drawing.Size(55, 20);
            this.NA05.TabIndex = 189;
            this.NA05.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NA05.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA05.ValueChanged += new System.EventHandler(this.NA05_ValChg);
            // 
            // NA06
            // 
            this.NA06.Location = new System.Drawing.Point(325, 392);
            this.NA06.Margin = new System.Windows.Forms.Padding(0);
            this.NA06.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA06.Name = "NA06";
            this.NA06.Size = new System.Drawing.Size(55, 20);
            this.NA06.TabIndex = 190;
            this.NA06.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NA06.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA06.ValueChanged += new System.EventHandler(this.NA06_ValChg);
            // 
            // NA07
            // 
            this.NA07.Location = new System.Drawing.Point(325, 412);
            this.NA07.Margin = new System.Windows.Forms.Padding(0);
            this.NA07.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA07.Name = "NA07";
            this.NA07.Size = new System.Drawing.Size(55, 20);
            this.NA07.TabIndex = 191;
            this.NA07.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NA07.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA07.ValueChanged += new System.EventHandler(this.NA07_ValChg);
            // 
            // NA08
            // 
            this.NA08.Location = new System.Drawing.Point(325, 432);
            this.NA08.Margin = new System.Windows.Forms.Padding(0);
            this.NA08.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA08.Name = "NA08";
            this.NA08.Size = new System.Drawing.Size(55, 20);
            this.NA08.TabIndex = 192;
            this.NA08.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NA08.ValueChanged += new System.EventHandler(this.NA08_ValChg);
            // 
            // NA09
            // 
            this.NA09.Location = new System.Drawing.Point(325, 452);
            this.NA09.Margin = new System.Windows.Forms.Padding(0);
            this.NA09.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA09.Name = "NA09";
            this.NA09.Size = new System.Drawing.Size(55, 20);
            this.NA09.TabIndex = 193;
            this.NA09.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NA09.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA09.ValueChanged += new System.EventHandler(this.NA09_ValChg);
            // 
            // NA10
            // 
            this.NA10.Location = new System.Drawing.Point(325, 472);
            this.NA10.Margin = new System.Windows.Forms.Padding(0);
            this.NA10.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA10.Name = "NA10";
            this.NA10.Size = new System.Drawing.Size(55, 20);
            this.NA10.TabIndex = 194;
            this.NA10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NA10.ValueChanged += new System.EventHandler(this.NA10_ValChg);
            // 
            // NA11
            // 
            this.NA11.Location = new System.Drawing.Point(325, 492);
            this.NA11.Margin = new System.Windows.Forms.Padding(0);
            this.NA11.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA11.Name = "NA11";
            this.NA11.Size = new System.Drawing.Size(55, 20);
            this.NA11.TabIndex = 195;
            this.NA11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NA11.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA11.ValueChanged += new System.EventHandler(this.NA11_ValChg);
            // 
            // NA12
            // 
            this.NA12.Location = new System.Drawing.Point(325, 512);
            this.NA12.Margin = new System.Windows.Forms.Padding(0);
            this.NA12.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA12.Name = "NA12";
            this.NA12.Size = new System.Drawing.Size(55, 20);
            this.NA12.TabIndex = 196;
            this.NA12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NA12.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA12.ValueChanged += new System.EventHandler(this.NA12_ValChg);
            // 
            // NA13
            // 
            this.NA13.Location = new System.Drawing.Point(325, 532);
            this.NA13.Margin = new System.Windows.Forms.Padding(0);
            this.NA13.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA13.Name = "NA13";
            this.NA13.Size = new System.Drawing.Size(55, 20);
            this.NA13.TabIndex = 197;
            this.NA13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NA13.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NA13.ValueChanged += new System.EventHandler(this.NA13_ValChg);
            // 
            // NC00
            // 
            this.NC00.Location = new System.Drawing.Point(380, 272);
            this.NC00.Margin = new System.Windows.Forms.Padding(0);
            this.NC00.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NC00.Name = "NC00";
            this.NC00.Size = new System.Drawing.Size(55, 20);
            this.NC00.TabIndex = 198;
            this.NC00.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NC00.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NC00.ValueChanged += new System.EventHandler(this.NC00_ValChg);
            // 
            // NC01
            // 
            this.NC01.Location = new System.Drawing.Point(380, 292);
            this.NC01.Margin = new System.Windows.Forms.Padding(0);
            this.NC01.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NC01.Name = "NC01";
            this.NC01.Size = new System.Drawing.Size(55, 20);
            this.NC01.TabIndex = 199;
            this.NC01.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NC01.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NC01.ValueChanged += new System.EventHandler(this.NC01_ValChg);
            // 
            // NC02
            // 
            this.NC02.Location = new System.Drawing.Point(380, 312);
            this.NC02.Margin = new System.Windows.Forms.Padding(0);
            this.NC02.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NC02.Name = "NC02";
            this.NC02.Size = new System.Drawing.Size(55, 20);
            this.NC02.TabIndex = 200;
            this.NC02.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NC02.Value = new decimal(new int[] {
            240,
            0,
            0,
            0});
            this.NC02.ValueChanged += new System.EventHandler(this.NC02_ValChg);
            // 
            // NC03
            // 
            this.NC03.Location = new System.Drawing.Point(380, 332);
            this.NC03.Margin = new System.Windows.Forms.Padding(0);
            this.NC03.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NC03.Name = "NC03";
            this.NC03.Size = new System.Drawing.Size(55, 20);
            this.NC03.TabIndex = 201;
            this.NC03.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NC03.Value = new decimal(new int[] {
            220,
            0,
            0,
            0});
            this.NC03.ValueChanged += new System.EventHandler(this.NC03_ValChg);
            // 
            // NC04
            // 
            this.NC04.Location = new System.Drawing.Point(380, 352);
            this.NC04.Margin = new System.Windows.Forms.Padding(0);
            this.NC04.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NC04.Name = "NC04";
            this.NC04.Size = new System.Drawing.Size(55, 20);
            this.NC04.TabIndex = 202;
            this.NC04.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NC04.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NC04.ValueChanged += new System.EventHandler(this.NC04_ValChg);
            // 
            // NC05
            // 
            this.NC05.Location = new System.Drawing.Point(380, 372);
            this.NC05.Margin = new System.Windows.Forms.Padding(0);
            this.NC05.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NC05.Name = "NC05";
            this.NC05.Size = new System.Drawing.Size(55, 20);
            this.NC05.TabIndex = 203;
            this.NC05.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NC05.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NC05.ValueChanged += new System.EventHandler(this.NC05_ValChg);
            // 
            // NC06
            // 
            this.NC06.Location = new System.Drawing.Point(380, 392);
            this.NC06.Margin = new System.Windows.Forms.Padding(0);
            this.NC06.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NC06.Name = "NC06";
            this.NC06.Size = new System.Drawing.Size(55, 20);
            this.NC06.TabIndex = 204;
            this.NC06.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NC06.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.NC06.ValueChanged += new System.EventHandler(this.NC06_ValChg);
            // 
            // NC07
            // 
            this.NC07.Location = new System.Drawing.Point(380, 412);
            this.NC07.Margin = new System.Windows.Forms.Padding(0);
            this.NC07.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NC07.Name = "NC07";
            this.NC07.Size = new System.Drawing.Size(55, 20);
            this.NC07.TabIndex = 205;
            this.NC07.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NC07.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NC07.ValueChanged += new System.EventHandler(this.NC07_ValChg);
            // 
            // NC08
            // 
            this.NC08.Location = new System.Drawing.Point(380, 432);
            this.NC08.Margin = new System.Windows.Forms.Padding(0);
            this.NC08.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NC08.Name = "NC08";
            this.NC08.Size = new System.Drawing.Size(55, 20);
            this.NC08.TabIndex = 206;
            this.NC08.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NC08.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NC08.ValueChanged += new System.EventHandler(this.NC08_ValChg);
            // 
            // NC09
            // 
            this.NC09.Location = new System.Drawing.Point(380, 452);
            this.NC09.Margin = new System.Windows.Forms.Padding(0);
            this.NC09.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NC09.Name = "NC09";
            this.NC09.Size = new System.Drawing.Size(55, 20);
            this.NC09.TabIndex = 207;
            this.NC09.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NC09.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.NC09.ValueChanged += new System.EventHandler(this.NC09_ValChg);
            // 
            // NC10
            // 
            this.NC10.Location = new System.Drawing.Point(380, 472);
            this.NC10.Margin = new System.Windows.Forms.Padding(0);
            this.NC10.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NC10.Name = "NC10";
            this.NC10.Size = new System.Drawing.Size(55, 20);
            this.NC10.TabIndex = 208;
            this.NC10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NC10.Value = new decimal(new int[] {
            140,
            0,
            0,
            0});
            this.NC10.ValueChanged += new System.EventHandler(this.NC10_ValChg);
            // 
            // NC11
            // 
            this.NC11.Location = new System.Drawing.Point(380, 492);
            this.NC11.Margin = new System.Windows.Forms.Padding(0);
            this.NC11.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NC11.Name = "NC11";
            this.NC11.Size = new System.Drawing.Size(55, 20);
            this.NC11.TabIndex = 209;
            this.NC11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NC11.Value = new decimal(new int[] {
            160,
            0,
            0,
            0});
            this.NC11.ValueChanged += new System.EventHandler(this.NC11_ValChg);
            // 
            // NC12
            // 
            this.NC12.Location = new System.Drawing.Point(380, 512);
            this.NC12.Margin = new System.Windows.Forms.Padding(0);
            this.NC12.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NC12.Name = "NC12";
            this.NC12.Size = new System.Drawing.Size(55, 20);
            this.NC12.TabIndex = 210;
            this.NC12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NC12.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.NC12.ValueChanged += new System.EventHandler(this.NC12_ValChg);
            // 
            // NC13
            // 
            this.NC13.Location = new System.Drawing.Point(380, 532);
            this.NC13.Margin = new System.Windows.Forms.Padding(0);
            this.NC13.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NC13.Name = "NC13";
            this.NC13.Size = new System.Drawing.Size(55, 20);
            this.NC13.TabIndex = 211;
            this.NC13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NC13.Value = new decimal(new int[] {
            160,
            0,
            0,
            0});
            this.NC13.ValueChanged += new System.EventHandler(this.NC13_ValChg);
            // 
            // NG00
            // 
            this.NG00.Location = new System.Drawing.Point(435, 272);
            this.NG00.Margin = new System.Windows.Forms.Padding(0);
            this.NG00.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NG00.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.NG00.Name = "NG00";
            this.NG00.Size = new System.Drawing.Size(55, 20);
            this.NG00.TabIndex = 212;
            this.NG00.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NG00.ValueChanged += new System.EventHandler(this.NG00_ValChg);
            // 
            // NG01
            // 
            this.NG01.Location = new System.Drawing.Point(435, 292);
            this.NG01.Margin = new System.Windows.Forms.Padding(0);
            this.NG01.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NG01.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.NG01.Name = "NG01";
            this.NG01.Size = new System.Drawing.Size(55, 20);
            this.NG01.TabIndex = 213;
            this.NG01.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NG01.ValueChanged += new System.EventHandler(this.NG01_ValChg);
            // 
            // NG02
            // 
            this.NG02.Location = new System.Drawing.Point(435, 312);
            this.NG02.Margin = new System.Windows.Forms.Padding(0);
            this.NG02.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NG02.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.NG02.Name = "NG02";
            this.NG02.Size = new System.Drawing.Size(55, 20);
            this.NG02.TabIndex = 214;
            this.NG02.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NG02.ValueChanged += new System.EventHandler(this.NG02_ValChg);
            // 
            // NG03
            // 
            this.NG03.Location = new System.Drawing.Point(435, 332);
            this.NG03.Margin = new System.Windows.Forms.Padding(0);
            this.NG03.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NG03.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.NG03.Name = "NG03";
            this.NG03.Size = new System.Drawing.Size(55, 20);
            this.NG03.TabIndex = 215;
            this.NG03.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NG03.ValueChanged += new System.EventHandler(this.NG03_ValChg);
            // 
            // NG04
            // 
            this.NG04.Location = new System.Drawing.Point(435, 352);
            this.NG04.Margin = new System.Windows.Forms.Padding(0);
            this.NG04.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NG04.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.NG04.Name = "NG04";
            this.NG04.Size = new System.Drawing.Size(55, 20);
            this.NG04.TabIndex = 216;
            this.NG04.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NG04.ValueChanged += new System.EventHandler(this.NG04_ValChg);
            // 
            // NG05
            // 
            this.NG05.Location = new System.Drawing.Point(435, 372);
            this.NG05.Margin = new System.Windows.Forms.Padding(0);
            this.NG05.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NG05.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.NG05.Name = "NG05";
            this.NG05.Size = new System.Drawing.Size(55, 20);
            this.NG05.TabIndex = 217;
            this.NG05.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NG05.ValueChanged += new System.EventHandler(this.NG05_ValChg);
            // 
            // NG06
            // 
            this.NG06.Location = new System.Drawing.Point(435, 392);
            this.NG06.Margin = new System.Windows.Forms.Padding(0);
            this.NG06.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NG06.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.NG06.Name = "NG06";
            this.NG06.Size = new System.Drawing.Size(55, 20);
            this.NG06.TabIndex = 218;
            this.NG06.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NG06.ValueChanged += new System.EventHandler(this.NG06_ValChg);
            // 
            // NG07
            // 
            this.NG07.Location = new System.Drawing.Point(435, 412);
            this.NG07.Margin = new System.Windows.Forms.Padding(0);
            this.NG07.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NG07.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.NG07.Name = "NG07";
            this.NG07.Size = new System.Drawing.Size(55, 20);
            this.NG07.TabIndex = 219;
            this.NG07.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NG07.ValueChanged += new System.EventHandler(this.NG07_ValChg);
            // 
            // NG08
            // 
            this.NG08.Location = new System.Drawing.Point(435, 432);
            this.NG08.Margin = new System.Windows.Forms.Padding(0);
            this.NG08.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NG08.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.NG08.Name = "NG08";
            this.NG08.Size = new System.Drawing.Size(55, 20);
            this.NG08.TabIndex = 220;
            this.NG08.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NG08.ValueChanged += new System.EventHandler(this.NG08_ValChg);
            // 
            // NG09
            // 
            this.NG09.Location = new System.Drawing.Point(435, 452);
            this.NG09.Margin = new System.Windows.Forms.Padding(0);
            this.NG09.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NG09.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.NG09.Name = "NG09";
            this.NG09.Size = new System.Drawing.Size(55, 20);
            this.NG09.TabIndex = 221;
            this.NG09.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NG09.ValueChanged += new System.EventHandler(this.NG09_ValChg);
            // 
            // NG10
            // 
            this.NG10.Location = new System.Drawing.Point(435, 472);
            this.NG10.Margin = new System.Windows.Forms.Padding(0);
            this.NG10.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NG10.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.NG10.Name = "NG10";
            this.NG10.Size = new System.Drawing.Size(55, 20);
            this.NG10.TabIndex = 222;
            this.NG10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NG10.ValueChanged += new System.EventHandler(this.NG10_ValChg);
            // 
            // NG11
            // 
            this.NG11.Location = new System.Drawing.Point(435, 492);
            this.NG11.Margin = new System.Windows.Forms.Padding(0);
            this.NG11.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NG11.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.NG11.Name = "NG11";
            this.NG11.Size = new System.Drawing.Size(55, 20);
            this.NG11.TabIndex = 223;
            this.NG11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NG11.ValueChanged += new System.EventHandler(this.NG11_ValChg);
            // 
            // NG12
            // 
            this.NG12.Location = new System.Drawing.Point(435, 512);
            this.NG12.Margin = new System.Windows.Forms.Padding(0);
            this.NG12.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NG12.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.NG12.Name = "NG12";
            this.NG12.Size = new System.Drawing.Size(55, 20);
            this.NG12.TabIndex = 224;
            this.NG12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NG12.ValueChanged += new System.EventHandler(this.NG12_ValChg);
            // 
            // NG13
            // 
            this.NG13.Location = new System.Drawing.Point(435, 532);
            this.NG13.Margin = new System.Windows.Forms.Padding(0);
            this.NG13.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NG13.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.NG13.Name = "NG13";
            this.NG13.Size = new System.Drawing.Size(55, 20);
            this.NG13.TabIndex = 225;
            this.NG13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NG13.ValueChanged += new System.EventHandler(this.NG13_ValChg);
            // 
            // StatusStrip1
            // 
            this.StatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TStripDropDownButton1});
            this.StatusStrip1.Location = new System.Drawing.Point(0, 617);
            this.StatusStrip1.Name = "StatusStrip1";
            this.StatusStrip1.Size = new System.Drawing.Size(503, 22);
            this.StatusStrip1.SizingGrip = false;
            this.StatusStrip1.TabIndex = 500;
            this.StatusStrip1.Text = "StatusStrip1";
            // 
            // TStripDropDownButton1
            // 
            this.TStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LoadTStripMenuItem,
            this.SaveTStripMenuItem});
            this.TStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("TStripDropDownButton1.Image")));
            this.TStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripDropDownButton1.Name = "TStripDropDownButton1";
            this.TStripDropDownButton1.Size = new System.Drawing.Size(89, 20);
            this.TStripDropDownButton1.Text = "XML Settings";
            // 
            // LoadTStripMenuItem
            // 
            this.LoadTStripMenuItem.Image = global::PaintDotNet.Effects.LensFlareResource.openHS;
            this.LoadTStripMenuItem.Name = "LoadTStripMenuItem";
            this.LoadTStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.LoadTStripMenuItem.Text = "Load...";
            this.LoadTStripMenuItem.Click += new System.EventHandler(this.LoadTStripMenuItem_Click);
            // 
            // SaveTStripMenuItem
            // 
            this.SaveTStripMenuItem.Image = global::PaintDotNet.Effects.LensFlareResource.saveHS;
            this.SaveTStripMenuItem.Name = "SaveTStripMenuItem";
            this.SaveTStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.SaveTStripMenuItem.Text = "Save...";
            this.SaveTStripMenuItem.Click += new System.EventHandler(this.SaveTStripMenuItem_Click);
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.Filter = "XML Files (*.xml)| *.xml";
            this.OpenFileDialog1.Title = "Load settings";
            // 
            // SaveFileDialog1
            // 
            this.SaveFileDialog1.Filter = "XML Files (*.xml)| *.xml";
            this.SaveFileDialog1.Title = "Save settings";
            // 
            // LblSetAll
            // 
            this.LblSetAll.BackColor = System.Drawing.Color.Transparent;
            this.LblSetAll.Font = new System.Drawing.Font("Arial Narrow", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblSetAll.Location = new System.Drawing.Point(7, 558);
            this.LblSetAll.Margin = new System.Windows.Forms.Padding(0);
            this.LblSetAll.Name = "LblSetAll";
            this.LblSetAll.Size = new System.Drawing.Size(34, 34);
            this.LblSetAll.TabIndex = 19;
            this.LblSetAll.Text = "Set all";
            this.LblSetAll.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.TipSetAll.SetToolTip(this.LblSetAll, "Enter a value in the\r\ndark cell to set all values\r\nin the column above.");
            // 
            // NALLF
            // 
            this.NALLF.BackColor = System.Drawing.SystemColors.WindowText;
            this.NALLF.ForeColor = System.Drawing.SystemColors.Window;
            this.NALLF.Location = new System.Drawing.Point(50, 557);
            this.NALLF.Margin = new System.Windows.Forms.Padding(0);
            this.NALLF.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.NALLF.Name = "NALLF";
            this.NALLF.Size = new System.Drawing.Size(55, 20);
            this.NALLF.TabIndex = 273;
            this.NALLF.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TipSetAll.SetToolTip(this.NALLF, "Enter a value in the\r\ndark cell to set all values\r\nin the column above.");
            this.NALLF.ValueChanged += new System.EventHandler(this.NALLF_ValueChanged);
            // 
            // NALLD
            // 
            this.NALLD.BackColor = System.Drawing.SystemColors.WindowText;
            this.NALLD.ForeColor = System.Drawing.SystemColors.Window;
            this.NALLD.Location = new System.Drawing.Point(105, 557);
            this.NALLD.Margin = new System.Windows.Forms.Padding(0);
            this.NALLD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NALLD.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NALLD.Name = "NALLD";
            this.NALLD.Size = new System.Drawing.Size(55, 20);
            this.NALLD.TabIndex = 274;
            this.NALLD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TipSetAll.SetToolTip(this.NALLD, "Enter a value in the\r\ndark cell to set all values\r\nin the column above.");
            this.NALLD.ValueChanged += new System.EventHandler(this.NALLD_ValueChanged);
            // 
            // NALLI
            // 
            this.NALLI.BackColor = System.Drawing.SystemColors.WindowText;
            this.NALLI.ForeColor = System.Drawing.SystemColors.Window;
            this.NALLI.Location = new System.Drawing.Point(160, 557);
            this.NALLI.Margin = new System.Windows.Forms.Padding(0);
            this.NALLI.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NALLI.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NALLI.Name = "NALLI";
            this.NALLI.Size = new System.Drawing.Size(55, 20);
            this.NALLI.TabIndex = 275;
            this.NALLI.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TipSetAll.SetToolTip(this.NALLI, "Enter a value in the\r\ndark cell to set all values\r\nin the column above.");
            this.NALLI.ValueChanged += new System.EventHandler(this.NALLI_ValueChanged);
            // 
            // NALLE
            // 
            this.NALLE.BackColor = System.Drawing.SystemColors.WindowText;
            this.NALLE.ForeColor = System.Drawing.SystemColors.Window;
            this.NALLE.Location = new System.Drawing.Point(215, 557);
            this.NALLE.Margin = new System.Windows.Forms.Padding(0);
            this.NALLE.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NALLE.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NALLE.Name = "NALLE";
            this.NALLE.Size = new System.Drawing.Size(55, 20);
            this.NALLE.TabIndex = 276;
            this.NALLE.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TipSetAll.SetToolTip(this.NALLE, "Enter a value in the\r\ndark cell to set all values\r\nin the column above.");
            this.NALLE.ValueChanged += new System.EventHandler(this.NALLE_ValueChanged);
            // 
            // NALLR
            // 
            this.NALLR.BackColor = System.Drawing.SystemColors.WindowText;
            this.NALLR.ForeColor = System.Drawing.SystemColors.Window;
            this.NALLR.Location = new System.Drawing.Point(270, 557);
            this.NALLR.Margin = new System.Windows.Forms.Padding(0);
            this.NALLR.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.NALLR.Name = "NALLR";
            this.NALLR.Size = new System.Drawing.Size(55, 20);
            this.NALLR.TabIndex = 277;
            this.NALLR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TipSetAll.SetToolTip(this.NALLR, "Enter a value in the\r\ndark cell to set all values\r\nin the column above.");
            this.NALLR.ValueChanged += new System.EventHandler(this.NALLR_ValueChanged);
            // 
            // NALLA
            // 
            this.NALLA.BackColor = System.Drawing.SystemColors.WindowText;
            this.NALLA.ForeColor = System.Drawing.SystemColors.Window;
            this.NALLA.Location = new System.Drawing.Point(325, 557);
            this.NALLA.Margin = new System.Windows.Forms.Padding(0);
            this.NALLA.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NALLA.Name = "NALLA";
            this.NALLA.Size = new System.Drawing.Size(55, 20);
            this.NALLA.TabIndex = 278;
            this.NALLA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TipSetAll.SetToolTip(this.NALLA, "Enter a value in the\r\ndark cell to set all values\r\nin the column above.");
            this.NALLA.ValueChanged += new System.EventHandler(this.NALLA_ValueChanged);
            // 
            // NALLC
            // 
            this.NALLC.BackColor = System.Drawing.SystemColors.WindowText;
            this.NALLC.ForeColor = System.Drawing.SystemColors.Window;
            this.NALLC.Location = new System.Drawing.Point(380, 557);
            this.NALLC.Margin = new System.Windows.Forms.Padding(0);
            this.NALLC.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.NALLC.Name = "NALLC";
            this.NALLC.Size = new System.Drawing.Size(55, 20);
            this.NALLC.TabIndex = 279;
            this.NALLC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TipSetAll.SetToolTip(this.NALLC, "Enter a value in the\r\ndark cell to set all values\r\nin the column above.");
            this.NALLC.ValueChanged += new System.EventHandler(this.NALLC_ValueChanged);
            // 
            // NALLG
            // 
            this.NALLG.BackColor = System.Drawing.SystemColors.WindowText;
            this.NALLG.ForeColor = System.Drawing.SystemColors.Window;
            this.NALLG.Location = new System.Drawing.Point(435, 557);
            this.NALLG.Margin = new System.Windows.Forms.Padding(0);
            this.NALLG.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NALLG.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.NALLG.Name = "NALLG";
            this.NALLG.Size = new System.Drawing.Size(55, 20);
            this.NALLG.TabIndex = 280;
            this.NALLG.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TipSetAll.SetToolTip(this.NALLG, "Enter a value in the\r\ndark cell to set all values\r\nin the column above.");
            this.NALLG.ValueChanged += new System.EventHandler(this.NALLG_ValueChanged);
            // 
            // TipTabSeq
            // 
            this.TipTabSeq.IsBalloon = true;
            // 
            // BtnTabSeq
            // 
            this.BtnTabSeq.FlatAppearance.BorderSize = 0;
            this.BtnTabSeq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnTabSeq.Image = global::PaintDotNet.Effects.LensFlareResource.tabv;
            this.BtnTabSeq.Location = new System.Drawing.Point(20, 243);
            this.BtnTabSeq.Margin = new System.Windows.Forms.Padding(0);
            this.BtnTabSeq.Name = "BtnTabSeq";
            this.BtnTabSeq.Size = new System.Drawing.Size(26, 26);
            this.BtnTabSeq.TabIndex = 64;
            this.BtnTabSeq.Tag = "v";
            this.TipTabSeq.SetToolTip(this.BtnTabSeq, "Click to switch\r\ntabulation sequence:\r\nvertical <--> horizontal");
            this.BtnTabSeq.UseVisualStyleBackColor = true;
            this.BtnTabSeq.Click += new System.EventHandler(this.BtnTabSeq_Click);
            // 
            // TipSetAll
            // 
            this.TipSetAll.IsBalloon = true;
            // 
            // PF00
            // 
            this.PF00.Image = global::PaintDotNet.Effects.LensFlareResource.flare;
            this.PF00.Location = new System.Drawing.Point(29, 274);
            this.PF00.Name = "PF00";
            this.PF00.Size = new System.Drawing.Size(14, 14);
            this.PF00.TabIndex = 54;
            this.PF00.TabStop = false;
            // 
            // PF01
            // 
            this.PF01.Image = global::PaintDotNet.Effects.LensFlareResource.flake;
            this.PF01.Location = new System.Drawing.Point(29, 294);
            this.PF01.Name = "PF01";
            this.PF01.Size = new System.Drawing.Size(14, 14);
            this.PF01.TabIndex = 54;
            this.PF01.TabStop = false;
            // 
            // PF02
            // 
            this.PF02.Image = global::PaintDotNet.Effects.LensFlareResource.flare;
            this.PF02.Location = new System.Drawing.Point(29, 314);
            this.PF02.Name = "PF02";
            this.PF02.Size = new System.Drawing.Size(14, 14);
            this.PF02.TabIndex = 54;
            this.PF02.TabStop = false;
            // 
            // PF03
            // 
            this.PF03.Image = global::PaintDotNet.Effects.LensFlareResource.hexag;
            this.PF03.Location = new System.Drawing.Point(29, 334);
            this.PF03.Name = "PF03";
            this.PF03.Size = new System.Drawing.Size(14, 14);
            this.PF03.TabIndex = 54;
            this.PF03.TabStop = false;
            // 
            // PF04
            // 
            this.PF04.Image = global::PaintDotNet.Effects.LensFlareResource.hexag;
            this.PF04.Location = new System.Drawing.Point(29, 354);
            this.PF04.Name = "PF04";
            this.PF04.Size = new System.Drawing.Size(14, 14);
            this.PF04.TabIndex = 54;
            this.PF04.TabStop = false;
            // 
            // PF05
            // 
            this.PF05.Image = global::PaintDotNet.Effects.LensFlareResource.hexag;
            this.PF05.Location = new System.Drawing.Point(29, 374);
            this.PF05.Name = "PF05";
            this.PF05.Size = new System.Drawing.Size(14, 14);
            this.PF05.TabIndex = 54;
            this.PF05.TabStop = false;
            // 
            // PF06
            // 
            this.PF06.Image = global::PaintDotNet.Effects.LensFlareResource.hexag;
            this.PF06.Location = new System.Drawing.Point(29, 394);
            this.PF06.Name = "PF06";
            this.PF06.Size = new System.Drawing.Size(14, 14);
            this.PF06.TabIndex = 54;
            this.PF06.TabStop = false;
            // 
            // PF07
            // 
            this.PF07.Image = global::PaintDotNet.Effects.LensFlareResource.hexag;
            this.PF07.Location = new System.Drawing.Point(29, 414);
            this.PF07.Name = "PF07";
            this.PF07.Size = new System.Drawing.Size(14, 14);
            this.PF07.TabIndex = 54;
            this.PF07.TabStop = false;
            // 
            // PF08
            // 
            this.PF08.Image = global::PaintDotNet.Effects.LensFlareResource.flare;
            this.PF08.Location = new System.Drawing.Point(29, 434);
            this.PF08.Name = "PF08";
            this.PF08.Size = new System.Drawing.Size(14, 14);
            this.PF08.TabIndex = 54;
            this.PF08.TabStop = false;
            // 
            // PF09
            // 
            this.PF09.Image = global::PaintDotNet.Effects.LensFlareResource.flare;
            this.PF09.Location = new System.Drawing.Point(29, 454);
            this.PF09.Name = "PF09";
            this.PF09.Size = new System.Drawing.Size(14, 14);
            this.PF09.TabIndex = 54;
            this.PF09.TabStop = false;
            // 
            // PF10
            // 
            this.PF10.Image = global::PaintDotNet.Effects.LensFlareResource.hexag;
            this.PF10.Location = new System.Drawing.Point(29, 474);
            this.PF10.Name = "PF10";
            this.PF10.Size = new System.Drawing.Size(14, 14);
            this.PF10.TabIndex = 54;
            this.PF10.TabStop = false;
            // 
            // PF11
            // 
            this.PF11.Image = global::PaintDotNet.Effects.LensFlareResource.hexag;
            this.PF11.Location = new System.Drawing.Point(29, 494);
            this.PF11.Name = "PF11";
            this.PF11.Size = new System.Drawing.Size(14, 14);
            this.PF11.TabIndex = 54;
            this.PF11.TabStop = false;
            // 
            // PF12
            // 
            this.PF12.Image = global::PaintDotNet.Effects.LensFlareResource.flare;
            this.PF12.Location = new System.Drawing.Point(29, 514);
            this.PF12.Name = "PF12";
            this.PF12.Size = new System.Drawing.Size(14, 14);
            this.PF12.TabIndex = 54;
            this.PF12.TabStop = false;
            // 
            // PF13
            // 
            this.PF13.Image = global::PaintDotNet.Effects.LensFlareResource.flare;
            this.PF13.Location = new System.Drawing.Point(29, 534);
            this.PF13.Name = "PF13";
            this.PF13.Size = new System.Drawing.Size(14, 14);
            this.PF13.TabIndex = 54;
            this.PF13.TabStop = false;
            // 
            // BtnRst1
            // 
            this.BtnRst1.Image = global::PaintDotNet.Effects.LensFlareResource.ResetIcon;
            this.BtnRst1.Location = new System.Drawing.Point(359, 10);
            this.BtnRst1.Margin = new System.Windows.Forms.Padding(0);
            this.BtnRst1.Name = "BtnRst1";
            this.BtnRst1.Size = new System.Drawing.Size(18, 19);
            this.BtnRst1.TabIndex = 3;
            this.BtnRst1.UseVisualStyleBackColor = true;
            this.BtnRst1.Click += new System.EventHandler(this.BtnRst1_Click);
            // 
            // BtnRst2
            // 
            this.BtnRst2.Image = global::PaintDotNet.Effects.LensFlareResource.ResetIcon;
            this.BtnRst2.Location = new System.Drawing.Point(359, 40);
            this.BtnRst2.Margin = new System.Windows.Forms.Padding(0);
            this.BtnRst2.Name = "BtnRst2";
            this.BtnRst2.Size = new System.Drawing.Size(18, 19);
            this.BtnRst2.TabIndex = 13;
            this.BtnRst2.UseVisualStyleBackColor = true;
            this.BtnRst2.Click += new System.EventHandler(this.BtnRst2_Click);
            // 
            // BtnRst3
            // 
            this.BtnRst3.Image = global::PaintDotNet.Effects.LensFlareResource.ResetIcon;
            this.BtnRst3.Location = new System.Drawing.Point(359, 70);
            this.BtnRst3.Margin = new System.Windows.Forms.Padding(0);
            this.BtnRst3.Name = "BtnRst3";
            this.BtnRst3.Size = new System.Drawing.Size(18, 19);
            this.BtnRst3.TabIndex = 23;
            this.BtnRst3.UseVisualStyleBackColor = true;
            this.BtnRst3.Click += new System.EventHandler(this.BtnRst3_Click);
            // 
            // BtnRst4
            // 
            this.BtnRst4.Image = global::PaintDotNet.Effects.LensFlareResource.ResetIcon;
            this.BtnRst4.Location = new System.Drawing.Point(359, 100);
            this.BtnRst4.Margin = new System.Windows.Forms.Padding(0);
            this.BtnRst4.Name = "BtnRst4";
            this.BtnRst4.Size = new System.Drawing.Size(18, 19);
            this.BtnRst4.TabIndex = 33;
            this.BtnRst4.UseVisualStyleBackColor = true;
            this.BtnRst4.Click += new System.EventHandler(this.BtnRst4_Click);
            // 
            // BtnRst5
            // 
            this.BtnRst5.Image = global::PaintDotNet.Effects.LensFlareResource.ResetIcon;
            this.BtnRst5.Location = new System.Drawing.Point(359, 130);
            this.BtnRst5.Margin = new System.Windows.Forms.Padding(0);
            this.BtnRst5.Name = "BtnRst5";
            this.BtnRst5.Size = new System.Drawing.Size(18, 19);
            this.BtnRst5.TabIndex = 43;
            this.BtnRst5.UseVisualStyleBackColor = true;
            this.BtnRst5.Click += new System.EventHandler(this.BtnRst5_Click);
            // 
            // BtnRst6
            // 
            this.BtnRst6.Image = global::PaintDotNet.Effects.LensFlareResource.ResetIcon;
            this.BtnRst6.Location = new System.Drawing.Point(359, 160);
            this.BtnRst6.Margin = new System.Windows.Forms.Padding(0);
            this.BtnRst6.Name = "BtnRst6";
            this.BtnRst6.Size = new System.Drawing.Size(18, 19);
            this.BtnRst6.TabIndex = 53;
            this.BtnRst6.UseVisualStyleBackColor = true;
            this.BtnRst6.Click += new System.EventHandler(this.BtnRst6_Click);
            // 
            // BtnRst7
            // 
            this.BtnRst7.Image = global::PaintDotNet.Effects.LensFlareResource.ResetIcon;
            this.BtnRst7.Location = new System.Drawing.Point(359, 190);
            this.BtnRst7.Margin = new System.Windows.Forms.Padding(0);
            this.BtnRst7.Name = "BtnRst7";
            this.BtnRst7.Size = new System.Drawing.Size(18, 19);
            this.BtnRst7.TabIndex = 63;
            this.BtnRst7.UseVisualStyleBackColor = true;
            this.BtnRst7.Click += new System.EventHandler(this.BtnRst7_Click);
            // 
            // CbIRad
            // 
            this.CbIRad.AutoSize = true;
            this.CbIRad.Location = new System.Drawing.Point(155, 238);
            this.CbIRad.Margin = new System.Windows.Forms.Padding(0);
            this.CbIRad.Name = "CbIRad";
            this.CbIRad.Size = new System.Drawing.Size(67, 17);
            this.CbIRad.TabIndex = 64;
            this.CbIRad.Text = "%Ext.rad";
            this.CbIRad.UseVisualStyleBackColor = true;
            this.CbIRad.Click += new System.EventHandler(this.CbIRad_Click);
            // 
            // CbColors
            // 
            this.CbColors.AutoSize = true;
            this.CbColors.Location = new System.Drawing.Point(380, 238);
            this.CbColors.Margin = new System.Windows.Forms.Padding(0);
            this.CbColors.Name = "CbColors";
            this.CbColors.Size = new System.Drawing.Size(74, 17);
            this.CbColors.TabIndex = 64;
            this.CbColors.Text = "use colors";
            this.CbColors.UseVisualStyleBackColor = true;
            this.CbColors.Click += new System.EventHandler(this.CbColors_Click);
            // 
            // LensFlareConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(503, 639);
            this.Controls.Add(this.LblANG);
            this.Controls.Add(this.CbIRad);
            this.Controls.Add(this.CbColors);
            this.Controls.Add(this.NALLF);
            this.Controls.Add(this.NALLD);
            this.Controls.Add(this.NALLI);
            this.Controls.Add(this.NALLE);
            this.Controls.Add(this.NALLR);
            this.Controls.Add(this.NALLA);
            this.Controls.Add(this.NALLC);
            this.Controls.Add(this.NALLG);
            this.Controls.Add(this.LblSetAll);
            this.Controls.Add(this.StatusStrip1);
            this.Controls.Add(this.NDIST);
            this.Controls.Add(this.NRADI);
            this.Controls.Add(this.NKINT);
            this.Controls.Add(this.NRINT);
            this.Controls.Add(this.NKWDH);
            this.Controls.Add(this.NRWDH);
            this.Controls.Add(this.NBLUR);
            this.Controls.Add(this.LblFXT);
            this.Controls.Add(this.LblDST);
            this.Controls.Add(this.LblIRD);
            this.Controls.Add(this.LblERD);
            this.Controls.Add(this.LblRAY);
            this.Controls.Add(this.LblINV);
            this.Controls.Add(this.LblLUM);
            this.Controls.Add(this.PF00);
            this.Controls.Add(this.PF01);
            this.Controls.Add(this.PF02);
            this.Controls.Add(this.PF03);
            this.Controls.Add(this.PF04);
            this.Controls.Add(this.PF05);
            this.Controls.Add(this.PF06);
            this.Controls.Add(this.PF07);
            this.Controls.Add(this.PF08);
            this.Controls.Add(this.PF09);
            this.Controls.Add(this.PF10);
            this.Controls.Add(this.PF11);
            this.Controls.Add(this.PF12);
            this.Controls.Add(this.PF13);
            this.Controls.Add(this.BtnLock00);
            this.Controls.Add(this.BtnLock01);
            this.Controls.Add(this.BtnLock02);
            this.Controls.Add(this.BtnLock03);
            this.Controls.Add(this.BtnLock04);
            this.Controls.Add(this.BtnLock05);
            this.Controls.Add(this.BtnLock06);
            this.Controls.Add(this.BtnLock07);
            this.Controls.Add(this.BtnLock08);
            this.Controls.Add(this.BtnLock09);
            this.Controls.Add(this.BtnLock10);
            this.Controls.Add(this.BtnLock11);
            this.Controls.Add(this.BtnLock12);
            this.Controls.Add(this.BtnLock13);
            this.Controls.Add(this.NF00);
            this.Controls.Add(this.NF01);
            this.Controls.Add(this.NF02);
            this.Controls.Add(this.NF03);
            this.Controls.Add(this.NF04);
            this.Controls.Add(this.NF05);
            this.Controls.Add(this.NF06);
            this.Controls.Add(this.NF07);
            this.Controls.Add(this.NF08);
            this.Controls.Add(this.NF09);
            this.Controls.Add(this.NF10);
            this.Controls.Add(this.NF11);
            this.Controls.Add(this.NF12);
            this.Controls.Add(this.NF13);
            this.Controls.Add(this.ND00);
            this.Controls.Add(this.ND01);
            this.Controls.Add(this.ND02);
            this.Controls.Add(this.ND03);
            this.Controls.Add(this.ND04);
            this.Controls.Add(this.ND05);
            this.Controls.Add(this.ND06);
            this.Controls.Add(this.ND07);
            this.Controls.Add(this.ND08);
            this.Controls.Add(this.ND09);
            this.Controls.Add(this.ND10);
            this.Controls.Add(this.ND11);
            this.Controls.Add(this.ND12);
            this.Controls.Add(this.ND13);
            this.Controls.Add(this.NI00);
            this.Controls.Add(this.NI01);
            this.Controls.Add(this.NI02);
            this.Controls.Add(this.NI03);
            this.Controls.Add(this.NI04);
            this.Controls.Add(this.NI05);
            this.Controls.Add(this.NI06);
            this.Controls.Add(this.NI07);
            this.Controls.Add(this.NI08);
            this.Controls.Add(this.NI09);
            this.Controls.Add(this.NI10);
            this.Controls.Add(this.NI11);
            this.Controls.Add(this.NI12);
            this.Controls.Add(this.NI13);
            this.Controls.Add(this.NE00);
            this.Controls.Add(this.NE01);
            this.Controls.Add(this.NE02);
            this.Controls.Add(this.NE03);
            this.Controls.Add(this.NE04);
            this.Controls.Add(this.NE05);
            this.Controls.Add(this.NE06);
            this.Controls.Add(this.NE07);
            this.Controls.Add(this.NE08);
            this.Controls.Add(this.NE09);
            this.Controls.Add(this.NE10);
            this.Controls.Add(this.NE11);
            this.Controls.Add(this.NE12);
            this.Controls.Add(this.NE13);
            this.Controls.Add(this.NR00);
            this.Controls.Add(this.NR01);
            this.Controls.Add(this.NR02);
            this.Controls.Add(this.NR03);
            this.Controls.Add(this.NR04);
            this.Controls.Add(this.NR05);
            this.Controls.Add(this.NR06);
            this.Controls.Add(this.NR07);
            this.Controls.Add(this.NR08);
            this.Controls.Add(this.NR09);
            this.Controls.Add(this.NR10);
            this.Controls.Add(this.NR11);
            this.Controls.Add(this.NR12);
            this.Controls.Add(this.NR13);
            this.Controls.Add(this.NA00);
            this.Controls.Add(this.NA01);
            this.Controls.Add(this.NA02);
            this.Controls.Add(this.NA03);
            this.Controls.Add(this.NA04);
            this.Controls.Add(this.NA05);
            this.Controls.Add(this.NA06);
            this.Controls.Add(this.NA07);
            this.Controls.Add(this.NA08);
            this.Controls.Add(this.NA09);
            this.Controls.Add(this.NA10);
            this.Controls.Add(this.NA11);
            this.Controls.Add(this.NA12);
            this.Controls.Add(this.NA13);
            this.Controls.Add(this.NC00);
            this.Controls.Add(this.NC01);
            this.Controls.Add(this.NC02);
            this.Controls.Add(this.NC03);
            this.Controls.Add(this.NC04);
            this.Controls.Add(this.NC05);
            this.Controls.Add(this.NC06);
            this.Controls.Add(this.NC07);
            this.Controls.Add(this.NC08);
            this.Controls.Add(this.NC09);
            this.Controls.Add(this.NC10);
            this.Controls.Add(this.NC11);
            this.Controls.Add(this.NC12);
            this.Controls.Add(this.NC13);
            this.Controls.Add(this.NG00);
            this.Controls.Add(this.NG01);
            this.Controls.Add(this.NG02);
            this.Controls.Add(this.NG03);
            this.Controls.Add(this.NG04);
            this.Controls.Add(this.NG05);
            this.Controls.Add(this.NG06);
            this.Controls.Add(this.NG07);
            this.Controls.Add(this.NG08);
            this.Controls.Add(this.NG09);
            this.Controls.Add(this.NG10);
            this.Controls.Add(this.NG11);
            this.Controls.Add(this.NG12);
            this.Controls.Add(this.NG13);
            this.Controls.Add(this.BtnTabSeq);
            this.Controls.Add(this.BtnRst1);
            this.Controls.Add(this.BtnRst2);
            this.Controls.Add(this.BtnRst3);
            this.Controls.Add(this.BtnRst4);
            this.Controls.Add(this.BtnRst5);
            this.Controls.Add(this.BtnRst6);
            this.Controls.Add(this.BtnRst7);
            this.Controls.Add(this.LblDIST);
            this.Controls.Add(this.LblRADI);
            this.Controls.Add(this.LblKINT);
            this.Controls.Add(this.LblRINT);
            this.Controls.Add(this.LblKWDH);
            this.Controls.Add(this.LblRWDH);
            this.Controls.Add(this.LblBLUR);
            this.Controls.Add(this.BtnReset);
            this.Controls.Add(this.BtnSmart);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.BtnCancel);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "LensFlareConfigDialog";
            this.Text = "Lens Flare";
            this.UseAppThemeColors = true;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.LensFlareConfigDialog_HelpButtonClicked);
            ((System.ComponentModel.ISupportInitialize)(this.NDIST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NRADI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NKINT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NRINT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NKWDH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NRWDH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NBLUR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NF13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ND13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NI13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NE13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NA13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NC13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NG13)).EndInit();
            this.StatusStrip1.ResumeLayout(false);
            this.StatusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NALLF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NALLD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NALLI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NALLE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NALLR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NALLA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NALLC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NALLG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PF13)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
