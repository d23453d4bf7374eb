namespace SFP.GUI
{
    partial class SfpSelectLiveStevne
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
            this.listViewStevner = new System.Windows.Forms.ListView();
            this.colNavn = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colDato = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colId = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.btnSlett = new System.Windows.Forms.Button();
            this.btnLukk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewStevner
            // 
            this.listViewStevner.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewStevner.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNavn,
            this.colDato,
            this.colId});
            this.listViewStevner.FullRowSelect = true;
            this.listViewStevner.HideSelection = false;
            this.listViewStevner.Location = new System.Drawing.Point(12, 12);
            this.listViewStevner.MultiSelect = false;
            this.listViewStevner.Name = "listViewStevner";
            this.listViewStevner.Size = new System.Drawing.Size(500, 238);
            this.listViewStevner.TabIndex = 0;
            this.listViewStevner.UseCompatibleStateImageBehavior = false;
            this.listViewStevner.View = System.Windows.Forms.View.Details;
            // 
            // colNavn
            // 
            this.colNavn.Text = "Stevne";
            this.colNavn.Width = 220;
            // 
            // colDato
            // 
            this.colDato.Text = "Dato";
            this.colDato.Width = 80;
            // 
            // colId
            // 
            this.colId.Text = "Id";
            this.colId.Width = 170;
            // 
            // btnSlett
            // 
            this.btnSlett.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSlett.Location = new System.Drawing.Point(12, 256);
            this.btnSlett.Name = "btnSlett";
            this.btnSlett.Size = new System.Drawing.Size(75, 23);
            this.btnSlett.TabIndex = 1;
            this.btnSlett.Text = "Slett";
            this.btnSlett.UseVisualStyleBackColor = true;
            this.btnSlett.Click += new System.EventHandler(this.btnSlett_Click);
            // 
            // btnLukk
            // 
            this.btnLukk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLukk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnLukk.Location = new System.Drawing.Point(437, 256);
            this.btnLukk.Name = "btnLukk";
            this.btnLukk.Size = new System.Drawing.Size(75, 23);
            this.btnLukk.TabIndex = 2;
            this.btnLukk.Text = "Lukk";
            this.btnLukk.UseVisualStyleBackColor = true;
            // 
            // SfpSelectLiveStevne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnLukk;
            this.ClientSize = new System.Drawing.Size(524, 291);
            this.Controls.Add(this.btnLukk);
            this.Controls.Add(this.btnSlett);
            this.Controls.Add(this.listViewStevner);
            this.MinimizeBox = false;
            this.Name = "SfpSelectLiveStevne";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Live-stevner";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listViewStevner;
        private System.Windows.Forms.ColumnHeader colNavn;
        private System.Windows.Forms.ColumnHeader colDato;
        private System.Windows.Forms.ColumnHeader colId;
        private System.Windows.Forms.Button btnSlett;
        private System.Windows.Forms.Button btnLukk;
    }
}
