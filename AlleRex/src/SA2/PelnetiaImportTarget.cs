/*
 * Holds a target's number, kept in a PelnetiaImportHeat's targetList.
 */
namespace AlleRex.SA2
{
   public class PelnetiaImportTarget
   {
      public int nr { get; set; }

   }
}
