/*
 * Reads result lists and related records from the database through short-lived Ctx contexts, and
 * pushes notices to connected ElTgtRest and ElTgtLagvelger clients. Three pairs of queries select
 * Resultat rows flagged mestNm, mestDm or mestKm. Each drops rows marked statincomplete and rows
 * whose Mklasse1 or Mklasse2 name equals Globals.KlasseNone, then copies scores, sumr1–sumr16,
 * ix1–ix16 and names into view objects whose ranking fields start blank, zero or false. One query
 * of each pair narrows to a single OvelseDefId, and one Nm query gathers rows across all Stevne
 * rows of an arrangement. Each database method opens its own context, materialises its result
 * before the context is disposed, and on an exception reports the text through sendErrorMsg. The
 * notify method walks the shared clientCons list under a lock, so it waits for, and holds off, any
 * other code that locks that list.
 */
using WelveVio;
using TelleBex;
using System.ServiceModel;
using System.Collections.Generic;
using System;
using System.Linq;
using Util;
using SyneTro;

namespace SyraDor
{
    public partial class SyraDor : iSyraDor
    {
        /// <summary>
        /// Returns the Resultat rows for one Stevne and one OvelseDefId that are flagged mestNm,
        /// are not statincomplete and have an Mklasse1 whose name differs from Globals.KlasseNone.
        /// mKlasseId comes from MklasseId1 and totOmskyting from totOmskytingNm, matching the
        /// Mklasse1 filter. No ordering is applied, so a caller that needs ranking order must sort
        /// the list itself. The result is an empty list when nothing matches and null when the
        /// query throws.
        /// </summary>
        public List<ResultatViewRang> getResultatViewOvelseNmMest(int stevneId, int ovelseDefId)
        {
            // Any exception from building or running the query lands in the catch below instead of
            // reaching the service caller.
            try
            {
                // A fresh context per call means nothing is cached between calls; each call reads
                // the database as it stands, and the context is disposed when the using block
                // ends.
                using (var ctx = new Ctx())
                {
                    // All four conditions must hold, so a row with a different OvelseDefId, a
                    // false mestNm, statincomplete set, or an Mklasse1 named Globals.KlasseNone is
                    // left out. ToList runs the query while ctx is still open; returning the
                    // unexecuted query would defer execution until after disposal. plassering,
                    // premie, omskyting, medal, lagNavn and the info texts are set to fixed
                    // initial values here, not computed from the row.
                    return ctx.Resultat.Where(p => p.StevneId == stevneId && p.OvelseDefId == ovelseDefId && (!p.Mklasse1.navn.Equals(Globals.KlasseNone)) && !p.statincomplete && p.mestNm)
                                       .Select(p => new ResultatViewRang
                                       {
                                           plassering = string.Empty,
                                           premie = 0,
                                           totsum = p.totsum,
                                           totinnertreff = p.totinnertreff,
                                           sumr1 = p.sumr1,
                                           sumr2 = p.sumr2,
                                           sumr3 = p.sumr3,
                                           sumr4 = p.sumr4,
                                           sumr5 = p.sumr5,
                                           sumr6 = p.sumr6,
                                           sumr7 = p.sumr7,
                                           sumr8 = p.sumr8,
                                           sumr9 = p.sumr9,
                                           sumr10 = p.sumr10,
                                           sumr11 = p.sumr11,
                                           sumr12 = p.sumr12,
                                           sumr13 = p.sumr13,
                                           sumr14 = p.sumr14,
                                           sumr15 = p.sumr15,
                                           sumr16 = p.sumr16,
                                           ix1 = p.ix1,
                                           ix2 = p.ix2,
                                           ix3 = p.ix3,
                                           ix4 = p.ix4,
                                           ix5 = p.ix5,
                                           ix6 = p.ix6,
                                           ix7 = p.ix7,
                                           ix8 = p.ix8,
                                           ix9 = p.ix9,
                                           ix10 = p.ix10,
                                           ix11 = p.ix11,
                                           ix12 = p.ix12,
                                           ix13 = p.ix13,
                                           ix14 = p.ix14,
                                           ix15 = p.ix15,
                                           ix16 = p.ix16,
                                           klasseId = p.KlasseId,
                                           mKlasseId = p.MklasseId1,
                                           perTreffRangStr = p.perTreffRangStr,
                                           enavn = p.Deltaker.enavn,
                                           fnavn = p.Deltaker.fnavn,
                                           klubbNavn = p.Klubb.navn,
                                           omskyting = false,
                                           totOmskyting = p.totOmskytingNm,
                                           statdnf = p.statdnf,
                                           statdns = p.statdns,
                                           statdsq = p.statdsq,
                                           dsqCause = p.dsqCause,
                                           statcomplete = p.statcomplete,
                                           statincomplete = p.statincomplete,
                                           medal = false,
                                           infoOpprFinText = string.Empty,
                                           infoOmskText = string.Empty,
                                           lagNavn = string.Empty,
                                           utenlStatsb = p.Deltaker.utenlStatsb,
                                           deltId = p.DeltakerId
                                       }).ToList();
                }
            }
            catch (Exception ex)
            {
                // The full exception text, prefixed with class and method name, goes to
                // sendErrorMsg; this message is the only record of the cause, since the caller
                // receives just null.
                sendErrorMsg("SyraDor.SyraDor:getResultatViewOvelseNmMest: " + ex.ToString());
                // Null, unlike an empty list, tells the caller that the query failed rather than
                // that no row matched.
                return null;
            }
        }
        /// <summary>
        /// Same filter as the per-OvelseDefId Nm query but over every OvelseDefId of the Stevne, so
        /// rows of several OvelseDefId values come back mixed in one unordered list. ovelseDefId
        /// and ovelsenavn are copied so a caller can split them. This variant also carries klubbId,
        /// totFinale, the sa2 and pelnetia ids of Deltaker and Klubb, and the premiering value of
        /// Mklasse1.
        /// </summary>
        public List<ResultatViewRang> getResultatViewAllNmMest(int stevneId)
        {
            try
            {
                // The context lives only for this call; every navigation value used below must be
                // read inside the query before disposal.
                using (var ctx = new Ctx())
                {
                    // mestList is only a query description at this point; nothing is fetched until
                    // ToList below. Deltaker, Klubb, OvelseDef and Mklasse1 are read inside the
                    // projection, so their values are taken as part of the same query.
                    var mestList = from p in ctx.Resultat
                                   where p.StevneId == stevneId && (!p.Mklasse1.navn.Equals(Globals.KlasseNone)) && !p.statincomplete && p.mestNm
                                   select new ResultatViewRang
                                   {
                                       // Both premie and bestemPremie start at 0, and plassering
                                       // and the info texts start empty; this query copies only
                                       // stored values and leaves every ranking field at that
                                       // initial value.
                                       plassering = string.Empty,
                                       premie = 0,
                                       totsum = p.totsum,
                                       totinnertreff = p.totinnertreff,
                                       sumr1 = p.sumr1,
                                       sumr2 = p.sumr2,
                                       sumr3 = p.sumr3,
                                       sumr4 = p.sumr4,
                                       sumr5 = p.sumr5,
                                       sumr6 = p.sumr6,
                                       sumr7 = p.sumr7,
                                       sumr8 = p.sumr8,
                                       sumr9 = p.sumr9,
                                       sumr10 = p.sumr10,
                                       sumr11 = p.sumr11,
                                       sumr12 = p.sumr12,
                                       sumr13 = p.sumr13,
                                       sumr14 = p.sumr14,
                                       sumr15 = p.sumr15,
                                       sumr16 = p.sumr16,
                                       ix1 = p.ix1,
                                       ix2 = p.ix2,
                                       ix3 = p.ix3,
                                       ix4 = p.ix4,
                                       ix5 = p.ix5,
                                       ix6 = p.ix6,
                                       ix7 = p.ix7,
                                       ix8 = p.ix8,
                                       ix9 = p.ix9,
                                       ix10 = p.ix10,
                                       ix11 = p.ix11,
                                       ix12 = p.ix12,
                                       ix13 = p.ix13,
                                       ix14 = p.ix14,
                                       ix15 = p.ix15,
                                       ix16 = p.ix16,
                                       klasseId = p.KlasseId,
                                       mKlasseId = p.MklasseId1,
                                       perTreffRangStr = p.perTreffRangStr,
                                       enavn = p.Deltaker.enavn,
                                       fnavn = p.Deltaker.fnavn,
                                       klubbNavn = p.Klubb.navn,
                                       ovelsenavn = p.OvelseDef.navn,
                                       omskyting = false,
                                       totOmskyting = p.totOmskytingNm,
                                       statdnf = p.statdnf,
                                       statdns = p.statdns,
                                       statdsq = p.statdsq,
                                       dsqCause = p.dsqCause,
                                       statcomplete = p.statcomplete,
                                       statincomplete = p.statincomplete,
                                       ovelseDefId = p.OvelseDefId,
                                       deltId = p.DeltakerId,
                                       klubbId = p.KlubbId,
                                       totFinale = p.totFinale,
                                       medal = false,
                                       infoOpprFinText = string.Empty,
                                       infoOmskText = string.Empty,
                                       lagNavn = string.Empty,
                                       bestemPremie = 0,
                                       utenlStatsb = p.Deltaker.utenlStatsb,
                                       sa2IdPerson = p.Deltaker.sa2Id,
                                       sa2IdOrganization = p.Klubb.sa2Id,
                                       pelnetiaIdPerson = p.Deltaker.pelnetiaId,
                                       klassepremiering = p.Mklasse1.premiering
                                   };

                    // ToList executes the deferred query inside the using block; moved outside it,
                    // the query would run against a disposed context.
                    return mestList.ToList();
                }
            }
            catch (Exception ex)
            {
                // The prefix names the method so the log line can be traced back to this query.
                sendErrorMsg("SyraDor.SyraDor:getResultatViewAllNmMest: " + ex.ToString());
                // Null marks failure, distinct from the empty list returned when no row matches.
                return null;
            }
        }

