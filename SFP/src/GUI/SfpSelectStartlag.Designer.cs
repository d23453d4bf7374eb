namespace SFP.GUI
{
    partial class SfpSelectStartlag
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
            this.cmboStartlag = new System.Windows.Forms.ComboBox();
            this.cmboStandPlass = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnAvbryt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Startlag:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Standplass:";
            // 
            // cmboStartlag
            // 
            this.cmboStartlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboStartlag.FormattingEnabled = true;
            this.cmboStartlag.Location = new System.Drawing.Point(80, 12);
            this.cmboStartlag.Name = "cmboStartlag";
            this.cmboStartlag.Size = new System.Drawing.Size(170, 21);
            this.cmboStartlag.TabIndex = 0;
            this.cmboStartlag.SelectionChangeCommitted += new System.EventHandler(this.cmboStartlag_SelectionChangeCommitted);
            // 
            // cmboStandPlass
            // 
            this.cmboStandPlass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboStandPlass.FormattingEnabled = true;
            this.cmboStandPlass.Location = new System.Drawing.Point(80, 39);
            this.cmboStandPlass.Name = "cmboStandPlass";
            this.cmboStandPlass.Size = new System.Drawing.Size(70, 21);
            this.cmboStandPlass.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(94, 72);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnAvbryt
            // 
            this.btnAvbryt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAvbryt.Location = new System.Drawing.Point(175, 72);
            this.btnAvbryt.Name = "btnAvbryt";
            this.btnAvbryt.Size = new System.Drawing.Size(75, 23);
            this.btnAvbryt.TabIndex = 3;
            this.btnAvbryt.Text = "Avbryt";
            this.btnAvbryt.UseVisualStyleBackColor = true;
            // 
            // SfpSelectStartlag
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAvbryt;
            this.ClientSize = new System.Drawing.Size(262, 107);
            this.Controls.Add(this.btnAvbryt);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cmboStandPlass);
            this.Controls.Add(this.cmboStartlag);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SfpSelectStartlag";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Endre startlag";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmboStartlag;
        private System.Windows.Forms.ComboBox cmboStandPlass;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnAvbryt;
    }
}
