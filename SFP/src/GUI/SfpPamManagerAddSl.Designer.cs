namespace SFP.GUI
{
    partial class SfpPamManagerAddSl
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
            this.numNr = new System.Windows.Forms.NumericUpDown();
            this.tdStart = new System.Windows.Forms.DateTimePicker();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnAvbryt = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numNr)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Startlag nr:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Start:";
            // 
            // numNr
            // 
            this.numNr.Location = new System.Drawing.Point(90, 13);
            this.numNr.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numNr.Name = "numNr";
            this.numNr.Size = new System.Drawing.Size(70, 20);
            this.numNr.TabIndex = 0;
            // 
            // tdStart
            // 
            this.tdStart.CustomFormat = "dd.MM.yyyy HH:mm";
            this.tdStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.tdStart.Location = new System.Drawing.Point(90, 39);
            this.tdStart.Name = "tdStart";
            this.tdStart.Size = new System.Drawing.Size(130, 20);
            this.tdStart.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(64, 72);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnAvbryt
            // 
            this.btnAvbryt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAvbryt.Location = new System.Drawing.Point(145, 72);
            this.btnAvbryt.Name = "btnAvbryt";
            this.btnAvbryt.Size = new System.Drawing.Size(75, 23);
            this.btnAvbryt.TabIndex = 3;
            this.btnAvbryt.Text = "Avbryt";
            this.btnAvbryt.UseVisualStyleBackColor = true;
            // 
            // SfpPamManagerAddSl
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAvbryt;
            this.ClientSize = new System.Drawing.Size(234, 107);
            this.Controls.Add(this.btnAvbryt);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tdStart);
            this.Controls.Add(this.numNr);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SfpPamManagerAddSl";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Startlag";
            ((System.ComponentModel.ISupportInitialize)(this.numNr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.NumericUpDown numNr;
        public System.Windows.Forms.DateTimePicker tdStart;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnAvbryt;
    }
}
