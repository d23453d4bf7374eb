/*
 * Hosts the SyraDor service over net.tcp on one port, makes timed backups of the SQLite database
 * and the app config, and sends a periodic UDP announcement of the server. The constructor builds
 * the host, the stopped timers and the error hooks. start() arms the backup timer and opens the
 * host, and stop() ends the broadcast and closes the host. The broadcast settings sit in a static
 * field that the broadcast timer reads on each tick. Most methods catch their own exceptions and
 * report them through sendErrorMsg instead of throwing.
 */
using WelveVio;
using SyraDor;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using static Util.FileLog;
using static Util.Util;

namespace TalriTro
{
    public class WcfHostLib : IDisposable
    {
        private Uri baseAddress;
        private ServiceHost selfHost;
        private int port;
        private Timer bkpTimer, bcastTimer;
        private int maxBkpFiles, bkpInterval;
        /// <summary>
        /// Static and volatile, so it is shared by all instances and replaced by each constructor,
        /// and timer threads see the latest reference.
        /// </summary>
        private volatile static BroadcastInfo bcastInfo;
        /// <summary>
        /// Fixed payload prefix built once per instance; the sending address is appended on each
        /// send.
        /// </summary>
        private string bcastData;
        /// <summary>
        /// Static, so handlers added here receive messages from every instance.
        /// </summary>
        public static event message sendInfo;
        public static event message sendError;

