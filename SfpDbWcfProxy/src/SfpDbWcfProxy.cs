/*
 * Sends each operation of a remote data service over one WCF duplex channel, with members grouped
 * in regions by the kind of record they read or change. DuplexClientBase creates the channel and
 * opens it on first use, and every member shares that one channel. A fault left by one call
 * therefore makes later calls through the same instance fail until a new proxy is built. The
 * InstanceContext given to either constructor carries the object that the service calls back into
 * on the same connection. No member checks arguments, caches results or enforces an order of
 * calls, so any such rule lives on the server.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using SyneTro;
using WelveVio;
using SyraDor;


namespace SfpDbWcfProxy
{
    /// <summary>
    /// Client proxy for the duplex iSyraDor contract. Each member forwards its arguments unchanged
    /// to the matching service operation through Channel. Server exceptions reach the caller,
    /// except in Register, UnRegister and Ping. Implementing iSyraDor as well as extending the
    /// client base lets callers hold the proxy through the interface alone.
    /// </summary>
    public class SfpDbWcfProxy : DuplexClientBase<iSyraDor>, iSyraDor
    {
        /// <summary>
        /// Takes the endpoint and binding from the client configuration file. The InstanceContext
        /// wraps the object that receives server callbacks, so it must implement the callback side
        /// of the contract.
        /// </summary>
        public SfpDbWcfProxy(InstanceContext callbackInstance)
         : base(callbackInstance)
        { }

        /// <summary>
        /// Builds the endpoint in code, with no configuration file needed. The binding (NetTcpBinding)
        /// carries the server's calls back into the client on the same connection.
        /// </summary>
        public SfpDbWcfProxy(InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, EndpointAddress endpoint)
            : base(callbackInstance, binding, endpoint)
        { }

        #region System funksjoner
        /// <summary>
        /// All six arguments are plain ints, so passing them in the wrong order still compiles but
        /// asks the server about a different set of records.
        /// </summary>
        public PamKontrView getPamKontrSave(int currOvId, int newOvId, int stevneId, int deltakerId, int lagId1, int lagId2)
        {
            // Passes both the current and the new ovelse id, so the server can compare the two
            // states in one call.
            return Channel.getPamKontrSave(currOvId, newOvId, stevneId, deltakerId, lagId1, lagId2);
        }
        /// <summary>
        /// Matches getPamKontrSave's order from stevneId to lagId2, but takes one ovelse id in
        /// place of two and appends startLagId. For example, Save(a, b, s, d, l1, l2) has the shape
        /// New(a, s, d, l1, l2, startLag).
        /// </summary>
        public PamKontrView getPamKontrNew(int ovId, int stevneId, int deltakerId, int lagId1, int lagId2, int startLagId)
        {
            return Channel.getPamKontrNew(ovId, stevneId, deltakerId, lagId1, lagId2, startLagId);
        }
        /// <summary>
        /// Takes only the stevne id. Each getCalc...Params member returns its own view type, so the
        /// caller picks the member by the view it needs rather than by a mode argument.
        /// </summary>
        public CalcResultView getCalcResultParams(int stevneId)
        {
            return Channel.getCalcResultParams(stevneId);
        }
        /// <summary>
        /// nm is sent as a plain bool after arrKlubbId, and the proxy gives it no meaning.
        /// getCalcPrizeReportParams(5, 12, true) and (5, 12, false) are two separate requests to
        /// the server.
        /// </summary>
        public CalcPrizeReportView getCalcPrizeReportParams(int stevneId, int arrKlubbId, bool nm)
        {
            return Channel.getCalcPrizeReportParams(stevneId, arrKlubbId, nm);
        }
        public CalcEmailInfoView getCalcEmailInfoParams(int stevneId)
        {
            return Channel.getCalcEmailInfoParams(stevneId);
        }
        /// <summary>
        /// The deltaker id comes before the stevne id here, the reverse of most members in this
        /// class. Swapping them still compiles, because both are int.
        /// </summary>
        public CalcIndResView getCalcIndResParams(int deltId, int stevneId)
        {
            return Channel.getCalcIndResParams(deltId, stevneId);
        }
        /// <summary>
        /// Returns the same view type as getCalcIndResParams, but looks it up from a single
        /// resultat id instead of the deltaker and stevne pair.
        /// </summary>
        public CalcIndResView getCalcIndResParamsByResId(int resId)
        {
            return Channel.getCalcIndResParamsByResId(resId);
        }
        /// <summary>
        /// incomplete and fNameFirst are forwarded as given. getCalcStartLagAgeParams takes the
        /// same three values in the same order and adds startlagAge.
        /// </summary>
        public CalcStartLagView getCalcStartLagParams(int stevneId, bool incomplete, bool fNameFirst)
        {
            return Channel.getCalcStartLagParams(stevneId, incomplete, fNameFirst);
        }
        /// <summary>
        /// startlagAge is the only argument beyond those of getCalcStartLagParams. It is passed on
        /// without a range check, so zero or a negative value reaches the server as is.
        /// </summary>
        public CalcStartLagView getCalcStartLagAgeParams(int stevneId, bool incomplete, bool fNameFirst, int startlagAge)
        {
            return Channel.getCalcStartLagAgeParams(stevneId, incomplete, fNameFirst, startlagAge);
        }
        /// <summary>
        /// Returns CalcResultReg rather than a ...View type like its neighbours, and is keyed by
        /// resultat id like getCalcIndResParamsByResId.
        /// </summary>
        public CalcResultReg getCalcResRegParamsByResId(int resId)
        {
            return Channel.getCalcResRegParamsByResId(resId);
        }
        public ResultatViewElTgtVerification getElTgtResInfo(int resId)
        {
            return Channel.getElTgtResInfo(resId);
        }

        /// <summary>
        /// Keyed by arrangement id, while getResViewResTableData below is keyed by startlag id.
        /// Each feeds its own view type.
        /// </summary>
        public ResultatViewManager getResViewManagerData(int arrId)
        {
            return Channel.getResViewManagerData(arrId);
        }
        public ResultatViewResTable getResViewResTableData(int startLagId)
        {
            return Channel.getResViewResTableData(startLagId);
        }
        /// <summary>
        /// Argument order is ovelseDefId then deltakerId. This matches checkKlasseRegExist but is
        /// the reverse of insertOrUpdateKlasseReg.
        /// </summary>
        public KlasseRegViewSelectKlasse getKlasseRegOptions(int ovelseDefId, int deltakerId)
        {
            return Channel.getKlasseRegOptions(ovelseDefId, deltakerId);
        }
        public ArrangementLiveView getArrangementLiveView(int arrId)
        {
            return Channel.getArrangementLiveView(arrId);
        }
        /// <summary>
        /// getArrangementLiveView above takes an arrangement id, while this member takes a stevne
        /// id, even though both names start with Arrangement.
        /// </summary>
        public ArrangementViewStevneProfil getArrangementStevneProfil(int stevneId)
        {
            return Channel.getArrangementStevneProfil(stevneId);
        }
        /// <summary>
        /// Catches nothing, unlike Ping, so when the link is down the caller gets the actual
        /// exception instead of a bare false.
        /// </summary>
        public string echo(string str)
        {
            return Channel.echo(str);
        }

        /// <summary>
        /// Returns the service's answer as is. Unlike the register and ping calls, exceptions
        /// propagate to the caller.
        /// </summary>
        public bool NotifyImport(int stevneId)
        {
            // A failed call throws rather than returning a value. A false result therefore comes
            // from the service's own answer and never means the server could not be reached.
            return Channel.NotifyImport(stevneId);
        }

        /// <summary>
        /// Returns false both when the server refuses and when the call fails. Callers cannot tell
        /// a rejected password from an unreachable server. The failure cause is only written to the
        /// console.
        /// </summary>
        public bool Register(clientType client, string password)
        {
            // Both catches end in false, so no exception from this call reaches the caller. The
            // EndpointNotFoundException catch must stay above the general one, because C# rejects
            // a catch for a derived type placed after a catch for its base.
            try
            {
                // The first call opens the channel. An endpoint that cannot be reached therefore
                // shows up here as EndpointNotFoundException, not earlier at construction.
                return Channel.Register(client, password);
            }
            catch (EndpointNotFoundException endNotFExp)
            {
               // This catch is handled the same way as the general catch below. Keeping it
               // separate only makes the common "server not running" case explicit.
               Console.WriteLine(endNotFExp.ToString());
               return false;
            }
            catch (Exception exp)
            {
                // Exception.ToString writes the type, message, stack trace and any inner
                // exceptions, so the console holds far more detail than the false passed back.
                Console.WriteLine(exp.ToString());
                // The proxy is neither closed nor aborted here. A caller that gets false and wants
                // to retry must itself decide whether to build a new instance.
                return false;
            }
            
        }

        /// <summary>
        /// The client type must be the same kind of value that was passed to Register. The stevne
        /// id and arrangement id are sent together without being checked here.
        /// </summary>
        public bool SetActiveStevne(clientType client, int stevneId, int arrId)
        {
            // Unlike Register, this call catches nothing, so code that calls it right after a
            // successful Register still needs its own handling for communication errors.
            return Channel.SetActiveStevne(client, stevneId, arrId);
        }

        /// <summary>
        /// Swallows every failure and returns false, so callers can shut down without handling
        /// exceptions. A false result does not tell whether the server still holds the
        /// registration.
        /// </summary>
        public bool UnRegister()
        {
            // Every path except a successful reply returns false. Shutdown code can therefore call
            // UnRegister without a guard, even if Register never succeeded.
            try
            {
                // A timeout is possible here when the server does not answer before the binding's
                // send timeout.
                return Channel.UnRegister();
            }
            catch (TimeoutException e)
            {
                // TimeoutException derives from SystemException, not from CommunicationException.
                // Both catches log and return false, so the split only decides which block runs.
                Console.WriteLine(e.ToString());
                return false;
            }
            catch (Exception exp)
            {
                // This also catches the CommunicationObjectFaultedException that WCF throws when
                // an earlier call has already faulted the channel.
                Console.WriteLine(exp.ToString());
                return false;
            }
        }

        /// <summary>
        /// Intended as a liveness probe. Any exception, including a faulted channel after an
        /// earlier failure, is reported as false rather than thrown.
        /// </summary>
        public bool Ping()
        {
            // A true result needs a full round trip to the service. Any exception, including one
            // from a channel that never opened, gives false.
            try
            {
                // When a WCF call fails, the channel can be left faulted. Later calls through the
                // same proxy then fail until a new proxy is created, which is why a false result
                // here may last.
                return Channel.Ping();
            }
            catch (EndpointNotFoundException endNotFExp)
            {
                // The full exception is logged on every failed Ping, so polling in a loop writes
                // one such entry per attempt while the server is down.
                Console.WriteLine(endNotFExp.ToString());
                return false;
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.ToString());
                return false;
            }
        }

        /// <summary>
        /// The version string is sent as given. What counts as compatible is decided on the server.
        /// </summary>
        public bool CheckVersion(string version)
        {
            // A lost connection throws here instead of returning false, unlike Ping. A false reply
            // is purely the server's verdict on the version string.
            return Channel.CheckVersion(version);
        }

        public List<RemClientConnection> getConnectedClients()
        {
            // The proxy keeps no copy of the list. Callers who need the current set of connections
            // call this again.
            return Channel.getConnectedClients();
        }

        #endregion


        #region Distrikt

        /// <summary>
        /// Distrikt follows the pattern of most regions below: list all, get by one key, insert
        /// returning an int, and update and delete returning a bool, each as one forwarded call.
        /// </summary>
        public List<Distrikt> getDistrikt()
        {
            return Channel.getDistrikt();
        }

        /// <summary>
        /// The key is an int here, while getKretsByPelnetiaId and getKlubbByPelnetiaId take
        /// strings. The key's type differs by record kind.
        /// </summary>
        public Distrikt getDistriktByPelnetiaId(int id)
        {
            return Channel.getDistriktByPelnetiaId(id);
        }

        public Distrikt getDistriktById(int id)
        {
            return Channel.getDistriktById(id);
        }

        /// <summary>
        /// The int comes straight from the server. The proxy does not write it back into the
        /// Distrikt object passed in, so a caller that needs it must keep the return value.
        /// </summary>
        public int insertDistrikt(Distrikt distrikt)
        {
            return Channel.insertDistrikt(distrikt);
        }

        /// <summary>
        /// The whole Distrikt object is serialized into the request. Which of its fields the server
        /// writes is decided there.
        /// </summary>
        public bool updateDistrikt(Distrikt distrikt)
        {
            return Channel.updateDistrikt(distrikt);
        }

        /// <summary>
        /// A delete can report failure in two ways, as false from the server or as an exception
        /// from the channel, so callers need to handle both.
        /// </summary>
        public bool deleteDistrikt(int id)
        {
            return Channel.deleteDistrikt(id);
        }

        #endregion

        #region Krets

        public List<Krets> getKrets()
        {
            return Channel.getKrets();
        }

        /// <summary>
        /// Lid is a string key. checkKretsByLid takes the same string and returns only a bool, so
        /// it can test for existence without a full Krets coming back.
        /// </summary>
        public Krets getKretsByLid(string id)
        {
            return Channel.getKretsByLid(id);
        }

        /// <summary>
        /// Unlike getDistriktByPelnetiaId, the id here is a string, so a numeric value must be
        /// converted before the call.
        /// </summary>
        public Krets getKretsByPelnetiaId(string id)
        {
            return Channel.getKretsByPelnetiaId(id);
        }

        public Krets getKretsBySa2Id(string sa2Id)
        {
            return Channel.getKretsBySa2Id(sa2Id);
        }

        public Krets getKretsById(int id)
        {
            return Channel.getKretsById(id);
        }

        public bool checkKretsByLid(string id)
        {
            return Channel.checkKretsByLid(id);
        }

        public int insertKrets(Krets krets)
        {
            return Channel.insertKrets(krets);
        }

        public bool updateKrets(Krets krets)
        {
            // Goes to the service's updateKrets operation. updateKretsNoNotify below sends the
            // same Krets to a different operation.
            return Channel.updateKrets(krets);
        }

        /// <summary>
        /// A separate operation from updateKrets. The caller decides which of the two variants is
        /// used; this proxy does not choose.
        /// </summary>
        public bool updateKretsNoNotify(Krets krets)
        {
            return Channel.updateKretsNoNotify(krets);
        }
        
        public bool deleteKrets(int id)
        {
            return Channel.deleteKrets(id);
        }
        #endregion

        #region Premiering
        /// <summary>
        /// Premiering has no check or NoNotify members. Its five members each forward one to one.
        /// </summary>
        public List<Premiering> getPremiering()
        {
            return Channel.getPremiering();
        }

        public Premiering getPremieringById(int id)
        {
            return Channel.getPremieringById(id);
        }

        public int insertPremiering(Premiering premiering)
        {
            return Channel.insertPremiering(premiering);
        }

        public bool updatePremiering(Premiering premiering)
        {
            return Channel.updatePremiering(premiering);
        }

        public bool deletePremiering(int id)
        {
            return Channel.deletePremiering(id);
        }
        #endregion

        #region PremieringStevne
        /// <summary>
        /// The ...View getters return PremieringStevneView, while the plain getters return
        /// PremieringStevne. The two types are not interchangeable on the caller side.
        /// </summary>
        public List<PremieringStevneView> getPremieringStevneViewByStevneId(int stevneId)
        {
            return Channel.getPremieringStevneViewByStevneId(stevneId);
        }
        public PremieringStevneView getPremieringStevneViewById(int id)
        {
            return Channel.getPremieringStevneViewById(id);
        }
        /// <summary>
        /// The stevne id comes first and hoOvelseId second. Both are ints, so swapping them
        /// compiles but queries a different pair.
        /// </summary>
        public PremieringStevne getPremieringStevneByStevneIdOvelseId(int stevneId, int hoOvelseId)
        {
            return Channel.getPremieringStevneByStevneIdOvelseId(stevneId, hoOvelseId);
        }
        public PremieringStevne getPremieringStevneById(int id)
        {
            return Channel.getPremieringStevneById(id);
        }
        /// <summary>
        /// This region has insert and delete members but no update member for PremieringStevne.
        /// </summary>
        public int insertPremieringStevne(PremieringStevne premieringStevne)
        {
            return Channel.insertPremieringStevne(premieringStevne);
        }

        public bool deletePremieringStevne(int id)
        {
            return Channel.deletePremieringStevne(id);
        }
        #endregion

        #region LiveProfil
        /// <summary>
        /// The LiveProfil region has three getters and no insert, update or delete, so this proxy
        /// offers read access only for LiveProfil.
        /// </summary>
        public List<LiveProfil> getLiveProfil()
        {
            return Channel.getLiveProfil();
        }

        public LiveProfil getLiveProfilById(int id)
        {
            return Channel.getLiveProfilById(id);
        }

        public LiveProfil getLiveProfilByStevneId(int stevneId)
        {
            return Channel.getLiveProfilByStevneId(stevneId);
        }
        #endregion

        #region Arrangement
        public List<Arrangement> getArrangement()
        {
            return Channel.getArrangement();
        }

        /// <summary>
        /// Returns a count view for one arrangement id. The count is produced on the server, not by
        /// fetching the arrangement list.
        /// </summary>
        public ArrangementRangCountView getRangCountByArrangementId(int arrId)
        {
            return Channel.getRangCountByArrangementId(arrId);
        }

        /// <summary>
        /// navn is sent as given, with no trimming or change of case here, so "Cup" and "cup " are
        /// two different requests.
        /// </summary>
        public Arrangement getArrangementByNavn(string navn)
        {
            return Channel.getArrangementByNavn(navn);
        }

        public Arrangement getArrangementById(int id)
        {
            return Channel.getArrangementById(id);
        }

        /// <summary>
        /// Maps a stevne id to one Arrangement. getStevneByArrId goes the other way, from an
        /// arrangement id to a list of Stevne.
        /// </summary>
        public Arrangement getArrangementByStevneId(int stevneId)
        {
            return Channel.getArrangementByStevneId(stevneId);
        }

        public List<Arrangement> getArrangementBane()
        {
            return Channel.getArrangementBane();
        }

        /// <summary>
        /// The old arrangement id comes first, then the stevne id. The proxy takes no action on the
        /// answer; acting on it is up to the caller.
        /// </summary>
        public bool checkReAssignArrangement(int oldArrId, int stevneId)
        {
            return Channel.checkReAssignArrangement(oldArrId, stevneId);
        }


        public int insertArrangement(Arrangement arrangement)
        {
            return Channel.insertArrangement(arrangement);
        }

        public bool updateArrangement(Arrangement arrangement)
        {
            return Channel.updateArrangement(arrangement);
        }

        public bool deleteArrangement(int id)
        {
            return Channel.deleteArrangement(id);
        }
        #endregion

        #region Klubb
        public List<KlubbViewNif> getKlubbNifView()
        {
            return Channel.getKlubbNifView();
        }
        public List<KlubbPerStevneView> getKlubbStevneView(int stevneId)
        {
            return Channel.getKlubbStevneView(stevneId);
        }
        public List<Klubb> getKlubb()
        {
            return Channel.getKlubb();
        }
        /// <summary>
        /// Takes a klubb id, not a krets id. The InDistrikt variant below also starts from a klubb
        /// id, and passing a krets or distrikt id to either still compiles.
        /// </summary>
        public List<Klubb> getKlubbInKretsByKlubbId(int klubbId)
        {
            return Channel.getKlubbInKretsByKlubbId(klubbId);
        }

        public List<Klubb> getKlubbInDistriktByKlubbId(int klubbId)
        {
            return Channel.getKlubbInDistriktByKlubbId(klubbId);
        }

        /// <summary>
        /// kortnavn is passed as given. Matching rules such as case sensitivity are set on the
        /// server.
        /// </summary>
        public Klubb getKlubbByKortNavn(string kortnavn)
        {
            return Channel.getKlubbByKortNavn(kortnavn);
        }
        public Klubb getKlubbById(int id)
        {
            return Channel.getKlubbById(id);
        }
        /// <summary>
        /// For Klubb, the Pelnetia, Nif and Sa2 keys are all strings. They can be mixed up without
        /// a compiler error, yet each goes to its own operation.
        /// </summary>
        public Klubb getKlubbByPelnetiaId(string pelnetiaId)
        {
            return Channel.getKlubbByPelnetiaId(pelnetiaId);
        }
        public Klubb getKlubbByNifId(string nifId)
        {
            return Channel.getKlubbByNifId(nifId);
        }

        public Klubb getKlubbBySa2Id(string sa2Id)
        {
            return Channel.getKlubbBySa2Id(sa2Id);
        }

        public int insertKlubb(Klubb klubb)
        {
            return Channel.insertKlubb(klubb);
        }

        public bool updateKlubb(Klubb klubb)
        {
            return Channel.updateKlubb(klubb);
        }

        /// <summary>
        /// A separate operation from updateKlubb. Which variant is used is chosen by the caller.
        /// </summary>
        public bool updateKlubbNoNotify(Klubb klubb)
        {
            return Channel.updateKlubbNoNotify(klubb);
        }
        
        public bool deleteKlubb(int id)
        {
            return Channel.deleteKlubb(id);
        }
        #endregion

        #region Deltaker
        public List<DeltakerViewNif> getDeltakerNifView()
        {
            return Channel.getDeltakerNifView();
        }
        /// <summary>
        /// searchText comes before id. An empty searchText is sent as is, and how it filters is
        /// decided on the server.
        /// </summary>
        public List<DeltakerViewKlubb> getDeltakerKlubbView(string searchText, int id)
        {
            return Channel.getDeltakerKlubbView(searchText, id);
        }
        public List<Deltaker> getDeltaker()
        {
            return Channel.getDeltaker();
        }
        /// <summary>
        /// Returns a list, unlike getKlubbByKortNavn, so one navn can match several Deltaker rows.
        /// </summary>
        public List<Deltaker> getDeltakerByNavn(string navn)
        {
            return Channel.getDeltakerByNavn(navn);
        }

        public Deltaker getDeltakerById(int id)
        {
            return Channel.getDeltakerById(id);
        }
        public Deltaker getDeltakerByPelnetiaId(string pelnetiaId)
        {
            return Channel.getDeltakerByPelnetiaId(pelnetiaId);
        }
        public Deltaker getDeltakerByNifId(string nifId)
        {
            return Channel.getDeltakerByNifId(nifId);
        }
        public Deltaker getDeltakerBySa2Id(string sa2Id)
        {
            return Channel.getDeltakerBySa2Id(sa2Id);
        }
        public List<Deltaker> getDeltakerByKlubbId(int id)
        {
            return Channel.getDeltakerByKlubbId(id);
        }
        /// <summary>
        /// getDeltakerByStevneId and getDeltakerByArrId take different ids of the same int type.
        /// The WithRes pair below splits the same way, so a stevne id passed where an arrangement
        /// id belongs is not caught.
        /// </summary>
        public List<Deltaker> getDeltakerByStevneId(int stevneId)
        {
            return Channel.getDeltakerByStevneId(stevneId);
        }

        public List<Deltaker> getDeltakerByArrId(int arrId)
        {
            return Channel.getDeltakerByArrId(arrId);
        }

        public List<Deltaker> getDeltakerWithResByStevneId(int stevneId)
        {
            return Channel.getDeltakerWithResByStevneId(stevneId);
        }

        public List<Deltaker> getDeltakerWithResByArrId(int arrId)
        {
            return Channel.getDeltakerWithResByArrId(arrId);
        }

        /// <summary>
        /// The four KM and DM checks all send the first id and then arrId. The checkResMest pair
        /// expects a klubb id where the checkDeltakerMest pair takes a plain id.
        /// </summary>
        public bool checkDeltakerMestKm(int id, int arrId)
        {
            return Channel.checkDeltakerMestKm(id, arrId);
        }

        public bool checkDeltakerMestDm(int id, int arrId)
        {
            return Channel.checkDeltakerMestDm(id, arrId);
        }

        public bool checkResMestKm(int klubbId, int arrId)
        {
            return Channel.checkResMestKm(klubbId, arrId);
        }

        public bool checkResMestDm(int klubbId, int arrId)
        {
            return Channel.checkResMestDm(klubbId, arrId);
        }

        /// <summary>
        /// Unlike the KM and DM checks, this one takes no arrId; only the single id is sent.
        /// </summary>
        public bool checkDeltakerMestNm(int id)
        {
            return Channel.checkDeltakerMestNm(id);
        }
        public int insertDeltaker(Deltaker deltaker)
        {
            return Channel.insertDeltaker(deltaker);
        }

        public bool updateDeltaker(Deltaker deltaker)
        {
            return Channel.updateDeltaker(deltaker);
        }

        /// <summary>
        /// A separate operation from updateDeltaker. Which variant is used is chosen by the caller.
        /// </summary>
        public bool updateDeltakerNoNotify(Deltaker deltaker)
        {
            return Channel.updateDeltakerNoNotify(deltaker);
        }
        
        public bool deleteDeltaker(int id)
        {
            return Channel.deleteDeltaker(id);
        }
        #endregion

        #region Rangering
        /// <summary>
        /// Rangering, BaneType, BaneLok and Bane share the same six core members: a list getter, a
        /// ByNavn getter returning a list, a ById getter, insert, update and delete.
        /// </summary>
        public List<Rangering> getRangering()
        {
            return Channel.getRangering();
        }

        /// <summary>
        /// ByNavn returns a list here, while getKlasseByNavn returns one Klasse. Code moved between
        /// regions must follow each member's return type.
        /// </summary>
        public List<Rangering> getRangeringByNavn(string navn)
        {
            return Channel.getRangeringByNavn(navn);
        }
        public Rangering getRangeringById(int id)
        {
            return Channel.getRangeringById(id);
        }

        public int insertRangering(Rangering rangering)
        {
            return Channel.insertRangering(rangering);
        }

        public bool updateRangering(Rangering rangering)
        {
            return Channel.updateRangering(rangering);
        }


        public bool deleteRangering(int id)
        {
            return Channel.deleteRangering(id);
        }
        #endregion

        #region Banetype
        public List<BaneType> getBaneType()
        {
            return Channel.getBaneType();
        }

        public List<BaneType> getBaneTypeByNavn(string navn)
        {
            return Channel.getBaneTypeByNavn(navn);
        }
        public BaneType getBaneTypeById(int id)
        {
            return Channel.getBaneTypeById(id);
        }

        public int insertBaneType(BaneType baneType)
        {
            return Channel.insertBaneType(baneType);
        }

        public bool updateBaneType(BaneType baneType)
        {
            return Channel.updateBaneType(baneType);
        }


        public bool deleteBaneType(int id)
        {
            return Channel.deleteBaneType(id);
        }
        #endregion

        #region BaneLok
        public List<BaneLok> getBaneLok()
        {
            return Channel.getBaneLok();
        }

        public List<BaneLok> getBaneLokByNavn(string navn)
        {
            return Channel.getBaneLokByNavn(navn);
        }
        public BaneLok getBaneLokById(int id)
        {
            return Channel.getBaneLokById(id);
        }

        public int insertBaneLok(BaneLok baneLok)
        {
            return Channel.insertBaneLok(baneLok);
        }

        public bool updateBaneLok(BaneLok baneLok)
        {
            return Channel.updateBaneLok(baneLok);
        }


        public bool deleteBaneLok(int id)
        {
            return Channel.deleteBaneLok(id);
        }
        #endregion

        #region Bane
        public List<Bane> getBane()
        {
            return Channel.getBane();
        }

        public List<Bane> getBaneByNavn(string navn)
        {
            return Channel.getBaneByNavn(navn);
        }
        public Bane getBaneById(int id)
        {
            return Channel.getBaneById(id);
        }

        /// <summary>
        /// Takes the stevne id, then the ovelseDef id. This is the only Bane lookup that depends on
        /// a stevne.
        /// </summary>
        public List<Bane> getBaneByStevneOvelseDef(int stevneId, int ovelseDefId)
        {
            return Channel.getBaneByStevneOvelseDef(stevneId, ovelseDefId);
        }

        public int insertBane(Bane bane)
        {
            return Channel.insertBane(bane);
        }

        public bool updateBane(Bane bane)
        {
            return Channel.updateBane(bane);
        }


        public bool deleteBane(int id)
        {
            return Channel.deleteBane(id);
        }
        #endregion

        #region KlasseReg
        public List<KlasseReg> getKlasseReg()
        {
            return Channel.getKlasseReg();
        }

        public KlasseReg getKlasseRegById(int id)
        {
            return Channel.getKlasseRegById(id);
        }

        /// <summary>
        /// The unfiltered view sends no argument, and the two variants that follow pass one id
        /// each. Any filtering is done by the server, not here.
        /// </summary>
        public List<KlasseRegView> getKlasseRegView()
        {
            return Channel.getKlasseRegView();
        }

        public List<KlasseRegView> getKlasseRegViewByOvelseDefId(int ovelseDefId)
        {
            return Channel.getKlasseRegViewByOvelseDefId(ovelseDefId);
        }

        public List<KlasseRegView> getKlasseRegViewByDeltakerId(int deltakerId)
        {
            return Channel.getKlasseRegViewByDeltakerId(deltakerId);
        }
        /// <summary>
        /// Returns an int, not a bool, so the server's answer may carry more than found or not
        /// found. It is passed through unchanged.
        /// </summary>
        public int checkKlasseRegExist(int ovelseDefId, int deltakerId)
        {
            // Argument order is ovelseDefId then deltakerId. insertOrUpdateKlasseReg takes
            // deltakerId first, so copying arguments between the two calls means swapping them.
            return Channel.checkKlasseRegExist(ovelseDefId, deltakerId);
        }

        /// <summary>
        /// Sends no data. The bool is the server's result, and what gets filled is chosen there.
        /// </summary>
        public bool fillKlasseReg()
        {
            return Channel.fillKlasseReg();
        }

        /// <summary>
        /// A void operation. No success flag comes back, so only an exception signals failure.
        /// </summary>
        public void insertOrUpdateKlasseReg(int deltakerId, int ovelseDefId, int klasseId)
        {
            // Argument order is deltakerId, ovelseDefId, klasseId. For example, deltaker 7 in
            // ovelseDef 3 with klasse 2 is insertOrUpdateKlasseReg(7, 3, 2), while the matching
            // existence check is checkKlasseRegExist(3, 7).
            Channel.insertOrUpdateKlasseReg(deltakerId, ovelseDefId, klasseId);
        }
        public void insertOrUpdateKlasseRegSa2(string deltakerSa2Id, string ovelseDefSa2Id, string klasseSa2Id)
        {
            // Takes strings in the same order as the int variant. The caller supplies the Sa2 keys
            // here, not the int ids.
            Channel.insertOrUpdateKlasseRegSa2(deltakerSa2Id, ovelseDefSa2Id, klasseSa2Id);
        }
        /// <summary>
        /// The whole list goes in a single call, which avoids one round trip per entry.
        /// </summary>
        public void insertOrUpdateKlasseRegSa2List(List<KlasseRegUpdateSa2View> klasseList)
        {
            // An empty list is still sent as a call; the proxy does not skip it. A long list
            // travels in one message, so it is bounded by the binding's maximum received message
            // size.
            Channel.insertOrUpdateKlasseRegSa2List(klasseList);
        }

        public int insertKlasseReg(KlasseReg klasseReg)
        {
            return Channel.insertKlasseReg(klasseReg);
        }

        public bool updateKlasseReg(KlasseReg klasseReg)
        {
            return Channel.updateKlasseReg(klasseReg);
        }

        public bool deleteKlasseReg(int id)
        {
            return Channel.deleteKlasseReg(id);
        }

        /// <summary>
        /// Deletes by deltaker id, not by KlasseReg id as deleteKlasseReg does. Both take a plain
        /// int, so a mix-up compiles.
        /// </summary>
        public bool deleteKlasseRegByDeltakerId(int deltakerId)
        {
            return Channel.deleteKlasseRegByDeltakerId(deltakerId);
        }

        /// <summary>
        /// Forwards with no arguments. Whatever the server clears, it is not limited to any id
        /// passed from here.
        /// </summary>
        public bool clearKlasseReg()
        {
            return Channel.clearKlasseReg();
        }

        public bool resetKlasser()
        {
            return Channel.resetKlasser();
        }
        #endregion

        #region Klasse
        public List<Klasse> getKlasse()
        {
            return Channel.getKlasse();
        }

        /// <summary>
        /// Returns a single Klasse, while checkKlasseExist with the same navn returns only a bool.
        /// </summary>
        public Klasse getKlasseByNavn(string navn)
        {
            return Channel.getKlasseByNavn(navn);
        }
        public Klasse getKlasseById(int id)
        {
            return Channel.getKlasseById(id);
        }
        public bool checkKlasseExist(string navn)
        {
            return Channel.checkKlasseExist(navn);
        }
        public int insertKlasse(Klasse klasse)
        {
            return Channel.insertKlasse(klasse);
        }

        public bool updateKlasse(Klasse klasse)
        {
            return Channel.updateKlasse(klasse);
        }

        /// <summary>
        /// All Klasse objects go in one call with one bool for the whole batch, so a false result
        /// does not say which entries were affected.
        /// </summary>
        public bool updateKlasseMult(List<Klasse> klasser)
        {
            return Channel.updateKlasseMult(klasser);
        }

        public bool deleteKlasse(int id)
        {
            return Channel.deleteKlasse(id);
        }
        #endregion

        #region Mklasse
        /// <summary>
        /// Mirrors the Klasse region member for member, with Mklasse in place of Klasse.
        /// </summary>
        public List<Mklasse> getMklasse()
        {
            return Channel.getMklasse();
        }

        public Mklasse getMklasseByNavn(string navn)
        {
            return Channel.getMklasseByNavn(navn);
        }
        public Mklasse getMklasseById(int id)
        {
            return Channel.getMklasseById(id);
        }
        public bool checkMklasseExist(string navn)
        {
            return Channel.checkMklasseExist(navn);
        }
        public int insertMklasse(Mklasse mklasse)
        {
            return Channel.insertMklasse(mklasse);
        }

        public bool updateMklasse(Mklasse mklasse)
        {
            return Channel.updateMklasse(mklasse);
        }

        /// <summary>
        /// As with updateKlasseMult, one bool covers the whole list.
        /// </summary>
        public bool updateMklasseMult(List<Mklasse> mklasser)
        {
            return Channel.updateMklasseMult(mklasser);
        }

        public bool deleteMklasse(int id)
        {
            return Channel.deleteMklasse(id);
        }
        #endregion

        #region Lag
        public List<Lag> getLag()
        {
            return Channel.getLag();
        }

        public List<Lag> getLagByNavn(string navn)
        {
            return Channel.getLagByNavn(navn);
        }
        public Lag getLagById(int id)
        {
            return Channel.getLagById(id);
        }
        public List<Lag> getLagByStevneId(int id)
        {
            return Channel.getLagByStevneId(id);
        }

        /// <summary>
        /// nm, dm and km are three separate flags, all sent as given. For example, (4, 9, true,
        /// false, false) and (4, 9, false, false, true) are two different requests, and nothing
        /// here prevents all three from being true.
        /// </summary>
        public List<Lag> getLagByStevneIdOdId(int stevneId, int ovelseDefId, bool nm, bool dm, bool km)
        {
            return Channel.getLagByStevneIdOdId(stevneId, ovelseDefId, nm, dm, km);
        }

        public int insertLag(Lag lag)
        {
            return Channel.insertLag(lag);
        }

        public bool updateLag(Lag lag)
        {
            return Channel.updateLag(lag);
        }

        public bool deleteLag(int id)
        {
            return Channel.deleteLag(id);
        }
        #endregion

        #region StartLag
        /// <summary>
        /// A void operation. Completion is only known by the call returning without an exception.
        /// </summary>
        public void refreshStartLag(int arrId)
        {
            Channel.refreshStartLag(arrId);
        }

        public List<StartLag> getStartLag()
        {
            return Channel.getStartLag();
        }


        /// <summary>
        /// Sends only nr, with no arrangement id, and returns a list. startLagExistByArrIdNr below
        /// takes the arrangement id and the nr together.
        /// </summary>
        public List<StartLag> getStartLagByNr(int nr)
        {
            return Channel.getStartLagByNr(nr);
        }

        public StartLag getStartLagById(int id)
        {
            return Channel.getStartLagById(id);
        }

        public List<StartLag> getStartLagByArrId(int id)
        {
            return Channel.getStartLagByArrId(id);
        }

        /// <summary>
        /// The two exist members return a bool, so they answer existence without any StartLag rows
        /// coming back.
        /// </summary>
        public bool startLagExistByArrId(int id)
        {
            return Channel.startLagExistByArrId(id);
        }

        public bool startLagExistByArrIdNr(int id, int nr)
        {
            return Channel.startLagExistByArrIdNr(id, nr);
        }
        /// <summary>
        /// The HoId and OvDefId variants both take arrId first. The second int is a hovedOvelse id
        /// in one and an ovelseDef id in the other.
        /// </summary>
        public List<StartLag> getStartLagByArrIdHoId(int arrId, int hovedOvelseId)
        {
            return Channel.getStartLagByArrIdHoId(arrId, hovedOvelseId);
        }

        public List<StartLag> getStartLagByArrIdOvDefId(int arrId, int ovelseDefId)
        {
            return Channel.getStartLagByArrIdOvDefId(arrId, ovelseDefId); 
        }

        /// <summary>
        /// The two avoid ids are forwarded as is. Any value the server treats as "none" must be
        /// agreed with the server.
        /// </summary>
        public List<StartLag> getStartLagAvailablePlace(int arrId, int ovelseDefId, int standPlasser, int avoidStartlagId, int avoidDeltId)
        {
            // Five ints go in the order arrId, ovelseDefId, standPlasser, avoidStartlagId,
            // avoidDeltId. None is checked here, so a standPlasser of zero is sent like any other
            // value.
            return Channel.getStartLagAvailablePlace(arrId, ovelseDefId, standPlasser, avoidStartlagId, avoidDeltId);
        }


        public bool checkStartLagByHoId(int hoId)
        {
            return Channel.checkStartLagByHoId(hoId);
        }

        public int insertStartLag(StartLag startLag)
        {
            return Channel.insertStartLag(startLag);
        }

        /// <summary>
        /// A separate operation from insertStartLag. The caller picks the variant.
        /// </summary>
        public int insertStartLagNoNotify(StartLag startLag)
        {
            return Channel.insertStartLagNoNotify(startLag);
        }

        public bool updateStartLagDateNoNotify(int id, DateTime date, int nr)
        {
            // The DateTime is passed as given, together with id and nr. The proxy does no
            // time-zone conversion.
            return Channel.updateStartLagDateNoNotify(id, date, nr);
        }

        public bool updateMultStartLag(List<StartLag> startLag, int arrId)
        {
            // The whole list and arrId go in one call with one bool for the batch.
            // updateMultStartLagPamManager takes the same arguments but calls a different
            // operation.
            return Channel.updateMultStartLag(startLag, arrId);
        }

        public bool updateMultStartLagPamManager(List<StartLag> startLag, int arrId)
        {
            return Channel.updateMultStartLagPamManager(startLag, arrId);
        }

        public bool updateStartLag(StartLag startLag)
        {
            return Channel.updateStartLag(startLag);
        }

        /// <summary>
        /// deletePam is forwarded unchanged. The proxy does not decide whether linked entries are
        /// removed.
        /// </summary>
        public bool deleteStartLagNoNotify(int id, bool deletePam)
        {
            return Channel.deleteStartLagNoNotify(id, deletePam);
        }
        public bool deleteStartLag(int id, bool deletePam)
        {
            // Takes the same arguments as deleteStartLagNoNotify but goes to a different
            // operation. deletePam is forwarded by both.
            return Channel.deleteStartLag(id, deletePam);
        }

        #endregion

        #region OvelseDef
        public List<OvelseDef> getOvelseDef()
        {
            return Channel.getOvelseDef();
        }

        public List<OvelseDef> getOvelseDefByNavn(string navn)
        {
            return Channel.getOvelseDefByNavn(navn);
        }
        public OvelseDef getOvelseDefById(int id)
        {
            return Channel.getOvelseDefById(id);
        }
        /// <summary>
        /// The ByStevneId and ByHovedOvId getters take one id each, while ByStevneIdHovedOvId takes
        /// two and sends stevneId before hovedOvId.
        /// </summary>
        public List<OvelseDef> getOvelseDefByStevneId(int id)
        {
            return Channel.getOvelseDefByStevneId(id);
        }
        public List<OvelseDef> getOvelseDefByHovedOvId(int id)
        {
            return Channel.getOvelseDefByHovedOvId(id);
        }

        public List<OvelseDef> getOvelseDefByStevneIdHovedOvId(int stevneId, int hovedOvId)
        {
            return Channel.getOvelseDefByStevneIdHovedOvId(stevneId, hovedOvId);
        }

        /// <summary>
        /// Sends the id together with a hovedOvelseId. The bool comes from the server and changes
        /// nothing on the client.
        /// </summary>
        public bool checkOvelseDefByHovedOvId(int id, int hovedOvelseId)
        {
            return Channel.checkOvelseDefByHovedOvId(id, hovedOvelseId);
        }
        public int insertOvelseDef(OvelseDef ovelseDef)
        {
            return Channel.insertOvelseDef(ovelseDef);
        }

        public bool updateOvelseDef(OvelseDef ovelseDef)
        {
            return Channel.updateOvelseDef(ovelseDef);
        }


        public bool deleteOvelseDef(int id)
        {
            return Channel.deleteOvelseDef(id);
        }
        #endregion
        
        #region HovedOvelse
        public List<HovedOvelse> getHovedOvelse()
        {
            return Channel.getHovedOvelse();
        }

        public List<HovedOvelse> getHovedOvelseByNavn(string navn)
        {
            return Channel.getHovedOvelseByNavn(navn);
        }
        public HovedOvelse getHovedOvelseById(int id)
        {
            return Channel.getHovedOvelseById(id);
        }

        public List<HovedOvelse> getHovedOvelseByStevneId(int id)
        {
            return Channel.getHovedOvelseByStevneId(id);
        }
        /// <summary>
        /// A separate operation from getHovedOvelseByStevneId with the same argument. Each list is
        /// built by the server, so the two can differ.
        /// </summary>
        public List<HovedOvelse> getHovedOvelseDistByStevneId(int id)
        {
            return Channel.getHovedOvelseDistByStevneId(id);
        }
        public bool checkHovedOvelseByStevneId(int id, int stevneId)
        {
            return Channel.checkHovedOvelseByStevneId(id, stevneId);
        }

        /// <summary>
        /// checkResultatByOvelseDef and checkResultatByHovedOvelse sit in this region but ask about
        /// results. Each sends one id and returns the server's bool.
        /// </summary>
        public bool checkResultatByOvelseDef(int ovelseDefId)
        {
            return Channel.checkResultatByOvelseDef(ovelseDefId);
        }

        public bool checkResultatByHovedOvelse(int hovedOvelseId)
        {
            return Channel.checkResultatByHovedOvelse(hovedOvelseId);
        }

        public int insertHovedOvelse(HovedOvelse hovedOvelse)
        {
            return Channel.insertHovedOvelse(hovedOvelse);
        }

        public bool updateHovedOvelse(HovedOvelse hovedOvelse)
        {
            return Channel.updateHovedOvelse(hovedOvelse);
        }


        public bool deleteHovedOvelse(int id)
        {
            return Channel.deleteHovedOvelse(id);
        }
        #endregion

        #region Stevne
        public List<Stevne> getStevne()
        {
            return Channel.getStevne();
        }
        public List<Stevne> getStevneByNavn(string navn)
        {
            return Channel.getStevneByNavn(navn);
        }
        public Stevne getStevneById(int id)
        {
            return Channel.getStevneById(id);
        }
        /// <summary>
        /// Takes an int nif id, while getKlubbByNifId and getDeltakerByNifId take strings.
        /// </summary>
        public Stevne getStevneByNifId(int nifId)
        {
            return Channel.getStevneByNifId(nifId);
        }
        public Stevne getStevneByPelnetiaId(string pelnetiaId)
        {
            return Channel.getStevneByPelnetiaId(pelnetiaId);
        }

        public Stevne getStevneBySa2Id(string sa2Id)
        {
            return Channel.getStevneBySa2Id(sa2Id);
        }

        /// <summary>
        /// year is sent without a range check, so getStevneWithPrizeByYear(0) reaches the server
        /// like any other year.
        /// </summary>
        public List<Stevne> getStevneWithPrizeByYear(int year)
        {
            return Channel.getStevneWithPrizeByYear(year);
        }

        public bool checkStevneById(int id)
        {
            return Channel.checkStevneById(id);
        }
        public List<Stevne> getStevneByArrId(int arrId)
        {
            return Channel.getStevneByArrId(arrId);
        }

        /// <summary>
        /// Only one int crosses the connection, instead of the full list that getStevneByArrId
        /// would return for the caller to count.
        /// </summary>
        public int getStevneCountByArrId(int arrId)
        {
            return Channel.getStevneCountByArrId(arrId);
        }

        public int insertStevne(Stevne stevne)
        {
            return Channel.insertStevne(stevne);
        }

        public bool updateStevne(Stevne stevne)
        {
            return Channel.updateStevne(stevne);
        }

        public bool deleteStevne(int id)
        {
            return Channel.deleteStevne(id);
        }
        #endregion

        #region Resultat
        /// <summary>
        /// Sends no filter, so whatever the server returns arrives in one reply, bounded by the
        /// binding's maximum received message size.
        /// </summary>
        public List<Resultat> getResultat()
        {
            return Channel.getResultat();
        }

        public List<Resultat> getResultatByStevneId(int stevneId)
        {
            return Channel.getResultatByStevneId(stevneId);
        }

        public Resultat getResultatById(int id)
        {
            return Channel.getResultatById(id);
        }

        public List<Resultat> getResultatByArrId(int arrId)
        {
            return Channel.getResultatByArrId(arrId);
        }

        /// <summary>
        /// The only Resultat lookup keyed by a string stevne id. It returns
        /// ResultatViewForLiveUpdate rather than Resultat.
        /// </summary>
        public List<ResultatViewForLiveUpdate> getResultatByStevneInrxId(string stevneInrxId)
        {
            return Channel.getResultatByStevneInrxId(stevneInrxId);
        }
        /// <summary>
        /// Three ints in the order stevneId, deltakerId, ovelseDefId.
        /// checkResultatByStevneDeltakerOvelseDef takes the same order and returns only a bool.
        /// </summary>
        public Resultat getResultatByFkId(int stevneId, int deltakerId, int ovelseDefId)
        {
            return Channel.getResultatByFkId(stevneId, deltakerId, ovelseDefId);
        }
        public bool checkResultatByStevneDeltaker(int stevneId, int deltakerId)
        {
            return Channel.checkResultatByStevneDeltaker(stevneId, deltakerId);
        }
        public bool checkResultatByStevneDeltakerOvelseDef(int stevneId, int deltakerId, int ovelseDefId)
        {
            return Channel.checkResultatByStevneDeltakerOvelseDef(stevneId, deltakerId, ovelseDefId);
        }
        /// <summary>
        /// The NM, DM and KM checks each take only the stevne id and go to separate operations.
        /// </summary>
        public bool checkResultatByStevneNM(int stevneId)
        {
            return Channel.checkResultatByStevneNM(stevneId);
        }
        public bool checkResultatByStevneDM(int stevneId)
        {
            return Channel.checkResultatByStevneDM(stevneId);
        }
        public bool checkResultatByStevneKM(int stevneId)
        {
            return Channel.checkResultatByStevneKM(stevneId);
        }

        public bool checkResultatByStevneDeltakerStartLag(int stevneId, int deltakerId, int startLagId)
        {
            return Channel.checkResultatByStevneDeltakerStartLag(stevneId, deltakerId, startLagId);
        }

        /// <summary>
        /// Returns an int, where the similar checkResultatAntDeltLag1 returns a bool. The two are
        /// different operations and should not be swapped.
        /// </summary>
        public int checkResultatDeltLag1(int lagId1)
        {
            return Channel.checkResultatDeltLag1(lagId1);
        }

        /// <summary>
        /// The Lag2 members mirror the Lag1 ones: checkResultatDeltLag2 returns an int, and
        /// checkResultatAntDeltLag2 returns a bool.
        /// </summary>
        public int checkResultatDeltLag2(int lagId2)
        {
            return Channel.checkResultatDeltLag2(lagId2);
        }

        public bool checkResultatAntDeltLag1(int lagId1)
        {
            return Channel.checkResultatAntDeltLag1(lagId1);
        }

        public bool checkResultatAntDeltLag2(int lagId2)
        {
            return Channel.checkResultatAntDeltLag2(lagId2);
        }

        /// <summary>
        /// Returns the server's int for a stevne and ovelseDef pair. The value used when no result
        /// exists is set there.
        /// </summary>
        public int getResultatMaxValByStevneOvelseId(int stevneId, int ovelseDefId)
        {
            return Channel.getResultatMaxValByStevneOvelseId(stevneId, ovelseDefId);
        }

        public List<Resultat> getResultatByStartLag(int startLagId)
        {
            return Channel.getResultatByStartLag(startLagId);
        }

        public bool changeStevnePreCheck(int id, int arrId)
        {
            // Takes id and arrId, while changeStevneForResultat takes id and newStevneId. The
            // check and the move therefore receive different second arguments.
            return Channel.changeStevnePreCheck(id, arrId);
        }

        /// <summary>
        /// The result view comes straight from the server. Callers should inspect it rather than
        /// assume the move succeeded.
        /// </summary>
        public ResultatViewSwitchStevneResult changeStevneForResultat(int id, int newStevneId)
        {
            return Channel.changeStevneForResultat(id, newStevneId);
        }
        public List<ResultatViewResTableStartLag> getResultatViewResTableByStartLag(int startLagId)
        {
            return Channel.getResultatViewResTableByStartLag(startLagId);
        }
        public List<ResultatViewStartLag> getResultatViewByStartLag(int startLagId)
        {
            return Channel.getResultatViewByStartLag(startLagId);
        }

        /// <summary>
        /// mest is an int, sent as given. getResultatByStevneOvelsedefKlubb inserts a klubbId
        /// before the same mest.
        /// </summary>
        public List<ResultatViewIdName> getResultatViewKlubbByStevneOvelsedefMest(int stevneId, int ovelseDefId, int mest)
        {
            return Channel.getResultatViewKlubbByStevneOvelsedefMest(stevneId, ovelseDefId, mest);
        }

        public List<ResultatViewIdName> getResultatByStevneOvelsedefKlubb(int stevneId, int ovelseDefId, int klubbId, int mest)
        {
            return Channel.getResultatByStevneOvelsedefKlubb(stevneId, ovelseDefId, klubbId, mest);
        }

        /// <summary>
        /// Returns ids only, not rows. A caller that needs details would make further calls, for
        /// example getResultatViewByResultatId per id.
        /// </summary>
        public List<int> getResultatIdListByStevneComplete(int stevneId)
        {
            return Channel.getResultatIdListByStevneComplete(stevneId);
        }

        /// <summary>
        /// incomplete is the second argument. getResultatViewByStartLag has no such flag and is a
        /// separate operation.
        /// </summary>
        public List<ResultatViewStartLag> getResultatViewByStartLagIncomplete(int startLagId, bool incomplete)
        {
            return Channel.getResultatViewByStartLagIncomplete(startLagId, incomplete);
        }

        public List<ResultatViewStartLag> getResultatViewByStevneLag(int stevneId,int lagId)
        {
            return Channel.getResultatViewByStevneLag(stevneId, lagId);
        }

        /// <summary>
        /// The stevne and arrangement variants take sortFname before incomplete. Swapping the two
        /// bools compiles and changes the request.
        /// </summary>
        public List<ResultatViewStartLag> getResultatViewByStevneIncomplete(int stevneId, bool sortFname, bool incomplete)
        {
            return Channel.getResultatViewByStevneIncomplete(stevneId, sortFname, incomplete);
        }

        public List<ResultatViewStartLag> getResultatViewByArrangementIncomplete(int arrId, bool sortFname, bool incomplete)
        {
            return Channel.getResultatViewByArrangementIncomplete(arrId, sortFname, incomplete);
        }

        public List<ResultatViewStartLag> getResultatViewByStevne(int stevneId, bool sortFname)
        {
            return Channel.getResultatViewByStevne(stevneId, sortFname);
        }
        public List<ResultatViewStartLag> getResultatViewByArrangement(int arrId, bool sortFname)
        {
            return Channel.getResultatViewByArrangement(arrId, sortFname);
        }

        /// <summary>
        /// Returns StartLagViewExp, not ResultatViewStartLag, despite the getResultatView prefix.
        /// </summary>
        public List<StartLagViewExp> getResultatViewByStevneIdStartLagSort(int stevneId)
        {
            return Channel.getResultatViewByStevneIdStartLagSort(stevneId);
        }

        public List<ResultatViewStartLag> getResultatViewByStevneDeltaker(int stevneId, int deltakerId)
        {
            return Channel.getResultatViewByStevneDeltaker(stevneId, deltakerId);
        }

        public List<ResultatViewStartLag> getResultatViewByArrangementDeltaker(int arrId, int deltakerId)
        {
            return Channel.getResultatViewByArrangementDeltaker(arrId, deltakerId);
        }

        /// <summary>
        /// The Complete variants take the same two ids as getResultatViewByStevneDeltaker and
        /// getResultatViewByArrangementDeltaker, but they call separate operations.
        /// </summary>
        public List<ResultatViewStartLag> getResultatViewByStevneDeltakerComplete(int stevneId, int deltakerId)
        {
            return Channel.getResultatViewByStevneDeltakerComplete(stevneId, deltakerId);
        }

        public List<ResultatViewStartLag> getResultatViewByArrangementDeltakerComplete(int arrId, int deltakerId)
        {
            return Channel.getResultatViewByArrangementDeltakerComplete(arrId, deltakerId);
        }

        /// <summary>
        /// Returns a single view for one resultat id, where most members in this region return
        /// lists.
        /// </summary>
        public ResultatViewStartLag getResultatViewByResultatId(int resultatId)
        {
            return Channel.getResultatViewByResultatId(resultatId);
        }

        public List<ResultatViewStartKort> getResultatViewStartKortByStartLag(int startLagId)
        {
            return Channel.getResultatViewStartKortByStartLag(startLagId);
        }

        public List<ResultatViewFsu> getResultatViewFsu(int stevneId)
        {
            return Channel.getResultatViewFsu(stevneId);
        }

        public List<ResultatViewTable> getResultatViewTable(int stevneId)
        {
            return Channel.getResultatViewTable(stevneId);
        }

        public int getResultatCountByIdHovOvelseDistinct(int stevneId, int hovedOvelseId)
        {
            return Channel.getResultatCountByIdHovOvelseDistinct(stevneId, hovedOvelseId);
        }

        /// <summary>
        /// The three count members are separate operations: one narrows by hovedOvelse, one has
        /// Distinct in its name and one does not. Each returns the server's int unchanged.
        /// </summary>
        public int getResultatCountByStevneIdDistinct(int stevneId)
        {
            return Channel.getResultatCountByStevneIdDistinct(stevneId);
        }

        public int getResultatCountByStevneId(int stevneId)
        {
            return Channel.getResultatCountByStevneId(stevneId);
        }

        /// <summary>
        /// Returns only a bool. Use insertResultatReturnId when the new row id is needed.
        /// </summary>
        public bool insertResultat(Resultat resultat)
        {
            return Channel.insertResultat(resultat);
        }

        public int insertResultatReturnId(Resultat resultat)
        {
            return Channel.insertResultatReturnId(resultat);
        }

        public bool updateImpResultat(List<ResultatViewImpUpdate> impResultatList, int arrId)
        {
            // Takes a list of ResultatViewImpUpdate, not Resultat, plus arrId. The whole list goes
            // in one call with one bool result.
            return Channel.updateImpResultat(impResultatList, arrId);
        }
        /// <summary>
        /// The client string is sent with the batch together with arrId. Every row goes in one
        /// call.
        /// </summary>
        public bool updateMultResultat(List<Resultat> resultat, int arrId, string client)
        {
            return Channel.updateMultResultat(resultat, arrId, client);
        }

        public bool updateMultResultatPamManager(List<Resultat> resultat, int arrId, string client)
        {
            // Takes the same arguments as updateMultResultat, including the client string, but
            // goes to a separate operation.
            return Channel.updateMultResultatPamManager(resultat, arrId, client);
        }

        /// <summary>
        /// A separate operation from updateMultResultat, and it takes no client argument.
        /// </summary>
        public bool updateMultResultatNoStamp(List<Resultat> resultat, int arrId)
        {
            return Channel.updateMultResultatNoStamp(resultat, arrId);
        }

        /// <summary>
        /// Sends the old and new skive numbers together, so the server receives both values in the
        /// same request.
        /// </summary>
        public bool updateResultatSkiveNr(int id, int oldSkive, int newSkive)
        {
            // For example, moving result 10 from skive 3 to skive 5 is updateResultatSkiveNr(10,
            // 3, 5); the old number comes before the new one.
            return Channel.updateResultatSkiveNr(id, oldSkive, newSkive);
        }        

        public bool updateResultat(Resultat resultat)
        {
            return Channel.updateResultat(resultat);
        }

        /// <summary>
        /// The previous startlag id and standplass travel with the updated row, because the row
        /// itself already carries the new values.
        /// </summary>
        public bool updateResultatEndreStartLag(Resultat resultat, int gmlStartLagId, int gmlStandPlass)
        {
            return Channel.updateResultatEndreStartLag(resultat, gmlStartLagId, gmlStandPlass);
        }

        public bool deleteResultat(int id)
        {
            return Channel.deleteResultat(id);
        }

        /// <summary>
        /// mix is forwarded unchanged. The Nm, Km and Dm variants take the same three arguments and
        /// differ only in the operation they call.
        /// </summary>
        public List<ResultatViewRang> getResultatViewLagNmOvelse(int stevneId, int ovelseDefId, bool mix)
        {
            return Channel.getResultatViewLagNmOvelse(stevneId, ovelseDefId, mix);
        }

        public List<ResultatViewRang> getResultatViewLagKmOvelse(int stevneId, int ovelseDefId, bool mix)
        {
            return Channel.getResultatViewLagKmOvelse(stevneId, ovelseDefId, mix);
        }

        public List<ResultatViewRang> getResultatViewLagDmOvelse(int stevneId, int ovelseDefId, bool mix)
        {
            return Channel.getResultatViewLagDmOvelse(stevneId, ovelseDefId, mix);
        }

        public List<ResultatViewLag> getResultatViewLagDeltakere(int stevneId, int ovelseDefId)
        {
            return Channel.getResultatViewLagDeltakere(stevneId, ovelseDefId);
        }
        /// <summary>
        /// getResultatViewLagDeltakere has this Dm variant, but this class has no Nm or Km variant
        /// of it.
        /// </summary>
        public List<ResultatViewLag> getResultatViewLagDmDeltakere(int stevneId, int ovelseDefId)
        {
            return Channel.getResultatViewLagDmDeltakere(stevneId, ovelseDefId);
        }
        public List<ResultatViewRang> getResultatViewOvelse(int stevneId, int ovelseDefId)
        {
            return Channel.getResultatViewOvelse(stevneId, ovelseDefId);
        }

        /// <summary>
        /// Sends only the stevne id, where getResultatViewOvelse adds an ovelseDef id. The Mest
        /// members below follow the same Ovelse and All split.
        /// </summary>
        public List<ResultatViewRang> getResultatViewAll(int stevneId)
        {
            return Channel.getResultatViewAll(stevneId);
        }

        public List<ResultatViewRang> getResultatViewOvelseNmMest(int stevneId, int ovelseDefId)
        {
            return Channel.getResultatViewOvelseNmMest(stevneId, ovelseDefId);
        }

        public List<ResultatViewRang> getResultatViewAllNmMest(int stevneId)
        {
            return Channel.getResultatViewAllNmMest(stevneId);
        }
        /// <summary>
        /// The only Mest member keyed by arrangement id. It returns ResultatViewNordiskFelt instead
        /// of ResultatViewRang.
        /// </summary>
        public List<ResultatViewNordiskFelt> getResultatViewAllNmMestByArrId(int arrId)
        {
            return Channel.getResultatViewAllNmMestByArrId(arrId);
        }

        public List<ResultatViewRang> getResultatViewOvelseDmMest(int stevneId, int ovelseDefId)
        {
            return Channel.getResultatViewOvelseDmMest(stevneId, ovelseDefId);
        }

        public List<ResultatViewRang> getResultatViewAllDmMest(int stevneId)
        {
            return Channel.getResultatViewAllDmMest(stevneId);
        }

        public List<ResultatViewRang> getResultatViewOvelseKmMest(int stevneId, int ovelseDefId)
        {
            return Channel.getResultatViewOvelseKmMest(stevneId, ovelseDefId);
        }

        public List<ResultatViewRang> getResultatViewAllKmMest(int stevneId)
        {
            return Channel.getResultatViewAllKmMest(stevneId);
        }
        #endregion

        #region Info


        public Info getInfoRecord()
        {
            // Takes no argument and returns one Info object from the server.
            return Channel.getInfoRecord();
        }

        
        #endregion

        #region ElTgt
        /// <summary>
        /// A list of object crosses the service boundary. Every runtime type placed in it must be
        /// known to the data contract serializer, or the call fails while serializing.
        /// </summary>
        public bool NotifyElTgtClient(List<object> information)
        {
            return Channel.NotifyElTgtClient(information);
        }
        public List<ResultatViewElTgt> getResultatViewByStartLagElTgt(int startLagId)
        {
            // Returns ResultatViewElTgt for a startlag id. The similar getResultatViewByStartLag
            // in the Resultat region returns ResultatViewStartLag.
            return Channel.getResultatViewByStartLagElTgt(startLagId);
        }
        #endregion

        #region For Live
        /// <summary>
        /// Returns the credential pair from the server as received. The proxy neither stores nor
        /// checks it.
        /// </summary>
        public KeyValuePair<string,string> getLiveLoginCredential()
        {
            // KeyValuePair is a struct, so the result itself is never null; callers test Key and
            // Value instead.
            return Channel.getLiveLoginCredential();
        }

        public StevneViewLive getStevneViewLive(int stevneId)
        {
            // Takes a stevne id, while the next two live members take an arrangement id. All three
            // return view types separate from the non-live ones.
            return Channel.getStevneViewLive(stevneId);
        }

        public List<ResultatViewLive> getResultatViewLive(int arrId)
        {
            return Channel.getResultatViewLive(arrId);
        }

        public List<StartLagViewLive> getStartLagViewLiveByArrId(int arrId)
        {
            // Like the rest of the For Live region, this catches nothing, so a dropped connection
            // throws here.
            return Channel.getStartLagViewLiveByArrId(arrId);
        }
        #endregion
    }
}
