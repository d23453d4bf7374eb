namespace SFP.GUI
{

    partial class SfpConfig : SfpBaseForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkStevneRang = new System.Windows.Forms.CheckBox();
            this.txtPelnetiaId = new System.Windows.Forms.TextBox();
            this.numMaxPoengFelt3 = new System.Windows.Forms.NumericUpDown();
            this.label45 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.lblInrxLiveProfile = new System.Windows.Forms.Label();
            this.cmbStevneLiveProfil = new System.Windows.Forms.ComboBox();
            this.numRedusertFeltAnt = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.chkFeltRedusert = new System.Windows.Forms.CheckBox();
            this.dtpStevneTid = new System.Windows.Forms.DateTimePicker();
            this.label41 = new System.Windows.Forms.Label();
            this.chkStevneArrAuto = new System.Windows.Forms.CheckBox();
            this.cmbStevneArrangement = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.btnStevneClear = new System.Windows.Forms.Button();
            this.btnStevnePremieSlett = new System.Windows.Forms.Button();
            this.btnStevnePremieLeggTil = new System.Windows.Forms.Button();
            this.listViewStevnePrem = new System.Windows.Forms.ListView();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.chkNm = new System.Windows.Forms.CheckBox();
            this.chkDm = new System.Windows.Forms.CheckBox();
            this.chkKm = new System.Windows.Forms.CheckBox();
            this.txtExtStevneNavn = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.numMaxPoengFelt2 = new System.Windows.Forms.NumericUpDown();
            this.numMaxPoengFelt1 = new System.Windows.Forms.NumericUpDown();
            this.btnStevneAktiver = new System.Windows.Forms.Button();
            this.label54 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.txtStevneDommere = new System.Windows.Forms.TextBox();
            this.cmbStevneArrangor = new System.Windows.Forms.ComboBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.txtStevneSted = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.dtpStevneDato = new System.Windows.Forms.DateTimePicker();
            this.cmbStevneSkytebane = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.txtStevneJury = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtStevneLedere = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.btnLagreStevne = new System.Windows.Forms.Button();
            this.btnSlettStevne = new System.Windows.Forms.Button();
            this.btnNyStevne = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.listViewStevner = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.stevneCtxMnu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmPelnetia = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPelnetiaUplRes = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPelnetiaDownlPam = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmLive = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmLiveUplPam = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmLiveDownlRes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmLiveDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmLiveStartSync = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmLiveStopSync = new System.Windows.Forms.ToolStripMenuItem();
            this.txtStevneNavn = new System.Windows.Forms.TextBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.txtArrMlOvelseId = new System.Windows.Forms.TextBox();
            this.lblArrlMlOvelseId = new System.Windows.Forms.Label();
            this.btnArrangementClear = new System.Windows.Forms.Button();
            this.btnArrangementLagre = new System.Windows.Forms.Button();
            this.btnArrangementSlett = new System.Windows.Forms.Button();
            this.btnArrangementNy = new System.Windows.Forms.Button();
            this.txtArrangementNavn = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.listViewArrangement = new System.Windows.Forms.ListView();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.radPremC = new System.Windows.Forms.RadioButton();
            this.btnPremieringClear = new System.Windows.Forms.Button();
            this.numPremBestPrem = new System.Windows.Forms.NumericUpDown();
            this.radPremB = new System.Windows.Forms.RadioButton();
            this.btnPremLagre = new System.Windows.Forms.Button();
            this.label52 = new System.Windows.Forms.Label();
            this.btnPremSlett = new System.Windows.Forms.Button();
            this.radPremA = new System.Windows.Forms.RadioButton();
            this.label60 = new System.Windows.Forms.Label();
            this.btnPremNy = new System.Windows.Forms.Button();
            this.txtPremNavn = new System.Windows.Forms.TextBox();
            this.numPremPrAndel = new System.Windows.Forms.NumericUpDown();
            this.label46 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.listViewPremiering = new System.Windows.Forms.ListView();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.numPremStartKont = new System.Windows.Forms.NumericUpDown();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.numSerierDelOvelse8 = new System.Windows.Forms.NumericUpDown();
            this.label37 = new System.Windows.Forms.Label();
            this.txtNavnDelOvelse8 = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.numSerierDelOvelse7 = new System.Windows.Forms.NumericUpDown();
            this.label35 = new System.Windows.Forms.Label();
            this.txtNavnDelOvelse7 = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtKortNavnOvelse = new System.Windows.Forms.TextBox();
            this.numKlasseB = new System.Windows.Forms.NumericUpDown();
            this.numKlasseA = new System.Windows.Forms.NumericUpDown();
            this.chkKlasseforing = new System.Windows.Forms.CheckBox();
            this.numOvSkuddPerSerie = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numSerierDelOvelse6 = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.txtNavnDelOvelse6 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.numSerierDelOvelse5 = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.txtNavnDelOvelse5 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.numSerierDelOvelse4 = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.txtNavnDelOvelse4 = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.numSerierDelOvelse3 = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.txtNavnDelOvelse3 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.numSerierDelOvelse2 = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.txtNavnDelOvelse2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.numSerierDelOvelse1 = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.txtNavnDelOvelse1 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.btnLagreOvelse = new System.Windows.Forms.Button();
            this.btnSlettOvelse = new System.Windows.Forms.Button();
            this.btnNyOvelse = new System.Windows.Forms.Button();
            this.txtNavnOvelse = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.listViewOvelse = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnHovedGrupClear = new System.Windows.Forms.Button();
            this.cmboOvBanetype = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.btnLagreHOvelse = new System.Windows.Forms.Button();
            this.cmboRangering = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnSlettHOvelse = new System.Windows.Forms.Button();
            this.btnNyHOvelse = new System.Windows.Forms.Button();
            this.txtNavnHOvelse = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.listViewHoOvelse = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.btnKlasseReset = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.chkMKlassePremiering = new System.Windows.Forms.CheckBox();
            this.chkMKlassePlToMedalje = new System.Windows.Forms.CheckBox();
            this.chkMKlasseFinale = new System.Windows.Forms.CheckBox();
            this.chkMKlasseMedaljeJr = new System.Windows.Forms.CheckBox();
            this.chkMKlasseOmsk = new System.Windows.Forms.CheckBox();
            this.btnLagreMKlasse = new System.Windows.Forms.Button();
            this.label49 = new System.Windows.Forms.Label();
            this.listViewMKlasser = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.txtMKlasseNavn = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.chkKlassePremiering = new System.Windows.Forms.CheckBox();
            this.chkKlasseRang = new System.Windows.Forms.CheckBox();
            this.btnLagreKlasse = new System.Windows.Forms.Button();
            this.label50 = new System.Windows.Forms.Label();
            this.listViewKlasser = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.txtKlasseNavn = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.btnLagreBaneType = new System.Windows.Forms.Button();
            this.btnSlettBaneType = new System.Windows.Forms.Button();
            this.btnNyBaneType = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.listViewBaneType = new System.Windows.Forms.ListView();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.txtBaneTypeNavn = new System.Windows.Forms.TextBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.btnLagreBaneLok = new System.Windows.Forms.Button();
            this.btnSlettBaneLok = new System.Windows.Forms.Button();
            this.btnNyBaneLok = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.listViewBaneLok = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.txtBaneLokNavn = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmboBaneType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmboBaneLok = new System.Windows.Forms.ComboBox();
            this.btnLagreBane = new System.Windows.Forms.Button();
            this.btnSlettBane = new System.Windows.Forms.Button();
            this.btnNyBane = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.listViewBaner = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.txtBaneNavn = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numStandPl = new System.Windows.Forms.NumericUpDown();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxPoengFelt3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRedusertFeltAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxPoengFelt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxPoengFelt1)).BeginInit();
            this.stevneCtxMnu.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPremBestPrem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPremPrAndel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPremStartKont)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSerierDelOvelse8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSerierDelOvelse7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKlasseB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKlasseA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOvSkuddPerSerie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSerierDelOvelse6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSerierDelOvelse5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSerierDelOvelse4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSerierDelOvelse3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSerierDelOvelse2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSerierDelOvelse1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStandPl)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage6);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Controls.Add(this.tabPage5);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.MinimumSize = new System.Drawing.Size(633, 484);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(728, 697);
            this.tabControl.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(720, 671);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Stevner";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkStevneRang);
            this.groupBox4.Controls.Add(this.txtPelnetiaId);
            this.groupBox4.Controls.Add(this.numMaxPoengFelt3);
            this.groupBox4.Controls.Add(this.label45);
            this.groupBox4.Controls.Add(this.label44);
            this.groupBox4.Controls.Add(this.lblInrxLiveProfile);
            this.groupBox4.Controls.Add(this.cmbStevneLiveProfil);
            this.groupBox4.Controls.Add(this.numRedusertFeltAnt);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.chkFeltRedusert);
            this.groupBox4.Controls.Add(this.dtpStevneTid);
            this.groupBox4.Controls.Add(this.label41);
            this.groupBox4.Controls.Add(this.chkStevneArrAuto);
            this.groupBox4.Controls.Add(this.cmbStevneArrangement);
            this.groupBox4.Controls.Add(this.label34);
            this.groupBox4.Controls.Add(this.btnStevneClear);
            this.groupBox4.Controls.Add(this.btnStevnePremieSlett);
            this.groupBox4.Controls.Add(this.btnStevnePremieLeggTil);
            this.groupBox4.Controls.Add(this.listViewStevnePrem);
            this.groupBox4.Controls.Add(this.chkNm);
            this.groupBox4.Controls.Add(this.chkDm);
            this.groupBox4.Controls.Add(this.chkKm);
            this.groupBox4.Controls.Add(this.txtExtStevneNavn);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.numMaxPoengFelt2);
            this.groupBox4.Controls.Add(this.numMaxPoengFelt1);
            this.groupBox4.Controls.Add(this.btnStevneAktiver);
            this.groupBox4.Controls.Add(this.label54);
            this.groupBox4.Controls.Add(this.label53);
            this.groupBox4.Controls.Add(this.txtStevneDommere);
            this.groupBox4.Controls.Add(this.cmbStevneArrangor);
            this.groupBox4.Controls.Add(this.label48);
            this.groupBox4.Controls.Add(this.label42);
            this.groupBox4.Controls.Add(this.txtStevneSted);
            this.groupBox4.Controls.Add(this.label47);
            this.groupBox4.Controls.Add(this.dtpStevneDato);
            this.groupBox4.Controls.Add(this.cmbStevneSkytebane);
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Controls.Add(this.txtStevneJury);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.txtStevneLedere);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.btnLagreStevne);
            this.groupBox4.Controls.Add(this.btnSlettStevne);
            this.groupBox4.Controls.Add(this.btnNyStevne);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.listViewStevner);
            this.groupBox4.Controls.Add(this.txtStevneNavn);
            this.groupBox4.Location = new System.Drawing.Point(12, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(695, 644);
            this.groupBox4.TabIndex = 17;
            this.groupBox4.TabStop = false;
            // 
            // chkStevneRang
            // 
            this.chkStevneRang.AutoSize = true;
            this.chkStevneRang.Enabled = false;
            this.chkStevneRang.Location = new System.Drawing.Point(342, 376);
            this.chkStevneRang.Name = "chkStevneRang";
            this.chkStevneRang.Size = new System.Drawing.Size(132, 17);
            this.chkStevneRang.TabIndex = 67;
            this.chkStevneRang.Text = "Rangering for KM, DM";
            this.chkStevneRang.UseVisualStyleBackColor = true;
            // 
            // txtPelnetiaId
            // 
            this.txtPelnetiaId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtPelnetiaId.Location = new System.Drawing.Point(342, 19);
            this.txtPelnetiaId.Name = "txtPelnetiaId";
            this.txtPelnetiaId.Size = new System.Drawing.Size(213, 20);
            this.txtPelnetiaId.TabIndex = 2;
            // 
            // numMaxPoengFelt3
            // 
            this.numMaxPoengFelt3.Location = new System.Drawing.Point(515, 413);
            this.numMaxPoengFelt3.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numMaxPoengFelt3.Name = "numMaxPoengFelt3";
            this.numMaxPoengFelt3.Size = new System.Drawing.Size(40, 20);
            this.numMaxPoengFelt3.TabIndex = 22;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(498, 415);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(16, 13);
            this.label45.TabIndex = 21;
            this.label45.Text = "3:";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(339, 415);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(16, 13);
            this.label44.TabIndex = 66;
            this.label44.Text = "1:";
            // 
            // lblInrxLiveProfile
            // 
            this.lblInrxLiveProfile.AutoSize = true;
            this.lblInrxLiveProfile.Location = new System.Drawing.Point(237, 486);
            this.lblInrxLiveProfile.Name = "lblInrxLiveProfile";
            this.lblInrxLiveProfile.Size = new System.Drawing.Size(51, 13);
            this.lblInrxLiveProfile.TabIndex = 65;
            this.lblInrxLiveProfile.Text = "inrX-Live:";
            // 
            // cmbStevneLiveProfil
            // 
            this.cmbStevneLiveProfil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStevneLiveProfil.FormattingEnabled = true;
            this.cmbStevneLiveProfil.Location = new System.Drawing.Point(342, 483);
            this.cmbStevneLiveProfil.Name = "cmbStevneLiveProfil";
            this.cmbStevneLiveProfil.Size = new System.Drawing.Size(213, 21);
            this.cmbStevneLiveProfil.TabIndex = 26;
            // 
            // numRedusertFeltAnt
            // 
            this.numRedusertFeltAnt.Enabled = false;
            this.numRedusertFeltAnt.Location = new System.Drawing.Point(515, 440);
            this.numRedusertFeltAnt.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numRedusertFeltAnt.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numRedusertFeltAnt.Name = "numRedusertFeltAnt";
            this.numRedusertFeltAnt.Size = new System.Drawing.Size(40, 20);
            this.numRedusertFeltAnt.TabIndex = 24;
            this.numRedusertFeltAnt.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(237, 442);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(27, 13);
            this.label26.TabIndex = 63;
            this.label26.Text = "Felt:";
            // 
            // chkFeltRedusert
            // 
            this.chkFeltRedusert.AutoSize = true;
            this.chkFeltRedusert.Location = new System.Drawing.Point(342, 441);
            this.chkFeltRedusert.Name = "chkFeltRedusert";
            this.chkFeltRedusert.Size = new System.Drawing.Size(167, 17);
            this.chkFeltRedusert.TabIndex = 23;
            this.chkFeltRedusert.Text = "Redusert løype. Standplasser:";
            this.chkFeltRedusert.UseVisualStyleBackColor = true;
            this.chkFeltRedusert.CheckedChanged += new System.EventHandler(this.chkFeltRedusert_CheckedChanged);
            // 
            // dtpStevneTid
            // 
            this.dtpStevneTid.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpStevneTid.Location = new System.Drawing.Point(472, 97);
            this.dtpStevneTid.Name = "dtpStevneTid";
            this.dtpStevneTid.ShowUpDown = true;
            this.dtpStevneTid.Size = new System.Drawing.Size(83, 20);
            this.dtpStevneTid.TabIndex = 6;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(237, 22);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(53, 13);
            this.label41.TabIndex = 58;
            this.label41.Text = "Stevnenr:";
            // 
            // chkStevneArrAuto
            // 
            this.chkStevneArrAuto.AutoSize = true;
            this.chkStevneArrAuto.Checked = true;
            this.chkStevneArrAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStevneArrAuto.Location = new System.Drawing.Point(494, 152);
            this.chkStevneArrAuto.Name = "chkStevneArrAuto";
            this.chkStevneArrAuto.Size = new System.Drawing.Size(48, 17);
            this.chkStevneArrAuto.TabIndex = 9;
            this.chkStevneArrAuto.Text = "Auto";
            this.chkStevneArrAuto.UseVisualStyleBackColor = true;
            this.chkStevneArrAuto.CheckedChanged += new System.EventHandler(this.chkStevneArrAuto_CheckedChanged);
            // 
            // cmbStevneArrangement
            // 
            this.cmbStevneArrangement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStevneArrangement.Enabled = false;
            this.cmbStevneArrangement.FormattingEnabled = true;
            this.cmbStevneArrangement.Location = new System.Drawing.Point(342, 150);
            this.cmbStevneArrangement.Name = "cmbStevneArrangement";
            this.cmbStevneArrangement.Size = new System.Drawing.Size(145, 21);
            this.cmbStevneArrangement.TabIndex = 8;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(237, 153);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(70, 13);
            this.label34.TabIndex = 54;
            this.label34.Text = "Arrangement:";
            // 
            // btnStevneClear
            // 
            this.btnStevneClear.Image = global::SFP.Properties.Resources.nifEraseTropBlue32;
            this.btnStevneClear.Location = new System.Drawing.Point(598, 198);
            this.btnStevneClear.Name = "btnStevneClear";
            this.btnStevneClear.Size = new System.Drawing.Size(40, 40);
            this.btnStevneClear.TabIndex = 30;
            this.btnStevneClear.TabStop = false;
            this.btnStevneClear.UseVisualStyleBackColor = true;
            this.btnStevneClear.Click += new System.EventHandler(this.btnStevneClear_Click);
            // 
            // btnStevnePremieSlett
            // 
            this.btnStevnePremieSlett.Location = new System.Drawing.Point(582, 569);
            this.btnStevnePremieSlett.Name = "btnStevnePremieSlett";
            this.btnStevnePremieSlett.Size = new System.Drawing.Size(75, 23);
            this.btnStevnePremieSlett.TabIndex = 33;
            this.btnStevnePremieSlett.Text = "Slett";
            this.btnStevnePremieSlett.UseVisualStyleBackColor = true;
            this.btnStevnePremieSlett.Click += new System.EventHandler(this.btnStevnePremieSlett_Click);
            // 
            // btnStevnePremieLeggTil
            // 
            this.btnStevnePremieLeggTil.Location = new System.Drawing.Point(582, 528);
            this.btnStevnePremieLeggTil.Name = "btnStevnePremieLeggTil";
            this.btnStevnePremieLeggTil.Size = new System.Drawing.Size(75, 23);
            this.btnStevnePremieLeggTil.TabIndex = 32;
            this.btnStevnePremieLeggTil.Text = "Legg til";
            this.btnStevnePremieLeggTil.UseVisualStyleBackColor = true;
            this.btnStevnePremieLeggTil.Click += new System.EventHandler(this.btnStevnePremieLeggTil_Click);
            // 
            // listViewStevnePrem
            // 
            this.listViewStevnePrem.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader10,
            this.columnHeader15,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13});
            this.listViewStevnePrem.FullRowSelect = true;
            this.listViewStevnePrem.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewStevnePrem.HideSelection = false;
            this.listViewStevnePrem.Location = new System.Drawing.Point(18, 528);
            this.listViewStevnePrem.MultiSelect = false;
            this.listViewStevnePrem.Name = "listViewStevnePrem";
            this.listViewStevnePrem.Size = new System.Drawing.Size(537, 95);
            this.listViewStevnePrem.TabIndex = 1;
            this.listViewStevnePrem.TabStop = false;
            this.listViewStevnePrem.UseCompatibleStateImageBehavior = false;
            this.listViewStevnePrem.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Øvelse";
            this.columnHeader10.Width = 160;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "Type";
            this.columnHeader15.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader15.Width = 37;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Startkontingent";
            this.columnHeader11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader11.Width = 84;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "Premieandel";
            this.columnHeader12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader12.Width = 70;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "Bestem.premie";
            this.columnHeader13.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader13.Width = 83;
            // 
            // chkNm
            // 
            this.chkNm.AutoSize = true;
            this.chkNm.Location = new System.Drawing.Point(439, 359);
            this.chkNm.Name = "chkNm";
            this.chkNm.Size = new System.Drawing.Size(43, 17);
            this.chkNm.TabIndex = 17;
            this.chkNm.Text = "NM";
            this.chkNm.UseVisualStyleBackColor = true;
            this.chkNm.CheckedChanged += new System.EventHandler(this.chkNm_CheckedChanged);
            // 
            // chkDm
            // 
            this.chkDm.AutoSize = true;
            this.chkDm.Location = new System.Drawing.Point(390, 359);
            this.chkDm.Name = "chkDm";
            this.chkDm.Size = new System.Drawing.Size(43, 17);
            this.chkDm.TabIndex = 16;
            this.chkDm.Text = "DM";
            this.chkDm.UseVisualStyleBackColor = true;
            this.chkDm.CheckedChanged += new System.EventHandler(this.chkDm_CheckedChanged);
            // 
            // chkKm
            // 
            this.chkKm.AutoSize = true;
            this.chkKm.Location = new System.Drawing.Point(342, 359);
            this.chkKm.Name = "chkKm";
            this.chkKm.Size = new System.Drawing.Size(42, 17);
            this.chkKm.TabIndex = 15;
            this.chkKm.Text = "KM";
            this.chkKm.UseVisualStyleBackColor = true;
            this.chkKm.CheckedChanged += new System.EventHandler(this.chkKm_CheckedChanged);
            // 
            // txtExtStevneNavn
            // 
            this.txtExtStevneNavn.Location = new System.Drawing.Point(342, 71);
            this.txtExtStevneNavn.MaxLength = 38;
            this.txtExtStevneNavn.Name = "txtExtStevneNavn";
            this.txtExtStevneNavn.Size = new System.Drawing.Size(213, 20);
            this.txtExtStevneNavn.TabIndex = 4;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(237, 74);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(76, 13);
            this.label23.TabIndex = 47;
            this.label23.Text = "Eksternt navn:";
            // 
            // numMaxPoengFelt2
            // 
            this.numMaxPoengFelt2.Location = new System.Drawing.Point(437, 413);
            this.numMaxPoengFelt2.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numMaxPoengFelt2.Name = "numMaxPoengFelt2";
            this.numMaxPoengFelt2.Size = new System.Drawing.Size(40, 20);
            this.numMaxPoengFelt2.TabIndex = 20;
            // 
            // numMaxPoengFelt1
            // 
            this.numMaxPoengFelt1.Location = new System.Drawing.Point(356, 413);
            this.numMaxPoengFelt1.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numMaxPoengFelt1.Name = "numMaxPoengFelt1";
            this.numMaxPoengFelt1.Size = new System.Drawing.Size(40, 20);
            this.numMaxPoengFelt1.TabIndex = 18;
            // 
            // btnStevneAktiver
            // 
            this.btnStevneAktiver.Location = new System.Drawing.Point(582, 307);
            this.btnStevneAktiver.Name = "btnStevneAktiver";
            this.btnStevneAktiver.Size = new System.Drawing.Size(75, 48);
            this.btnStevneAktiver.TabIndex = 31;
            this.btnStevneAktiver.Text = "Aktiver";
            this.btnStevneAktiver.UseVisualStyleBackColor = true;
            this.btnStevneAktiver.Click += new System.EventHandler(this.btnStevneAktiver_Click);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(420, 415);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(16, 13);
            this.label54.TabIndex = 19;
            this.label54.Text = "2:";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(237, 307);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(61, 13);
            this.label53.TabIndex = 43;
            this.label53.Text = "Dommer(e):";
            // 
            // txtStevneDommere
            // 
            this.txtStevneDommere.Location = new System.Drawing.Point(342, 307);
            this.txtStevneDommere.Multiline = true;
            this.txtStevneDommere.Name = "txtStevneDommere";
            this.txtStevneDommere.Size = new System.Drawing.Size(213, 40);
            this.txtStevneDommere.TabIndex = 14;
            // 
            // cmbStevneArrangor
            // 
            this.cmbStevneArrangor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStevneArrangor.FormattingEnabled = true;
            this.cmbStevneArrangor.Location = new System.Drawing.Point(342, 123);
            this.cmbStevneArrangor.Name = "cmbStevneArrangor";
            this.cmbStevneArrangor.Size = new System.Drawing.Size(213, 21);
            this.cmbStevneArrangor.TabIndex = 7;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(237, 126);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(50, 13);
            this.label48.TabIndex = 41;
            this.label48.Text = "Arrangør:";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(237, 180);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(32, 13);
            this.label42.TabIndex = 27;
            this.label42.Text = "Sted:";
            // 
            // txtStevneSted
            // 
            this.txtStevneSted.Location = new System.Drawing.Point(342, 177);
            this.txtStevneSted.Name = "txtStevneSted";
            this.txtStevneSted.Size = new System.Drawing.Size(213, 20);
            this.txtStevneSted.TabIndex = 10;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(237, 415);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(70, 13);
            this.label47.TabIndex = 33;
            this.label47.Text = "Felt maks, gr:";
            // 
            // dtpStevneDato
            // 
            this.dtpStevneDato.CustomFormat = "";
            this.dtpStevneDato.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStevneDato.Location = new System.Drawing.Point(342, 97);
            this.dtpStevneDato.Name = "dtpStevneDato";
            this.dtpStevneDato.Size = new System.Drawing.Size(111, 20);
            this.dtpStevneDato.TabIndex = 5;
            // 
            // cmbStevneSkytebane
            // 
            this.cmbStevneSkytebane.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStevneSkytebane.FormattingEnabled = true;
            this.cmbStevneSkytebane.Location = new System.Drawing.Point(342, 203);
            this.cmbStevneSkytebane.Name = "cmbStevneSkytebane";
            this.cmbStevneSkytebane.Size = new System.Drawing.Size(213, 21);
            this.cmbStevneSkytebane.TabIndex = 11;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(237, 206);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(74, 13);
            this.label29.TabIndex = 23;
            this.label29.Text = "Banelokasjon:";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(237, 261);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(29, 13);
            this.label28.TabIndex = 21;
            this.label28.Text = "Jury:";
            // 
            // txtStevneJury
            // 
            this.txtStevneJury.Location = new System.Drawing.Point(342, 261);
            this.txtStevneJury.Multiline = true;
            this.txtStevneJury.Name = "txtStevneJury";
            this.txtStevneJury.Size = new System.Drawing.Size(213, 40);
            this.txtStevneJury.TabIndex = 13;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(237, 235);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(67, 13);
            this.label27.TabIndex = 19;
            this.label27.Text = "Stevneleder:";
            // 
            // txtStevneLedere
            // 
            this.txtStevneLedere.Location = new System.Drawing.Point(342, 235);
            this.txtStevneLedere.Name = "txtStevneLedere";
            this.txtStevneLedere.Size = new System.Drawing.Size(213, 20);
            this.txtStevneLedere.TabIndex = 12;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(237, 100);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(32, 13);
            this.label25.TabIndex = 17;
            this.label25.Text = "Start:";
            // 
            // btnLagreStevne
            // 
            this.btnLagreStevne.Location = new System.Drawing.Point(582, 19);
            this.btnLagreStevne.Name = "btnLagreStevne";
            this.btnLagreStevne.Size = new System.Drawing.Size(75, 23);
            this.btnLagreStevne.TabIndex = 27;
            this.btnLagreStevne.Text = "Lagre";
            this.btnLagreStevne.UseVisualStyleBackColor = true;
            this.btnLagreStevne.Click += new System.EventHandler(this.btnLagreStevne_Click);
            // 
            // btnSlettStevne
            // 
            this.btnSlettStevne.Location = new System.Drawing.Point(582, 95);
            this.btnSlettStevne.Name = "btnSlettStevne";
            this.btnSlettStevne.Size = new System.Drawing.Size(75, 23);
            this.btnSlettStevne.TabIndex = 29;
            this.btnSlettStevne.TabStop = false;
            this.btnSlettStevne.Text = "Slett";
            this.btnSlettStevne.UseVisualStyleBackColor = true;
            this.btnSlettStevne.Click += new System.EventHandler(this.btnSlettStevne_Click);
            // 
            // btnNyStevne
            // 
            this.btnNyStevne.Location = new System.Drawing.Point(582, 48);
            this.btnNyStevne.Name = "btnNyStevne";
            this.btnNyStevne.Size = new System.Drawing.Size(75, 23);
            this.btnNyStevne.TabIndex = 28;
            this.btnNyStevne.Text = "Legg til";
            this.btnNyStevne.UseVisualStyleBackColor = true;
            this.btnNyStevne.Click += new System.EventHandler(this.btnNyStevne_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(237, 48);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(67, 13);
            this.label24.TabIndex = 3;
            this.label24.Text = "Internt navn:";
            // 
            // listViewStevner
            // 
            this.listViewStevner.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4});
            this.listViewStevner.ContextMenuStrip = this.stevneCtxMnu;
            this.listViewStevner.FullRowSelect = true;
            this.listViewStevner.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewStevner.HideSelection = false;
            this.listViewStevner.Location = new System.Drawing.Point(18, 21);
            this.listViewStevner.MultiSelect = false;
            this.listViewStevner.Name = "listViewStevner";
            this.listViewStevner.Size = new System.Drawing.Size(200, 487);
            this.listViewStevner.TabIndex = 0;
            this.listViewStevner.UseCompatibleStateImageBehavior = false;
            this.listViewStevner.View = System.Windows.Forms.View.Details;
            this.listViewStevner.SelectedIndexChanged += new System.EventHandler(this.listViewStevner_SelectedIndexChanged);
            this.listViewStevner.DoubleClick += new System.EventHandler(this.listViewStevner_DoubleClick);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Navn";
            this.columnHeader4.Width = 132;
            // 
            // stevneCtxMnu
            // 
            this.stevneCtxMnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmPelnetia,
            this.tsmLive});
            this.stevneCtxMnu.Name = "stevneCtxMnu";
            this.stevneCtxMnu.Size = new System.Drawing.Size(96, 48);
            this.stevneCtxMnu.Opening += new System.ComponentModel.CancelEventHandler(this.stevneCtxMnu_Opening);
            // 
            // tsmPelnetia
            // 
            this.tsmPelnetia.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmPelnetiaUplRes,
            this.tsmPelnetiaDownlPam});
            this.tsmPelnetia.Name = "tsmPelnetia";
            this.tsmPelnetia.Size = new System.Drawing.Size(95, 22);
            this.tsmPelnetia.Text = "PELNETIA";
            // 
            // tsmPelnetiaUplRes
            // 
            this.tsmPelnetiaUplRes.Image = global::SFP.Properties.Resources.nifUploadPersianRed16;
            this.tsmPelnetiaUplRes.Name = "tsmPelnetiaUplRes";
            this.tsmPelnetiaUplRes.Size = new System.Drawing.Size(188, 22);
            this.tsmPelnetiaUplRes.Text = "Send inn resultater";
            this.tsmPelnetiaUplRes.Click += new System.EventHandler(this.tsmPelnetiaUplRes_Click);
            // 
            // tsmPelnetiaDownlPam
            // 
            this.tsmPelnetiaDownlPam.Image = global::SFP.Properties.Resources.nifDownloadPersianRed16;
            this.tsmPelnetiaDownlPam.Name = "tsmPelnetiaDownlPam";
            this.tsmPelnetiaDownlPam.Size = new System.Drawing.Size(188, 22);
            this.tsmPelnetiaDownlPam.Text = "Last ned påmeldinger";
            this.tsmPelnetiaDownlPam.Click += new System.EventHandler(this.tsmPelnetiaDownlPam_Click);
            // 
            // tsmLive
            // 
            this.tsmLive.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmLiveUplPam,
            this.tsmLiveDownlRes,
            this.toolStripSeparator5,
            this.tsmLiveDel,
            this.toolStripSeparator6,
            this.tsmLiveStartSync,
            this.tsmLiveStopSync});
            this.tsmLive.Name = "tsmLive";
            this.tsmLive.Size = new System.Drawing.Size(95, 22);
            this.tsmLive.Text = "Live";
            // 
            // tsmLiveUplPam
            // 
            this.tsmLiveUplPam.Image = global::SFP.Properties.Resources.liveUploadNavyBlue16;
            this.tsmLiveUplPam.Name = "tsmLiveUplPam";
            this.tsmLiveUplPam.Size = new System.Drawing.Size(210, 22);
            this.tsmLiveUplPam.Text = "Last opp påmeldinger";
            this.tsmLiveUplPam.Click += new System.EventHandler(this.tsmLiveUplPam_Click);
            // 
            // tsmLiveDownlRes
            // 
            this.tsmLiveDownlRes.Image = global::SFP.Properties.Resources.liveDownloadNavyBlue16;
            this.tsmLiveDownlRes.Name = "tsmLiveDownlRes";
            this.tsmLiveDownlRes.Size = new System.Drawing.Size(210, 22);
            this.tsmLiveDownlRes.Text = "Last ned resultater";
            this.tsmLiveDownlRes.Click += new System.EventHandler(this.tsmLiveDownlRes_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(207, 6);
            // 
            // tsmLiveDel
            // 
            this.tsmLiveDel.Image = global::SFP.Properties.Resources.liveDeleteNavyBlue16;
            this.tsmLiveDel.Name = "tsmLiveDel";
            this.tsmLiveDel.Size = new System.Drawing.Size(210, 22);
            this.tsmLiveDel.Text = "Slett stevnet fra live server";
            this.tsmLiveDel.Click += new System.EventHandler(this.tsmLiveDel_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(207, 6);
            // 
            // tsmLiveStartSync
            // 
            this.tsmLiveStartSync.Image = global::SFP.Properties.Resources.liveSyncNavyBlue16;
            this.tsmLiveStartSync.Name = "tsmLiveStartSync";
            this.tsmLiveStartSync.Size = new System.Drawing.Size(210, 22);
            this.tsmLiveStartSync.Text = "Start synkronisering";
            this.tsmLiveStartSync.Click += new System.EventHandler(this.tsmLiveStartSync_Click);
            // 
            // tsmLiveStopSync
            // 
            this.tsmLiveStopSync.Image = global::SFP.Properties.Resources.liveCancelSyncNavyBlue16;
            this.tsmLiveStopSync.Name = "tsmLiveStopSync";
            this.tsmLiveStopSync.Size = new System.Drawing.Size(210, 22);
            this.tsmLiveStopSync.Text = "Stopp synkronisering";
            this.tsmLiveStopSync.Click += new System.EventHandler(this.tsmLiveStopSync_Click);
            // 
            // txtStevneNavn
            // 
            this.txtStevneNavn.BackColor = System.Drawing.SystemColors.Window;
            this.txtStevneNavn.Location = new System.Drawing.Point(342, 45);
            this.txtStevneNavn.Name = "txtStevneNavn";
            this.txtStevneNavn.Size = new System.Drawing.Size(213, 20);
            this.txtStevneNavn.TabIndex = 3;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.groupBox13);
            this.tabPage6.Controls.Add(this.groupBox12);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(720, 671);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Arrangement & Premiering";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.txtArrMlOvelseId);
            this.groupBox13.Controls.Add(this.lblArrlMlOvelseId);
            this.groupBox13.Controls.Add(this.btnArrangementClear);
            this.groupBox13.Controls.Add(this.btnArrangementLagre);
            this.groupBox13.Controls.Add(this.btnArrangementSlett);
            this.groupBox13.Controls.Add(this.btnArrangementNy);
            this.groupBox13.Controls.Add(this.txtArrangementNavn);
            this.groupBox13.Controls.Add(this.label43);
            this.groupBox13.Controls.Add(this.listViewArrangement);
            this.groupBox13.Location = new System.Drawing.Point(12, 216);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(695, 270);
            this.groupBox13.TabIndex = 1;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Arrangement";
            // 
            // txtArrMlOvelseId
            // 
            this.txtArrMlOvelseId.Location = new System.Drawing.Point(342, 53);
            this.txtArrMlOvelseId.Name = "txtArrMlOvelseId";
            this.txtArrMlOvelseId.Size = new System.Drawing.Size(200, 20);
            this.txtArrMlOvelseId.TabIndex = 2;
            this.txtArrMlOvelseId.Visible = false;
            // 
            // lblArrlMlOvelseId
            // 
            this.lblArrlMlOvelseId.AutoSize = true;
            this.lblArrlMlOvelseId.Location = new System.Drawing.Point(237, 56);
            this.lblArrlMlOvelseId.Name = "lblArrlMlOvelseId";
            this.lblArrlMlOvelseId.Size = new System.Drawing.Size(69, 13);
            this.lblArrlMlOvelseId.TabIndex = 59;
            this.lblArrlMlOvelseId.Text = "ES øvelse-id:";
            this.lblArrlMlOvelseId.Visible = false;
            // 
            // btnArrangementClear
            // 
            this.btnArrangementClear.Image = global::SFP.Properties.Resources.nifEraseTropBlue32;
            this.btnArrangementClear.Location = new System.Drawing.Point(599, 119);
            this.btnArrangementClear.Name = "btnArrangementClear";
            this.btnArrangementClear.Size = new System.Drawing.Size(40, 40);
            this.btnArrangementClear.TabIndex = 5;
            this.btnArrangementClear.TabStop = false;
            this.btnArrangementClear.UseVisualStyleBackColor = true;
            this.btnArrangementClear.Click += new System.EventHandler(this.btnArrangementClear_Click);
            // 
            // btnArrangementLagre
            // 
            this.btnArrangementLagre.Location = new System.Drawing.Point(582, 20);
            this.btnArrangementLagre.Name = "btnArrangementLagre";
            this.btnArrangementLagre.Size = new System.Drawing.Size(75, 23);
            this.btnArrangementLagre.TabIndex = 3;
            this.btnArrangementLagre.Text = "Lagre";
            this.btnArrangementLagre.UseVisualStyleBackColor = true;
            this.btnArrangementLagre.Click += new System.EventHandler(this.btnArrangementLagre_Click);
            // 
            // btnArrangementSlett
            // 
            this.btnArrangementSlett.Location = new System.Drawing.Point(582, 227);
            this.btnArrangementSlett.Name = "btnArrangementSlett";
            this.btnArrangementSlett.Size = new System.Drawing.Size(75, 23);
            this.btnArrangementSlett.TabIndex = 6;
            this.btnArrangementSlett.TabStop = false;
            this.btnArrangementSlett.Text = "Slett";
            this.btnArrangementSlett.UseVisualStyleBackColor = true;
            this.btnArrangementSlett.Click += new System.EventHandler(this.btnArrangementSlett_Click);
            // 
            // btnArrangementNy
            // 
            this.btnArrangementNy.Location = new System.Drawing.Point(582, 50);
            this.btnArrangementNy.Name = "btnArrangementNy";
            this.btnArrangementNy.Size = new System.Drawing.Size(75, 23);
            this.btnArrangementNy.TabIndex = 4;
            this.btnArrangementNy.Text = "Legg til";
            this.btnArrangementNy.UseVisualStyleBackColor = true;
            this.btnArrangementNy.Click += new System.EventHandler(this.btnArrangementNy_Click);
            // 
            // txtArrangementNavn
            // 
            this.txtArrangementNavn.Location = new System.Drawing.Point(342, 23);
            this.txtArrangementNavn.Name = "txtArrangementNavn";
            this.txtArrangementNavn.Size = new System.Drawing.Size(200, 20);
            this.txtArrangementNavn.TabIndex = 1;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(237, 26);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(36, 13);
            this.label43.TabIndex = 16;
            this.label43.Text = "Navn:";
            // 
            // listViewArrangement
            // 
            this.listViewArrangement.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader14});
            this.listViewArrangement.FullRowSelect = true;
            this.listViewArrangement.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewArrangement.HideSelection = false;
            this.listViewArrangement.Location = new System.Drawing.Point(18, 21);
            this.listViewArrangement.MultiSelect = false;
            this.listViewArrangement.Name = "listViewArrangement";
            this.listViewArrangement.Size = new System.Drawing.Size(200, 227);
            this.listViewArrangement.TabIndex = 0;
            this.listViewArrangement.UseCompatibleStateImageBehavior = false;
            this.listViewArrangement.View = System.Windows.Forms.View.Details;
            this.listViewArrangement.SelectedIndexChanged += new System.EventHandler(this.listViewArrangement_SelectedIndexChanged);
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "Navn";
            this.columnHeader14.Width = 132;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.radPremC);
            this.groupBox12.Controls.Add(this.btnPremieringClear);
            this.groupBox12.Controls.Add(this.numPremBestPrem);
            this.groupBox12.Controls.Add(this.radPremB);
            this.groupBox12.Controls.Add(this.btnPremLagre);
            this.groupBox12.Controls.Add(this.label52);
            this.groupBox12.Controls.Add(this.btnPremSlett);
            this.groupBox12.Controls.Add(this.radPremA);
            this.groupBox12.Controls.Add(this.label60);
            this.groupBox12.Controls.Add(this.btnPremNy);
            this.groupBox12.Controls.Add(this.txtPremNavn);
            this.groupBox12.Controls.Add(this.numPremPrAndel);
            this.groupBox12.Controls.Add(this.label46);
            this.groupBox12.Controls.Add(this.label61);
            this.groupBox12.Controls.Add(this.listViewPremiering);
            this.groupBox12.Controls.Add(this.numPremStartKont);
            this.groupBox12.Location = new System.Drawing.Point(12, 12);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(695, 198);
            this.groupBox12.TabIndex = 0;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Premiering";
            // 
            // radPremC
            // 
            this.radPremC.AutoSize = true;
            this.radPremC.Location = new System.Drawing.Point(431, 120);
            this.radPremC.Name = "radPremC";
            this.radPremC.Size = new System.Drawing.Size(116, 17);
            this.radPremC.TabIndex = 7;
            this.radPremC.Text = "C: Ingen premiering";
            this.radPremC.UseVisualStyleBackColor = true;
            this.radPremC.CheckedChanged += new System.EventHandler(this.radPremC_CheckedChanged);
            // 
            // btnPremieringClear
            // 
            this.btnPremieringClear.Image = global::SFP.Properties.Resources.nifEraseTropBlue32;
            this.btnPremieringClear.Location = new System.Drawing.Point(599, 92);
            this.btnPremieringClear.Name = "btnPremieringClear";
            this.btnPremieringClear.Size = new System.Drawing.Size(40, 40);
            this.btnPremieringClear.TabIndex = 10;
            this.btnPremieringClear.TabStop = false;
            this.btnPremieringClear.UseVisualStyleBackColor = true;
            this.btnPremieringClear.Click += new System.EventHandler(this.btnPremieringClear_Click);
            // 
            // numPremBestPrem
            // 
            this.numPremBestPrem.Location = new System.Drawing.Point(342, 120);
            this.numPremBestPrem.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numPremBestPrem.Name = "numPremBestPrem";
            this.numPremBestPrem.Size = new System.Drawing.Size(40, 20);
            this.numPremBestPrem.TabIndex = 4;
            this.numPremBestPrem.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // radPremB
            // 
            this.radPremB.AutoSize = true;
            this.radPremB.Location = new System.Drawing.Point(431, 88);
            this.radPremB.Name = "radPremB";
            this.radPremB.Size = new System.Drawing.Size(120, 17);
            this.radPremB.TabIndex = 6;
            this.radPremB.Text = "B: Spesialpremiering";
            this.radPremB.UseVisualStyleBackColor = true;
            this.radPremB.CheckedChanged += new System.EventHandler(this.radPremB_CheckedChanged);
            // 
            // btnPremLagre
            // 
            this.btnPremLagre.Location = new System.Drawing.Point(582, 19);
            this.btnPremLagre.Name = "btnPremLagre";
            this.btnPremLagre.Size = new System.Drawing.Size(75, 23);
            this.btnPremLagre.TabIndex = 8;
            this.btnPremLagre.Text = "Lagre";
            this.btnPremLagre.UseVisualStyleBackColor = true;
            this.btnPremLagre.Click += new System.EventHandler(this.btnPremLagre_Click);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(237, 58);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(82, 13);
            this.label52.TabIndex = 55;
            this.label52.Text = "Startkontingent:";
            // 
            // btnPremSlett
            // 
            this.btnPremSlett.Location = new System.Drawing.Point(582, 154);
            this.btnPremSlett.Name = "btnPremSlett";
            this.btnPremSlett.Size = new System.Drawing.Size(75, 23);
            this.btnPremSlett.TabIndex = 11;
            this.btnPremSlett.TabStop = false;
            this.btnPremSlett.Text = "Slett";
            this.btnPremSlett.UseVisualStyleBackColor = true;
            this.btnPremSlett.Click += new System.EventHandler(this.btnPremSlett_Click);
            // 
            // radPremA
            // 
            this.radPremA.AutoSize = true;
            this.radPremA.Checked = true;
            this.radPremA.Location = new System.Drawing.Point(431, 54);
            this.radPremA.Name = "radPremA";
            this.radPremA.Size = new System.Drawing.Size(95, 17);
            this.radPremA.TabIndex = 5;
            this.radPremA.TabStop = true;
            this.radPremA.Text = "A: Premietabell";
            this.radPremA.UseVisualStyleBackColor = true;
            this.radPremA.CheckedChanged += new System.EventHandler(this.radPremA_CheckedChanged);
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(236, 122);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(82, 13);
            this.label60.TabIndex = 54;
            this.label60.Text = "Bestem. premie:";
            // 
            // btnPremNy
            // 
            this.btnPremNy.Location = new System.Drawing.Point(582, 48);
            this.btnPremNy.Name = "btnPremNy";
            this.btnPremNy.Size = new System.Drawing.Size(75, 23);
            this.btnPremNy.TabIndex = 9;
            this.btnPremNy.Text = "Legg til";
            this.btnPremNy.UseVisualStyleBackColor = true;
            this.btnPremNy.Click += new System.EventHandler(this.btnPremNy_Click);
            // 
            // txtPremNavn
            // 
            this.txtPremNavn.Location = new System.Drawing.Point(342, 21);
            this.txtPremNavn.Name = "txtPremNavn";
            this.txtPremNavn.Size = new System.Drawing.Size(200, 20);
            this.txtPremNavn.TabIndex = 1;
            // 
            // numPremPrAndel
            // 
            this.numPremPrAndel.Location = new System.Drawing.Point(342, 88);
            this.numPremPrAndel.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numPremPrAndel.Name = "numPremPrAndel";
            this.numPremPrAndel.Size = new System.Drawing.Size(40, 20);
            this.numPremPrAndel.TabIndex = 3;
            this.numPremPrAndel.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(237, 24);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(36, 13);
            this.label46.TabIndex = 16;
            this.label46.Text = "Navn:";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(237, 90);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(68, 13);
            this.label61.TabIndex = 49;
            this.label61.Text = "Premieandel:";
            // 
            // listViewPremiering
            // 
            this.listViewPremiering.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9});
            this.listViewPremiering.FullRowSelect = true;
            this.listViewPremiering.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewPremiering.HideSelection = false;
            this.listViewPremiering.Location = new System.Drawing.Point(18, 21);
            this.listViewPremiering.MultiSelect = false;
            this.listViewPremiering.Name = "listViewPremiering";
            this.listViewPremiering.Size = new System.Drawing.Size(200, 156);
            this.listViewPremiering.TabIndex = 0;
            this.listViewPremiering.UseCompatibleStateImageBehavior = false;
            this.listViewPremiering.View = System.Windows.Forms.View.Details;
            this.listViewPremiering.SelectedIndexChanged += new System.EventHandler(this.listViewPremiering_SelectedIndexChanged);
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Navn";
            this.columnHeader9.Width = 132;
            // 
            // numPremStartKont
            // 
            this.numPremStartKont.Location = new System.Drawing.Point(342, 56);
            this.numPremStartKont.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numPremStartKont.Name = "numPremStartKont";
            this.numPremStartKont.Size = new System.Drawing.Size(40, 20);
            this.numPremStartKont.TabIndex = 2;
            this.numPremStartKont.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Controls.Add(this.groupBox1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(720, 671);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Øvelser";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.numSerierDelOvelse8);
            this.groupBox2.Controls.Add(this.label37);
            this.groupBox2.Controls.Add(this.txtNavnDelOvelse8);
            this.groupBox2.Controls.Add(this.label39);
            this.groupBox2.Controls.Add(this.numSerierDelOvelse7);
            this.groupBox2.Controls.Add(this.label35);
            this.groupBox2.Controls.Add(this.txtNavnDelOvelse7);
            this.groupBox2.Controls.Add(this.label36);
            this.groupBox2.Controls.Add(this.txtKortNavnOvelse);
            this.groupBox2.Controls.Add(this.numKlasseB);
            this.groupBox2.Controls.Add(this.numKlasseA);
            this.groupBox2.Controls.Add(this.chkKlasseforing);
            this.groupBox2.Controls.Add(this.numOvSkuddPerSerie);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.numSerierDelOvelse6);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.txtNavnDelOvelse6);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.numSerierDelOvelse5);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.txtNavnDelOvelse5);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.numSerierDelOvelse4);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.txtNavnDelOvelse4);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.numSerierDelOvelse3);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.txtNavnDelOvelse3);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.numSerierDelOvelse2);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.txtNavnDelOvelse2);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.numSerierDelOvelse1);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.txtNavnDelOvelse1);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.btnLagreOvelse);
            this.groupBox2.Controls.Add(this.btnSlettOvelse);
            this.groupBox2.Controls.Add(this.btnNyOvelse);
            this.groupBox2.Controls.Add(this.txtNavnOvelse);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.listViewOvelse);
            this.groupBox2.Location = new System.Drawing.Point(12, 216);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(695, 340);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Øvelser";
            // 
            // numSerierDelOvelse8
            // 
            this.numSerierDelOvelse8.Location = new System.Drawing.Point(549, 228);
            this.numSerierDelOvelse8.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numSerierDelOvelse8.Name = "numSerierDelOvelse8";
            this.numSerierDelOvelse8.Size = new System.Drawing.Size(34, 20);
            this.numSerierDelOvelse8.TabIndex = 19;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(489, 232);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(37, 13);
            this.label37.TabIndex = 81;
            this.label37.Text = "Serier:";
            // 
            // txtNavnDelOvelse8
            // 
            this.txtNavnDelOvelse8.Location = new System.Drawing.Point(314, 228);
            this.txtNavnDelOvelse8.Name = "txtNavnDelOvelse8";
            this.txtNavnDelOvelse8.Size = new System.Drawing.Size(166, 20);
            this.txtNavnDelOvelse8.TabIndex = 18;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(238, 232);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(66, 13);
            this.label39.TabIndex = 80;
            this.label39.Text = "Deløvelse 8:";
            // 
            // numSerierDelOvelse7
            // 
            this.numSerierDelOvelse7.Location = new System.Drawing.Point(549, 202);
            this.numSerierDelOvelse7.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numSerierDelOvelse7.Name = "numSerierDelOvelse7";
            this.numSerierDelOvelse7.Size = new System.Drawing.Size(34, 20);
            this.numSerierDelOvelse7.TabIndex = 17;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(489, 206);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(37, 13);
            this.label35.TabIndex = 77;
            this.label35.Text = "Serier:";
            // 
            // txtNavnDelOvelse7
            // 
            this.txtNavnDelOvelse7.Location = new System.Drawing.Point(314, 202);
            this.txtNavnDelOvelse7.Name = "txtNavnDelOvelse7";
            this.txtNavnDelOvelse7.Size = new System.Drawing.Size(166, 20);
            this.txtNavnDelOvelse7.TabIndex = 16;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(238, 206);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(66, 13);
            this.label36.TabIndex = 76;
            this.label36.Text = "Deløvelse 7:";
            // 
            // txtKortNavnOvelse
            // 
            this.txtKortNavnOvelse.Location = new System.Drawing.Point(434, 25);
            this.txtKortNavnOvelse.Name = "txtKortNavnOvelse";
            this.txtKortNavnOvelse.Size = new System.Drawing.Size(46, 20);
            this.txtKortNavnOvelse.TabIndex = 2;
            // 
            // numKlasseB
            // 
            this.numKlasseB.Location = new System.Drawing.Point(440, 278);
            this.numKlasseB.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numKlasseB.Name = "numKlasseB";
            this.numKlasseB.Size = new System.Drawing.Size(40, 20);
            this.numKlasseB.TabIndex = 25;
            // 
            // numKlasseA
            // 
            this.numKlasseA.Location = new System.Drawing.Point(394, 278);
            this.numKlasseA.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numKlasseA.Name = "numKlasseA";
            this.numKlasseA.Size = new System.Drawing.Size(40, 20);
            this.numKlasseA.TabIndex = 24;
            // 
            // chkKlasseforing
            // 
            this.chkKlasseforing.AutoSize = true;
            this.chkKlasseforing.Location = new System.Drawing.Point(241, 279);
            this.chkKlasseforing.Name = "chkKlasseforing";
            this.chkKlasseforing.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkKlasseforing.Size = new System.Drawing.Size(121, 17);
            this.chkKlasseforing.TabIndex = 23;
            this.chkKlasseforing.Text = "Opprykkskrav (A B):";
            this.chkKlasseforing.UseVisualStyleBackColor = true;
            this.chkKlasseforing.CheckedChanged += new System.EventHandler(this.chkKlasseforing_CheckedChanged);
            // 
            // numOvSkuddPerSerie
            // 
            this.numOvSkuddPerSerie.Location = new System.Drawing.Point(549, 25);
            this.numOvSkuddPerSerie.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numOvSkuddPerSerie.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numOvSkuddPerSerie.Name = "numOvSkuddPerSerie";
            this.numOvSkuddPerSerie.Size = new System.Drawing.Size(34, 20);
            this.numOvSkuddPerSerie.TabIndex = 3;
            this.numOvSkuddPerSerie.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(489, 29);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "Reg/Serie:";
            // 
            // numSerierDelOvelse6
            // 
            this.numSerierDelOvelse6.Location = new System.Drawing.Point(549, 176);
            this.numSerierDelOvelse6.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numSerierDelOvelse6.Name = "numSerierDelOvelse6";
            this.numSerierDelOvelse6.Size = new System.Drawing.Size(34, 20);
            this.numSerierDelOvelse6.TabIndex = 15;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(489, 180);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(37, 13);
            this.label21.TabIndex = 47;
            this.label21.Text = "Serier:";
            // 
            // txtNavnDelOvelse6
            // 
            this.txtNavnDelOvelse6.Location = new System.Drawing.Point(314, 176);
            this.txtNavnDelOvelse6.Name = "txtNavnDelOvelse6";
            this.txtNavnDelOvelse6.Size = new System.Drawing.Size(166, 20);
            this.txtNavnDelOvelse6.TabIndex = 14;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(238, 180);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(66, 13);
            this.label22.TabIndex = 45;
            this.label22.Text = "Deløvelse 6:";
            // 
            // numSerierDelOvelse5
            // 
            this.numSerierDelOvelse5.Location = new System.Drawing.Point(549, 151);
            this.numSerierDelOvelse5.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numSerierDelOvelse5.Name = "numSerierDelOvelse5";
            this.numSerierDelOvelse5.Size = new System.Drawing.Size(34, 20);
            this.numSerierDelOvelse5.TabIndex = 13;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(489, 155);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(37, 13);
            this.label19.TabIndex = 43;
            this.label19.Text = "Serier:";
            // 
            // txtNavnDelOvelse5
            // 
            this.txtNavnDelOvelse5.Location = new System.Drawing.Point(314, 151);
            this.txtNavnDelOvelse5.Name = "txtNavnDelOvelse5";
            this.txtNavnDelOvelse5.Size = new System.Drawing.Size(166, 20);
            this.txtNavnDelOvelse5.TabIndex = 12;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(238, 155);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(66, 13);
            this.label20.TabIndex = 41;
            this.label20.Text = "Deløvelse 5:";
            // 
            // numSerierDelOvelse4
            // 
            this.numSerierDelOvelse4.Location = new System.Drawing.Point(549, 126);
            this.numSerierDelOvelse4.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numSerierDelOvelse4.Name = "numSerierDelOvelse4";
            this.numSerierDelOvelse4.Size = new System.Drawing.Size(34, 20);
            this.numSerierDelOvelse4.TabIndex = 11;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(489, 130);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(37, 13);
            this.label17.TabIndex = 39;
            this.label17.Text = "Serier:";
            // 
            // txtNavnDelOvelse4
            // 
            this.txtNavnDelOvelse4.Location = new System.Drawing.Point(314, 126);
            this.txtNavnDelOvelse4.Name = "txtNavnDelOvelse4";
            this.txtNavnDelOvelse4.Size = new System.Drawing.Size(166, 20);
            this.txtNavnDelOvelse4.TabIndex = 10;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(238, 130);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(66, 13);
            this.label18.TabIndex = 37;
            this.label18.Text = "Deløvelse 4:";
            // 
            // numSerierDelOvelse3
            // 
            this.numSerierDelOvelse3.Location = new System.Drawing.Point(549, 101);
            this.numSerierDelOvelse3.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numSerierDelOvelse3.Name = "numSerierDelOvelse3";
            this.numSerierDelOvelse3.Size = new System.Drawing.Size(34, 20);
            this.numSerierDelOvelse3.TabIndex = 9;
            this.numSerierDelOvelse3.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(489, 105);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(37, 13);
            this.label15.TabIndex = 35;
            this.label15.Text = "Serier:";
            // 
            // txtNavnDelOvelse3
            // 
            this.txtNavnDelOvelse3.Location = new System.Drawing.Point(314, 101);
            this.txtNavnDelOvelse3.Name = "txtNavnDelOvelse3";
            this.txtNavnDelOvelse3.Size = new System.Drawing.Size(166, 20);
            this.txtNavnDelOvelse3.TabIndex = 8;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(238, 105);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(66, 13);
            this.label16.TabIndex = 33;
            this.label16.Text = "Deløvelse 3:";
            // 
            // numSerierDelOvelse2
            // 
            this.numSerierDelOvelse2.Location = new System.Drawing.Point(549, 76);
            this.numSerierDelOvelse2.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numSerierDelOvelse2.Name = "numSerierDelOvelse2";
            this.numSerierDelOvelse2.Size = new System.Drawing.Size(34, 20);
            this.numSerierDelOvelse2.TabIndex = 7;
            this.numSerierDelOvelse2.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(489, 80);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(37, 13);
            this.label13.TabIndex = 31;
            this.label13.Text = "Serier:";
            // 
            // txtNavnDelOvelse2
            // 
            this.txtNavnDelOvelse2.Location = new System.Drawing.Point(314, 76);
            this.txtNavnDelOvelse2.Name = "txtNavnDelOvelse2";
            this.txtNavnDelOvelse2.Size = new System.Drawing.Size(166, 20);
            this.txtNavnDelOvelse2.TabIndex = 6;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(238, 80);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(66, 13);
            this.label14.TabIndex = 29;
            this.label14.Text = "Deløvelse 2:";
            // 
            // numSerierDelOvelse1
            // 
            this.numSerierDelOvelse1.Location = new System.Drawing.Point(549, 51);
            this.numSerierDelOvelse1.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numSerierDelOvelse1.Name = "numSerierDelOvelse1";
            this.numSerierDelOvelse1.Size = new System.Drawing.Size(34, 20);
            this.numSerierDelOvelse1.TabIndex = 5;
            this.numSerierDelOvelse1.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(489, 55);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(37, 13);
            this.label12.TabIndex = 27;
            this.label12.Text = "Serier:";
            // 
            // txtNavnDelOvelse1
            // 
            this.txtNavnDelOvelse1.Location = new System.Drawing.Point(314, 51);
            this.txtNavnDelOvelse1.Name = "txtNavnDelOvelse1";
            this.txtNavnDelOvelse1.Size = new System.Drawing.Size(166, 20);
            this.txtNavnDelOvelse1.TabIndex = 4;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(238, 55);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(66, 13);
            this.label11.TabIndex = 25;
            this.label11.Text = "Deløvelse 1:";
            // 
            // btnLagreOvelse
            // 
            this.btnLagreOvelse.Location = new System.Drawing.Point(599, 24);
            this.btnLagreOvelse.Name = "btnLagreOvelse";
            this.btnLagreOvelse.Size = new System.Drawing.Size(75, 23);
            this.btnLagreOvelse.TabIndex = 26;
            this.btnLagreOvelse.Text = "Lagre";
            this.btnLagreOvelse.UseVisualStyleBackColor = true;
            this.btnLagreOvelse.Click += new System.EventHandler(this.btnLagreOvelse_Click);
            // 
            // btnSlettOvelse
            // 
            this.btnSlettOvelse.Location = new System.Drawing.Point(599, 279);
            this.btnSlettOvelse.Name = "btnSlettOvelse";
            this.btnSlettOvelse.Size = new System.Drawing.Size(75, 23);
            this.btnSlettOvelse.TabIndex = 28;
            this.btnSlettOvelse.TabStop = false;
            this.btnSlettOvelse.Text = "Slett";
            this.btnSlettOvelse.UseVisualStyleBackColor = true;
            this.btnSlettOvelse.Click += new System.EventHandler(this.btnSlettOvelse_Click);
            // 
            // btnNyOvelse
            // 
            this.btnNyOvelse.Location = new System.Drawing.Point(599, 53);
            this.btnNyOvelse.Name = "btnNyOvelse";
            this.btnNyOvelse.Size = new System.Drawing.Size(75, 23);
            this.btnNyOvelse.TabIndex = 27;
            this.btnNyOvelse.Text = "Legg til";
            this.btnNyOvelse.UseVisualStyleBackColor = true;
            this.btnNyOvelse.Click += new System.EventHandler(this.btnNyOvelse_Click);
            // 
            // txtNavnOvelse
            // 
            this.txtNavnOvelse.Location = new System.Drawing.Point(314, 25);
            this.txtNavnOvelse.Name = "txtNavnOvelse";
            this.txtNavnOvelse.Size = new System.Drawing.Size(114, 20);
            this.txtNavnOvelse.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(238, 28);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(36, 13);
            this.label10.TabIndex = 16;
            this.label10.Text = "Navn:";
            // 
            // listViewOvelse
            // 
            this.listViewOvelse.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.listViewOvelse.FullRowSelect = true;
            this.listViewOvelse.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewOvelse.HideSelection = false;
            this.listViewOvelse.Location = new System.Drawing.Point(18, 24);
            this.listViewOvelse.MultiSelect = false;
            this.listViewOvelse.Name = "listViewOvelse";
            this.listViewOvelse.Size = new System.Drawing.Size(200, 296);
            this.listViewOvelse.TabIndex = 0;
            this.listViewOvelse.UseCompatibleStateImageBehavior = false;
            this.listViewOvelse.View = System.Windows.Forms.View.Details;
            this.listViewOvelse.SelectedIndexChanged += new System.EventHandler(this.listViewOvelse_SelectedIndexChanged);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Navn";
            this.columnHeader3.Width = 132;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnHovedGrupClear);
            this.groupBox1.Controls.Add(this.cmboOvBanetype);
            this.groupBox1.Controls.Add(this.label31);
            this.groupBox1.Controls.Add(this.btnLagreHOvelse);
            this.groupBox1.Controls.Add(this.cmboRangering);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.btnSlettHOvelse);
            this.groupBox1.Controls.Add(this.btnNyHOvelse);
            this.groupBox1.Controls.Add(this.txtNavnHOvelse);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.listViewHoOvelse);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(695, 198);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Hovedgruppering";
            // 
            // btnHovedGrupClear
            // 
            this.btnHovedGrupClear.Image = global::SFP.Properties.Resources.nifEraseTropBlue32;
            this.btnHovedGrupClear.Location = new System.Drawing.Point(615, 91);
            this.btnHovedGrupClear.Name = "btnHovedGrupClear";
            this.btnHovedGrupClear.Size = new System.Drawing.Size(40, 40);
            this.btnHovedGrupClear.TabIndex = 6;
            this.btnHovedGrupClear.TabStop = false;
            this.btnHovedGrupClear.UseVisualStyleBackColor = true;
            this.btnHovedGrupClear.Click += new System.EventHandler(this.btnHovedGrupClear_Click);
            // 
            // cmboOvBanetype
            // 
            this.cmboOvBanetype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboOvBanetype.FormattingEnabled = true;
            this.cmboOvBanetype.Location = new System.Drawing.Point(314, 74);
            this.cmboOvBanetype.Name = "cmboOvBanetype";
            this.cmboOvBanetype.Size = new System.Drawing.Size(200, 21);
            this.cmboOvBanetype.TabIndex = 3;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(238, 77);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(55, 13);
            this.label31.TabIndex = 23;
            this.label31.Text = "Banetype:";
            // 
            // btnLagreHOvelse
            // 
            this.btnLagreHOvelse.Location = new System.Drawing.Point(599, 21);
            this.btnLagreHOvelse.Name = "btnLagreHOvelse";
            this.btnLagreHOvelse.Size = new System.Drawing.Size(75, 23);
            this.btnLagreHOvelse.TabIndex = 4;
            this.btnLagreHOvelse.Text = "Lagre";
            this.btnLagreHOvelse.UseVisualStyleBackColor = true;
            this.btnLagreHOvelse.Click += new System.EventHandler(this.btnLagreHOvelse_Click);
            // 
            // cmboRangering
            // 
            this.cmboRangering.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboRangering.FormattingEnabled = true;
            this.cmboRangering.Location = new System.Drawing.Point(314, 47);
            this.cmboRangering.Name = "cmboRangering";
            this.cmboRangering.Size = new System.Drawing.Size(200, 21);
            this.cmboRangering.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(238, 50);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 13);
            this.label8.TabIndex = 20;
            this.label8.Text = "Rangering:";
            // 
            // btnSlettHOvelse
            // 
            this.btnSlettHOvelse.Location = new System.Drawing.Point(599, 154);
            this.btnSlettHOvelse.Name = "btnSlettHOvelse";
            this.btnSlettHOvelse.Size = new System.Drawing.Size(75, 23);
            this.btnSlettHOvelse.TabIndex = 7;
            this.btnSlettHOvelse.TabStop = false;
            this.btnSlettHOvelse.Text = "Slett";
            this.btnSlettHOvelse.UseVisualStyleBackColor = true;
            this.btnSlettHOvelse.Click += new System.EventHandler(this.btnSlettHOvelse_Click);
            // 
            // btnNyHOvelse
            // 
            this.btnNyHOvelse.Location = new System.Drawing.Point(599, 50);
            this.btnNyHOvelse.Name = "btnNyHOvelse";
            this.btnNyHOvelse.Size = new System.Drawing.Size(75, 23);
            this.btnNyHOvelse.TabIndex = 5;
            this.btnNyHOvelse.Text = "Legg til";
            this.btnNyHOvelse.UseVisualStyleBackColor = true;
            this.btnNyHOvelse.Click += new System.EventHandler(this.btnNyHOvelse_Click);
            // 
            // txtNavnHOvelse
            // 
            this.txtNavnHOvelse.Location = new System.Drawing.Point(314, 21);
            this.txtNavnHOvelse.Name = "txtNavnHOvelse";
            this.txtNavnHOvelse.Size = new System.Drawing.Size(200, 20);
            this.txtNavnHOvelse.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(238, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(36, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Navn:";
            // 
            // listViewHoOvelse
            // 
            this.listViewHoOvelse.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.listViewHoOvelse.FullRowSelect = true;
            this.listViewHoOvelse.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewHoOvelse.HideSelection = false;
            this.listViewHoOvelse.Location = new System.Drawing.Point(18, 21);
            this.listViewHoOvelse.MultiSelect = false;
            this.listViewHoOvelse.Name = "listViewHoOvelse";
            this.listViewHoOvelse.Size = new System.Drawing.Size(200, 156);
            this.listViewHoOvelse.TabIndex = 0;
            this.listViewHoOvelse.UseCompatibleStateImageBehavior = false;
            this.listViewHoOvelse.View = System.Windows.Forms.View.Details;
            this.listViewHoOvelse.SelectedIndexChanged += new System.EventHandler(this.listViewHoOvelse_SelectedIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Navn";
            this.columnHeader2.Width = 132;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.btnKlasseReset);
            this.tabPage5.Controls.Add(this.groupBox7);
            this.tabPage5.Controls.Add(this.groupBox6);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(720, 671);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Klasser";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // btnKlasseReset
            // 
            this.btnKlasseReset.Location = new System.Drawing.Point(594, 394);
            this.btnKlasseReset.Name = "btnKlasseReset";
            this.btnKlasseReset.Size = new System.Drawing.Size(75, 23);
            this.btnKlasseReset.TabIndex = 0;
            this.btnKlasseReset.TabStop = false;
            this.btnKlasseReset.Text = "Tilbakestill";
            this.btnKlasseReset.UseVisualStyleBackColor = true;
            this.btnKlasseReset.Click += new System.EventHandler(this.btnKlasseReset_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.chkMKlassePremiering);
            this.groupBox7.Controls.Add(this.chkMKlassePlToMedalje);
            this.groupBox7.Controls.Add(this.chkMKlasseFinale);
            this.groupBox7.Controls.Add(this.chkMKlasseMedaljeJr);
            this.groupBox7.Controls.Add(this.chkMKlasseOmsk);
            this.groupBox7.Controls.Add(this.btnLagreMKlasse);
            this.groupBox7.Controls.Add(this.label49);
            this.groupBox7.Controls.Add(this.listViewMKlasser);
            this.groupBox7.Controls.Add(this.txtMKlasseNavn);
            this.groupBox7.Location = new System.Drawing.Point(12, 197);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(695, 179);
            this.groupBox7.TabIndex = 2;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Mesterskap";
            // 
            // chkMKlassePremiering
            // 
            this.chkMKlassePremiering.AutoSize = true;
            this.chkMKlassePremiering.Enabled = false;
            this.chkMKlassePremiering.Location = new System.Drawing.Point(342, 146);
            this.chkMKlassePremiering.Name = "chkMKlassePremiering";
            this.chkMKlassePremiering.Size = new System.Drawing.Size(101, 17);
            this.chkMKlassePremiering.TabIndex = 6;
            this.chkMKlassePremiering.Text = "Premiering (NM)";
            this.chkMKlassePremiering.UseVisualStyleBackColor = true;
            // 
            // chkMKlassePlToMedalje
            // 
            this.chkMKlassePlToMedalje.AutoSize = true;
            this.chkMKlassePlToMedalje.Location = new System.Drawing.Point(342, 77);
            this.chkMKlassePlToMedalje.Name = "chkMKlassePlToMedalje";
            this.chkMKlassePlToMedalje.Size = new System.Drawing.Size(96, 17);
            this.chkMKlassePlToMedalje.TabIndex = 3;
            this.chkMKlassePlToMedalje.Text = "Medaljevisning";
            this.chkMKlassePlToMedalje.UseVisualStyleBackColor = true;
            // 
            // chkMKlasseFinale
            // 
            this.chkMKlasseFinale.AutoSize = true;
            this.chkMKlasseFinale.Location = new System.Drawing.Point(342, 100);
            this.chkMKlasseFinale.Name = "chkMKlasseFinale";
            this.chkMKlasseFinale.Size = new System.Drawing.Size(80, 17);
            this.chkMKlasseFinale.TabIndex = 4;
            this.chkMKlasseFinale.Text = "Finale (NM)";
            this.chkMKlasseFinale.UseVisualStyleBackColor = true;
            // 
            // chkMKlasseMedaljeJr
            // 
            this.chkMKlasseMedaljeJr.AutoSize = true;
            this.chkMKlasseMedaljeJr.Location = new System.Drawing.Point(342, 54);
            this.chkMKlasseMedaljeJr.Name = "chkMKlasseMedaljeJr";
            this.chkMKlasseMedaljeJr.Size = new System.Drawing.Size(187, 17);
            this.chkMKlasseMedaljeJr.TabIndex = 2;
            this.chkMKlasseMedaljeJr.Text = "Medalje for alle på 1-3 plass (Jr/U)";
            this.chkMKlasseMedaljeJr.UseVisualStyleBackColor = true;
            // 
            // chkMKlasseOmsk
            // 
            this.chkMKlasseOmsk.AutoSize = true;
            this.chkMKlasseOmsk.Location = new System.Drawing.Point(342, 123);
            this.chkMKlasseOmsk.Name = "chkMKlasseOmsk";
            this.chkMKlasseOmsk.Size = new System.Drawing.Size(153, 17);
            this.chkMKlasseOmsk.TabIndex = 5;
            this.chkMKlasseOmsk.Text = "Omskyting på medaljeplass";
            this.chkMKlasseOmsk.UseVisualStyleBackColor = true;
            // 
            // btnLagreMKlasse
            // 
            this.btnLagreMKlasse.Location = new System.Drawing.Point(582, 19);
            this.btnLagreMKlasse.Name = "btnLagreMKlasse";
            this.btnLagreMKlasse.Size = new System.Drawing.Size(75, 23);
            this.btnLagreMKlasse.TabIndex = 7;
            this.btnLagreMKlasse.Text = "Lagre";
            this.btnLagreMKlasse.UseVisualStyleBackColor = true;
            this.btnLagreMKlasse.Click += new System.EventHandler(this.btnLagreMKlasse_Click);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(237, 25);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(36, 13);
            this.label49.TabIndex = 3;
            this.label49.Text = "Navn:";
            // 
            // listViewMKlasser
            // 
            this.listViewMKlasser.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6});
            this.listViewMKlasser.FullRowSelect = true;
            this.listViewMKlasser.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewMKlasser.HideSelection = false;
            this.listViewMKlasser.Location = new System.Drawing.Point(18, 21);
            this.listViewMKlasser.MultiSelect = false;
            this.listViewMKlasser.Name = "listViewMKlasser";
            this.listViewMKlasser.Size = new System.Drawing.Size(200, 137);
            this.listViewMKlasser.TabIndex = 0;
            this.listViewMKlasser.UseCompatibleStateImageBehavior = false;
            this.listViewMKlasser.View = System.Windows.Forms.View.Details;
            this.listViewMKlasser.SelectedIndexChanged += new System.EventHandler(this.listViewMKlasser_SelectedIndexChanged);
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Navn";
            this.columnHeader6.Width = 116;
            // 
            // txtMKlasseNavn
            // 
            this.txtMKlasseNavn.Enabled = false;
            this.txtMKlasseNavn.Location = new System.Drawing.Point(342, 21);
            this.txtMKlasseNavn.Name = "txtMKlasseNavn";
            this.txtMKlasseNavn.Size = new System.Drawing.Size(200, 20);
            this.txtMKlasseNavn.TabIndex = 1;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.chkKlassePremiering);
            this.groupBox6.Controls.Add(this.chkKlasseRang);
            this.groupBox6.Controls.Add(this.btnLagreKlasse);
            this.groupBox6.Controls.Add(this.label50);
            this.groupBox6.Controls.Add(this.listViewKlasser);
            this.groupBox6.Controls.Add(this.txtKlasseNavn);
            this.groupBox6.Location = new System.Drawing.Point(12, 12);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(695, 179);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Åpne";
            // 
            // chkKlassePremiering
            // 
            this.chkKlassePremiering.AutoSize = true;
            this.chkKlassePremiering.Enabled = false;
            this.chkKlassePremiering.Location = new System.Drawing.Point(342, 70);
            this.chkKlassePremiering.Name = "chkKlassePremiering";
            this.chkKlassePremiering.Size = new System.Drawing.Size(75, 17);
            this.chkKlassePremiering.TabIndex = 3;
            this.chkKlassePremiering.Text = "Premiering";
            this.chkKlassePremiering.UseVisualStyleBackColor = true;
            // 
            // chkKlasseRang
            // 
            this.chkKlasseRang.AutoSize = true;
            this.chkKlasseRang.Location = new System.Drawing.Point(342, 47);
            this.chkKlasseRang.Name = "chkKlasseRang";
            this.chkKlasseRang.Size = new System.Drawing.Size(75, 17);
            this.chkKlasseRang.TabIndex = 2;
            this.chkKlasseRang.Text = "Rangering";
            this.chkKlasseRang.UseVisualStyleBackColor = true;
            // 
            // btnLagreKlasse
            // 
            this.btnLagreKlasse.Location = new System.Drawing.Point(582, 19);
            this.btnLagreKlasse.Name = "btnLagreKlasse";
            this.btnLagreKlasse.Size = new System.Drawing.Size(75, 23);
            this.btnLagreKlasse.TabIndex = 4;
            this.btnLagreKlasse.Text = "Lagre";
            this.btnLagreKlasse.UseVisualStyleBackColor = true;
            this.btnLagreKlasse.Click += new System.EventHandler(this.btnLagreKlasse_Click);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(237, 24);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(36, 13);
            this.label50.TabIndex = 3;
            this.label50.Text = "Navn:";
            // 
            // listViewKlasser
            // 
            this.listViewKlasser.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5});
            this.listViewKlasser.FullRowSelect = true;
            this.listViewKlasser.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewKlasser.HideSelection = false;
            this.listViewKlasser.Location = new System.Drawing.Point(18, 21);
            this.listViewKlasser.MultiSelect = false;
            this.listViewKlasser.Name = "listViewKlasser";
            this.listViewKlasser.Size = new System.Drawing.Size(200, 137);
            this.listViewKlasser.TabIndex = 0;
            this.listViewKlasser.UseCompatibleStateImageBehavior = false;
            this.listViewKlasser.View = System.Windows.Forms.View.Details;
            this.listViewKlasser.SelectedIndexChanged += new System.EventHandler(this.listViewKlasser_SelectedIndexChanged);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Navn";
            this.columnHeader5.Width = 116;
            // 
            // txtKlasseNavn
            // 
            this.txtKlasseNavn.Enabled = false;
            this.txtKlasseNavn.Location = new System.Drawing.Point(342, 21);
            this.txtKlasseNavn.Name = "txtKlasseNavn";
            this.txtKlasseNavn.Size = new System.Drawing.Size(200, 20);
            this.txtKlasseNavn.TabIndex = 1;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox9);
            this.tabPage2.Controls.Add(this.groupBox8);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(720, 671);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Skytebaner";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.btnLagreBaneType);
            this.groupBox9.Controls.Add(this.btnSlettBaneType);
            this.groupBox9.Controls.Add(this.btnNyBaneType);
            this.groupBox9.Controls.Add(this.label4);
            this.groupBox9.Controls.Add(this.listViewBaneType);
            this.groupBox9.Controls.Add(this.txtBaneTypeNavn);
            this.groupBox9.Location = new System.Drawing.Point(12, 318);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(695, 147);
            this.groupBox9.TabIndex = 2;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Banetype";
            this.groupBox9.Visible = false;
            // 
            // btnLagreBaneType
            // 
            this.btnLagreBaneType.Location = new System.Drawing.Point(582, 19);
            this.btnLagreBaneType.Name = "btnLagreBaneType";
            this.btnLagreBaneType.Size = new System.Drawing.Size(75, 23);
            this.btnLagreBaneType.TabIndex = 2;
            this.btnLagreBaneType.Text = "Lagre";
            this.btnLagreBaneType.UseVisualStyleBackColor = true;
            this.btnLagreBaneType.Click += new System.EventHandler(this.btnLagreBaneType_Click);
            // 
            // btnSlettBaneType
            // 
            this.btnSlettBaneType.Location = new System.Drawing.Point(582, 110);
            this.btnSlettBaneType.Name = "btnSlettBaneType";
            this.btnSlettBaneType.Size = new System.Drawing.Size(75, 23);
            this.btnSlettBaneType.TabIndex = 4;
            this.btnSlettBaneType.TabStop = false;
            this.btnSlettBaneType.Text = "Slett";
            this.btnSlettBaneType.UseVisualStyleBackColor = true;
            this.btnSlettBaneType.Click += new System.EventHandler(this.btnSlettBaneType_Click);
            // 
            // btnNyBaneType
            // 
            this.btnNyBaneType.Location = new System.Drawing.Point(582, 48);
            this.btnNyBaneType.Name = "btnNyBaneType";
            this.btnNyBaneType.Size = new System.Drawing.Size(75, 23);
            this.btnNyBaneType.TabIndex = 3;
            this.btnNyBaneType.Text = "Legg til";
            this.btnNyBaneType.UseVisualStyleBackColor = true;
            this.btnNyBaneType.Click += new System.EventHandler(this.btnNyBaneType_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(237, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Navn:";
            // 
            // listViewBaneType
            // 
            this.listViewBaneType.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8});
            this.listViewBaneType.FullRowSelect = true;
            this.listViewBaneType.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewBaneType.HideSelection = false;
            this.listViewBaneType.Location = new System.Drawing.Point(18, 21);
            this.listViewBaneType.MultiSelect = false;
            this.listViewBaneType.Name = "listViewBaneType";
            this.listViewBaneType.Size = new System.Drawing.Size(200, 112);
            this.listViewBaneType.TabIndex = 0;
            this.listViewBaneType.UseCompatibleStateImageBehavior = false;
            this.listViewBaneType.View = System.Windows.Forms.View.Details;
            this.listViewBaneType.SelectedIndexChanged += new System.EventHandler(this.listViewBaneType_SelectedIndexChanged);
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Navn";
            this.columnHeader8.Width = 132;
            // 
            // txtBaneTypeNavn
            // 
            this.txtBaneTypeNavn.Location = new System.Drawing.Point(342, 21);
            this.txtBaneTypeNavn.Name = "txtBaneTypeNavn";
            this.txtBaneTypeNavn.Size = new System.Drawing.Size(200, 20);
            this.txtBaneTypeNavn.TabIndex = 1;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.btnLagreBaneLok);
            this.groupBox8.Controls.Add(this.btnSlettBaneLok);
            this.groupBox8.Controls.Add(this.btnNyBaneLok);
            this.groupBox8.Controls.Add(this.label3);
            this.groupBox8.Controls.Add(this.listViewBaneLok);
            this.groupBox8.Controls.Add(this.txtBaneLokNavn);
            this.groupBox8.Location = new System.Drawing.Point(12, 165);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(695, 147);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Banelokasjon";
            // 
            // btnLagreBaneLok
            // 
            this.btnLagreBaneLok.Location = new System.Drawing.Point(582, 19);
            this.btnLagreBaneLok.Name = "btnLagreBaneLok";
            this.btnLagreBaneLok.Size = new System.Drawing.Size(75, 23);
            this.btnLagreBaneLok.TabIndex = 2;
            this.btnLagreBaneLok.Text = "Lagre";
            this.btnLagreBaneLok.UseVisualStyleBackColor = true;
            this.btnLagreBaneLok.Click += new System.EventHandler(this.btnLagreBaneLok_Click);
            // 
            // btnSlettBaneLok
            // 
            this.btnSlettBaneLok.Location = new System.Drawing.Point(582, 110);
            this.btnSlettBaneLok.Name = "btnSlettBaneLok";
            this.btnSlettBaneLok.Size = new System.Drawing.Size(75, 23);
            this.btnSlettBaneLok.TabIndex = 4;
            this.btnSlettBaneLok.TabStop = false;
            this.btnSlettBaneLok.Text = "Slett";
            this.btnSlettBaneLok.UseVisualStyleBackColor = true;
            this.btnSlettBaneLok.Click += new System.EventHandler(this.btnSlettBaneLok_Click);
            // 
            // btnNyBaneLok
            // 
            this.btnNyBaneLok.Location = new System.Drawing.Point(582, 48);
            this.btnNyBaneLok.Name = "btnNyBaneLok";
            this.btnNyBaneLok.Size = new System.Drawing.Size(75, 23);
            this.btnNyBaneLok.TabIndex = 3;
            this.btnNyBaneLok.Text = "Legg til";
            this.btnNyBaneLok.UseVisualStyleBackColor = true;
            this.btnNyBaneLok.Click += new System.EventHandler(this.btnNyBaneLok_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(237, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Navn:";
            // 
            // listViewBaneLok
            // 
            this.listViewBaneLok.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7});
            this.listViewBaneLok.FullRowSelect = true;
            this.listViewBaneLok.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewBaneLok.HideSelection = false;
            this.listViewBaneLok.Location = new System.Drawing.Point(18, 21);
            this.listViewBaneLok.MultiSelect = false;
            this.listViewBaneLok.Name = "listViewBaneLok";
            this.listViewBaneLok.Size = new System.Drawing.Size(200, 112);
            this.listViewBaneLok.TabIndex = 0;
            this.listViewBaneLok.UseCompatibleStateImageBehavior = false;
            this.listViewBaneLok.View = System.Windows.Forms.View.Details;
            this.listViewBaneLok.SelectedIndexChanged += new System.EventHandler(this.listViewBaneLok_SelectedIndexChanged);
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Navn";
            this.columnHeader7.Width = 132;
            // 
            // txtBaneLokNavn
            // 
            this.txtBaneLokNavn.Location = new System.Drawing.Point(342, 21);
            this.txtBaneLokNavn.Name = "txtBaneLokNavn";
            this.txtBaneLokNavn.Size = new System.Drawing.Size(200, 20);
            this.txtBaneLokNavn.TabIndex = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.cmboBaneType);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.cmboBaneLok);
            this.groupBox3.Controls.Add(this.btnLagreBane);
            this.groupBox3.Controls.Add(this.btnSlettBane);
            this.groupBox3.Controls.Add(this.btnNyBane);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.listViewBaner);
            this.groupBox3.Controls.Add(this.txtBaneNavn);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.numStandPl);
            this.groupBox3.Location = new System.Drawing.Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(695, 147);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Bane";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(237, 77);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 13);
            this.label6.TabIndex = 46;
            this.label6.Text = "Banetype:";
            // 
            // cmboBaneType
            // 
            this.cmboBaneType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboBaneType.FormattingEnabled = true;
            this.cmboBaneType.Location = new System.Drawing.Point(342, 74);
            this.cmboBaneType.Name = "cmboBaneType";
            this.cmboBaneType.Size = new System.Drawing.Size(200, 21);
            this.cmboBaneType.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(237, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 13);
            this.label5.TabIndex = 44;
            this.label5.Text = "Banelokasjon:";
            // 
            // cmboBaneLok
            // 
            this.cmboBaneLok.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboBaneLok.FormattingEnabled = true;
            this.cmboBaneLok.Location = new System.Drawing.Point(342, 47);
            this.cmboBaneLok.Name = "cmboBaneLok";
            this.cmboBaneLok.Size = new System.Drawing.Size(200, 21);
            this.cmboBaneLok.TabIndex = 2;
            // 
            // btnLagreBane
            // 
            this.btnLagreBane.Location = new System.Drawing.Point(582, 19);
            this.btnLagreBane.Name = "btnLagreBane";
            this.btnLagreBane.Size = new System.Drawing.Size(75, 23);
            this.btnLagreBane.TabIndex = 5;
            this.btnLagreBane.Text = "Lagre";
            this.btnLagreBane.UseVisualStyleBackColor = true;
            this.btnLagreBane.Click += new System.EventHandler(this.btnLagreBane_Click);
            // 
            // btnSlettBane
            // 
            this.btnSlettBane.Location = new System.Drawing.Point(582, 110);
            this.btnSlettBane.Name = "btnSlettBane";
            this.btnSlettBane.Size = new System.Drawing.Size(75, 23);
            this.btnSlettBane.TabIndex = 7;
            this.btnSlettBane.TabStop = false;
            this.btnSlettBane.Text = "Slett";
            this.btnSlettBane.UseVisualStyleBackColor = true;
            this.btnSlettBane.Click += new System.EventHandler(this.btnSlettBane_Click);
            // 
            // btnNyBane
            // 
            this.btnNyBane.Location = new System.Drawing.Point(582, 48);
            this.btnNyBane.Name = "btnNyBane";
            this.btnNyBane.Size = new System.Drawing.Size(75, 23);
            this.btnNyBane.TabIndex = 6;
            this.btnNyBane.Text = "Legg til";
            this.btnNyBane.UseVisualStyleBackColor = true;
            this.btnNyBane.Click += new System.EventHandler(this.btnNyBane_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(237, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Navn:";
            // 
            // listViewBaner
            // 
            this.listViewBaner.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewBaner.FullRowSelect = true;
            this.listViewBaner.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewBaner.HideSelection = false;
            this.listViewBaner.Location = new System.Drawing.Point(18, 21);
            this.listViewBaner.MultiSelect = false;
            this.listViewBaner.Name = "listViewBaner";
            this.listViewBaner.Size = new System.Drawing.Size(200, 112);
            this.listViewBaner.TabIndex = 0;
            this.listViewBaner.UseCompatibleStateImageBehavior = false;
            this.listViewBaner.View = System.Windows.Forms.View.Details;
            this.listViewBaner.SelectedIndexChanged += new System.EventHandler(this.listViewBaner_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Navn";
            this.columnHeader1.Width = 132;
            // 
            // txtBaneNavn
            // 
            this.txtBaneNavn.Location = new System.Drawing.Point(342, 21);
            this.txtBaneNavn.Name = "txtBaneNavn";
            this.txtBaneNavn.Size = new System.Drawing.Size(200, 20);
            this.txtBaneNavn.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(237, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Antall skiver:";
            // 
            // numStandPl
            // 
            this.numStandPl.Location = new System.Drawing.Point(342, 101);
            this.numStandPl.Name = "numStandPl";
            this.numStandPl.Size = new System.Drawing.Size(44, 20);
            this.numStandPl.TabIndex = 4;
            this.numStandPl.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // SfpConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScrollMinSize = new System.Drawing.Size(680, 695);
            this.ClientSize = new System.Drawing.Size(728, 697);
            this.Controls.Add(this.tabControl);
            this.Name = "SfpConfig";
            this.TabText = "Stevnekonfigurasjon";
            this.Text = " Stevnekonfigurasjon";
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxPoengFelt3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRedusertFeltAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxPoengFelt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxPoengFelt1)).EndInit();
            this.stevneCtxMnu.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPremBestPrem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPremPrAndel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPremStartKont)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSerierDelOvelse8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSerierDelOvelse7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKlasseB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKlasseA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOvSkuddPerSerie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSerierDelOvelse6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSerierDelOvelse5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSerierDelOvelse4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSerierDelOvelse3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSerierDelOvelse2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSerierDelOvelse1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStandPl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmboBaneType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmboBaneLok;
        private System.Windows.Forms.Button btnLagreBane;
        private System.Windows.Forms.Button btnSlettBane;
        private System.Windows.Forms.Button btnNyBane;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView listViewBaner;
        private System.Windows.Forms.TextBox txtBaneNavn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numStandPl;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button btnLagreBaneLok;
        private System.Windows.Forms.Button btnSlettBaneLok;
        private System.Windows.Forms.Button btnNyBaneLok;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListView listViewBaneLok;
        private System.Windows.Forms.TextBox txtBaneLokNavn;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Button btnLagreBaneType;
        private System.Windows.Forms.Button btnSlettBaneType;
        private System.Windows.Forms.Button btnNyBaneType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListView listViewBaneType;
        private System.Windows.Forms.TextBox txtBaneTypeNavn;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnStevneClear;
        private System.Windows.Forms.Button btnStevnePremieSlett;
        private System.Windows.Forms.Button btnStevnePremieLeggTil;
        private System.Windows.Forms.ListView listViewStevnePrem;
        private System.Windows.Forms.CheckBox chkNm;
        private System.Windows.Forms.CheckBox chkDm;
        private System.Windows.Forms.CheckBox chkKm;
        private System.Windows.Forms.TextBox txtExtStevneNavn;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown numMaxPoengFelt2;
        private System.Windows.Forms.NumericUpDown numMaxPoengFelt1;
        private System.Windows.Forms.Button btnStevneAktiver;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TextBox txtStevneDommere;
        private System.Windows.Forms.ComboBox cmbStevneArrangor;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtStevneSted;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.DateTimePicker dtpStevneDato;
        private System.Windows.Forms.ComboBox cmbStevneSkytebane;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtStevneJury;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtStevneLedere;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button btnLagreStevne;
        private System.Windows.Forms.Button btnSlettStevne;
        private System.Windows.Forms.Button btnNyStevne;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ListView listViewStevner;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown numSerierDelOvelse8;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtNavnDelOvelse8;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.NumericUpDown numSerierDelOvelse7;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtNavnDelOvelse7;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtKortNavnOvelse;
        private System.Windows.Forms.NumericUpDown numKlasseB;
        private System.Windows.Forms.NumericUpDown numKlasseA;
        private System.Windows.Forms.CheckBox chkKlasseforing;
        private System.Windows.Forms.NumericUpDown numOvSkuddPerSerie;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numSerierDelOvelse6;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtNavnDelOvelse6;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown numSerierDelOvelse5;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtNavnDelOvelse5;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown numSerierDelOvelse4;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtNavnDelOvelse4;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown numSerierDelOvelse3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtNavnDelOvelse3;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown numSerierDelOvelse2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtNavnDelOvelse2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown numSerierDelOvelse1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtNavnDelOvelse1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnLagreOvelse;
        private System.Windows.Forms.Button btnSlettOvelse;
        private System.Windows.Forms.Button btnNyOvelse;
        private System.Windows.Forms.TextBox txtNavnOvelse;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ListView listViewOvelse;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnHovedGrupClear;
        private System.Windows.Forms.ComboBox cmboOvBanetype;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button btnLagreHOvelse;
        private System.Windows.Forms.ComboBox cmboRangering;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnSlettHOvelse;
        private System.Windows.Forms.Button btnNyHOvelse;
        private System.Windows.Forms.TextBox txtNavnHOvelse;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ListView listViewHoOvelse;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Button btnKlasseReset;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.CheckBox chkMKlassePremiering;
        private System.Windows.Forms.CheckBox chkMKlassePlToMedalje;
        private System.Windows.Forms.CheckBox chkMKlasseFinale;
        private System.Windows.Forms.CheckBox chkMKlasseMedaljeJr;
        private System.Windows.Forms.CheckBox chkMKlasseOmsk;
        private System.Windows.Forms.Button btnLagreMKlasse;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.ListView listViewMKlasser;
        private System.Windows.Forms.TextBox txtMKlasseNavn;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox chkKlassePremiering;
        private System.Windows.Forms.CheckBox chkKlasseRang;
        private System.Windows.Forms.Button btnLagreKlasse;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.ListView listViewKlasser;
        private System.Windows.Forms.TextBox txtKlasseNavn;
        private System.Windows.Forms.TextBox txtPelnetiaId;
        private System.Windows.Forms.Label lblInrxLiveProfile;
        private System.Windows.Forms.ComboBox cmbStevneLiveProfil;
        private System.Windows.Forms.NumericUpDown numRedusertFeltAnt;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.CheckBox chkFeltRedusert;
        private System.Windows.Forms.DateTimePicker dtpStevneTid;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.CheckBox chkStevneArrAuto;
        private System.Windows.Forms.ComboBox cmbStevneArrangement;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.RadioButton radPremC;
        private System.Windows.Forms.Button btnPremieringClear;
        private System.Windows.Forms.NumericUpDown numPremBestPrem;
        private System.Windows.Forms.RadioButton radPremB;
        private System.Windows.Forms.Button btnPremLagre;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Button btnPremSlett;
        private System.Windows.Forms.RadioButton radPremA;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Button btnPremNy;
        private System.Windows.Forms.TextBox txtPremNavn;
        private System.Windows.Forms.NumericUpDown numPremPrAndel;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.ListView listViewPremiering;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.NumericUpDown numPremStartKont;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.TextBox txtArrMlOvelseId;
        private System.Windows.Forms.Label lblArrlMlOvelseId;
        private System.Windows.Forms.Button btnArrangementClear;
        private System.Windows.Forms.Button btnArrangementLagre;
        private System.Windows.Forms.Button btnArrangementSlett;
        private System.Windows.Forms.Button btnArrangementNy;
        private System.Windows.Forms.TextBox txtArrangementNavn;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.ListView listViewArrangement;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ContextMenuStrip stevneCtxMnu;
        private System.Windows.Forms.ToolStripMenuItem tsmPelnetia;
        private System.Windows.Forms.ToolStripMenuItem tsmPelnetiaUplRes;
        private System.Windows.Forms.ToolStripMenuItem tsmPelnetiaDownlPam;
        private System.Windows.Forms.ToolStripMenuItem tsmLive;
        private System.Windows.Forms.ToolStripMenuItem tsmLiveUplPam;
        private System.Windows.Forms.ToolStripMenuItem tsmLiveDownlRes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem tsmLiveDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem tsmLiveStartSync;
        private System.Windows.Forms.ToolStripMenuItem tsmLiveStopSync;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.NumericUpDown numMaxPoengFelt3;
        private System.Windows.Forms.TextBox txtStevneNavn;
        private System.Windows.Forms.CheckBox chkStevneRang;
    }
}
