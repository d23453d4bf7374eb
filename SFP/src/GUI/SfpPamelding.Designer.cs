namespace SFP.GUI
{
    partial class SfpPamelding
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new SFP.controls.ScalableSplitContainer();
            this.btnPamML = new System.Windows.Forms.Button();
            this.txtPamSearchDelt = new System.Windows.Forms.TextBox();
            this.btnPamClear = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.cmboPamMestKlasse2 = new System.Windows.Forms.ComboBox();
            this.chkPamLag2 = new System.Windows.Forms.CheckBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmboPamLag2 = new System.Windows.Forms.ComboBox();
            this.chkDm = new System.Windows.Forms.CheckBox();
            this.chkKm = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtSkiveTil = new System.Windows.Forms.TextBox();
            this.txtSkiveFra = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.chkPamLag1 = new System.Windows.Forms.CheckBox();
            this.cmboPamStandPlass = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.btnPamSlett = new System.Windows.Forms.Button();
            this.btnPamNy = new System.Windows.Forms.Button();
            this.btnPamLagre = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cmboPamLag1 = new System.Windows.Forms.ComboBox();
            this.chkPamVisAlle = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmboPamOvelse = new System.Windows.Forms.ComboBox();
            this.chkGodkjVapen = new System.Windows.Forms.CheckBox();
            this.chkBetStart = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmboPamMestKlasse1 = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmboPamKlasse = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmboPamStartLag = new System.Windows.Forms.ComboBox();
            this.cmboPamKlubb = new System.Windows.Forms.ComboBox();
            this.listViewPamDeltakere = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.listViewPam = new System.Windows.Forms.ListView();
            this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.cmsPamelding = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.endreSkivenrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.endreStartlagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.endreStevneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.endreKlubbToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.slettToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnStartLagOppdater = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnStartLagGenerer = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.numStartLagInterval = new System.Windows.Forms.NumericUpDown();
            this.numStartLagAntLag = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.numStartLagNr = new System.Windows.Forms.NumericUpDown();
            this.listViewStartLag = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.label13 = new System.Windows.Forms.Label();
            this.btnStartLagLagre = new System.Windows.Forms.Button();
            this.btnStartLagNy = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.btnStartLagSlett = new System.Windows.Forms.Button();
            this.txtStartLagLeder = new System.Windows.Forms.TextBox();
            this.dtpStartLagDato = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmboStartLagGruppe = new System.Windows.Forms.ComboBox();
            this.dtpStartLagTid = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label26 = new System.Windows.Forms.Label();
            this.btnLagDeltakereSlett = new System.Windows.Forms.Button();
            this.btnLagDeltakereNy = new System.Windows.Forms.Button();
            this.listViewLagDelt = new System.Windows.Forms.ListView();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkMixLag = new System.Windows.Forms.CheckBox();
            this.radNm = new System.Windows.Forms.RadioButton();
            this.radDm = new System.Windows.Forms.RadioButton();
            this.radKm = new System.Windows.Forms.RadioButton();
            this.label23 = new System.Windows.Forms.Label();
            this.cmboLagKlasse = new System.Windows.Forms.ComboBox();
            this.listViewLag = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cmboLagOvelse = new System.Windows.Forms.ComboBox();
            this.btnLagLagre = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.btnLagNy = new System.Windows.Forms.Button();
            this.txtLagNavn = new System.Windows.Forms.TextBox();
            this.btnLagSlett = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.cmsPamelding.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStartLagInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartLagAntLag)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStartLagNr)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(928, 620);
            this.tabControl.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.splitContainer1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(937, 594);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Påmelding";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.splitContainer1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.btnPamML);
            this.splitContainer1.Panel1.Controls.Add(this.txtPamSearchDelt);
            this.splitContainer1.Panel1.Controls.Add(this.btnPamClear);
            this.splitContainer1.Panel1.Controls.Add(this.label25);
            this.splitContainer1.Panel1.Controls.Add(this.cmboPamMestKlasse2);
            this.splitContainer1.Panel1.Controls.Add(this.chkPamLag2);
            this.splitContainer1.Panel1.Controls.Add(this.label24);
            this.splitContainer1.Panel1.Controls.Add(this.cmboPamLag2);
            this.splitContainer1.Panel1.Controls.Add(this.chkDm);
            this.splitContainer1.Panel1.Controls.Add(this.chkKm);
            this.splitContainer1.Panel1.Controls.Add(this.label22);
            this.splitContainer1.Panel1.Controls.Add(this.txtSkiveTil);
            this.splitContainer1.Panel1.Controls.Add(this.txtSkiveFra);
            this.splitContainer1.Panel1.Controls.Add(this.label21);
            this.splitContainer1.Panel1.Controls.Add(this.chkPamLag1);
            this.splitContainer1.Panel1.Controls.Add(this.cmboPamStandPlass);
            this.splitContainer1.Panel1.Controls.Add(this.label17);
            this.splitContainer1.Panel1.Controls.Add(this.btnPamSlett);
            this.splitContainer1.Panel1.Controls.Add(this.btnPamNy);
            this.splitContainer1.Panel1.Controls.Add(this.btnPamLagre);
            this.splitContainer1.Panel1.Controls.Add(this.label4);
            this.splitContainer1.Panel1.Controls.Add(this.cmboPamLag1);
            this.splitContainer1.Panel1.Controls.Add(this.chkPamVisAlle);
            this.splitContainer1.Panel1.Controls.Add(this.label12);
            this.splitContainer1.Panel1.Controls.Add(this.cmboPamOvelse);
            this.splitContainer1.Panel1.Controls.Add(this.chkGodkjVapen);
            this.splitContainer1.Panel1.Controls.Add(this.chkBetStart);
            this.splitContainer1.Panel1.Controls.Add(this.label10);
            this.splitContainer1.Panel1.Controls.Add(this.cmboPamMestKlasse1);
            this.splitContainer1.Panel1.Controls.Add(this.label9);
            this.splitContainer1.Panel1.Controls.Add(this.cmboPamKlasse);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.cmboPamStartLag);
            this.splitContainer1.Panel1.Controls.Add(this.cmboPamKlubb);
            this.splitContainer1.Panel1.Controls.Add(this.listViewPamDeltakere);
            this.splitContainer1.Panel1MinSize = 360;
            this.splitContainer1.Panel2.Controls.Add(this.listViewPam);
            this.splitContainer1.Size = new System.Drawing.Size(931, 588);
            this.splitContainer1.SplitterDistance = 360;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // btnPamML
            // 
            this.btnPamML.Location = new System.Drawing.Point(622, 237);
            this.btnPamML.Name = "btnPamML";
            this.btnPamML.Size = new System.Drawing.Size(75, 23);
            this.btnPamML.TabIndex = 18;
            this.btnPamML.Text = "Send til ES";
            this.btnPamML.UseVisualStyleBackColor = true;
            this.btnPamML.Visible = false;
            this.btnPamML.Click += new System.EventHandler(this.btnPamES_Click);
            // 
            // txtPamSearchDelt
            // 
            this.txtPamSearchDelt.Location = new System.Drawing.Point(20, 84);
            this.txtPamSearchDelt.Name = "txtPamSearchDelt";
            this.txtPamSearchDelt.Size = new System.Drawing.Size(188, 20);
            this.txtPamSearchDelt.TabIndex = 2;
            this.txtPamSearchDelt.TextChanged += new System.EventHandler(this.txtPamSearchDelt_TextChanged);
            this.txtPamSearchDelt.Enter += new System.EventHandler(this.txtPamSearchDelt_Enter);
            // 
            // btnPamClear
            // 
            this.btnPamClear.Image = global::SFP.Properties.Resources.nifEraseTropBlue32;
            this.btnPamClear.Location = new System.Drawing.Point(657, 9);
            this.btnPamClear.Name = "btnPamClear";
            this.btnPamClear.Size = new System.Drawing.Size(40, 40);
            this.btnPamClear.TabIndex = 4;
            this.btnPamClear.TabStop = false;
            this.btnPamClear.UseVisualStyleBackColor = true;
            this.btnPamClear.Click += new System.EventHandler(this.btnPamClear_Click);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(249, 181);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(63, 13);
            this.label25.TabIndex = 115;
            this.label25.Text = "DM klasser:";
            // 
            // cmboPamMestKlasse2
            // 
            this.cmboPamMestKlasse2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboPamMestKlasse2.FormattingEnabled = true;
            this.cmboPamMestKlasse2.Location = new System.Drawing.Point(354, 178);
            this.cmboPamMestKlasse2.Name = "cmboPamMestKlasse2";
            this.cmboPamMestKlasse2.Size = new System.Drawing.Size(188, 21);
            this.cmboPamMestKlasse2.TabIndex = 14;
            // 
            // chkPamLag2
            // 
            this.chkPamLag2.AutoSize = true;
            this.chkPamLag2.Enabled = false;
            this.chkPamLag2.Location = new System.Drawing.Point(573, 207);
            this.chkPamLag2.Name = "chkPamLag2";
            this.chkPamLag2.Size = new System.Drawing.Size(15, 14);
            this.chkPamLag2.TabIndex = 15;
            this.chkPamLag2.UseVisualStyleBackColor = true;
            this.chkPamLag2.CheckedChanged += new System.EventHandler(this.chkPamLag2_CheckedChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(249, 208);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(48, 13);
            this.label24.TabIndex = 113;
            this.label24.Text = "DM Lag:";
            // 
            // cmboPamLag2
            // 
            this.cmboPamLag2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboPamLag2.Enabled = false;
            this.cmboPamLag2.FormattingEnabled = true;
            this.cmboPamLag2.Location = new System.Drawing.Point(354, 205);
            this.cmboPamLag2.Name = "cmboPamLag2";
            this.cmboPamLag2.Size = new System.Drawing.Size(188, 21);
            this.cmboPamLag2.TabIndex = 16;
            // 
            // chkDm
            // 
            this.chkDm.AutoSize = true;
            this.chkDm.Enabled = false;
            this.chkDm.Location = new System.Drawing.Point(573, 180);
            this.chkDm.Name = "chkDm";
            this.chkDm.Size = new System.Drawing.Size(43, 17);
            this.chkDm.TabIndex = 13;
            this.chkDm.Text = "DM";
            this.chkDm.UseVisualStyleBackColor = true;
            this.chkDm.CheckedChanged += new System.EventHandler(this.chkDm_CheckedChanged);
            // 
            // chkKm
            // 
            this.chkKm.AutoSize = true;
            this.chkKm.Enabled = false;
            this.chkKm.Location = new System.Drawing.Point(573, 119);
            this.chkKm.Name = "chkKm";
            this.chkKm.Size = new System.Drawing.Size(64, 17);
            this.chkKm.TabIndex = 9;
            this.chkKm.Text = "KM/NM";
            this.chkKm.UseVisualStyleBackColor = false;
            this.chkKm.CheckedChanged += new System.EventHandler(this.chkKm_CheckedChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(443, 297);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(10, 13);
            this.label22.TabIndex = 21;
            this.label22.Text = "-";
            // 
            // txtSkiveTil
            // 
            this.txtSkiveTil.Location = new System.Drawing.Point(462, 294);
            this.txtSkiveTil.Name = "txtSkiveTil";
            this.txtSkiveTil.Size = new System.Drawing.Size(80, 20);
            this.txtSkiveTil.TabIndex = 22;
            // 
            // txtSkiveFra
            // 
            this.txtSkiveFra.Location = new System.Drawing.Point(354, 294);
            this.txtSkiveFra.Name = "txtSkiveFra";
            this.txtSkiveFra.Size = new System.Drawing.Size(80, 20);
            this.txtSkiveFra.TabIndex = 20;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(249, 297);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(74, 13);
            this.label21.TabIndex = 107;
            this.label21.Text = "Løpenr skiver:";
            // 
            // chkPamLag1
            // 
            this.chkPamLag1.AutoSize = true;
            this.chkPamLag1.Enabled = false;
            this.chkPamLag1.Location = new System.Drawing.Point(573, 146);
            this.chkPamLag1.Name = "chkPamLag1";
            this.chkPamLag1.Size = new System.Drawing.Size(15, 14);
            this.chkPamLag1.TabIndex = 11;
            this.chkPamLag1.UseVisualStyleBackColor = true;
            this.chkPamLag1.CheckedChanged += new System.EventHandler(this.chkPamLag1_CheckedChanged);
            // 
            // cmboPamStandPlass
            // 
            this.cmboPamStandPlass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboPamStandPlass.FormattingEnabled = true;
            this.cmboPamStandPlass.Location = new System.Drawing.Point(354, 266);
            this.cmboPamStandPlass.Name = "cmboPamStandPlass";
            this.cmboPamStandPlass.Size = new System.Drawing.Size(51, 21);
            this.cmboPamStandPlass.TabIndex = 19;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(249, 269);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(46, 13);
            this.label17.TabIndex = 102;
            this.label17.Text = "Skivenr:";
            // 
            // btnPamSlett
            // 
            this.btnPamSlett.Location = new System.Drawing.Point(354, 328);
            this.btnPamSlett.Name = "btnPamSlett";
            this.btnPamSlett.Size = new System.Drawing.Size(75, 23);
            this.btnPamSlett.TabIndex = 25;
            this.btnPamSlett.TabStop = false;
            this.btnPamSlett.Text = "Slett";
            this.btnPamSlett.UseVisualStyleBackColor = true;
            this.btnPamSlett.Click += new System.EventHandler(this.btnPamSlett_Click);
            // 
            // btnPamNy
            // 
            this.btnPamNy.Location = new System.Drawing.Point(541, 328);
            this.btnPamNy.Name = "btnPamNy";
            this.btnPamNy.Size = new System.Drawing.Size(75, 23);
            this.btnPamNy.TabIndex = 24;
            this.btnPamNy.Text = "Legg til";
            this.btnPamNy.UseVisualStyleBackColor = true;
            this.btnPamNy.Click += new System.EventHandler(this.btnPamNy_Click);
            // 
            // btnPamLagre
            // 
            this.btnPamLagre.Location = new System.Drawing.Point(622, 328);
            this.btnPamLagre.Name = "btnPamLagre";
            this.btnPamLagre.Size = new System.Drawing.Size(75, 23);
            this.btnPamLagre.TabIndex = 23;
            this.btnPamLagre.Text = "Lagre";
            this.btnPamLagre.UseVisualStyleBackColor = true;
            this.btnPamLagre.Click += new System.EventHandler(this.btnPamLagre_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(249, 147);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 13);
            this.label4.TabIndex = 97;
            this.label4.Text = "KM/NM Lag:";
            // 
            // cmboPamLag1
            // 
            this.cmboPamLag1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboPamLag1.Enabled = false;
            this.cmboPamLag1.FormattingEnabled = true;
            this.cmboPamLag1.Location = new System.Drawing.Point(354, 144);
            this.cmboPamLag1.Name = "cmboPamLag1";
            this.cmboPamLag1.Size = new System.Drawing.Size(188, 21);
            this.cmboPamLag1.TabIndex = 12;
            // 
            // chkPamVisAlle
            // 
            this.chkPamVisAlle.AutoSize = true;
            this.chkPamVisAlle.Checked = true;
            this.chkPamVisAlle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPamVisAlle.Location = new System.Drawing.Point(20, 13);
            this.chkPamVisAlle.Name = "chkPamVisAlle";
            this.chkPamVisAlle.Size = new System.Drawing.Size(103, 17);
            this.chkPamVisAlle.TabIndex = 0;
            this.chkPamVisAlle.Text = "Vis alle personer";
            this.chkPamVisAlle.UseVisualStyleBackColor = true;
            this.chkPamVisAlle.CheckedChanged += new System.EventHandler(this.chkPamVisAlle_CheckedChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(249, 60);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(43, 13);
            this.label12.TabIndex = 94;
            this.label12.Text = "Øvelse:";
            // 
            // cmboPamOvelse
            // 
            this.cmboPamOvelse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboPamOvelse.FormattingEnabled = true;
            this.cmboPamOvelse.Location = new System.Drawing.Point(354, 57);
            this.cmboPamOvelse.Name = "cmboPamOvelse";
            this.cmboPamOvelse.Size = new System.Drawing.Size(188, 21);
            this.cmboPamOvelse.TabIndex = 7;
            this.cmboPamOvelse.SelectedIndexChanged += new System.EventHandler(this.cmboPamOvelse_SelectedIndexChanged);
            // 
            // chkGodkjVapen
            // 
            this.chkGodkjVapen.AutoSize = true;
            this.chkGodkjVapen.Location = new System.Drawing.Point(354, 33);
            this.chkGodkjVapen.Name = "chkGodkjVapen";
            this.chkGodkjVapen.Size = new System.Drawing.Size(102, 17);
            this.chkGodkjVapen.TabIndex = 6;
            this.chkGodkjVapen.Text = "Godkjent våpen";
            this.chkGodkjVapen.UseVisualStyleBackColor = true;
            // 
            // chkBetStart
            // 
            this.chkBetStart.AutoSize = true;
            this.chkBetStart.Location = new System.Drawing.Point(354, 13);
            this.chkBetStart.Name = "chkBetStart";
            this.chkBetStart.Size = new System.Drawing.Size(126, 17);
            this.chkBetStart.TabIndex = 5;
            this.chkBetStart.Text = "Betalt startkontingent";
            this.chkBetStart.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(249, 120);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(84, 13);
            this.label10.TabIndex = 88;
            this.label10.Text = "KM/NM klasser:";
            // 
            // cmboPamMestKlasse1
            // 
            this.cmboPamMestKlasse1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboPamMestKlasse1.FormattingEnabled = true;
            this.cmboPamMestKlasse1.Location = new System.Drawing.Point(354, 117);
            this.cmboPamMestKlasse1.Name = "cmboPamMestKlasse1";
            this.cmboPamMestKlasse1.Size = new System.Drawing.Size(188, 21);
            this.cmboPamMestKlasse1.TabIndex = 10;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(249, 87);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(44, 13);
            this.label9.TabIndex = 86;
            this.label9.Text = "Klasser:";
            // 
            // cmboPamKlasse
            // 
            this.cmboPamKlasse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboPamKlasse.FormattingEnabled = true;
            this.cmboPamKlasse.Location = new System.Drawing.Point(354, 84);
            this.cmboPamKlasse.Name = "cmboPamKlasse";
            this.cmboPamKlasse.Size = new System.Drawing.Size(188, 21);
            this.cmboPamKlasse.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(249, 242);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 82;
            this.label2.Text = "Startlag:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 81;
            this.label1.Text = "Filtrer på klubb:";
            // 
            // cmboPamStartLag
            // 
            this.cmboPamStartLag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboPamStartLag.FormattingEnabled = true;
            this.cmboPamStartLag.Location = new System.Drawing.Point(354, 239);
            this.cmboPamStartLag.Name = "cmboPamStartLag";
            this.cmboPamStartLag.Size = new System.Drawing.Size(188, 21);
            this.cmboPamStartLag.TabIndex = 17;
            this.cmboPamStartLag.SelectedIndexChanged += new System.EventHandler(this.cmboPamStartLag_SelectedIndexChanged);
            // 
            // cmboPamKlubb
            // 
            this.cmboPamKlubb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboPamKlubb.Enabled = false;
            this.cmboPamKlubb.FormattingEnabled = true;
            this.cmboPamKlubb.Location = new System.Drawing.Point(20, 57);
            this.cmboPamKlubb.Name = "cmboPamKlubb";
            this.cmboPamKlubb.Size = new System.Drawing.Size(188, 21);
            this.cmboPamKlubb.TabIndex = 1;
            this.cmboPamKlubb.SelectedIndexChanged += new System.EventHandler(this.cmboPamKlubb_SelectedIndexChanged);
            // 
            // listViewPamDeltakere
            // 
            this.listViewPamDeltakere.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewPamDeltakere.FullRowSelect = true;
            this.listViewPamDeltakere.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewPamDeltakere.HideSelection = false;
            this.listViewPamDeltakere.Location = new System.Drawing.Point(20, 110);
            this.listViewPamDeltakere.MultiSelect = false;
            this.listViewPamDeltakere.Name = "listViewPamDeltakere";
            this.listViewPamDeltakere.ShowItemToolTips = true;
            this.listViewPamDeltakere.Size = new System.Drawing.Size(188, 241);
            this.listViewPamDeltakere.TabIndex = 3;
            this.listViewPamDeltakere.UseCompatibleStateImageBehavior = false;
            this.listViewPamDeltakere.View = System.Windows.Forms.View.Details;
            this.listViewPamDeltakere.SelectedIndexChanged += new System.EventHandler(this.listViewPamDeltakere_SelectedIndexChanged);
            this.listViewPamDeltakere.Enter += new System.EventHandler(this.listViewPamDeltakere_Enter);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Navn";
            this.columnHeader1.Width = 180;
            // 
            // listViewPam
            // 
            this.listViewPam.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader23,
            this.columnHeader6,
            this.columnHeader2,
            this.columnHeader12,
            this.columnHeader5,
            this.columnHeader11,
            this.columnHeader4,
            this.columnHeader22,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10});
            this.listViewPam.ContextMenuStrip = this.cmsPamelding;
            this.listViewPam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewPam.FullRowSelect = true;
            this.listViewPam.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewPam.HideSelection = false;
            this.listViewPam.Location = new System.Drawing.Point(0, 0);
            this.listViewPam.MultiSelect = false;
            this.listViewPam.Name = "listViewPam";
            this.listViewPam.Size = new System.Drawing.Size(931, 227);
            this.listViewPam.TabIndex = 0;
            this.listViewPam.TabStop = false;
            this.listViewPam.UseCompatibleStateImageBehavior = false;
            this.listViewPam.View = System.Windows.Forms.View.Details;
            this.listViewPam.SelectedIndexChanged += new System.EventHandler(this.listViewPam_SelectedIndexChanged);
            this.listViewPam.Enter += new System.EventHandler(this.listViewPam_Enter);
            // 
            // columnHeader23
            // 
            this.columnHeader23.Text = "Stevne";
            this.columnHeader23.Width = 50;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Sknr";
            this.columnHeader6.Width = 35;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Deltaker";
            this.columnHeader2.Width = 170;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "Klubb";
            this.columnHeader12.Width = 55;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Øvelse";
            this.columnHeader5.Width = 120;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Å";
            this.columnHeader11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader11.Width = 33;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "K/N";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader4.Width = 33;
            // 
            // columnHeader22
            // 
            this.columnHeader22.Text = "D";
            this.columnHeader22.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader22.Width = 33;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Godkj";
            this.columnHeader8.Width = 40;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Bet";
            this.columnHeader9.Width = 30;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Lag";
            this.columnHeader10.Width = 120;
            // 
            // cmsPamelding
            // 
            this.cmsPamelding.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.endreSkivenrToolStripMenuItem,
            this.endreStartlagToolStripMenuItem,
            this.endreStevneToolStripMenuItem,
            this.toolStripSeparator2,
            this.endreKlubbToolStripMenuItem,
            this.toolStripSeparator1,
            this.slettToolStripMenuItem});
            this.cmsPamelding.Name = "contextMenuStrip";
            this.cmsPamelding.Size = new System.Drawing.Size(148, 126);
            this.cmsPamelding.Opening += new System.ComponentModel.CancelEventHandler(this.cmsPamelding_Opening);
            // 
            // endreSkivenrToolStripMenuItem
            // 
            this.endreSkivenrToolStripMenuItem.Name = "endreSkivenrToolStripMenuItem";
            this.endreSkivenrToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.endreSkivenrToolStripMenuItem.Text = "Endre Skivenr";
            this.endreSkivenrToolStripMenuItem.Click += new System.EventHandler(this.EndreSkivenrToolStripMenuItem_Click);
            // 
            // endreStartlagToolStripMenuItem
            // 
            this.endreStartlagToolStripMenuItem.Name = "endreStartlagToolStripMenuItem";
            this.endreStartlagToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.endreStartlagToolStripMenuItem.Text = "Endre Startlag";
            this.endreStartlagToolStripMenuItem.Click += new System.EventHandler(this.endreStartlagToolStripMenuItem_Click);
            // 
            // endreStevneToolStripMenuItem
            // 
            this.endreStevneToolStripMenuItem.Name = "endreStevneToolStripMenuItem";
            this.endreStevneToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.endreStevneToolStripMenuItem.Text = "Endre Stevne";
            this.endreStevneToolStripMenuItem.Click += new System.EventHandler(this.EndreStevneToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(144, 6);
            // 
            // endreKlubbToolStripMenuItem
            // 
            this.endreKlubbToolStripMenuItem.Name = "endreKlubbToolStripMenuItem";
            this.endreKlubbToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.endreKlubbToolStripMenuItem.Text = "Endre Klubb";
            this.endreKlubbToolStripMenuItem.Click += new System.EventHandler(this.endreKlubbToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(144, 6);
            // 
            // slettToolStripMenuItem
            // 
            this.slettToolStripMenuItem.Name = "slettToolStripMenuItem";
            this.slettToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.slettToolStripMenuItem.Text = "Slett";
            this.slettToolStripMenuItem.Click += new System.EventHandler(this.slettToolStripMenuItem_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(920, 594);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Startlag";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnStartLagOppdater);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.btnStartLagGenerer);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.numStartLagInterval);
            this.groupBox2.Controls.Add(this.numStartLagAntLag);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Location = new System.Drawing.Point(11, 298);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(674, 116);
            this.groupBox2.TabIndex = 80;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Verktøy";
            // 
            // btnStartLagOppdater
            // 
            this.btnStartLagOppdater.Location = new System.Drawing.Point(558, 63);
            this.btnStartLagOppdater.Name = "btnStartLagOppdater";
            this.btnStartLagOppdater.Size = new System.Drawing.Size(75, 23);
            this.btnStartLagOppdater.TabIndex = 3;
            this.btnStartLagOppdater.Text = "Oppdater";
            this.btnStartLagOppdater.UseVisualStyleBackColor = true;
            this.btnStartLagOppdater.Click += new System.EventHandler(this.btnStartLagOppdater_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(265, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(179, 13);
            this.label3.TabIndex = 84;
            this.label3.Text = "Oppdater tid og nr på valgte startlag:";
            // 
            // btnStartLagGenerer
            // 
            this.btnStartLagGenerer.Location = new System.Drawing.Point(558, 23);
            this.btnStartLagGenerer.Name = "btnStartLagGenerer";
            this.btnStartLagGenerer.Size = new System.Drawing.Size(75, 23);
            this.btnStartLagGenerer.TabIndex = 2;
            this.btnStartLagGenerer.Text = "Legg til";
            this.btnStartLagGenerer.UseVisualStyleBackColor = true;
            this.btnStartLagGenerer.Click += new System.EventHandler(this.btnStartLagGenerer_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(496, 28);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(23, 13);
            this.label20.TabIndex = 83;
            this.label20.Text = "min";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(265, 28);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(48, 13);
            this.label18.TabIndex = 79;
            this.label18.Text = "Generer:";
            // 
            // numStartLagInterval
            // 
            this.numStartLagInterval.Location = new System.Drawing.Point(443, 26);
            this.numStartLagInterval.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numStartLagInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStartLagInterval.Name = "numStartLagInterval";
            this.numStartLagInterval.Size = new System.Drawing.Size(47, 20);
            this.numStartLagInterval.TabIndex = 1;
            this.numStartLagInterval.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // numStartLagAntLag
            // 
            this.numStartLagAntLag.Location = new System.Drawing.Point(329, 26);
            this.numStartLagAntLag.Name = "numStartLagAntLag";
            this.numStartLagAntLag.Size = new System.Drawing.Size(41, 20);
            this.numStartLagAntLag.TabIndex = 0;
            this.numStartLagAntLag.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(376, 28);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(61, 13);
            this.label19.TabIndex = 81;
            this.label19.Text = "lag, interval";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.numStartLagNr);
            this.groupBox1.Controls.Add(this.listViewStartLag);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.btnStartLagLagre);
            this.groupBox1.Controls.Add(this.btnStartLagNy);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.btnStartLagSlett);
            this.groupBox1.Controls.Add(this.txtStartLagLeder);
            this.groupBox1.Controls.Add(this.dtpStartLagDato);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cmboStartLagGruppe);
            this.groupBox1.Controls.Add(this.dtpStartLagTid);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Location = new System.Drawing.Point(11, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(674, 283);
            this.groupBox1.TabIndex = 79;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Startlag";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(234, 101);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(21, 13);
            this.label11.TabIndex = 81;
            this.label11.Text = "Nr:";
            // 
            // numStartLagNr
            // 
            this.numStartLagNr.Location = new System.Drawing.Point(336, 99);
            this.numStartLagNr.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numStartLagNr.Name = "numStartLagNr";
            this.numStartLagNr.Size = new System.Drawing.Size(83, 20);
            this.numStartLagNr.TabIndex = 3;
            this.numStartLagNr.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // listViewStartLag
            // 
            this.listViewStartLag.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.listViewStartLag.FullRowSelect = true;
            this.listViewStartLag.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewStartLag.HideSelection = false;
            this.listViewStartLag.Location = new System.Drawing.Point(15, 40);
            this.listViewStartLag.Name = "listViewStartLag";
            this.listViewStartLag.Size = new System.Drawing.Size(188, 213);
            this.listViewStartLag.TabIndex = 0;
            this.listViewStartLag.UseCompatibleStateImageBehavior = false;
            this.listViewStartLag.View = System.Windows.Forms.View.Details;
            this.listViewStartLag.SelectedIndexChanged += new System.EventHandler(this.listViewStartLag_SelectedIndexChanged);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Navn";
            this.columnHeader3.Width = 183;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 24);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(46, 13);
            this.label13.TabIndex = 78;
            this.label13.Text = "Startlag:";
            // 
            // btnStartLagLagre
            // 
            this.btnStartLagLagre.Location = new System.Drawing.Point(558, 230);
            this.btnStartLagLagre.Name = "btnStartLagLagre";
            this.btnStartLagLagre.Size = new System.Drawing.Size(75, 23);
            this.btnStartLagLagre.TabIndex = 6;
            this.btnStartLagLagre.Text = "Lagre";
            this.btnStartLagLagre.UseVisualStyleBackColor = true;
            this.btnStartLagLagre.Click += new System.EventHandler(this.btnStartLagLagre_Click);
            // 
            // btnStartLagNy
            // 
            this.btnStartLagNy.Location = new System.Drawing.Point(477, 230);
            this.btnStartLagNy.Name = "btnStartLagNy";
            this.btnStartLagNy.Size = new System.Drawing.Size(75, 23);
            this.btnStartLagNy.TabIndex = 7;
            this.btnStartLagNy.Text = "Legg til";
            this.btnStartLagNy.UseVisualStyleBackColor = true;
            this.btnStartLagNy.Click += new System.EventHandler(this.btnStartLagNy_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(234, 155);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(85, 13);
            this.label8.TabIndex = 76;
            this.label8.Text = "Standplassleder:";
            // 
            // btnStartLagSlett
            // 
            this.btnStartLagSlett.Location = new System.Drawing.Point(336, 230);
            this.btnStartLagSlett.Name = "btnStartLagSlett";
            this.btnStartLagSlett.Size = new System.Drawing.Size(75, 23);
            this.btnStartLagSlett.TabIndex = 8;
            this.btnStartLagSlett.TabStop = false;
            this.btnStartLagSlett.Text = "Slett";
            this.btnStartLagSlett.UseVisualStyleBackColor = true;
            this.btnStartLagSlett.Click += new System.EventHandler(this.btnStartLagSlett_Click);
            // 
            // txtStartLagLeder
            // 
            this.txtStartLagLeder.Location = new System.Drawing.Point(336, 152);
            this.txtStartLagLeder.Name = "txtStartLagLeder";
            this.txtStartLagLeder.Size = new System.Drawing.Size(188, 20);
            this.txtStartLagLeder.TabIndex = 5;
            // 
            // dtpStartLagDato
            // 
            this.dtpStartLagDato.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStartLagDato.Location = new System.Drawing.Point(336, 47);
            this.dtpStartLagDato.Name = "dtpStartLagDato";
            this.dtpStartLagDato.Size = new System.Drawing.Size(83, 20);
            this.dtpStartLagDato.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(234, 128);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(92, 13);
            this.label7.TabIndex = 74;
            this.label7.Text = "Hovedgruppering:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(234, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 13);
            this.label5.TabIndex = 70;
            this.label5.Text = "Dato:";
            // 
            // cmboStartLagGruppe
            // 
            this.cmboStartLagGruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboStartLagGruppe.FormattingEnabled = true;
            this.cmboStartLagGruppe.Location = new System.Drawing.Point(336, 125);
            this.cmboStartLagGruppe.Name = "cmboStartLagGruppe";
            this.cmboStartLagGruppe.Size = new System.Drawing.Size(188, 21);
            this.cmboStartLagGruppe.TabIndex = 4;
            // 
            // dtpStartLagTid
            // 
            this.dtpStartLagTid.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpStartLagTid.Location = new System.Drawing.Point(336, 73);
            this.dtpStartLagTid.Name = "dtpStartLagTid";
            this.dtpStartLagTid.ShowUpDown = true;
            this.dtpStartLagTid.Size = new System.Drawing.Size(83, 20);
            this.dtpStartLagTid.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(234, 77);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 13);
            this.label6.TabIndex = 72;
            this.label6.Text = "Tid:";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label26);
            this.tabPage3.Controls.Add(this.btnLagDeltakereSlett);
            this.tabPage3.Controls.Add(this.btnLagDeltakereNy);
            this.tabPage3.Controls.Add(this.listViewLagDelt);
            this.tabPage3.Controls.Add(this.groupBox3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(920, 594);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Lag";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(23, 306);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(72, 13);
            this.label26.TabIndex = 100;
            this.label26.Text = "Lagdeltakere:";
            // 
            // btnLagDeltakereSlett
            // 
            this.btnLagDeltakereSlett.Location = new System.Drawing.Point(286, 417);
            this.btnLagDeltakereSlett.Name = "btnLagDeltakereSlett";
            this.btnLagDeltakereSlett.Size = new System.Drawing.Size(75, 23);
            this.btnLagDeltakereSlett.TabIndex = 4;
            this.btnLagDeltakereSlett.TabStop = false;
            this.btnLagDeltakereSlett.Text = "Slett";
            this.btnLagDeltakereSlett.UseVisualStyleBackColor = true;
            this.btnLagDeltakereSlett.Click += new System.EventHandler(this.btnLagDeltakereSlett_Click);
            // 
            // btnLagDeltakereNy
            // 
            this.btnLagDeltakereNy.Location = new System.Drawing.Point(448, 417);
            this.btnLagDeltakereNy.Name = "btnLagDeltakereNy";
            this.btnLagDeltakereNy.Size = new System.Drawing.Size(75, 23);
            this.btnLagDeltakereNy.TabIndex = 3;
            this.btnLagDeltakereNy.Text = "Legg til";
            this.btnLagDeltakereNy.UseVisualStyleBackColor = true;
            this.btnLagDeltakereNy.Click += new System.EventHandler(this.btnLagDeltakereNy_Click);
            // 
            // listViewLagDelt
            // 
            this.listViewLagDelt.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader21,
            this.columnHeader13,
            this.columnHeader14,
            this.columnHeader15,
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18,
            this.columnHeader24,
            this.columnHeader19,
            this.columnHeader20});
            this.listViewLagDelt.FullRowSelect = true;
            this.listViewLagDelt.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewLagDelt.HideSelection = false;
            this.listViewLagDelt.Location = new System.Drawing.Point(26, 322);
            this.listViewLagDelt.MultiSelect = false;
            this.listViewLagDelt.Name = "listViewLagDelt";
            this.listViewLagDelt.Size = new System.Drawing.Size(642, 85);
            this.listViewLagDelt.TabIndex = 2;
            this.listViewLagDelt.UseCompatibleStateImageBehavior = false;
            this.listViewLagDelt.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "StLag";
            this.columnHeader21.Width = 47;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "Sknr";
            this.columnHeader13.Width = 47;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "Deltaker";
            this.columnHeader14.Width = 180;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "Klubb";
            this.columnHeader15.Width = 55;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "Øvelse";
            this.columnHeader16.Width = 130;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "Å";
            this.columnHeader17.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader17.Width = 35;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "K/N";
            this.columnHeader18.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader18.Width = 35;
            // 
            // columnHeader24
            // 
            this.columnHeader24.Text = "D";
            this.columnHeader24.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader24.Width = 35;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "Godkj";
            this.columnHeader19.Width = 40;
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "Bet";
            this.columnHeader20.Width = 30;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkMixLag);
            this.groupBox3.Controls.Add(this.radNm);
            this.groupBox3.Controls.Add(this.radDm);
            this.groupBox3.Controls.Add(this.radKm);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.cmboLagKlasse);
            this.groupBox3.Controls.Add(this.listViewLag);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.cmboLagOvelse);
            this.groupBox3.Controls.Add(this.btnLagLagre);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.btnLagNy);
            this.groupBox3.Controls.Add(this.txtLagNavn);
            this.groupBox3.Controls.Add(this.btnLagSlett);
            this.groupBox3.Location = new System.Drawing.Point(11, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(672, 462);
            this.groupBox3.TabIndex = 97;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Lagskyting";
            // 
            // chkMixLag
            // 
            this.chkMixLag.AutoSize = true;
            this.chkMixLag.Enabled = false;
            this.chkMixLag.Location = new System.Drawing.Point(424, 122);
            this.chkMixLag.Name = "chkMixLag";
            this.chkMixLag.Size = new System.Drawing.Size(59, 17);
            this.chkMixLag.TabIndex = 6;
            this.chkMixLag.Text = "Mix-lag";
            this.chkMixLag.UseVisualStyleBackColor = false;
            // 
            // radNm
            // 
            this.radNm.AutoSize = true;
            this.radNm.Location = new System.Drawing.Point(376, 122);
            this.radNm.Name = "radNm";
            this.radNm.Size = new System.Drawing.Size(42, 17);
            this.radNm.TabIndex = 5;
            this.radNm.Text = "NM";
            this.radNm.UseVisualStyleBackColor = true;
            // 
            // radDm
            // 
            this.radDm.AutoSize = true;
            this.radDm.Location = new System.Drawing.Point(328, 122);
            this.radDm.Name = "radDm";
            this.radDm.Size = new System.Drawing.Size(42, 17);
            this.radDm.TabIndex = 4;
            this.radDm.Text = "DM";
            this.radDm.UseVisualStyleBackColor = true;
            // 
            // radKm
            // 
            this.radKm.AutoSize = true;
            this.radKm.Checked = true;
            this.radKm.Location = new System.Drawing.Point(281, 122);
            this.radKm.Name = "radKm";
            this.radKm.Size = new System.Drawing.Size(41, 17);
            this.radKm.TabIndex = 3;
            this.radKm.TabStop = true;
            this.radKm.Text = "KM";
            this.radKm.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(220, 98);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(41, 13);
            this.label23.TabIndex = 98;
            this.label23.Text = "Klasse:";
            // 
            // cmboLagKlasse
            // 
            this.cmboLagKlasse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboLagKlasse.FormattingEnabled = true;
            this.cmboLagKlasse.Location = new System.Drawing.Point(281, 95);
            this.cmboLagKlasse.Name = "cmboLagKlasse";
            this.cmboLagKlasse.Size = new System.Drawing.Size(202, 21);
            this.cmboLagKlasse.TabIndex = 2;
            // 
            // listViewLag
            // 
            this.listViewLag.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7});
            this.listViewLag.FullRowSelect = true;
            this.listViewLag.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewLag.HideSelection = false;
            this.listViewLag.Location = new System.Drawing.Point(15, 42);
            this.listViewLag.MultiSelect = false;
            this.listViewLag.Name = "listViewLag";
            this.listViewLag.Size = new System.Drawing.Size(188, 221);
            this.listViewLag.TabIndex = 0;
            this.listViewLag.UseCompatibleStateImageBehavior = false;
            this.listViewLag.View = System.Windows.Forms.View.Details;
            this.listViewLag.SelectedIndexChanged += new System.EventHandler(this.listViewLag_SelectedIndexChanged);
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Navn";
            this.columnHeader7.Width = 183;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(220, 71);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(43, 13);
            this.label16.TabIndex = 96;
            this.label16.Text = "Øvelse:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 26);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(28, 13);
            this.label14.TabIndex = 85;
            this.label14.Text = "Lag:";
            // 
            // cmboLagOvelse
            // 
            this.cmboLagOvelse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboLagOvelse.FormattingEnabled = true;
            this.cmboLagOvelse.Location = new System.Drawing.Point(281, 68);
            this.cmboLagOvelse.Name = "cmboLagOvelse";
            this.cmboLagOvelse.Size = new System.Drawing.Size(202, 21);
            this.cmboLagOvelse.TabIndex = 1;
            // 
            // btnLagLagre
            // 
            this.btnLagLagre.Location = new System.Drawing.Point(518, 240);
            this.btnLagLagre.Name = "btnLagLagre";
            this.btnLagLagre.Size = new System.Drawing.Size(75, 23);
            this.btnLagLagre.TabIndex = 7;
            this.btnLagLagre.Text = "Lagre";
            this.btnLagLagre.UseVisualStyleBackColor = true;
            this.btnLagLagre.Click += new System.EventHandler(this.btnLagLagre_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(220, 45);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(55, 13);
            this.label15.TabIndex = 90;
            this.label15.Text = "Lag navn:";
            // 
            // btnLagNy
            // 
            this.btnLagNy.Location = new System.Drawing.Point(437, 240);
            this.btnLagNy.Name = "btnLagNy";
            this.btnLagNy.Size = new System.Drawing.Size(75, 23);
            this.btnLagNy.TabIndex = 8;
            this.btnLagNy.Text = "Legg til";
            this.btnLagNy.UseVisualStyleBackColor = true;
            this.btnLagNy.Click += new System.EventHandler(this.btnLagNy_Click);
            // 
            // txtLagNavn
            // 
            this.txtLagNavn.Location = new System.Drawing.Point(281, 42);
            this.txtLagNavn.Name = "txtLagNavn";
            this.txtLagNavn.Size = new System.Drawing.Size(202, 20);
            this.txtLagNavn.TabIndex = 0;
            // 
            // btnLagSlett
            // 
            this.btnLagSlett.Location = new System.Drawing.Point(275, 240);
            this.btnLagSlett.Name = "btnLagSlett";
            this.btnLagSlett.Size = new System.Drawing.Size(75, 23);
            this.btnLagSlett.TabIndex = 9;
            this.btnLagSlett.TabStop = false;
            this.btnLagSlett.Text = "Slett";
            this.btnLagSlett.UseVisualStyleBackColor = true;
            this.btnLagSlett.Click += new System.EventHandler(this.btnLagSlett_Click);
            // 
            // SfpPamelding
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScrollMinSize = new System.Drawing.Size(741, 620);
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(945, 616);
            this.Controls.Add(this.tabControl);
            this.DoubleBuffered = true;
            this.Name = "SfpPamelding";
            this.TabText = "Påmelding";
            this.Text = " Påmelding";
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.cmsPamelding.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStartLagInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartLagAntLag)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStartLagNr)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ListView listViewStartLag;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtStartLagLeder;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmboStartLagGruppe;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker dtpStartLagTid;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtpStartLagDato;
        private System.Windows.Forms.Button btnStartLagSlett;
        private System.Windows.Forms.Button btnStartLagNy;
        private System.Windows.Forms.Button btnStartLagLagre;
        private System.Windows.Forms.CheckBox chkPamVisAlle;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmboPamOvelse;
        private System.Windows.Forms.CheckBox chkGodkjVapen;
        private System.Windows.Forms.CheckBox chkBetStart;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmboPamMestKlasse1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmboPamKlasse;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmboPamStartLag;
        private System.Windows.Forms.ComboBox cmboPamKlubb;
        private System.Windows.Forms.ListView listViewPamDeltakere;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ListView listViewPam;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmboPamLag1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtLagNavn;
        private System.Windows.Forms.Button btnLagSlett;
        private System.Windows.Forms.Button btnLagNy;
        private System.Windows.Forms.Button btnLagLagre;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ListView listViewLag;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cmboLagOvelse;
        private System.Windows.Forms.Button btnPamSlett;
        private System.Windows.Forms.Button btnPamNy;
        private System.Windows.Forms.Button btnPamLagre;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cmboPamStandPlass;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown numStartLagAntLag;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button btnStartLagGenerer;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown numStartLagInterval;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chkPamLag1;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numStartLagNr;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ListView listViewLagDelt;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        private System.Windows.Forms.ColumnHeader columnHeader21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtSkiveTil;
        private System.Windows.Forms.TextBox txtSkiveFra;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cmboLagKlasse;
        private System.Windows.Forms.CheckBox chkDm;
        private System.Windows.Forms.CheckBox chkKm;
        private System.Windows.Forms.RadioButton radNm;
        private System.Windows.Forms.RadioButton radDm;
        private System.Windows.Forms.RadioButton radKm;
        private System.Windows.Forms.CheckBox chkPamLag2;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmboPamLag2;
        private SFP.controls.ScalableSplitContainer splitContainer1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cmboPamMestKlasse2;
        private System.Windows.Forms.ColumnHeader columnHeader22;
        private System.Windows.Forms.Button btnPamClear;
        private System.Windows.Forms.ColumnHeader columnHeader23;
        private System.Windows.Forms.ContextMenuStrip cmsPamelding;
        private System.Windows.Forms.ToolStripMenuItem slettToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem endreKlubbToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader24;
        private System.Windows.Forms.ToolStripMenuItem endreStartlagToolStripMenuItem;
        private System.Windows.Forms.TextBox txtPamSearchDelt;
        private System.Windows.Forms.Button btnStartLagOppdater;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnLagDeltakereSlett;
        private System.Windows.Forms.Button btnLagDeltakereNy;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button btnPamML;
        private System.Windows.Forms.ToolStripMenuItem endreSkivenrToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem endreStevneToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.CheckBox chkMixLag;
    }
}
