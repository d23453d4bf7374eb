/*
 * Holds an info import's success flag along with its response text and result text.
 */
namespace AlleRex.SA2
{
   public class PelnetiaInfoImportBgwResult
   {
      public string responseInfo { get; set; }

      public string resultInfo { get; set; }

      public bool result { get; set; }


   }
}
