/*
 * Reads and writes Klubb and Deltaker rows through the Entity Framework context Ctx, as part of
 * the partial SyraDor service class. Each method opens its own short-lived Ctx and disposes it
 * before returning, so no tracked entities are shared between calls. Failures are caught inside
 * each method, passed to sendErrorMsg and turned into null, -1 or false, so callers must treat
 * those values as errors. Club inserts, updates and deletes call broadcast only after SaveChanges
 * succeeds; updateKlubbNoNotify saves without broadcasting. Most lists are loaded first and then
 * sorted in memory with strCompareNo.
 */
using Microsoft.EntityFrameworkCore;
using WelveVio;
using SyneTro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;

namespace SyraDor
{
    public partial class SyraDor : iSyraDor
    {
        /// <summary>
        /// Walks from the club to its Krets, then to that Krets's DistriktId, then to every Krets
        /// in that Distrikt, and returns all clubs in those Kretser, the given club included. An
        /// unknown klubbId gives an empty list, while a failure such as a missing Krets row (First
        /// throws) gives null.
        /// </summary>
        public List<Klubb> getKlubbInDistriktByKlubbId(int klubbId)
        {
            try
            {
                List<int> distKretser = new List<int>();
                using (Ctx c = new Ctx())
                {

                    if (!c.Klubb.Any(p => p.Id == klubbId))
                    { return new List<Klubb>(); }
                    int kretsId = c.Klubb.First(p => p.Id == klubbId).KretsId;
                    int distId = c.Krets.First(p => p.Id == kretsId).DistriktId;
                    // The Krets ids are copied into a plain list so the second context can use
                    // them; Contains on that list becomes an IN filter in the query.
                    distKretser = c.Krets.Where(p => p.DistriktId == distId).Select(p => p.Id).ToList();
                }

                using (Ctx c = new Ctx())
                {
                    // The rows are materialized before OrderBy because the sort uses the
                    // strCompareNo comparer, which runs in memory rather than in the database.
                    return c.Klubb.Where(p => distKretser.Contains(p.KretsId)).ToList().OrderBy(v => v.navn, strCompareNo).ToList();
                }


            }
            catch (Exception x)
            {
                sendErrorMsg("SyraDor.SyraDor:getKlubbInDistriktByKlubbId: " + x.ToString());
                return null;
            }
        }

