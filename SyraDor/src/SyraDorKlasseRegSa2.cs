/*
 * Methods of a partial service class that read and write class registrations through an Entity
 * Framework Core context. One query lists the start rows of an arrangement. Two write methods turn
 * external sa2Id strings for participant, discipline and class into local integer Ids, then insert
 * or update the KlasseReg row for that participant and discipline pair; the list version saves
 * once after its loop. Each public method catches any exception, reports it through sendErrorMsg
 * and returns null or nothing, so callers see a failure only as a null list or as no change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using SyneTro;
using Microsoft.EntityFrameworkCore;

namespace SyraDor
{
    public partial class SyraDor : iSyraDor
    {
        /// <summary>
        /// Rows are filtered on ArrangementId; rangId and ovVariant are taken from each row's
        /// related HovedOvelse. Rows with equal nr are ordered by dato.
        /// </summary>
        public List<SyneTro.StartLagViewLive> getStartLagViewLiveByArrId(int arrId)
        {
            try
            {
                using (var db = new SyneTro.Ctx())
                {
                    var q5 = db.StartLag.Where(p => p.ArrangementId == arrId)
                        .Select(p => new SyneTro.StartLagViewLive() { Id = p.Id, instanceId = p.instanceId, nr = p.nr, dato=p.dato, 
                            rangId = p.HovedOvelse.RangeringId, ovVariant= p.HovedOvelse.ovVariant, inrxId=p.inrxId })
                        .OrderBy(v => v.nr).ThenBy(w=>w.dato);
                    return q5.ToList();
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getStartLagViewLiveByArrId: " + ex.ToString());
                // Failure yields null, not an empty list, so callers must check for null before
                // use.
                return null;
            }
        }

        /// <summary>
        /// If any of the three sa2Id values has no match, the method returns without writing
        /// anything and without reporting an error.
        /// </summary>
        public void insertOrUpdateKlasseRegSa2(string deltakerSa2Id, string ovelseDefSa2Id, string klasseSa2Id) 
        {
            try
            {
                using (var db = new SyneTro.Ctx())
                {
                    if (db.Deltaker.Any(p=>p.sa2Id.Equals(deltakerSa2Id)))
                    {
                        if (db.OvelseDef.Any(p => p.sa2Id.Equals(ovelseDefSa2Id)))
                        {
                            if (db.Klasse.Any(p => p.sa2Id.Equals(klasseSa2Id)))
                            {
                                // Each Id is read with a second query after its Any check. If
                                // several rows share an sa2Id, First takes whichever comes first.
                                int deltakerId = db.Deltaker.First(p => p.sa2Id.Equals(deltakerSa2Id)).Id;
                                int ovelseDefId = db.OvelseDef.First(p => p.sa2Id.Equals(ovelseDefSa2Id)).Id;
                                int klasseId = db.Klasse.First(p => p.sa2Id.Equals(klasseSa2Id)).Id;
                                // A registration is keyed by participant and discipline; the class
                                // is the value that gets replaced, so a pair has at most one class
                                // through this method.
                                if (!db.KlasseReg.Any(p => p.DeltakerId == deltakerId && p.OvelseDefId == ovelseDefId))
                                {
                                    //no registration for given participant in given discipline = insert
                                    db.KlasseReg.Add(new SyneTro.KlasseReg() { DeltakerId = deltakerId, OvelseDefId = ovelseDefId, KlasseId = klasseId });
                                }
                                else
                                {
                                    //Exists, so update it.
                                    SyneTro.KlasseReg reg = db.KlasseReg.First(p => p.DeltakerId == deltakerId && p.OvelseDefId == ovelseDefId);
                                    reg.KlasseId = klasseId;
                                }
                                // Placed inside the innermost check, so the save only runs once
                                // all three lookups have succeeded.
                                db.SaveChanges();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:insertOrUpdateKlasseRegSa2: " + ex.ToString());
                return;
            }
        }


        /// <summary>
        /// Each item is matched on its own; an item whose personId, disciplineId or classId is
        /// unknown is skipped and the rest still go through.
        /// </summary>
        public void insertOrUpdateKlasseRegSa2List(List<SyneTro.KlasseRegUpdateSa2View> klasseList)
        {
            try
            {
                using (var db = new SyneTro.Ctx())
                {
                    // A null list throws here, and the catch below reports it.
                    foreach (var klasse in klasseList)
                    {
                        if (db.Deltaker.Any(p => p.sa2Id.Equals(klasse.personId)))
                        {
                            if (db.OvelseDef.Any(p => p.sa2Id.Equals(klasse.disciplineId)))
                            {
                                if (db.Klasse.Any(p => p.sa2Id.Equals(klasse.classId)))
                                {
                                    int deltakerId = db.Deltaker.First(p => p.sa2Id.Equals(klasse.personId)).Id;
                                    int ovelseDefId = db.OvelseDef.First(p => p.sa2Id.Equals(klasse.disciplineId)).Id;
                                    int klasseId = db.Klasse.First(p => p.sa2Id.Equals(klasse.classId)).Id;
                                    // Rows added in earlier iterations exist only among the
                                    // tracked entries until SaveChanges, so Local is checked
                                    // before the database query.
                                    if (!db.KlasseReg.Local.Any(p => p.DeltakerId == deltakerId && p.OvelseDefId == ovelseDefId) && !db.KlasseReg.Any(p => p.DeltakerId == deltakerId && p.OvelseDefId == ovelseDefId))
                                    {
                                        //no registration for given participant in given discipline = insert
                                        db.KlasseReg.Add(new SyneTro.KlasseReg() { DeltakerId = deltakerId, OvelseDefId = ovelseDefId, KlasseId = klasseId });
                                    }
                                    else
                                    {
                                        //Exists, so update it.
                                        SyneTro.KlasseReg reg = db.KlasseReg.Local.FirstOrDefault(p => p.DeltakerId == deltakerId && p.OvelseDefId == ovelseDefId) ?? db.KlasseReg.First(p => p.DeltakerId == deltakerId && p.OvelseDefId == ovelseDefId);
                                        // Changing a tracked entity is enough; SaveChanges below
                                        // writes the new KlasseId.
                                        reg.KlasseId = klasseId;
                                    }
                                }
                            }
                        }
                    }
                    // Runs even when no item matched; with nothing tracked it writes nothing. If
                    // the same participant and discipline pair appears twice, the first occurrence
                    // is only Added and not yet saved, so it is found among the tracked (Local)
                    // rows and the later occurrence updates it.
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // All changes from the batch are written by a single SaveChanges, so an exception
                // in the loop leaves nothing saved.
                sendErrorMsg("SyraDor.SyraDor:insertOrUpdateKlasseRegSa2List: " + ex.ToString());
                return;
            }
        }











        /// <summary>
        /// Forwards the text to the sendInfo handler only when one is set. An exception thrown by
        /// that handler is passed on to sendError.
        /// </summary>
        private void sendInfoMsg(string s)
        {
            try
            {
                if (sendInfo != null)
                    sendInfo(s);
            }
            catch (Exception ex)
            {
                sendError("SyraDor.SyraDor:sendInfoMsg: " + ex.ToString());
            }
        }

        /// <summary>
        /// A handler that throws is called once more with a description of its own exception. If
        /// that second call also throws, the exception leaves this method.
        /// </summary>
        private void sendErrorMsg(string s)
        {
            try
            {
                if (sendError != null)
                    sendError(s);
            }
            catch (Exception ex)
            {
                sendError("SyraDor.SyraDor:sendErrorMsg: " + ex.ToString());
            }
        }
    }
}