        public WcfHostLib(int port, int maxBkpFiles, int bkpInterval)
        {
            // If getVersion returns 1.2.3 and the port is 8023, this ends in "1.2.3-8023-";
            // bcastTimerCallback appends the local address.
            bcastData = Globals.BcastCont + Cmn.getVersion(Assembly.GetExecutingAssembly()) + '-' + port + '-';
            bcastInfo = new BroadcastInfo();
            this.port = port;
            this.maxBkpFiles = maxBkpFiles;
            this.bkpInterval = bkpInterval;
            initEvents();
            initService();
            // The backup timer exists only when backups are on, and it is created stopped; start()
            // arms it.
            if (bkpInterval > 0)
                bkpTimer = new System.Threading.Timer(bkpTimerCallback, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            // The state is a delegate rather than the object, so each tick reads the current
            // static bcastInfo, including one set by a newer instance.
            bcastTimer = new System.Threading.Timer(bcastTimerCallback, new Func<BroadcastInfo>(() => { return bcastInfo; }), Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Defaults: port 8023, up to 100 backups kept per folder, backups off.
        /// </summary>
        public WcfHostLib() : this(8023, 100, 0) { }

        private void initEvents()
        {
            try
            {
                // Routes errors raised by the service and its database config into this class's
                // error reporting.
                SyraDor.SyraDor.sendError += SyraDor_sendError;
                SyraDor.DefDbConfig.sendError += DefDbConfig_sendError;
            }
            catch (Exception e)
            {
                sendErrorMsg("TalriTro.WcfHostLib:initEvents: " + e.ToString());
            }
        }

        private void DefDbConfig_sendError(string msg)
        {
            sendErrorMsg(msg);
        }

        private void SyraDor_sendError(string msg)
        {
            sendErrorMsg(msg);
        }

        protected virtual void Dispose(bool disposing)
        {
            try
            {
                // The host is closed on both paths; the backup timer is disposed only when
                // disposing is true.
                selfHost.Close();
                if (disposing)
                    bkpTimer?.Dispose();
            }
            catch (Exception e)
            {
                sendErrorMsg("TalriTro.WcfHostLib:Dispose: " + e.ToString());
            }
        }

        public void Dispose()
        {
            try
            {
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }
            catch (Exception e)
            {
                sendErrorMsg("TalriTro.WcfHostLib:Dispose: " + e.ToString());

            }
        }

        public void updateBkpParams(int maxBkpFiles, int bkpInterval)
        {
            try
            {
                // The new limit takes effect at the next pruning pass.
                this.maxBkpFiles = maxBkpFiles;
                if (bkpInterval > 0)
                {
                    if (bkpTimer == null)
                        bkpTimer = new System.Threading.Timer(bkpTimerCallback, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                    // Converts minutes to milliseconds, e.g. 15 gives 900000; the first backup
                    // comes one full interval after this call.
                    bkpTimer.Change(bkpInterval * 60 * 1000, bkpInterval * 60 * 1000);
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("TalriTro.WcfHostLib:updateBkpParams: " + e.ToString());
            }
        }

        private void bkpTimerCallback(Object state)
        {
            try
            {
                if (!Directory.Exists(Globals.DirBkp))
                    Directory.CreateDirectory(Globals.DirBkp);
                // Both copies use one timestamp, so the database and config backups of a run share
                // a name prefix.
                string dateString = DateTime.Now.ToString("yy.MM.dd_HH.mm.ss");
                bkpDb(dateString);
                bkpConfig(dateString);
            }
            catch (Exception e)
            {
                sendErrorMsg("TalriTro.WcfHostLib:bkpTimerCallback: " + e.ToString());
            }
        }

        private void bkpDb(string dateString)
        {
            try
            {
                if (!Directory.Exists(Path.Combine(Globals.DirBkp, Globals.DirBkpDb)))
                    Directory.CreateDirectory(Path.Combine(Globals.DirBkp, Globals.DirBkpDb));
                string bkpName = Path.Combine(Globals.DirBkp, Globals.DirBkpDb, dateString + '-' + Globals.FileDatabase);
                // A second backup within the same second gets a "-1-" name instead of reusing the
                // first name.
                if (File.Exists(bkpName))
                    bkpName = Path.Combine(Globals.DirBkp, Globals.DirBkpDb, dateString + "-1-" + Globals.FileDatabase);
                // The source is opened read-only, so the backup does not write to the live
                // database.
                using (System.Data.SQLite.SQLiteConnection source = new System.Data.SQLite.SQLiteConnection("Data Source=" + Globals.FileDatabasePath + "; Version=3; Read Only=True;"))
                using (System.Data.SQLite.SQLiteConnection destination = new System.Data.SQLite.SQLiteConnection("Data Source=" + bkpName + "; Version=3;"))
                {
                    source.Open();
                    destination.Open();
                    // Copies all pages in one step (-1) with no progress callback, retrying after
                    // 100 ms if the source is busy.
                    source.BackupDatabase(destination, "main", "main", -1, null, 100);
                    source.Close();
                    destination.Close();
                }

                var d = new DirectoryInfo(Path.Combine(Globals.DirBkp, Globals.DirBkpDb));
                // Timestamp names sort newest first, so Skip keeps the newest maxBkpFiles; e.g.
                // with 100 kept and 103 files, the 3 oldest are deleted.
                foreach (var f in d.GetFiles().OrderByDescending(p => p.Name).Skip(maxBkpFiles))
                    File.Delete(f.FullName);
            }
            catch (Exception e)
            {
                sendErrorMsg("TalriTro.WcfHostLib:bkpDb: " + e.ToString());
            }
        }

        private void bkpConfig(string dateString)
        {
            try
            {
                if (!Directory.Exists(Path.Combine(Globals.DirBkp, Globals.DirBkpConf)))
                    Directory.CreateDirectory(Path.Combine(Globals.DirBkp, Globals.DirBkpConf));
                string bkpName = Path.Combine(Globals.DirBkp, Globals.DirBkpConf, dateString + '-' + Globals.FileAppConfig);
                if (File.Exists(bkpName))
                    bkpName = Path.Combine(Globals.DirBkp, Globals.DirBkpConf, dateString + "-1-" + Globals.FileAppConfig);
                // A missing config file is skipped, but old config backups are still pruned.
                if (File.Exists(Globals.FileAppConfig))
                    File.Copy(Globals.FileAppConfig, bkpName);

                var d = new DirectoryInfo(Path.Combine(Globals.DirBkp, Globals.DirBkpConf));
                foreach (var f in d.GetFiles().OrderByDescending(p => p.Name).Skip(maxBkpFiles))
                    File.Delete(f.FullName);
            }
            catch (Exception e)
            {
                sendErrorMsg("TalriTro.WcfHostLib:bkpConfig: " + e.ToString());
            }
        }

        private void initService()
        {
            try
            {
                baseAddress = new Uri("net.tcp://localhost:" + port + '/' + Globals.WcfServerUrl + "/");
                // The singleton is made here, as .NET makes it when the host opens (Mono waits for the
                // first call): the database is created and the client list exists from the start.
                selfHost = new ServiceHost(new SyraDor.SyraDor(), baseAddress);
                selfHost.AddServiceEndpoint(typeof(SyraDor.iSyraDor), WcfServerConfiguration.getBinding(), Globals.WcfServerEndPoint);
            }
            catch (Exception e)
            {
                sendErrorMsg("TalriTro.WcfHostLib:initService: " + e.ToString());
            }
        }

        public bool start()
        {
            try
            {
                if (bkpInterval > 0)
                    bkpTimer.Change(bkpInterval * 60 * 1000, bkpInterval * 60 * 1000);
                // Only a freshly built host opens, so a second start() returns false. If
                // initService failed, selfHost is null, and the resulting exception is logged and
                // returns false.
                if (selfHost.State == CommunicationState.Created)
                {
                    selfHost.Open();
                    return true;
                }
                return false;
            }
            catch (AddressAlreadyInUseException)
            {
                // A busy port is not logged; returning false lets ServerManager.startServer retry
                // on another port.
                return false;
            }
            catch (Exception e)
            {
                sendErrorMsg("TalriTro.WcfHostLib:start: " + e.ToString());
                return false;
            }
        }

        public void stop()
        {
            try
            {
                // The broadcast stops even if the host never opened.
                stopBroadcast();
                if (selfHost.State == CommunicationState.Opened)
                {
                    SyraDor.SyraDor.Shutdown();
                    selfHost.Close();
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("TalriTro.WcfHostLib:stop: " + e.ToString());
            }
            finally
            {
                // A faulted host cannot be closed normally, so it is aborted to release its
                // resources.
                if (selfHost.State == CommunicationState.Faulted)
                    selfHost.Abort();
            }
        }

        public void startBroadcast(int bcastInterval, int port, IPAddress address)
        {
            try
            {
                bcastInfo.bcastInterval = bcastInterval;
                bcastInfo.port = port;
                bcastInfo.address = address;
                // The first send comes after 1 s and then every bcastInterval seconds, e.g. 5
                // gives 5000 ms; 0 sends once, and a negative value throws and is logged.
                bcastTimer.Change(1000, bcastInterval * 1000);
            }
            catch (Exception e)
            {
                sendErrorMsg("TalriTro.WcfHostLib:startBroadcast: " + e.ToString());
            }
        }

        public void stopBroadcast()
        {
            try
            {
                // -1 is Timeout.Infinite for both values, which halts the timer without disposing
                // it, so startBroadcast can resume it.
                bcastTimer.Change(-1, -1);
            }
            catch (Exception e)
            {
                sendErrorMsg("TalriTro.WcfHostLib:stopBroadcast: " + e.ToString());
            }
        }

        private void bcastTimerCallback(Object state)
        {
            // Each tick creates its own client and closes it in finally, so no socket outlives a
            // send.
            UdpClient udp = new UdpClient();
            try
            {
                BroadcastInfo bcast = ((Func<BroadcastInfo>)state)();
                // Port 0 lets the system choose a free port, and the chosen address fixes the
                // interface the datagram leaves from; with the default IPAddress.Any the system
                // picks the interface.
                udp.Client.Bind(new IPEndPoint(bcast.address, 0));
                var line = System.Text.Encoding.UTF8.GetBytes(bcastData + bcast.address.ToString());
                // The destination is the UDP port given to startBroadcast, which is separate from
                // the service port carried in the payload.
                udp.Send(line, line.Length, Globals.BcastDstAddress, bcast.port);
            }
            catch (Exception e)
            {
                sendErrorMsg("TalriTro.WcfHostLib:bcastTimerCallback: " + e.ToString());
            }
            finally
            {
                udp.Close();
            }
        }

        private void sendInfoMsg(string s)
        {
            try
            {
                // A handler that throws is reported as an error instead of reaching the caller.
                if (sendInfo != null)
                    sendInfo(s);
            }
            catch (Exception e)
            {
                sendErrorMsg("TalriTro.WcfHostLib:sendInfoMsg: " + e.ToString());
            }
        }

        private void sendErrorMsg(string s)
        {
            try
            {
                Console.WriteLine(s);
                saveLogToFile(Globals.LogFileSrvErrorPath, "ERROR: " + s);
                // Only a window's thread has a user to see a box; on a server thread (a call, a timer)
                // it would block the service.
                if (System.Windows.Forms.Application.MessageLoop)
                    System.Windows.Forms.MessageBox.Show(s);
                // MessageBox.Show blocks, so subscribers are notified only after any box is
                // dismissed.
                if (sendError != null)
                    sendError(s);
            }
            catch(Exception e)
            {
                // Failures here go only to the console, so error reporting never calls itself
                // again.
                Console.WriteLine(e);
            }
        }
    }

    /// <summary>
    /// Holds the broadcast interval in seconds, the destination UDP port and the local address; the
    /// defaults stay until startBroadcast overwrites them, and the timer does not run before then.
    /// </summary>
    public class BroadcastInfo
    {
        public int bcastInterval { get; set; }
        public int port { get; set; }
        public IPAddress address { get; set; }
        public BroadcastInfo()
        {
            bcastInterval = int.MaxValue;
            port = int.MaxValue;
            address = IPAddress.Any;
        }
    }
}
