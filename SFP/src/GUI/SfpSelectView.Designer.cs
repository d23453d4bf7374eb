namespace SFP.GUI
{
    partial class SfpSelectView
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

        private void InitializeComponent()
        {
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.radioResOmskyting = new System.Windows.Forms.RadioButton();
            this.chkResVisArrangement = new System.Windows.Forms.CheckBox();
            this.btnResultatVelgAlle = new System.Windows.Forms.Button();
            this.chkResNmLag = new System.Windows.Forms.CheckBox();
            this.chkResNm = new System.Windows.Forms.CheckBox();
            this.chkResDmLag = new System.Windows.Forms.CheckBox();
            this.chkResDm = new System.Windows.Forms.CheckBox();
            this.radioResKlubboversikt = new System.Windows.Forms.RadioButton();
            this.radioResResultat = new System.Windows.Forms.RadioButton();
            this.chkResApent = new System.Windows.Forms.CheckBox();
            this.chkResKmLag = new System.Windows.Forms.CheckBox();
            this.chkResKm = new System.Windows.Forms.CheckBox();
            this.btnResultatVis = new System.Windows.Forms.Button();
            this.chkResExclTarget = new System.Windows.Forms.CheckBox();
            this.cmbResOvelse = new System.Windows.Forms.ComboBox();
            this.cmbResDeltaker = new System.Windows.Forms.ComboBox();
            this.btnStartLagVis = new System.Windows.Forms.Button();
            this.cmbStartLag = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numStartLagKortStartLag = new System.Windows.Forms.NumericUpDown();
            this.chkStartLagKortCmn = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.radioStartLagKort = new System.Windows.Forms.RadioButton();
            this.radioStartLag = new System.Windows.Forms.RadioButton();
            this.chkStartLagByName = new System.Windows.Forms.CheckBox();
            this.numStartLagKortSerier = new System.Windows.Forms.NumericUpDown();
            this.chkIkkeUtfPam = new System.Windows.Forms.CheckBox();
            this.chkStartLagAll = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radGenEnavnFnavn = new System.Windows.Forms.RadioButton();
            this.radGenFnavnEnavn = new System.Windows.Forms.RadioButton();
            this.chkGenInclStevneHead = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnPremieRapport = new System.Windows.Forms.Button();
            this.cmboStevneYear = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnSlettKlasseforing = new System.Windows.Forms.Button();
            this.btnKlasseforing = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnIndResVis = new System.Windows.Forms.Button();
            this.groupBox11.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStartLagKortStartLag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartLagKortSerier)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.radioResOmskyting);
            this.groupBox11.Controls.Add(this.chkResVisArrangement);
            this.groupBox11.Controls.Add(this.btnResultatVelgAlle);
            this.groupBox11.Controls.Add(this.chkResNmLag);
            this.groupBox11.Controls.Add(this.chkResNm);
            this.groupBox11.Controls.Add(this.chkResDmLag);
            this.groupBox11.Controls.Add(this.chkResDm);
            this.groupBox11.Controls.Add(this.radioResKlubboversikt);
            this.groupBox11.Controls.Add(this.radioResResultat);
            this.groupBox11.Controls.Add(this.chkResApent);
            this.groupBox11.Controls.Add(this.chkResKmLag);
            this.groupBox11.Controls.Add(this.chkResKm);
            this.groupBox11.Controls.Add(this.btnResultatVis);
            this.groupBox11.Location = new System.Drawing.Point(12, 90);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(645, 139);
            this.groupBox11.TabIndex = 1;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Stevneinformasjon";
            // 
            // radioResOmskyting
            // 
            this.radioResOmskyting.AutoSize = true;
            this.radioResOmskyting.Location = new System.Drawing.Point(29, 82);
            this.radioResOmskyting.Name = "radioResOmskyting";
            this.radioResOmskyting.Size = new System.Drawing.Size(144, 17);
            this.radioResOmskyting.TabIndex = 1;
            this.radioResOmskyting.Text = "Omskyting (aktivt stevne)";
            this.radioResOmskyting.UseVisualStyleBackColor = true;
            // 
            // chkResVisArrangement
            // 
            this.chkResVisArrangement.AutoSize = true;
            this.chkResVisArrangement.Location = new System.Drawing.Point(451, 61);
            this.chkResVisArrangement.Name = "chkResVisArrangement";
            this.chkResVisArrangement.Size = new System.Drawing.Size(144, 17);
            this.chkResVisArrangement.TabIndex = 11;
            this.chkResVisArrangement.Text = "Samlet for arrangementet";
            this.chkResVisArrangement.UseVisualStyleBackColor = true;
            // 
            // btnResultatVelgAlle
            // 
            this.btnResultatVelgAlle.Location = new System.Drawing.Point(451, 22);
            this.btnResultatVelgAlle.Name = "btnResultatVelgAlle";
            this.btnResultatVelgAlle.Size = new System.Drawing.Size(75, 23);
            this.btnResultatVelgAlle.TabIndex = 10;
            this.btnResultatVelgAlle.TabStop = false;
            this.btnResultatVelgAlle.Text = "Velg alle";
            this.btnResultatVelgAlle.UseVisualStyleBackColor = true;
            this.btnResultatVelgAlle.Click += new System.EventHandler(this.btnResultatVelgAlle_Click);
            // 
            // chkResNmLag
            // 
            this.chkResNmLag.AutoSize = true;
            this.chkResNmLag.Location = new System.Drawing.Point(336, 61);
            this.chkResNmLag.Name = "chkResNmLag";
            this.chkResNmLag.Size = new System.Drawing.Size(64, 17);
            this.chkResNmLag.TabIndex = 9;
            this.chkResNmLag.Text = "NM-Lag";
            this.chkResNmLag.UseVisualStyleBackColor = true;
            // 
            // chkResNm
            // 
            this.chkResNm.AutoSize = true;
            this.chkResNm.Location = new System.Drawing.Point(256, 61);
            this.chkResNm.Name = "chkResNm";
            this.chkResNm.Size = new System.Drawing.Size(43, 17);
            this.chkResNm.TabIndex = 6;
            this.chkResNm.Text = "NM";
            this.chkResNm.UseVisualStyleBackColor = true;
            // 
            // chkResDmLag
            // 
            this.chkResDmLag.AutoSize = true;
            this.chkResDmLag.Location = new System.Drawing.Point(336, 43);
            this.chkResDmLag.Name = "chkResDmLag";
            this.chkResDmLag.Size = new System.Drawing.Size(64, 17);
            this.chkResDmLag.TabIndex = 8;
            this.chkResDmLag.Text = "DM-Lag";
            this.chkResDmLag.UseVisualStyleBackColor = true;
            // 
            // chkResDm
            // 
            this.chkResDm.AutoSize = true;
            this.chkResDm.Location = new System.Drawing.Point(256, 43);
            this.chkResDm.Name = "chkResDm";
            this.chkResDm.Size = new System.Drawing.Size(43, 17);
            this.chkResDm.TabIndex = 5;
            this.chkResDm.Text = "DM";
            this.chkResDm.UseVisualStyleBackColor = true;
            // 
            // radioResKlubboversikt
            // 
            this.radioResKlubboversikt.AutoSize = true;
            this.radioResKlubboversikt.Location = new System.Drawing.Point(29, 105);
            this.radioResKlubboversikt.Name = "radioResKlubboversikt";
            this.radioResKlubboversikt.Size = new System.Drawing.Size(172, 17);
            this.radioResKlubboversikt.TabIndex = 2;
            this.radioResKlubboversikt.Text = "Distribusjonsliste (aktivt stevne)";
            this.radioResKlubboversikt.UseVisualStyleBackColor = true;
            // 
            // radioResResultat
            // 
            this.radioResResultat.AutoSize = true;
            this.radioResResultat.Checked = true;
            this.radioResResultat.Location = new System.Drawing.Point(29, 26);
            this.radioResResultat.Name = "radioResResultat";
            this.radioResResultat.Size = new System.Drawing.Size(73, 17);
            this.radioResResultat.TabIndex = 0;
            this.radioResResultat.TabStop = true;
            this.radioResResultat.Text = "Resultater";
            this.radioResResultat.UseVisualStyleBackColor = true;
            // 
            // chkResApent
            // 
            this.chkResApent.AutoSize = true;
            this.chkResApent.Checked = true;
            this.chkResApent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkResApent.Location = new System.Drawing.Point(189, 26);
            this.chkResApent.Name = "chkResApent";
            this.chkResApent.Size = new System.Drawing.Size(51, 17);
            this.chkResApent.TabIndex = 3;
            this.chkResApent.Text = "Åpen";
            this.chkResApent.UseVisualStyleBackColor = true;
            // 
            // chkResKmLag
            // 
            this.chkResKmLag.AutoSize = true;
            this.chkResKmLag.Location = new System.Drawing.Point(336, 26);
            this.chkResKmLag.Name = "chkResKmLag";
            this.chkResKmLag.Size = new System.Drawing.Size(63, 17);
            this.chkResKmLag.TabIndex = 7;
            this.chkResKmLag.Text = "KM-Lag";
            this.chkResKmLag.UseVisualStyleBackColor = true;
            // 
            // chkResKm
            // 
            this.chkResKm.AutoSize = true;
            this.chkResKm.Location = new System.Drawing.Point(256, 26);
            this.chkResKm.Name = "chkResKm";
            this.chkResKm.Size = new System.Drawing.Size(42, 17);
            this.chkResKm.TabIndex = 4;
            this.chkResKm.Text = "KM";
            this.chkResKm.UseVisualStyleBackColor = true;
            // 
            // btnResultatVis
            // 
            this.btnResultatVis.Location = new System.Drawing.Point(546, 22);
            this.btnResultatVis.Name = "btnResultatVis";
            this.btnResultatVis.Size = new System.Drawing.Size(75, 23);
            this.btnResultatVis.TabIndex = 12;
            this.btnResultatVis.TabStop = false;
            this.btnResultatVis.Text = "Vis";
            this.btnResultatVis.UseVisualStyleBackColor = true;
            this.btnResultatVis.Click += new System.EventHandler(this.btnResultatVis_Click);
            // 
            // chkResExclTarget
            // 
            this.chkResExclTarget.AutoSize = true;
            this.chkResExclTarget.Location = new System.Drawing.Point(29, 57);
            this.chkResExclTarget.Name = "chkResExclTarget";
            this.chkResExclTarget.Size = new System.Drawing.Size(126, 17);
            this.chkResExclTarget.TabIndex = 2;
            this.chkResExclTarget.Text = "Ekskluder skivebilder";
            this.chkResExclTarget.UseVisualStyleBackColor = true;
            // 
            // cmbResOvelse
            // 
            this.cmbResOvelse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResOvelse.FormattingEnabled = true;
            this.cmbResOvelse.Location = new System.Drawing.Point(223, 26);
            this.cmbResOvelse.Name = "cmbResOvelse";
            this.cmbResOvelse.Size = new System.Drawing.Size(188, 21);
            this.cmbResOvelse.TabIndex = 1;
            // 
            // cmbResDeltaker
            // 
            this.cmbResDeltaker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResDeltaker.FormattingEnabled = true;
            this.cmbResDeltaker.Location = new System.Drawing.Point(29, 26);
            this.cmbResDeltaker.Name = "cmbResDeltaker";
            this.cmbResDeltaker.Size = new System.Drawing.Size(188, 21);
            this.cmbResDeltaker.TabIndex = 0;
            this.cmbResDeltaker.SelectedIndexChanged += new System.EventHandler(this.cmbResDeltaker_SelectedIndexChanged);
            // 
            // btnStartLagVis
            // 
            this.btnStartLagVis.Location = new System.Drawing.Point(546, 22);
            this.btnStartLagVis.Name = "btnStartLagVis";
            this.btnStartLagVis.Size = new System.Drawing.Size(75, 23);
            this.btnStartLagVis.TabIndex = 9;
            this.btnStartLagVis.TabStop = false;
            this.btnStartLagVis.Text = "Vis";
            this.btnStartLagVis.UseVisualStyleBackColor = true;
            this.btnStartLagVis.Click += new System.EventHandler(this.btnStartLagVis_Click);
            // 
            // cmbStartLag
            // 
            this.cmbStartLag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStartLag.FormattingEnabled = true;
            this.cmbStartLag.Location = new System.Drawing.Point(29, 24);
            this.cmbStartLag.Name = "cmbStartLag";
            this.cmbStartLag.Size = new System.Drawing.Size(188, 21);
            this.cmbStartLag.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numStartLagKortStartLag);
            this.groupBox1.Controls.Add(this.chkStartLagKortCmn);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.radioStartLagKort);
            this.groupBox1.Controls.Add(this.radioStartLag);
            this.groupBox1.Controls.Add(this.chkStartLagByName);
            this.groupBox1.Controls.Add(this.numStartLagKortSerier);
            this.groupBox1.Controls.Add(this.chkIkkeUtfPam);
            this.groupBox1.Controls.Add(this.chkStartLagAll);
            this.groupBox1.Controls.Add(this.btnStartLagVis);
            this.groupBox1.Controls.Add(this.cmbStartLag);
            this.groupBox1.Location = new System.Drawing.Point(12, 235);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(645, 174);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Startlag og resultatkort";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(316, 142);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 88;
            this.label1.Text = "ant startlag";
            // 
            // numStartLagKortStartLag
            // 
            this.numStartLagKortStartLag.Enabled = false;
            this.numStartLagKortStartLag.Location = new System.Drawing.Point(266, 140);
            this.numStartLagKortStartLag.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numStartLagKortStartLag.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numStartLagKortStartLag.Name = "numStartLagKortStartLag";
            this.numStartLagKortStartLag.Size = new System.Drawing.Size(48, 20);
            this.numStartLagKortStartLag.TabIndex = 8;
            this.numStartLagKortStartLag.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chkStartLagKortCmn
            // 
            this.chkStartLagKortCmn.AutoSize = true;
            this.chkStartLagKortCmn.Location = new System.Drawing.Point(266, 95);
            this.chkStartLagKortCmn.Name = "chkStartLagKortCmn";
            this.chkStartLagKortCmn.Size = new System.Drawing.Size(112, 17);
            this.chkStartLagKortCmn.TabIndex = 6;
            this.chkStartLagKortCmn.Text = "Samlet registrering";
            this.chkStartLagKortCmn.UseVisualStyleBackColor = true;
            this.chkStartLagKortCmn.CheckedChanged += new System.EventHandler(this.chkStartLagKortCmn_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(316, 119);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 86;
            this.label2.Text = "serier";
            // 
            // radioStartLagKort
            // 
            this.radioStartLagKort.AutoSize = true;
            this.radioStartLagKort.Location = new System.Drawing.Point(266, 61);
            this.radioStartLagKort.Name = "radioStartLagKort";
            this.radioStartLagKort.Size = new System.Drawing.Size(82, 17);
            this.radioStartLagKort.TabIndex = 2;
            this.radioStartLagKort.Text = "Resultatkort";
            this.radioStartLagKort.UseVisualStyleBackColor = true;
            // 
            // radioStartLag
            // 
            this.radioStartLag.AutoSize = true;
            this.radioStartLag.Checked = true;
            this.radioStartLag.Location = new System.Drawing.Point(29, 61);
            this.radioStartLag.Name = "radioStartLag";
            this.radioStartLag.Size = new System.Drawing.Size(61, 17);
            this.radioStartLag.TabIndex = 1;
            this.radioStartLag.TabStop = true;
            this.radioStartLag.Text = "Startlag";
            this.radioStartLag.UseVisualStyleBackColor = true;
            // 
            // chkStartLagByName
            // 
            this.chkStartLagByName.AutoSize = true;
            this.chkStartLagByName.Location = new System.Drawing.Point(29, 118);
            this.chkStartLagByName.Name = "chkStartLagByName";
            this.chkStartLagByName.Size = new System.Drawing.Size(96, 17);
            this.chkStartLagByName.TabIndex = 4;
            this.chkStartLagByName.Text = "Sorter på navn";
            this.chkStartLagByName.UseVisualStyleBackColor = true;
            // 
            // numStartLagKortSerier
            // 
            this.numStartLagKortSerier.Enabled = false;
            this.numStartLagKortSerier.Location = new System.Drawing.Point(266, 117);
            this.numStartLagKortSerier.Maximum = new decimal(new int[] { 16, 0, 0, 0 });
            this.numStartLagKortSerier.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
            this.numStartLagKortSerier.Name = "numStartLagKortSerier";
            this.numStartLagKortSerier.Size = new System.Drawing.Size(48, 20);
            this.numStartLagKortSerier.TabIndex = 7;
            this.numStartLagKortSerier.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // chkIkkeUtfPam
            // 
            this.chkIkkeUtfPam.AutoSize = true;
            this.chkIkkeUtfPam.Location = new System.Drawing.Point(29, 141);
            this.chkIkkeUtfPam.Name = "chkIkkeUtfPam";
            this.chkIkkeUtfPam.Size = new System.Drawing.Size(157, 17);
            this.chkIkkeUtfPam.TabIndex = 5;
            this.chkIkkeUtfPam.Text = "Vis ikke-publiserte resultater";
            this.chkIkkeUtfPam.UseVisualStyleBackColor = true;
            // 
            // chkStartLagAll
            // 
            this.chkStartLagAll.AutoSize = true;
            this.chkStartLagAll.Checked = true;
            this.chkStartLagAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStartLagAll.Location = new System.Drawing.Point(29, 95);
            this.chkStartLagAll.Name = "chkStartLagAll";
            this.chkStartLagAll.Size = new System.Drawing.Size(59, 17);
            this.chkStartLagAll.TabIndex = 3;
            this.chkStartLagAll.Text = "Vis alle";
            this.chkStartLagAll.UseVisualStyleBackColor = true;
            this.chkStartLagAll.CheckedChanged += new System.EventHandler(this.chkStartLagAll_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radGenEnavnFnavn);
            this.groupBox2.Controls.Add(this.radGenFnavnEnavn);
            this.groupBox2.Controls.Add(this.chkGenInclStevneHead);
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(645, 72);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Generelt";
            // 
            // radGenEnavnFnavn
            // 
            this.radGenEnavnFnavn.AutoSize = true;
            this.radGenEnavnFnavn.Location = new System.Drawing.Point(256, 41);
            this.radGenEnavnFnavn.Name = "radGenEnavnFnavn";
            this.radGenEnavnFnavn.Size = new System.Drawing.Size(116, 17);
            this.radGenEnavnFnavn.TabIndex = 2;
            this.radGenEnavnFnavn.Text = "Etternavn, Fornavn";
            this.radGenEnavnFnavn.UseVisualStyleBackColor = true;
            // 
            // radGenFnavnEnavn
            // 
            this.radGenFnavnEnavn.AutoSize = true;
            this.radGenFnavnEnavn.Checked = true;
            this.radGenFnavnEnavn.Location = new System.Drawing.Point(256, 18);
            this.radGenFnavnEnavn.Name = "radGenFnavnEnavn";
            this.radGenFnavnEnavn.Size = new System.Drawing.Size(113, 17);
            this.radGenFnavnEnavn.TabIndex = 1;
            this.radGenFnavnEnavn.TabStop = true;
            this.radGenFnavnEnavn.Text = "Fornavn Etternavn";
            this.radGenFnavnEnavn.UseVisualStyleBackColor = true;
            // 
            // chkGenInclStevneHead
            // 
            this.chkGenInclStevneHead.AutoSize = true;
            this.chkGenInclStevneHead.Checked = true;
            this.chkGenInclStevneHead.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGenInclStevneHead.Location = new System.Drawing.Point(29, 19);
            this.chkGenInclStevneHead.Name = "chkGenInclStevneHead";
            this.chkGenInclStevneHead.Size = new System.Drawing.Size(176, 17);
            this.chkGenInclStevneHead.TabIndex = 0;
            this.chkGenInclStevneHead.Text = "Inkluder stevneinfo i resultatliste";
            this.chkGenInclStevneHead.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnPremieRapport);
            this.groupBox3.Controls.Add(this.cmboStevneYear);
            this.groupBox3.Location = new System.Drawing.Point(12, 524);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(645, 69);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Premier";
            // 
            // btnPremieRapport
            // 
            this.btnPremieRapport.Location = new System.Drawing.Point(546, 22);
            this.btnPremieRapport.Name = "btnPremieRapport";
            this.btnPremieRapport.Size = new System.Drawing.Size(75, 23);
            this.btnPremieRapport.TabIndex = 1;
            this.btnPremieRapport.TabStop = false;
            this.btnPremieRapport.Text = "Vis";
            this.btnPremieRapport.UseVisualStyleBackColor = true;
            this.btnPremieRapport.Click += new System.EventHandler(this.btnPremieRapport_Click);
            // 
            // cmboStevneYear
            // 
            this.cmboStevneYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboStevneYear.FormattingEnabled = true;
            this.cmboStevneYear.Location = new System.Drawing.Point(29, 24);
            this.cmboStevneYear.Name = "cmboStevneYear";
            this.cmboStevneYear.Size = new System.Drawing.Size(188, 21);
            this.cmboStevneYear.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnSlettKlasseforing);
            this.groupBox4.Controls.Add(this.btnKlasseforing);
            this.groupBox4.Location = new System.Drawing.Point(12, 599);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(645, 69);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Deltaker-registrerte klasser";
            // 
            // btnSlettKlasseforing
            // 
            this.btnSlettKlasseforing.Location = new System.Drawing.Point(29, 22);
            this.btnSlettKlasseforing.Name = "btnSlettKlasseforing";
            this.btnSlettKlasseforing.Size = new System.Drawing.Size(75, 23);
            this.btnSlettKlasseforing.TabIndex = 0;
            this.btnSlettKlasseforing.TabStop = false;
            this.btnSlettKlasseforing.Text = "Slett alle";
            this.btnSlettKlasseforing.UseVisualStyleBackColor = true;
            this.btnSlettKlasseforing.Click += new System.EventHandler(this.btnSlettKlasseforing_Click);
            // 
            // btnKlasseforing
            // 
            this.btnKlasseforing.Location = new System.Drawing.Point(546, 22);
            this.btnKlasseforing.Name = "btnKlasseforing";
            this.btnKlasseforing.Size = new System.Drawing.Size(75, 23);
            this.btnKlasseforing.TabIndex = 1;
            this.btnKlasseforing.TabStop = false;
            this.btnKlasseforing.Text = "Vis";
            this.btnKlasseforing.UseVisualStyleBackColor = true;
            this.btnKlasseforing.Click += new System.EventHandler(this.btnKlasseforing_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnIndResVis);
            this.groupBox5.Controls.Add(this.chkResExclTarget);
            this.groupBox5.Controls.Add(this.cmbResOvelse);
            this.groupBox5.Controls.Add(this.cmbResDeltaker);
            this.groupBox5.Location = new System.Drawing.Point(12, 415);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(645, 87);
            this.groupBox5.TabIndex = 3;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Individuelle resultater";
            // 
            // btnIndResVis
            // 
            this.btnIndResVis.Location = new System.Drawing.Point(546, 24);
            this.btnIndResVis.Name = "btnIndResVis";
            this.btnIndResVis.Size = new System.Drawing.Size(75, 23);
            this.btnIndResVis.TabIndex = 3;
            this.btnIndResVis.TabStop = false;
            this.btnIndResVis.Text = "Vis";
            this.btnIndResVis.UseVisualStyleBackColor = true;
            this.btnIndResVis.Click += new System.EventHandler(this.btnIndResVis_Click);
            // 
            // SfpSelectView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScrollMinSize = new System.Drawing.Size(650, 680);
            this.ClientSize = new System.Drawing.Size(675, 683);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox11);
            this.Name = "SfpSelectView";
            this.TabText = "Velg visning";
            this.Tag = "";
            this.Text = " Velg visning";
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStartLagKortStartLag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartLagKortSerier)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Button btnResultatVis;
        private System.Windows.Forms.CheckBox chkResKmLag;
        private System.Windows.Forms.CheckBox chkResKm;
        private System.Windows.Forms.CheckBox chkResApent;
        private System.Windows.Forms.Button btnStartLagVis;
        private System.Windows.Forms.ComboBox cmbStartLag;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkGenInclStevneHead;
        private System.Windows.Forms.CheckBox chkStartLagAll;
        private System.Windows.Forms.RadioButton radGenEnavnFnavn;
        private System.Windows.Forms.RadioButton radGenFnavnEnavn;
        private System.Windows.Forms.CheckBox chkStartLagByName;
        private System.Windows.Forms.CheckBox chkIkkeUtfPam;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnPremieRapport;
        private System.Windows.Forms.ComboBox cmboStevneYear;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numStartLagKortSerier;
        private System.Windows.Forms.CheckBox chkStartLagKortCmn;
        private System.Windows.Forms.RadioButton radioStartLagKort;
        private System.Windows.Forms.RadioButton radioStartLag;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnSlettKlasseforing;
        private System.Windows.Forms.Button btnKlasseforing;
        private System.Windows.Forms.RadioButton radioResKlubboversikt;
        private System.Windows.Forms.RadioButton radioResResultat;
        private System.Windows.Forms.Button btnResultatVelgAlle;
        private System.Windows.Forms.CheckBox chkResNmLag;
        private System.Windows.Forms.CheckBox chkResNm;
        private System.Windows.Forms.CheckBox chkResDmLag;
        private System.Windows.Forms.CheckBox chkResDm;
        private System.Windows.Forms.CheckBox chkResVisArrangement;
        private System.Windows.Forms.RadioButton radioResOmskyting;
        private System.Windows.Forms.ComboBox cmbResOvelse;
        private System.Windows.Forms.ComboBox cmbResDeltaker;
        private System.Windows.Forms.CheckBox chkResExclTarget;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnIndResVis;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numStartLagKortStartLag;
    }
}
