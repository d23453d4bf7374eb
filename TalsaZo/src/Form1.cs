/*
 * Runs the main window: the user picks an arrangement and a startlag, writes a start list to the
 * configured file directory, checks result files there, and saves the results to the server
 * through dbClient. The constructor's order matters: logging fields and event handlers are set
 * first, the configuration is loaded before the server connection uses it, and the combos are
 * bound before initArrangementBindList and updateStartlagCmbo run. The server can also request a
 * start list through the notifyElTgt callback, which takes the same createStartlist path as the
 * button. Result handling builds a file filter from the arrangement's mlOvelseId and passes the
 * work to convert. Most handlers catch every exception and send it to errorLog rather than letting
 * it propagate.
 */
namespace TalsaZo
{
    using SfpMlConfig;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using ZenneTor;
    using Ionic.Zip;
    using System.Text;

    /// <summary>
    /// Megalink local client.
    /// </summary>
    public partial class Form1 : Client
    {
        /// <summary>
        /// Does the file work for start lists and result files. It is created in the constructor,
        /// after registerEvents has subscribed the server callback and before the connection is
        /// opened, so it is set before any callback can reach createStartlist.
        /// </summary>
        private Convert convert;

        /// <summary>
        /// Loaded from confHandle in the constructor and passed by ref to registerClient and to the
        /// Config dialogs, which can change or replace it. Its Application.MlFilePath is the
        /// directory used by every file operation in this class.
        /// </summary>
        private SfpMlConfig.Config appConfig;

        /// <summary>
        /// Configuration handle.
        /// </summary>
        private SfpMlConfigHandle confHandle;

        /// <summary>
        /// Initializes a new instance of the <see cref="Form1"/> class.
        /// </summary>
        public Form1()
        {
            // Must run first so that the combos and tsLblInfo exist before bindCmbo and the last
            // line touch them.
            InitializeComponent();

            // The log paths are set before registration and connection, because both of those
            // steps can call errorLog.
            logFileName = WelveVio.Globals.MlLogFilePath;
            errorLogFileName = WelveVio.Globals.MlLogFileErrorPath;
            // This is the same variable name that Program.Main reads to detect a restart.
            applEnv = WelveVio.Globals.EnvRestartVarInrXMl;
            registerEvents();

            // The configuration must be loaded before initServerConnection, which passes appConfig
            // by ref to registerClient.
            confHandle = new SfpMlConfigHandle();
            appConfig = confHandle.getConfig();

            convert = new Convert();
            // The combos are bound to the lists before they are loaded, so later loads show up
            // through the binding.
            bindCmbo();
            // This call can end the process with Environment.Exit when registration or the version
            // check fails. The steps after it therefore run only if it returns normally.
            initServerConnection();
            initPingTimer();
            // The arrangements are loaded first, because updateStartlagCmbo reads the selected
            // arrangement. It does nothing if none is selected.
            initArrangementBindList();
            updateStartlagCmbo();
            // Clears the placeholder text that InitializeComponent put in the status label.
            tsLblInfo.Text = string.Empty;
        }

        /// <summary>
        /// Register events.
        /// </summary>
        private void registerEvents()
        {
            // All of these subscriptions are made through type names, so they are static events.
            // Apart from notifyElTgt, every handler forwards text to errorLog or reacts to
            // configuration events.
            try
            {
                // Registert server function callback.
                SfpDbWcfProxy.SfpDbWcfCbHandle.notifyElTgt += new WelveVio.notifyElTgt(SfpDbWcfCbHandle_notifyElTgt);

                // Register library events.
                BelnoLin.MlIo.sendError += new WelveVio.message(MlIo_sendError);
                NorveRo.ResultConv.sendError += new WelveVio.message(ResultConv_sendError);
                Convert.sendError += new WelveVio.message(Convert_sendError);
                Config.sendError += new WelveVio.message(Config_sendError);
                Config.applicationRestart += new WelveVio.notify(Config_applicationRestart);
                Config.configChanged += new WelveVio.notify(Config_configChanged);
                SfpMlConfigHandle.sendError += new WelveVio.message(SfpMlConfigHandle_sendError);
                GardaBex.Support.Client.sendError += new WelveVio.message(SupportClient_sendError);
            }
            catch (Exception ex)
            {
                // A failure here is only logged, and the constructor carries on.
                errorLog("TalsaZo.Form1:registerEvents: " + ex.ToString());
            }
        }

