/*
 * Reads and changes premiering, live profile, arrangement and club records. Each method opens its
 * own Ctx context in a using block, so no tracked state is shared between calls. On an exception,
 * each method reports the error through sendErrorMsg and returns a fallback such as null, false,
 * -1 or an empty view. The write methods call broadcast only after SaveChanges succeeds, passing
 * the object kind, the change type, the record id, a name and a stevne id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyneTro;
using WelveVio;
using Microsoft.EntityFrameworkCore;

namespace SyraDor
{
  public partial class SyraDor : iSyraDor
  {
    /*******************************************************************/
    //Premiering
    /*******************************************************************/
    
    public bool deletePremieringStevne(int id)
    {
      try
      {
        using (var db = new Ctx())
        {
          // Checking with Any first lets a missing id return false without First throwing and
          // landing in the catch.
          if (!db.PremieringStevne.Any(p => p.Id == id)) return false;
          // The StevneId is read before the row is removed, so the broadcast can still tell
          // listeners which stevne the deleted premiering belonged to.
          int stevneId = db.PremieringStevne.First(p => p.Id == id).StevneId;
          db.PremieringStevne.Remove(db.PremieringStevne.First(p => p.Id == id));
          db.SaveChanges();
          // This broadcast carries stevneId in the sixth argument, where the arrangement
          // broadcasts below pass 0.
          broadcast(-1, dbObj.PremieringStevne, dbChangeType.Delete, id, String.Empty, stevneId, 0);
          return true;
        }
      }
      catch (Exception ex)
      {
        sendErrorMsg("SyraDor.SyraDor:deletePremieringStevne: " + ex.ToString());
        return false;
      }
    }
    /*******************************************************************/
    //LiveProfil
    /*******************************************************************/
    public List<LiveProfil> getLiveProfil()
    {
      try
      {
        using (var db = new Ctx())
        {
          // Profiles come back sorted by locId, not by Id.
          return db.LiveProfil.OrderBy((p) => p.locId).ToList();
        }
      }
      catch (Exception ex)
      {
        sendErrorMsg("SyraDor.SyraDor:getLiveProfil: " + ex.ToString());
        return null;
      }
    }
    public LiveProfil getLiveProfilById(int id)
    {
      try
      {
        using (var db = new Ctx())
        {
          // A missing id returns null quietly, without an error message, unlike a failed query,
          // which also returns null but is reported.
          if (!db.LiveProfil.Any(p => p.Id == id)) return null;
          else return db.LiveProfil.First(p => p.Id == id);
        }
      }
      catch (Exception ex)
      {
        sendErrorMsg("SyraDor.SyraDor:getLiveProfilById: " + ex.ToString());
        return null;
      }
    }
    public LiveProfil getLiveProfilByStevneId(int stevneId)
    {
      try
      {
        using (var db = new Ctx())
        {
          // Both links must exist: the stevne itself and a LiveProfil whose Id equals that
          // stevne's LiveProfilId. If either is missing, the result is null.
          if (!db.Stevne.Any(p => p.Id == stevneId)) return null;
          else if (!db.LiveProfil.Any(p => p.Id == db.Stevne.First(l => l.Id == stevneId).LiveProfilId)) return null;
          else return db.LiveProfil.First(p => p.Id == db.Stevne.First(l => l.Id == stevneId).LiveProfilId);
        }
      }
      catch (Exception ex)
      {
        sendErrorMsg("SyraDor.SyraDor:getLiveProfilByStevneId: " + ex.ToString());
        return null;
      }
    }

    /*******************************************************************/
    //Arrangement
    /*******************************************************************/
    public List<Arrangement> getArrangement()
    {
      try
      {
        using (var db = new Ctx())
        {
          // Arrangements are sorted by navn in the query.
          return db.Arrangement.OrderBy((p) => p.navn).ToList();
        }
      }
      catch (Exception ex)
      { 
        sendErrorMsg("SyraDor.SyraDor:getArrangement: " + ex.ToString());
        return null;
      }
    }
    public ArrangementRangCountView getRangCountByArrangementId(int arrId)
    { 
      try
      {
        // The view is built outside the using block and holds only plain counts, so it stays valid
        // after the context is disposed.
        ArrangementRangCountView rec = new ArrangementRangCountView();
        using (var db = new Ctx())
        {
          rec.arrId = arrId;
          // Each count covers the arrangement's StartLag rows whose main exercise has the given
          // RangeringId. For example, 3 felt, 2 bane and 0 luft lag give felt=3, bane=2, luft=0.
          // Lag with any other RangeringId are not counted.
          rec.felt = db.StartLag.Where(p => p.ArrangementId == arrId && p.HovedOvelse.RangeringId == Globals.RangeringFeltId).Count();
          rec.bane = db.StartLag.Where(p => p.ArrangementId == arrId && p.HovedOvelse.RangeringId == Globals.RangeringBaneId).Count();
          rec.luft = db.StartLag.Where(p => p.ArrangementId == arrId && p.HovedOvelse.RangeringId == Globals.RangeringLuftId).Count();
        }
        return rec;
      }
      catch (Exception ex)
      {
        sendErrorMsg("SyraDor.SyraDor:getRangCountByArrangementId: " + ex.ToString());
        // On failure the caller still gets an object, a freshly constructed view, rather than
        // null.
        return new ArrangementRangCountView();
      }
    }
    public Arrangement getArrangementByNavn(string navn)
    {
      try
      {
        using (var db = new Ctx())
        {
          // First throws when no arrangement has this navn, so a missing name is logged as an
          // error before null is returned. getArrangementById instead returns null silently.
          return db.Arrangement.First(p => p.navn == navn);
        }
      }
      catch (Exception ex)
      {
        sendErrorMsg("SyraDor.SyraDor:getArrangementByNavn: " + ex.ToString());
        return null;
      }
    }
    public Arrangement getArrangementById(int id)
    {
      try
      {
        using (var db = new Ctx())
        {
          if (!db.Arrangement.Any(p => p.Id == id)) return null;
          else return db.Arrangement.First(p => p.Id == id);
        }
      }
      catch (Exception ex)
      {
        sendErrorMsg("SyraDor.SyraDor:getArrangementById: " + ex.ToString());
        return null;
      }
    }
    public Arrangement getArrangementByStevneId(int stevneId)
    {
      try
      {
        using (var db = new Ctx())
        {
          // The arrangement is found through its Stevner collection: the first one that contains a
          // stevne with this id.
          if (!db.Arrangement.Any(p => p.Stevner.Any(k => k.Id == stevneId))) return null;
          else return db.Arrangement.First(p => p.Stevner.Any(k => k.Id == stevneId));
        }
      }
      catch (Exception ex)
      {
        sendErrorMsg("SyraDor.SyraDor:getArrangementByStevneId: " + ex.ToString());
        return null;
      }
    }
    public List<Arrangement> getArrangementBane()
    {
      try
      {
        using (var db = new Ctx())
        {
          // An arrangement qualifies when it has at least one StartLag whose main exercise is bane
          // or luft. It must also have at least one Stevne, and results are ordered newest first
          // by the dato of its first Stevne. No match gives an empty list; an error gives null.
          if (!db.Arrangement.Any(p => p.StartLags.Where(k => k.HovedOvelse.RangeringId == Globals.RangeringBaneId || k.HovedOvelse.RangeringId == Globals.RangeringLuftId).Select(l => l.ArrangementId).Contains(p.Id))) return new List<Arrangement>();
          else return db.Arrangement.Where(p => p.StartLags.Where(k => k.HovedOvelse.RangeringId == Globals.RangeringBaneId || k.HovedOvelse.RangeringId == Globals.RangeringLuftId).Select(l => l.ArrangementId).Contains(p.Id)).Where(p=>p.Stevner.Count > 0).OrderByDescending(p=>p.Stevner.First().dato).ToList();
        }
      }
      catch (Exception ex)
      {
        sendErrorMsg("SyraDor.SyraDor:getArrangementBane: " + ex.ToString());
        return null;
      }
    }

    public bool checkReAssignArrangement(int oldArrId, int stevneId)
    {
      try
      {
        using (var db = new Ctx())
        {
          // A stevne may be moved to another arrangement only while no Resultat rows exist for it.
          if (db.Resultat.Any(p => p.StevneId == stevneId)) return false;
          else return true;
        }
      }
      catch (Exception ex)
      {
        sendErrorMsg("SyraDor.SyraDor:checkReAssignArrangement: " + ex.ToString());
        return false;
      }
    }

    public int insertArrangement(Arrangement arrangement)
    {
      try
      {
        using (var db = new Ctx())
        {
          // Both identifiers are generated here and overwrite whatever the caller set: instanceId
          // with length Globals.DbRecordInstanceIdLen, and inrxId as a new Guid string.
          arrangement.instanceId = Util.Util.GetUniqueKey(Globals.DbRecordInstanceIdLen);
          arrangement.inrxId = Guid.NewGuid().ToString();
          db.Arrangement.Add(arrangement);
          db.SaveChanges();
          broadcast(-1, dbObj.Arrangement, dbChangeType.Insert, arrangement.Id, arrangement.navn, 0, 0);
          // After SaveChanges the entity's Id holds the key the database assigned. The -1 return
          // below signals failure.
          return arrangement.Id;
        }
      }
      catch (Exception ex)
      {
        sendErrorMsg("SyraDor.SyraDor:insertArrangement: " + ex.ToString());
        return -1;
      }
    }
    public bool updateArrangement(Arrangement arrangement)
    {
      try
      {
        using (var db = new Ctx())
        {
          // The Any check only queries and does not track an entity, so the following Attach of
          // the caller's object does not clash with a loaded copy.
          if (!db.Arrangement.Any(p => p.Id == arrangement.Id)) return false;
          db.Arrangement.Attach(arrangement);
          // Marking the entity Modified writes every column from the passed object, so fields the
          // caller left unset overwrite stored values.
          db.Entry(arrangement).State = EntityState.Modified;
          db.SaveChanges();
          broadcast(-1, dbObj.Arrangement, dbChangeType.Update, arrangement.Id, arrangement.navn, 0, 0);
          return true;
        }
      }
      catch (Exception ex)
      {
        sendErrorMsg("SyraDor.SyraDor:updateArrangement: " + ex.ToString());
        return false;
      }
    }
    public bool deleteArrangement(int id)
    {
      try
      {
        using (var db = new Ctx())
        {
          if (!db.Arrangement.Any(p => p.Id == id)) return false;
          // Deletion is refused while any Stevne references the arrangement or any of its StartLag
          // has results. Each refusal returns false, just like a missing id.
          if (db.Stevne.Any(p => p.ArrangementId == id)) return false;
          foreach (StartLag st in db.StartLag.Where(p => p.ArrangementId == id))
          {
            if (db.Resultat.Any(k=>k.startLagId == st.Id)) return false;
          }

          db.Arrangement.Remove(db.Arrangement.First(p => p.Id == id));
          db.SaveChanges();
          broadcast(-1, dbObj.Arrangement, dbChangeType.Delete, id, String.Empty, 0, 0);
          return true;
        }
      }
      catch (Exception ex)
      {
        sendErrorMsg("SyraDor.SyraDor:deleteArrangement: " + ex.ToString());
        return false;
      }
    }

    /*******************************************************************/
    //Klubb
    /*******************************************************************/
    public List<KlubbViewNif> getKlubbNifView()
    {
      try
      {
        using (var db = new Ctx())
        {
          // Each club is flattened with its Krets ids (nifId and sa2Id) and sorted by navn in the
          // query.
          return db.Klubb.Select((p) => new KlubbViewNif { 
            navn = p.navn, 
            nifId = p.nifId, 
            nifKretsId = p.Krets.nifId, 
            adresse = p.adresse, 
            epost = p.epost, 
            hjemmeside = p.hjemmeside, 
            kontakt = p.kontakt, 
            kontonr = p.kontonr, 
            kortnavn = p.kortnavn, 
            land = p.land, 
            postnr = p.postnr, 
            sted = p.sted, 
            telefon = p.telefon, 
            oppdatert = p.oppdatert, 
            sa2Id = p.sa2Id, 
            pelnetiaId = p.pelnetiaId, 
            sa2KretsId = p.Krets.sa2Id, 
            inrxId = p.inrxId}).OrderBy((p) => p.navn).ToList(); 
        }
      }
      catch (Exception ex)
      {
        sendErrorMsg("SyraDor.SyraDor:getKlubbNifView: " + ex.ToString());
        return null;
      }
    }
    public List<KlubbPerStevneView> getKlubbStevneView(int stevneId)
    {
      try
      {
        using (var db = new Ctx())
        {
          // The query yields one row per result in the stevne. The in-memory GroupBy on KlubbId
          // then keeps the first row for each club, so 5 results from 2 clubs give 2 rows.
          return db.Resultat.Where(p => p.StevneId == stevneId).Select((p) => new KlubbPerStevneView { 
            Id = p.KlubbId,
            navn = p.Klubb.navn,
            adresse = p.Klubb.adresse,
            epost = p.Klubb.epost,
            postnr = p.Klubb.postnr,
            sted = p.Klubb.sted,
            telefon = p.Klubb.telefon,
            kretsNavn = p.Klubb.Krets.navn,
            kretsId = p.Klubb.KretsId,
            kontonr = p.Klubb.kontonr}).ToList().GroupBy(p=>p.Id).Select(grp => grp.First()).ToList(); 
        }
      }
      catch (Exception ex)
      {
        sendErrorMsg("SyraDor.SyraDor:getKlubbStevneView: " + ex.ToString());
        return null;
      }
    }
    public List<Klubb> getKlubb()
    {
      try
      {
        using (var db = new Ctx())
        {
          // All clubs are loaded first, then sorted in memory, because the strCompareNo comparer
          // is applied to the loaded list.
          return db.Klubb.ToList().OrderBy(v => v.navn, strCompareNo).ToList();
        }
      }
      catch (Exception ex)
      {
        sendErrorMsg("SyraDor.SyraDor:getKlubb: " + ex.ToString());
        return null;
      }
    }
    public List<Klubb> getKlubbInKretsByKlubbId(int klubbId)
    {
      try
      {
        using (var db = new Ctx())
        {
          // An unknown club gives an empty list rather than null. Null is returned only on an
          // error.
          if (!db.Klubb.Any(p => p.Id == klubbId)) return new List<Klubb>();
          int kretsId = db.Klubb.First(p => p.Id == klubbId).KretsId;
          // The result includes the given club itself, together with every other club sharing its
          // KretsId, sorted with strCompareNo.
          return db.Klubb.Where(p => p.KretsId == kretsId).ToList().OrderBy(v => v.navn, strCompareNo).ToList(); ;
        }
      }
      catch (Exception ex)
      {
        sendErrorMsg("SyraDor.SyraDor:getKlubbInKretsByKlubbId: " + ex.ToString());
        return null;
      }
    }
  }
}
