/*
 * Holds submitResults' success flag and response text, handed from the worker thread to the
 * completion handler through e.Result.
 */
namespace AlleRex.SA2
{
   public class PelnetiaCompExportBgwResult
   {
      public string responseInfo { get; set; }

      public bool result { get; set; }

   }
}
