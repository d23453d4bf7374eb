namespace TalsaZo
{
    partial class Config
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
            this.chkShowPassword = new System.Windows.Forms.CheckBox();
            this.label39 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.numDbServerPort = new System.Windows.Forms.NumericUpDown();
            this.numClientPort = new System.Windows.Forms.NumericUpDown();
            this.label56 = new System.Windows.Forms.Label();
            this.txtDbServerIp = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.cmboClientIp = new System.Windows.Forms.ComboBox();
            this.btnPrefSave = new System.Windows.Forms.Button();
            this.txtMlFilePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelMlFilePath = new System.Windows.Forms.Button();
            this.comBtnServerSearch = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numDbServerPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numClientPort)).BeginInit();
            this.SuspendLayout();
            // 
            // chkShowPassword
            // 
            this.chkShowPassword.AutoSize = true;
            this.chkShowPassword.Location = new System.Drawing.Point(443, 81);
            this.chkShowPassword.Name = "chkShowPassword";
            this.chkShowPassword.Size = new System.Drawing.Size(80, 17);
            this.chkShowPassword.TabIndex = 6;
            this.chkShowPassword.Text = "Vis passord";
            this.chkShowPassword.UseVisualStyleBackColor = true;
            this.chkShowPassword.CheckedChanged += new System.EventHandler(this.chkShowPassword_CheckedChanged);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(12, 82);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(48, 13);
            this.label39.TabIndex = 29;
            this.label39.Text = "Passord:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(117, 81);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(297, 20);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // numDbServerPort
            // 
            this.numDbServerPort.Location = new System.Drawing.Point(254, 46);
            this.numDbServerPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numDbServerPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDbServerPort.Name = "numDbServerPort";
            this.numDbServerPort.Size = new System.Drawing.Size(55, 20);
            this.numDbServerPort.TabIndex = 3;
            this.numDbServerPort.Value = new decimal(new int[] {
            8023,
            0,
            0,
            0});
            // 
            // numClientPort
            // 
            this.numClientPort.Location = new System.Drawing.Point(254, 19);
            this.numClientPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numClientPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numClientPort.Name = "numClientPort";
            this.numClientPort.Size = new System.Drawing.Size(55, 20);
            this.numClientPort.TabIndex = 1;
            this.numClientPort.Value = new decimal(new int[] {
            8103,
            0,
            0,
            0});
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(12, 48);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(81, 13);
            this.label56.TabIndex = 23;
            this.label56.Text = "Server adresse:";
            // 
            // txtDbServerIp
            // 
            this.txtDbServerIp.Location = new System.Drawing.Point(117, 45);
            this.txtDbServerIp.Name = "txtDbServerIp";
            this.txtDbServerIp.Size = new System.Drawing.Size(121, 20);
            this.txtDbServerIp.TabIndex = 2;
            this.txtDbServerIp.Text = "127.0.0.1";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(12, 21);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(76, 13);
            this.label55.TabIndex = 21;
            this.label55.Text = "Klient adresse:";
            // 
            // cmboClientIp
            // 
            this.cmboClientIp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboClientIp.FormattingEnabled = true;
            this.cmboClientIp.Location = new System.Drawing.Point(117, 18);
            this.cmboClientIp.Name = "cmboClientIp";
            this.cmboClientIp.Size = new System.Drawing.Size(121, 21);
            this.cmboClientIp.TabIndex = 0;
            // 
            // btnPrefSave
            // 
            this.btnPrefSave.Location = new System.Drawing.Point(443, 16);
            this.btnPrefSave.Name = "btnPrefSave";
            this.btnPrefSave.Size = new System.Drawing.Size(75, 23);
            this.btnPrefSave.TabIndex = 9;
            this.btnPrefSave.Text = "Lagre";
            this.btnPrefSave.UseVisualStyleBackColor = true;
            this.btnPrefSave.Click += new System.EventHandler(this.btnPrefSave_Click);
            // 
            // txtMlFilePath
            // 
            this.txtMlFilePath.Location = new System.Drawing.Point(117, 112);
            this.txtMlFilePath.Name = "txtMlFilePath";
            this.txtMlFilePath.Size = new System.Drawing.Size(297, 20);
            this.txtMlFilePath.TabIndex = 7;
            this.txtMlFilePath.Text = "c:\\";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 115);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 32;
            this.label1.Text = "Sti for ML-filer";
            // 
            // btnSelMlFilePath
            // 
            this.btnSelMlFilePath.Location = new System.Drawing.Point(443, 110);
            this.btnSelMlFilePath.Name = "btnSelMlFilePath";
            this.btnSelMlFilePath.Size = new System.Drawing.Size(75, 23);
            this.btnSelMlFilePath.TabIndex = 8;
            this.btnSelMlFilePath.Text = "Velg";
            this.btnSelMlFilePath.UseVisualStyleBackColor = true;
            this.btnSelMlFilePath.Click += new System.EventHandler(this.btnSelMlFilePath_Click);
            // 
            // comBtnServerSearch
            // 
            this.comBtnServerSearch.Image = global::TalsaZo.Properties.Resources.nifSearchTropBlue32;
            this.comBtnServerSearch.Location = new System.Drawing.Point(326, 26);
            this.comBtnServerSearch.Name = "comBtnServerSearch";
            this.comBtnServerSearch.Size = new System.Drawing.Size(40, 40);
            this.comBtnServerSearch.TabIndex = 4;
            this.comBtnServerSearch.UseVisualStyleBackColor = true;
            this.comBtnServerSearch.Click += new System.EventHandler(this.ComBtnServerSearch_Click);
            // 
            // Config
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 168);
            this.Controls.Add(this.comBtnServerSearch);
            this.Controls.Add(this.btnSelMlFilePath);
            this.Controls.Add(this.txtMlFilePath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnPrefSave);
            this.Controls.Add(this.chkShowPassword);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.cmboClientIp);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.label55);
            this.Controls.Add(this.numDbServerPort);
            this.Controls.Add(this.txtDbServerIp);
            this.Controls.Add(this.numClientPort);
            this.Controls.Add(this.label56);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Config";
            this.Text = "inrX ML-klient :: Konfigurasjon";
            this.Load += new System.EventHandler(this.Config_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numDbServerPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numClientPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkShowPassword;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.NumericUpDown numDbServerPort;
        private System.Windows.Forms.NumericUpDown numClientPort;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.TextBox txtDbServerIp;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.ComboBox cmboClientIp;
        private System.Windows.Forms.Button btnPrefSave;
        private System.Windows.Forms.TextBox txtMlFilePath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSelMlFilePath;
        private System.Windows.Forms.Button comBtnServerSearch;
    }
}
