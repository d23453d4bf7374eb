/*
 * Holds importStevne's outcome together with the competition id it was run for.
 */
namespace AlleRex.SA2
{
   public class PelnetiaCompImportBgwResult
   {
      public string responseInfo { get; set; }

      public int stevneId { get; set; }

      public bool result { get; set; }


   }
}
