/*
 * Connects a database service, reached through dbClient, with the SIUS data files in the
 * configured shared folder. The constructor sets the log paths, hooks error and notification
 * events, loads the config, binds the two combo boxes, registers with the server, and fills the
 * arrangement and startlag lists. A start list is written to the shared folder from the button or
 * when the server raises notifyElTgt; results are read back through the same Convert instance,
 * either to check them or to store them on the server. Each handler catches its own exceptions and
 * writes them to the error log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ServiceModel;
using WelveVio;
using SyneTro;
using DravoNex;
using System.IO;
using VelneVel;
using Ionic.Zip;
using System.Text;
using System.Reflection;
using Support = GardaBex.Support;

namespace WelleRel
{
    /// <summary>
    /// Hovedklassen for SIUS.
    /// </summary>
    public partial class Form1 : ZenneTor.Client
    {
        /// <summary>
        /// Created once in the constructor and shared by the start-list, verify and save
        /// operations.
        /// </summary>
        Convert convert;
        /// <summary>
        /// Loaded through confHandle and passed by ref to registerClient and to the Config dialogs,
        /// so changes they make are seen here; it is written back only through
        /// confHandle.saveConfig.
        /// </summary>
        DravoNex.Config appConfig;
        DravoNexHandle confHandle;

        public Form1()
        {
            InitializeComponent();

            // Set first so that any errorLog call made during the rest of startup goes to the SIUS
            // log files.
            this.logFileName = Globals.SiusLogFilePath;
            this.errorLogFileName = Globals.SiusLogFileErrorPath;
            // The restart variable name is the same one Program.Main reads and clears to detect a
            // relaunch.
            this.applEnv = Globals.EnvRestartVarInrXSius;

            // Registered before the server connection so that error events and a notifyElTgt
            // callback raised while connecting already have handlers.
            registerEvents();

            confHandle = new DravoNexHandle();
            // The config must be loaded before initServerConnection, which passes it to
            // registerClient and reads it afterwards.
            appConfig = confHandle.getConfig();

            // Init
            convert = new Convert();

            // The combo boxes are bound before the lists are filled, and updateStartlagCmbo relies
            // on an arrangement already being selected; with none selected it returns without
            // loading startlags.
            bindCmbo();
            initServerConnection();
            initPingTimer();
            initArrangementBindList();
            updateStartlagCmbo();

            // Clears the placeholder text the designer put in the status label.
            tsLblInfo.Text = string.Empty;
        }

        /// <summary>
        /// Subscribes on the types rather than on instances, so these handlers stay attached for as
        /// long as the process runs. If one subscription throws, the ones after it are skipped and
        /// only the exception is logged.
        /// </summary>
        private void registerEvents()
        {
            try
            {
                SfpDbWcfProxy.SfpDbWcfCbHandle.notifyElTgt += new WelveVio.notifyElTgt(SfpDbWcfCbHandle_notifyElTgt);
                VelneVel.SiusIo.sendError += new WelveVio.message(SiusIo_sendError);
                WelleRel.Convert.sendError += new WelveVio.message(Convert_sendError);
                Config.sendError += new WelveVio.message(Config_sendError);
                Config.applicationRestart += new WelveVio.notify(Config_applicationRestart);
                Config.configChanged += new WelveVio.notify(Config_configChanged);
                DravoNex.DravoNexHandle.sendError += new WelveVio.message(SfpConfigHandle_sendError);
                Support.Client.sendError += new WelveVio.message(SupportClient_sendError);
            }
            catch (Exception ex)
            {
                errorLog("WelleRel.Form1:registerEvents: " + ex.ToString());
            }
        }

        private void SupportClient_sendError(string msg)
        {
            errorLog(msg);
        }

        private void Convert_sendError(string msg)
        {
            errorLog(msg);
        }

        private void SiusIo_sendError(string msg)
        {
            errorLog(msg);
        }

        private void SfpConfigHandle_sendError(string msg)
        {
            errorLog(msg);
        }

        /// <summary>
        /// Has no body, so configChanged notifications change nothing in this form.
        /// </summary>
        private void Config_configChanged()
        {
        }

        private void Config_sendError(string msg)
        {
            errorLog(msg);
        }

        /// <summary>
        /// Server callback that expects exactly two boxed ints: the arrangement id, then the
        /// startlag id. For example {12, 7} calls createStartlist(12, 7, sharedPath), and its bool
        /// goes back to the caller. Any other count returns false without logging, and a non-int
        /// entry throws a cast exception, which is logged before returning false. Unlike the
        /// button, this path does not check that the shared folder exists.
        /// </summary>
        private bool SfpDbWcfCbHandle_notifyElTgt(List<object> information)
        {
            try
            {
                if (information.Count != 2)
                {
                    return false;
                }

                return createStartlist((int)information[0], (int)information[1], appConfig.Application.SharedPath);
            }
            catch (Exception ex)
            {
                errorLog("WelleRel.Form1:SfpDbWcfCbHandle_notifyElTgt: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// List items must expose Name and Value, and Value must be an int, because SelectedValue
        /// is cast to int throughout the form.
        /// </summary>
        private void bindCmbo()
        {
            try
            {
                cmboArrangement.DisplayMember = "Name";
                cmboArrangement.ValueMember = "Value";
                cmboArrangement.DataSource = arrList;

                cmboStartlag.DisplayMember = "Name";
                cmboStartlag.ValueMember = "Value";
                cmboStartlag.DataSource = startlagList;
            }
            catch (Exception ex)
            {
                errorLog("WelleRel.Form1:bindCmbo: " + ex.ToString());
            }
        }

        /// <summary>
        /// Has two fatal exits. If registration fails, any open channel is aborted, the config
        /// (which registerClient may have changed through ref) is saved, the Config dialog is
        /// shown, and the process ends. If the server rejects this assembly's version, the client
        /// unregisters, aborts the channel, explains the mismatch, shows Config and ends. If an
        /// exception is thrown instead, the channel is only aborted and logged, and the constructor
        /// carries on.
        /// </summary>
        private void initServerConnection()
        {
            try
            {
                if (!ClientConfiguration.registerClient(ref dbClient, fw, ref appConfig))
                {
                    if (dbClient != null)
                    {
                        if (dbClient.State == CommunicationState.Opened)
                        {
                            dbClient.Abort(); // Mono never finishes Close on a duplex channel (see ZenneTor.Client.shutdown).
                        }
                        dbClient = null;
                    }
                    confHandle.saveConfig(appConfig);

                    Config cfg = new Config(false, ref appConfig);
                    cfg.ShowDialog();
                    // Ends the process once the dialog closes, so Application.Run never shows this
                    // form.
                    Environment.Exit(0);
                }

                // Saved after a successful registration because registerClient received appConfig
                // by ref and may have changed it.
                confHandle.saveConfig(appConfig);

                // Check application version
                if (!dbClient.CheckVersion(Cmn.getVersion(System.Reflection.Assembly.GetExecutingAssembly())))
                {
                    // UnRegister is called while the channel is still open, before Abort tears it
                    // down.
                    dbClient.UnRegister();
                    if (dbClient.State == CommunicationState.Opened)
                    {
                        dbClient.Abort(); // Mono never finishes Close on a duplex channel (see ZenneTor.Client.shutdown).
                    }

                    dbClient = null;

                    MessageBox.Show("Klient og server har ikke samme programversjon. Oppdater server, klient eller begge, slik at de har samme versjon.\r\n" +
                        "Siste versjon fra " + Globals.UrlAppSite + " er anbefalt.");

                    Config cfg = new Config(true, ref appConfig);
                    cfg.ShowDialog();
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                if (dbClient != null)
                {
                    dbClient.Abort();
                }
                errorLog("WelleRel.Form1:initServerConnection: " + ex.ToString());
            }
        }

        private void konfigurasjonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Edits made in the dialog reach appConfig through ref, but this handler does not
                // save them.
                Config cfg = new Config(true, ref appConfig);
                cfg.ShowDialog();
            }
            catch (Exception ex)
            {
                errorLog("WelleRel.Form1:konfigurasjonToolStripMenuItem_Click: " + ex.ToString());
            }
        }

        private void avsluttToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Application.Exit raises FormClosing, so Form1_FormClosing still runs shutdown.
                System.Windows.Forms.Application.Exit();
            }
            catch (Exception ex)
            {
                errorLog("WelleRel.Form1:avsluttToolStripMenuItem_Click: " + ex.ToString());
            }
        }

        private void dokumentasjonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                showDocumentation();
            }
            catch (Exception ex)
            {
                errorLog("WelleRel.Form1:dokumentasjonToolStripMenuItem_Click: " + ex.ToString());
            }
        }

        /// <summary>
        /// After a Yes confirmation, builds an encrypted zip entirely in memory and sends its bytes
        /// using the login credential obtained from dbClient. The zip holds whichever of the two
        /// log files and two config files exist, the current SIUS date folder under "Data", and an
        /// info.txt listing assembly names and the install path. Missing files are skipped rather
        /// than treated as errors.
        /// </summary>
        private void lagreSupportfilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(InfoMsg.supportFileInfo,
                    "Sende supportfil",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                MemoryStream memdata = new MemoryStream();

                using (ZipFile zip = new ZipFile())
                {
                    // Encryption
                    zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                    zip.Password = Globals.supportZipPassword;

                    // Add applicaton error log file
                    if (File.Exists(Globals.SiusLogFileErrorPath))
                    {
                        // An empty archive directory puts the file at the zip root instead of
                        // under its full disk path.
                        zip.AddFile(Globals.SiusLogFileErrorPath, string.Empty);
                    }

                    // Add applicaton log file
                    if (File.Exists(Globals.SiusLogFilePath))
                    {
                        zip.AddFile(Globals.SiusLogFilePath, string.Empty);
                    }

                    // Add Sius config file
                    if (File.Exists(Globals.ConfigFileSiusPath))
                    {
                        zip.AddFile(Globals.ConfigFileSiusPath, string.Empty);
                    }

                    // Add Sius configuration file
                    if (File.Exists(Globals.FileSiusConfigPath))
                    {
                        zip.AddFile(Globals.FileSiusConfigPath, string.Empty);
                    }

                    // Add Sius data
                    if (Directory.Exists(appConfig.Application.SharedPath))
                    {
                        string file;
                        string dateSource;
                        string datePath;

                        SiusIo sio = new SiusIo();
                        // Only datePath is used; it is the folder of the current SIUS data, and it
                        // is added only if it exists.
                        sio.getCurrentFiles(string.Empty, appConfig.Application.SharedPath, out file, out dateSource, out datePath);
                        if (Directory.Exists(datePath))
                        {
                            zip.AddDirectory(datePath, "Data");
                        }
                    }

                    // Add application information
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Version:");
                    sb.AppendLine(Assembly.GetExecutingAssembly().FullName);

                    foreach (AssemblyName n in Assembly.GetExecutingAssembly().GetReferencedAssemblies())
                    {
                        sb.AppendLine(n.FullName);
                    }
                    sb.AppendLine();

                    sb.AppendLine("Install path:");
                    sb.AppendLine(Globals.AppPath);
                    sb.AppendLine();

                    zip.AddEntry("info.txt", sb.ToString());

                    // Save to memory
                    zip.Save(memdata);
                }

                // Send data
                Support.Client sp = new Support.Client();
                // The credential's Key and Value are passed to sendSupportFile as its first two
                // arguments.
                var cred = dbClient.getLiveLoginCredential();
                var res = sp.sendSupportFile(cred.Key, cred.Value, Globals.SupportFile_Sius, memdata.ToArray(), out string msg);

                // Reset before the message boxes so the wait cursor does not stay on while the
                // user reads them.
                Cursor.Current = Cursors.Default;

                if (res)
                {
                    MessageBox.Show("Filen er sendt.");
                }
                else
                {
                    MessageBox.Show("Det oppsto et problem under sending. Prøv på nytt senere.\r\n(" + msg + ")");
                }
            }
            catch (Exception ex)
            {
                // Also restores the cursor when zipping or sending throws, since the success path
                // never ran.
                Cursor.Current = Cursors.Default;
                errorLog("WelleRel.Form1:lagreSupportfilToolStripMenuItem_Click: " + ex.ToString());
            }
        }

        /// <summary>
        /// The status bar gets a time-stamped short message, while the log gets the same text with
        /// the detail in parentheses. For example ("Lagret til SIUS: X, Startlag 3", fileName)
        /// shows as "14:05:09: Lagret til SIUS: X, Startlag 3" and logs "Lagret til SIUS: X,
        /// Startlag 3 (fileName)".
        /// </summary>
        private void setStatusString(string str, string logInfo)
        {
            try
            {
                tsLblInfo.Text = DateTime.Now.ToString("HH:mm:ss") + ": " + str;
                log(str + " (" + logInfo + ")");
            }
            catch (Exception ex)
            {
                errorLog("WelleRel.Form1:setStatusString: " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns silently when either combo box has no selection. The bool from createStartlist
        /// is ignored, so a failure shows only in the error log or through the events Convert
        /// raises.
        /// </summary>
        private void btnGenStartlist_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmboArrangement.SelectedValue == null)
                {
                    return;
                }

                if (cmboStartlag.SelectedValue == null)
                {
                    return;
                }

                if (!Directory.Exists(appConfig.Application.SharedPath))
                {
                    MessageBox.Show("Kontroller at sti til SiusData under konfigurasjonen er korrekt.");
                    return;
                }

                createStartlist((int)cmboArrangement.SelectedValue, (int)cmboStartlag.SelectedValue, appConfig.Application.SharedPath);
            }
            catch (Exception ex)
            {
                errorLog("WelleRel.Form1:btnGenStartlist_Click: " + ex.ToString());
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // The arrangements are reloaded first, so the startlag list follows whichever
                // arrangement is selected afterwards.
                initArrangementBindList();
                updateStartlagCmbo();
            }
            catch (Exception ex)
            {
                errorLog("WelleRel.Form1:btnUpdate_Click: " + ex.ToString());
            }
        }

        private void cmboArrangement_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateStartlagCmbo();
        }

        private void updateStartlagCmbo()
        {
            try
            {
                if (cmboArrangement.SelectedValue == null)
                {
                    return;
                }

                // Reloads the startlag list for the chosen arrangement; the selection in
                // cmboStartlag depends on this list.
                initStartlagBindList((int)cmboArrangement.SelectedValue);
            }
            catch (Exception ex)
            {
                errorLog("WelleRel.Form1:updateStartlagCmbo: " + ex.ToString());
            }
        }

        /// <summary>
        /// Checks the selected startlag's SIUS result file without saving it. The startlag and its
        /// arrangement are fetched from the server so the arrangement's mlOvelseId can be passed as
        /// esKey, and the status bar changes only when verifyScore returns true.
        /// </summary>
        private void btnVerifyScorefile_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmboStartlag.SelectedValue == null)
                {
                    return;
                }

                if (!Directory.Exists(appConfig.Application.SharedPath))
                {
                    MessageBox.Show("Kontroller at sti til SiusData installasjonen er korrekt!");
                    return;
                }

                StartLag sLag = dbClient.getStartLagById((int)cmboStartlag.SelectedValue);
                Arrangement arr = dbClient.getArrangementById(sLag.ArrangementId);

                if (verifyScore(sLag, appConfig.Application.SharedPath, arr.mlOvelseId, out int count, out string fileName))
                {
                    setStatusString("Startlag " + sLag.nr + " er verifisert OK. Resultater: " + count, fileName);
                }
            }
            catch (Exception ex)
            {
                errorLog("WelleRel.Form1:btnVerifyScorefile_Click: " + ex.ToString());
            }
        }

        /// <summary>
        /// Same lookup as the verify button, but stores the results on the server and reports how
        /// many were saved.
        /// </summary>
        private void btnReadScorelist_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmboStartlag.SelectedValue == null)
                {
                    return;
                }

                if (!Directory.Exists(appConfig.Application.SharedPath))
                {
                    MessageBox.Show("Kontroller at sti til SiusData installasjonen er korrekt!");
                    return;
                }

                StartLag sLag = dbClient.getStartLagById((int)cmboStartlag.SelectedValue);
                Arrangement arr = dbClient.getArrangementById(sLag.ArrangementId);

                if (saveScoreToDb(sLag, appConfig.Application.SharedPath, arr.mlOvelseId, out int count, out string fileName))
                {
                    setStatusString("Startlag " + sLag.nr + " er lagret til server. Resultater: " + count, fileName);
                }
            }
            catch (Exception ex)
            {
                errorLog("WelleRel.Form1:btnReadScorelist_Click: " + ex.ToString());
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Lets the base class close the server connection before the window goes away.
                shutdown();
            }
            catch (Exception ex)
            {
                errorLog("WelleRel.Form1:Form1_FormClosing: " + ex.ToString());
            }
        }

        /// <summary>
        /// Has three outcomes. If Convert fails, the message is logged and shown as an error and
        /// false is returned with count 0. If it succeeds with a non-empty message (results not
        /// approved), the message is logged and shown as information and true is returned. With an
        /// empty message it returns true silently. count is the number of SiusResult keys, not the
        /// number of entries: 3 keys holding 10 entries each give count 3.
        /// </summary>
        public bool verifyScore(StartLag startLag, string path, string esKey, out int count, out string fileName)
        {
            count = 0;
            fileName = string.Empty;

            try
            {
                // The wait cursor is restored on every return path below, including the catch.
                Cursor.Current = Cursors.WaitCursor;

                // Check requests from SIUS
                if (!convert.verifyFileAndScore(dbClient, startLag, path, esKey, out string msg, out Dictionary<SiusResult, List<ScoreEntry>> scoreList, out fileName))
                {
                    errorLog(msg, false);
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(msg, "Feil ved kontroll av resultater", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (!msg.Equals(string.Empty))
                {
                    log(msg);
                    count = scoreList.Count;
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(msg, "Ikke godkjente resultater", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                count = scoreList.Count;

                Cursor.Current = Cursors.Default;

                return true;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                errorLog("WelleRel.Form1:verifyScore: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Follows the same three outcomes as verifyScore, but count and fileName come straight
        /// from Convert.saveScoreToDb. Callers read count only when true is returned.
        /// </summary>
        public bool saveScoreToDb(StartLag startLag, string path, string esKey, out int count, out string fileName)
        {
            count = 0;
            fileName = string.Empty;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Check requests from SIUS
                string msg = string.Empty;
                if (!convert.saveScoreToDb(dbClient, startLag, path, esKey, out msg, out count, out fileName))
                {
                    errorLog(msg, false);
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(msg, "Feil ved lagring av resultater", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // A non-empty message after a successful save lists results that were not
                // approved; the method still returns true.
                if (!msg.Equals(string.Empty))
                {
                    log(msg);
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(msg, "Ikke godkjente resultater", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                Cursor.Current = Cursors.Default;
                return true;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                errorLog("WelleRel.Form1:saveScoreToDb: " + ex.ToString());
                return false;
            }
        }


        /// <summary>
        /// Shared by the start-list button and the server callback, whose return value is this
        /// bool. It fetches the arrangement, the startlag and the startlag's result rows from the
        /// server, then lets Convert write the SIUS start list. It returns false without a message
        /// when Convert fails, and updates the status bar only on success.
        /// </summary>
        public bool createStartlist(int arrId, int startlagId, string path)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                Arrangement arrangement = dbClient.getArrangementById(arrId);
                StartLag sLag = dbClient.getStartLagById(startlagId);
                List<ResultatViewElTgt> res = dbClient.getResultatViewByStartLagElTgt(sLag.Id);

                if (convert.createStartlist(sLag, res, path, arrangement.mlOvelseId, out string fileName))
                {
                    setStatusString("Lagret til SIUS: " + arrangement.navn + ", Startlag " + sLag.nr, fileName);
                    Cursor.Current = Cursors.Default;
                    return true;
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    return false;
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                errorLog("WelleRel.Form1:createStartlist: " + ex.ToString());
                return false;
            }
        }
    }
}
