/*
 * Imports a competition on a BackgroundWorker by calling PelnetiaSA2.importStevne off the caller's
 * thread. startBgw wraps the id, the password and the competition id in a
 * PelnetiaCompImportBgwArgument and starts the worker unless it is busy. Bgw_DoWork calls
 * importStevne and fills a PelnetiaCompImportBgwResult. Bgw_RunWorkerCompleted passes that
 * result's fields to the static sendStatus. Errors at any stage are reported as text through the
 * static sendError, which is shared by every instance.
 */
using WelveVio;
using SfpDbWcfProxy;
using System;
using System.ComponentModel;

namespace AlleRex.SA2
{
   /// <summary>
   /// Runs PelnetiaSA2.importStevne in the background and reports the outcome through reportStatus2,
   /// which carries the competition id.
   /// </summary>
   public class PelnetiaCompImportBgw
   {
      public static event message sendError;
      public static event reportStatus2 sendStatus;
      private PelnetiaSA2 sa2;
      private BackgroundWorker bgw;


      public PelnetiaCompImportBgw(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient)
      {
         sa2 = new PelnetiaSA2(ref dbClient);

         bgw = new BackgroundWorker();
         bgw.WorkerSupportsCancellation = true;
         bgw.WorkerReportsProgress = false;
         bgw.DoWork += new DoWorkEventHandler(Bgw_DoWork);
         bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bgw_RunWorkerCompleted);
      }

      public void startBgw(string pelnetiaId, string password, int stevneId)
      {
         try
         {
            // A second call made while a run is in progress is ignored, so its stevneId is never
            // reported.
            if (bgw.IsBusy)
            {
               return;
            }

            PelnetiaCompImportBgwArgument arg = new PelnetiaCompImportBgwArgument();
            arg.pelnetiaId = pelnetiaId;
            arg.password = password;
            arg.stevneId = stevneId;

            bgw.RunWorkerAsync(arg);
         }
         catch (Exception ex)
         {
            sendError?.Invoke("AlleRex.SA2.PelnetiaCompImportBgw:startBgw: " + ex.ToString());
         }
      }

      private void Bgw_DoWork(object sender, DoWorkEventArgs e)
      {
         try
         {
            PelnetiaCompImportBgwArgument arg = (PelnetiaCompImportBgwArgument)e.Argument;
            PelnetiaCompImportBgwResult result = new PelnetiaCompImportBgwResult();
            string responseInfo;
            result.result = sa2.importStevne(arg.pelnetiaId, arg.password, arg.stevneId, out responseInfo);
            result.responseInfo = responseInfo;
            // The requested id is copied into the result so the completion handler can report it
            // without keeping per-run state on the class.
            result.stevneId = arg.stevneId;

            e.Result = result;
         }
         catch (Exception ex)
         {
            sendError?.Invoke("AlleRex.SA2.PelnetiaCompImportBgw:Bgw_DoWork: " + ex.ToString());
         }
      }

      private void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         try
         {
            // After a failed DoWork, e.Result is null, so the next line throws; the error goes to
            // sendError and sendStatus is not raised.
            PelnetiaCompImportBgwResult result = (PelnetiaCompImportBgwResult)e.Result;
            sendStatus?.Invoke(result.result, result.responseInfo, result.stevneId);
         }
         catch (Exception ex)
         {
            sendError?.Invoke("AlleRex.SA2.PelnetiaCompImportBgw:Bgw_RunWorkerCompleted: " + ex.ToString());
         }
      }

   }
}
