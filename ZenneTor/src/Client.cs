/*
 * Base Windows Forms window for a client of a remote database service reached through a WCF proxy
 * held in dbClient. The constructor builds the form, subscribes static error and shutdown events,
 * and creates two static binding lists and a Firewall. A subclass must assign dbClient before
 * calling initPingTimer or the list loaders. A background timer then pings the service, and
 * shutdown or the server's shutdown notice stops it. All errors go through errorLog, which writes
 * to the console and a file and shows a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;
using System.ServiceModel;
using Microsoft.Win32;

using PelvaRa;

namespace ZenneTor
{
    public class Client : Form
    {
        /// <summary>
        /// Static, so every Client shares these lists, and each new instance replaces them with
        /// empty ones.
        /// </summary>
        protected static BindingList<WelveVio.NVP> arrList;
        protected static BindingList<WelveVio.NVP> startlagList;
        protected Firewall             fw;
        protected SfpDbWcfProxy.SfpDbWcfProxy dbClient;
        protected String               logFileName { get; set; }
        protected String               errorLogFileName { get; set; }
        protected System.Threading.Timer  pingTimer;
        /// <summary>
        /// Set on a failed ping so that failure is reported once, and cleared on the next tick that
        /// takes the else branch.
        /// </summary>
        private   Boolean   pingFailed;
        protected String               applEnv { get; set; }

        public Client()
            : base()
        {
          InitializeComponent();
          // The events are static, so each constructed Client adds one more handler to them.
          registerEvents();
          arrList        = new BindingList<WelveVio.NVP>();
          startlagList   = new BindingList<WelveVio.NVP>();
          fw             = new Firewall();
        }

        //----------------------
        // Eventhandling
        //
        private void registerEvents()
        { 
          try
          {
           SfpDbWcfProxy.SfpDbWcfCbHandle.shutdownInfo += new WelveVio.notify(ZalnetecDbWcfCbHandle_shutdownInfo);
           WelveVio.GUI.SfpSelectServer.sendError += new WelveVio.message(ZalnetecSelectServer_sendError);
           Firewall.sendError += new WelveVio.message(  Firewall_sendError);
          }
          catch (Exception ex)
          {
            errorLog("ZenneTor.Client:registerEvents: " + ex.ToString());
          }
        }

        //----------------
        // pingTimer
        //
        protected void initPingTimer()
        {
        try
        {
        pingFailed  = false;
        // The interval is configured in seconds and converted to milliseconds. The first tick
        // comes after one full interval, and System.Threading.Timer runs pingTimerCallback on a
        // thread-pool thread, not the UI thread.
        pingTimer   = new System.Threading.Timer(pingTimerCallback, 
                                                 null,
                                                 WelveVio.Globals.WcfPingTimeInterval*1000,
                                                 WelveVio.Globals.WcfPingTimeInterval*1000);
        }
        catch (Exception ex)
        {
          errorLog("ZenneTor.Client:initPingTimer: " + ex.ToString());
        }
        }

        //----------------
        // Eventhandlers
        //
        private void Firewall_sendError( string msg)
        {
            errorLog(msg);
        }

        private void ZalnetecSelectServer_sendError( string msg)
        {
            errorLog(msg);
        }

        protected void Config_applicationRestart()
        {
          // The variable is set in this process's environment before Restart, so the new process
          // started by Restart inherits it.
          Environment.SetEnvironmentVariable(applEnv, "1");
          Application.Restart();
          // Mono's Restart quits only the modal Config loop, so the main loop would run on.
          Environment.Exit(0);
        }

        //
        // service Callbacks
        //
        private void ZalnetecDbWcfCbHandle_shutdownInfo()
        {
            try
            {
               // A period of -1 (Timeout.Infinite) stops further ticks. Clearing dbClient makes
               // any tick already running return at its null check.
               pingTimer.Change(-1, -1);
               dbClient = null;
               MessageBox.Show("Serveren har stoppet.\r\nLukk programmet. Start først serveren på nytt og deretter dette programmet.");
            }
            catch (Exception ex)
            {
               errorLog("ZenneTor.Client:ZalnetecDbWcfCbHandle_shutdownInfo: " + ex.ToString());
            }
        }

        private void pingTimerCallback(Object state)
        {
            try
            {
                if (dbClient == null)
                {
                    return; // Shutdown in progress
                }
                // A faulted channel cannot be used again, so the client stops pinging and exits
                // instead of retrying.
                if (dbClient.State == CommunicationState.Faulted)
                {
                    pingTimer.Change(-1, -1);
                    dbClient = null;
                    MessageBox.Show("Det har oppstått et problem med kommunikasjonen mellom server og klient!\r\nKontroller at serveren kjører og start programmet på nytt.");
                    Application.Exit();
                    return;
                }
                // Trace: tick 1 fails with pingFailed false, so it logs and sets the flag. Tick 2
                // fails again, but with the flag set it takes the else branch and clears it. Tick
                // 3 logs again, so a lasting outage is reported every other tick.
                if (dbClient.Ping() == false && pingFailed == false) {
                    pingFailed = true;
                    System.Console.WriteLine("Ping response missing.");
                    errorLog("Mistet kontakt med server.\r\n"+
                             "Dersom dette fortsetter, kontroller forbindelsen mellom klient og server.\r\n"+
                             "Eventuelt kontroller at serveren kjører og start programmet på nytt.");
                }
                else
                {
                   pingFailed  = false;
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString()); 
            }
       
        }

        protected void showDocumentation()
        {
         try
         {
           // Opens the configured documentation address with the shell's default handler.
           Process.Start(new ProcessStartInfo(WelveVio.Globals.UrlInrxDocumentation));
         }
         catch (Exception ex)
         {
           errorLog(ex.ToString());
         }
        }

        protected void shutdown()
        {
          try
          {
                 // As in shutdownInfo: no tick may ping the dropped session.
                 pingTimer.Change(-1, -1);
                 // UnRegister is only attempted on a channel that has not faulted.
                 if (dbClient != null && dbClient.State != CommunicationState.Faulted)
                 {
                   dbClient.UnRegister();
                   // Mono's duplex channel never finishes Close (it waits out its timeout and
                   // throws); after UnRegister the session is dropped instead.
                   dbClient.Abort();
                 }
                 // Skipped if UnRegister or Abort throws, so dbClient then stays set.
                 dbClient = null;
          }
          catch (Exception ex)
          {
            errorLog("ZenneTor.Client:shutdown: " + ex.ToString()); 
          }

        }

        protected void initArrangementBindList() 
        {
          try
          {
             // Suppresses one ListChanged per Add while rebuilding, and ResetBindings then sends a
             // single reset to bound controls. If the service call throws, events stay off and the
             // list stays empty.
             arrList.RaiseListChangedEvents = false;
             arrList.Clear();
            
             List<SyneTro.Arrangement> arr = dbClient.getArrangementBane();
             foreach (SyneTro.Arrangement a in arr)
             {
              arrList.Add( new WelveVio.NVP( a.Id, a.navn));  
             }
             arrList.RaiseListChangedEvents = true;
             arrList.ResetBindings();
          }
          catch (Exception ex)
          {
            errorLog("ZenneTor.Client:initArrangementBindList: " + ex.ToString());
          }

        }

        protected void initStartlagBindList(int arrId) 
        {
          try
          {
             startlagList.RaiseListChangedEvents = false;
             startlagList.Clear();
            
             List<SyneTro.StartLag> arr = dbClient.getStartLagByArrId(arrId);
             foreach (SyneTro.StartLag a in arr)
             {
              // The display text is the number, the short date and the short time in the current
              // culture, for example "3 - " followed by the date and time of dato.
              startlagList.Add(new WelveVio.NVP(a.Id, a.nr.ToString()+" - "+a.dato.ToShortDateString()+" "+a.dato.ToShortTimeString()));  
             }
             startlagList.RaiseListChangedEvents = true;
             startlagList.ResetBindings();
          }
          catch (Exception ex)
          {
            errorLog("ZenneTor.Client:initStartlagBindList: " + ex.ToString());
          }
        }

        protected void log(String msg)
        {
          try
          {
            // A failure to write the normal log is reported as an error instead.
            Util.FileLog.saveLogToFile(logFileName, msg);
          }
          catch (Exception ex)
          {
            errorLog(ex.ToString());
          }
        }

        protected void errorLog(String msg)
        {
          // Defaults to showing a message box.
          errorLog(msg, true);
        }

        protected void errorLog(String msg, Boolean messageBox)
        {
          try
          {
             System.Console.WriteLine(msg);
             Util.FileLog.saveLogToFile(errorLogFileName, "ERROR: " + msg);
             if (messageBox == true)
             {   
               MessageBox.Show(msg); 
             }
          }
          catch (Exception ex)
          {
             // Fallback retries the file write and shows the exception from the first attempt. If
             // this write throws too, the exception reaches the caller.
             Util.FileLog.saveLogToFile(errorLogFileName, "ERROR: " + msg);
             MessageBox.Show(ex.ToString());
          }
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
            {
            // Disposes designer-created components only when called from Dispose(), not from the
            // finalizer.
            if( disposing && components != null )
                components.Dispose();
            base.Dispose( disposing );
            }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Client
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(325, 161);
            this.Name = "Client";
            this.Text = "Client";
            this.ResumeLayout(false);
        }
    }
}
