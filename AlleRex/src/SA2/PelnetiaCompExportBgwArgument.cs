/*
 * Carries the startBgw inputs to the export worker thread through DoWorkEventArgs.Argument.
 */
namespace AlleRex.SA2
{
   public class PelnetiaCompExportBgwArgument
   {
      public string pelnetiaId { get; set; }

      public string password { get; set; }

      public int stevneId { get; set; }

      public string logoImgPath { get; set; }

   }
}
