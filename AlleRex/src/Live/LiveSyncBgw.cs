/*
 * Runs a periodic live sync for one stevneId. A System.Threading.Timer, armed by start and
 * disarmed by stop or dispose, fires on a thread-pool thread. Each tick starts a BackgroundWorker
 * unless one is already running. The worker uploads and then downloads data through LiveServices
 * while liveActive is true. Errors and state changes go out through static events. A sync failure
 * disarms the timer and clears started; only a later start re-arms it.
 */
using System;
using System.ComponentModel;
using System.Threading;
using WelveVio;
using SfpDbWcfProxy;

namespace AlleRex.Live
{
    public class LiveSyncBgw
    {
        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;
        /// <summary>
        /// Not cancellable and reports no progress, so a run always goes to completion once
        /// started.
        /// </summary>
        private BackgroundWorker liveSyncWorker;
        /// <summary>
        /// Created disarmed (both times Infinite), so nothing runs until start; the state argument
        /// true is never read by the callback.
        /// </summary>
        private Timer syncTimer;

        public bool started { get; private set; }
        public bool liveActive { get; set; }
        public int stevneId { get; private set; }
        /// <summary>
        /// Static, so subscribers receive errors from every instance, not just one.
        /// </summary>
        public static event message sendError;
        public static event notify syncStop;
        public static event notify syncStart;
        /// <summary>
        /// Prefixed to error messages, together with the method name, to show where an exception
        /// came from.
        /// </summary>
        public string appPath = "AlleRex.Live.LiveSyncBgw";

        /// <summary>
        /// Constructor
        /// </summary>
        public LiveSyncBgw(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, int stevneId, bool liveActive)
        {
            this.stevneId = stevneId;
            this.dbClient = dbClient;
            this.liveActive = liveActive;
            started = false;
            syncTimer = new Timer(syncTimerCallback, true, Timeout.Infinite, Timeout.Infinite);
            liveSyncWorker = new BackgroundWorker();
            liveSyncWorker.WorkerSupportsCancellation = false;
            liveSyncWorker.WorkerReportsProgress = false;
            liveSyncWorker.DoWork += LiveSyncWorker_DoWork;
        }

        /// <summary>
        /// Start sync timer
        /// </summary>
        public void start()
        {
            string functionName = "start";

            try
            {
                // Start timer after 5 secs. Then every n min.
                syncTimer.Change(5000, Globals.liveSyncInterval * 60 * 1000);
                // Set only after Change succeeds; if Change throws, started keeps its old value
                // and syncStart is not raised.
                started = true;
                syncStart?.Invoke();
            }
            catch (Exception ex)
            {
                sendError?.Invoke(appPath + ":" + functionName + ": " + ex.ToString());
            }
        }

        /// <summary>
        /// Stop sync timer
        /// </summary>
        public void stop()
        {
            string functionName = "stop";

            try
            {
                // Stop timer
                syncTimer.Change(Timeout.Infinite, Timeout.Infinite);
                started = false;
                syncStop?.Invoke();
            }
            catch (Exception ex)
            {
                sendError?.Invoke(appPath + ":" + functionName + ": " + ex.ToString());
            }
        }

        /// <summary>
        /// Timer callback method
        /// </summary>
        private void syncTimerCallback(object state)
        {
            string functionName = "syncTimerCallback";

            try
            {
                // Ticks that arrive while a run is still going are dropped, not queued, because
                // RunWorkerAsync throws on a busy worker. For example, a sync that takes longer
                // than the interval skips the next tick.
                if(!liveSyncWorker.IsBusy)
                {
                    liveSyncWorker.RunWorkerAsync();
                }                    
            }
            catch (Exception ex)
            {
                sendError?.Invoke(appPath + ":" + functionName + ": " + ex.ToString());
            }
        }

        /// <summary>
        /// Background worker - sync data
        /// </summary>
        private void LiveSyncWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string functionName = "LiveSyncWorker_DoWork";

            try
            {
                string retMsg = string.Empty;
                // Config is read on every run, so edits to the live settings take effect at the
                // next tick without a restart.
                TelleBex.Config conf = new TelleBex.TelleBexHandle().getConfig();
                Live.LiveServices liveServices = new Live.LiveServices(ref dbClient);
                string pelnetiaId = conf.Live.PelnetiaId;
                string password = Util.StringCipher.Decrypt(conf.Live.Password, WelveVio.Globals.WcfCipherKey);
                // Send data to the statistikksystem
                if (liveActive)
                {
                    // Upload data to the statistikksystem
                    if (!liveServices.UploadData(pelnetiaId, password, conf.Live.Name, stevneId, out retMsg))
                    {
                        sendError?.Invoke("Synkronisering:\r\n" + retMsg + "\r\n\r\nSynkroniseringen må startes på nytt.");
                        // Disarms the timer from the worker thread; syncStop is not raised here,
                        // unlike in stop. The return skips the download.
                        syncTimer.Change(Timeout.Infinite, Timeout.Infinite);
                        started = false;
                        return;
                    }
                    // Download data from the statistikksystem
                    if (!liveServices.DownloadData(pelnetiaId, password, stevneId, out retMsg))
                    {
                        sendError?.Invoke("Synkronisering:\r\n" + retMsg + "\r\n\r\nSynkroniseringen må startes på nytt.");
                        syncTimer.Change(Timeout.Infinite, Timeout.Infinite);
                        started = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the failure branches above, an exception raises syncStop but leaves the
                // timer and started unchanged.
                syncStop?.Invoke();
                sendError?.Invoke(appPath + ":" + functionName + ": " + ex.ToString());
            }
        }

        /// <summary>
        /// Prepair for disposal
        /// </summary>
        public void dispose()
        {
            string functionName = "dispose";

            try
            {
                // The timer is disarmed before it is disposed, so no new callback starts a run on
                // the disposed worker.
                syncTimer.Change(Timeout.Infinite, Timeout.Infinite);
                started = false;
                syncStop?.Invoke();
                liveSyncWorker.Dispose();
                syncTimer.Dispose();
            }
            catch (Exception ex)
            {
                sendError?.Invoke(appPath + ":" + functionName + ": " + ex.ToString());
            }
        }
    }
}
