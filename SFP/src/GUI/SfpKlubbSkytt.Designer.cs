namespace SFP.GUI
{
    partial class SfpKlubbSkytt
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
            this.groupBoxKlubb = new System.Windows.Forms.GroupBox();
            this.lblKlubbOppdatert = new System.Windows.Forms.Label();
            this.btnKlubbNifRefresh = new System.Windows.Forms.Button();
            this.btnKlubbNifSearch = new System.Windows.Forms.Button();
            this.btnKlubbClear = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.cmbKrets = new System.Windows.Forms.ComboBox();
            this.txtKlubbId = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.btnDeleteKlubb = new System.Windows.Forms.Button();
            this.btnNewKlubb = new System.Windows.Forms.Button();
            this.btnLagreKlubb = new System.Windows.Forms.Button();
            this.txtKontonr = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtTelefon = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtKontakt = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtKortnavn = new System.Windows.Forms.TextBox();
            this.txtEpost = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtWeb = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtLand = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSted = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPostNr = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAdresse = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNavn = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.listViewKlubb = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.btnDeltClear = new System.Windows.Forms.Button();
            this.groupBoxSkytter = new System.Windows.Forms.GroupBox();
            this.chkDeltUtenlStatsb = new System.Windows.Forms.CheckBox();
            this.btnBrukKlubb = new System.Windows.Forms.Button();
            this.lblDeltOppdatert = new System.Windows.Forms.Label();
            this.btnDeltNifRefresh = new System.Windows.Forms.Button();
            this.btnDeltNifSearch = new System.Windows.Forms.Button();
            this.btnVisKlasser = new System.Windows.Forms.Button();
            this.txtfAar = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblKlubb = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.btnDeleteSkytter = new System.Windows.Forms.Button();
            this.btnNewSkytter = new System.Windows.Forms.Button();
            this.btnLagreSkytter = new System.Windows.Forms.Button();
            this.txtMedlNr = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtTelefon2 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtEtterNavn = new System.Windows.Forms.TextBox();
            this.txtEpost2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtLand2 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtSted2 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtPostNr2 = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtAdresse2 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtForNavn = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.listViewSkytter = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.groupBoxKlubb.SuspendLayout();
            this.groupBoxSkytter.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxKlubb
            // 
            this.groupBoxKlubb.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxKlubb.Controls.Add(this.lblKlubbOppdatert);
            this.groupBoxKlubb.Controls.Add(this.btnKlubbNifRefresh);
            this.groupBoxKlubb.Controls.Add(this.btnKlubbNifSearch);
            this.groupBoxKlubb.Controls.Add(this.btnKlubbClear);
            this.groupBoxKlubb.Controls.Add(this.label22);
            this.groupBoxKlubb.Controls.Add(this.cmbKrets);
            this.groupBoxKlubb.Controls.Add(this.txtKlubbId);
            this.groupBoxKlubb.Controls.Add(this.label15);
            this.groupBoxKlubb.Controls.Add(this.btnDeleteKlubb);
            this.groupBoxKlubb.Controls.Add(this.btnNewKlubb);
            this.groupBoxKlubb.Controls.Add(this.btnLagreKlubb);
            this.groupBoxKlubb.Controls.Add(this.txtKontonr);
            this.groupBoxKlubb.Controls.Add(this.label10);
            this.groupBoxKlubb.Controls.Add(this.txtTelefon);
            this.groupBoxKlubb.Controls.Add(this.label9);
            this.groupBoxKlubb.Controls.Add(this.txtKontakt);
            this.groupBoxKlubb.Controls.Add(this.label8);
            this.groupBoxKlubb.Controls.Add(this.txtKortnavn);
            this.groupBoxKlubb.Controls.Add(this.txtEpost);
            this.groupBoxKlubb.Controls.Add(this.label7);
            this.groupBoxKlubb.Controls.Add(this.txtWeb);
            this.groupBoxKlubb.Controls.Add(this.label6);
            this.groupBoxKlubb.Controls.Add(this.txtLand);
            this.groupBoxKlubb.Controls.Add(this.label5);
            this.groupBoxKlubb.Controls.Add(this.txtSted);
            this.groupBoxKlubb.Controls.Add(this.label4);
            this.groupBoxKlubb.Controls.Add(this.txtPostNr);
            this.groupBoxKlubb.Controls.Add(this.label3);
            this.groupBoxKlubb.Controls.Add(this.txtAdresse);
            this.groupBoxKlubb.Controls.Add(this.label2);
            this.groupBoxKlubb.Controls.Add(this.txtNavn);
            this.groupBoxKlubb.Controls.Add(this.label1);
            this.groupBoxKlubb.Controls.Add(this.listViewKlubb);
            this.groupBoxKlubb.Location = new System.Drawing.Point(12, 12);
            this.groupBoxKlubb.Name = "groupBoxKlubb";
            this.groupBoxKlubb.Size = new System.Drawing.Size(703, 334);
            this.groupBoxKlubb.TabIndex = 0;
            this.groupBoxKlubb.TabStop = false;
            this.groupBoxKlubb.Text = "Klubber";
            // 
            // lblKlubbOppdatert
            // 
            this.lblKlubbOppdatert.AutoSize = true;
            this.lblKlubbOppdatert.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.lblKlubbOppdatert.Location = new System.Drawing.Point(270, 268);
            this.lblKlubbOppdatert.Name = "lblKlubbOppdatert";
            this.lblKlubbOppdatert.Size = new System.Drawing.Size(90, 13);
            this.lblKlubbOppdatert.TabIndex = 26;
            this.lblKlubbOppdatert.Text = "Klubboppdatering";
            // 
            // btnKlubbNifRefresh
            // 
            this.btnKlubbNifRefresh.Image = global::SFP.Properties.Resources.nifUpdatePersianRed32;
            this.btnKlubbNifRefresh.Location = new System.Drawing.Point(519, 10);
            this.btnKlubbNifRefresh.Name = "btnKlubbNifRefresh";
            this.btnKlubbNifRefresh.Size = new System.Drawing.Size(40, 40);
            this.btnKlubbNifRefresh.TabIndex = 2;
            this.btnKlubbNifRefresh.UseVisualStyleBackColor = true;
            this.btnKlubbNifRefresh.Click += new System.EventHandler(this.btnKlubbNifRefresh_Click);
            // 
            // btnKlubbNifSearch
            // 
            this.btnKlubbNifSearch.Image = global::SFP.Properties.Resources.nifSearchTropBlue32;
            this.btnKlubbNifSearch.Location = new System.Drawing.Point(569, 10);
            this.btnKlubbNifSearch.Name = "btnKlubbNifSearch";
            this.btnKlubbNifSearch.Size = new System.Drawing.Size(40, 40);
            this.btnKlubbNifSearch.TabIndex = 3;
            this.btnKlubbNifSearch.UseVisualStyleBackColor = true;
            this.btnKlubbNifSearch.Click += new System.EventHandler(this.btnKlubbNifSearch_Click);
            // 
            // btnKlubbClear
            // 
            this.btnKlubbClear.Image = global::SFP.Properties.Resources.nifEraseTropBlue32;
            this.btnKlubbClear.Location = new System.Drawing.Point(619, 10);
            this.btnKlubbClear.Name = "btnKlubbClear";
            this.btnKlubbClear.Size = new System.Drawing.Size(40, 40);
            this.btnKlubbClear.TabIndex = 4;
            this.btnKlubbClear.TabStop = false;
            this.btnKlubbClear.UseVisualStyleBackColor = true;
            this.btnKlubbClear.Click += new System.EventHandler(this.btnKlubbClear_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(215, 241);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(34, 13);
            this.label22.TabIndex = 25;
            this.label22.Text = "Krets:";
            // 
            // cmbKrets
            // 
            this.cmbKrets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKrets.FormattingEnabled = true;
            this.cmbKrets.Location = new System.Drawing.Point(273, 238);
            this.cmbKrets.Name = "cmbKrets";
            this.cmbKrets.Size = new System.Drawing.Size(220, 21);
            this.cmbKrets.TabIndex = 16;
            // 
            // txtKlubbId
            // 
            this.txtKlubbId.Location = new System.Drawing.Point(273, 30);
            this.txtKlubbId.Name = "txtKlubbId";
            this.txtKlubbId.Size = new System.Drawing.Size(126, 20);
            this.txtKlubbId.TabIndex = 1;
            this.txtKlubbId.Text = "0";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(214, 33);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(43, 13);
            this.label15.TabIndex = 23;
            this.label15.Text = "PELNETIA-Id:";
            // 
            // btnDeleteKlubb
            // 
            this.btnDeleteKlubb.Location = new System.Drawing.Point(386, 293);
            this.btnDeleteKlubb.Name = "btnDeleteKlubb";
            this.btnDeleteKlubb.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteKlubb.TabIndex = 19;
            this.btnDeleteKlubb.TabStop = false;
            this.btnDeleteKlubb.Text = "Slett";
            this.btnDeleteKlubb.UseVisualStyleBackColor = true;
            this.btnDeleteKlubb.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnNewKlubb
            // 
            this.btnNewKlubb.Location = new System.Drawing.Point(497, 293);
            this.btnNewKlubb.Name = "btnNewKlubb";
            this.btnNewKlubb.Size = new System.Drawing.Size(75, 23);
            this.btnNewKlubb.TabIndex = 18;
            this.btnNewKlubb.Text = "Legg til";
            this.btnNewKlubb.UseVisualStyleBackColor = true;
            this.btnNewKlubb.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnLagreKlubb
            // 
            this.btnLagreKlubb.Location = new System.Drawing.Point(578, 293);
            this.btnLagreKlubb.Name = "btnLagreKlubb";
            this.btnLagreKlubb.Size = new System.Drawing.Size(75, 23);
            this.btnLagreKlubb.TabIndex = 17;
            this.btnLagreKlubb.Text = "Lagre";
            this.btnLagreKlubb.UseVisualStyleBackColor = true;
            this.btnLagreKlubb.Click += new System.EventHandler(this.btnLagre_Click);
            // 
            // txtKontonr
            // 
            this.txtKontonr.Location = new System.Drawing.Point(550, 186);
            this.txtKontonr.Name = "txtKontonr";
            this.txtKontonr.Size = new System.Drawing.Size(109, 20);
            this.txtKontonr.TabIndex = 14;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(497, 189);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(47, 13);
            this.label10.TabIndex = 20;
            this.label10.Text = "Kontonr:";
            // 
            // txtTelefon
            // 
            this.txtTelefon.Location = new System.Drawing.Point(550, 212);
            this.txtTelefon.Name = "txtTelefon";
            this.txtTelefon.Size = new System.Drawing.Size(109, 20);
            this.txtTelefon.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(497, 215);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 13);
            this.label9.TabIndex = 18;
            this.label9.Text = "Telefon:";
            // 
            // txtKontakt
            // 
            this.txtKontakt.Location = new System.Drawing.Point(273, 212);
            this.txtKontakt.Name = "txtKontakt";
            this.txtKontakt.Size = new System.Drawing.Size(220, 20);
            this.txtKontakt.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(213, 215);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Kontakt:";
            // 
            // txtKortnavn
            // 
            this.txtKortnavn.Location = new System.Drawing.Point(586, 56);
            this.txtKortnavn.Name = "txtKortnavn";
            this.txtKortnavn.Size = new System.Drawing.Size(73, 20);
            this.txtKortnavn.TabIndex = 6;
            // 
            // txtEpost
            // 
            this.txtEpost.Location = new System.Drawing.Point(273, 186);
            this.txtEpost.Name = "txtEpost";
            this.txtEpost.Size = new System.Drawing.Size(220, 20);
            this.txtEpost.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(213, 189);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "E-post:";
            // 
            // txtWeb
            // 
            this.txtWeb.Location = new System.Drawing.Point(273, 160);
            this.txtWeb.Name = "txtWeb";
            this.txtWeb.Size = new System.Drawing.Size(386, 20);
            this.txtWeb.TabIndex = 11;
            this.txtWeb.Text = "http://";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(213, 163);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Web:";
            // 
            // txtLand
            // 
            this.txtLand.Location = new System.Drawing.Point(273, 134);
            this.txtLand.Name = "txtLand";
            this.txtLand.Size = new System.Drawing.Size(386, 20);
            this.txtLand.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(213, 137);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Land:";
            // 
            // txtSted
            // 
            this.txtSted.Location = new System.Drawing.Point(405, 108);
            this.txtSted.Name = "txtSted";
            this.txtSted.Size = new System.Drawing.Size(254, 20);
            this.txtSted.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(367, 111);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Sted:";
            // 
            // txtPostNr
            // 
            this.txtPostNr.Location = new System.Drawing.Point(273, 108);
            this.txtPostNr.Name = "txtPostNr";
            this.txtPostNr.Size = new System.Drawing.Size(73, 20);
            this.txtPostNr.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(213, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Postnr:";
            // 
            // txtAdresse
            // 
            this.txtAdresse.Location = new System.Drawing.Point(273, 82);
            this.txtAdresse.Name = "txtAdresse";
            this.txtAdresse.Size = new System.Drawing.Size(386, 20);
            this.txtAdresse.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(213, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Adresse:";
            // 
            // txtNavn
            // 
            this.txtNavn.Location = new System.Drawing.Point(273, 56);
            this.txtNavn.Name = "txtNavn";
            this.txtNavn.Size = new System.Drawing.Size(307, 20);
            this.txtNavn.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(213, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Navn:";
            // 
            // listViewKlubb
            // 
            this.listViewKlubb.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewKlubb.FullRowSelect = true;
            this.listViewKlubb.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewKlubb.HideSelection = false;
            this.listViewKlubb.Location = new System.Drawing.Point(16, 19);
            this.listViewKlubb.MultiSelect = false;
            this.listViewKlubb.Name = "listViewKlubb";
            this.listViewKlubb.Size = new System.Drawing.Size(188, 297);
            this.listViewKlubb.TabIndex = 0;
            this.listViewKlubb.UseCompatibleStateImageBehavior = false;
            this.listViewKlubb.View = System.Windows.Forms.View.Details;
            this.listViewKlubb.SelectedIndexChanged += new System.EventHandler(this.listViewKlubb_SelectedIndexChanged);
            this.listViewKlubb.DoubleClick += new System.EventHandler(this.listViewKlubb_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Navn";
            this.columnHeader1.Width = 183;
            // 
            // btnDeltClear
            // 
            this.btnDeltClear.Image = global::SFP.Properties.Resources.nifEraseTropBlue32;
            this.btnDeltClear.Location = new System.Drawing.Point(619, 19);
            this.btnDeltClear.Name = "btnDeltClear";
            this.btnDeltClear.Size = new System.Drawing.Size(40, 40);
            this.btnDeltClear.TabIndex = 4;
            this.btnDeltClear.TabStop = false;
            this.btnDeltClear.UseVisualStyleBackColor = true;
            this.btnDeltClear.Click += new System.EventHandler(this.btnDeltClear_Click);
            // 
            // groupBoxSkytter
            // 
            this.groupBoxSkytter.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxSkytter.Controls.Add(this.chkDeltUtenlStatsb);
            this.groupBoxSkytter.Controls.Add(this.btnBrukKlubb);
            this.groupBoxSkytter.Controls.Add(this.lblDeltOppdatert);
            this.groupBoxSkytter.Controls.Add(this.btnDeltNifRefresh);
            this.groupBoxSkytter.Controls.Add(this.btnDeltNifSearch);
            this.groupBoxSkytter.Controls.Add(this.btnVisKlasser);
            this.groupBoxSkytter.Controls.Add(this.btnDeltClear);
            this.groupBoxSkytter.Controls.Add(this.txtfAar);
            this.groupBoxSkytter.Controls.Add(this.label23);
            this.groupBoxSkytter.Controls.Add(this.label13);
            this.groupBoxSkytter.Controls.Add(this.lblKlubb);
            this.groupBoxSkytter.Controls.Add(this.label21);
            this.groupBoxSkytter.Controls.Add(this.btnDeleteSkytter);
            this.groupBoxSkytter.Controls.Add(this.btnNewSkytter);
            this.groupBoxSkytter.Controls.Add(this.btnLagreSkytter);
            this.groupBoxSkytter.Controls.Add(this.txtMedlNr);
            this.groupBoxSkytter.Controls.Add(this.label11);
            this.groupBoxSkytter.Controls.Add(this.txtTelefon2);
            this.groupBoxSkytter.Controls.Add(this.label12);
            this.groupBoxSkytter.Controls.Add(this.txtEtterNavn);
            this.groupBoxSkytter.Controls.Add(this.txtEpost2);
            this.groupBoxSkytter.Controls.Add(this.label14);
            this.groupBoxSkytter.Controls.Add(this.txtLand2);
            this.groupBoxSkytter.Controls.Add(this.label16);
            this.groupBoxSkytter.Controls.Add(this.txtSted2);
            this.groupBoxSkytter.Controls.Add(this.label17);
            this.groupBoxSkytter.Controls.Add(this.txtPostNr2);
            this.groupBoxSkytter.Controls.Add(this.label18);
            this.groupBoxSkytter.Controls.Add(this.txtAdresse2);
            this.groupBoxSkytter.Controls.Add(this.label19);
            this.groupBoxSkytter.Controls.Add(this.txtForNavn);
            this.groupBoxSkytter.Controls.Add(this.label20);
            this.groupBoxSkytter.Controls.Add(this.listViewSkytter);
            this.groupBoxSkytter.Location = new System.Drawing.Point(12, 352);
            this.groupBoxSkytter.Name = "groupBoxSkytter";
            this.groupBoxSkytter.Size = new System.Drawing.Size(703, 329);
            this.groupBoxSkytter.TabIndex = 1;
            this.groupBoxSkytter.TabStop = false;
            this.groupBoxSkytter.Text = "Personer";
            // 
            // chkDeltUtenlStatsb
            // 
            this.chkDeltUtenlStatsb.AutoSize = true;
            this.chkDeltUtenlStatsb.Location = new System.Drawing.Point(273, 227);
            this.chkDeltUtenlStatsb.Name = "chkDeltUtenlStatsb";
            this.chkDeltUtenlStatsb.Size = new System.Drawing.Size(131, 17);
            this.chkDeltUtenlStatsb.TabIndex = 14;
            this.chkDeltUtenlStatsb.Text = "Ikke norsk statsborger";
            this.chkDeltUtenlStatsb.UseVisualStyleBackColor = true;
            // 
            // btnBrukKlubb
            // 
            this.btnBrukKlubb.Location = new System.Drawing.Point(578, 246);
            this.btnBrukKlubb.Name = "btnBrukKlubb";
            this.btnBrukKlubb.Size = new System.Drawing.Size(75, 23);
            this.btnBrukKlubb.TabIndex = 16;
            this.btnBrukKlubb.Text = "Velg klubb";
            this.btnBrukKlubb.UseVisualStyleBackColor = true;
            this.btnBrukKlubb.Click += new System.EventHandler(this.btnBrukKlubb_Click);
            // 
            // lblDeltOppdatert
            // 
            this.lblDeltOppdatert.AutoSize = true;
            this.lblDeltOppdatert.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.lblDeltOppdatert.Location = new System.Drawing.Point(270, 251);
            this.lblDeltOppdatert.Name = "lblDeltOppdatert";
            this.lblDeltOppdatert.Size = new System.Drawing.Size(103, 13);
            this.lblDeltOppdatert.TabIndex = 27;
            this.lblDeltOppdatert.Text = "Deltakeroppdatering";
            // 
            // btnDeltNifRefresh
            // 
            this.btnDeltNifRefresh.Image = global::SFP.Properties.Resources.nifUpdatePersianRed32;
            this.btnDeltNifRefresh.Location = new System.Drawing.Point(519, 19);
            this.btnDeltNifRefresh.Name = "btnDeltNifRefresh";
            this.btnDeltNifRefresh.Size = new System.Drawing.Size(40, 40);
            this.btnDeltNifRefresh.TabIndex = 2;
            this.btnDeltNifRefresh.UseVisualStyleBackColor = true;
            this.btnDeltNifRefresh.Click += new System.EventHandler(this.btnDeltNifRefresh_Click);
            // 
            // btnDeltNifSearch
            // 
            this.btnDeltNifSearch.Image = global::SFP.Properties.Resources.nifSearchTropBlue32;
            this.btnDeltNifSearch.Location = new System.Drawing.Point(569, 19);
            this.btnDeltNifSearch.Name = "btnDeltNifSearch";
            this.btnDeltNifSearch.Size = new System.Drawing.Size(40, 40);
            this.btnDeltNifSearch.TabIndex = 3;
            this.btnDeltNifSearch.UseVisualStyleBackColor = true;
            this.btnDeltNifSearch.Click += new System.EventHandler(this.btnDeltNifSearch_Click);
            // 
            // btnVisKlasser
            // 
            this.btnVisKlasser.Location = new System.Drawing.Point(497, 246);
            this.btnVisKlasser.Name = "btnVisKlasser";
            this.btnVisKlasser.Size = new System.Drawing.Size(75, 23);
            this.btnVisKlasser.TabIndex = 15;
            this.btnVisKlasser.TabStop = false;
            this.btnVisKlasser.Text = "Vis klasser";
            this.btnVisKlasser.UseVisualStyleBackColor = true;
            this.btnVisKlasser.Click += new System.EventHandler(this.btnVisKlasser_Click);
            // 
            // txtfAar
            // 
            this.txtfAar.Location = new System.Drawing.Point(550, 97);
            this.txtfAar.Name = "txtfAar";
            this.txtfAar.Size = new System.Drawing.Size(109, 20);
            this.txtfAar.TabIndex = 7;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(497, 100);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(43, 13);
            this.label23.TabIndex = 26;
            this.label23.Text = "F. dato:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(213, 31);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(37, 13);
            this.label13.TabIndex = 25;
            this.label13.Text = "Klubb:";
            // 
            // lblKlubb
            // 
            this.lblKlubb.AutoSize = true;
            this.lblKlubb.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKlubb.Location = new System.Drawing.Point(270, 29);
            this.lblKlubb.Name = "lblKlubb";
            this.lblKlubb.Size = new System.Drawing.Size(78, 15);
            this.lblKlubb.TabIndex = 24;
            this.lblKlubb.Text = "Klubb navn";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(213, 100);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(56, 13);
            this.label21.TabIndex = 23;
            this.label21.Text = "Etternavn:";
            // 
            // btnDeleteSkytter
            // 
            this.btnDeleteSkytter.Location = new System.Drawing.Point(386, 283);
            this.btnDeleteSkytter.Name = "btnDeleteSkytter";
            this.btnDeleteSkytter.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteSkytter.TabIndex = 19;
            this.btnDeleteSkytter.TabStop = false;
            this.btnDeleteSkytter.Text = "Slett";
            this.btnDeleteSkytter.UseVisualStyleBackColor = true;
            this.btnDeleteSkytter.Click += new System.EventHandler(this.btnDeleteSkytter_Click);
            // 
            // btnNewSkytter
            // 
            this.btnNewSkytter.Location = new System.Drawing.Point(497, 283);
            this.btnNewSkytter.Name = "btnNewSkytter";
            this.btnNewSkytter.Size = new System.Drawing.Size(75, 23);
            this.btnNewSkytter.TabIndex = 18;
            this.btnNewSkytter.Text = "Legg til";
            this.btnNewSkytter.UseVisualStyleBackColor = true;
            this.btnNewSkytter.Click += new System.EventHandler(this.btnNewSkytter_Click);
            // 
            // btnLagreSkytter
            // 
            this.btnLagreSkytter.Location = new System.Drawing.Point(578, 283);
            this.btnLagreSkytter.Name = "btnLagreSkytter";
            this.btnLagreSkytter.Size = new System.Drawing.Size(75, 23);
            this.btnLagreSkytter.TabIndex = 17;
            this.btnLagreSkytter.Text = "Lagre";
            this.btnLagreSkytter.UseVisualStyleBackColor = true;
            this.btnLagreSkytter.Click += new System.EventHandler(this.btnLagreSkytter_Click);
            // 
            // txtMedlNr
            // 
            this.txtMedlNr.Location = new System.Drawing.Point(550, 71);
            this.txtMedlNr.Name = "txtMedlNr";
            this.txtMedlNr.Size = new System.Drawing.Size(109, 20);
            this.txtMedlNr.TabIndex = 1;
            this.txtMedlNr.Text = "0";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(497, 74);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(43, 13);
            this.label11.TabIndex = 20;
            this.label11.Text = "PELNETIA-Id:";
            // 
            // txtTelefon2
            // 
            this.txtTelefon2.Location = new System.Drawing.Point(550, 201);
            this.txtTelefon2.Name = "txtTelefon2";
            this.txtTelefon2.Size = new System.Drawing.Size(109, 20);
            this.txtTelefon2.TabIndex = 13;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(497, 204);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(46, 13);
            this.label12.TabIndex = 18;
            this.label12.Text = "Telefon:";
            // 
            // txtEtterNavn
            // 
            this.txtEtterNavn.Location = new System.Drawing.Point(273, 97);
            this.txtEtterNavn.Name = "txtEtterNavn";
            this.txtEtterNavn.Size = new System.Drawing.Size(220, 20);
            this.txtEtterNavn.TabIndex = 6;
            // 
            // txtEpost2
            // 
            this.txtEpost2.Location = new System.Drawing.Point(273, 201);
            this.txtEpost2.Name = "txtEpost2";
            this.txtEpost2.Size = new System.Drawing.Size(220, 20);
            this.txtEpost2.TabIndex = 12;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(213, 204);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(40, 13);
            this.label14.TabIndex = 13;
            this.label14.Text = "E-post:";
            // 
            // txtLand2
            // 
            this.txtLand2.Location = new System.Drawing.Point(273, 175);
            this.txtLand2.Name = "txtLand2";
            this.txtLand2.Size = new System.Drawing.Size(386, 20);
            this.txtLand2.TabIndex = 11;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(213, 178);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(34, 13);
            this.label16.TabIndex = 9;
            this.label16.Text = "Land:";
            // 
            // txtSted2
            // 
            this.txtSted2.Location = new System.Drawing.Point(405, 149);
            this.txtSted2.Name = "txtSted2";
            this.txtSted2.Size = new System.Drawing.Size(254, 20);
            this.txtSted2.TabIndex = 10;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(367, 152);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(32, 13);
            this.label17.TabIndex = 7;
            this.label17.Text = "Sted:";
            // 
            // txtPostNr2
            // 
            this.txtPostNr2.Location = new System.Drawing.Point(273, 149);
            this.txtPostNr2.Name = "txtPostNr2";
            this.txtPostNr2.Size = new System.Drawing.Size(73, 20);
            this.txtPostNr2.TabIndex = 9;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(213, 152);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(40, 13);
            this.label18.TabIndex = 5;
            this.label18.Text = "Postnr:";
            // 
            // txtAdresse2
            // 
            this.txtAdresse2.Location = new System.Drawing.Point(273, 123);
            this.txtAdresse2.Name = "txtAdresse2";
            this.txtAdresse2.Size = new System.Drawing.Size(386, 20);
            this.txtAdresse2.TabIndex = 8;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(213, 126);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(48, 13);
            this.label19.TabIndex = 3;
            this.label19.Text = "Adresse:";
            // 
            // txtForNavn
            // 
            this.txtForNavn.Location = new System.Drawing.Point(273, 71);
            this.txtForNavn.Name = "txtForNavn";
            this.txtForNavn.Size = new System.Drawing.Size(220, 20);
            this.txtForNavn.TabIndex = 5;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(213, 74);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(49, 13);
            this.label20.TabIndex = 1;
            this.label20.Text = "Fornavn:";
            // 
            // listViewSkytter
            // 
            this.listViewSkytter.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.listViewSkytter.FullRowSelect = true;
            this.listViewSkytter.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewSkytter.HideSelection = false;
            this.listViewSkytter.Location = new System.Drawing.Point(16, 19);
            this.listViewSkytter.MultiSelect = false;
            this.listViewSkytter.Name = "listViewSkytter";
            this.listViewSkytter.Size = new System.Drawing.Size(188, 287);
            this.listViewSkytter.TabIndex = 0;
            this.listViewSkytter.UseCompatibleStateImageBehavior = false;
            this.listViewSkytter.View = System.Windows.Forms.View.Details;
            this.listViewSkytter.SelectedIndexChanged += new System.EventHandler(this.listViewSkytter_SelectedIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Navn";
            this.columnHeader2.Width = 183;
            // 
            // SfpKlubbSkytt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScrollMinSize = new System.Drawing.Size(720, 650);
            this.ClientSize = new System.Drawing.Size(731, 696);
            this.Controls.Add(this.groupBoxSkytter);
            this.Controls.Add(this.groupBoxKlubb);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "SfpKlubbSkytt";
            this.TabText = "Klubber og Personer";
            this.Text = " Klubber og Personer";
            this.groupBoxKlubb.ResumeLayout(false);
            this.groupBoxKlubb.PerformLayout();
            this.groupBoxSkytter.ResumeLayout(false);
            this.groupBoxSkytter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxKlubb;
        private System.Windows.Forms.TextBox txtNavn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView listViewKlubb;
        private System.Windows.Forms.TextBox txtTelefon;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtKontakt;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtKortnavn;
        private System.Windows.Forms.TextBox txtEpost;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtWeb;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtLand;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtSted;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPostNr;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAdresse;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtKontonr;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnLagreKlubb;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button btnNewKlubb;
        private System.Windows.Forms.Button btnDeleteKlubb;
        private System.Windows.Forms.GroupBox groupBoxSkytter;
        private System.Windows.Forms.Button btnDeleteSkytter;
        private System.Windows.Forms.Button btnNewSkytter;
        private System.Windows.Forms.Button btnLagreSkytter;
        private System.Windows.Forms.TextBox txtMedlNr;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtTelefon2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtEtterNavn;
        private System.Windows.Forms.TextBox txtEpost2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtLand2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtSted2;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtPostNr2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtAdresse2;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtForNavn;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ListView listViewSkytter;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblKlubb;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtKlubbId;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox cmbKrets;
        private System.Windows.Forms.TextBox txtfAar;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button btnKlubbClear;
        private System.Windows.Forms.Button btnDeltClear;
        private System.Windows.Forms.Button btnVisKlasser;
        private System.Windows.Forms.Button btnKlubbNifSearch;
        private System.Windows.Forms.Button btnDeltNifSearch;
        private System.Windows.Forms.Button btnKlubbNifRefresh;
        private System.Windows.Forms.Button btnDeltNifRefresh;
        private System.Windows.Forms.Label lblDeltOppdatert;
        private System.Windows.Forms.Label lblKlubbOppdatert;
        private System.Windows.Forms.Button btnBrukKlubb;
        private System.Windows.Forms.CheckBox chkDeltUtenlStatsb;
    }
}
