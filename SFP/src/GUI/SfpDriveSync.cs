/*
 * Shows a small dialog that compares the local database file with its copy in a Drive folder and
 * copies the chosen one over the other. The constructor builds the controls and then runs init.
 * init reads the folder and file id from the configuration, finds the Drive file by id or by name,
 * and fills the labels through setLocalFileInfo and setDriveFileInfo. setSyncDirection then
 * preselects a direction from the two timestamps. btnOk_Click uploads, or downloads to a temporary
 * file for use at restart, and writes the Drive file id and version back to the configuration.
 * Exceptions in these methods are reported through the static sendError event instead of being
 * thrown.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using WelveVio;
using PelvaRa;
using TelleBex;

namespace SFP.GUI
{
    /// <summary>
    /// Compares the local database file with its copy in the configured Drive folder and copies one
    /// over the other. restart tells the caller that a downloaded file is waiting to replace the
    /// local database when the program restarts.
    /// </summary>
    public class SfpDriveSync : Form
    {
        /// <summary>
        /// Created in the constructor and used for every Drive lookup, download, create and update
        /// in this form.
        /// </summary>
        GoogleDrive drive = null;
        /// <summary>
        /// Both timestamps start at DateTime.MinValue, so a side that is never read always loses
        /// the comparison in setSyncDirection.
        /// </summary>
        DateTime fileModDrive;
        DateTime fileModLocal;
        long fileVerDrive;
        /// <summary>
        /// Starts as the version stored in the configuration and ends as the version written back
        /// to it by btnOk_Click.
        /// </summary>
        long fileVerLocal;
        /// <summary>
        /// An empty id means no Drive file is known; btnOk_Click then creates a new file instead of
        /// updating one.
        /// </summary>
        string driveFileId;
        string driveParentId;
        /// <summary>
        /// Set to true only after a successful download, so the caller can check it after the
        /// dialog closes.
        /// </summary>
        public bool restart;
        /// <summary>
        /// Used only in btnOk_Click to persist the updated id and version.
        /// </summary>
        TelleBexHandle confHandle = null;
        Config appConfig;

        private System.ComponentModel.IContainer components = null;
        private RadioButton radLocalToDrive;
        private RadioButton radDriveToLocal;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private Button btnOk;
        private Label lblUpdateDrive;
        private Label lblUpdateLocal;
        private Button btnCancel;

        /// <summary>
        /// Static, so every instance reports through the same subscribers; with no subscriber the
        /// message is dropped and the user sees nothing.
        /// </summary>
        public static event message sendError;
        //--------------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="appConfig">Application configuration</param>
        public SfpDriveSync(ref Config appConfig)
        {
            // Must come before init, which writes to the labels and radio buttons created here.
            this.InitializeComponent();

            // Kept so btnOk_Click can change the same configuration object and save it.
            this.appConfig = appConfig;
            this.confHandle = new TelleBexHandle();
            restart = false;
            this.driveParentId = string.Empty;
            this.fileVerDrive = 0;
            this.fileVerLocal = 0;
            this.driveFileId = string.Empty;
            this.fileModDrive = DateTime.MinValue;
            this.fileModLocal = DateTime.MinValue;
            
            this.drive = new GoogleDrive();
            // Runs during construction, so the configuration checks and Drive queries finish
            // before the form can be shown, and init may already call Close.
            this.init();
        }
        //--------------------------------------------------------------------
        void init()
        {
            // All steps share one try, so a failure at any point restores the cursor and reports,
            // leaving the form with whatever state had been set by then.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // With Drive sync switched off, the user is told and the dialog closes without
                // contacting Drive.
                if (this.appConfig.DbDrive.Active == false)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("Google Drive synkronisering er ikke aktivert");
                    this.Close();
                    return;
                }
                // The folder id is needed both for the name search and for creating a new file on
                // upload.
                this.driveParentId = this.appConfig.DbDrive.Parent;
                if (string.IsNullOrEmpty(this.driveParentId))
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("Åpne preferansevinduet og konfigurer mappevalg for Google Drive på nytt");
                    this.Close();
                    return;
                }
                this.driveFileId = this.appConfig.DbDrive.Id;
                // If the stored version is not a number, TryParse leaves fileVerLocal at 0.
                Int64.TryParse(this.appConfig.DbDrive.Version, out this.fileVerLocal);

                //Must assume that these variables have been set from the preference dialog
                if (string.IsNullOrEmpty(this.driveFileId))
                {
                    //There is probably a selected google drive folder, search for database files
                    IList<Google.Apis.Drive.v3.Data.File> files = this.drive.getFileInfo(Globals.FileDatabase, driveParentId);
                    // Several files with the same name make the target ambiguous, so the dialog
                    // refuses to choose and the user must clean up the folder.
                    if (files.Count > 1)
                    {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show("Det er flere filer med navn " +
                                         Globals.FileDatabase +
                                         " i mappen på Google Drive. Slett eller flytt filene du ikke ønsker å benytte.");
                        this.Close();
                        return;
                    }

                    // When no Drive file exists, fileModDrive stays DateTime.MinValue, so
                    // setSyncDirection chooses upload.
                    this.setLocalFileInfo();
                    // With exactly one match its id is adopted into driveFileId, and btnOk_Click
                    // later saves that id to the configuration.
                    if (files.Count == 1)
                    {
                        this.setDriveFileInfo(files[0]);
                        this.setSyncDirection();
                    }
                    else if (files.Count == 0)
                    {
                        // Clears the placeholder text set in the designer.
                        this.lblUpdateDrive.Text = string.Empty;
                        this.setSyncDirection();
                    }
                }
                else
                {
                    // Local info is read first so both timestamps are set before setSyncDirection
                    // compares them.
                    this.setLocalFileInfo();
                    // Once a file id has been stored, that file is used directly and no name
                    // search in the folder takes place.
                    this.setDriveFileInfo(this.drive.getFileInfo(this.driveFileId));
                    this.setSyncDirection();
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                if (sendError != null)
                    sendError("SFP.GUI.SfpDriveSync:init: " + ex.ToString());
            }
        }
        //--------------------------------------------------------------------
        void setLocalFileInfo()
        {
            try{
                // Globals.FileDatabase is used as a path relative to the current directory. If the
                // file is missing, LastWriteTime returns a fixed very early time, so the Drive
                // copy counts as newer.
                FileInfo fi = new FileInfo(Globals.FileDatabase);
                this.fileModLocal = fi.LastWriteTime;
                // The label shows the date and time on two lines, in the current culture's short
                // formats.
                this.lblUpdateLocal.Text = fileModLocal.ToShortDateString() + "\r\n" + fileModLocal.ToShortTimeString();
            }
            catch (Exception ex)
            {
                if (sendError != null)
                    sendError("SFP.GUI.SfpDriveSync:setLocalFileInfo: " + ex.ToString());
            }
        }
        //--------------------------------------------------------------------
        void setDriveFileInfo(Google.Apis.Drive.v3.Data.File body)
        {
            try
            {
                // A null result clears the id, which makes a later upload create a new file rather
                // than update a missing one.
                if (body != null)
                {
                    this.driveFileId = body.Id;
                    // Version.Value and ModifiedTime.Value throw if Drive did not return those
                    // fields; the catch then reports it, and the id assigned just above stays set.
                    this.fileModDrive = body.ModifiedTime.Value;
                    this.fileVerDrive = body.Version.Value;
                    // For example, a file at version 42 shows its date, then its time, then "Ver.
                    // 42" on three lines.
                    this.lblUpdateDrive.Text = fileModDrive.ToShortDateString() 
                        + "\r\n" + fileModDrive.ToShortTimeString()
                        + "\r\nVer. " + this.fileVerDrive.ToString();
                }
                else
                {
                    this.driveFileId = string.Empty;
                    this.lblUpdateDrive.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                if (sendError != null)
                    sendError("SFP.GUI.SfpDriveSync:setDriveFileInfo: " + ex.ToString());
            }
        }
        //--------------------------------------------------------------------
        void  setSyncDirection()
        {
            try{
                // The newer timestamp wins, and equal times choose upload. For example, a Drive
                // copy changed at 14:05 and a local file changed at 13:50 preselect download.
                if (this.fileModDrive > this.fileModLocal)
                {
                    // Both radio buttons share the form as container, so checking one unchecks the
                    // other and replaces the designer default.
                    this.radDriveToLocal.Checked = true;
                }
                else
                {
                    this.radLocalToDrive.Checked = true;
                }
            }
            catch (Exception ex)
            {
                if (sendError != null)
                    sendError("SFP.GUI.SfpDriveSync:setSyncDirection: " + ex.ToString());
            }
        }
        //--------------------------------------------------------------------
        void btnOk_Click(object sender, EventArgs e)
        {
            try{
                Cursor.Current = Cursors.WaitCursor;
                // Only one direction is acted on; if neither button is checked, only the config
                // save below runs.
                if (this.radDriveToLocal.Checked)
                {
                    // The download goes to a temporary file, not over the live database. Its path
                    // is stored in RestoreDbFileName and it is swapped in when the program
                    // restarts.
                    string restoreFile = Globals.DirTmpPath + "\\" + Globals.FileDatabase + "_driveRestore";
                    // When the download reports failure, restart stays false, no restore file is
                    // recorded, and the current id and version are still saved below.
                    if (this.drive.getFile(restoreFile, this.driveFileId))
                    {
                        string dbFileVersion;
                        // dbFileVersion receives the version read from the file, and its value
                        // sorts the rejection into the three cases below.
                        if (!Cmn.verifyDbVersion(restoreFile, Globals.ValidDbVersions, out dbFileVersion)){

                            // No version could be read from the downloaded file, so it is deleted
                            // and nothing is restored.
                            if (string.IsNullOrEmpty(dbFileVersion))
                            {
                                MessageBox.Show("Databasen er ikke kompatibel med denne programvare versjonen.\r\n" +
                                                 "Last ned databasen og oppgrader den manuelt med \"Databaseoppdatering\" som følger med installasjonen.");
                                File.Delete(restoreFile);
                                return;
                            }
                            // The file comes from a newer program version, so it is deleted.
                            if (Cmn.checkIfNewerDbVersion(dbFileVersion))
                            {
                                MessageBox.Show("Databasen er fra en nyere programvareversjon og ikke kompatibel med denne." +
                                                 "\r\nDen er fra inrX versjon " + dbFileVersion + ".");
                                File.Delete(restoreFile);
                                return;
                            }
                            // The file is older but can be upgraded, so it is kept and upgraded
                            // during the restart.
                            MessageBox.Show("Databasen er ikke kompatibel med denne programvare versjonen, og vil automatisk bli oppdatert under omstart av programmet.");
                        }

                        // After the restart the local file is the Drive copy, so it takes on the
                        // Drive version.
                        this.fileVerLocal = this.fileVerDrive;
                        // The configuration is saved below, so the restore path survives until the
                        // restart that uses it.
                        this.appConfig.Database.RestoreDbFileName = restoreFile;
                        restart = true;
                    }
                }
                else if (this.radLocalToDrive.Checked)
                {
                    //Local file newer than the one on Google Drive.
                    //Update the drive file
                    if (string.IsNullOrEmpty(this.driveFileId))
                    {
                        // With no known Drive file, a new one is created in the chosen folder, and
                        // its id and version are remembered.
                        Google.Apis.Drive.v3.Data.File rsp = this.drive.createFile(Globals.FileDatabase, driveParentId); 
                        // The new file's id is kept so it is saved below and used directly on the
                        // next sync.
                        this.driveFileId = rsp.Id;
                        this.fileVerLocal = rsp.Version.Value;
                    }
                    else
                    {
                        // updateFile returns the file's new version number.
                        this.fileVerLocal = this.drive.updateFile(Globals.FileDatabase, this.driveFileId);
                    }
                }
                
                // The id and version are saved for both directions, so the next sync uses the
                // stored id instead of searching by name.
                this.appConfig.DbDrive.Id = this.driveFileId;
                // Example: an upload that returns version 17 stores "17", which init later parses
                // back into fileVerLocal.
                this.appConfig.DbDrive.Version = this.fileVerLocal.ToString();
                // Saved for both directions, and also after a failed download, before the dialog
                // closes.
                this.confHandle.saveConfig(this.appConfig);

                Cursor.Current = Cursors.Default;
                // Reached only when no exception occurred; after an error the dialog stays open so
                // the user can retry or cancel.
                this.Close();
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                if (sendError != null)
                    sendError("SFP.GUI.SfpDriveSync:btnOk_Click: " + ex.ToString());
            }
        }
        //--------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the Drive helper and config handle are
            // not.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        //--------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.radLocalToDrive = new RadioButton();
            this.radDriveToLocal = new RadioButton();
            this.pictureBox3 = new PictureBox();
            this.pictureBox4 = new PictureBox();
            this.btnOk = new Button();
            this.lblUpdateDrive = new Label();
            this.lblUpdateLocal = new Label();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // radLocalToDrive
            // 
            this.radLocalToDrive.AutoSize = true;
            this.radLocalToDrive.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLocalToDrive.Location = new System.Drawing.Point(65, 15);
            this.radLocalToDrive.Name = "radLocalToDrive";
            this.radLocalToDrive.Size = new System.Drawing.Size(50, 21);
            this.radLocalToDrive.TabIndex = 0;
            this.radLocalToDrive.Text = "<<<";
            this.radLocalToDrive.UseVisualStyleBackColor = true;
            // 
            // radDriveToLocal
            // 
            this.radDriveToLocal.AutoSize = true;
            this.radDriveToLocal.Checked = true;
            this.radDriveToLocal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radDriveToLocal.Location = new System.Drawing.Point(65, 34);
            this.radDriveToLocal.Name = "radDriveToLocal";
            this.radDriveToLocal.Size = new System.Drawing.Size(50, 21);
            this.radDriveToLocal.TabIndex = 1;
            this.radDriveToLocal.TabStop = true;
            this.radDriveToLocal.Text = ">>>";
            this.radDriveToLocal.UseVisualStyleBackColor = true;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = SFP.Properties.Resources.inrx32;
            this.pictureBox3.Location = new System.Drawing.Point(122, 17);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(32, 32);
            this.pictureBox3.TabIndex = 6;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = SFP.Properties.Resources.GoogleDrive32;
            this.pictureBox4.Location = new System.Drawing.Point(18, 17);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(32, 32);
            this.pictureBox4.TabIndex = 5;
            this.pictureBox4.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(185, 21);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "Oppdater";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // lblUpdateDrive
            // 
            this.lblUpdateDrive.AutoSize = true;
            this.lblUpdateDrive.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdateDrive.Location = new System.Drawing.Point(7, 56);
            this.lblUpdateDrive.Name = "lblUpdateDrive";
            this.lblUpdateDrive.Size = new System.Drawing.Size(61, 13);
            this.lblUpdateDrive.TabIndex = 11;
            this.lblUpdateDrive.Text = "2018.10.11";
            // 
            // lblUpdateLocal
            // 
            this.lblUpdateLocal.AutoSize = true;
            this.lblUpdateLocal.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdateLocal.Location = new System.Drawing.Point(108, 56);
            this.lblUpdateLocal.Name = "lblUpdateLocal";
            this.lblUpdateLocal.Size = new System.Drawing.Size(61, 13);
            this.lblUpdateLocal.TabIndex = 12;
            this.lblUpdateLocal.Text = "2018.10.11";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(185, 56);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SfpDriveSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 106);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblUpdateLocal);
            this.Controls.Add(this.lblUpdateDrive);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.radDriveToLocal);
            this.Controls.Add(this.radLocalToDrive);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SfpDriveSync";
            this.Text = "Google Drive synkronisering";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