        /// <summary>
        /// Collects mestNm rows across every Stevne whose ArrangementId is arrId, using the same
        /// three-part filter as the other Nm queries, into ResultatViewNordiskFelt rows. Each row
        /// carries the Stevne pelnetiaId and dato, the OvelseDef sa2Id and the Mklasse1 name.
        /// Example: an arrangement whose Stevne A holds 3 matching rows and Stevne B holds 2 gives
        /// a list of 5, with A's rows first if A is enumerated first.
        /// </summary>
        public List<ResultatViewNordiskFelt> getResultatViewAllNmMestByArrId(int arrId)
        {
            try
            {
                // One context serves both the Stevne lookups and the per-Stevne Resultat queries.
                using (var ctx = new Ctx())
                {
                    // The list is created before the existence check so that the no-Stevne case
                    // can return it empty instead of null.
                    var arrMest = new List<ResultatViewNordiskFelt>();

                    // Any issues a single existence query; when no Stevne belongs to arrId the
                    // method returns at once without running the loop.
                    if (!ctx.Stevne.Any(p => p.ArrangementId == arrId))
                    {
                        // An empty list here means the arrangement has no Stevne rows, while null
                        // below means a failure.
                        return arrMest;
                    }

                    // One Resultat query runs per Stevne. Each inner query is materialised with
                    // ToList before the next iteration, so it filters on the current s.Id only.
                    foreach (var s in ctx.Stevne.Where(p => p.ArrangementId == arrId))
                    {
                        // Unlike the ResultatViewRang queries, this projection carries no status
                        // flags, klasseId or ranking fields. mKlasseId still comes from MklasseId1
                        // to match the Mklasse1 filter, and klasseNavn is that same Mklasse1 name.
                        arrMest.AddRange(ctx.Resultat.Where(p => p.StevneId == s.Id && (!p.Mklasse1.navn.Equals(Globals.KlasseNone)) && !p.statincomplete && p.mestNm)
                                           .Select(p => new ResultatViewNordiskFelt
                                           {
                                               pelnetiaStevneId = p.Stevne.pelnetiaId,
                                               deltId = p.DeltakerId,
                                               totsum = p.totsum,
                                               totinnertreff = p.totinnertreff,
                                               sumr1 = p.sumr1,
                                               sumr2 = p.sumr2,
                                               sumr3 = p.sumr3,
                                               sumr4 = p.sumr4,
                                               sumr5 = p.sumr5,
                                               sumr6 = p.sumr6,
                                               sumr7 = p.sumr7,
                                               sumr8 = p.sumr8,
                                               sumr9 = p.sumr9,
                                               sumr10 = p.sumr10,
                                               sumr11 = p.sumr11,
                                               sumr12 = p.sumr12,
                                               sumr13 = p.sumr13,
                                               sumr14 = p.sumr14,
                                               sumr15 = p.sumr15,
                                               sumr16 = p.sumr16,
                                               ix1 = p.ix1,
                                               ix2 = p.ix2,
                                               ix3 = p.ix3,
                                               ix4 = p.ix4,
                                               ix5 = p.ix5,
                                               ix6 = p.ix6,
                                               ix7 = p.ix7,
                                               ix8 = p.ix8,
                                               ix9 = p.ix9,
                                               ix10 = p.ix10,
                                               ix11 = p.ix11,
                                               ix12 = p.ix12,
                                               ix13 = p.ix13,
                                               ix14 = p.ix14,
                                               ix15 = p.ix15,
                                               ix16 = p.ix16,
                                               mKlasseId = p.MklasseId1,
                                               enavn = p.Deltaker.enavn,
                                               fnavn = p.Deltaker.fnavn,
                                               klubbNavn = p.Klubb.navn,
                                               klasseNavn = p.Mklasse1.navn,
                                               stevneStart = p.Stevne.dato,
                                               sa2OvelseDefId = p.OvelseDef.sa2Id
                                           }).ToList());
                    }
                    // Rows from the different competitions are appended in the order the
                    // competitions were enumerated. The rows carry pelnetiaStevneId and stevneStart, so
                    // a caller can tell which competition each row came from.
                    return arrMest;
                }
            }
            catch (Exception ex)
            {
                // Any failure, in the existence check, the Stevne enumeration or any per-Stevne
                // query, discards rows already gathered.
                sendErrorMsg("SyraDor.SyraDor:getResultatViewAllNmMestByArrId: " + ex.ToString());
                // Rows gathered before the exception are not returned; the caller gets null alone.
                return null;
            }
        }
        /// <summary>
        /// Dm variant of the per-OvelseDefId query: it filters on the second class link, using the
        /// name of Mklasse2 and the mestDm flag, and takes mKlasseId from MklasseId2 and
        /// totOmskyting from totOmskytingDm. The initial ranking values, the missing ordering and
        /// null on failure match the Nm version.
        /// </summary>
        public List<ResultatViewRang> getResultatViewOvelseDmMest(int stevneId, int ovelseDefId)
        {
            try
            {
                using (var ctx = new Ctx())
                {
                    // A row flagged both mestNm and mestDm appears in both lists, each time with
                    // the class id matching the filter: MklasseId1 in the Nm list, MklasseId2
                    // here.
                    return ctx.Resultat.Where(p => p.StevneId == stevneId && p.OvelseDefId == ovelseDefId && (!p.Mklasse2.navn.Equals(Globals.KlasseNone)) && !p.statincomplete && p.mestDm)
                                       .Select(p => new ResultatViewRang
                                       {
                                           plassering = string.Empty,
                                           premie = 0,
                                           totsum = p.totsum,
                                           totinnertreff = p.totinnertreff,
                                           sumr1 = p.sumr1,
                                           sumr2 = p.sumr2,
                                           sumr3 = p.sumr3,
                                           sumr4 = p.sumr4,
                                           sumr5 = p.sumr5,
                                           sumr6 = p.sumr6,
                                           sumr7 = p.sumr7,
                                           sumr8 = p.sumr8,
                                           sumr9 = p.sumr9,
                                           sumr10 = p.sumr10,
                                           sumr11 = p.sumr11,
                                           sumr12 = p.sumr12,
                                           sumr13 = p.sumr13,
                                           sumr14 = p.sumr14,
                                           sumr15 = p.sumr15,
                                           sumr16 = p.sumr16,
                                           ix1 = p.ix1,
                                           ix2 = p.ix2,
                                           ix3 = p.ix3,
                                           ix4 = p.ix4,
                                           ix5 = p.ix5,
                                           ix6 = p.ix6,
                                           ix7 = p.ix7,
                                           ix8 = p.ix8,
                                           ix9 = p.ix9,
                                           ix10 = p.ix10,
                                           ix11 = p.ix11,
                                           ix12 = p.ix12,
                                           ix13 = p.ix13,
                                           ix14 = p.ix14,
                                           ix15 = p.ix15,
                                           ix16 = p.ix16,
                                           klasseId = p.KlasseId,
                                           mKlasseId = p.MklasseId2,
                                           perTreffRangStr = p.perTreffRangStr,
                                           enavn = p.Deltaker.enavn,
                                           fnavn = p.Deltaker.fnavn,
                                           klubbNavn = p.Klubb.navn,
                                           omskyting = false,
                                           totOmskyting = p.totOmskytingDm,
                                           statdnf = p.statdnf,
                                           statdns = p.statdns,
                                           statdsq = p.statdsq,
                                           dsqCause = p.dsqCause,
                                           statcomplete = p.statcomplete,
                                           statincomplete = p.statincomplete,
                                           medal = false,
                                           infoOpprFinText = string.Empty,
                                           infoOmskText = string.Empty,
                                           lagNavn = string.Empty,
                                           utenlStatsb = p.Deltaker.utenlStatsb,
                                           deltId = p.DeltakerId
                                       }).ToList();
                }
            }
            catch (Exception ex)
            {
                // Logged with this method's name so Dm failures can be told apart from Nm and Km
                // ones.
                sendErrorMsg("SyraDor.SyraDor:getResultatViewOvelseDmMest: " + ex.ToString());
                // Null again signals failure rather than an empty result.
                return null;
            }
        }
        /// <summary>
        /// Stevne-wide Dm list with no OvelseDefId filter; ovelseDefId is copied into each row so
        /// rows of different OvelseDefId values can be told apart. It sets fewer fields than the
        /// Stevne-wide Nm list: ovelsenavn, klubbId, totFinale, bestemPremie, the sa2 and pelnetia
        /// ids and klassepremiering are not set by this query.
        /// </summary>
        public List<ResultatViewRang> getResultatViewAllDmMest(int stevneId)
        {
            try
            {
                using (var ctx = new Ctx())
                {
                    // Mklasse2 and mestDm must hold together; a row with mestDm set but an
                    // Mklasse2 named Globals.KlasseNone is still excluded.
                    var mestList = from p in ctx.Resultat
                                   where p.StevneId == stevneId && (!p.Mklasse2.navn.Equals(Globals.KlasseNone)) && !p.statincomplete && p.mestDm
                                   select new ResultatViewRang
                                   {
                                       // statincomplete is copied below although the filter makes
                                       // it false on every returned row.
                                       plassering = string.Empty,
                                       premie = 0,
                                       totsum = p.totsum,
                                       totinnertreff = p.totinnertreff,
                                       sumr1 = p.sumr1,
                                       sumr2 = p.sumr2,
                                       sumr3 = p.sumr3,
                                       sumr4 = p.sumr4,
                                       sumr5 = p.sumr5,
                                       sumr6 = p.sumr6,
                                       sumr7 = p.sumr7,
                                       sumr8 = p.sumr8,
                                       sumr9 = p.sumr9,
                                       sumr10 = p.sumr10,
                                       sumr11 = p.sumr11,
                                       sumr12 = p.sumr12,
                                       sumr13 = p.sumr13,
                                       sumr14 = p.sumr14,
                                       sumr15 = p.sumr15,
                                       sumr16 = p.sumr16,
                                       ix1 = p.ix1,
                                       ix2 = p.ix2,
                                       ix3 = p.ix3,
                                       ix4 = p.ix4,
                                       ix5 = p.ix5,
                                       ix6 = p.ix6,
                                       ix7 = p.ix7,
                                       ix8 = p.ix8,
                                       ix9 = p.ix9,
                                       ix10 = p.ix10,
                                       ix11 = p.ix11,
                                       ix12 = p.ix12,
                                       ix13 = p.ix13,
                                       ix14 = p.ix14,
                                       ix15 = p.ix15,
                                       ix16 = p.ix16,
                                       klasseId = p.KlasseId,
                                       mKlasseId = p.MklasseId2,
                                       perTreffRangStr = p.perTreffRangStr,
                                       enavn = p.Deltaker.enavn,
                                       fnavn = p.Deltaker.fnavn,
                                       klubbNavn = p.Klubb.navn,
                                       omskyting = false,
                                       totOmskyting = p.totOmskytingDm,
                                       statdnf = p.statdnf,
                                       statdns = p.statdns,
                                       statdsq = p.statdsq,
                                       dsqCause = p.dsqCause,
                                       statcomplete = p.statcomplete,
                                       statincomplete = p.statincomplete,
                                       ovelseDefId = p.OvelseDefId,
                                       medal = false,
                                       infoOpprFinText = string.Empty,
                                       infoOmskText = string.Empty,
                                       lagNavn = string.Empty,
                                       utenlStatsb = p.Deltaker.utenlStatsb,
                                       deltId = p.DeltakerId
                                   };

                    // Executing here, inside the using block, keeps the query from running after
                    // the context is disposed.
                    return mestList.ToList();
                }
            }
            catch (Exception ex)
            {
                // Logged with this method's name before the null return.
                sendErrorMsg("SyraDor.SyraDor:getResultatViewAllDmMest: " + ex.ToString());
                // Callers must check for null before using the list.
                return null;
            }
        }
        /// <summary>
        /// Km variant per OvelseDefId: it reuses Mklasse1 and MklasseId1 like the Nm queries but
        /// selects on mestKm and reads totOmskytingKm. One Mklasse1 link thus serves both Nm and Km
        /// lists, and a row flagged for both appears in both with the same mKlasseId.
        /// </summary>
        public List<ResultatViewRang> getResultatViewOvelseKmMest(int stevneId, int ovelseDefId)
        {
            try
            {
                using (var ctx = new Ctx())
                {
                    // The filter differs from the Nm query only in the flag, mestKm instead of
                    // mestNm; the class-name and statincomplete checks are the same.
                    return ctx.Resultat.Where(p => p.StevneId == stevneId && p.OvelseDefId == ovelseDefId && (!p.Mklasse1.navn.Equals(Globals.KlasseNone)) && !p.statincomplete && p.mestKm)
                                       .Select(p => new ResultatViewRang
                                       {
                                           plassering = string.Empty,
                                           premie = 0,
                                           totsum = p.totsum,
                                           totinnertreff = p.totinnertreff,
                                           sumr1 = p.sumr1,
                                           sumr2 = p.sumr2,
                                           sumr3 = p.sumr3,
                                           sumr4 = p.sumr4,
                                           sumr5 = p.sumr5,
                                           sumr6 = p.sumr6,
                                           sumr7 = p.sumr7,
                                           sumr8 = p.sumr8,
                                           sumr9 = p.sumr9,
                                           sumr10 = p.sumr10,
                                           sumr11 = p.sumr11,
                                           sumr12 = p.sumr12,
                                           sumr13 = p.sumr13,
                                           sumr14 = p.sumr14,
                                           sumr15 = p.sumr15,
                                           sumr16 = p.sumr16,
                                           ix1 = p.ix1,
                                           ix2 = p.ix2,
                                           ix3 = p.ix3,
                                           ix4 = p.ix4,
                                           ix5 = p.ix5,
                                           ix6 = p.ix6,
                                           ix7 = p.ix7,
                                           ix8 = p.ix8,
                                           ix9 = p.ix9,
                                           ix10 = p.ix10,
                                           ix11 = p.ix11,
                                           ix12 = p.ix12,
                                           ix13 = p.ix13,
                                           ix14 = p.ix14,
                                           ix15 = p.ix15,
                                           ix16 = p.ix16,
                                           klasseId = p.KlasseId,
                                           mKlasseId = p.MklasseId1,
                                           perTreffRangStr = p.perTreffRangStr,
                                           enavn = p.Deltaker.enavn,
                                           fnavn = p.Deltaker.fnavn,
                                           klubbNavn = p.Klubb.navn,
                                           omskyting = false,
                                           totOmskyting = p.totOmskytingKm,
                                           statdnf = p.statdnf,
                                           statdns = p.statdns,
                                           statdsq = p.statdsq,
                                           dsqCause = p.dsqCause,
                                           statcomplete = p.statcomplete,
                                           statincomplete = p.statincomplete,
                                           medal = false,
                                           infoOpprFinText = string.Empty,
                                           infoOmskText = string.Empty,
                                           lagNavn = string.Empty,
                                           utenlStatsb = p.Deltaker.utenlStatsb,
                                           deltId = p.DeltakerId
                                       }).ToList();
                }
            }
            catch (Exception ex)
            {
                // Logged with this method's name before the null return.
                sendErrorMsg("SyraDor.SyraDor:getResultatViewOvelseKmMest: " + ex.ToString());
                // Null means the query failed, not that no row matched.
                return null;
            }
        }
        /// <summary>
        /// Stevne-wide Km list, shaped like the Stevne-wide Dm list, with ovelseDefId included and
        /// no club or external ids, but filtered on Mklasse1 and mestKm.
        /// </summary>
        public List<ResultatViewRang> getResultatViewAllKmMest(int stevneId)
        {
            try
            {
                using (var ctx = new Ctx())
                {
                    // The query stays deferred until ToList below runs it.
                    var mestList = from p in ctx.Resultat
                                   where p.StevneId == stevneId && (!p.Mklasse1.navn.Equals(Globals.KlasseNone)) && !p.statincomplete && p.mestKm
                                   select new ResultatViewRang
                                   {
                                       // Ranking fields such as plassering, premie and medal start
                                       // blank, zero or false, exactly as in the Nm and Dm lists.
                                       plassering = string.Empty,
                                       premie = 0,
                                       totsum = p.totsum,
                                       totinnertreff = p.totinnertreff,
                                       sumr1 = p.sumr1,
                                       sumr2 = p.sumr2,
                                       sumr3 = p.sumr3,
                                       sumr4 = p.sumr4,
                                       sumr5 = p.sumr5,
                                       sumr6 = p.sumr6,
                                       sumr7 = p.sumr7,
                                       sumr8 = p.sumr8,
                                       sumr9 = p.sumr9,
                                       sumr10 = p.sumr10,
                                       sumr11 = p.sumr11,
                                       sumr12 = p.sumr12,
                                       sumr13 = p.sumr13,
                                       sumr14 = p.sumr14,
                                       sumr15 = p.sumr15,
                                       sumr16 = p.sumr16,
                                       ix1 = p.ix1,
                                       ix2 = p.ix2,
                                       ix3 = p.ix3,
                                       ix4 = p.ix4,
                                       ix5 = p.ix5,
                                       ix6 = p.ix6,
                                       ix7 = p.ix7,
                                       ix8 = p.ix8,
                                       ix9 = p.ix9,
                                       ix10 = p.ix10,
                                       ix11 = p.ix11,
                                       ix12 = p.ix12,
                                       ix13 = p.ix13,
                                       ix14 = p.ix14,
                                       ix15 = p.ix15,
                                       ix16 = p.ix16,
                                       klasseId = p.KlasseId,
                                       mKlasseId = p.MklasseId1,
                                       perTreffRangStr = p.perTreffRangStr,
                                       enavn = p.Deltaker.enavn,
                                       fnavn = p.Deltaker.fnavn,
                                       klubbNavn = p.Klubb.navn,
                                       omskyting = false,
                                       totOmskyting = p.totOmskytingKm,
                                       statdnf = p.statdnf,
                                       statdns = p.statdns,
                                       statdsq = p.statdsq,
                                       dsqCause = p.dsqCause,
                                       statcomplete = p.statcomplete,
                                       statincomplete = p.statincomplete,
                                       ovelseDefId = p.OvelseDefId,
                                       medal = false,
                                       infoOpprFinText = string.Empty,
                                       infoOmskText = string.Empty,
                                       lagNavn = string.Empty,
                                       utenlStatsb = p.Deltaker.utenlStatsb,
                                       deltId = p.DeltakerId
                                   };

                    // Materialised while ctx is open, as in the other queries.
                    return mestList.ToList();
                }
            }
            catch (Exception ex)
            {
                // Logged with this method's name before the null return.
                sendErrorMsg("SyraDor.SyraDor:getResultatViewAllKmMest: " + ex.ToString());
                // Null marks failure for this method as for the other list queries.
                return null;
            }
        }

