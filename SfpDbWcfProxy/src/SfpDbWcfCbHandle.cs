/*
 * Implements the iSyraDorCallback contract by turning each server callback into a raise of a
 * static event. Any exception a subscriber throws is caught and sent to sendError rather than back
 * to the server. dbChange picks its event from the dbObj value, and notifyElTgtClient hands back
 * what its subscriber returns. ping and msg raise no events. Because the events are static, a
 * handler stays attached until its subscriber removes it.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using WelveVio;
using SyraDor;

namespace SfpDbWcfProxy
{
    /// <summary>
    /// Receives the server's callbacks and raises one static event per table, so every window can
    /// subscribe without holding the proxy. Calls arrive on WCF threads (Register calls ping back
    /// while the caller waits); the subscribers marshal to their own UI thread.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SfpDbWcfCbHandle : iSyraDorCallback
    {
        /// <summary>
        /// Each handler gets the change type, the row id, a name and two extra ids, all passed on
        /// exactly as dbChange received them.
        /// </summary>
        public static event dbChange klubbChange, deltakerChange, lagChange, lagContChange, startLagChange, startLagContChange,
            hovedOvelseChange, ovelseDefChange, resultatChange, stevneChange, importChange, arrangementChange,
            baneChange, baneLokChange, baneTypeChange, klasseChange, mKlasseChange, premieringChange, premieringStevneChange;
        public static event notify shutdownInfo;
        public static event notifyElTgt notifyElTgt;
        public static event message sendError;

        public void msg(string msg)
        {
            // Server messages are only written to the debug log file, and no event is raised for
            // them.
            Util.FileLog.saveLogToFile(Globals.LogFileDebugPath, "SfpDbWcfProxy.SfpDbWcfCbHandle:msg: " + msg);
        }

        public bool ping()
        {
            // Returns true with no work and no events, so it answers even when nothing has
            // subscribed.
            return true;
        }

        public void shutdown()
        {
            try
            {
                // With no subscriber this does nothing, so a shutdown notice can pass unseen.
                shutdownInfo?.Invoke();
            }
            catch (Exception e)
            {
                sendErrorMsg("SfpDbWcfProxy.SfpDbWcfCbHandle:shutdown: " + e.ToString());
            }
        }

        public bool notifyElTgtClient(List<Object> information)
        {
            try
            {
                // With no subscriber the answer is false. With several subscribers, only the last
                // handler's return value is kept.
                return notifyElTgt?.Invoke(information) ?? false;
            }
            catch (Exception e)
            {
                sendErrorMsg("SfpDbWcfProxy.SfpDbWcfCbHandle:notifyElTgtClient: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// The case pairs of dbObj go to different events: Lag (team) to lagChange, lag (membership)
        /// and ResultatPam to lagContChange; StartLag to startLagChange, startLag (place) to
        /// startLagContChange; Arrangement to arrangementChange, arrangement (import) to importChange.
        /// </summary>
        public void dbChange(dbObj dbObj, dbChangeType changeObj, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                // Stays null for any dbObj value the switch does not list, so such changes are
                // dropped without an error.
                dbChange ev = null;
                switch (dbObj)
                {
                    case dbObj.klubb: ev = klubbChange; break;
                    case dbObj.Deltaker: ev = deltakerChange; break;
                    case dbObj.Lag: ev = lagChange; break;
                    case dbObj.lag:
                    case dbObj.ResultatPam: ev = lagContChange; break;
                    case dbObj.StartLag: ev = startLagChange; break;
                    case dbObj.startLag: ev = startLagContChange; break;
                    case dbObj.Resultat: ev = resultatChange; break;
                    case dbObj.Stevne: ev = stevneChange; break;
                    case dbObj.hovedOvelse: ev = hovedOvelseChange; break;
                    case dbObj.ovelseDef: ev = ovelseDefChange; break;
                    case dbObj.Arrangement: ev = arrangementChange; break;
                    case dbObj.arrangement: ev = importChange; break;
                    case dbObj.bane: ev = baneChange; break;
                    case dbObj.baneLok: ev = baneLokChange; break;
                    case dbObj.baneType: ev = baneTypeChange; break;
                    case dbObj.Klasse: ev = klasseChange; break;
                    case dbObj.Mklasse: ev = mKlasseChange; break;
                    case dbObj.premiering: ev = premieringChange; break;
                    case dbObj.PremieringStevne: ev = premieringStevneChange; break;
                }
                // Invoking the local copy means a handler removed on another WCF thread after the
                // switch cannot make this call fail.
                ev?.Invoke(changeObj, id, name, extraId1, extraId2);
            }
            catch (Exception e)
            {
                sendErrorMsg("SfpDbWcfProxy.SfpDbWcfCbHandle:dbChange: " + e.ToString());
            }
        }

        private static void sendErrorMsg(string s)
        {
            // Without a sendError subscriber the message is lost. A throw from a sendError handler
            // leaves the callback, because every caller runs this inside its catch block.
            sendError?.Invoke(s);
        }
    }
}
