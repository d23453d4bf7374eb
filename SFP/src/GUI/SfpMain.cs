using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.ServiceModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using AutoUpdaterDotNET;
using Microsoft.Win32;

using WeifenLuo.WinFormsUI.Docking;

using SfpDbWcfProxy;
using TalriTro;
using SyneTro;
using WelveVio;
using WelveVio.GUI;
using GardaBex;
using SfpView;
using SfpView.GUI;
using AlleRex;
using AlleRex.SA2;
using AlleRex.Live;
using serviceLevel = GardaBex.Account.Entities.ServiceLevel;

using static WelveVio.Globals;
using static WelveVio.Cmn;
using static NorveRo.CalcPremie;
using static Util.StringCipher;
using static Util.FileLog;
using static Util.Filer;
using static Ionic.Zip.EncryptionAlgorithm;
using static WeifenLuo.WinFormsUI.Docking.DockState;
using static AutoUpdaterDotNET.AutoUpdater;
using static System.Environment;
using static WelveVio.InfoMsg;
using static SfpView.ScrollType;
using static WelveVio.externalViewType;
using static System.IO.Directory;
using static System.IO.File;
using static System.IO.Path;
using static WelveVio.cancelOptions;
using static WelveVio.defaultBtn;

namespace SFP.GUI {
    public partial class SfpMain : Form {

        private WeifenLuo.WinFormsUI.Docking.DeserializeDockContent deserializeDockContent;
        private SfpBaseForm baseForm;

        private SfpKlubbSkytt klubbSkytt;
        private SfpConfig config;
        private SfpPamelding pamelding;
        private SfpResReg resReg;
        private SfpHtmlView htmlView;
        private SfpSelectView selectView;
        private SfpNifSearch nifSearch;
        private SfpPreferanser prefs;

        private TelleBex.TelleBexHandle confHandle;
        private TelleBex.Config appConfig;

        private TalriTro.WcfHostLib dbServer;
        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;

        private CmnBindData bind;
        private AlleRex.Import import;
        private AlleRex.Export export;

        private SfpWebPresentation webViewResult;
        private SfpWebPresentation webViewStartlag;
        
        private System.Threading.Timer pingTimer;

        private int stevneId;
        private int arrId;

        private bool pingFailed;
        private bool updateCheckDuringStartup;

        public static event WelveVio.message bootInfo;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dbServer">WCF database server object.</param>
        /// <param name="dbClient">WCF database client proxy instance.</param>
        /// <param name="appConfig">Application configuration.</param>
        public SfpMain(ref WcfHostLib dbServer, ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, ref TelleBex.Config appConfig) {
            InitializeComponent();
            dockPanel.Theme = new DockPanelTheme.PlainTheme();

            sendBootInfo("Registrerer hendelser ...");
            // Handlers are hooked to static events before the fields below are set. An event
            // raised this early would run against null dbClient, bind or views; each handler
            // catches and logs that case.
            registerEvents();

            this.dbServer = dbServer;
            this.dbClient = dbClient;
            this.appConfig = appConfig;

            // Konfigurere IE emulering
            sendBootInfo("Konfigurerer IE emulering ...");
            // The registry value must be written before any WebBrowser control renders a page,
            // which is why this runs early in construction.
            setIeRegValue();

            sendBootInfo("Laster inn db info ...");
            // Later views receive this same bind instance by ref, so it must be created before any
            // of them.
            bind = new CmnBindData(ref dbClient);

            // Instantiate premie ft dict.
            instantiatePremieFtDict();

            // Sikre at profileringskatalog eksisterer.
            sendBootInfo("Oppdaterer profil dir ...");
            checkProfileDir();

            sendBootInfo("Henter siste stevne ...");
            stevneId = appConfig.Application.StevneId;
            arrId = appConfig.Application.ArrangementId;
            // A stored stevne that no longer exists in the database is reset to 0, both here and
            // in the config that is saved below. This stops later lookups from using a stale id.
            // arrId is kept as stored.
            if (!dbClient.checkStevneById(stevneId)) {
                stevneId = 0;
                appConfig.Application.StevneId = 0;
            }

            sendBootInfo("Initierer eksport/import ...");
            import = new Import();
            export = new Export(ref dbClient);

            confHandle = new TelleBex.TelleBexHandle();

            tsLabel.Text = String.Empty;

            // baseForm is the fallback content that GetContentFromPersistString returns for
            // unknown layout entries. It gets the same stevne and arrangement ids.
            baseForm = new SfpBaseForm();
            baseForm.StevneId = stevneId;
            baseForm.ArrId = arrId;

            sendBootInfo("Initierer klubber og skyttere ...");
            klubbSkytt = new SfpKlubbSkytt(ref dbClient, ref bind, ref appConfig);

            sendBootInfo("Initierer påmelding ...");
            pamelding = new SfpPamelding(ref dbClient, ref bind, ref appConfig);

            sendBootInfo("Initierer resultatregistrering ...");
            resReg = new SfpResReg(ref dbClient, ref bind);

            sendBootInfo("Initierer html visning ...");
            htmlView = new SfpHtmlView();

            sendBootInfo("Initierer visnings vindu ...");
            selectView = new SfpSelectView(ref dbClient, ref bind, ref htmlView, ref appConfig);

            sendBootInfo("Initierer konfigurasjon ...");
            config = new SfpConfig(ref dbClient, ref bind, ref appConfig);

            sendBootInfo("Initierer PELNETIA søk ...");
            nifSearch = new SfpNifSearch(ref dbClient, ref appConfig);

            sendBootInfo("Initierer preferanser ...");
            prefs = new SfpPreferanser(ref appConfig);

            sendBootInfo("Aktiverer siste stevne ...");
            // This is the same handler the configuration view raises. It runs here with an empty
            // name so setAppTitle looks the name up in the database. It needs dbClient, appConfig
            // and stevneId set first, because it registers the active stevne with the server.
            SfpConfig_stevneIdChange(stevneId, arrId, "");

            sendBootInfo("Aktiverer timere ...");
            // The timer fires on a thread-pool thread, not the UI thread. Both due time and period
            // are WcfPingTimeInterval seconds turned into milliseconds, so a value of 5 gives a
            // first ping after 5000 ms and then one every 5000 ms. Nothing is pinged during
            // construction.
            pingTimer = new System.Threading.Timer(pingTimerCallback, null, WcfPingTimeInterval * 1000, WcfPingTimeInterval * 1000);

            // Initialisering DockPanel
            deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);

            pingFailed = false;

            // Saves the config at once so the reset stevne id above is persisted even if the
            // program stops before any other save.
            confHandle.saveConfig(appConfig);

