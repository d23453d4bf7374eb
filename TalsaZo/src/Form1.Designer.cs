namespace TalsaZo
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.filToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.konfigurasjonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.avsluttToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hjelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dokumentasjonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lagreSupportfilToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label12 = new System.Windows.Forms.Label();
            this.cmboArrangement = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmboStartlag = new System.Windows.Forms.ComboBox();
            this.btnGenStartlist = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnReadScorelist = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsLblInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnVerifyScorefile = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filToolStripMenuItem,
            this.hjelpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(441, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // filToolStripMenuItem
            // 
            this.filToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.konfigurasjonToolStripMenuItem,
            this.toolStripSeparator1,
            this.avsluttToolStripMenuItem});
            this.filToolStripMenuItem.Name = "filToolStripMenuItem";
            this.filToolStripMenuItem.Size = new System.Drawing.Size(31, 20);
            this.filToolStripMenuItem.Text = "Fil";
            // 
            // konfigurasjonToolStripMenuItem
            // 
            this.konfigurasjonToolStripMenuItem.Name = "konfigurasjonToolStripMenuItem";
            this.konfigurasjonToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.konfigurasjonToolStripMenuItem.Text = "Konfigurasjon";
            this.konfigurasjonToolStripMenuItem.Click += new System.EventHandler(this.konfigurasjonToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(145, 6);
            // 
            // avsluttToolStripMenuItem
            // 
            this.avsluttToolStripMenuItem.Name = "avsluttToolStripMenuItem";
            this.avsluttToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.avsluttToolStripMenuItem.Text = "Avslutt";
            this.avsluttToolStripMenuItem.Click += new System.EventHandler(this.avsluttToolStripMenuItem_Click);
            // 
            // hjelpToolStripMenuItem
            // 
            this.hjelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dokumentasjonToolStripMenuItem,
            this.lagreSupportfilToolStripMenuItem});
            this.hjelpToolStripMenuItem.Name = "hjelpToolStripMenuItem";
            this.hjelpToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.hjelpToolStripMenuItem.Text = "Hjelp";
            // 
            // dokumentasjonToolStripMenuItem
            // 
            this.dokumentasjonToolStripMenuItem.Name = "dokumentasjonToolStripMenuItem";
            this.dokumentasjonToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.dokumentasjonToolStripMenuItem.Text = "Dokumentasjon";
            this.dokumentasjonToolStripMenuItem.Click += new System.EventHandler(this.DokumentasjonToolStripMenuItem_Click);
            // 
            // lagreSupportfilToolStripMenuItem
            // 
            this.lagreSupportfilToolStripMenuItem.Name = "lagreSupportfilToolStripMenuItem";
            this.lagreSupportfilToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.lagreSupportfilToolStripMenuItem.Text = "Send supportfil";
            this.lagreSupportfilToolStripMenuItem.Click += new System.EventHandler(this.lagreSupportfilToolStripMenuItem_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 44);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(70, 13);
            this.label12.TabIndex = 96;
            this.label12.Text = "Arrangement:";
            // 
            // cmboArrangement
            // 
            this.cmboArrangement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboArrangement.FormattingEnabled = true;
            this.cmboArrangement.Location = new System.Drawing.Point(85, 41);
            this.cmboArrangement.Name = "cmboArrangement";
            this.cmboArrangement.Size = new System.Drawing.Size(188, 21);
            this.cmboArrangement.TabIndex = 0;
            this.cmboArrangement.SelectedIndexChanged += new System.EventHandler(this.cmboArrangement_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 98;
            this.label1.Text = "Startlag:";
            // 
            // cmboStartlag
            // 
            this.cmboStartlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboStartlag.FormattingEnabled = true;
            this.cmboStartlag.Location = new System.Drawing.Point(85, 76);
            this.cmboStartlag.Name = "cmboStartlag";
            this.cmboStartlag.Size = new System.Drawing.Size(188, 21);
            this.cmboStartlag.TabIndex = 1;
            // 
            // btnGenStartlist
            // 
            this.btnGenStartlist.Location = new System.Drawing.Point(310, 41);
            this.btnGenStartlist.Name = "btnGenStartlist";
            this.btnGenStartlist.Size = new System.Drawing.Size(98, 23);
            this.btnGenStartlist.TabIndex = 2;
            this.btnGenStartlist.Text = "Lagre startliste";
            this.btnGenStartlist.UseVisualStyleBackColor = true;
            this.btnGenStartlist.Click += new System.EventHandler(this.btnGenStartlist_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Image = global::TalsaZo.Properties.Resources.UpdateTropBlue32;
            this.btnUpdate.Location = new System.Drawing.Point(85, 111);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(40, 40);
            this.btnUpdate.TabIndex = 5;
            this.btnUpdate.TabStop = false;
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnReadScorelist
            // 
            this.btnReadScorelist.Location = new System.Drawing.Point(310, 128);
            this.btnReadScorelist.Name = "btnReadScorelist";
            this.btnReadScorelist.Size = new System.Drawing.Size(98, 23);
            this.btnReadScorelist.TabIndex = 4;
            this.btnReadScorelist.Text = "Lagre resultat";
            this.btnReadScorelist.UseVisualStyleBackColor = true;
            this.btnReadScorelist.Click += new System.EventHandler(this.btnReadScorelist_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblInfo});
            this.statusStrip1.Location = new System.Drawing.Point(0, 173);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(441, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 104;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsLblInfo
            // 
            this.tsLblInfo.Name = "tsLblInfo";
            this.tsLblInfo.Size = new System.Drawing.Size(118, 17);
            this.tsLblInfo.Text = "toolStripStatusLabel1";
            // 
            // btnVerifyScorefile
            // 
            this.btnVerifyScorefile.Location = new System.Drawing.Point(310, 76);
            this.btnVerifyScorefile.Name = "btnVerifyScorefile";
            this.btnVerifyScorefile.Size = new System.Drawing.Size(98, 23);
            this.btnVerifyScorefile.TabIndex = 3;
            this.btnVerifyScorefile.Text = "Kontroller resultat";
            this.btnVerifyScorefile.UseVisualStyleBackColor = true;
            this.btnVerifyScorefile.Click += new System.EventHandler(this.btnVerifyScorefile_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(441, 195);
            this.Controls.Add(this.btnVerifyScorefile);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnReadScorelist);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnGenStartlist);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmboStartlag);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cmboArrangement);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "inrX :: ML Klient";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmboArrangement;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmboStartlag;
        private System.Windows.Forms.Button btnGenStartlist;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnReadScorelist;
        private System.Windows.Forms.ToolStripMenuItem filToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem konfigurasjonToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem avsluttToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsLblInfo;
        private System.Windows.Forms.Button btnVerifyScorefile;
        private System.Windows.Forms.ToolStripMenuItem hjelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lagreSupportfilToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dokumentasjonToolStripMenuItem;
    }
}
