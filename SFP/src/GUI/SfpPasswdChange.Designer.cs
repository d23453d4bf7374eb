namespace SFP.GUI
{
    partial class SfpPasswdChange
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPasswd1 = new System.Windows.Forms.TextBox();
            this.txtPasswd2 = new System.Windows.Forms.TextBox();
            this.chkShowPwd = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnAvbryt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Nytt passord:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Gjenta passord:";
            // 
            // txtPasswd1
            // 
            this.txtPasswd1.Location = new System.Drawing.Point(104, 12);
            this.txtPasswd1.Name = "txtPasswd1";
            this.txtPasswd1.Size = new System.Drawing.Size(150, 20);
            this.txtPasswd1.TabIndex = 0;
            this.txtPasswd1.UseSystemPasswordChar = true;
            // 
            // txtPasswd2
            // 
            this.txtPasswd2.Location = new System.Drawing.Point(104, 38);
            this.txtPasswd2.Name = "txtPasswd2";
            this.txtPasswd2.Size = new System.Drawing.Size(150, 20);
            this.txtPasswd2.TabIndex = 1;
            this.txtPasswd2.UseSystemPasswordChar = true;
            // 
            // chkShowPwd
            // 
            this.chkShowPwd.AutoSize = true;
            this.chkShowPwd.Location = new System.Drawing.Point(104, 64);
            this.chkShowPwd.Name = "chkShowPwd";
            this.chkShowPwd.Size = new System.Drawing.Size(80, 17);
            this.chkShowPwd.TabIndex = 2;
            this.chkShowPwd.Text = "Vis passord";
            this.chkShowPwd.UseVisualStyleBackColor = true;
            this.chkShowPwd.CheckedChanged += new System.EventHandler(this.chkShowPwd_CheckedChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(98, 92);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnAvbryt
            // 
            this.btnAvbryt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAvbryt.Location = new System.Drawing.Point(179, 92);
            this.btnAvbryt.Name = "btnAvbryt";
            this.btnAvbryt.Size = new System.Drawing.Size(75, 23);
            this.btnAvbryt.TabIndex = 4;
            this.btnAvbryt.Text = "Avbryt";
            this.btnAvbryt.UseVisualStyleBackColor = true;
            // 
            // SfpPasswdChange
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAvbryt;
            this.ClientSize = new System.Drawing.Size(266, 127);
            this.Controls.Add(this.btnAvbryt);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.chkShowPwd);
            this.Controls.Add(this.txtPasswd2);
            this.Controls.Add(this.txtPasswd1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SfpPasswdChange";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Endre passord";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txtPasswd1;
        public System.Windows.Forms.TextBox txtPasswd2;
        private System.Windows.Forms.CheckBox chkShowPwd;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnAvbryt;
    }
}