            // Must be set before checkForUpdate. While it is true, AutoUpdater_CheckForUpdateEvent
            // suppresses the "no update" and "cannot connect" boxes, so a silent startup check
            // only shows the dialog when an update exists.
            updateCheckDuringStartup = true;
            checkForUpdate(appConfig.General.AutoUpdateCheck);
        }
        /// <summary>
        /// Send boot info event to boot form.
        /// </summary>
        /// <param name="msg">Message to send.</param>
        private void sendBootInfo(string msg) {
            try {
                // bootInfo is static and may have no subscriber. A subscriber that throws is
                // logged, so boot continues.
                bootInfo?.Invoke(msg);
            } catch (Exception e) {
                errorLog(e.ToString());
            }
        }
        /// <summary>
        /// Create directory if it doesn't exist.
        /// </summary>
        private void checkProfileDir() {
            try {
                if (!Directory.Exists(DirProfilering)) {
                    Directory.CreateDirectory(DirProfilering);
                }
            } catch (Exception e) {
                errorLog(e.ToString());
            }
        }
        /// <summary>
        /// This function registers event handlers.
        /// </summary>
        private void registerEvents() {
            try {
                // Event handler WcfCbHandle
                SfpDbWcfProxy.SfpDbWcfCbHandle.shutdownInfo += new WelveVio.notify(SfpDbWcfCbHandle_shutdownInfo);
                // Event handler SfpConfig
                SfpConfig.stevneIdChange += new WelveVio.idChange(SfpConfig_stevneIdChange);
                SfpConfig.startPelnetiaProgress += new WelveVio.notify(SfpConfig_startPelnetiaImport);
                // Event handler preferanser.
                SfpPreferanser.configChanged += new WelveVio.notify(SfpPreferanser_configChanged);
                SfpPreferanser.applicationRestart += new WelveVio.notify(SfpPreferanser_applicationRestart);
                SfpPreferanser.updateNetwBcast += new WelveVio.notifyBCast(SfpPreferanser_updateNetwBcast);
                // Event handler CmnBindData
                CmnBindData.sendError += new WelveVio.message(CmnBindData_sendError);
                // Event handler SfpSelectPremiering
                SfpSelectPremiering.sendError += new WelveVio.message(SfpSelectPremiering_sendError);
                // Event handler SfpSaveFile
                SfpSaveFile.sendError += new WelveVio.message(SfpSaveFile_sendError);
                // Event handler SfpAbout
                SfpAbout.sendError += new WelveVio.message(SfpAbout_sendError);
                // Event handler SfpWebPresentation
                SfpWebPresentation.sendError += new WelveVio.message(SfpWebPresentation_sendError);
                // Event handler CreateHtml.
                CreateHtml.sendError += new WelveVio.message(CreateHtml_sendError);
                // Event handler CreatePdf.
                CreatePdf.sendError += new WelveVio.message(CreatePdf_sendError);
                // Event handler SfpView.
                SfpView.SfpView.sendError += new WelveVio.message(SfpView_sendError);
                // Event handler CalcCmn
                NorveRo.CalcCmn.sendError += new WelveVio.message(CalcCmn_sendError);
                // Event handler CalcResult
                NorveRo.CalcResult.sendError += new WelveVio.message(CalcResult_sendError);
                // Event handler TargetImage
                NorveRo.TargetImage.sendError += new WelveVio.message(TargetImage_sendError);
                // Event handler CalcPremie
                NorveRo.CalcPremie.sendError += new WelveVio.message(CalcPremie_sendError);
                // Event handler ResultConv
                NorveRo.ResultConv.sendError += new WelveVio.message(ResultConv_sendError);
                // Event handler WcfCbHandle
                SfpDbWcfCbHandle.sendError += new WelveVio.message(SfpDbWcfCbHandle_sendError);
                // Event handler Export.
                Export.sendError += new WelveVio.message(Export_sendError);
                // Event handler Format.
                Format.sendError += new WelveVio.message(Format_sendError);
                // Event handler Import.
                Import.sendError += new WelveVio.message(Import_sendError);
                // Event handler HtmlFormat.
                HtmlFormat.sendError += new WelveVio.message(HtmlFormat_sendError);
                // Event handler PelnetiaSA2.
                PelnetiaSA2.sendError += new WelveVio.message(PelnetiaSA2_sendError);
                PelnetiaSA2.sendProgress += new WelveVio.setInfoCallback(PelnetiaSA2_sendProgress);
                // Event handler PelnetiaInfoImport.
                PelnetiaInfoImportBgw.sendError += new WelveVio.message(PelnetiaInfoImportBgw_sendError);
                PelnetiaInfoImportBgw.sendStatus += new WelveVio.reportStatus(PelnetiaInfoImportBgw_sendStatus);
                // Event handler PelnetiaCompImport.
                PelnetiaCompImportBgw.sendError += new WelveVio.message(PelnetiaCompImportBgw_sendError);
                PelnetiaCompImportBgw.sendStatus += new WelveVio.reportStatus2(PelnetiaCompImportBgw_sendStatus);
                // Event handler PelnetiaCompExport.
                PelnetiaCompExportBgw.sendError += new WelveVio.message(PelnetiaCompExportBgw_sendError);
                PelnetiaCompExportBgw.sendStatus += new WelveVio.reportStatus(PelnetiaCompExportBgw_sendStatus);
                // Event handler LiveServices.
                LiveServices.sendError += new WelveVio.message(LiveServices_sendError);
                // Event handler LiveSyncBgw
                LiveSyncBgw.sendError += new WelveVio.message(LiveSyncBgw_sendError);
                LiveSyncBgw.syncStart += new WelveVio.notify(LiveSyncBgw_syncStart);
                LiveSyncBgw.syncStop += new WelveVio.notify(LiveSyncBgw_syncStop);
                // Event handler Email
                PelvaRa.Email.sendError += new WelveVio.message(Email_sendError);
                // Event handler EmailKit
                PelvaRa.EmailKit.sendError += new WelveVio.message(EmailKit_sendError);
                // Event handler GoogleDrive
                PelvaRa.GoogleDrive.sendError += new WelveVio.message(GoogleDrive_sendError);
                // Event handler Firewall
                PelvaRa.Firewall.sendError += new WelveVio.message(Firewall_sendError);
                // Event handler SfpBrowseDrive
                SfpBrowseDrive.sendError += new WelveVio.message(SfpBrowseDrive_sendError);
                // Event handler SfpDriveSync
                SfpDriveSync.sendError += new WelveVio.message(SfpDriveSync_sendError);
                // Event handler TelleBexHandle
                TelleBex.TelleBexHandle.sendError += new WelveVio.message(TelleBexHandle_sendError);
                // Event handler SfpSelectServer
                SfpSelectServer.sendError += new WelveVio.message(SfpSelectServer_sendError);
                // Event handler AutoUpdaterDotNET
                CheckForUpdateEvent += new CheckForUpdateEventHandler(AutoUpdater_CheckForUpdateEvent);
                // Event handler SupportClient.
                GardaBex.Support.Client.sendError += new message(SupportClient_sendError);
                // Event handler ConnectClient.
                GardaBex.Connect.Client.sendError += new message(ConnectClient_sendError);
                // Event handler AccountClient.
                GardaBex.Account.Client.sendError += new message(AccountClient_sendError);
                // Event handler PelnetiaClient.
                GardaBex.Pelnetia.Client.sendError += new message(PelnetiaClient_sendError);
                // Event handler LiveClient.
                GardaBex.Live.Client.sendError += new message(Client_sendError);
            } catch (Exception e) {
                errorLog(e.ToString());
            }
        }
        /// <summary>
        /// Event to indicate synchronization has started.
        /// </summary>
        private void LiveSyncBgw_syncStart() {
            // The sync icon only shows while a live sync is running. syncStop hides it again.
            tsLiveSync.Visible = true;
        }
        /// <summary>
        /// Event to indicate synchronization has stopped.
        /// </summary>
        private void LiveSyncBgw_syncStop() {
            tsLiveSync.Visible = false;
        }
        /// <summary>
        /// Msg event handler for LiveSyncBgw component.
        /// </summary>
        /// <param name="msg">Message to be sent.</param>
        private void LiveSyncBgw_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// SendError delegate for live client.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void Client_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// SendError delegate for LiveServices.
        /// </summary>
        /// <param name="msg">Message to be sent.</param>
        private void LiveServices_sendError(string msg) {
            errorLog(msg);

        }
        /// <summary>
        /// Method invoked when all the results have been uploaded to PELNETIA.
        /// </summary>
        /// <param name="result"></param>
        /// <param name="responseInfo"></param>
        private void PelnetiaCompExportBgw_sendStatus(bool result, string responseInfo, string resultInfo) {
            // The progress widgets are hidden before any message so they never stay visible after
            // a failed upload.
            tsBar.Visible = false;
            tsLabel.Visible = false;
            if (!result) {
                MessageBox.Show("Det oppsto et problem under opplasting av resultater.\r\n" + responseInfo);
                return;
            }

            // A non-empty responseInfo on success carries a server notice. It replaces the "all
            // uploaded" message rather than being added to it.
            if (!String.IsNullOrEmpty(responseInfo)) {
                MessageBox.Show(responseInfo);
                return;
            }

            MessageBox.Show("Alle resultatene er lastet opp til PELNETIA.");
        }
        /// <summary>
        /// SendError delegate for handling PELNETIA competition export error messages.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void PelnetiaCompExportBgw_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Method invoked to notify import has started.
        /// </summary>
        private void SfpConfig_startPelnetiaImport() {
            tsBar.Visible = true;
            tsLabel.Visible = true;
        }
        /// <summary>
        /// Method invoked when all entries have been downloaded from PELNETIA.
        /// </summary>
        /// <param name="result"></param>
        /// <param name="responseInfo"></param>
        private void PelnetiaCompImportBgw_sendStatus(bool result, string responseInfo, int stevneId) {
            tsBar.Visible = false;
            tsLabel.Visible = false;
            if (!result) {
                MessageBox.Show("Det oppsto et problem under nedlasting av påmeldinger.\r\n" + responseInfo);
                return;
            }

            // Other clients are told which stevne got new entries. The club and person import
            // instead sends -1, because it is not tied to a stevne.
            dbClient.NotifyImport(stevneId);

            MessageBox.Show("Alle påmeldingene er lastet ned fra PELNETIA.");
        }
        /// <summary>
        /// SendError delegate for handling PELNETIA competition import error messages.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void PelnetiaCompImportBgw_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Method invoked when all info has been updated from NSFs server.
        /// </summary>
        /// <param name="result"></param>
        /// <param name="responseInfo"></param>
        private void PelnetiaInfoImportBgw_sendStatus(bool result, string responseInfo, string resultInfo) {
            tsBar.Visible = false;
            tsLabel.Visible = false;
            if (!result) {
                MessageBox.Show("Det oppsto et problem under oppdatering av lokal informasjon.\r\n" + responseInfo);
                return;
            }

            // resultInfo holds the import log. It is only shown when it is non-empty, so a clean
            // import ends silently.
            if (!String.IsNullOrEmpty(resultInfo)) {
                SfpLogViewer logViewer = new SfpLogViewer("Import", resultInfo);
                logViewer.ShowDialog();
            }
        }
        /// <summary>
        /// SendError delegate for handling PELNETIA info import error messages.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void PelnetiaInfoImportBgw_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// SendProgress delegate for handling PELNETIA SA2 progress.
        /// </summary>
        /// <param name="val">Progress value.</param>
        private void PelnetiaSA2_sendProgress(int val, string name) {
            // Progress can arrive from a background worker. BeginInvoke reposts the call onto the
            // UI thread without blocking the sender, and the same method then runs again with
            // InvokeRequired false.
            if (InvokeRequired) {
                setInfoCallback d = new setInfoCallback(PelnetiaSA2_sendProgress);
                BeginInvoke(d, new object[] { val, name });
                return;
            }

            // ToolStripProgressBar.Value must lie between Minimum and Maximum (0 to 100 unless
            // changed). A value outside that range throws here.
            tsBar.Value = val;
            tsLabel.Text = name;
        }
        /// <summary>
        /// SendError delegate for handling PELNETIA SA2 error messages.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void PelnetiaSA2_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// SendError delegate for PELNETIA client service.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void PelnetiaClient_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// SendError delegate for account service.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void AccountClient_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// SendError delegate for connect service.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void ConnectClient_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// SendError delegate for support service.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void SupportClient_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// SendError delegate for SelectServer.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void SfpSelectServer_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for Firewall.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void Firewall_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for app config.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void TelleBexHandle_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for drive services.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void SfpDriveSync_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for drive services.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void SfpBrowseDrive_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for google drive services.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void GoogleDrive_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for email services.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void Email_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for emailkit services.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void EmailKit_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for ResultConv.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void ResultConv_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for CalcPremie.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void CalcPremie_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for TargetImage.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void TargetImage_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for SfpWebPresentation.
        /// </summary>
        private void SfpWebPresentation_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for SfpAbout.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void SfpAbout_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for CreatePdf.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void CreatePdf_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for Format.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void Format_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for HtmlFormat.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void HtmlFormat_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for CmnBindData.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void CmnBindData_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for SfpSaveFile.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void SfpSaveFile_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for SfpSelectPremiering.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void SfpSelectPremiering_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for Import.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void Import_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for Export.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void Export_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for SfpDbWcfCbHandle.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void SfpDbWcfCbHandle_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for SfpView.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void SfpView_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for CreateHtml.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void CreateHtml_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for CalcResult.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void CalcResult_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Send error delegate for CalcCmn.
        /// </summary>
        /// <param name="msg">Error message.</param>
        private void CalcCmn_sendError(string msg) {
            errorLog(msg);
        }
        /// <summary>
        /// Sends applications retart event.
        /// </summary>
        private void SfpPreferanser_applicationRestart() {
            try {
                restartApplication();
            } catch (Exception e) {
                errorLog(e.ToString());
            }
        }
        /// <summary>
        /// Method invoked when configuration has been changed.
        /// </summary>
        private void SfpPreferanser_configChanged() {
            try {
                // Oppdatere vinduer (resultat, startlag)
                if (webViewResult != null && !webViewResult.IsDisposed) {
                    // Open external views restart their refresh timers so new presentation
                    // settings take effect without reopening.
                    webViewResult.refreshTimer();
                }
                if (webViewStartlag != null && !webViewStartlag.IsDisposed) {
                    webViewStartlag.refreshTimer();
                }
                // The server is only present on the local install. A client skips updating the
                // backup file count and interval.
                dbServer?.updateBkpParams(appConfig.Backup.MaxFiles, appConfig.Backup.Interval);
            } catch (Exception e) {
                errorLog(e.ToString());
            }
        }
        /// <summary>
        /// Method invoked when network broadcast values has changed.
        /// </summary>
        /// <param name="activateBcast"></param>
        /// <param name="ipAddress"></param>
        private void SfpPreferanser_updateNetwBcast(bool activateBcast, string ipAddress) {
            try {
                if (activateBcast) {
                    /*
                            arguments[0] = (value - interval in seconds.)
                            arguments[1] = (value - port to use for broadcasting.)
                            arguments[2] = (value - ip address to use for broadcast.)
                    */
                    if (IPAddress.TryParse(ipAddress, out IPAddress ip)) {
                        dbServer?.startBroadcast(BcastInterval, BcastDstPort, ip);
                    }
                } else {
                    dbServer?.stopBroadcast();
                }
            } catch (Exception e) {
                errorLog(e.ToString());
            }
        }
        /// <summary>
        /// Eventhandler shutdown info.
        /// </summary>
        private void SfpDbWcfCbHandle_shutdownInfo() {
            try {
                // Lukk eventuelle eksterne visninger.
                closeExternalViews();

                // Close ping timer.
                pingTimer.Change(-1, -1);

                // Ikke send unregister til server.
                bind = null;
                // With dbClient null, FormClosing does not try UnRegister against a server that
                // has already stopped, and pingTimerCallback returns at once.
                dbClient = null;

                MessageBox.Show("Database serveren har stoppet.\r\nLukk klientprogrammet. Start først serveren på nytt og deretter klientprogrammet.");
            } catch (Exception e) {
                errorLog(e.ToString());
            }
        }
        /// <summary>
        /// Detect if communication with WCF server is active. Close applications if communication with server is lost.
        /// </summary>
        private void pingTimerCallback(Object state) {
            try {
                // dbClient is cleared by the shutdown callback and by the faulted branch below.
                // After either, ticks that are still queued do nothing.
                if (dbClient == null) {
                    return;
                }

                // A faulted WCF channel cannot be reused. The timer is stopped, the client is
                // dropped, the local server is stopped and the application exits.
                if (dbClient.State == CommunicationState.Faulted) {
                    // Close ping timer.
                    pingTimer.Change(-1, -1);

                    dbClient = null;

                    // This box is shown from the timer thread and blocks the callback until it is
                    // closed. The timer is already stopped, so it cannot stack up repeated boxes.
                    MessageBox.Show("Det har oppstått et problem med kommunikasjonen mellom server og klient, og disse må startes på nytt!");
                    if (dbServer != null) {
                        dbServer.stop();
                        dbServer = null;
                    }

                    // Application.Exit raises FormClosing. dbClient is null by then, so the
                    // unregister step is skipped, and dbServer is null so the server is not
                    // stopped twice.
                    Application.Exit();
                    return;
                }

                // Ping only runs while the channel is not faulted. A missing reply is treated as a
                // soft failure and does not close anything.
                if (!dbClient.Ping()) {
                    // pingFailed makes sure only the first missed reply of an outage is logged and
                    // shown. It is cleared on the next good reply, so a later outage is reported
                    // again.
                    if (!pingFailed) {
                        pingFailed = true;
                        Console.WriteLine("Ping response missing.");
                        // errorLog also shows a MessageBox, here from the timer thread.
                        errorLog("Mistet kontakt med server.\r\nDersom dette fortsetter, kontroller forbindelsen mellom klient og server.\r\nEventuelt restart server og klient.");
                    }
                } else {
                    pingFailed = false;
                }
            } catch (Exception e) {
                errorLog(e.ToString());
            }
        }
        /// <summary>
        /// Eventhandler for choose Stevne.
        /// </summary>
        /// <param name="id">ID of new Stevne instance.</param>
        /// <param name="str">Name of new Stevne instance.</param>
        private void SfpConfig_stevneIdChange(int id, int aId, string str) {
            try {
                // Ingen aktive stevner!
                if (id < 0) {
                    setAppTitle(str);
                    return;
                }

                // Update
                stevneId = id;
                arrId = aId;

                // Notify other clients to refresh, event is only triggered i server side!!!
                dbClient.SetActiveStevne(clientType.sfpTypeMain, id, aId);

                setAppTitle(str);

                // StevneId and ArrId are static on SfpWebPresentation and shared by the result and
                // start list windows. Setting them in either branch updates both windows.
                if (webViewResult != null && !webViewResult.IsDisposed) {
                    SfpWebPresentation.StevneId = stevneId;
                    SfpWebPresentation.ArrId = arrId;
                }
                if (webViewStartlag != null && !webViewStartlag.IsDisposed) {
                    SfpWebPresentation.StevneId = stevneId;
                    SfpWebPresentation.ArrId = arrId;
                }
            } catch (Exception e) {
                errorLog(e.ToString());
            }
        }
        /// <summary>
        /// Restart application.
        /// </summary>
        private void restartApplication() {
            try {
                // Lukk eksterne viduer.
                closeExternalViews();

                // Set environment variable for later use.
                // Used by SfpSelectServer to handle restart differences from real startup conditions.
                // This environment variable becomes present on restart and the value will be 1.
                // And will not be present on startup.
                SetEnvironmentVariable(EnvRestartVarInrX, "1");
                // Application.Restart closes this form, which runs FormClosing (layout save,
                // unregister, server stop), before starting a new instance.
                Application.Restart();
            } catch (Exception e) {
                errorLog(e.ToString());
            }
        }
        /// <summary>
        /// Set application title to include active database.
        /// </summary>
        private void setAppTitle(string str) {
            try {
                string title = AppTitle;

                // Client installs get a " :: Klient" suffix so users can see they are not on the
                // local database.
                if (!appConfig.SrvClientCom.UseLocalServer) {
                    title = AppTitle + " :: Klient";
                }

                // An empty name means the title is looked up by stevneId. If that stevne does not
                // exist, only the base title is shown.
                if (!str.Equals(String.Empty)) {
                    Text = title + " :: " + str;
                } else {
                    if (!dbClient.checkStevneById(stevneId)) {
                        Text = title;
                        return;
                    }
                    Stevne s = dbClient.getStevneById(stevneId);
                    Text = title + " :: " + s.navn;
                }
            } catch (Exception e) {
                errorLog(e.ToString());
            }
        }
        /// <summary>
        /// This method reads a string value from HKEY_LOCAL_MACHINE.
        /// </summary>
        /// <returns></returns>
        public string HKLM_GetString(string path, string key) {
            try {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(path);
                if (rk == null) return "";
                // A key that exists without the value returns null, not "". The caller compares
                // against "", so a null ProductName is not treated as empty there.
                return (string)rk.GetValue(key);
            } catch {
                return "";
            }
        }
        /// <summary>
        /// This method gets the correct OS name from registry.
        /// </summary>
        /// <returns></returns>
        public string getRegistryOsFriendlyName() {
            string ProductName = HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductName");
            string CSDVersion = HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CSDVersion");
            if (ProductName != "") {
                // Adds "Microsoft " only when it is missing and appends the service pack when one
                // is present. For example, "Windows 7 Professional" with "Service Pack 1" gives
                // "Microsoft Windows 7 Professional Service Pack 1".
                return (ProductName.StartsWith("Microsoft") ? "" : "Microsoft ") + ProductName + (CSDVersion != "" ? " " + CSDVersion : "");
            }

            return "";
        }
        /// <summary>
        /// Oppdatere registry for WebBrowser kontroll IE emulering.
        /// https://msdn.microsoft.com/library/ee330741.aspx
        /// </summary>
        private void setIeRegValue() {

            // Sjekke hvilken versjon av IE som er installert og sette korret emulerings versjon.
            RegistryKey Key = null;

            try {
                int ie_version;
                int emu_version;

                // A throwaway WebBrowser is created only to read the installed IE major version.
                // It is disposed straight away.
                using (WebBrowser browser = new WebBrowser()) {
                    ie_version = browser.Version.Major;
                }

                // Each IE version maps to one emulation value. IE 11 or newer gives 11001, 10
                // gives 10001, 9 gives 9999, 8 gives 8888, and anything older falls back to 7000.
                if (ie_version >= 11) {
                    emu_version = 11001;
                } else if (ie_version == 10) {
                    emu_version = 10001;
                } else if (ie_version == 9) {
                    emu_version = 9999;
                } else if (ie_version == 8) {
                    emu_version = 8888;
                } else {
                    emu_version = 7000;
                }

                // OpenSubKey does not create the key. When FEATURE_BROWSER_EMULATION is absent
                // under HKCU, nothing is written and the control keeps its default mode.
                Key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", true);
                if (Key != null) {
                    // The value name is the running process name plus ".exe", so it only matches
                    // while the executable keeps that name.
                    Key.SetValue(Process.GetCurrentProcess().ProcessName + ".exe", emu_version, RegistryValueKind.DWord);
                }
            } catch (Exception e) {
                errorLog(e.ToString());
            } finally {
                // The key is closed in finally so it is released whether or not SetValue throws.
                if (Key != null) {
                    Key.Close();
                }
            }
        }
        /// <summary>
        /// Event handler for DropDownOpening for filToolStripMenuItem_DropDownOpening.
        /// </summary>
        private void filToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
            // Items are reset to disabled on every opening and then enabled again from the current
            // config. This way a change in preferences shows up without restarting.
            try {
                // Import premietabell
                importPremietabellTSM.Enabled = false;

                // Backup meny
                databaseToolStripMenuItem.Enabled = false;
                databaseSynkroniserTSM.Enabled = false;

                // Eksporter klubb og skyttere.
                nIFInformasjonForKlubberOgDeltakereToolStripMenuItem.Enabled = false;

                // Lokal database.
                if (appConfig.SrvClientCom.UseLocalServer) {
                    // Import premietabell
                    importPremietabellTSM.Enabled = true;

                    // Backup meny
                    databaseToolStripMenuItem.Enabled = true;
                    // Sync is offered only when the local server is used and drive sync is active
                    // in config.
                    databaseSynkroniserTSM.Enabled = appConfig.DbDrive.Active;

                    // Service level must be distributer.
                    if ((appConfig.Live.ServiceLevel & (int)serviceLevel.PELNETIA) == (int)serviceLevel.PELNETIA) {
                        nIFInformasjonForKlubberOgDeltakereToolStripMenuItem.Enabled = true;
                    }
                }
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click for lagreResultatToolStripMenuItem_Click.
        /// </summary>
        private void lagreResultatToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                SfpSaveFile saveFile = new SfpSaveFile(ref dbClient, ref bind, stevneId, ref export, ref appConfig);
                saveFile.ShowDialog();
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click for lukkToolStripMenuItem_Click.
        /// </summary>
        private void lukkToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                Application.Exit();
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click for klubberOgDeltakereToolStripMenuItem1.
        /// </summary>
        private void klubberOgDeltakereToolStripMenuItem1_Click(object sender, EventArgs e) {
            try {
                // Imports write straight into the local database, so a client connected to a
                // remote server is refused.
                if (!appConfig.SrvClientCom.UseLocalServer) {
                    MessageBox.Show("Programmet må benytte lokal database for import.");
                    return;
                }

                OpenFileDialog openFile = new OpenFileDialog();
                openFile.Filter = "inx (*.inx)|*.inx|Alle filer (*.*)|*.*";
                if (Directory.Exists(DirImportPath)) {
                    openFile.InitialDirectory = DirImportPath;
                }
                
                if (openFile.ShowDialog() != DialogResult.OK) {
                    return;
                }

                if (!File.Exists(openFile.FileName)) {
                    MessageBox.Show("Finner ikke importfil.");
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                // Utfør import
                if (!import.importNifCustFormatToDb(openFile.FileName, out string msg, out int nRegs, out int nPers)) {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(msg);
                    return;
                }

                // Notify clients to update
                dbClient.NotifyImport(-1);

                Cursor.Current = Cursors.Default;
                MessageBox.Show($"Import er fullført:\r\n - {nRegs} klubber ble importert.\r\n - {nPers} personer ble importert.");
                return;
            } catch (Exception ex) {
                Cursor.Current = Cursors.Default;
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click for nIFInformasjonForKlubberOgDeltakereToolStripMenuItem.
        /// </summary>
        private void nIFInformasjonForKlubberOgDeltakereToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                // Sende en melding til bruker og gi mulighet for å avbryte.
                if (SfpMessageBox.Showbox("Dersom du fortsetter, vil lokal informasjon om Klubber og Personer bli overskrevet av informasjon lagret sentralt hos PELNETIA.\r\n\r\nVil du fortsette?", "Oppdatere Klubber og Personer", YES) == DialogResult.No) {
                    return;
                }

                // Start import bgw.
                PelnetiaInfoImportBgw pelnetiaQueue = new PelnetiaInfoImportBgw(ref dbClient);
                tsBar.Visible = true;
                tsLabel.Visible = true;
                // The progress bar and label are shown before the background import starts.
                // PelnetiaInfoImportBgw_sendStatus hides them again on both success and failure.
                pelnetiaQueue.startBgw(appConfig.Live.PelnetiaId, Decrypt(appConfig.Live.Password, WcfCipherKey));
            } catch (Exception ex) {
                Cursor.Current = Cursors.Default;
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click for ekspKlubberOgDeltakereTSM.
        /// </summary>
        private void ekspKlubberOgDeltakereTSM_Click(object sender, EventArgs e) {
            try {
                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Filter = "inx (*.inx)|*.inx|Alle filer (*.*)|*.*";

                if (saveFile.ShowDialog() != DialogResult.OK) {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                // ".inx" is added unless the name already ends with it, compared
                // case-insensitively, so "a.INX" is kept as is.
                if (!saveFile.FileName.ToLower().EndsWith(".inx")) {
                    saveFile.FileName += ".inx";
                }

                string msg = String.Empty;
                // The message is only shown on success. On failure, Export reports through its
                // sendError event, which is logged here.
                if (export.exportDbToNifCustFormat(saveFile.FileName, out msg)) {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(msg);
                } else {
                    Cursor.Current = Cursors.Default;
                }
            } catch (Exception ex) {
                Cursor.Current = Cursors.Default;
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click for slettAlleBrukerdataFraDatabasenToolStripMenuItem_Click.
        /// </summary>
        private void slettAlleBrukerdataFraDatabasenToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                if (!appConfig.SrvClientCom.UseLocalServer) {
                    MessageBox.Show("Programmet må benytte lokal database dersom den skal tilbakestilles.");
                    return;
                }

                // Sende en melding til bruker og gi mulighet for å avbryte.
                if (SfpMessageBox.Showbox("Vil du tilbakestille databasen?\r\nOm du fortsetter vil programmet startes på nytt.\r\n\r\nVil du fortsette?", "Tilbakestille databasen?", YES) == DialogResult.No) {
                    return;
                }

                // Restart program og nullstill
                appConfig.Database.ResetDatabase = true;
                confHandle.saveConfig(appConfig);             
                restartApplication();
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click for gjennopprettSikkerhetskopiToolStripMenuItem_Click.
        /// </summary>
        private void gjennopprettSikkerhetskopiToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                if (!appConfig.SrvClientCom.UseLocalServer) {
                    MessageBox.Show("Programmet må benytte lokal database dersom en sikkerhetskopi skal gjennopprettes.");
                    return;
                }

                OpenFileDialog openFile = new OpenFileDialog();
                openFile.Filter = "DB (*.db3)|*.db3|Alle filer (*.*)|*.*";
                // The dialog opens in the backup folder under AppPath: DirBkp, then DirBkpDb.
                openFile.InitialDirectory = AppPath + "\\" + DirBkp + "\\" + DirBkpDb;

                if (openFile.ShowDialog() != DialogResult.OK) {
                    return;
                }

                if (!File.Exists(openFile.FileName)) {
                    return;
                }

                // A file whose version is not in ValidDbVersions is rejected when no version can
                // be read at all. Otherwise it counts as older and is accepted for upgrade after
                // the user confirms, with No as the default button.
                if (!verifyDbVersion(openFile.FileName, ValidDbVersions, out string dbVer)) {
                    if (string.IsNullOrWhiteSpace(getDbVersion(openFile.FileName))) {
                        MessageBox.Show("Databasen er ikke kompatibel med denne programvare versjonen.");
                        return;
                    }

                    if (SfpMessageBox.Showbox("Sikkerhetskopien er laget med en tidligere versjon av programmet?\r\nOm du fortsetter vil programmet startes på nytt, og databasen vil bli oppgradert.\r\n\r\nVil du fortsette?", "Oppgradere sikkerhetskopi?", NO) == DialogResult.No) {
                        return;
                    }
                } else {
                    // Sende en melding til bruker og gi mulighet for å avbryte.
                    if (SfpMessageBox.Showbox("Vil du gjennopprette sikkerhetskopien?\r\nOm du fortsetter vil programmet startes på nytt.\r\n\r\nVil du fortsette?", "Gjennopprette sikkerhetskopi?", NO) == DialogResult.No) {
                        return;
                    }
                }

                // Sikre at arkiv katalog eksisterer
                if (!Directory.Exists(AppPath + "\\" + DirArchiveDb)) {
                    Directory.CreateDirectory(AppPath + "\\" + DirArchiveDb);
                }

                // Restart program og nullstill
                appConfig.Database.RestoreDbFileName = openFile.FileName;
                confHandle.saveConfig(appConfig);
                restartApplication();
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click for databaseSynkroniserTSM_Click.
        /// </summary>
        private void databaseSynkroniserTSM_Click(object sender, EventArgs e) {
            try {
                if (!appConfig.SrvClientCom.UseLocalServer) {
                    MessageBox.Show("Programmet må benytte lokal database for synkronisering.");
                    return;
                }

                SfpDriveSync driveSync = new SfpDriveSync(ref appConfig);
                // The dialog closes itself while it is built when there is nothing to sync.
                if (!driveSync.IsDisposed)
                    driveSync.ShowDialog();

                // The sync dialog tells the form through its restart flag whether the local
                // database changed so much that a restart is needed.
                if (driveSync.restart) {
                    restartApplication();
                }
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for DropDownOpening for visToolStripMenuItem_DropDownOpening.
        /// </summary>
        private void visToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
            try {
                // PELNETIA personsøk.
                nIFPersonsøkToolStripMenuItem.Enabled = false;

                // The person search uses the same distributer bit test as the PELNETIA import in the
                // file menu.
                if ((appConfig.Live.ServiceLevel & (int)serviceLevel.PELNETIA) == (int)serviceLevel.PELNETIA) {
                    nIFPersonsøkToolStripMenuItem.Enabled = true;
                }
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click for klubberOgDeltakereToolStripMenuItem_Click.
        /// </summary>
        private void klubberOgDeltakereToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                klubbSkytt.Show(dockPanel);
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click for konfigurasjonToolStripMenuItem_Click.
        /// </summary>
        private void konfigurasjonToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                config.Show(dockPanel);
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click for preferanserToolStripMenuItem_Click.
        /// </summary>
        private void preferanserToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                prefs.Show(dockPanel);
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Event handler for Click event for pameldingToolStripMenuItem.
        /// </summary>
        private void pameldingToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                pamelding.Show(dockPanel);
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click event for resultatRegistreringToolStripMenuItem.
        /// </summary>
        private void resultatRegistreringToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                resReg.Show(dockPanel);
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click event for resultatlisteToolStripMenuItem.
        /// </summary>
        private void resultatlisteToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                htmlView.Show(dockPanel);
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click event for velgVisningToolStripMenuItem.
        /// </summary>
        private void velgVisningToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                selectView.Show(dockPanel);
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click event for nIFPersonsøkToolStripMenuItem.
        /// </summary>
        private void nIFPersonsøkToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                nifSearch.Show(dockPanel);
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click for resultatÅpneToolStripMenuItem_Click.
        /// </summary>
        private void resultatÅpneToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                Cursor.Current = Cursors.WaitCursor;

                // A closed form is disposed and cannot be shown again, so a disposed window is
                // replaced with a new one bound to the current dbClient.
                if (webViewResult == null) {
                    webViewResult = new SfpWebPresentation(ref dbClient, sfpTypeResultat);
                } else if (webViewResult.IsDisposed) {
                    webViewResult = new SfpWebPresentation(ref dbClient, sfpTypeResultat);
                }

                // When the window is already visible, the static settings below are not applied
                // again. Changes take effect the next time it opens or through refreshTimer.
                if (webViewResult.Visible) {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // Oppdaterte verdier for arrangement visning av resultat.
                SfpWebPresentation.StevneId = stevneId;
                SfpWebPresentation.ArrId = arrId;
                SfpWebPresentation.ShowArrangement = appConfig.Presentation.IncludeArrangement;
                SfpWebPresentation.PageUpdateInterval = appConfig.Presentation.DataRefreshInterval;
                SfpWebPresentation.PageScrollInterval = appConfig.Presentation.PageScrollInterval;
                SfpWebPresentation.ShowOpen = appConfig.Presentation.IncludeApen;
                SfpWebPresentation.ShowMest = appConfig.Presentation.IncludeMest;
                SfpWebPresentation.ShowLag = appConfig.Presentation.IncludeLag;
                SfpWebPresentation.ShowHeader = appConfig.Presentation.IncludeStevneInfo;
                SfpWebPresentation.ShowFirstNameFirst = appConfig.Presentation.IncludeFNameFirst;
                SfpWebPresentation.ShowProfileImg = appConfig.Presentation.IncludeProfImg;
                SfpWebPresentation.LogoPath = appConfig.General.LogoImgPath;
                SfpWebPresentation.PageRollSpeed = appConfig.Presentation.PageRollSpeed;
                // PageScroll true gives hvDocument; false gives vDocument.
                SfpWebPresentation.PageScrollType = appConfig.Presentation.PageScroll ? ScrollType.hvDocument : ScrollType.vDocument;

                webViewResult.Show();

                Cursor.Current = Cursors.Default;
            } catch (Exception ex) {
                Cursor.Current = Cursors.Default;
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click for resultatLukkToolStripMenuItem1_Click.
        /// </summary>
        private void resultatLukkToolStripMenuItem1_Click(object sender, EventArgs e) {
            try {
                closeExternalResultView();
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click for startlagÅpneToolStripMenuItem1_Click.
        /// </summary>
        private void startlagÅpneToolStripMenuItem1_Click(object sender, EventArgs e) {
            try {
                Cursor.Current = Cursors.WaitCursor;

                if (webViewStartlag == null) {
                    webViewStartlag = new SfpWebPresentation(ref dbClient, sfpTypeStartlag);
                } else if (webViewStartlag.IsDisposed) {
                    webViewStartlag = new SfpWebPresentation(ref dbClient, sfpTypeStartlag);
                }

                if (webViewStartlag.Visible) {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // Oppdaterte verdier for arrangement visning av resultat.
                SfpWebPresentation.StevneId = stevneId;
                SfpWebPresentation.ArrId = arrId;
                SfpWebPresentation.ShowArrangement = appConfig.Presentation.IncludeArrangement;
                SfpWebPresentation.PageUpdateInterval = appConfig.Presentation.DataRefreshInterval;
                SfpWebPresentation.PageScrollInterval = appConfig.Presentation.PageScrollInterval;
                SfpWebPresentation.ShowOpen = appConfig.Presentation.IncludeApen;
                SfpWebPresentation.ShowMest = appConfig.Presentation.IncludeMest;
                SfpWebPresentation.ShowLag = appConfig.Presentation.IncludeLag;
                SfpWebPresentation.ShowHeader = appConfig.Presentation.IncludeStevneInfo;
                SfpWebPresentation.ShowFirstNameFirst = appConfig.Presentation.IncludeFNameFirst;
                SfpWebPresentation.ShowProfileImg = appConfig.Presentation.IncludeProfImg;
                SfpWebPresentation.LogoPath = appConfig.General.LogoImgPath;
                // StartLagAge is the only setting the start list window gets that the result
                // window does not.
                SfpWebPresentation.StartLagAge = appConfig.Presentation.StartLagAge;
                SfpWebPresentation.PageRollSpeed = appConfig.Presentation.PageRollSpeed;
                SfpWebPresentation.PageScrollType = appConfig.Presentation.PageScroll ? ScrollType.hvDocument : ScrollType.vDocument;

                webViewStartlag.Show();

                Cursor.Current = Cursors.Default;
            } catch (Exception ex) {
                Cursor.Current = Cursors.Default;
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click for startlagLukkToolStripMenuItem2_Click.
        /// </summary>
        private void startlagLukkToolStripMenuItem2_Click(object sender, EventArgs e) {
            try {
                closeExternalStartlagView();
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Lukk eksterne vinduer.
        /// </summary>
        private void closeExternalViews() {
            try {
                closeExternalResultView();
                closeExternalStartlagView();
            } catch (Exception e) {
                errorLog(e.ToString());
            }
        }
        /// <summary>
        /// Lukke eksternt vindu for resultatvisning.
        /// </summary>
        private void closeExternalResultView() {
            try {
                if (webViewResult != null && !webViewResult.IsDisposed) {
                    webViewResult.Close();
                }
            } catch (Exception e) {
                errorLog(e.ToString());
            }
        }
        /// <summary>
        /// Lukke eksternt vindu for startlagvisning.
        /// </summary>
        private void closeExternalStartlagView() {
            try {
                if (webViewStartlag != null && !webViewStartlag.IsDisposed) {
                    webViewStartlag.Close();
                }
            } catch (Exception e) {
                errorLog(e.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click event for redigerPåmeldingerToolStripMenuItem.
        /// </summary>
        private void redigerPåmeldingerToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                // arrId 0 means no arrangement is active. An id that points to a deleted
                // arrangement is caught by the lookup below.
                if (arrId == 0) {
                    MessageBox.Show("Ingen aktive stevner.");
                    return;
                }

                if (dbClient.getArrangementById(arrId) == null) {
                    MessageBox.Show("Ingen aktive stevner.");
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                SfpPamManager pamMgr = new SfpPamManager(ref dbClient, arrId, appConfig.PamManager);
                Cursor.Current = Cursors.Default;
                pamMgr.ShowDialog();

                // Used if changes was written.
                appConfig.PamManager = pamMgr.appConfig;
                confHandle.saveConfig(appConfig);
            } catch (Exception ex) {
                Cursor.Current = Cursors.Default;
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click event for pamTsmExport.
        /// </summary>
        private void pamTsmExport_Click(object sender, EventArgs e) {
            try {
                Stevne s = dbClient.getStevneById(stevneId);

                // Dialog
                SaveFileDialog openFile = new SaveFileDialog();
                openFile.Filter = "Excel Workbook (*.xlsx)|*.xlsx|Alle filer (*.*)|*.*";
                if (!String.IsNullOrEmpty(s.pelnetiaId)) {
                    openFile.FileName = "Påmeldinger " + s.pelnetiaId + ".xlsx";
                } else {
                    openFile.FileName = "Påmeldinger.xlsx";
                }
                
                if (openFile.ShowDialog() != DialogResult.OK) {
                    return;
                }

                // Check if file is locked.
                if (IsFileLockedForWrite(new FileInfo(openFile.FileName))) {
                    MessageBox.Show("Filen er åpnet i et annet program. Lukk det andre programmet og prøv på nytt.", "Filen er låst", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                export.createStartLagView(stevneId, openFile.FileName);
                Cursor.Current = Cursors.Default;
            } catch (Exception ex) {
                Cursor.Current = Cursors.Default;
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click event for pamTsmImport.
        /// </summary>
        private void pamTsmImport_Click(object sender, EventArgs e) {
            try {
                Stevne s = dbClient.getStevneById(stevneId);

                // Dialog
                OpenFileDialog openFile = new OpenFileDialog();
                openFile.Filter = "Excel Workbook (*.xlsx)|*.xlsx|Alle filer (*.*)|*.*";
                if (openFile.ShowDialog() != DialogResult.OK) {
                    return;
                }

                // Check if file is locked.
                if (IsFileLockedForRead(new FileInfo(openFile.FileName))) {
                    MessageBox.Show("Filen er åpnet i et annet program. Lukk programmet og prøv på nytt.");
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                // Utfør import
                if (export.readStartLagView(stevneId, s.ArrangementId, openFile.FileName, out string msg)) {
                    Cursor.Current = Cursors.Default;

                    if (!String.IsNullOrWhiteSpace(msg)) {
                        MessageBox.Show(msg);
                    }
                    return;
                } else {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("Det oppsto en feil under import.\r\nIngen påmeldinger ble importert.");
                }
            } catch (Exception ex) {
                Cursor.Current = Cursors.Default;
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for omToolStripMenuItem_DropDownOpening.
        /// </summary>
        private void omToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
            try {
                // Service nivå må være supporter.
                if ((appConfig.Live.ServiceLevel & (int)serviceLevel.Support) == (int)serviceLevel.Support) {
                    lagreSupportfilToolStripMenuItem.Enabled = true;
                } else {
                    lagreSupportfilToolStripMenuItem.Enabled = false;
                }
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click event for visKlienterToolStripMenuItem.
        /// </summary>
        private void visKlienterToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                var clients = dbClient.getConnectedClients();

                SfpConnectedClients informasjon = new SfpConnectedClients(clients);
                informasjon.ShowDialog();
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click event for dokumentasjonToolStripMenuItem.
        /// </summary>
        private void dokumentasjonToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                // The documentation URL is passed to the shell, which opens it in the default
                // handler.
                System.Diagnostics.Process.Start(new ProcessStartInfo(UrlInrxDocumentation));
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click event for omToolStripMenuItem1.
        /// </summary>
        private void omToolStripMenuItem1_Click(object sender, EventArgs e) {
            try {
                SfpAbout informasjon = new SfpAbout();
                informasjon.ShowDialog();
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Click event for lagreSupportfilToolStripMenuItem. 
        /// </summary>
        private void lagreSupportfilToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                // Sende en melding til bruker og gi mulighet for å avbryte.
                if (MessageBox.Show(supportFileInfo, "Sende supportfil", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes) {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                // Support filen blir laget i minne som ZIP
                MemoryStream ms = new MemoryStream();
                using (Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile()) {
                    // Encrypt the zip file
                    zipFile.Encryption = WinZipAes256;
                    zipFile.Password = supportZipPassword;

                    if (File.Exists(LogFileErrorPath)) {
                        // An empty directory name puts each file at the zip root. Files missing on
                        // this machine are skipped, so the archive may hold only info.txt.
                        zipFile.AddFile(LogFileErrorPath, String.Empty);
                    }
                    if (File.Exists(LogFileSrvErrorPath)) {
                        zipFile.AddFile(LogFileSrvErrorPath, String.Empty);
                    }
                    if (File.Exists(LogFileDebugPath)) {
                        zipFile.AddFile(LogFileDebugPath, String.Empty);
                    }
                    if (File.Exists(LogFileUpgradePath)) {
                        zipFile.AddFile(LogFileUpgradePath, String.Empty);
                    }
                    if (File.Exists(FileDatabasePath)) {
                        zipFile.AddFile(FileDatabasePath, String.Empty);
                    }
                    if (File.Exists(ConfigFileAppPath)) {
                        zipFile.AddFile(ConfigFileAppPath, String.Empty);
                    }
                    if (File.Exists(FileAppConfigPath)) {
                        zipFile.AddFile(FileAppConfigPath, String.Empty);
                    }
                    if (File.Exists(ConfigFileDockPanelPath)) {
                        zipFile.AddFile(ConfigFileDockPanelPath, String.Empty);
                    }
                    if (File.Exists(ConfigFileDbPatchPath)) {
                        zipFile.AddFile(ConfigFileDbPatchPath, String.Empty);
                    }
                    if (File.Exists(MlLogFileErrorPath)) {
                        zipFile.AddFile(MlLogFileErrorPath, String.Empty);
                    }
                    if (File.Exists(MlLogFilePath)) {
                        zipFile.AddFile(MlLogFilePath, String.Empty);
                    }
                    if (File.Exists(ConfigFileMlPath)) {
                        zipFile.AddFile(ConfigFileMlPath, String.Empty);
                    }
                    if (File.Exists(FileMlConfigPath)) {
                        zipFile.AddFile(FileMlConfigPath, String.Empty);
                    }
                    if (Directory.Exists(MlFileExchDirPath)) {
                        // The whole ML exchange folder is stored under "ML" inside the zip.
                        zipFile.AddDirectory(MlFileExchDirPath, "ML");
                    }
                    if (File.Exists(SiusLogFileErrorPath)) {
                        zipFile.AddFile(SiusLogFileErrorPath, String.Empty);
                    }
                    if (File.Exists(SiusLogFilePath)) {
                        zipFile.AddFile(SiusLogFilePath, String.Empty);
                    }
                    if (File.Exists(ConfigFileSiusPath)) {
                        zipFile.AddFile(ConfigFileSiusPath, String.Empty);
                    }
                    if (File.Exists(FileSiusConfigPath)) {
                        zipFile.AddFile(FileSiusConfigPath, String.Empty);
                    }
                    // Create info.txt and add to support zip.
                    StringBuilder sb = new StringBuilder();
                    // info.txt lists this assembly and every referenced assembly with full names
                    // (name, version, culture, key token), followed by the install path and the OS
                    // name.
                    sb.AppendLine("Version:");
                    sb.AppendLine(Assembly.GetExecutingAssembly().FullName);
                    foreach (AssemblyName assembly in Assembly.GetExecutingAssembly().GetReferencedAssemblies()) {
                        sb.AppendLine(assembly.FullName);
                    }
                    sb.AppendLine();

                    sb.AppendLine("Install path:");
                    sb.AppendLine(AppPath);
                    sb.AppendLine();

                    sb.AppendLine("OS Info:");
                    sb.AppendLine(getRegistryOsFriendlyName());
                    zipFile.AddEntry("info.txt", sb.ToString());

                    // Save must run inside the using block, before the zip is disposed. The
                    // MemoryStream then holds the complete archive for ToArray below.
                    zipFile.Save(ms);
                }

                // Create a Support object.
                GardaBex.Support.Client support = new GardaBex.Support.Client();

                // Post it.
                bool result = support.sendSupportFile(appConfig.Live.PelnetiaId, Decrypt(appConfig.Live.Password, WcfCipherKey), SupportFile_inrX, ms.ToArray(), out string msg);

                Cursor.Current = Cursors.Default;

                if (result) {
                    MessageBox.Show("Filen er sendt.");
                } else {
                    MessageBox.Show("Det oppsto et problem under sending. Prøv på nytt senere.\r\n(" + msg + ")");
                }
            } catch (Exception ex) {
                Cursor.Current = Cursors.Default;
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for OppdateringerToolStripMenuItem_Click.
        /// </summary>
        private void OppdateringerToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                // Vis melding også når ingen oppdatering finnes.
                updateCheckDuringStartup = false;
                ShowSkipButton = false;
                ShowRemindLaterButton = true;
                Start(UrlAutoUpdate);
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for Load for SfpMain.
        /// </summary>
        private void SfpMain_Load(object sender, EventArgs e) {
            try {
                // Set TopMost For debug
                TopMost = false;

                // Laste inn sist lagrede oppsett.
                String dockPanelConfigFile = Combine(GetDirectoryName(Application.ExecutablePath), ConfigFileDockPanel);
                // Without a saved layout file, no docked views open at start; each opens from the
                // Vis menu.
                if(File.Exists(dockPanelConfigFile)) {
                    dockPanel.LoadFromXml(dockPanelConfigFile, deserializeDockContent);
                }
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Event handler for FormClosing for SfpMain.
        /// </summary>
        private void SfpMain_FormClosing(object sender, FormClosingEventArgs e) {
            try {
                // No pings while the client closes.
                pingTimer.Change(-1, -1);

                // Lukk eksterne viduer.
                closeExternalViews();

                // Lagre oppsett av docking.
                dockPanel.SaveAsXml(Combine(GetDirectoryName(Application.ExecutablePath), ConfigFileDockPanel));

                // Sende unregistrer request til server.
                try {
                    // UnRegister and Close are only tried on a channel that is not faulted. If
                    // either fails with a protocol, fault or communication error, the channel is
                    // aborted so closing is not blocked by the dead connection.
                    if (dbClient != null && dbClient.State != CommunicationState.Faulted) {
                        dbClient.UnRegister();
                        // Mono's client ignores the binding's close timeout unless it is given.
                        dbClient.InnerChannel.Close(TimeSpan.FromSeconds(WcfCloseTimeout));
                    }
                } catch (ProtocolException) {
                    dbClient.Abort();
                } catch (FaultException) {
                    dbClient.Abort();
                } catch (CommunicationException) {
                    dbClient.Abort();
                } catch (TimeoutException) {
                    // Mono's net.tcp never completes the close handshake.
                    dbClient.Abort();
                }

                // Stop database server.
                if (dbServer != null) {
                    dbServer.stop();
                }
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// This method attempts to restore the layout of a DockContent from a string.
        /// </summary>
        private IDockContent GetContentFromPersistString(string persistString) {
            try {
                // DockPanel stores each content as its type's full name. Each known name maps back
                // to the one instance created in the constructor, so a view is never created
                // twice.
                if (persistString == typeof(SfpKlubbSkytt).ToString()) {
                    return klubbSkytt;
                } else if (persistString == typeof(SfpConfig).ToString()) {
                    return config;
                } else if (persistString == typeof(SfpPamelding).ToString()) {
                    return pamelding;
                } else if (persistString == typeof(SfpResReg).ToString()) {
                    return resReg;
                } else if (persistString == typeof(SfpHtmlView).ToString()) {
                    return htmlView;
                } else if (persistString == typeof(SfpSelectView).ToString()) {
                    return selectView;
                } else if (persistString == typeof(SfpNifSearch).ToString()) {
                    return nifSearch;
                } else if (persistString == typeof(SfpPreferanser).ToString()) {
                    return prefs;
                } else {
                    // Any unknown string, for example from a renamed type, gets the placeholder
                    // baseForm so loading the layout does not fail.
                    return baseForm;
                }
            } catch (Exception ex) {
                errorLog(ex.ToString());
                return baseForm;
            }
        }
        /// <summary>
        /// Check if new version av inrX is available.
        /// </summary>
        private void checkForUpdate(bool checkForUpdate) {
            try {
                if (checkForUpdate) {
                    // ShowSkipButton and ShowRemindLaterButton are static AutoUpdater settings.
                    // They must be set before Start to take effect for that check.
                    ShowSkipButton = false;
                    ShowRemindLaterButton = true;
                    Start(UrlAutoUpdate);
                }
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Include information in check regarding new available updates.
        /// </summary>
        private void AutoUpdater_CheckForUpdateEvent(UpdateInfoEventArgs args) {
            try {
                if (args != null) {
                    // There is an update available.
                    if (args.IsUpdateAvailable) {
                        // With CheckForUpdateEvent subscribed, AutoUpdater.NET does not show its
                        // own dialogs. The update form has to be opened here.
                        ShowUpdateForm(args);

                        // No update, just uptodate message.
                    } else if (!updateCheckDuringStartup) {
                        MessageBox.Show("Det er ingen oppdateringer tilgjengelig nå. Vennligst prøv på nytt senere.", "Ingen oppdateringer tilgjengelig", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // error during connect to download site
                } else if (!updateCheckDuringStartup) {
                    MessageBox.Show("Kan ikke kontakte oppgradering serveren. Kontroller at det er tilgang til Internett og prøv på nytt senere.", "Sjekk oppdatering feilet", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } catch (Exception ex) {
                errorLog(ex.ToString());
            }
        }
        /// <summary>
        /// Write to error log file.
        /// </summary>
        /// <param name="msg">Message.</param>
        private void errorLog(string msg) {
            // The single-argument overload always shows a MessageBox as well as logging.
            errorLog(msg, true);
        }
        /// <summary>
        /// Write to error log file.
        /// </summary>
        /// <param name="msg">Message.</param>
        /// <param name="messageBox">If true show MessageBox.</param>
        private void errorLog(string msg, bool messageBox) {
            try {
                Console.WriteLine(msg);

                // The log file is written before any box is shown, so the message is kept even if
                // showing the box fails.
                saveLogToFile(LogFileErrorPath, "ERROR: " + msg);

                if (messageBox) {
                    MessageBox.Show(msg);
                }
            } catch (Exception ex) {
                // If the first attempt throws, the message is written once more and the exception
                // from the attempt is shown instead.
                saveLogToFile(LogFileErrorPath, "ERROR: " + msg);
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
