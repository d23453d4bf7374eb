namespace SFP.GUI
{
    partial class SfpKlasseRegView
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
            this.listViewKlasser = new System.Windows.Forms.ListView();
            this.colOvelse = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colKlasse = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.btnLukk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewKlasser
            // 
            this.listViewKlasser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewKlasser.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colOvelse,
            this.colKlasse});
            this.listViewKlasser.FullRowSelect = true;
            this.listViewKlasser.HideSelection = false;
            this.listViewKlasser.Location = new System.Drawing.Point(12, 12);
            this.listViewKlasser.MultiSelect = false;
            this.listViewKlasser.Name = "listViewKlasser";
            this.listViewKlasser.Size = new System.Drawing.Size(360, 208);
            this.listViewKlasser.TabIndex = 1;
            this.listViewKlasser.UseCompatibleStateImageBehavior = false;
            this.listViewKlasser.View = System.Windows.Forms.View.Details;
            // 
            // colOvelse
            // 
            this.colOvelse.Text = "Øvelse";
            this.colOvelse.Width = 220;
            // 
            // colKlasse
            // 
            this.colKlasse.Text = "Klasse";
            this.colKlasse.Width = 110;
            // 
            // btnLukk
            // 
            this.btnLukk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLukk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnLukk.Location = new System.Drawing.Point(297, 226);
            this.btnLukk.Name = "btnLukk";
            this.btnLukk.Size = new System.Drawing.Size(75, 23);
            this.btnLukk.TabIndex = 0;
            this.btnLukk.Text = "Lukk";
            this.btnLukk.UseVisualStyleBackColor = true;
            // 
            // SfpKlasseRegView
            // 
            this.AcceptButton = this.btnLukk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnLukk;
            this.ClientSize = new System.Drawing.Size(384, 261);
            this.Controls.Add(this.btnLukk);
            this.Controls.Add(this.listViewKlasser);
            this.MinimizeBox = false;
            this.Name = "SfpKlasseRegView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Klasser";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listViewKlasser;
        private System.Windows.Forms.ColumnHeader colOvelse;
        private System.Windows.Forms.ColumnHeader colKlasse;
        private System.Windows.Forms.Button btnLukk;
    }
}
