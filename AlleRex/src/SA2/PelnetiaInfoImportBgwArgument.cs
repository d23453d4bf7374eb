/*
 * Carries the id and the password for a background info import run.
 */
namespace AlleRex.SA2
{
   public class PelnetiaInfoImportBgwArgument
   {
      public string pelnetiaId { get; set; }

      public string password { get; set; }

   }
}
