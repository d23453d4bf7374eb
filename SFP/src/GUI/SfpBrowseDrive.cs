/*
 * Shows a folder picker over Google Drive and hands the chosen folder back to its caller through
 * public fields. The constructor builds the controls, creates the drive client and runs init. init
 * fills one root node with the top-level folders from listFolders and a second root node with
 * those from listSharedFolderRoot. Subfolders load lazily: whenever a node is selected, its
 * children are fetched by the node's folder id and merged in. Ok or a double click calls
 * selectFolder, which records the path, the id and confSet and closes the form; every handler
 * reports failures through the static sendError event rather than throwing.
 */
using System;
using System.Windows.Forms;
using WelveVio;
using PelvaRa;

namespace SFP.GUI
{
    public class SfpBrowseDrive : Form
    {
        /// <summary>
        /// Drive client used by init and treeView_AfterSelect; it is created in the constructor
        /// before init runs, so it is set for every later call.
        /// </summary>
        GoogleDrive drive = null;
        
        /// <summary>
        /// Set by selectFolder to the selected node's FullPath, which starts with the root node's
        /// text and joins the levels with the tree view's path separator.
        /// </summary>
        public string path;
        /// <summary>
        /// Drive folder id of the chosen node, read from the node's Name, which holds the id the
        /// node was keyed by.
        /// </summary>
        public string folderId;
        /// <summary>
        /// Becomes true only when selectFolder accepts a node; closing through Avbryt or the window
        /// frame leaves it false, so callers check it before reading path and folderId.
        /// </summary>
        public bool confSet;

        private System.ComponentModel.IContainer components = null;
        private TreeView treeView;
        private SplitContainer splitContainer1;
        private Button btnCancel;
        private Button btnOk;

        /// <summary>
        /// Static, so one subscriber receives errors from every instance; each message is the class
        /// and method name followed by the exception text.
        /// </summary>
        public static event message sendError;
        //--------------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        public SfpBrowseDrive()
        {
            this.InitializeComponent();
            this.path = string.Empty;
            this.folderId = string.Empty;
            this.confSet = false;
            this.drive = new GoogleDrive();
            // Must run after drive is assigned, because init queries it for the root folders.
            this.init();
        }
        //--------------------------------------------------------------------
        private void init()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Root nodes get text only, so their Name stays empty; AfterSelect and
                // selectFolder skip empty names, so the roots are never queried or chosen.
                TreeNode googleDrive = new TreeNode("Google Drive");
                TreeNode sharedDrive = new TreeNode("Delt med meg");

                //Other/MyDrive
                foreach (Google.Apis.Drive.v3.Data.File file in this.drive.listFolders(string.Empty))
                {
                    // Nodes are keyed by folder id, so a folder returned twice is added only once.
                    if (!googleDrive.Nodes.ContainsKey(file.Id))
                    {
                        googleDrive.Nodes.Add(file.Id, file.Name);
                        // Folders shared with others are highlighted in pale green.
                        if (file.Shared.Value)
                        {
                            googleDrive.Nodes[file.Id].BackColor = System.Drawing.Color.PaleGreen;
                        }
                    }
                }

                //Shared
                foreach (Google.Apis.Drive.v3.Data.File sharedFile in this.drive.listSharedFolderRoot())
                {
                    if (!sharedDrive.Nodes.ContainsKey(sharedFile.Id))
                    {
                        sharedDrive.Nodes.Add(sharedFile.Id, sharedFile.Name);
                        if (sharedFile.Shared.Value)
                        {
                            sharedDrive.Nodes[sharedFile.Id].BackColor = System.Drawing.Color.PaleGreen;
                        }
                    }
                }

                // The roots are attached only after both listings finish; if either one throws,
                // the catch runs and the tree stays empty.
                this.treeView.Nodes.Add(googleDrive);
                this.treeView.Nodes.Add(sharedDrive);

                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                // Restores the cursor so that a failed load does not leave the wait cursor
                // showing.
                Cursor.Current = Cursors.Default;
                if (sendError != null)
                    sendError("SFP.GUI.SfpBrowseDrive:init: " + e.ToString());
            }
        }
        //--------------------------------------------------------------------
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (this.treeView.SelectedNode == null) return;
                // Skips the root nodes, whose empty Name is not a folder id.
                if (this.treeView.SelectedNode.Name.Equals(string.Empty)) return;

                Cursor.Current = Cursors.WaitCursor;
                // Runs on every selection, not only the first, so reselecting a node picks up
                // folders added since; the ContainsKey check keeps existing children from being
                // duplicated.
                foreach (Google.Apis.Drive.v3.Data.File file in this.drive.listFolders(this.treeView.SelectedNode.Name))
                {
                    if (!this.treeView.SelectedNode.Nodes.ContainsKey(file.Id))
                    {
                        this.treeView.SelectedNode.Nodes.Add(file.Id, file.Name);
                        if (file.Shared.Value)
                        {
                            this.treeView.SelectedNode.Nodes[file.Id].BackColor = System.Drawing.Color.PaleGreen;
                        }
                    }
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                if (sendError != null)
                    sendError("SFP.GUI.SfpBrowseDrive:treeView_AfterSelect: " + ex.ToString());
            }
        }
        //--------------------------------------------------------------------
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The Ok button and a double click share selectFolder, so both apply the same null
                // and root checks.
                this.selectFolder();
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                if (sendError != null)
                    sendError("SFP.GUI.SfpBrowseDrive:btnOk_Click: " + ex.ToString());
            }
        }
        //--------------------------------------------------------------------
        private void treeView_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                this.selectFolder();
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                if (sendError != null)
                    sendError("SFP.GUI.SfpBrowseDrive:treeView_DoubleClick: " + ex.ToString());
            }
        }
        //--------------------------------------------------------------------
        void selectFolder()
        {
            try
            {
                if (this.treeView.SelectedNode == null) return;
                if (this.treeView.SelectedNode.Name.Equals(string.Empty)) return;

                // Example: choosing Reports under a top-level folder Team gives Google
                // Drive\Team\Reports with the default separator.
                this.path = this.treeView.SelectedNode.FullPath;
                this.folderId = this.treeView.SelectedNode.Name;
                this.confSet = true;
                // No DialogResult is set here, so callers rely on confSet rather than on the
                // dialog result.
                this.Close();
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                if (sendError != null)
                    sendError("SFP.GUI.SfpBrowseDrive:selectFolder: " + ex.ToString());
            }
        }
        //--------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        //--------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.treeView = new TreeView();
            this.splitContainer1 = new SplitContainer();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Dock = DockStyle.Fill;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(243, 251);
            this.treeView.TabIndex = 0;
            this.treeView.AfterSelect += new TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.DoubleClick += new EventHandler(this.treeView_DoubleClick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.treeView);
            this.splitContainer1.Panel2.Controls.Add(this.btnCancel);
            this.splitContainer1.Panel2.Controls.Add(this.btnOk);
            this.splitContainer1.Size = new System.Drawing.Size(243, 289);
            this.splitContainer1.SplitterDistance = 251;
            this.splitContainer1.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(30, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(129, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SfpBrowseDrive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(243, 289);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "SfpBrowseDrive";
            this.Text = "Velg mappe";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
