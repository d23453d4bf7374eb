/*
 * Runs one Pelnetia info update on a BackgroundWorker. startBgw packs the id and password into an
 * argument object, Bgw_DoWork calls oppdaterPelnetiaInfo on the worker thread and stores its flag
 * and two texts in a result object, and Bgw_RunWorkerCompleted forwards them to sendStatus. Any
 * exception is reported as text through sendError, prefixed with the class and method name. Both
 * events are static, so subscribers hear from every instance.
 */
using WelveVio;
using SfpDbWcfProxy;
using System;
using System.ComponentModel;

namespace AlleRex.SA2
{
   /// <summary>
   /// Runs PelnetiaSA2.oppdaterPelnetiaInfo in the background and passes both of its text outputs to
   /// sendStatus.
   /// </summary>
   public class PelnetiaInfoImportBgw
   {
      public static event message sendError;
      public static event reportStatus sendStatus;
      private PelnetiaSA2 sa2;
      private BackgroundWorker bgw;


      public PelnetiaInfoImportBgw(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient)
      {
         sa2 = new PelnetiaSA2(ref dbClient);

         bgw = new BackgroundWorker();
         bgw.WorkerSupportsCancellation = true;
         bgw.WorkerReportsProgress = false;
         bgw.DoWork += new DoWorkEventHandler(Bgw_DoWork);
         // When startBgw is called from a UI thread, RunWorkerCompleted is raised back on that
         // thread, so sendStatus handlers run there.
         bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bgw_RunWorkerCompleted);
      }

      public void startBgw(string pelnetiaId, string password)
      {
         try
         {
            // A request made while busy is ignored.
            if (bgw.IsBusy)
            {
               return;
            }

            PelnetiaInfoImportBgwArgument arg = new PelnetiaInfoImportBgwArgument();
            arg.pelnetiaId = pelnetiaId;
            arg.password = password;

            bgw.RunWorkerAsync(arg);
         }
         catch (Exception ex)
         {
            sendError?.Invoke("AlleRex.SA2.PelnetiaInfoImportBgw:startBgw: " + ex.ToString());
         }
      }

      private void Bgw_DoWork(object sender, DoWorkEventArgs e)
      {
         try
         {
            PelnetiaInfoImportBgwArgument arg = (PelnetiaInfoImportBgwArgument)e.Argument;
            PelnetiaInfoImportBgwResult result = new PelnetiaInfoImportBgwResult();
            string responseInfo, resultInfo;
            // The method fills two separate texts: responseInfo and resultInfo.
            result.result = sa2.oppdaterPelnetiaInfo(arg.pelnetiaId, arg.password, out responseInfo, out resultInfo);
            result.responseInfo = responseInfo;
            result.resultInfo = resultInfo;

            e.Result = result;
         }
         catch (Exception ex)
         {
            // Catching here means the exception never reaches RunWorkerCompleted, so e.Error stays
            // null and only the unset e.Result marks the failure. This call runs on the worker
            // thread, so sendError handlers run off the UI thread.
            sendError?.Invoke("AlleRex.SA2.PelnetiaInfoImportBgw:Bgw_DoWork: " + ex.ToString());
         }
      }

      private void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         try
         {
            // e.Result is null when DoWork failed, so the member access throws and is reported
            // through sendError.
            PelnetiaInfoImportBgwResult result = (PelnetiaInfoImportBgwResult)e.Result;
            sendStatus?.Invoke(result.result, result.responseInfo, result.resultInfo);
         }
         catch (Exception ex)
         {
            sendError?.Invoke("AlleRex.SA2.PelnetiaInfoImportBgw:Bgw_RunWorkerCompleted: " + ex.ToString());
         }
      }

   }
}
