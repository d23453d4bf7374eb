/*
 * Shows generated HTML pages in a docked WebBrowser and rebuilds them on a timer. A
 * System.Threading.Timer started in the Load handler fires on a pool thread. Its callback re-posts
 * itself to the UI thread and starts a BackgroundWorker unless one is already running. The worker
 * picks updateResult or updateStartlag from the view type, has CreateHtml render a page from the
 * static settings, and writes it to a temp file. Only the first build after Load navigates the
 * browser to that file. Static settings are shared by every instance, and each constructor resets
 * several of them to defaults.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Security.Permissions;
using WelveVio;
using SyneTro;
using NorveRo;

namespace SfpView.GUI {
    /// <summary>
    /// Has the same signature as webBrowser_Navigating, so that handler can re-post itself through
    /// BeginInvoke when it is raised off the UI thread; DocLoaded does the same for
    /// webBrowser_DocumentCompleted.
    /// </summary>
    public delegate void DocNavigate(object sender, WebBrowserNavigatingEventArgs e);
    public delegate void DocLoaded(object sender, WebBrowserDocumentCompletedEventArgs e);

    public class SfpWebPresentation : System.Windows.Forms.Form {

        /// <summary>
        /// Starts stopped, with Infinite due time and period; Load and refreshTimer arm it with due
        /// time 0 and period updateInterval.
        /// </summary>
        System.Threading.Timer pageTimer;
        BackgroundWorker loadBgw;
        /// <summary>
        /// Milliseconds. It is static, so it is shared by all instances, and it is exposed in
        /// seconds through PageUpdateInterval.
        /// </summary>
        static int updateInterval;
        /// <summary>
        /// Stays true until a build gets past saveFile and queues the navigation. saveFile swallows
        /// its own errors, so a failed write still clears it, while a throw from the HTML builder
        /// leaves it true and the next tick navigates again.
        /// </summary>
        bool init;
        CreateHtml html;
        Util.Filer filer;
        /// <summary>
        /// Holds the already transformed speed; see the PageRollSpeed setter.
        /// </summary>
        static int pageRollSpeed;
        externalViewType viewType;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser webBrowser;

        #region constructor
        public SfpWebPresentation(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, WelveVio.externalViewType viewType) {
            InitializeComponent();
            this.viewType = viewType;
            if (viewType == externalViewType.result)
                this.Text = "inrX :: Resultat";
            else if (viewType == externalViewType.SC1)
                this.Text = "inrX :: Startlag";
            // The constructor writes these statics directly, so opening another instance resets
            // StevneId, the update interval and the roll speed for every instance.
            StevneId = -1;
            updateInterval = 120000;
            init = true;
            // Written to the field, not through PageRollSpeed, so the default 10 is stored
            // untransformed; assigning PageRollSpeed = 10 would store 31.
            pageRollSpeed = 10;
            html = new CreateHtml(ref dbClient);
            filer = new Util.Filer(string.Empty);
            pageTimer = new System.Threading.Timer(new TimerCallback(pageTimerCallback), 
                                                                                                     null, 
                                                                                                     Timeout.Infinite,
                                                                                                     Timeout.Infinite);
            loadBgw = new BackgroundWorker();
            loadBgw.WorkerSupportsCancellation = true;
            loadBgw.WorkerReportsProgress = false;
            loadBgw.DoWork += new DoWorkEventHandler(LoadBgw_DoWork);
        }
        #endregion
        #region properties
        public static int StevneId { get; set; }
        public static int ArrId { get; set; }
        public static bool ShowArrangement { get; set; }
        public static bool ShowOpen { get; set; }
        public static bool ShowMest { get; set; }
        public static bool ShowLag { get; set; }
        public static bool ShowHeader { get; set; }
        public static bool ShowFirstNameFirst { get; set; }
        public static bool ShowProfileImg { get; set; }
        public static string LogoPath { get; set; }
        public static int StartLagAge { get; set; }
        public static event message sendInfo;
        public static event message sendError;
        public static int PageScrollInterval { get; set; }
        /// <summary>
        /// Seconds in and out: setting 120 stores 120000 ms. Values above 2147483 overflow int when
        /// multiplied by 1000.
        /// </summary>
        public static int PageUpdateInterval {
            get {
                return (updateInterval / 1000);
            }
            set {
                updateInterval = value * 1000;
            }}

        public static int PageRollSpeed {
            get {
                return pageRollSpeed;
            }
            set {
                // Stores 61 - 3 * value: 10 gives 31, 20 gives 1, and values above 20 go negative.
                // The getter returns the stored value, not the one assigned.
                pageRollSpeed = (61 - value * 3);
            }}

        public static ScrollType PageScrollType { get; set; }
        #endregion
        
        #region private
        /// <summary>
        /// Fires a build at once and then every updateInterval. Call it after changing
        /// PageUpdateInterval, because the running timer keeps its old period until Change is
        /// called again.
        /// </summary>
        public void refreshTimer() {
            try {
                pageTimer.Change(0, updateInterval);
            }
            catch(Exception e){
                sendError(this.GetType().Namespace+"."+this.GetType().Name+
                                    ":refreshTimer: "+e.ToString());
        }}


        private void pageTimerCallback(object state) {
            try {
                // Timer callbacks arrive on a pool thread, so the same call is re-posted to the UI
                // thread, and IsBusy and RunWorkerAsync are only touched there.
                if (this.InvokeRequired) {
                    objDeleg del = new objDeleg(pageTimerCallback);
                    this.BeginInvoke(del, new object[] { state });
                }
                else if (!loadBgw.IsBusy) {
                    loadBgw.RunWorkerAsync();
            }}catch(Exception e){
                sendError(this.GetType().Namespace+"."+this.GetType().Name+
                                    ":pageTimerCallback: "+e.ToString());
        }}

        /// <summary>
        /// Runs on a worker thread. View types other than result and SC1 build nothing.
        /// </summary>
        void LoadBgw_DoWork(object sender, DoWorkEventArgs e) {
            try {
                if (viewType == externalViewType.result)
                    updateResult();
                else if (viewType == externalViewType.SC1)
                    updateStartlag();
            }catch(Exception e1){
                sendError(this.GetType().Namespace+"."+this.GetType().Name+
                                    ":LoadBgw_DoWork: "+e1.ToString());
        }}

        private void updateResult() {
            try {
                if (init)
                    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // ShowMest and ShowLag each fill three consecutive arguments of getResults.
                saveFile(html.getResults(StevneId, ShowArrangement, ArrId, ShowOpen, ShowMest, ShowMest, ShowMest,
                        ShowLag, ShowLag, ShowLag, ShowHeader, 
                        ShowFirstNameFirst, ShowProfileImg,
                        new HtmlScrollConfig(20, PageScrollInterval, PageScrollType, PageRollSpeed), LogoPath)
                         , Globals.FileTmpHtmlResultPath);
                // Navigation is queued to the UI thread, which owns the browser. Later builds only
                // overwrite the same file.
                if (init)
                    this.BeginInvoke(new MethodInvoker(delegate { webBrowser.Navigate("file://" + Globals.FileTmpHtmlResultUrl); }));
                init = false;
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            } catch (Exception e) {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                sendError(this.GetType().Namespace+"."+this.GetType().Name+
                                    ":updateResult: "+e.ToString());
        }}

        private void updateStartlag() {
            try {
                if (init)
                    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Same flow as updateResult, with getStartlag and its own temp path; StartLagAge
                // is passed last.
                saveFile(html.getStartlag(StevneId, ShowHeader, ShowFirstNameFirst, ShowProfileImg,
                      new HtmlScrollConfig(20, PageScrollInterval, PageScrollType, PageRollSpeed), LogoPath, StartLagAge)
                         , Globals.FileTmpHtmlStartlagPath);
                if (init)
                    this.BeginInvoke(new MethodInvoker(delegate { webBrowser.Navigate("file://" + Globals.FileTmpHtmlStartlagUrl); }));
                init = false;
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            } catch (Exception e) {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                sendError(this.GetType().Namespace + "." + this.GetType().Name +
                                    ":updateStartlag: "+e.ToString());
            }
        }

        /// <summary>
        /// Disables the form while a page loads, and webBrowser_DocumentCompleted re-enables it, so
        /// user input is blocked between the two events.
        /// </summary>
        private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e) {
            try {
                if (this.InvokeRequired) {
                    DocNavigate d = new DocNavigate(webBrowser_Navigating);
                    this.BeginInvoke(d, new object[] { sender, e });
                }
                else {
                    this.Enabled = false;
            }} catch (Exception e1) {
                sendError(this.GetType().Namespace + "." + this.GetType().Name +
                                    ":webBrowser_Navigating: "+e1.ToString());
        }}

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {
            try {
                if (this.InvokeRequired) {
                    DocLoaded d = new DocLoaded(webBrowser_DocumentCompleted);
                    this.BeginInvoke(d, new object[] { sender, e });
                }
                else {
                    this.Enabled = true;
            }} catch (Exception e1) {
                sendError(this.GetType().Namespace + "." + this.GetType().Name +
                                    ":webBrowser_DocumentCompleted: " + e1.ToString());
        }}

        private void saveFile(string str, string filename) {
            try {
                // Creates the temp directory on demand, so a build still succeeds if the directory
                // was removed.
                if (!System.IO.Directory.Exists(Globals.DirTmpPath))
                    System.IO.Directory.CreateDirectory(Globals.DirTmpPath);
                filer.writeTextUTF8(str, filename);
            } catch (Exception e) {
                sendError(this.GetType().Namespace+"."+this.GetType().Name+
                                    ":saveFile: "+e.ToString());
        }}

        private void SfpWebPresentation_Load(object sender, EventArgs e) {
            try {
                // Starts building immediately; init set to true makes that first build navigate
                // the browser.
                init = true;
                pageTimer.Change(0, updateInterval);
            }catch(Exception e1){
                sendError(this.GetType().Namespace+"."+this.GetType().Name+
                                    ":SfpWebPresentation_Load: "+e1.ToString());
        }}

        private void SfpWebPresentation_FormClosing(object sender, FormClosingEventArgs e) {
            try {
                // Stop the timer, so no further builds start while the form closes. It is not
                // disposed: Application.Exit raises FormClosing again on a window already closed.
                pageTimer.Change(Timeout.Infinite, Timeout.Infinite);
                if (loadBgw.IsBusy)
                    loadBgw.CancelAsync();
                base.Dispose();
            }catch(Exception e1){
                sendError(this.GetType().Namespace+"."+this.GetType().Name+
                                    ":SfpWebPresentation_FormClosing: "+e1.ToString());
        }}

        private void webBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            try {
                // Escape gives a normal bordered window that is not topmost; Ctrl+Enter makes the
                // form borderless, topmost and maximised.
                if (e.KeyCode == Keys.Escape) {
                    this.TopMost = false;
                    this.FormBorderStyle = FormBorderStyle.Sizable;
                    this.WindowState = FormWindowState.Normal;
                }
                else if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Enter) {
                    this.TopMost = true;
                    this.FormBorderStyle = FormBorderStyle.None;
                    this.WindowState = FormWindowState.Maximized;
            }}catch(Exception e1){
                sendError(this.GetType().Namespace+"."+this.GetType().Name+
                                    ":webBrowser_PreviewKeyDown: "+e1.ToString());
        }}

        private void sendInfoMsg(string s) {
            try {
                // Raises sendInfo only when it has subscribers.
                if (sendInfo != null)
                    sendInfo(s);
            }catch(Exception e0){
                sendError(this.GetType().Namespace+"."+this.GetType().Name+
                                    ":sendInfoMsg: "+e0.ToString());
        }}

        private void sendErrorMsg(string s) {
            try {
                if (sendError != null)
                    sendError(s);
            }catch(Exception e){
                sendError(this.GetType().Namespace+"."+this.GetType().Name+
                                    ":sendErrorMsg: "+e.ToString());
        }}
        #endregion

        #region component designer
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The WebBrowser fills the form, with drop, context menu and browser shortcuts disabled.
        /// The title set here is replaced in the constructor for the result and SC1 view types.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SfpWebPresentation));
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(1010, 669);
            this.webBrowser.TabIndex = 2;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            this.webBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser_Navigating);
            this.webBrowser.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowser_PreviewKeyDown);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1010, 669);
            this.Controls.Add(this.webBrowser);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SfpWebPresentation";
            this.Text = "inrX :: Resultat";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SfpWebPresentation_FormClosing);
            this.Load += new System.EventHandler(this.SfpWebPresentation_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

namespace SfpView {
    /// <summary>
    /// hvDocument and SbNone are aliases of Page, and vDocument and HorRoll are aliases of Roll, so
    /// only three distinct values exist. ToString on an aliased value may return any one of its
    /// names.
    /// </summary>
    public enum ScrollType { None, Page, Roll, hvDocument = Page, SbNone = Page, vDocument = Roll, HorRoll = Roll }
}