        /// <summary>
        /// Any followed by First costs two queries; a missing kortnavn gives null without throwing.
        /// When several clubs share a kortnavn, First returns whichever row the database yields
        /// first.
        /// </summary>
        public Klubb getKlubbByKortNavn(string kortnavn)
        {
            try
            {
                using (Ctx c = new Ctx())
                {
                    if (!c.Klubb.Any(p => p.kortnavn == kortnavn))
                    { return null; }
                    return c.Klubb.First(p => p.kortnavn == kortnavn);
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getKlubbByKortNavn: " + e.ToString());
                return null;
            }
        }
        /// <summary>
        /// Returns null both when no club has this id and when the lookup fails.
        /// </summary>
        public Klubb getKlubbById(int id)
        {
            try
            {
                using (Ctx c = new Ctx())
                {
                    if (!c.Klubb.Any(p => p.Id == id))
                    { return null; }
                    return c.Klubb.First(p => p.Id == id);
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getKlubbById: " + e.ToString());
                return null;
            }
        }

        public Klubb getKlubbByPelnetiaId(string pelnetiaId)
        {
            try
            {
                using (Ctx c = new Ctx())
                {
                    // Equals is used inside the query, so a null pelnetiaId argument matches nothing
                    // rather than rows with null values.
                    if (!c.Klubb.Any(p => p.pelnetiaId.Equals(pelnetiaId)))
                    { return null; }
                    return c.Klubb.First(p => p.pelnetiaId.Equals(pelnetiaId));
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getKlubbByPelnetiaId: " + e.ToString());
                return null;
            }
        }
        /// <summary>
        /// Same pattern as the pelnetiaId lookup, but nifId is compared as an integer.
        /// </summary>
        public Klubb getKlubbByNifId(string nifId)
        {
            try
            {
                using (Ctx c = new Ctx())
                {
                    // The text argument is read as a number and compared with nifId; text that is no
                    // number finds nothing.
                    if (!int.TryParse(nifId, out int nif) || !c.Klubb.Any(p => p.nifId == nif))
                    { return null; }
                    return c.Klubb.First(p => p.nifId == nif);
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getKlubbByNifId: " + e.ToString());
                return null;
            }
        }
        public Klubb getKlubbBySa2Id(string sa2Id)
        {
            try
            {
                using (Ctx c = new Ctx())
                {
                    if (!c.Klubb.Any(p => p.sa2Id.Equals(sa2Id)))
                    { return null; }
                    return c.Klubb.First(p => p.sa2Id.Equals(sa2Id));
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getKlubbBySa2Id: " + e.ToString());
                return null;
            }
        }
        /// <summary>
        /// Returns the new Id, or -1 on failure. The caller's object is changed in place: oppdatert
        /// and inrxId are overwritten before saving.
        /// </summary>
        public int insertKlubb(Klubb klubb)
        {
            try
            {
                using (Ctx c = new Ctx())
                {
                    // The timestamp is local time, formatted as hours:minutes then day.month.year,
                    // after the fixed prefix.
                    klubb.oppdatert = "Oppdatert: " + DateTime.Now.ToString("HH:mm dd.MM.yyyy");

                    // Every new club gets a fresh GUID string in inrxId, replacing any value
                    // the caller supplied.
                    klubb.inrxId = System.Guid.NewGuid().ToString();
                    c.Klubb.Add(klubb);
                    c.SaveChanges();
                    // Entity Framework fills klubb.Id from the database during SaveChanges, so the
                    // id sent here and returned below is the generated key.
                    broadcast(-1, dbObj.klubb, dbChangeType.Insert, klubb.Id, klubb.navn, 0, 0);
                    return klubb.Id;
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:insertKlubb: " + e.ToString());
                return -1;
            }
        }

        /// <summary>
        /// updateKlubbNoNotify catches its own exceptions and returns false, so this catch only
        /// sees errors from broadcast. A broadcast failure therefore returns false even though the
        /// row was already saved.
        /// </summary>
        public bool updateKlubb(Klubb klubb)
        {
            try
            {
                if (updateKlubbNoNotify(klubb))
                {
                    broadcast(-1, dbObj.klubb, dbChangeType.Update, klubb.Id, klubb.navn, 0, 0);
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:updateKlubb: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns false both for an unknown Id and for a failed save.
        /// </summary>
        public bool updateKlubbNoNotify(Klubb klubb)
        {
            try
            {
                using (Ctx c = new Ctx())
                {
                    // Any does not load or track the entity, so the Attach below does not collide
                    // with a tracked copy of the same key.
                    if (!c.Klubb.Any(p => p.Id == klubb.Id))
                    { return false; }
                    klubb.oppdatert = "Oppdatert: " + DateTime.Now.ToString("HH:mm dd.MM.yyyy");
                    c.Klubb.Attach(klubb);
                    // Marking the whole entry Modified writes every mapped column from the
                    // caller's object. Fields the caller left empty overwrite the stored values;
                    // no merge with the database row takes place.
                    c.Entry(klubb).State = EntityState.Modified;
                    c.SaveChanges();
                    return true;
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:updateKlubbNoNotify: " + e.ToString());
                return false;
            }
        }
        /// <summary>
        /// Deletes only a club that nothing refers to. It returns false if the club is missing or
        /// if any Deltaker, Stevne or Resultat row still has this KlubbId, and the caller cannot
        /// tell these cases apart.
        /// </summary>
        public bool deleteKlubb(int id)
        {
            try
            {
                using (Ctx c = new Ctx())
                {
                    if (!c.Klubb.Any(p => p.Id == id))
                    { return false; }
                    if (c.Deltaker.Any(p => p.KlubbId == id))
                    { return false; }
                    if (c.Stevne.Any(p => p.KlubbId == id))
                    { return false; }
                    if (c.Resultat.Any(p => p.KlubbId == id))
                    { return false; }
                    var d = c.Klubb.First(p => p.Id == id);
                    c.Klubb.Remove(d);
                    c.SaveChanges();
                    // The name is passed as empty because the row no longer exists.
                    broadcast(-1, dbObj.klubb, dbChangeType.Delete, id, string.Empty, 0, 0);
                    return true;
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:deleteKlubb: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Builds flat rows in one query; the Klubb and Klubb.Krets navigation values are read
        /// through joins in the database. Unlike the other lists, this one is ordered by enavn
        /// inside the query, not with strCompareNo.
        /// </summary>
        public List<DeltakerViewNif> getDeltakerNifView()
        {

            try
            {
                using (Ctx c = new Ctx())
                {

                    return c.Deltaker.Select(p => new DeltakerViewNif
                    {
                        enavn = p.enavn,
                        fnavn = p.fnavn,
                        foedselsaar = p.foedselsaar,
                        gender = p.gender,
                        nifId = p.nifId,
                        nifKlubbId = p.Klubb.nifId,
                        nifKretsId = p.Klubb.Krets.nifId,
                        addresse = p.addresse,
                        epost = p.epost,
                        land = p.land,
                        postkode = p.postkode,
                        sted = p.sted,
                        telefon = p.telefon,
                        oppdatert = p.oppdatert,
                        pelnetiaId = p.pelnetiaId,
                        sa2Id = p.sa2Id,
                        pelnetiaKlubbId = p.Klubb.pelnetiaId,
                        sa2KlubbId = p.Klubb.sa2Id,
                        sa2KretsId = p.Klubb.Krets.sa2Id,
                        utenlStatsb = p.utenlStatsb,
                        inrxId = p.inrxId
                    }).OrderBy(p => p.enavn).ToList();
                }
            }
            catch (Exception x)
            {
                sendErrorMsg("SyraDor.SyraDor:getDeltakerNifView: " + x.ToString());
                return null;
            }
        }
        /// <summary>
        /// The result depends on whether searchText is empty and whether id is positive. For
        /// example, ("", 0) returns everyone, ("", 5) returns club 5, ("ola", 0) returns name or
        /// pelnetiaId matches in any club, and ("ola", 5) returns matches in club 5 only. A null
        /// searchText throws at Equals and ends in the catch, returning null.
        /// </summary>
        public List<DeltakerViewKlubb> getDeltakerKlubbView(string searchText, int id)
        {
            try
            {
                using (Ctx c = new Ctx())
                {
                    if (searchText.Equals(string.Empty) && id <= 0)
                    {
                        // Only the four view fields are selected before ToList, so the in-memory
                        // sort by enavn then fnavn works on small objects.
                        return c.Deltaker
                           .Select(p => new DeltakerViewKlubb
                           {
                               Id = p.Id,
                               enavn = p.enavn,
                               fnavn = p.fnavn,
                               klubbNavn = p.Klubb.navn
                           }).ToList().OrderBy(v => v.enavn, strCompareNo).ThenBy(v => v.fnavn, strCompareNo).ToList();
                    }
                    if (searchText.Equals(string.Empty) && id > 0)
                    {
                        return c.Deltaker
                            .Where(p => p.KlubbId == id)
                           .Select(p => new DeltakerViewKlubb
                           {
                               Id = p.Id,
                               enavn = p.enavn,
                               fnavn = p.fnavn,
                               klubbNavn = p.Klubb.navn
                           }).ToList().OrderBy(v => v.enavn, strCompareNo).ThenBy(v => v.fnavn, strCompareNo).ToList();
                    }
                    if (!searchText.Equals(string.Empty) && id <= 0)
                    {
                        // Names are compared in lower case on both sides, so the match ignores
                        // case. pelnetiaId is not lowered, so it matches the lowered text as stored.
                        searchText = searchText.ToLower();
                        return c.Deltaker
                            .Where(p => p.enavn.ToLower().Contains(searchText) || p.fnavn.ToLower().Contains(searchText) || p.pelnetiaId.Contains(searchText))
                           .Select(p => new DeltakerViewKlubb
                           {
                               Id = p.Id,
                               enavn = p.enavn,
                               fnavn = p.fnavn,
                               klubbNavn = p.Klubb.navn
                           }).ToList().OrderBy(v => v.enavn, strCompareNo).ThenBy(v => v.fnavn, strCompareNo).ToList();
                    }
                    // Only the case where searchText is non-empty and id is positive reaches this
                    // point, so both the text filter and the club filter apply.
                    searchText = searchText.ToLower();
                    return c.Deltaker
                        .Where(p => (p.enavn.ToLower().Contains(searchText) || p.fnavn.ToLower().Contains(searchText) || p.pelnetiaId.Contains(searchText)) && p.KlubbId == id)
                       .Select(p => new DeltakerViewKlubb
                       {
                           Id = p.Id,
                           enavn = p.enavn,
                           fnavn = p.fnavn,
                           klubbNavn = p.Klubb.navn
                       }).ToList().OrderBy(v => v.enavn, strCompareNo).ThenBy(v => v.fnavn, strCompareNo).ToList();
                }
            }
            catch (Exception x)
            {
                sendErrorMsg("SyraDor.SyraDor:getDeltakerKlubbView: " + x.ToString());
                return null;
            }
        }
        /// <summary>
        /// Loads the whole Deltaker table before sorting in memory.
        /// </summary>
        public List<Deltaker> getDeltaker()
        {
            try
            {
                using (Ctx c = new Ctx())
                {
                    return c.Deltaker.ToList().OrderBy(v => v.enavn, strCompareNo).ThenBy(v => v.fnavn, strCompareNo).ToList();
                }
            }
            catch (Exception x)
            {
                sendErrorMsg("SyraDor.SyraDor:getDeltaker: " + x.ToString());
                return null;
            }
        }
        /// <summary>
        /// Matches enavn exactly, with case and spacing as stored; fnavn is not searched. Since
        /// every row shares the same enavn, the order in practice comes from the fnavn tiebreak.
        /// </summary>
        public List<Deltaker> getDeltakerByNavn(string navn)
        {
            try
            {
                using (Ctx c = new Ctx())
                {
                    return c.Deltaker.Where(p => p.enavn == navn).ToList().OrderBy(v => v.enavn, strCompareNo).ThenBy(v => v.fnavn, strCompareNo).ToList();
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getDeltakerByEnavn: " + e.ToString());
                return null;
            }
        }
        /// <summary>
        /// Returns null both when no participant has this id and when the lookup fails.
        /// </summary>
        public Deltaker getDeltakerById(int id)
        {
            try
            {
                using (Ctx c = new Ctx())
                {
                    if (!c.Deltaker.Any(p => p.Id == id))
                    { return null; }
                    return c.Deltaker.First(p => p.Id == id);
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getDeltakerById: " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Returns the first participant with this pelnetiaId, or null if none exists or the lookup
        /// fails.
        /// </summary>
        public Deltaker getDeltakerByPelnetiaId(string pelnetiaId)
        {
            try
            {
                using (Ctx c = new Ctx())
                {
                    if (!c.Deltaker.Any(p => p.pelnetiaId.Equals(pelnetiaId)))
                    { return null; }
                    return c.Deltaker.First(p => p.pelnetiaId.Equals(pelnetiaId));
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getDeltakerByPelnetiaId: " + e.ToString());
                return null;
            }
        }
        /// <summary>
        /// A non-numeric nifId returns null before any query runs, because TryParse fails first and
        /// short-circuits the Any.
        /// </summary>
        public Deltaker getDeltakerByNifId(string nifId)
        {
            try
            {
                using (Ctx c = new Ctx())
                {
                    if (!int.TryParse(nifId, out int nif) || !c.Deltaker.Any(p => p.nifId == nif))
                    { return null; }
                    return c.Deltaker.First(p => p.nifId == nif);
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getDeltakerByNifId: " + e.ToString());
                return null;
            }
        }
        /// <summary>
        /// As with the other string ids, a null sa2Id goes through Equals in the query and
        /// therefore matches no row.
        /// </summary>
        public Deltaker getDeltakerBySa2Id(string sa2Id)
        {
            try
            {
                using (Ctx c = new Ctx())
                {
                    if (!c.Deltaker.Any(p => p.sa2Id.Equals(sa2Id)))
                    { return null; }
                    return c.Deltaker.First(p => p.sa2Id.Equals(sa2Id));
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getDeltakerBySa2Id: " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// An unknown club id gives an empty list; null means the query failed.
        /// </summary>
        public List<Deltaker> getDeltakerByKlubbId(int id)
        {
            try
            {
                using (Ctx c = new Ctx())
                {
                    return c.Deltaker.Where(p => p.KlubbId == id).
                        ToList().OrderBy(v => v.enavn, strCompareNo).ThenBy(v => v.fnavn, strCompareNo).ToList();
                }
            }
            catch (Exception e)
            {
                sendErrorMsg("SyraDor.SyraDor:getDeltakerByKlubbId: " + e.ToString());
                return null;
            }
        }
    }
}
