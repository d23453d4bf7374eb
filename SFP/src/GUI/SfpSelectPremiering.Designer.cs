namespace SFP.GUI
{
    partial class SfpSelectPremiering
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
            this.cmboHovedOvelse = new System.Windows.Forms.ComboBox();
            this.cmboPremiering = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnAvbryt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Hovedøvelse:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Premiering:";
            // 
            // cmboHovedOvelse
            // 
            this.cmboHovedOvelse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboHovedOvelse.FormattingEnabled = true;
            this.cmboHovedOvelse.Location = new System.Drawing.Point(92, 12);
            this.cmboHovedOvelse.Name = "cmboHovedOvelse";
            this.cmboHovedOvelse.Size = new System.Drawing.Size(220, 21);
            this.cmboHovedOvelse.TabIndex = 0;
            // 
            // cmboPremiering
            // 
            this.cmboPremiering.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboPremiering.FormattingEnabled = true;
            this.cmboPremiering.Location = new System.Drawing.Point(92, 39);
            this.cmboPremiering.Name = "cmboPremiering";
            this.cmboPremiering.Size = new System.Drawing.Size(220, 21);
            this.cmboPremiering.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(156, 72);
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
            this.btnAvbryt.Location = new System.Drawing.Point(237, 72);
            this.btnAvbryt.Name = "btnAvbryt";
            this.btnAvbryt.Size = new System.Drawing.Size(75, 23);
            this.btnAvbryt.TabIndex = 3;
            this.btnAvbryt.Text = "Avbryt";
            this.btnAvbryt.UseVisualStyleBackColor = true;
            // 
            // SfpSelectPremiering
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAvbryt;
            this.ClientSize = new System.Drawing.Size(324, 107);
            this.Controls.Add(this.btnAvbryt);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cmboPremiering);
            this.Controls.Add(this.cmboHovedOvelse);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SfpSelectPremiering";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Legg til premiering";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmboHovedOvelse;
        private System.Windows.Forms.ComboBox cmboPremiering;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnAvbryt;
    }
}
