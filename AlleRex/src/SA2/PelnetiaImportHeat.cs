/*
 * Describes one heat for import, with its targets in targetList. sa2Id defaults to an empty string
 * and the list starts empty, so neither is null on a new instance.
 */
using System.Collections.Generic;

namespace AlleRex.SA2
{
   public class PelnetiaImportHeat
   {
      public string sa2Id { get; set; } = string.Empty;

      public int id { get; set; }

      public int nr { get; set; }

      public int HovedOvelseId { get; set; }

      public int targetCapacity { get; set; }

      public List<PelnetiaImportTarget> targetList = new List<PelnetiaImportTarget>();

   }
}
