/*
 * Runs the application's startup sequence and then its main form. It parses optional test flags
 * and blocks a second instance unless this is a restart. Under a splash screen it loads the config
 * and restores, upgrades, archives or resets the local database file. Then it starts the local
 * server if configured, ensures a password, sets firewall rules, registers the database client
 * and, for an external server, checks its version. Finally it clears temporary files and hands
 * host, client and config to the main form. The config is saved at several points so that changes
 * made along the way persist, and every failure path closes the splash, shows a message and exits.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SFP
{
    static class Program
    {
        /// <summary>
        /// Main acts on arguments only when exactly this many are given; any other nonzero count
        /// prints usage and startup continues with defaults.
        /// </summary>
        private static readonly int maxArgs = 2;

        /// <summary>
        /// Provides bootup information
        /// </summary>
        public static event WelveVio.message bootInfo;

        /// <summary>
        /// Sends bootup information
        /// </summary>
        /// <param name="msg">Message for bootup</param>
        private static void sendBootInfo(string msg)
        {
            // With no subscribers the message is dropped.
            bootInfo?.Invoke(msg);
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                if (args.Length != 0)
                {
                    // Each value is trimmed and compared to "1"; anything else leaves the default.
                    // Example: "1 0" enables only the software-update test mode, while "0 1"
                    // switches all five service environments to Test.
                    if (args.Length == maxArgs)
                    {
                        if (args[0].Trim().Equals("1"))
                        {
                            WelveVio.Globals.testmode_SwUpdate = true;
                        }
                        if (args[1].Trim().Equals("1"))
                        {
                            WelveVio.Globals.env_api_Account = WelveVio.Globals.Environment.Test;
                            WelveVio.Globals.env_api_Connect = WelveVio.Globals.Environment.Test;
                            WelveVio.Globals.env_api_PELNETIA = WelveVio.Globals.Environment.Test;
                            WelveVio.Globals.env_api_Support = WelveVio.Globals.Environment.Test;
                            WelveVio.Globals.env_api_Live = WelveVio.Globals.Environment.Test;
                        }
                    }
                    else
                    {
                        Console.WriteLine("{testmode_SwUpdate: 0|1} " +
                        "{testmode_Services_Staging: 0|1}");
                    }
                }


                // The restart marker is read and then reset to "0", so processes started later
                // from this one inherit "0" rather than "1".
                bool restarted = false;
                // Check if Restart
                if (Environment.GetEnvironmentVariable(WelveVio.Globals.EnvRestartVarInrX) != null &&
                            Environment.GetEnvironmentVariable(WelveVio.Globals.EnvRestartVarInrX).Equals("1"))
                {
                    restarted = true;
                }
                Environment.SetEnvironmentVariable(WelveVio.Globals.EnvRestartVarInrX, "0");

                // The current process is itself among the processes with this name, so a count
                // above one means another instance is running. A restarted instance skips this
                // check.
                if (!restarted && System.Diagnostics.Process.GetProcessesByName(
                    System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetEntryAssembly().Location)).Count() > 1)
                {
                    MessageBox.Show("inrX er allerede startet.", "inrX kjører", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Environment.Exit(0);
                }


                GUI.SfpSplash.ShowSplashScreen();
                #region create_client_and_firewall_rules

                sendBootInfo("Leser konfigurasjonen ...");
                TelleBex.TelleBexHandle appConfigH = new TelleBex.TelleBexHandle();
                TelleBex.Config appConfig = appConfigH.getConfig();
                // The archive folder must exist before any of the File.Move calls below move a
                // database into it.
                if (!System.IO.Directory.Exists(WelveVio.Globals.DirArchiveDb))
                {
                    System.IO.Directory.CreateDirectory(WelveVio.Globals.DirArchiveDb);
                }

                #region database
                // Database files are handled only in local mode. Without a reset, the file may be
                // restored and version-checked. With a reset, an existing file is only archived.
                // In external mode nothing is touched.
                if (appConfig.SrvClientCom.UseLocalServer && !appConfig.Database.ResetDatabase)
                {
                    // The restore runs only when a current database file exists. It is moved to
                    // the archive under a "yy.MM.dd_HH.mm.ss_" prefix before the backup is copied
                    // in. If no current file exists, the restore file is not copied.
                    if (!String.IsNullOrWhiteSpace(appConfig.Database.RestoreDbFileName) &&
                       System.IO.File.Exists(appConfig.Database.RestoreDbFileName) &&
                       System.IO.Directory.Exists(WelveVio.Globals.DirArchiveDb) &&
                       System.IO.File.Exists(WelveVio.Globals.FileDatabase))
                    {
                        sendBootInfo("Flytter forrige database ...");
                        System.IO.File.Move(WelveVio.Globals.FileDatabase, WelveVio.Globals.DirArchiveDb + System.IO.Path.DirectorySeparatorChar +
                            DateTime.Now.ToString("yy.MM.dd_HH.mm.ss") + "_" + WelveVio.Globals.FileDatabase);
                        sendBootInfo("Gjennoppretter sikkerhetskopi ...");
                        System.IO.File.Copy(appConfig.Database.RestoreDbFileName, WelveVio.Globals.FileDatabase);
                    }
                    //Patch Db If Needed
                    sendBootInfo("Verifiserer database versjon ...");
                    string dbFoundVersion;

                    // When the version check fails, the found version selects the branch. An empty
                    // version means the file cannot be upgraded and it is archived. A newer
                    // version is also archived. Anything else is patched in place after a backup
                    // copy.
                    if (System.IO.File.Exists(WelveVio.Globals.FileDatabase) &&
                        !WelveVio.Cmn.verifyDbVersion(WelveVio.Globals.FileDatabase, WelveVio.Globals.ValidDbVersions, out dbFoundVersion))
                    {
                        if (String.IsNullOrEmpty(dbFoundVersion))
                        {
                            sendBootInfo("Databasen kan ikke oppgraderes");
                            // This value is used only to name the archived file, which gives a
                            // "_ver.0.0.0.0_" part.
                            dbFoundVersion = "0.0.0.0";
                            string dbArchivedTo = WelveVio.Globals.DirArchiveDb + System.IO.Path.DirectorySeparatorChar +
                                DateTime.Now.ToString("yy.MM.dd_HH.mm.ss") + "_ver." + dbFoundVersion + "_" + WelveVio.Globals.FileDatabase;
                            sendBootInfo("Flytter forrige database ...");
                            System.IO.File.Move(WelveVio.Globals.FileDatabase, dbArchivedTo);
                            // No file remains at FileDatabase after the move, which matches the
                            // message about starting with an empty database.
                            MessageBox.Show("Databasen er ikke kompatibel med denne versjonen, og er flyttet til " + dbArchivedTo + "\r\nStarter opp med en tom database.");
                        }
                        else if (WelveVio.Cmn.checkIfNewerDbVersion(dbFoundVersion))
                        {
                            sendBootInfo("Databasen kan ikke oppgraderes");
                            string dbArchivedTo = WelveVio.Globals.DirArchiveDb + System.IO.Path.DirectorySeparatorChar +
                                 DateTime.Now.ToString("yy.MM.dd_HH.mm.ss") + "_ver." + dbFoundVersion + "_" + WelveVio.Globals.FileDatabase;
                            sendBootInfo("Flytter forrige database ...");
                            System.IO.File.Move(WelveVio.Globals.FileDatabase, dbArchivedTo);
                            MessageBox.Show("Databasen er fra en nyere versjon og er flyttet til " + dbArchivedTo + "\r\nStarter opp med en tom database.");
                        }
                        else
                        {
                            sendBootInfo("Oppgraderer databasen fra versjon " + dbFoundVersion + " ...");

                            string dbArchivedTo = WelveVio.Globals.DirArchiveDb + System.IO.Path.DirectorySeparatorChar +
                                DateTime.Now.ToString("yy.MM.dd_HH.mm.ss") + "_ver." + dbFoundVersion + "_backup_" + WelveVio.Globals.FileDatabase;
                            // A copy, not a move: the original stays in place for the patcher, and
                            // the "_backup_" copy is what the message refers to if patching fails.
                            System.IO.File.Copy(WelveVio.Globals.FileDatabase, dbArchivedTo);
                            SfpDbPatchLib.SfpDbPatchUpdate patcher = new SfpDbPatchLib.SfpDbPatchUpdate();
                            string log;
                            if (!patcher.update(WelveVio.Globals.FileDatabase, dbFoundVersion, out log))
                            {
                                // The partly patched file is deleted; only the archived backup of
                                // the old version remains.
                                System.IO.File.Delete(WelveVio.Globals.FileDatabase);
                                Util.FileLog.saveLogToFile(WelveVio.Globals.LogFileErrorPath, "UPGRADE ERROR: " + log);
                                MessageBox.Show("Oppdatering av databasen feilet:\r\n" + log + "\r\n\r\nDatabasen for versjon " + dbFoundVersion + " er arkivert til " + dbArchivedTo);
                            }
                            else
                            {
                                Util.FileLog.saveLogToFile(WelveVio.Globals.LogFileUpgradePath,
                                    "# Oppgradering fra " + dbFoundVersion + "\r\n###############################################################\r\n" + log + "\r\n\r\n");
                            }
                        }
                    }
                }
                else if (appConfig.SrvClientCom.UseLocalServer && appConfig.Database.ResetDatabase && System.IO.File.Exists(WelveVio.Globals.FileDatabase))
                {
                    sendBootInfo("Flytter forrige database ...");
                    // Move to archive
                    System.IO.File.Move(WelveVio.Globals.FileDatabase, WelveVio.Globals.DirArchiveDb + System.IO.Path.DirectorySeparatorChar +
                        DateTime.Now.ToString("yy.MM.dd_HH.mm.ss") + "_" + WelveVio.Globals.FileDatabase);
                }

                // Reset and restore are one-shot requests, cleared on every start in either mode.
                // The next saveConfig call on any path stores the cleared values.
                appConfig.Database.ResetDatabase = false;
                appConfig.Database.RestoreDbFileName = String.Empty;
                #endregion

                #region server_start

                TalriTro.WcfHostLib dbHost = null;
                if (appConfig.SrvClientCom.UseLocalServer)
                {
                    sendBootInfo("Starter server ...");
                    int port;
                    // startServer reports the port it actually used; storing it lets client
                    // registration and the server firewall rule use that port. On failure the
                    // config is saved before exiting, which keeps the cleared database flags.
                    if (TalriTro.ServerManager.startServer(ref dbHost, appConfig.SrvClientCom.LocServerPort, appConfig.Backup.MaxFiles, appConfig.Backup.Interval, out port))
                    {
                        appConfig.SrvClientCom.LocServerPort = port;
                    }
                    else
                    {
                        appConfigH.saveConfig(appConfig);
                        GUI.SfpSplash.CloseForm();
                        MessageBox.Show("Programmet får ikke startet den lokale serveren.\r\nStart programmet på nytt.");
                        Environment.Exit(0);
                    }
                }
                #endregion

                sendBootInfo("Kontrollerer passord ...");
                // The default password is stored encrypted with WcfCipherKey. This save must stay
                // before registerClient, which sends the password.
                if (String.IsNullOrWhiteSpace(appConfig.SrvClientCom.Password))
                {
                    appConfig.SrvClientCom.Password = Util.StringCipher.Encrypt(WelveVio.Globals.WcfDefaultPassword, WelveVio.Globals.WcfCipherKey);
                    // The server checks the password against the saved config.
                    appConfigH.saveConfig(appConfig);
                }
                #region firewall
                sendBootInfo("Konfigurerer firewall ...");
                PelvaRa.Firewall fw = new PelvaRa.Firewall();
                // Earlier rules are removed first so rules for ports from a previous run don't
                // remain. The broadcast UDP rule is always added, and the server TCP rule only
                // when the local server accepts external connections.
                fw.removeAppRules();
                fw.addUdpPortRule(WelveVio.Globals.BcastDstPort, WelveVio.Globals.FwRuleNameBcast);
                if (appConfig.SrvClientCom.UseLocalServer && appConfig.SrvClientCom.AllowExtConnections)
                {
                    fw.addTcpPortRule(appConfig.SrvClientCom.LocServerPort, WelveVio.Globals.FwRuleNameServer);
                }
                #endregion

                #region dbclient
                sendBootInfo("Initierer klient ...");
                SfpDbWcfProxy.SfpDbWcfProxy dbClient = null;
                // Both branches register the same way and differ only on failure. Local mode saves
                // the config, keeping any new random client port, and exits. External mode first
                // switches UseLocalServer to true, so the next start uses the local server.
                if (appConfig.SrvClientCom.UseLocalServer)
                {
                    if (!ClientConfiguration.registerClient(ref dbClient, fw, ref appConfig))
                    {
                        appConfigH.saveConfig(appConfig);
                        GUI.SfpSplash.CloseForm();
                        MessageBox.Show("Programmet får ikke koblet til den lokale serveren.\r\nStart programmet på nytt.");
                        Environment.Exit(0);
                    }
                }
                else
                {
                    if (!ClientConfiguration.registerClient(ref dbClient, fw, ref appConfig))
                    {
                        appConfig.SrvClientCom.UseLocalServer = true;
                        appConfigH.saveConfig(appConfig);
                        GUI.SfpSplash.CloseForm();
                        MessageBox.Show("Kommunikasjonen mellom klient og ekstern server fungerer ikke.\r\nKonfigurasjonen er oppdatert til å benytte lokal server.\r\nStart programmet på nytt.");
                        Environment.Exit(0);
                    }
                }

                // Persists ports chosen during registration and the cleared database flags.
                appConfigH.saveConfig(appConfig);
                if (!appConfig.SrvClientCom.UseLocalServer)
                {
                    sendBootInfo("Kontrollerer dbServer versjon ...");
                    // The version is checked only against an external server. On mismatch the
                    // client unregisters and is discarded, and the config falls back to the local
                    // server before exiting.
                    if (!dbClient.CheckVersion(WelveVio.Cmn.getVersion(System.Reflection.Assembly.GetExecutingAssembly())))
                    {
                        dbClient.UnRegister();
                        if (dbClient.State == System.ServiceModel.CommunicationState.Opened) dbClient.Abort(); // Mono never finishes Close on a duplex channel (see ZenneTor.Client.shutdown).
                        dbClient = null;
                        appConfig.SrvClientCom.UseLocalServer = true;
                        appConfigH.saveConfig(appConfig);
                        GUI.SfpSplash.CloseForm();
                        MessageBox.Show("Klient og server har ikke samme programversjon. Oppdater server, klient eller begge, slik at de har samme versjon.\r\nSiste versjon fra " +
                            WelveVio.Globals.UrlAppSite + " er anbefalt.\r\n\r\nKonfigurasjonen er oppdatert til å benytte lokal server.\r\nStart programmet på nytt.");
                        Environment.Exit(0);
                    }
                }

                #endregion

                if (!System.IO.Directory.Exists(WelveVio.Globals.DirTmpPath))
                {
                    System.IO.Directory.CreateDirectory(WelveVio.Globals.DirTmpPath);
                }

                sendBootInfo("Sletter temporære filer ...");
                // GetFiles without options returns only top-level files, so subfolders of the
                // temporary folder are left in place.
                string[] tmpFiles = System.IO.Directory.GetFiles(WelveVio.Globals.DirTmpPath);
                foreach (var file in tmpFiles)
                {
                    System.IO.File.Delete(file);
                }

                #endregion

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                #region gui
                sendBootInfo("Initierer GUI ...");
                // Host, client and config are passed by ref, so the main form gets the same
                // instances set up above; dbHost is still null in external mode.
                SFP.GUI.SfpMain gui = new SFP.GUI.SfpMain(ref dbHost, ref dbClient, ref appConfig);
                #endregion

                sendBootInfo("Starter applikasjonen ...");
                GUI.SfpSplash.CloseForm();
                gui.TopMost = true;
                Application.Run(gui);
            }
            catch (Exception ex)
            {
                // Environment.Exit calls above end the process without reaching this handler. Any
                // exception thrown instead is logged, printed and shown, and Main then returns.
                Util.FileLog.saveLogToFile(WelveVio.Globals.LogFileErrorPath, "ERROR: " + ex.ToString());
                Console.WriteLine(ex.ToString());
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
    }
}
