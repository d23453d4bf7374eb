/*
 * Seeds the main exercise table with a fixed set of protected rows, one per shooting programme,
 * inside a single database context. Each row takes the Id of an existing BaneType (found by its
 * lid) and of an existing Rangering (found by its name), so those tables must already be filled
 * before this runs. The rows are only queued with Add and are written together by the single
 * SaveChanges at the end. Any failure is reported through sendErrorMsg rather than thrown to the
 * caller.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.ServiceModel;
using WelveVio;

namespace SyraDor {
  public partial class DefDbConfig {

    /// <summary>
    /// Adds fifteen rows, all marked beskyttet and given a fixed lid from ZalnetecLid so other code
    /// can find them without relying on generated Ids.
    /// </summary>
    private void insertHovedOvelser() {
      try {
        // A lookup that finds no match makes First throw before SaveChanges runs, so the context
        // is disposed with nothing written and no rows from this method are stored.
        using (SyneTro.Ctx ctx = new SyneTro.Ctx()) {
          // Its sort comes from the field nrOfStartLagSt5, while every later row uses a literal
          // sort value.
          ctx.HovedOvelse.Add(new SyneTro.HovedOvelse() {
            navn = "Felt",
            BaneTypeId = ctx.BaneType.First(p => p.lid == ZalnetecLid.BaneType_Felt).Id,
            RangeringId = ctx.Rangering.First(p => p.navn == "Felt").Id,
            beskyttet = true,
            sort = nrOfStartLagSt5,
            lid = ZalnetecLid.HovedOvelse_Felt
          });

          // From here the sort values rise in steps of ten (20, 30, … 140), which sets the listing
          // order of the programmes.
          ctx.HovedOvelse.Add(new SyneTro.HovedOvelse() {
            navn = prog2a,
            BaneTypeId = ctx.BaneType.First(p => p.lid == ZalnetecLid.BaneType_50m).Id,
            RangeringId = ctx.Rangering.First(p => p.navn == rangeringBane).Id,
            beskyttet = true,
            sort = 20,
            lid = ZalnetecLid.HovedOvelse_Fri_A
          });

          ctx.HovedOvelse.Add(new SyneTro.HovedOvelse() {
            navn = prog2b,
            BaneTypeId = ctx.BaneType.First(p => p.lid == ZalnetecLid.BaneType_25m).Id,
            RangeringId = ctx.Rangering.First(p => p.navn == rangeringBane).Id,
            beskyttet = true,
            sort = 30,
            lid = ZalnetecLid.HovedOvelse_Fri_B
          });

          // Luft_A and Luft_D use the rangeringBane ranking, while Luft_B and Luft_C use
          // rangeringLuft, even though all four are on the 10m range type.
          ctx.HovedOvelse.Add(new SyneTro.HovedOvelse() {
            navn = prog3a,
            BaneTypeId = ctx.BaneType.First(p => p.lid == ZalnetecLid.BaneType_10m).Id,
            RangeringId = ctx.Rangering.First(p => p.navn == rangeringBane).Id,
            beskyttet = true,
            sort = 40,
            lid = ZalnetecLid.HovedOvelse_Luft_A
          });

          // One of two rows tied to the rangeringLuft ranking.
          ctx.HovedOvelse.Add(new SyneTro.HovedOvelse() {
            navn = prog3b,
            BaneTypeId = ctx.BaneType.First(p => p.lid == ZalnetecLid.BaneType_10m).Id,
            RangeringId = ctx.Rangering.First(p => p.navn == rangeringLuft).Id,
            beskyttet = true,
            sort = 50,
            lid = ZalnetecLid.HovedOvelse_Luft_B
          });

          ctx.HovedOvelse.Add(new SyneTro.HovedOvelse() {
            navn = prog3c,
            BaneTypeId = ctx.BaneType.First(p => p.lid == ZalnetecLid.BaneType_10m).Id,
            RangeringId = ctx.Rangering.First(p => p.navn == rangeringLuft).Id,
            beskyttet = true,
            sort = 60,
            lid = ZalnetecLid.HovedOvelse_Luft_C
          });

          ctx.HovedOvelse.Add(new SyneTro.HovedOvelse() {
            navn = prog3d,
            BaneTypeId = ctx.BaneType.First(p => p.lid == ZalnetecLid.BaneType_10m).Id,
            RangeringId = ctx.Rangering.First(p => p.navn == rangeringBane).Id,
            beskyttet = true,
            sort = 70,
            lid = ZalnetecLid.HovedOvelse_Luft_D
          });

          // Each BaneType and Rangering lookup is a separate database query, repeated for every
          // row rather than cached.
          ctx.HovedOvelse.Add(new SyneTro.HovedOvelse() {
            navn = prog4,
            BaneTypeId = ctx.BaneType.First(p => p.lid == ZalnetecLid.BaneType_25m).Id,
            RangeringId = ctx.Rangering.First(p => p.navn == rangeringBane).Id,
            beskyttet = true,
            sort = 80,
            lid = ZalnetecLid.HovedOvelse_Silhuett
          });

          ctx.HovedOvelse.Add(new SyneTro.HovedOvelse() {
            navn = prog5,
            BaneTypeId = ctx.BaneType.First(p => p.lid == ZalnetecLid.BaneType_25m).Id,
            RangeringId = ctx.Rangering.First(p => p.navn == rangeringBane).Id,
            beskyttet = true,
            sort = 90,
            lid = ZalnetecLid.HovedOvelse_Standard
          });

          ctx.HovedOvelse.Add(new SyneTro.HovedOvelse() {
            navn = prog6,
            BaneTypeId = ctx.BaneType.First(p => p.lid == ZalnetecLid.BaneType_25m).Id,
            RangeringId = ctx.Rangering.First(p => p.navn == rangeringBane).Id,
            beskyttet = true,
            sort = 100,
            lid = ZalnetecLid.HovedOvelse_VM
          });

          ctx.HovedOvelse.Add(new SyneTro.HovedOvelse() {
            navn = prog7,
            BaneTypeId = ctx.BaneType.First(p => p.lid == ZalnetecLid.BaneType_25m).Id,
            RangeringId = ctx.Rangering.First(p => p.navn == rangeringBane).Id,
            beskyttet = true,
            sort = 110,
            lid = ZalnetecLid.HovedOvelse_Hurtig
          });

          ctx.HovedOvelse.Add(new SyneTro.HovedOvelse() {
            navn = prog8,
            BaneTypeId = ctx.BaneType.First(p => p.lid == ZalnetecLid.BaneType_25m).Id,
            RangeringId = ctx.Rangering.First(p => p.navn == rangeringBane).Id,
            beskyttet = true,
            sort = 120,
            lid = ZalnetecLid.HovedOvelse_Nais
          });

          // Sort 123 places this 10m variant between Nais (120) and T96 (130) without renumbering
          // the others.
          ctx.HovedOvelse.Add(new SyneTro.HovedOvelse() {
            navn = prog8l,
            BaneTypeId = ctx.BaneType.First(p => p.lid == ZalnetecLid.BaneType_10m).Id,
            RangeringId = ctx.Rangering.First(p => p.navn == rangeringBane).Id,
            beskyttet = true,
            sort = 123,
            lid = ZalnetecLid.HovedOvelse_Nais_L
          });

          // This is the only row that sets ovVariant (to 1), and it pairs the 25m range type with
          // the "Felt" ranking rather than rangeringBane.
          ctx.HovedOvelse.Add(new SyneTro.HovedOvelse() {
            navn = prog9,
            BaneTypeId = ctx.BaneType.First(p => p.lid == ZalnetecLid.BaneType_25m).Id,
            RangeringId = ctx.Rangering.First(p => p.navn == "Felt").Id,
            beskyttet = true,
            sort = 130,
            lid = ZalnetecLid.HovedOvelse_T96,
            ovVariant = 1
          });

          ctx.HovedOvelse.Add(new SyneTro.HovedOvelse() {
            navn = prog10,
            BaneTypeId = ctx.BaneType.First(p => p.lid == ZalnetecLid.BaneType_25m).Id,
            RangeringId = ctx.Rangering.First(p => p.navn == rangeringBane).Id,
            beskyttet = true,
            sort = 140,
            lid = ZalnetecLid.HovedOvelse_St25m
          });

          // Writes all queued rows in one call, so a failure here leaves none of them saved.
          ctx.SaveChanges();
        }
      } catch (Exception e) {
        // e.ToString() carries the exception type, message, stack trace and inner exceptions. The
        // exception is not rethrown, so the caller cannot tell from this method whether the
        // seeding worked.
        sendErrorMsg("SyraDor.DefDbConfig:insertHovedOvelser: " + e.ToString());
      }
    }
  }
}