        /// <summary>
        /// Returns the first Info row, or a new Info when the table has no rows. Unlike the query
        /// methods it never returns null: a failure is reported through sendErrorMsg and also
        /// yields a new Info, so the return value cannot distinguish a failure from an empty table.
        /// </summary>
        public Info getInfoRecord()
        {
            try
            {
                using (var ctx = new Ctx())
                {
                    // Any runs before First because First alone throws on an empty table. No order
                    // is given, so with several Info rows First returns whichever row the database
                    // yields first.
                    if (ctx.Info.Any())
                    {
                        return ctx.Info.First();
                    }
                    // An empty table gives a newly constructed Info rather than null.
                    return new Info();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getInfoRecord: " + ex.ToString());
                // The same fallback as for an empty table, so callers can always use the result
                // without a null check.
                return new Info();
            }
        }

        /// <summary>
        /// Pushes the information list to every connection in clientCons of type ElTgtRest or
        /// ElTgtLagvelger and returns true when at least one connection returns true from
        /// notifyElTgtClient. Example: with three such connections where the first throws
        /// CommunicationObjectAbortedException, the second returns false and the third returns
        /// true, the result is true. With no matching connections, or none returning true, the
        /// result is false.
        /// </summary>
        public bool NotifyElTgtClient(List<object> information)
        {
            try
            {
                // Stays false unless some client accepts the notice; a single true is enough.
                var sendNotice = false;

                // The lock is held across every client call, so any code that locks clientCons
                // waits until all sends in this loop have finished.
                lock (clientCons) 
                {
                    if (Globals.DebugTrace)
                    {
                        // The logged count covers only ElTgtRest connections, while the loop below
                        // also sends to ElTgtLagvelger connections.
                        FileLog.saveLogToFile(Globals.LogFileDebug, "NotifyMlClient:clientCons.Count: " + clientCons.Where(p => p.client == clientType.ElTgtRest).Count().ToString());
                    }

                    // Connections are tried in their order in clientCons, each exactly once per
                    // call.
                    foreach (var cl in clientCons.Where(p => p.client == clientType.ElTgtRest || p.client == clientType.ElTgtLagvelger))
                    {
                        // The inner try isolates each connection, so an aborted or disposed
                        // channel does not stop the remaining sends.
                        try
                        {
                            if (Globals.DebugTrace)
                            {
                                FileLog.saveLogToFile(Globals.LogFileDebug, "Send NotifyElTgtClient " + cl.IpAddress + ": " + cl.Port);
                            }

                            // A false from one connection does not stop the loop; later
                            // connections are still tried.
                            if (cl.connection.notifyElTgtClient(information))
                            {
                                sendNotice = true;
                            }
                        }
                        catch (Exception e) when (e is CommunicationObjectAbortedException || e is ObjectDisposedException) // how Mono reports an aborted channel
                        {
                            // This line is written whatever the DebugTrace setting is. Exceptions
                            // of other types are not caught here; they reach the outer catch, end
                            // the loop early and make the method return false even when an earlier
                            // connection returned true.
                            FileLog.saveLogToFile(Globals.LogFileDebug, "NotifyElTgtClient: Failed to connect to " + cl.IpAddress + ":" + cl.Port);
                        }
                    }

                    // Checked only after every matching connection has been tried.
                    if (sendNotice)
                    {
                        return true;
                    }
                }
                // Reached when no connection returned true, including the case of no matching
                // connections.
                return false;
            }
            catch (Exception ex)
            {
                // Only exceptions not caught per connection reach this point.
                sendErrorMsg("SyraDor.SyraDor:NotifyElTgtClient: " + ex.ToString());
                // Any earlier success is dropped; the result is false.
                return false;
            }
        }
        /// <summary>
        /// Lists the Resultat rows of one startLagId with Deltaker names, Klubb name, Klasse name,
        /// OvelseDef mlCat and the Resultat id, sorted by standplass ascending. Unlike the mest
        /// queries there is no status or class filter, so rows with any status flag set are
        /// included. No second sort key is given for rows sharing a standplass.
        /// </summary>
        public List<ResultatViewElTgt> getResultatViewByStartLagElTgt(int startLagId)
        {
            try
            {
                using (var ctx = new Ctx())
                {
                    // OrderBy follows Select, so it sorts on the projected standplass; ToList then
                    // runs the whole query while ctx is open.
                    return ctx.Resultat.Where(p => p.startLagId == startLagId)
                                       .Select(p => new ResultatViewElTgt
                                       {
                                           standplass = p.standplass,
                                           fnavn = p.Deltaker.fnavn,
                                           enavn = p.Deltaker.enavn,
                                           klubbNavn = p.Klubb.navn,
                                           klasse = p.Klasse.navn,
                                           mlCat = p.OvelseDef.mlCat,
                                           id = p.Id
                                       })
                                       .OrderBy(v => v.standplass)
                                       .ToList();
                }
            }
            catch (Exception ex)
            {
                // Logged with this method's name before the null return.
                sendErrorMsg("SyraDor.SyraDor:getResultatViewByStartLagElTgt: " + ex.ToString());
                // Null on failure, an empty list when the startLagId has no rows.
                return null;
            }
        }

        /// <summary>
        /// Reads the live-results login from the application configuration. Key is PelnetiaId and value
        /// is the decrypted password. A default pair, with both key and value null, means no
        /// password is stored or the read failed.
        /// </summary>
        public KeyValuePair<string, string> getLiveLoginCredential()
        {
            try
            {
                // The configuration is read afresh on every call through a new TelleBexHandle;
                // nothing is cached in this method.
                var handle = new TelleBexHandle();
                var data = handle.getConfig();

                // With no password stored, the PelnetiaId is not returned either, so callers treat the
                // whole login as missing.
                if (string.IsNullOrEmpty(data.Live.Password))
                {
                    return new KeyValuePair<string, string>();
                }
                else
                {
                    // Only the password is decrypted, with Globals.WcfCipherKey; PelnetiaId is
                    // returned as stored. If decryption throws, the catch below returns the
                    // default pair, the same value as for a missing password.
                    return new KeyValuePair<string, string>(data.Live.PelnetiaId, StringCipher.Decrypt(data.Live.Password, Globals.WcfCipherKey));
                }
            }
            catch (Exception ex)
            {
                // A failed configuration read or decryption is reported here.
                sendErrorMsg("SyraDor.SyraDor:getLiveLoginCredential: " + ex.ToString());
                // The default pair has a null key and value, matching the missing-password result
                // described above.
                return new KeyValuePair<string, string>();
            }
        }
        /// <summary>
        /// Builds a StevneViewLive for one Stevne from its ArrangementId, the instanceId and inrxId
        /// of its Arrangement, and the instanceId of the first Info row when that table has one.
        /// </summary>
        public StevneViewLive getStevneViewLive(int stevneId)
        {
            try
            {
                using (var ctx = new Ctx())
                {
                    // First throws when no Stevne has this id; the catch then returns null, so
                    // null means either a missing Stevne or a database failure.
                    var live = ctx.Stevne.Where(p => p.Id == stevneId)
                                            .Select(p => new StevneViewLive
                                            {
                                                arrangementId = p.ArrangementId,
                                                instanceIdArrangement = p.Arrangement.instanceId,
                                                arrInrxId = p.Arrangement.inrxId
                                            }).First();

                    // With an empty Info table, live.instanceId keeps whatever value
                    // StevneViewLive starts with, and the object is still returned.
                    if (ctx.Info.Any())
                    {
                        live.instanceId = ctx.Info.First().instanceId;
                    }
                    return live;
                }
            }
            catch (Exception ex)
            {
                // The logged name here is StevneViewLive, not the method name, so search for that
                // text when tracing failures of this method.
                sendErrorMsg("SyraDor.SyraDor:StevneViewLive: " + ex.ToString());
                // Null covers both an unknown stevneId and any database failure.
                return null;
            }
        }
    }
}