        /// <summary>
        /// Each sendError handler in this class passes the library's message unchanged to errorLog.
        /// </summary>
        private void SupportClient_sendError(string msg)
        {
            errorLog(msg);
        }

        private void SfpMlConfigHandle_sendError(string msg)
        {
            errorLog(msg);
        }

        /// <summary>
        /// Called trough event from Config class to indicate a change in the configuration.
        /// </summary>
        /// <returns>Void</returns>
        private void Config_configChanged()
        {
        }

        private void Config_sendError(string msg)
        {
            errorLog(msg);
        }

        private void ResultConv_sendError(string msg)
        {
            errorLog(msg);
        }

        private void MlIo_sendError(string msg)
        {
            errorLog(msg);
        }

        private void Convert_sendError(string msg)
        {
            errorLog(msg);
        }

        /// <summary>
        /// Server function callback.
        /// </summary>
        /// <returns>True or false</returns>
        private bool SfpDbWcfCbHandle_notifyElTgt(List<object> information)
        {
            // The server sends exactly two boxed ints: the arrangement id, then the startlag id.
            // For example, {12, 3} leads to createStartlist(12, 3, MlFilePath). Any other count
            // returns false. An item that is not an int makes the cast throw, and the catch then
            // returns false.
            try
            {
                int ArrId;
                int startlagId;

                if (information.Count == 2)
                {
                    ArrId = (int)information[0];
                    startlagId = (int)information[1];

                    // The bool from createStartlist is returned to the server as the callback's
                    // answer.
                    return createStartlist(ArrId, startlagId, appConfig.Application.MlFilePath);
                }

                return false;
            }
            catch (Exception e)
            {
                errorLog("TalsaZo.Form1:SfpDbWcfCbHandle_notifyElTgt: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Bind combo boxes.
        /// </summary>
        /// <returns>Void</returns>
        public void bindCmbo()
        {
            // Items in arrList and startlagList must expose Name and Value properties. The click
            // handlers cast SelectedValue to int, so Value must be an int. DisplayMember and
            // ValueMember are set before DataSource, so the binding uses them from the start.
            try
            {
                // Bind arrangement.
                cmboArrangement.DisplayMember = "Name";
                cmboArrangement.ValueMember = "Value";
                cmboArrangement.DataSource = arrList;
                
                // Bind startlag.
                cmboStartlag.DisplayMember = "Name";
                cmboStartlag.ValueMember = "Value";
                cmboStartlag.DataSource = startlagList;

            }
            catch (Exception e)
            {
                errorLog("TalsaZo.Form1:bindCmbo: " + e.ToString());
            }
        }

        /// <summary>
        /// Verify the currently used configuration connection to the server
        /// and check there are no other local client connected.
        /// Makes use of ClientConfiguration class for this.
        /// </summary>
        /// <returns>Void</returns>
        private void initServerConnection()
        {
            try
            {
                // On failure, any open channel is aborted. The config that registerClient may have
                // changed is saved, the Config dialog is shown, and the process exits after the
                // dialog closes, whatever the user chose.
                if (!ClientConfiguration.registerClient(ref dbClient, fw, ref appConfig))
                {
                    if (dbClient != null)
                    {
                        if (dbClient.State == System.ServiceModel.CommunicationState.Opened)
                        {
                            dbClient.Abort(); // Mono never finishes Close on a duplex channel (see ZenneTor.Client.shutdown).
                        }
                        dbClient = null;
                    }
                    // Saving before the dialog keeps any changes that registerClient made to
                    // appConfig through ref.
                    confHandle.saveConfig(appConfig);
                    Config f = new Config(false, ref appConfig);
                    f.ShowDialog();
                    Environment.Exit(0);
                }

                #region Verify service program versions do match.
                // The config is saved on success too, so the file matches the settings that
                // registration ended up with.
                confHandle.saveConfig(appConfig);
                // The server compares this assembly's version with its own. On a mismatch, the
                // client unregisters, drops its channel, explains the problem, opens Config, and
                // exits.
                if (!dbClient.CheckVersion(WelveVio.Cmn.getVersion(System.Reflection.Assembly.GetExecutingAssembly())))
                {
                    // UnRegister is a call over the channel, so it has to come before the Abort
                    // that tears the channel down.
                    dbClient.UnRegister();
                    if (dbClient.State == System.ServiceModel.CommunicationState.Opened)
                    {
                        dbClient.Abort(); // Mono never finishes Close on a duplex channel (see ZenneTor.Client.shutdown).
                    }
                    dbClient = null;
                    MessageBox.Show("Klient og server har ikke samme programversjon. " +
                                    "Oppdater server, klient eller begge, slik at de har samme versjon.\r\n" +
                                    "Siste versjon fra " + WelveVio.Globals.UrlAppSite +
                                    " er anbefalt.");
                    Config f = new Config(true, ref appConfig);
                    f.ShowDialog();
                    Environment.Exit(0);
                }
                #endregion
            }
            catch (Exception e)
            {
                // If registration throws before dbClient is assigned, there is nothing to abort.
                if (dbClient != null)
                {
                    dbClient.Abort();
                }
                errorLog("TalsaZo.Form1:initServerConnection: " + e.ToString());
            }
        }

        private void konfigurasjonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // After the modal dialog closes, appConfig may hold changes, because it was passed
                // by ref.
                Config f = new Config(true, ref appConfig);
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                errorLog("TalsaZo.Form1:konfigurasjonToolStripMenuItem_Click: " + ex.ToString());
            }
        }

        private void avsluttToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Application.Exit raises FormClosing, so shutdown still runs through
                // Form1_FormClosing.
                System.Windows.Forms.Application.Exit();
            }
            catch (Exception ex)
            {
                errorLog("TalsaZo.Form1:avsluttToolStripMenuItem_Click: " + ex.ToString());
            }
        }

