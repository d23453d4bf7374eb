/*
 * Collects an id and a password; the constructor sets both fields to empty strings, so the caller
 * never reads null.
 */
using System;
using System.Windows.Forms;

namespace SFP.GUI
{
    /// <summary>
    /// Login dialog for the account. After it closes the caller reads _pelnetiaId and _password.
    /// </summary>
    public class SfpLogInAccount : Form
    {
        //----------------------------------------------------
        public string _pelnetiaId;
        public string _password;

        private System.ComponentModel.IContainer components = null;
        private Button btnLogIn;
        private Label label4;
        private Label label5;
        private CheckBox chkShowPwd;
        private TextBox txtPassword;
        private TextBox txtPelnetiaId;
        //----------------------------------------------------
        public SfpLogInAccount()
        {
            this.InitializeComponent();
            this._pelnetiaId = string.Empty;
            this._password = string.Empty;
        }
        
        private void chkShowPwd_CheckedChanged(object sender, EventArgs e)
        {
            // Unmasks the password while the box is checked and masks it again when it is
            // unchecked.
            if (this.chkShowPwd.Checked)
                this.txtPassword.UseSystemPasswordChar = false;
            else
                this.txtPassword.UseSystemPasswordChar = true;
        }

        private void btnLogIn_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is OK, so the dialog closes with OK even when this returns
            // early; the fields then keep their earlier values, which are empty on first use, so
            // the caller must test them.
            if (string.IsNullOrEmpty(this.txtPelnetiaId.Text) ||
                string.IsNullOrEmpty(this.txtPassword.Text))
                return;

            this._pelnetiaId = this.txtPelnetiaId.Text;
            this._password = this.txtPassword.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnLogIn = new Button();
            this.label4 = new Label();
            this.label5 = new Label();
            this.chkShowPwd = new CheckBox();
            this.txtPassword = new TextBox();
            this.txtPelnetiaId = new TextBox();
            this.SuspendLayout();
            // 
            // btnLogIn
            // 
            this.btnLogIn.DialogResult = DialogResult.OK;
            this.btnLogIn.Location = new System.Drawing.Point(182, 49);
            this.btnLogIn.Name = "btnLogIn";
            this.btnLogIn.Size = new System.Drawing.Size(75, 23);
            this.btnLogIn.TabIndex = 2;
            this.btnLogIn.Text = "Logg inn";
            this.btnLogIn.UseVisualStyleBackColor = true;
            this.btnLogIn.Click += new EventHandler(this.btnLogIn_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 59;
            this.label4.Text = "PELNETIA-Id:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 42);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 60;
            this.label5.Text = "Passord:";
            // 
            // chkShowPwd
            // 
            this.chkShowPwd.AutoSize = true;
            this.chkShowPwd.Location = new System.Drawing.Point(79, 65);
            this.chkShowPwd.Name = "chkShowPwd";
            this.chkShowPwd.Size = new System.Drawing.Size(80, 17);
            this.chkShowPwd.TabIndex = 3;
            this.chkShowPwd.Text = "Vis passord";
            this.chkShowPwd.UseVisualStyleBackColor = true;
            this.chkShowPwd.CheckedChanged += new EventHandler(this.chkShowPwd_CheckedChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(79, 39);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(80, 20);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtPelnetiaId
            // 
            this.txtPelnetiaId.Location = new System.Drawing.Point(79, 13);
            this.txtPelnetiaId.Name = "txtPelnetiaId";
            this.txtPelnetiaId.Size = new System.Drawing.Size(80, 20);
            this.txtPelnetiaId.TabIndex = 0;
            // 
            // SfpLogInAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(279, 100);
            this.Controls.Add(this.btnLogIn);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.chkShowPwd);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtPelnetiaId);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SfpLogInAccount";
            this.Text = "Logg inn";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
