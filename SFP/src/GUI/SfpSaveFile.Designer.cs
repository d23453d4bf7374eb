namespace SFP.GUI
{
    partial class SfpSaveFile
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
            this.chkStevneInfo = new System.Windows.Forms.CheckBox();
            this.chkApen = new System.Windows.Forms.CheckBox();
            this.chkMest = new System.Windows.Forms.CheckBox();
            this.chkLag = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnLagre = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageRes = new System.Windows.Forms.TabPage();
            this.panelEmail = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.chkSendToAllKretser = new System.Windows.Forms.CheckBox();
            this.chkSendToAllDeltakere = new System.Windows.Forms.CheckBox();
            this.btnResSend = new System.Windows.Forms.Button();
            this.chkSendToAllKlubber = new System.Windows.Forms.CheckBox();
            this.radXmlNordic = new System.Windows.Forms.RadioButton();
            this.radXlsx = new System.Windows.Forms.RadioButton();
            this.radPdf = new System.Windows.Forms.RadioButton();
            this.radXmlNf = new System.Windows.Forms.RadioButton();
            this.tabPageIndRes = new System.Windows.Forms.TabPage();
            this.btnIndSend = new System.Windows.Forms.Button();
            this.chkIndExclTarget = new System.Windows.Forms.CheckBox();
            this.chkIndAllOvelse = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbIndOvelse = new System.Windows.Forms.ComboBox();
            this.cmbIndDeltaker = new System.Windows.Forms.ComboBox();
            this.btnIndClose = new System.Windows.Forms.Button();
            this.btnIndSave = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.infoRadStartLag = new System.Windows.Forms.RadioButton();
            this.btnAvbrInfo = new System.Windows.Forms.Button();
            this.btnLagreInfo = new System.Windows.Forms.Button();
            this.tabPagePremie = new System.Windows.Forms.TabPage();
            this.premRadPdf = new System.Windows.Forms.RadioButton();
            this.premRadExcel = new System.Windows.Forms.RadioButton();
            this.btnPremieSend = new System.Windows.Forms.Button();
            this.premChkIndPerKlubb = new System.Windows.Forms.CheckBox();
            this.cmboPremYear = new System.Windows.Forms.ComboBox();
            this.btnAvbrPremie = new System.Windows.Forms.Button();
            this.btnLagrePremie = new System.Windows.Forms.Button();
            this.chkSendEmailMessage = new System.Windows.Forms.CheckBox();
            this.chkIndSendEmailMessage = new System.Windows.Forms.CheckBox();
            this.tabControl.SuspendLayout();
            this.tabPageRes.SuspendLayout();
            this.panelEmail.SuspendLayout();
            this.tabPageIndRes.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPagePremie.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkStevneInfo
            // 
            this.chkStevneInfo.AutoSize = true;
            this.chkStevneInfo.Checked = true;
            this.chkStevneInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStevneInfo.Location = new System.Drawing.Point(166, 33);
            this.chkStevneInfo.Name = "chkStevneInfo";
            this.chkStevneInfo.Size = new System.Drawing.Size(113, 17);
            this.chkStevneInfo.TabIndex = 5;
            this.chkStevneInfo.Text = "Stevneinformasjon";
            this.chkStevneInfo.UseVisualStyleBackColor = true;
            // 
            // chkApen
            // 
            this.chkApen.AutoSize = true;
            this.chkApen.Checked = true;
            this.chkApen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkApen.Location = new System.Drawing.Point(166, 56);
            this.chkApen.Name = "chkApen";
            this.chkApen.Size = new System.Drawing.Size(51, 17);
            this.chkApen.TabIndex = 6;
            this.chkApen.Text = "Åpen";
            this.chkApen.UseVisualStyleBackColor = true;
            // 
            // chkMest
            // 
            this.chkMest.AutoSize = true;
            this.chkMest.Checked = true;
            this.chkMest.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMest.Location = new System.Drawing.Point(166, 79);
            this.chkMest.Name = "chkMest";
            this.chkMest.Size = new System.Drawing.Size(81, 17);
            this.chkMest.TabIndex = 7;
            this.chkMest.Text = "Mesterskap";
            this.chkMest.UseVisualStyleBackColor = true;
            // 
            // chkLag
            // 
            this.chkLag.AutoSize = true;
            this.chkLag.Checked = true;
            this.chkLag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLag.Location = new System.Drawing.Point(166, 102);
            this.chkLag.Name = "chkLag";
            this.chkLag.Size = new System.Drawing.Size(44, 17);
            this.chkLag.TabIndex = 8;
            this.chkLag.Text = "Lag";
            this.chkLag.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Format:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(163, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Inkluder:";
            // 
            // btnLagre
            // 
            this.btnLagre.Location = new System.Drawing.Point(51, 194);
            this.btnLagre.Name = "btnLagre";
            this.btnLagre.Size = new System.Drawing.Size(75, 23);
            this.btnLagre.TabIndex = 11;
            this.btnLagre.Text = "Lagre";
            this.btnLagre.UseVisualStyleBackColor = true;
            this.btnLagre.Click += new System.EventHandler(this.btnLagre_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(165, 194);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Lukk";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageRes);
            this.tabControl.Controls.Add(this.tabPageIndRes);
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPagePremie);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(431, 271);
            this.tabControl.TabIndex = 11;
            // 
            // tabPageRes
            // 
            this.tabPageRes.Controls.Add(this.panelEmail);
            this.tabPageRes.Controls.Add(this.radXmlNordic);
            this.tabPageRes.Controls.Add(this.radXlsx);
            this.tabPageRes.Controls.Add(this.radPdf);
            this.tabPageRes.Controls.Add(this.radXmlNf);
            this.tabPageRes.Controls.Add(this.btnCancel);
            this.tabPageRes.Controls.Add(this.btnLagre);
            this.tabPageRes.Controls.Add(this.label3);
            this.tabPageRes.Controls.Add(this.label2);
            this.tabPageRes.Controls.Add(this.chkLag);
            this.tabPageRes.Controls.Add(this.chkStevneInfo);
            this.tabPageRes.Controls.Add(this.chkMest);
            this.tabPageRes.Controls.Add(this.chkApen);
            this.tabPageRes.Location = new System.Drawing.Point(4, 22);
            this.tabPageRes.Name = "tabPageRes";
            this.tabPageRes.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRes.Size = new System.Drawing.Size(423, 245);
            this.tabPageRes.TabIndex = 0;
            this.tabPageRes.Text = "Resultater";
            this.tabPageRes.UseVisualStyleBackColor = true;
            // 
            // panelEmail
            // 
            this.panelEmail.BackColor = System.Drawing.Color.Transparent;
            this.panelEmail.Controls.Add(this.chkSendEmailMessage);
            this.panelEmail.Controls.Add(this.label5);
            this.panelEmail.Controls.Add(this.chkSendToAllKretser);
            this.panelEmail.Controls.Add(this.chkSendToAllDeltakere);
            this.panelEmail.Controls.Add(this.btnResSend);
            this.panelEmail.Controls.Add(this.chkSendToAllKlubber);
            this.panelEmail.Location = new System.Drawing.Point(285, 6);
            this.panelEmail.Name = "panelEmail";
            this.panelEmail.Size = new System.Drawing.Size(129, 231);
            this.panelEmail.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "E-post mottakere:";
            // 
            // chkSendToAllKretser
            // 
            this.chkSendToAllKretser.AutoSize = true;
            this.chkSendToAllKretser.Checked = true;
            this.chkSendToAllKretser.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSendToAllKretser.Location = new System.Drawing.Point(18, 26);
            this.chkSendToAllKretser.Name = "chkSendToAllKretser";
            this.chkSendToAllKretser.Size = new System.Drawing.Size(59, 17);
            this.chkSendToAllKretser.TabIndex = 15;
            this.chkSendToAllKretser.Text = "Kretser";
            this.chkSendToAllKretser.UseVisualStyleBackColor = true;
            this.chkSendToAllKretser.CheckedChanged += new System.EventHandler(this.chkSendToAllKretser_CheckedChanged);
            // 
            // chkSendToAllDeltakere
            // 
            this.chkSendToAllDeltakere.AutoSize = true;
            this.chkSendToAllDeltakere.Location = new System.Drawing.Point(18, 72);
            this.chkSendToAllDeltakere.Name = "chkSendToAllDeltakere";
            this.chkSendToAllDeltakere.Size = new System.Drawing.Size(72, 17);
            this.chkSendToAllDeltakere.TabIndex = 9;
            this.chkSendToAllDeltakere.Text = "Deltakere";
            this.chkSendToAllDeltakere.UseVisualStyleBackColor = true;
            this.chkSendToAllDeltakere.CheckedChanged += new System.EventHandler(this.chkSendToAllDeltakere_CheckedChanged);
            // 
            // btnResSend
            // 
            this.btnResSend.Location = new System.Drawing.Point(18, 188);
            this.btnResSend.Name = "btnResSend";
            this.btnResSend.Size = new System.Drawing.Size(75, 23);
            this.btnResSend.TabIndex = 10;
            this.btnResSend.Text = "Send";
            this.btnResSend.UseVisualStyleBackColor = true;
            this.btnResSend.Click += new System.EventHandler(this.btnResSend_Click);
            // 
            // chkSendToAllKlubber
            // 
            this.chkSendToAllKlubber.AutoSize = true;
            this.chkSendToAllKlubber.Checked = true;
            this.chkSendToAllKlubber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSendToAllKlubber.Location = new System.Drawing.Point(18, 49);
            this.chkSendToAllKlubber.Name = "chkSendToAllKlubber";
            this.chkSendToAllKlubber.Size = new System.Drawing.Size(62, 17);
            this.chkSendToAllKlubber.TabIndex = 14;
            this.chkSendToAllKlubber.Text = "Klubber";
            this.chkSendToAllKlubber.UseVisualStyleBackColor = true;
            this.chkSendToAllKlubber.CheckedChanged += new System.EventHandler(this.chkSendToAllKlubber_CheckedChanged);
            // 
            // radXmlNordic
            // 
            this.radXmlNordic.AutoSize = true;
            this.radXmlNordic.Location = new System.Drawing.Point(23, 102);
            this.radXmlNordic.Name = "radXmlNordic";
            this.radXmlNordic.Size = new System.Drawing.Size(116, 17);
            this.radXmlNordic.TabIndex = 4;
            this.radXmlNordic.Text = "Nordisk-Felt ( .xlsx )";
            this.radXmlNordic.UseVisualStyleBackColor = true;
            this.radXmlNordic.Visible = false;
            this.radXmlNordic.CheckedChanged += new System.EventHandler(this.RadXmlNordic_CheckedChanged);
            // 
            // radXlsx
            // 
            this.radXlsx.AutoSize = true;
            this.radXlsx.Location = new System.Drawing.Point(23, 56);
            this.radXlsx.Name = "radXlsx";
            this.radXlsx.Size = new System.Drawing.Size(89, 17);
            this.radXlsx.TabIndex = 1;
            this.radXlsx.Text = "Tabell ( .xlsx )";
            this.radXlsx.UseVisualStyleBackColor = true;
            this.radXlsx.CheckedChanged += new System.EventHandler(this.RadXlsx_CheckedChanged);
            // 
            // radPdf
            // 
            this.radPdf.AutoSize = true;
            this.radPdf.Checked = true;
            this.radPdf.Location = new System.Drawing.Point(23, 33);
            this.radPdf.Name = "radPdf";
            this.radPdf.Size = new System.Drawing.Size(85, 17);
            this.radPdf.TabIndex = 0;
            this.radPdf.TabStop = true;
            this.radPdf.Text = "Tekst ( .pdf )";
            this.radPdf.UseVisualStyleBackColor = true;
            this.radPdf.CheckedChanged += new System.EventHandler(this.radPdf_CheckedChanged);
            // 
            // radXmlNf
            // 
            this.radXmlNf.AutoSize = true;
            this.radXmlNf.Location = new System.Drawing.Point(23, 79);
            this.radXmlNf.Name = "radXmlNf";
            this.radXmlNf.Size = new System.Drawing.Size(111, 17);
            this.radXmlNf.TabIndex = 3;
            this.radXmlNf.Text = "NorgesFelt ( .xlsx )";
            this.radXmlNf.UseVisualStyleBackColor = true;
            this.radXmlNf.CheckedChanged += new System.EventHandler(this.radXmlNf_CheckedChanged);
            // 
            // tabPageIndRes
            // 
            this.tabPageIndRes.Controls.Add(this.chkIndSendEmailMessage);
            this.tabPageIndRes.Controls.Add(this.btnIndSend);
            this.tabPageIndRes.Controls.Add(this.chkIndExclTarget);
            this.tabPageIndRes.Controls.Add(this.chkIndAllOvelse);
            this.tabPageIndRes.Controls.Add(this.label4);
            this.tabPageIndRes.Controls.Add(this.label1);
            this.tabPageIndRes.Controls.Add(this.cmbIndOvelse);
            this.tabPageIndRes.Controls.Add(this.cmbIndDeltaker);
            this.tabPageIndRes.Controls.Add(this.btnIndClose);
            this.tabPageIndRes.Controls.Add(this.btnIndSave);
            this.tabPageIndRes.Location = new System.Drawing.Point(4, 22);
            this.tabPageIndRes.Name = "tabPageIndRes";
            this.tabPageIndRes.Size = new System.Drawing.Size(423, 245);
            this.tabPageIndRes.TabIndex = 2;
            this.tabPageIndRes.Text = "Individuelle resultater";
            this.tabPageIndRes.UseVisualStyleBackColor = true;
            // 
            // btnIndSend
            // 
            this.btnIndSend.Location = new System.Drawing.Point(165, 155);
            this.btnIndSend.Name = "btnIndSend";
            this.btnIndSend.Size = new System.Drawing.Size(75, 23);
            this.btnIndSend.TabIndex = 4;
            this.btnIndSend.Text = "Send";
            this.btnIndSend.UseVisualStyleBackColor = true;
            this.btnIndSend.Click += new System.EventHandler(this.btnIndSend_Click);
            // 
            // chkIndExclTarget
            // 
            this.chkIndExclTarget.AutoSize = true;
            this.chkIndExclTarget.Location = new System.Drawing.Point(18, 128);
            this.chkIndExclTarget.Name = "chkIndExclTarget";
            this.chkIndExclTarget.Size = new System.Drawing.Size(126, 17);
            this.chkIndExclTarget.TabIndex = 3;
            this.chkIndExclTarget.Text = "Ekskluder skivebilder";
            this.chkIndExclTarget.UseVisualStyleBackColor = true;
            // 
            // chkIndAllOvelse
            // 
            this.chkIndAllOvelse.AutoSize = true;
            this.chkIndAllOvelse.Location = new System.Drawing.Point(18, 105);
            this.chkIndAllOvelse.Name = "chkIndAllOvelse";
            this.chkIndAllOvelse.Size = new System.Drawing.Size(89, 17);
            this.chkIndAllOvelse.TabIndex = 2;
            this.chkIndAllOvelse.Text = "Alle øvelsene";
            this.chkIndAllOvelse.UseVisualStyleBackColor = true;
            this.chkIndAllOvelse.CheckedChanged += new System.EventHandler(this.chkIndAllOvelse_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Øvelse:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Deltaker:";
            // 
            // cmbIndOvelse
            // 
            this.cmbIndOvelse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIndOvelse.FormattingEnabled = true;
            this.cmbIndOvelse.Location = new System.Drawing.Point(18, 73);
            this.cmbIndOvelse.Name = "cmbIndOvelse";
            this.cmbIndOvelse.Size = new System.Drawing.Size(248, 21);
            this.cmbIndOvelse.TabIndex = 1;
            // 
            // cmbIndDeltaker
            // 
            this.cmbIndDeltaker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIndDeltaker.FormattingEnabled = true;
            this.cmbIndDeltaker.Location = new System.Drawing.Point(18, 28);
            this.cmbIndDeltaker.Name = "cmbIndDeltaker";
            this.cmbIndDeltaker.Size = new System.Drawing.Size(248, 21);
            this.cmbIndDeltaker.TabIndex = 0;
            this.cmbIndDeltaker.SelectedIndexChanged += new System.EventHandler(this.cmbIndDeltaker_SelectedIndexChanged);
            // 
            // btnIndClose
            // 
            this.btnIndClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnIndClose.Location = new System.Drawing.Point(165, 194);
            this.btnIndClose.Name = "btnIndClose";
            this.btnIndClose.Size = new System.Drawing.Size(75, 23);
            this.btnIndClose.TabIndex = 6;
            this.btnIndClose.Text = "Lukk";
            this.btnIndClose.UseVisualStyleBackColor = true;
            // 
            // btnIndSave
            // 
            this.btnIndSave.Location = new System.Drawing.Point(51, 194);
            this.btnIndSave.Name = "btnIndSave";
            this.btnIndSave.Size = new System.Drawing.Size(75, 23);
            this.btnIndSave.TabIndex = 5;
            this.btnIndSave.Text = "Lagre";
            this.btnIndSave.UseVisualStyleBackColor = true;
            this.btnIndSave.Click += new System.EventHandler(this.btnIndSave_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.infoRadStartLag);
            this.tabPage1.Controls.Add(this.btnAvbrInfo);
            this.tabPage1.Controls.Add(this.btnLagreInfo);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(436, 245);
            this.tabPage1.TabIndex = 3;
            this.tabPage1.Text = "Lister";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // infoRadStartLag
            // 
            this.infoRadStartLag.AutoSize = true;
            this.infoRadStartLag.Checked = true;
            this.infoRadStartLag.Location = new System.Drawing.Point(23, 34);
            this.infoRadStartLag.Name = "infoRadStartLag";
            this.infoRadStartLag.Size = new System.Drawing.Size(106, 17);
            this.infoRadStartLag.TabIndex = 0;
            this.infoRadStartLag.TabStop = true;
            this.infoRadStartLag.Text = "Deltakere ( .xlsx )";
            this.infoRadStartLag.UseVisualStyleBackColor = true;
            // 
            // btnAvbrInfo
            // 
            this.btnAvbrInfo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAvbrInfo.Location = new System.Drawing.Point(165, 194);
            this.btnAvbrInfo.Name = "btnAvbrInfo";
            this.btnAvbrInfo.Size = new System.Drawing.Size(75, 23);
            this.btnAvbrInfo.TabIndex = 2;
            this.btnAvbrInfo.Text = "Lukk";
            this.btnAvbrInfo.UseVisualStyleBackColor = true;
            // 
            // btnLagreInfo
            // 
            this.btnLagreInfo.Location = new System.Drawing.Point(51, 194);
            this.btnLagreInfo.Name = "btnLagreInfo";
            this.btnLagreInfo.Size = new System.Drawing.Size(75, 23);
            this.btnLagreInfo.TabIndex = 1;
            this.btnLagreInfo.Text = "Lagre";
            this.btnLagreInfo.UseVisualStyleBackColor = true;
            this.btnLagreInfo.Click += new System.EventHandler(this.BtnLagreInfo_Click);
            // 
            // tabPagePremie
            // 
            this.tabPagePremie.Controls.Add(this.premRadPdf);
            this.tabPagePremie.Controls.Add(this.premRadExcel);
            this.tabPagePremie.Controls.Add(this.btnPremieSend);
            this.tabPagePremie.Controls.Add(this.premChkIndPerKlubb);
            this.tabPagePremie.Controls.Add(this.cmboPremYear);
            this.tabPagePremie.Controls.Add(this.btnAvbrPremie);
            this.tabPagePremie.Controls.Add(this.btnLagrePremie);
            this.tabPagePremie.Location = new System.Drawing.Point(4, 22);
            this.tabPagePremie.Name = "tabPagePremie";
            this.tabPagePremie.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePremie.Size = new System.Drawing.Size(436, 245);
            this.tabPagePremie.TabIndex = 1;
            this.tabPagePremie.Text = "Premieoversikt";
            this.tabPagePremie.UseVisualStyleBackColor = true;
            // 
            // premRadPdf
            // 
            this.premRadPdf.AutoSize = true;
            this.premRadPdf.Location = new System.Drawing.Point(23, 99);
            this.premRadPdf.Name = "premRadPdf";
            this.premRadPdf.Size = new System.Drawing.Size(43, 17);
            this.premRadPdf.TabIndex = 2;
            this.premRadPdf.Text = ".pdf";
            this.premRadPdf.UseVisualStyleBackColor = true;
            this.premRadPdf.CheckedChanged += new System.EventHandler(this.PremRadPdf_CheckedChanged);
            // 
            // premRadExcel
            // 
            this.premRadExcel.AutoSize = true;
            this.premRadExcel.Checked = true;
            this.premRadExcel.Location = new System.Drawing.Point(23, 69);
            this.premRadExcel.Name = "premRadExcel";
            this.premRadExcel.Size = new System.Drawing.Size(45, 17);
            this.premRadExcel.TabIndex = 1;
            this.premRadExcel.TabStop = true;
            this.premRadExcel.Text = ".xlsx";
            this.premRadExcel.UseVisualStyleBackColor = true;
            this.premRadExcel.CheckedChanged += new System.EventHandler(this.PremRadExcel_CheckedChanged);
            // 
            // btnPremieSend
            // 
            this.btnPremieSend.Enabled = false;
            this.btnPremieSend.Location = new System.Drawing.Point(165, 155);
            this.btnPremieSend.Name = "btnPremieSend";
            this.btnPremieSend.Size = new System.Drawing.Size(75, 23);
            this.btnPremieSend.TabIndex = 4;
            this.btnPremieSend.Text = "Send";
            this.btnPremieSend.UseVisualStyleBackColor = true;
            this.btnPremieSend.Click += new System.EventHandler(this.btnPremieSend_Click);
            // 
            // premChkIndPerKlubb
            // 
            this.premChkIndPerKlubb.AutoSize = true;
            this.premChkIndPerKlubb.Enabled = false;
            this.premChkIndPerKlubb.Location = new System.Drawing.Point(102, 100);
            this.premChkIndPerKlubb.Name = "premChkIndPerKlubb";
            this.premChkIndPerKlubb.Size = new System.Drawing.Size(120, 17);
            this.premChkIndPerKlubb.TabIndex = 3;
            this.premChkIndPerKlubb.Text = "Individuell per klubb";
            this.premChkIndPerKlubb.UseVisualStyleBackColor = true;
            // 
            // cmboPremYear
            // 
            this.cmboPremYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboPremYear.FormattingEnabled = true;
            this.cmboPremYear.Location = new System.Drawing.Point(18, 28);
            this.cmboPremYear.Name = "cmboPremYear";
            this.cmboPremYear.Size = new System.Drawing.Size(248, 21);
            this.cmboPremYear.TabIndex = 0;
            // 
            // btnAvbrPremie
            // 
            this.btnAvbrPremie.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAvbrPremie.Location = new System.Drawing.Point(165, 194);
            this.btnAvbrPremie.Name = "btnAvbrPremie";
            this.btnAvbrPremie.Size = new System.Drawing.Size(75, 23);
            this.btnAvbrPremie.TabIndex = 6;
            this.btnAvbrPremie.Text = "Lukk";
            this.btnAvbrPremie.UseVisualStyleBackColor = true;
            // 
            // btnLagrePremie
            // 
            this.btnLagrePremie.Location = new System.Drawing.Point(51, 194);
            this.btnLagrePremie.Name = "btnLagrePremie";
            this.btnLagrePremie.Size = new System.Drawing.Size(75, 23);
            this.btnLagrePremie.TabIndex = 5;
            this.btnLagrePremie.Text = "Lagre";
            this.btnLagrePremie.UseVisualStyleBackColor = true;
            this.btnLagrePremie.Click += new System.EventHandler(this.btnLagrePremie_Click);
            // 
            // chkSendEmailMessage
            // 
            this.chkSendEmailMessage.AutoSize = true;
            this.chkSendEmailMessage.Location = new System.Drawing.Point(18, 154);
            this.chkSendEmailMessage.Name = "chkSendEmailMessage";
            this.chkSendEmailMessage.Size = new System.Drawing.Size(110, 17);
            this.chkSendEmailMessage.TabIndex = 16;
            this.chkSendEmailMessage.Text = "Legg ved melding";
            this.chkSendEmailMessage.UseVisualStyleBackColor = true;
            // 
            // chkIndSendEmailMessage
            // 
            this.chkIndSendEmailMessage.AutoSize = true;
            this.chkIndSendEmailMessage.Location = new System.Drawing.Point(156, 105);
            this.chkIndSendEmailMessage.Name = "chkIndSendEmailMessage";
            this.chkIndSendEmailMessage.Size = new System.Drawing.Size(110, 17);
            this.chkIndSendEmailMessage.TabIndex = 17;
            this.chkIndSendEmailMessage.Text = "Legg ved melding";
            this.chkIndSendEmailMessage.UseVisualStyleBackColor = true;
            // 
            // SfpSaveFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(431, 271);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SfpSaveFile";
            this.Text = "Lagre";
            this.tabControl.ResumeLayout(false);
            this.tabPageRes.ResumeLayout(false);
            this.tabPageRes.PerformLayout();
            this.panelEmail.ResumeLayout(false);
            this.panelEmail.PerformLayout();
            this.tabPageIndRes.ResumeLayout(false);
            this.tabPageIndRes.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPagePremie.ResumeLayout(false);
            this.tabPagePremie.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox chkStevneInfo;
        private System.Windows.Forms.CheckBox chkApen;
        private System.Windows.Forms.CheckBox chkMest;
        private System.Windows.Forms.CheckBox chkLag;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnLagre;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageRes;
        private System.Windows.Forms.TabPage tabPagePremie;
        private System.Windows.Forms.ComboBox cmboPremYear;
        private System.Windows.Forms.Button btnAvbrPremie;
        private System.Windows.Forms.Button btnLagrePremie;
        private System.Windows.Forms.CheckBox premChkIndPerKlubb;
        private System.Windows.Forms.RadioButton radXmlNf;
        private System.Windows.Forms.RadioButton radPdf;
        private System.Windows.Forms.TabPage tabPageIndRes;
        private System.Windows.Forms.Button btnIndClose;
        private System.Windows.Forms.Button btnIndSave;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbIndOvelse;
        private System.Windows.Forms.ComboBox cmbIndDeltaker;
        private System.Windows.Forms.CheckBox chkIndAllOvelse;
        private System.Windows.Forms.CheckBox chkIndExclTarget;
        private System.Windows.Forms.Button btnIndSend;
        private System.Windows.Forms.Button btnResSend;
        private System.Windows.Forms.Button btnPremieSend;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button btnAvbrInfo;
        private System.Windows.Forms.Button btnLagreInfo;
        private System.Windows.Forms.RadioButton infoRadStartLag;
        private System.Windows.Forms.RadioButton premRadPdf;
        private System.Windows.Forms.RadioButton premRadExcel;
        private System.Windows.Forms.RadioButton radXlsx;
        private System.Windows.Forms.RadioButton radXmlNordic;
        private System.Windows.Forms.CheckBox chkSendToAllDeltakere;
        private System.Windows.Forms.CheckBox chkSendToAllKretser;
        private System.Windows.Forms.CheckBox chkSendToAllKlubber;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panelEmail;
        private System.Windows.Forms.CheckBox chkSendEmailMessage;
        private System.Windows.Forms.CheckBox chkIndSendEmailMessage;
    }
}