        private void DokumentasjonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                showDocumentation();
            }
            catch (Exception ex)
            {
                errorLog("TalsaZo.Form1:avsluttToolStripMenuItem_Click: " + ex.ToString());
            }
        }

        private void lagreSupportfilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // After the user says Yes, a zip is built entirely in memory and sent through the
                // support client, using credentials from dbClient. A No answer does nothing.
                DialogResult dialogResult = MessageBox.Show(WelveVio.InfoMsg.supportFileInfo, "Sende supportfil", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dialogResult == DialogResult.Yes)
                {
                    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    // The stream sits outside the using block so its bytes are still available
                    // after the ZipFile is disposed.
                    MemoryStream supportFileMemoryStream = new MemoryStream();
                    using (ZipFile localSupportFile = new ZipFile())
                    {
                        // The encryption and password are set before any entries are added, so
                        // each entry added below is protected with them.
                        localSupportFile.Encryption = EncryptionAlgorithm.WinZipAes256;
                        localSupportFile.Password = WelveVio.Globals.supportZipPassword;

                        #region Add files.
                        if (File.Exists(WelveVio.Globals.MlLogFileErrorPath))
                        {
                            // Passing string.Empty as the archive directory puts the file at the
                            // zip root without its folder path. Files that are missing are
                            // skipped.
                            localSupportFile.AddFile(WelveVio.Globals.MlLogFileErrorPath, string.Empty);
                        }
                        if (File.Exists(WelveVio.Globals.MlLogFilePath))
                        {
                            localSupportFile.AddFile(WelveVio.Globals.MlLogFilePath, string.Empty);
                        }
                        if (File.Exists(WelveVio.Globals.ConfigFileMlPath))
                        {
                            localSupportFile.AddFile(WelveVio.Globals.ConfigFileMlPath, string.Empty);
                        }
                        if (File.Exists(WelveVio.Globals.FileMlConfigPath))
                        {
                            localSupportFile.AddFile(WelveVio.Globals.FileMlConfigPath, string.Empty);
                        }
                        if (Directory.Exists(appConfig.Application.MlFilePath))
                        {
                            // The whole data directory is added under a Data folder inside the
                            // archive.
                            localSupportFile.AddDirectory(appConfig.Application.MlFilePath, "Data");
                        }
                        #endregion

                        #region Add info.txt
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine("Version:");
                        // info.txt lists the full names of this assembly and of every assembly it
                        // references, followed by the install path.
                        sb.AppendLine(System.Reflection.Assembly.GetExecutingAssembly().FullName);
                        foreach (System.Reflection.AssemblyName asName in System.Reflection.Assembly.GetExecutingAssembly().GetReferencedAssemblies())
                        {
                            sb.AppendLine(asName.FullName);
                        }
                        sb.AppendLine();
                        sb.AppendLine("Install path:");
                        sb.AppendLine(WelveVio.Globals.AppPath);
                        sb.AppendLine();
                        localSupportFile.AddEntry("info.txt", sb.ToString());
                        #endregion

                        // The archive is written while the ZipFile is still open, so once the
                        // using block ends the stream holds the complete zip.
                        localSupportFile.Save(supportFileMemoryStream);
                    }

                    GardaBex.Support.Client supportApiClient = new GardaBex.Support.Client();
                    // The Key and Value of the credential pair are passed as the first two
                    // arguments to sendSupportFile.
                    KeyValuePair<string, string> apiCredential = dbClient.getLiveLoginCredential();
                    bool ret = supportApiClient.sendSupportFile(apiCredential.Key, apiCredential.Value, WelveVio.Globals.SupportFile_Ml, supportFileMemoryStream.ToArray(), out string invalidAuthenticationMsg);

                    // The cursor is reset before any message box, so the box is not shown with a
                    // wait cursor.
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                    if (ret)
                    {
                        MessageBox.Show("Filen er sendt.");
                    }
                    else
                    {
                        // On failure, the out message from sendSupportFile is shown in
                        // parentheses.
                        MessageBox.Show("Det oppsto et problem under sending. Prøv på nytt senere.\r\n(" + invalidAuthenticationMsg + ")");
                    }
                }
            }
            catch (Exception ex)
            {
                // Resetting the cursor here keeps an exception from leaving the wait cursor on.
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                errorLog("TalsaZo.Form1:lagreSupportfilToolStripMenuItem_Click: " + ex.ToString());
            }
        }

        /// <summary>
        /// If either combo has no selection, the method returns silently. The data directory must
        /// exist. The startlag is fetched from the server by the selected id. The status line is
        /// updated only when verifyScore returns true, and verifyScore shows its own message boxes
        /// for errors and warnings.
        /// </summary>
        private void btnVerifyScorefile_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmboArrangement.SelectedValue == null)
                {
                    return;
                }
                else if (cmboStartlag.SelectedValue == null)
                {
                    return;
                }
                else
                {
                    if (!Directory.Exists(appConfig.Application.MlFilePath))
                    {
                        MessageBox.Show("Kontroller at sti til Megalink resultatfiler er korrekt!");
                        return;
                    }

                    // If SelectedValue is not an int, the cast throws, and the catch logs it.
                    SyneTro.StartLag sl = dbClient.getStartLagById((int)cmboStartlag.SelectedValue);

                    if (verifyScore(sl, appConfig.Application.MlFilePath, out int cnt))
                    {
                        setStatusString("Startlag " + sl.nr.ToString() + " er verifisert OK. Resultater: " + cnt.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog("TalsaZo.Form1:btnVerifyScorefile_Click: " + ex.ToString());
            }
        }

        private void setStatusString(string str)
        {
            try
            {
                // The status text gets a 24-hour prefix, for example "14:05:09: Startlag 3 er
                // verifisert OK". The log receives the text without the time.
                tsLblInfo.Text = DateTime.Now.ToString("HH:mm:ss") + ": " + str;
                log(str);
            }
            catch (Exception e)
            {
                errorLog("TalsaZo.Form1:setStatusString: " + e.ToString());
            }
        }

        /// <summary>
        /// Uses the same guards as the verify button, but writes the results to the server through
        /// saveScoreToDb.
        /// </summary>
        private void btnReadScorelist_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmboArrangement.SelectedValue == null)
                {
                    return;
                }
                else if (cmboStartlag.SelectedValue == null)
                {
                    return;
                }
                else
                {
                    if (!Directory.Exists(appConfig.Application.MlFilePath))
                    {
                        MessageBox.Show("Kontroller at sti til Megalink resultatfiler er korrekt!");
                        return;
                    }

                    SyneTro.StartLag sl = dbClient.getStartLagById((int)cmboStartlag.SelectedValue);

                    if (saveScoreToDb(sl, appConfig.Application.MlFilePath, out int cnt))
                    {
                        setStatusString("Startlag " + sl.nr.ToString() + " er lagret til server. Resultater: " + cnt.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog("TalsaZo.Form1:btnReadScorelist_Click: " + ex.ToString());
            }
        }

        /// <summary>
        /// The bool from createStartlist is not used here. On success, createStartlist sets the
        /// status line itself.
        /// </summary>
        private void btnGenStartlist_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmboArrangement.SelectedValue == null)
                {
                    return;
                }
                else if (cmboStartlag.SelectedValue == null)
                {
                    return;
                }
                else
                {
                    if (!Directory.Exists(appConfig.Application.MlFilePath))
                    {
                        MessageBox.Show("Kontroller at sti til ML-filer under konfigurasjonen er korrekt.");
                        return;
                    }

                    createStartlist((int)cmboArrangement.SelectedValue, (int)cmboStartlag.SelectedValue, appConfig.Application.MlFilePath);
                }
            }
            catch (Exception ex)
            {
                errorLog("TalsaZo.Form1:btnGenStartlist_Click: " + ex.ToString());
            }
        }

        /// <summary>
        /// Reloads the arrangements first, then the startlags for whichever arrangement is selected
        /// after that reload.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                initArrangementBindList();
                updateStartlagCmbo();
            }
            catch (Exception ex)
            {
                errorLog("TalsaZo.Form1:btnUpdate_Click: " + ex.ToString());
            }
        }

        /// <summary>
        /// Each change of arrangement reloads the startlag list to match it.
        /// </summary>
        private void cmboArrangement_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateStartlagCmbo();
        }

        private void updateStartlagCmbo()
        {
            try
            {
                // Exit if there is no arrangement - just wait.
                if (cmboArrangement.SelectedValue == null)
                {
                    // With no arrangement selected, for example while the list is empty, the
                    // startlag list is left as it is.
                    return;
                }
                initStartlagBindList((int)cmboArrangement.SelectedValue);
            }
            catch (Exception e)
            {
                errorLog("TalsaZo.Form1:updateStartlagCmbo: " + e.ToString());
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Exceptions from shutdown are logged, and the close is not cancelled.
                shutdown();
            }
            catch (Exception ex)
            {
                errorLog("TalsaZo.Form1:Form1_FormClosing: " + ex.ToString());
            }
        }

        /// <summary>
        /// Verify score.
        /// </summary>
        /// <param name="startLag">Startlag</param>
        /// <param name="directory">Where to search for files</param>
        /// <param name="count">Number of results</param>
        /// <returns>True or false</returns>
        public bool verifyScore(SyneTro.StartLag startLag, string directory, out int count)
        {
            // count is set first so the out value is defined on every path, including the catch.
            count = 0;
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // The arrangement comes from the combo, not from startLag, so the caller must pass
                // a startlag that belongs to the selected arrangement.
                SyneTro.Arrangement a = dbClient.getArrangementById((int)cmboArrangement.SelectedValue);
                // The filter is "R-", then mlOvelseId, then "-*-R*.txt". With mlOvelseId 42 it is
                // "R-42-*-R*.txt", which matches a file such as "R-42-7-R1.txt".
                string resultsFileFilter = "R-" + a.mlOvelseId + "-*-R*.txt";
                string validResultsWarning;
                List<BelnoLin.ScorelistFormat.Score> scoreList;
                // There are three outcomes. A false result shows an error box and returns false. A
                // true result with a non-empty warning shows an information box and still returns
                // true. A true result with an empty warning returns true without a message.
                if (!convert.verifyFileAndScore(dbClient, startLag, directory, resultsFileFilter, out validResultsWarning, out count, out scoreList))
                {
                    errorLog(validResultsWarning, false);
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                    MessageBox.Show(validResultsWarning, "Feil ved kontroll av resultater", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    if (!validResultsWarning.Equals(string.Empty))
                    {
                        log(validResultsWarning);
                        Cursor.Current = System.Windows.Forms.Cursors.Default;
                        MessageBox.Show(validResultsWarning, "Ikke godkjente resultater", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return true;
                    }
                    else
                    {
                        Cursor.Current = System.Windows.Forms.Cursors.Default;
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                errorLog("TalsaZo.Form1:verifyScore: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Read and save score to database.
        /// </summary>
        /// <param name="startLag">Startlag</param>
        /// <param name="directory">Where to search for files</param>
        /// <param name="count">Number of results</param>
        /// <returns>True or false</returns>
        public bool saveScoreToDb(SyneTro.StartLag startLag, string directory, out int count)
        {
            // Follows the same three-outcome pattern as verifyScore, but stores the results on the
            // server instead of only checking them.
            count = 0;
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                
                SyneTro.Arrangement a = dbClient.getArrangementById((int)cmboArrangement.SelectedValue);
                string resultsFileFilter = "R-" + a.mlOvelseId + "-*-R*.txt";
                string validResultsWarning = string.Empty;
                // The out parameters here come in the order count, then warning, which is the
                // reverse of verifyFileAndScore.
                if (!convert.saveScoreToDb(dbClient, startLag, directory, resultsFileFilter, out count, out validResultsWarning))
                {
                    errorLog(validResultsWarning, false);
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                    MessageBox.Show(validResultsWarning, "Feil ved lagring av resultater", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    if (!validResultsWarning.Equals(string.Empty))
                    {
                        log(validResultsWarning);
                        Cursor.Current = System.Windows.Forms.Cursors.Default;
                        MessageBox.Show(validResultsWarning, "Ikke godkjente resultater", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return true;
                    }
                    else
                    {
                        Cursor.Current = System.Windows.Forms.Cursors.Default;
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                errorLog("TalsaZo.Form1:saveScoreToDb: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Create startlist.
        /// </summary>
        /// <param name="arrId">Arrangement id</param>
        /// <param name="startlagId">Startlag id</param>
        /// <param name="path">The directory to put startlist file</param>
        /// <returns>True or false</returns>
        public bool createStartlist(int arrId, int startlagId, string path)
        {
            // This method is called both by the button and by the server callback. The result view
            // is fetched by sl.Id, the id the server returned, and convert writes the start list
            // into path. The status line changes only on success.
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
               
                SyneTro.Arrangement a = dbClient.getArrangementById(arrId);
                SyneTro.StartLag sl = dbClient.getStartLagById(startlagId);
                List<SyneTro.ResultatViewElTgt> resView = dbClient.getResultatViewByStartLagElTgt(sl.Id);

                // A false result from convert is passed on without a message here.
                if (convert.createStartlist(a, sl, resView, path))
                {
                    setStatusString("Lagret til ML: " + a.navn + ", Startlag " + sl.nr.ToString());
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                    return true;
                }
                else
                {
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                    return false;
                }
            }
            catch (Exception e)
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                errorLog("TalsaZo.Form1:createStartlist: " + e.ToString());
                return false;
            }
        }
    }
}
