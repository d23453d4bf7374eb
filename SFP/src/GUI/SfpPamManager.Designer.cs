namespace SFP.GUI
{
    partial class SfpPamManager
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SfpPamManager));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTreeCollapse = new System.Windows.Forms.ToolStripButton();
            this.tsbTreeExpand = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbChkBtnAutoUpdate = new System.Windows.Forms.ToolStripButton();
            this.tslInterval = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tstFilterStevne = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tstFilterDeltaker = new System.Windows.Forms.ToolStripTextBox();
            this.tstFilterKlubb = new System.Windows.Forms.ToolStripTextBox();
            this.tstFilterOvelse = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tstFilterKlasse = new System.Windows.Forms.ToolStripTextBox();
            this.tstFilterMKlasse1 = new System.Windows.Forms.ToolStripTextBox();
            this.tstFilterMKlasse2 = new System.Windows.Forms.ToolStripTextBox();
            this.tsbFilterClear = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssListCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssListTotal = new System.Windows.Forms.ToolStripStatusLabel();
            this.scalableSplitContainer1 = new SFP.controls.ScalableSplitContainer();
            this.treeView = new System.Windows.Forms.TreeView();
            this.cmsTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsTreeViewOppdater = new System.Windows.Forms.ToolStripMenuItem();
            this.listView = new System.Windows.Forms.ListView();
            this.cmsListView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsListViewOvelse = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsListViewKlasse = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsListViewMKlasse1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsListViewMKlasse2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scalableSplitContainer1)).BeginInit();
            this.scalableSplitContainer1.Panel1.SuspendLayout();
            this.scalableSplitContainer1.Panel2.SuspendLayout();
            this.scalableSplitContainer1.SuspendLayout();
            this.cmsTreeView.SuspendLayout();
            this.cmsListView.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSave,
            this.toolStripSeparator2,
            this.tsbTreeCollapse,
            this.tsbTreeExpand,
            this.toolStripSeparator1,
            this.tsbChkBtnAutoUpdate,
            this.tslInterval,
            this.toolStripSeparator3,
            this.toolStripLabel1,
            this.tstFilterStevne,
            this.toolStripSeparator5,
            this.tstFilterDeltaker,
            this.tstFilterKlubb,
            this.tstFilterOvelse,
            this.toolStripSeparator4,
            this.tstFilterKlasse,
            this.tstFilterMKlasse1,
            this.tstFilterMKlasse2,
            this.tsbFilterClear});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(978, 25);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip1";
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = global::SFP.Properties.Resources.save_16;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(23, 22);
            this.tsbSave.Text = "Lagre endringene";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbTreeCollapse
            // 
            this.tsbTreeCollapse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTreeCollapse.Image = global::SFP.Properties.Resources.collapse_up_16;
            this.tsbTreeCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTreeCollapse.Name = "tsbTreeCollapse";
            this.tsbTreeCollapse.Size = new System.Drawing.Size(23, 22);
            this.tsbTreeCollapse.Text = "toolStripButton1";
            this.tsbTreeCollapse.ToolTipText = "Skjul deltakere";
            this.tsbTreeCollapse.Click += new System.EventHandler(this.tsbTreeCollapse_Click);
            // 
            // tsbTreeExpand
            // 
            this.tsbTreeExpand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTreeExpand.Image = global::SFP.Properties.Resources.expand_down_16;
            this.tsbTreeExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTreeExpand.Name = "tsbTreeExpand";
            this.tsbTreeExpand.Size = new System.Drawing.Size(23, 22);
            this.tsbTreeExpand.Text = "toolStripButton1";
            this.tsbTreeExpand.ToolTipText = "Vis deltakere";
            this.tsbTreeExpand.Click += new System.EventHandler(this.tsbTreeExpand_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbChkBtnAutoUpdate
            // 
            this.tsbChkBtnAutoUpdate.Checked = true;
            this.tsbChkBtnAutoUpdate.CheckOnClick = true;
            this.tsbChkBtnAutoUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbChkBtnAutoUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbChkBtnAutoUpdate.Image = global::SFP.Properties.Resources.checked_checkbox_16;
            this.tsbChkBtnAutoUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbChkBtnAutoUpdate.Name = "tsbChkBtnAutoUpdate";
            this.tsbChkBtnAutoUpdate.Size = new System.Drawing.Size(23, 22);
            this.tsbChkBtnAutoUpdate.Text = "toolStripButton1";
            this.tsbChkBtnAutoUpdate.ToolTipText = "Auto-oppdatering av St.Lag/Skive nr";
            this.tsbChkBtnAutoUpdate.Click += new System.EventHandler(this.tsbChkBtnAutoUpdate_Click);
            // 
            // tslInterval
            // 
            this.tslInterval.Name = "tslInterval";
            this.tslInterval.Size = new System.Drawing.Size(49, 22);
            this.tslInterval.Text = "Interval:";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(0, 1, 2, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(36, 22);
            this.toolStripLabel1.Text = "Filter:";
            // 
            // tstFilterStevne
            // 
            this.tstFilterStevne.BackColor = System.Drawing.SystemColors.Window;
            this.tstFilterStevne.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tstFilterStevne.Name = "tstFilterStevne";
            this.tstFilterStevne.Size = new System.Drawing.Size(100, 25);
            this.tstFilterStevne.ToolTipText = "Filtrer på stevnenavn";
            this.tstFilterStevne.TextChanged += new System.EventHandler(this.tstFilterStevne_TextChanged);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tstFilterDeltaker
            // 
            this.tstFilterDeltaker.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tstFilterDeltaker.Margin = new System.Windows.Forms.Padding(1, 0, 3, 0);
            this.tstFilterDeltaker.Name = "tstFilterDeltaker";
            this.tstFilterDeltaker.Size = new System.Drawing.Size(100, 25);
            this.tstFilterDeltaker.ToolTipText = "Filtrer på deltakernavn / PELNETIA-Id";
            this.tstFilterDeltaker.TextChanged += new System.EventHandler(this.tstFilter_TextChanged);
            // 
            // tstFilterKlubb
            // 
            this.tstFilterKlubb.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tstFilterKlubb.Margin = new System.Windows.Forms.Padding(1, 0, 3, 0);
            this.tstFilterKlubb.Name = "tstFilterKlubb";
            this.tstFilterKlubb.Size = new System.Drawing.Size(100, 25);
            this.tstFilterKlubb.ToolTipText = "Filtrer på klubbnavn";
            this.tstFilterKlubb.TextChanged += new System.EventHandler(this.tstFilterKlubb_TextChanged);
            // 
            // tstFilterOvelse
            // 
            this.tstFilterOvelse.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tstFilterOvelse.Name = "tstFilterOvelse";
            this.tstFilterOvelse.Size = new System.Drawing.Size(100, 25);
            this.tstFilterOvelse.ToolTipText = "Filtrer på øvelsenavn";
            this.tstFilterOvelse.TextChanged += new System.EventHandler(this.tstFilterOvelse_TextChanged);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tstFilterKlasse
            // 
            this.tstFilterKlasse.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tstFilterKlasse.Margin = new System.Windows.Forms.Padding(1, 0, 3, 0);
            this.tstFilterKlasse.Name = "tstFilterKlasse";
            this.tstFilterKlasse.Size = new System.Drawing.Size(50, 25);
            this.tstFilterKlasse.ToolTipText = "Filtrer på klassenavn";
            this.tstFilterKlasse.TextChanged += new System.EventHandler(this.tstFilterKlasse_TextChanged);
            // 
            // tstFilterMKlasse1
            // 
            this.tstFilterMKlasse1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tstFilterMKlasse1.Margin = new System.Windows.Forms.Padding(1, 0, 3, 0);
            this.tstFilterMKlasse1.Name = "tstFilterMKlasse1";
            this.tstFilterMKlasse1.Size = new System.Drawing.Size(50, 25);
            this.tstFilterMKlasse1.ToolTipText = "Filtrer på KM/NM klassenavn";
            this.tstFilterMKlasse1.TextChanged += new System.EventHandler(this.tstFilterMKlasse1_TextChanged);
            // 
            // tstFilterMKlasse2
            // 
            this.tstFilterMKlasse2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tstFilterMKlasse2.Margin = new System.Windows.Forms.Padding(1, 0, 5, 0);
            this.tstFilterMKlasse2.Name = "tstFilterMKlasse2";
            this.tstFilterMKlasse2.Size = new System.Drawing.Size(50, 25);
            this.tstFilterMKlasse2.ToolTipText = "Filtrer på DM klassenavn";
            this.tstFilterMKlasse2.TextChanged += new System.EventHandler(this.tstFilterMKlasse2_TextChanged);
            // 
            // tsbFilterClear
            // 
            this.tsbFilterClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFilterClear.Image = global::SFP.Properties.Resources.delete_3_16;
            this.tsbFilterClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFilterClear.Name = "tsbFilterClear";
            this.tsbFilterClear.Size = new System.Drawing.Size(23, 22);
            this.tsbFilterClear.Text = "toolStripButton1";
            this.tsbFilterClear.ToolTipText = "Fjern filter";
            this.tsbFilterClear.Click += new System.EventHandler(this.tsbFilterClear_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2,
            this.tssListCount,
            this.tssListTotal});
            this.statusStrip.Location = new System.Drawing.Point(0, 536);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(978, 22);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(77, 17);
            this.toolStripStatusLabel2.Text = "Påmeldinger:";
            // 
            // tssListCount
            // 
            this.tssListCount.Margin = new System.Windows.Forms.Padding(5, 3, 0, 2);
            this.tssListCount.Name = "tssListCount";
            this.tssListCount.Size = new System.Drawing.Size(78, 17);
            this.tssListCount.Text = "currentCount";
            // 
            // tssListTotal
            // 
            this.tssListTotal.Name = "tssListTotal";
            this.tssListTotal.Size = new System.Drawing.Size(64, 17);
            this.tssListTotal.Text = "totalCount";
            // 
            // scalableSplitContainer1
            // 
            this.scalableSplitContainer1.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.scalableSplitContainer1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.scalableSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scalableSplitContainer1.Location = new System.Drawing.Point(0, 25);
            this.scalableSplitContainer1.Name = "scalableSplitContainer1";
            // 
            // scalableSplitContainer1.Panel1
            // 
            this.scalableSplitContainer1.Panel1.Controls.Add(this.treeView);
            // 
            // scalableSplitContainer1.Panel2
            // 
            this.scalableSplitContainer1.Panel2.Controls.Add(this.listView);
            this.scalableSplitContainer1.Size = new System.Drawing.Size(978, 511);
            this.scalableSplitContainer1.SplitterDistance = 215;
            this.scalableSplitContainer1.TabIndex = 2;
            // 
            // treeView
            // 
            this.treeView.AllowDrop = true;
            this.treeView.ContextMenuStrip = this.cmsTreeView;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.ShowNodeToolTips = true;
            this.treeView.Size = new System.Drawing.Size(215, 511);
            this.treeView.TabIndex = 0;
            this.treeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_ItemDrag);
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            this.treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_DragDrop);
            this.treeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView_DragEnter);
            // 
            // cmsTreeView
            // 
            this.cmsTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsTreeViewOppdater});
            this.cmsTreeView.Name = "cmsTreeView";
            this.cmsTreeView.Size = new System.Drawing.Size(125, 26);
            this.cmsTreeView.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTreeView_Opening);
            // 
            // cmsTreeViewOppdater
            // 
            this.cmsTreeViewOppdater.Name = "cmsTreeViewOppdater";
            this.cmsTreeViewOppdater.Size = new System.Drawing.Size(124, 22);
            this.cmsTreeViewOppdater.Text = "Oppdater";
            this.cmsTreeViewOppdater.Click += new System.EventHandler(this.cmsTreeViewOppdater_Click);
            // 
            // listView
            // 
            this.listView.ContextMenuStrip = this.cmsListView;
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(759, 511);
            this.listView.TabIndex = 1;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // cmsListView
            // 
            this.cmsListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsListViewOvelse,
            this.cmsListViewKlasse,
            this.cmsListViewMKlasse1,
            this.cmsListViewMKlasse2});
            this.cmsListView.Name = "cmsListView";
            this.cmsListView.Size = new System.Drawing.Size(123, 92);
            this.cmsListView.Opening += new System.ComponentModel.CancelEventHandler(this.cmsListView_Opening);
            // 
            // cmsListViewOvelse
            // 
            this.cmsListViewOvelse.Name = "cmsListViewOvelse";
            this.cmsListViewOvelse.Size = new System.Drawing.Size(122, 22);
            this.cmsListViewOvelse.Text = "Øvelse";
            // 
            // cmsListViewKlasse
            // 
            this.cmsListViewKlasse.Name = "cmsListViewKlasse";
            this.cmsListViewKlasse.Size = new System.Drawing.Size(122, 22);
            this.cmsListViewKlasse.Text = "Klasse";
            // 
            // cmsListViewMKlasse1
            // 
            this.cmsListViewMKlasse1.Name = "cmsListViewMKlasse1";
            this.cmsListViewMKlasse1.Size = new System.Drawing.Size(122, 22);
            this.cmsListViewMKlasse1.Text = "mklasse1";
            this.cmsListViewMKlasse1.Visible = false;
            // 
            // cmsListViewMKlasse2
            // 
            this.cmsListViewMKlasse2.Name = "cmsListViewMKlasse2";
            this.cmsListViewMKlasse2.Size = new System.Drawing.Size(122, 22);
            this.cmsListViewMKlasse2.Text = "mklasse2";
            this.cmsListViewMKlasse2.Visible = false;
            // 
            // SfpPamManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(978, 558);
            this.Controls.Add(this.scalableSplitContainer1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SfpPamManager";
            this.Text = "Påmeldinger";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SfpPamManager_FormClosing);
            this.Load += new System.EventHandler(this.SfpPamManager_Load);
            // Mono sizes a hosted control by its preferred size, a text box to nothing: keep the widths set above.
            foreach (System.Windows.Forms.ToolStripItem item in this.toolStrip.Items)
            {
                if (item is System.Windows.Forms.ToolStripControlHost)
                {
                    ((System.Windows.Forms.ToolStripControlHost)item).Control.MinimumSize = new System.Drawing.Size(item.Width, 0);
                }
            }
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.scalableSplitContainer1.Panel1.ResumeLayout(false);
            this.scalableSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scalableSplitContainer1)).EndInit();
            this.scalableSplitContainer1.ResumeLayout(false);
            this.cmsTreeView.ResumeLayout(false);
            this.cmsListView.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.StatusStrip statusStrip;
        private SFP.controls.ScalableSplitContainer scalableSplitContainer1;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.ToolStripButton tsbTreeCollapse;
        private System.Windows.Forms.ToolStripButton tsbTreeExpand;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox tstFilterDeltaker;
        private System.Windows.Forms.ToolStripTextBox tstFilterOvelse;
        private System.Windows.Forms.ToolStripTextBox tstFilterKlubb;
        private System.Windows.Forms.ToolStripButton tsbChkBtnAutoUpdate;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel tslInterval;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ContextMenuStrip cmsTreeView;
        private System.Windows.Forms.ToolStripMenuItem cmsTreeViewOppdater;
        private System.Windows.Forms.ContextMenuStrip cmsListView;
        private System.Windows.Forms.ToolStripMenuItem cmsListViewOvelse;
        private System.Windows.Forms.ToolStripMenuItem cmsListViewKlasse;
        private System.Windows.Forms.ToolStripMenuItem cmsListViewMKlasse1;
        private System.Windows.Forms.ToolStripMenuItem cmsListViewMKlasse2;
        private System.Windows.Forms.ToolStripTextBox tstFilterKlasse;
        private System.Windows.Forms.ToolStripTextBox tstFilterMKlasse1;
        private System.Windows.Forms.ToolStripTextBox tstFilterMKlasse2;
        private System.Windows.Forms.ToolStripButton tsbFilterClear;
        private System.Windows.Forms.ToolStripTextBox tstFilterStevne;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripStatusLabel tssListCount;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel tssListTotal;
    }
}
