/*
 * Submits competition results on a BackgroundWorker so the caller's thread is not blocked, then
 * reports the outcome through static events. startBgw packs its parameters into a
 * PelnetiaCompExportBgwArgument and starts the worker. Bgw_DoWork unpacks that argument, calls
 * PelnetiaSA2.submitResults, and stores the success flag and response text in a
 * PelnetiaCompExportBgwResult. Bgw_RunWorkerCompleted reads that result and raises sendStatus.
 * Each stage catches its own exceptions and reports them as text through sendError. The events are
 * static, so one subscriber hears every instance.
 */
using WelveVio;
using SfpDbWcfProxy;
using System;
using System.ComponentModel;

namespace AlleRex.SA2
{
   /// <summary>
   /// Runs PelnetiaSA2.submitResults on a BackgroundWorker and reports the outcome through the static
   /// sendStatus event.
   /// </summary>
   public class PelnetiaCompExportBgw
   {
      public static event message sendError;
      public static event reportStatus sendStatus;
      private PelnetiaSA2 sa2;
      private BackgroundWorker bgw;


      /// <summary>
      /// The client is passed on by reference to the single PelnetiaSA2 instance that every run of
      /// this worker reuses.
      /// </summary>
      public PelnetiaCompExportBgw(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient)
      {
         sa2 = new PelnetiaSA2(ref dbClient);

         bgw = new BackgroundWorker();
         bgw.WorkerSupportsCancellation = true;
         bgw.WorkerReportsProgress = false;
         bgw.DoWork += new DoWorkEventHandler(Bgw_DoWork);
         bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bgw_RunWorkerCompleted);
      }

      public void startBgw(string pelnetiaId, string password, int stevneId, string logoImgPath)
      {
         try
         {
            // Only one run at a time: a call made while the worker is busy is dropped, and no
            // event is raised for it.
            if (bgw.IsBusy)
            {
               return;
            }

            PelnetiaCompExportBgwArgument arg = new PelnetiaCompExportBgwArgument();
            arg.pelnetiaId = pelnetiaId;
            arg.password = password;
            arg.stevneId = stevneId;
            arg.logoImgPath = logoImgPath;

            bgw.RunWorkerAsync(arg);
         }
         catch (Exception ex)
         {
            sendError?.Invoke("AlleRex.SA2.PelnetiaCompExportBgw:startBgw: " + ex.ToString());
         }
      }

      private void Bgw_DoWork(object sender, DoWorkEventArgs e)
      {
         try
         {
            PelnetiaCompExportBgwArgument arg = (PelnetiaCompExportBgwArgument)e.Argument;
            PelnetiaCompExportBgwResult result = new PelnetiaCompExportBgwResult();
            string responseInfo;
            // submitResults runs on a worker thread, so PelnetiaSA2 and the database client it holds
            // must tolerate use off the UI thread.
            result.result = sa2.submitResults(arg.pelnetiaId, arg.password, arg.stevneId, arg.logoImgPath, out responseInfo);
            result.responseInfo = responseInfo;

            e.Result = result;
         }
         catch (Exception ex)
         {
            sendError?.Invoke("AlleRex.SA2.PelnetiaCompExportBgw:Bgw_DoWork: " + ex.ToString());
         }
      }

      private void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         try
         {
            // If DoWork threw, e.Result was never set, so result is null and the next line throws;
            // the failure then reaches sendError a second time, and sendStatus is not raised.
            PelnetiaCompExportBgwResult result = (PelnetiaCompExportBgwResult)e.Result;
            sendStatus?.Invoke(result.result, result.responseInfo, string.Empty);
         }
         catch (Exception ex)
         {
            sendError?.Invoke("AlleRex.SA2.PelnetiaCompExportBgw:Bgw_RunWorkerCompleted: " + ex.ToString());
         }
      }



   }
}
