/*
 * Implements a duplex WCF service, created as a single instance that handles calls concurrently,
 * on top of an EF Core SQLite context. It keeps a static registry of client callback connections.
 * Register and SetActiveStevne add to it, UnRegister removes from it, Shutdown notifies every
 * entry, and broadcast or broadcastArr push database-change notices to RES clients filtered by
 * stevne or arrangement id. Sends that fail are parked in a second list and purged once the
 * broadcast loop has finished. The remaining methods gather lookup views for clients, either by
 * querying the context directly or by combining other query methods of the partial class, and
 * return an empty view or null on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Reflection;
using System.Timers;
using Microsoft.EntityFrameworkCore;
using Util;
using WelveVio;
using SyneTro;
using TelleBex;

namespace SyraDor
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public partial class SyraDor : iSyraDor
    {
        /// <summary>
        /// Registry shared by every call. Entries are matched on their connection member, so the
        /// list holds one entry per callback channel. Register, UnRegister, SetActiveStevne,
        /// Shutdown and the broadcasts touch it under lock(clientCons).
        /// </summary>
        private static List<ClientConnection> clientCons;
        /// <summary>
        /// Connections whose send failed during a broadcast. They are collected here instead of
        /// being removed at once, because the broadcast is still enumerating clientCons at that
        /// moment and removing from it would throw. cleanFailedCons empties this list afterwards.
        /// </summary>
        private static List<ClientConnection> clientConsToDelete;

        /// <summary>
        /// Runs the one-time setup. Any exception is reported and swallowed, so the instance still
        /// exists even if the database step failed before the lists were created.
        /// </summary>
        public SyraDor()
        {
            try
            {
                // The native SQLite provider has to be initialised before the first Ctx opens a
                // connection.
                SQLitePCL.Batteries.Init();

                using (Ctx ctx = new Ctx())
                {
                    // EnsureCreated returns true only when it actually created the database, so
                    // the default configuration is written on first start and never over existing
                    // data.
                    if (ctx.Database.EnsureCreated())
                    {
                        DefDbConfig defDbConfig = new DefDbConfig();

                        defDbConfig.fillDefaultConf();
                    }
                }

                // Both lists are static but assigned here, so constructing another instance
                // replaces them and forgets every registered client.
                clientCons = new List<ClientConnection>();
                clientConsToDelete = new List<ClientConnection>();
                // Case-insensitive comparison that follows Norwegian Bokmål culture rules; the
                // second argument, true, turns on ignoreCase.
                strCompareNo = StringComparer.Create(new System.Globalization.CultureInfo("nb-NO"), true);

            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:SyraDor: " + ex.ToString());
            }
        }

        /// <summary>
        /// Shutdown is static and cannot use instance helpers, so it raises sendError directly.
        /// With ?.Invoke that does nothing when no handler is attached.
        /// </summary>
        public static event message sendInfo;
        public static event message sendError;

        private StringComparer strCompareNo;

        /// <summary>
        /// Returns the duplex callback channel of the client making the current call. It only works
        /// inside a service operation, because OperationContext.Current is null elsewhere.
        /// </summary>
        private iSyraDorCallback Callback
        {
            get { return OperationContext.Current.GetCallbackChannel<iSyraDorCallback>(); }
        }

        /// <summary>
        /// Exercises both directions of the duplex channel: it first calls back to the caller, then
        /// returns the reply.
        /// </summary>
        public string echo(string str)
        {
            Callback.msg("Message from callback");
            return "From server: " + str;
        }
        /// <summary>
        /// Passes -1 as the filter so that every RES client gets the notice whatever stevne is
        /// active. The imported stevneId travels as the item id of an arrangement updateItem.
        /// </summary>
        public bool NotifyImport(int stevneId)
        {
            try
            {
                broadcast(-1, dbObj.arrangement, dbChangeType.updateItem, stevneId, String.Empty, 0, 0);
                return true;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:NotifyImport: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Reaching the method at all shows the channel works, so the body only returns true.
        /// </summary>
        public bool Ping()
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:Ping: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Compares the client's string exactly and case-sensitively with the version of the
        /// running assembly. A null version throws inside the try and yields false.
        /// </summary>
        public bool CheckVersion(string version)
        {
            try
            {
                if (version.Equals(Cmn.getVersion(Assembly.GetExecutingAssembly())))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:CheckVersion: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Static, so it can be called without a service instance. It holds the registry lock for
        /// the whole loop, which keeps Register and UnRegister from changing the list while clients
        /// are being told to stop.
        /// </summary>
        public static void Shutdown()
        {
            try
            {
                lock (clientCons)
                {
                    if (Globals.DebugTrace)
                    {
                        FileLog.saveLogToFile(Globals.LogFileDebug, "Shutdown:clientCons.Count: " + clientCons.Count.ToString());
                    }
                    foreach (ClientConnection item in clientCons)
                    {
                        try
                        {
                            if (Globals.DebugTrace)
                            {
                                FileLog.saveLogToFile(Globals.LogFileDebug, "Send Shutdown " + item.IpAddress + ": " + item.Port);
                            }
                            // The inner catch only absorbs a channel that is aborted or disposed,
                            // so the remaining clients are still notified. Any other exception
                            // leaves the loop and reaches the outer catch.
                            item.connection.shutdown();
                        }
                        catch (Exception e) when (e is CommunicationObjectAbortedException || e is ObjectDisposedException) // how Mono reports an aborted channel
                        {
                            FileLog.saveLogToFile(Globals.LogFileDebug, "Shutdown: Failed to connect to " + item.IpAddress + ":" + item.Port);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                sendError?.Invoke("SyraDor.SyraDor:Shutdown: ERROR: " + ex.ToString());
            }
        }

        /// <summary>
        /// Only RES clients are tracked; other client types get true with nothing changed. An
        /// existing entry has both ids updated. A RES client without an entry is added here even if
        /// it never called Register.
        /// </summary>
        public bool SetActiveStevne(clientType client, int stevneId, int arrId)
        {
            try
            {
                if (client == clientType.RES)
                {

                    // This object mainly supplies the caller's connection and endpoint. When an
                    // entry for that channel already exists, only the ids are copied into it and
                    // the new object is discarded.
                    ClientConnection conn = new ClientConnection(OperationContext.Current, stevneId, arrId, client);
                    if (Globals.DebugTrace)
                    {
                        FileLog.saveLogToFile(Globals.LogFileDebug, "SetActiveStevne: id:" + stevneId.ToString() + ": " + conn.IpAddress + ":" + conn.Port);
                    }


                    lock (clientCons)
                    {
                        if (clientCons.Any(p => p.connection == conn.connection))
                        {
                            clientCons.First(p => p.connection == conn.connection).stevneId = stevneId;
                            clientCons.First(p => p.connection == conn.connection).arrId = arrId;
                        }
                        else
                        {
                            clientCons.Add(conn);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:SetActiveStevne: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Authenticates by decrypting both the stored password and the supplied one with
        /// WcfCipherKey and comparing the plaintexts. A failed attempt is logged even when debug
        /// tracing is off.
        /// </summary>
        public bool Register(clientType client, string encrPassword)
        {
            try
            {
                ClientConnection conn = new ClientConnection(OperationContext.Current, -1, -1, client);
                if (Globals.DebugTrace)
                {
                    FileLog.saveLogToFile(Globals.LogFileDebug, "Register: " + conn.IpAddress + ":" + conn.Port);
                }

                TelleBexHandle cfgHandle = new TelleBexHandle();
                string userPassword = StringCipher.Decrypt(cfgHandle.getConfig().SrvClientCom.Password, Globals.WcfCipherKey);

                // If the supplied value cannot be decrypted, the resulting exception lands in the
                // catch and the call also returns false.
                if (!StringCipher.Decrypt(encrPassword, Globals.WcfCipherKey).Equals(userPassword))
                {
                    FileLog.saveLogToFile(Globals.LogFileDebug, "Register: " + conn.IpAddress + ":" + conn.Port + ", Auth failed!");

                    return false; //ingen tilgang
                }

                lock (clientCons)
                {
                    if (Globals.DebugTrace)
                        {
                            FileLog.saveLogToFile(Globals.LogFileDebug, "Register1:clientCons.Count: " + clientCons.Count.ToString());
                        }
                    if (clientCons.Any(p => p.connection == conn.connection))
                    {
                        // Re-registering resets stevneId to -1, so the client gets only unfiltered
                        // broadcasts until it calls SetActiveStevne again. Its arrId is left as it
                        // was.
                        clientCons.First(p => p.connection == conn.connection).stevneId = -1;
                    }
                    else
                    {
                        clientCons.Add(conn);
                    }
                    if (Globals.DebugTrace)
                    {
                        FileLog.saveLogToFile(Globals.LogFileDebug, "Register2:clientCons.Count: " + clientCons.Count.ToString());
                    }
                }
                // The ping runs after the lock is released. The entry stays in the list whatever
                // the ping returns; if the ping throws, the catch returns false.
                if (conn.connection.ping()) //returnerer tru hvis tilkoblingen fungerer
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:Register: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// The client type and ids given here are placeholders; the object only supplies the
        /// caller's connection for matching. At most one entry is removed, and the call returns
        /// true even when the caller was not registered.
        /// </summary>
        public bool UnRegister()
        {
            try
            {
                ClientConnection conn = new ClientConnection(OperationContext.Current, -1, -1, clientType.nil);
                lock (clientCons)
                {
                    if (Globals.DebugTrace)
                    {
                        FileLog.saveLogToFile(Globals.LogFileDebug, "UnRegister: " + conn.IpAddress + ":" + conn.Port);
                        FileLog.saveLogToFile(Globals.LogFileDebug, "UnRegister1:clientCons.Count: " + clientCons.Count.ToString());
                    }
                    if (clientCons.Any(p => p.connection == conn.connection))
                    {
                        clientCons.Remove(clientCons.First(p => p.connection == conn.connection));
                    }
                    if (Globals.DebugTrace)
                    {
                        FileLog.saveLogToFile(Globals.LogFileDebug, "UnRegister2:clientCons.Count: " + clientCons.Count.ToString());
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:UnRegister: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// stevneId -1 means every RES client. For example, with client A on stevne 5, B on 7 and C
        /// just registered (-1), broadcast(5, …) reaches only A, while broadcast(-1, …) reaches A,
        /// B and C.
        /// </summary>
        private void broadcast(int stevneId, dbObj dbObject, dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                lock (clientCons)
                {
                    // Where is lazy, so the filter runs during the foreach while the lock is held.
                    // Every send therefore happens inside the lock, one client after another.
                    IEnumerable<ClientConnection> conns = clientCons.Where(p => p.client == clientType.RES);

                    foreach (var item in conns)
                    {
                        if (stevneId == item.stevneId || stevneId == -1)
                        {
                            sndBroadcast(item, dbObject, changeType, id, name, extraId1, extraId2);
                        }

                    }
                }
                // The locks are taken in the order clientCons, then clientConsToDelete.
                // sndBroadcast takes only the second lock while the caller already holds the
                // first, so both paths use the same order.
                lock (clientCons)
                lock (clientConsToDelete)
                {
                    if (clientConsToDelete.Count > 0)
                    {
                        cleanFailedCons();
                    }
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:broadcast: " + ex.ToString());
            }
        }

        /// <summary>
        /// Same flow as broadcast, but it filters on the arrangement id set by SetActiveStevne.
        /// arrId -1 reaches every RES client; otherwise only clients whose arrId matches exactly.
        /// </summary>
        private void broadcastArr(int arrId, dbObj dbObject, dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                lock (clientCons)
                {
                    IEnumerable<ClientConnection> conns = clientCons.Where(p => p.client == clientType.RES);

                    foreach (var item in conns)
                    {
                        if (arrId == item.arrId || arrId == -1)
                        {
                            sndBroadcast(item, dbObject, changeType, id, name, extraId1, extraId2);
                        }

                    }
                }
                lock (clientCons)
                lock (clientConsToDelete)
                {
                    if (clientConsToDelete.Count > 0)
                    {
                        cleanFailedCons();
                    }
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:broadcastArr: " + ex.ToString());
            }
        }

        /// <summary>
        /// Callers already hold both locks, and Monitor is re-entrant, so the nested
        /// lock(clientCons) does not block. A connection queued twice is removed once; the second
        /// Remove finds nothing and returns false without throwing.
        /// </summary>
        private void cleanFailedCons()
        {
            try
            {
                foreach (var item in clientConsToDelete)
                {
                    if (Globals.DebugTrace)
                    {
                        FileLog.saveLogToFile(Globals.LogFileDebug, "Deleting: " + item.IpAddress + ": " + item.Port);
                    }
                    lock (clientCons)
                    {
                        clientCons.Remove(item);
                    }

                }
                if (Globals.DebugTrace)
                {
                    FileLog.saveLogToFile(Globals.LogFileDebug, "Clear delete queue.");
                }
                // The queue is cleared only after every entry has been removed. If Remove throws
                // partway, the catch is reached first and the queue keeps its entries for the next
                // broadcast.
                clientConsToDelete.Clear();
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:cleanFailedCons: " + ex.ToString());
            }
        }

        /// <summary>
        /// Sends one change notice over a client's callback channel. Timeout, protocol, aborted and
        /// disposed failures queue the client for removal. Any other exception is only reported
        /// through the outer catch, and the client stays registered.
        /// </summary>
        private void sndBroadcast(ClientConnection conn, dbObj dbObject, dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (Globals.DebugTrace)
                {
                    FileLog.saveLogToFile(Globals.LogFileDebug, "sndBroadcast " + conn.IpAddress + ": " + conn.Port);

                }

                try
                {
                    // dbChange passes all six values through to the client unchanged; this service
                    // gives name and the two extra ids no meaning of its own.
                    conn.connection.dbChange(dbObject, changeType, id, name, extraId1, extraId2);


                }
                catch (System.TimeoutException ex)
                {
                    FileLog.saveLogToFile(Globals.LogFileDebug, ex.ToString() + "\r\nSystem.TimeoutException: sndBroadcast failed. Marking for deletion: " + conn.IpAddress + ": " + conn.Port);
                    lock (clientConsToDelete)
                    {
                        clientConsToDelete.Add(conn);
                    }
                }
                catch (System.ServiceModel.ProtocolException ex)
                {
                    FileLog.saveLogToFile(Globals.LogFileDebug, ex.ToString() + "\r\nSystem.ServiceModel.ProtocolException: sndBroadcast failed. Marking for deletion: " + conn.IpAddress + ": " + conn.Port);
                    lock (clientConsToDelete)
                    {
                        clientConsToDelete.Add(conn);
                    }
                }
                catch (Exception ex) when (ex is System.ServiceModel.CommunicationObjectAbortedException || ex is ObjectDisposedException) // how Mono reports an aborted channel
                {

                    FileLog.saveLogToFile(Globals.LogFileDebug, ex.ToString() + "\r\nSystem.ServiceModel.CommunicationObjectAbortedException: sndBroadcast failed. Marking for deletion: " + conn.IpAddress + ": " + conn.Port);
                    lock (clientConsToDelete)
                    {
                        clientConsToDelete.Add(conn);
                    }

                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:sndBroadcast: " + ex.ToString());
            }
        }

        /// <summary>
        /// Lists every registered client and marks the caller's own entry with current = true. The
        /// match needs both the IP address and the port, so another client on the same host appears
        /// with current = false.
        /// </summary>
        public List<RemClientConnection> getConnectedClients()
        {
            try
            {
                List<RemClientConnection> results = new List<RemClientConnection>();
                // The caller's address and port come from the incoming message property. When that
                // property is absent, they are built from the channel's remote address URI.
                RemoteEndpointMessageProperty remoteEndpointProperty = (OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty) ?? new RemoteEndpointMessageProperty(OperationContext.Current.Channel.RemoteAddress.Uri.Host, OperationContext.Current.Channel.RemoteAddress.Uri.Port);

                foreach (var item in clientCons)
                {
                    if (item.IpAddress.Equals(remoteEndpointProperty.Address))
                    {
                        // ClientConnection stores the port as a string, so the remote port is
                        // converted with ToString before the comparison. For example, 52011
                        // matches "52011".
                        if (item.Port.Equals(remoteEndpointProperty.Port.ToString()))
                        {
                            results.Add(new RemClientConnection() { client = item.client, ipAddress = item.IpAddress, port = item.Port, current = true });
                        }
                        else
                        {
                            results.Add(new RemClientConnection() { client = item.client, ipAddress = item.IpAddress, port = item.Port, current = false });
                        }
                    }
                    else
                    {
                        results.Add(new RemClientConnection() { client = item.client, ipAddress = item.IpAddress, port = item.Port, current = false });
                    }
                }
                return results;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getConnectedClients: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Checks whether a participant can be moved from exercise definition currOvId to newOvId.
        /// If either definition or the KlasseNone class is missing, First throws and the method
        /// returns null.
        /// </summary>
        public PamKontrView getPamKontrSave(int currOvId, int newOvId, int stevneId, int deltakerId, int lagId1, int lagId2)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    PamKontrView pamKontr = new PamKontrView();
                    // True when both exercise definitions belong to the same main exercise, by
                    // comparing their HovedOvelseId values.
                    pamKontr.sameHovedOvelseId = ctx.OvelseDef.First(p => p.Id == currOvId).HovedOvelseId == ctx.OvelseDef.First(p => p.Id == newOvId).HovedOvelseId;
                    pamKontr.inOvelse = ctx.Resultat.Any(p => p.StevneId == stevneId && p.DeltakerId == deltakerId && p.OvelseDefId == newOvId);
                    pamKontr.emptyMklasseId = ctx.Mklasse.First(p => p.navn == Globals.KlasseNone).Id;
                    // Counts results across the whole table with this lagId1, not only those of
                    // the given stevne. With a limit of 6, six existing rows already mark the
                    // group as full.
                    pamKontr.fullLag1 = ctx.Resultat.Count(p => p.lagId1 == lagId1) >= Globals.MaxLagDelt ? true : false;
                    pamKontr.fullLag2 = ctx.Resultat.Count(p => p.lagId2 == lagId2) >= Globals.MaxLagDelt ? true : false;
                    pamKontr.inStartLag = false; //ignorerer i denne sjekken    
                    pamKontr.klubbId = 0; //Ignorerer i denne sjekken

                    return pamKontr;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getPamKontrSave: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Checks a new entry of a participant in exercise ovId. The flags are built the same way
        /// as in getPamKontrSave, but here inStartLag and klubbId are filled in, while
        /// sameHovedOvelseId is left false.
        /// </summary>
        public PamKontrView getPamKontrNew(int ovId, int stevneId, int deltakerId, int lagId1, int lagId2, int startLagId)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    PamKontrView pamKontr = new PamKontrView();
                    pamKontr.inOvelse = ctx.Resultat.Any(p => p.StevneId == stevneId && p.DeltakerId == deltakerId && p.OvelseDefId == ovId);
                    pamKontr.emptyMklasseId = ctx.Mklasse.First(p => p.navn == Globals.KlasseNone).Id;
                    pamKontr.fullLag1 = ctx.Resultat.Count(p => p.lagId1 == lagId1) >= Globals.MaxLagDelt ? true : false;
                    pamKontr.fullLag2 = ctx.Resultat.Count(p => p.lagId2 == lagId2) >= Globals.MaxLagDelt ? true : false;
                    // Looks across all stevner for any result of this participant in the given
                    // start group.
                    pamKontr.inStartLag = ctx.Resultat.Any(p => p.DeltakerId == deltakerId && p.startLagId == startLagId); 
                    pamKontr.klubbId = ctx.Deltaker.First(p => p.Id == deltakerId).KlubbId;
                    pamKontr.sameHovedOvelseId = false; //ignorerer i denne sjekken
                    if (pamKontr.inOvelse == true)
                    {
                        // Runs only when inOvelse is true, so First will find the row that Any has
                        // just matched.
                        int curStartLagId = ctx.Resultat.First(p => p.StevneId == stevneId && p.DeltakerId == deltakerId && p.OvelseDefId == ovId).startLagId;
                        // FirstOrDefault gives 0 as the number when the start group row no longer
                        // exists.
                        pamKontr.startLagNr = ctx.StartLag.Where(p => p.Id == curStartLagId).Select(p => p.nr).FirstOrDefault();
                    }

                    return pamKontr;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getPamKontrNew: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Collects every input needed for result calculation from the other query methods. On
        /// failure it returns an empty view instead of null.
        /// </summary>
        public CalcResultView getCalcResultParams(int stevneId)
        {
            try
            {
                CalcResultView calcResultView = new CalcResultView();
                calcResultView.info = this.getInfoRecord();
                calcResultView.stevne = this.getStevneById(stevneId);
                calcResultView.klasser = this.getKlasse();
                calcResultView.mKlasser = this.getMklasse();
                calcResultView.hovedOvelser = this.getHovedOvelseDistByStevneId(stevneId);
                calcResultView.premieConf = this.getPremieringStevneByStevneId(stevneId);

                return calcResultView;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getCalcResultParams: " + ex.ToString());
                return new CalcResultView();
            }
        }

        /// <summary>
        /// nm switches the result source to the query method for new champions. When no results are
        /// found, the other fields keep their defaults and the club name is not looked up.
        /// </summary>
        public CalcPrizeReportView getCalcPrizeReportParams(int stevneId, int arrKlubbId, bool nm)
        {
            try
            {
                using (Ctx ctx = new Ctx())
                {
                    CalcPrizeReportView calcPrizeReportView = new CalcPrizeReportView();
                    if (nm) //nye mestere
                    {
                        calcPrizeReportView.resultatAll = this.getResultatViewAllNmMest(stevneId);
                    }
                    else
                    {
                        calcPrizeReportView.resultatAll = this.getResultatViewAll(stevneId);
                    }

                    if (calcPrizeReportView.resultatAll.Any())
                    {
                        // The distinct definition ids turn Contains into a single set query, so
                        // each exercise definition used in the results is loaded once.
                        List<int> ovelseDefId = calcPrizeReportView.resultatAll.Select(l => l.ovelseDefId).Distinct().ToList();
                        calcPrizeReportView.ovelseDef = ctx.OvelseDef.Where(p => ovelseDefId.Contains(p.Id)).ToList();

                        calcPrizeReportView.hovedOvelser = this.getHovedOvelseDistByStevneId(stevneId);
                        calcPrizeReportView.premieConf = this.getPremieringStevneByStevneId(stevneId);
                        calcPrizeReportView.klubber = this.getKlubbStevneView(stevneId);


                        // First throws when arrKlubbId does not exist. The catch then replaces the
                        // whole view, including the results already loaded, with an empty one.
                        calcPrizeReportView.arrKlubbNavn = ctx.Klubb.First(p => p.Id == arrKlubbId).navn;
                    }


                    return calcPrizeReportView;
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getCalcPrizeReportParams: " + ex.ToString());
                return new CalcPrizeReportView();
            }
        }

        /// <summary>
        /// Depends on the stevne existing: its KlubbId is read right away to load the organising
        /// club, and a missing stevne ends in the empty fallback view.
        /// </summary>
        public CalcEmailInfoView getCalcEmailInfoParams(int stevneId)
        {
            try
            {
                CalcEmailInfoView calcEmailInfoView = new CalcEmailInfoView();
                calcEmailInfoView.stevne = this.getStevneById(stevneId);
                calcEmailInfoView.arrKlubb = this.getKlubbById(calcEmailInfoView.stevne.KlubbId);
                calcEmailInfoView.klubber = this.getKlubbStevneView(stevneId);
                calcEmailInfoView.kretser = this.getKrets();
                calcEmailInfoView.deltakere = this.getDeltakerByStevneId(stevneId);


                return calcEmailInfoView;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getCalcEmailInfoParams: " + ex.ToString());
                return new CalcEmailInfoView();
            }
        }

        /// <summary>
        /// deltCount comes from a distinct count, so a participant with several starts counts once,
        /// whereas startCount counts every result row of the stevne.
        /// </summary>
        public CalcIndResView getCalcIndResParams(int deltId, int stevneId)
        {
            try
            {
                CalcIndResView calcIndResView = new CalcIndResView();
                calcIndResView.delt = this.getDeltakerById(deltId);
                calcIndResView.stevne = this.getStevneById(stevneId);
                calcIndResView.arrKlubb = this.getKlubbById(calcIndResView.stevne.KlubbId);
                calcIndResView.deltCount = this.getResultatCountByStevneIdDistinct(stevneId); //Antall deltakere
                calcIndResView.startCount = this.getResultatCountByStevneId(stevneId); //Antall starter
                calcIndResView.resInfoList = this.getResultatViewByStevneDeltakerComplete(stevneId, deltId);

                return calcIndResView;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getCalcIndResParams: " + ex.ToString());
                return new CalcIndResView();
            }
        }

        /// <summary>
        /// Builds the same view from a single result: the stevne id is taken from that result, delt
        /// is not set, and resInfoList gets only this one entry.
        /// </summary>
        public CalcIndResView getCalcIndResParamsByResId(int resId)
        {
            try
            {
                var resView = this.getResultatViewByResultatId(resId);
                CalcIndResView calcIndResView = new CalcIndResView();
                calcIndResView.stevne = this.getStevneById(resView.stevneId);
                calcIndResView.arrKlubb = this.getKlubbById(calcIndResView.stevne.KlubbId);
                calcIndResView.deltCount = this.getResultatCountByStevneIdDistinct(resView.stevneId); //Antall deltakere
                calcIndResView.startCount = this.getResultatCountByStevneId(resView.stevneId); //Antall starter
                calcIndResView.resInfoList.Add(resView);

                return calcIndResView;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getCalcIndResParamsByResId: " + ex.ToString());
                return new CalcIndResView();
            }
        }

        /// <summary>
        /// The start groups come from the stevne's arrangement. incomplete chooses between the two
        /// result queries and is also passed on to the one that includes incomplete groups.
        /// </summary>
        public CalcStartLagView getCalcStartLagParams(int stevneId, bool incomplete, bool fNameFirst)
        {
            try
            {
                CalcStartLagView calcStartLagView = new CalcStartLagView();
                calcStartLagView.stevne = this.getStevneById(stevneId);
                calcStartLagView.arrKlubb = this.getKlubbById(calcStartLagView.stevne.KlubbId);
                calcStartLagView.startLagList = this.getStartLagByArrId(calcStartLagView.stevne.ArrangementId);
                if (incomplete) //Gå gjennom alle skiver, også de med inkomplette startlag
                {
                    calcStartLagView.resViewStartLagList = this.getResultatViewByArrangementIncomplete(calcStartLagView.stevne.ArrangementId, fNameFirst, incomplete);
                }
                else //Kun komplette startlag
                {
                    calcStartLagView.resViewStartLagList = this.getResultatViewByArrangement(calcStartLagView.stevne.ArrangementId, fNameFirst);
                }

                return calcStartLagView;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getCalcStartLagParams: " + ex.ToString());
                return new CalcStartLagView();
            }
        }

        /// <summary>
        /// Only the start group list is filtered by startlagAge; the result list is built exactly
        /// as in getCalcStartLagParams.
        /// </summary>
        public CalcStartLagView getCalcStartLagAgeParams(int stevneId, bool incomplete, bool fNameFirst, int startlagAge)
        {
            try
            {
                CalcStartLagView calcStartLagView = new CalcStartLagView();
                calcStartLagView.stevne = this.getStevneById(stevneId);
                calcStartLagView.arrKlubb = this.getKlubbById(calcStartLagView.stevne.KlubbId);
                calcStartLagView.startLagList = this.getStartLagByArrId(calcStartLagView.stevne.ArrangementId, startlagAge);
                if (incomplete) //Gå gjennom alle skiver, også de med inkomplette startlag
                {
                    calcStartLagView.resViewStartLagList = this.getResultatViewByArrangementIncomplete(calcStartLagView.stevne.ArrangementId, fNameFirst, incomplete);
                }
                else //Kun komplette startlag
                {
                    calcStartLagView.resViewStartLagList = this.getResultatViewByArrangement(calcStartLagView.stevne.ArrangementId, fNameFirst);
                }

                return calcStartLagView;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getCalcStartLagParams: " + ex.ToString());
                return new CalcStartLagView();
            }
        }

        /// <summary>
        /// Collects a result together with its exercise definition and main exercise. An unknown
        /// resId returns a view whose other fields are left unset.
        /// </summary>
        public CalcResultReg getCalcResRegParamsByResId(int resId)
        {
            try
            {
                CalcResultReg calcResReg = new CalcResultReg();
                calcResReg.resultat = this.getResultatById(resId);

                if (calcResReg.resultat == null)
                {
                    return calcResReg; //Finnes ikke
                }

                calcResReg.ovelseDef = this.getOvelseDefById(calcResReg.resultat.OvelseDefId);
                calcResReg.hoOvelse = this.getHovedOvelseById(calcResReg.ovelseDef.HovedOvelseId);

                return calcResReg;

            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getCalcResRegParamsByResId: " + ex.ToString());
                return new CalcResultReg();
            }
        }

        /// <summary>
        /// When the result exists, it also returns the exercise definition and the highest possible
        /// number of shots for that exercise.
        /// </summary>
        public ResultatViewElTgtVerification getElTgtResInfo(int resId)
        {
            try
            {
                var el = new ResultatViewElTgtVerification();

                el.resultat = this.getResultatById(resId);

                if (el.resultat == null)
                {
                    return el; //Finnes ikke
                }

                el.ovelseDef = this.getOvelseDefById(el.resultat.OvelseDefId);

                // The series counts of the six part exercises are added and multiplied by shots
                // per series. For example, 2, 2, 0, 0, 0, 0 series with 10 shots each gives
                // (2+2)*10 = 40.
                el.shotCountMax = (el.ovelseDef.serierpdelovelse1 + el.ovelseDef.serierpdelovelse2 + el.ovelseDef.serierpdelovelse3 +
                              el.ovelseDef.serierpdelovelse4 + el.ovelseDef.serierpdelovelse5 + el.ovelseDef.serierpdelovelse6) * el.ovelseDef.skuddpserie;

                return el;

            }
            catch (Exception ex)
            {
                sendErrorMsg("SyraDor.SyraDor:getElTgtResInfo: " + ex.ToString());
                return new ResultatViewElTgtVerification();
            }
        }

    }
}
