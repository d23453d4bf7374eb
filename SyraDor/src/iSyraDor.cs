/*
 * Declares one WCF service contract that clients call over a sessionful duplex channel. It covers
 * lookups, inserts, updates and deletes for many entity sets, composite view objects built from a
 * few ids, and calls for client registration and liveness. No operation sets any OperationContract
 * property, so every operation is request-reply, any of them may start the session, and none ends
 * it. One client channel carries both its own calls and the server's calls back through
 * iSyraDorCallback. An implementation must keep every operation name unique and every parameter
 * and return type serializable, because both form the wire contract.
 */
namespace SyraDor
{
    using System;
    using System.ServiceModel;
    using System.Collections.Generic;
    using SyneTro;
    using WelveVio;

    /// <summary>
    /// Every client gets its own session, because SessionMode.Required makes WCF refuse a binding
    /// or channel without sessions. The server reaches a client through the duplex callback
    /// contract iSyraDorCallback, so a binding that cannot carry callbacks fails when the channel
    /// is opened.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(iSyraDorCallback))]
    public interface iSyraDor
    {

        #region Komplekse objekter

        /// <summary>
        /// Takes a current and a new ov id, plus stevne, deltaker and two lag ids. WCF wraps
        /// parameters by name in the request message, so renaming any parameter here or in any
        /// other operation changes the wire format and breaks clients built against the earlier
        /// contract.
        /// </summary>
        [OperationContract] PamKontrView getPamKontrSave(int currOvId, int newOvId, int stevneId, int deltakerId, int lagId1, int lagId2);
        /// <summary>
        /// Returns the same PamKontrView type as getPamKontrSave, but takes a single ovId and an
        /// extra startLagId instead of a current and new ov id pair.
        /// </summary>
        [OperationContract] PamKontrView getPamKontrNew(int ovId, int stevneId, int deltakerId, int lagId1, int lagId2, int startLagId);
        /// <summary>
        /// Operations in this region return one composite object rather than a list. Because these
        /// are reference types, null is a valid reply on the wire, so client code should test for
        /// it before reading fields.
        /// </summary>
        [OperationContract] CalcResultView getCalcResultParams(int stevneId);
        /// <summary>
        /// The bool nm travels as a plain parameter. Passing true or false selects between the two
        /// report parameter sets for the same stevne and arrangør klubb ids.
        /// </summary>
        [OperationContract] CalcPrizeReportView getCalcPrizeReportParams(int stevneId, int arrKlubbId, bool nm);
        [OperationContract] CalcEmailInfoView getCalcEmailInfoParams(int stevneId);
        /// <summary>
        /// This operation and getCalcIndResParamsByResId both return CalcIndResView, one by a
        /// deltaker and stevne id pair and one by a single result id. They carry distinct names
        /// because WCF rejects two operations with the same name unless one is given an explicit
        /// Name.
        /// </summary>
        [OperationContract] CalcIndResView getCalcIndResParams(int deltId, int stevneId);
        [OperationContract] CalcIndResView getCalcIndResParamsByResId(int resId);
        [OperationContract] CalcStartLagView getCalcStartLagParams(int stevneId, bool incomplete, bool fNameFirst);
        /// <summary>
        /// Same inputs as getCalcStartLagParams plus startlagAge. Each variant is its own
        /// operation, so adding a further filter means adding a new operation, not an optional
        /// parameter, since WCF contracts have no optional arguments.
        /// </summary>
        [OperationContract] CalcStartLagView getCalcStartLagAgeParams(int stevneId, bool incomplete, bool fNameFirst, int startlagAge);
        [OperationContract] CalcResultReg getCalcResRegParamsByResId(int resId);
        [OperationContract] ResultatViewElTgtVerification getElTgtResInfo(int resId);
        /// <summary>
        /// Keyed by arrangement id, while getResViewResTableData below is keyed by a start lag id.
        /// The two ids are not interchangeable even though both are plain ints.
        /// </summary>
        [OperationContract] ResultatViewManager getResViewManagerData(int arrId);
        [OperationContract] ResultatViewResTable getResViewResTableData(int startLagId);
        [OperationContract] KlasseRegViewSelectKlasse getKlasseRegOptions(int ovelseDefId, int deltakerId);
        [OperationContract] ArrangementLiveView getArrangementLiveView(int arrId);
        [OperationContract] ArrangementViewStevneProfil getArrangementStevneProfil(int stevneId);

        #endregion

        #region Distrikt sets

        /// <summary>
        /// Distrikt follows the shape used by most entity regions below: a full list, single-item
        /// lookups by internal id or by an external key, an insert returning int, and an update and
        /// a delete each returning bool.
        /// </summary>
        [OperationContract] List<Distrikt> getDistrikt();
        [OperationContract] Distrikt getDistriktByPelnetiaId(int id);
        [OperationContract] Distrikt getDistriktById(int id);
        [OperationContract] int insertDistrikt(Distrikt distrikt);
        [OperationContract] bool updateDistrikt(Distrikt distrikt);
        /// <summary>
        /// Int32 and int are the same CLR type, so delete operations declared with Int32 have
        /// exactly the same wire signature as those declared with int.
        /// </summary>
        [OperationContract] bool deleteDistrikt(Int32 id);

        #endregion

        #region Krets metoder

        [OperationContract] List<Krets> getKrets();
        /// <summary>
        /// The Lid, Pelnetia and Sa2 lookups take strings while getKretsById takes an int. External
        /// keys therefore travel as text, and a client must not convert them to numbers before
        /// calling.
        /// </summary>
        [OperationContract] Krets getKretsByLid(string id);
        [OperationContract] Krets getKretsByPelnetiaId(string id);
        [OperationContract] Krets getKretsBySa2Id(string sa2Id);
        [OperationContract] Krets getKretsById(int id);
        /// <summary>
        /// Returns only a bool, so a client can test whether a Krets with this Lid exists without
        /// receiving the object.
        /// </summary>
        [OperationContract] bool checkKretsByLid(string id);
        [OperationContract] int insertKrets(Krets krets);
        [OperationContract] bool updateKrets(Krets krets);
        /// <summary>
        /// Has exactly the same signature as updateKrets. The contract alone does not distinguish
        /// the two, so anything that separates them happens inside the service implementation.
        /// </summary>
        [OperationContract] bool updateKretsNoNotify(Krets krets);
        [OperationContract] bool deleteKrets(Int32 id);

        #endregion

        #region Client communication

        /// <summary>
        /// Takes only a stevne id and returns bool. Like every operation here it is request-reply,
        /// so the caller waits for the service to finish before continuing.
        /// </summary>
        [OperationContract] bool NotifyImport(int stevneId);
        /// <summary>
        /// With WCF defaults any operation may open the session, so nothing in this contract makes
        /// Register the first call. A client can reach every other operation before, or without,
        /// registering.
        /// </summary>
        [OperationContract] bool Register(clientType client, string password);
        /// <summary>
        /// Carries both a stevne id and an arrangement id together with the client type. A client
        /// that changes only one of them still has to send both.
        /// </summary>
        [OperationContract] bool SetActiveStevne(clientType client, int stevneId, int arrId);
        /// <summary>
        /// IsTerminating keeps its default of false, so this call does not close the WCF session.
        /// The client must still close or abort its channel to release the session and the callback
        /// channel bound to it.
        /// </summary>
        [OperationContract] bool UnRegister();
        /// <summary>
        /// Being request-reply, a broken channel shows up here as an exception such as
        /// CommunicationException or TimeoutException rather than a false return. Liveness checks
        /// need to catch those as well as test the bool.
        /// </summary>
        [OperationContract] bool Ping();
        [OperationContract] string echo(string str);
        /// <summary>
        /// The version arrives as a string, so the contract imposes no format. Any comparison rules
        /// live entirely in the implementation.
        /// </summary>
        [OperationContract] bool CheckVersion(string version);
        /// <summary>
        /// List&lt;T&gt; results serialize as plain collections. A generated client proxy may
        /// expose this and every other List result as an array unless it is configured to use
        /// List&lt;T&gt;.
        /// </summary>
        [OperationContract] List<RemClientConnection> getConnectedClients();


        #endregion

        #region Premiering sets

        [OperationContract] List<Premiering> getPremiering();
        [OperationContract] Premiering getPremieringById(int id);
        [OperationContract] int insertPremiering(Premiering premiering);
        [OperationContract] bool updatePremiering(Premiering premiering);
        [OperationContract] bool deletePremiering(Int32 id);

        /// <summary>
        /// Returns PremieringStevneView items, while the lookups below return the stored
        /// PremieringStevne type. The view and the stored type are separate data contracts.
        /// </summary>
        [OperationContract] List<PremieringStevneView> getPremieringStevneViewByStevneId(int stevneId);
        [OperationContract] PremieringStevneView getPremieringStevneViewById(int id);
        /// <summary>
        /// Keyed by a stevne id and a hovedøvelse id pair; the second argument is a hoOvelseId, not
        /// an ovelseDef id.
        /// </summary>
        [OperationContract] PremieringStevne getPremieringStevneByStevneIdOvelseId(int stevneId, int hoOvelseId);
        [OperationContract] PremieringStevne getPremieringStevneById(int id);
        [OperationContract] int insertPremieringStevne(PremieringStevne premieringStevne);
        [OperationContract] bool deletePremieringStevne(Int32 id);

        #endregion

        #region LiveProfil sets

        [OperationContract] List<LiveProfil> getLiveProfil();
        [OperationContract] LiveProfil getLiveProfilById(int id);
        [OperationContract] LiveProfil getLiveProfilByStevneId(int stevneId);
       
        #endregion

        #region Arrangement metoder

        [OperationContract] List<Arrangement> getArrangement();
        /// <summary>
        /// Returns a single count view for the arrangement rather than a list of Rangering records.
        /// </summary>
        [OperationContract] ArrangementRangCountView getRangCountByArrangementId(Int32 arrId);
        [OperationContract] Arrangement getArrangementByNavn(string navn);
        [OperationContract] Arrangement getArrangementById(int id);
        [OperationContract] Arrangement getArrangementByStevneId(int stevneId);
        [OperationContract] List<Arrangement> getArrangementBane();

        /// <summary>
        /// Takes the arrangement the stevne currently belongs to (oldArrId) and the stevne id, and
        /// answers with a bool only.
        /// </summary>
        [OperationContract] bool checkReAssignArrangement(int oldArrId, int stevneId);

        [OperationContract] int insertArrangement(Arrangement arrangement);
        [OperationContract] bool updateArrangement(Arrangement arrangement);
        [OperationContract] bool deleteArrangement(Int32 id);
        #endregion

        #region Klubb sets

        [OperationContract] List<KlubbViewNif> getKlubbNifView();
        [OperationContract] List<KlubbPerStevneView> getKlubbStevneView(int stevneId);
        [OperationContract] List<Klubb> getKlubb();
        /// <summary>
        /// Both this and getKlubbInDistriktByKlubbId take a klubb id, not a krets or distrikt id.
        /// The grouping is resolved from that klubb.
        /// </summary>
        [OperationContract] List<Klubb> getKlubbInKretsByKlubbId(int klubbId);
        [OperationContract] List<Klubb> getKlubbInDistriktByKlubbId(int klubbId);
        [OperationContract] Klubb getKlubbByKortNavn(string kortnavn);
        [OperationContract] Klubb getKlubbById(int id);
        [OperationContract] Klubb getKlubbByPelnetiaId(string pelnetiaId);
        /// <summary>
        /// NIF and Sa2 ids for Klubb and Deltaker are strings, whereas getStevneByNifId takes an
        /// int, so the same kind of key has different wire types per entity.
        /// </summary>
        [OperationContract] Klubb getKlubbByNifId(string nifId);
        [OperationContract] Klubb getKlubbBySa2Id(string sa2Id);
        [OperationContract] int insertKlubb(Klubb klubb);
        [OperationContract] bool updateKlubb(Klubb klubb);
        [OperationContract] bool updateKlubbNoNotify(Klubb klubb);
        [OperationContract] bool deleteKlubb(Int32 id);
        #endregion

        #region Deltaker metoder

        [OperationContract] List<DeltakerViewNif> getDeltakerNifView();
        /// <summary>
        /// Combines a free-text searchText with a numeric id in one call. An empty string is still
        /// a value on the wire, distinct from null.
        /// </summary>
        [OperationContract] List<DeltakerViewKlubb> getDeltakerKlubbView(string searchText, int id);
        [OperationContract] List<Deltaker> getDeltaker();
        [OperationContract] List<Deltaker> getDeltakerByNavn(string navn);
        [OperationContract] Deltaker getDeltakerById(int id);
        [OperationContract] Deltaker getDeltakerByPelnetiaId(string pelnetiaId);
        [OperationContract] Deltaker getDeltakerByNifId(string nifId);
        [OperationContract] Deltaker getDeltakerBySa2Id(string sa2Id);
        [OperationContract] List<Deltaker> getDeltakerByKlubbId(int id);
        [OperationContract] List<Deltaker> getDeltakerByStevneId(int stevneId);
        [OperationContract] List<Deltaker> getDeltakerByArrId(int arrId);
        /// <summary>
        /// The WithRes variants mirror getDeltakerByStevneId and getDeltakerByArrId in their keys
        /// and return the same Deltaker list type.
        /// </summary>
        [OperationContract] List<Deltaker> getDeltakerWithResByStevneId(int stevneId);
        [OperationContract] List<Deltaker> getDeltakerWithResByArrId(int arrId);
        /// <summary>
        /// The Km and Dm checks take a deltaker id together with an arrangement id.
        /// checkDeltakerMestNm takes only the deltaker id, and checkResMestKm and checkResMestDm
        /// take a klubb id instead.
        /// </summary>
        [OperationContract] bool checkDeltakerMestKm(int id, int arrId);
        [OperationContract] bool checkDeltakerMestDm(int id, int arrId);
        [OperationContract] bool checkResMestKm(int klubbId, int arrId);
        [OperationContract] bool checkResMestDm(int klubbId, int arrId);
        [OperationContract] bool checkDeltakerMestNm(int id);
        [OperationContract] int insertDeltaker(Deltaker deltaker);
        [OperationContract] bool updateDeltaker(Deltaker deltaker);
        [OperationContract] bool updateDeltakerNoNotify(Deltaker deltaker);
        [OperationContract] bool deleteDeltaker(Int32 id);

        #endregion

        #region Rangering sets

        [OperationContract] List<Rangering> getRangering();
        [OperationContract] List<Rangering> getRangeringByNavn(string navn);
        [OperationContract] Rangering getRangeringById(int id);
        [OperationContract] int insertRangering(Rangering rangering);
        [OperationContract] bool updateRangering(Rangering rangering);
        [OperationContract] bool deleteRangering(Int32 id);
        #endregion

        #region BaneType sets

        [OperationContract] List<BaneType> getBaneType();
        [OperationContract] List<BaneType> getBaneTypeByNavn(string navn);
        [OperationContract] BaneType getBaneTypeById(int id);
        [OperationContract] int insertBaneType(BaneType baneType);
        [OperationContract] bool updateBaneType(BaneType baneType);
        [OperationContract] bool deleteBaneType(Int32 id);
        #endregion

        #region BaneLok sets

        [OperationContract] List<BaneLok> getBaneLok();
        [OperationContract] List<BaneLok> getBaneLokByNavn(string navn);
        [OperationContract] BaneLok getBaneLokById(int id);
        [OperationContract] int insertBaneLok(BaneLok baneLok);
        [OperationContract] bool updateBaneLok(BaneLok baneLok);
        [OperationContract] bool deleteBaneLok(Int32 id);
        #endregion

        #region Bane sets

        [OperationContract] List<Bane> getBane();
        [OperationContract] List<Bane> getBaneByNavn(string navn);
        [OperationContract] Bane getBaneById(int id);
        /// <summary>
        /// The only Bane lookup keyed by a stevne id and an ovelseDef id pair.
        /// </summary>
        [OperationContract] List<Bane> getBaneByStevneOvelseDef(int stevneId, int ovelseDefId);
        [OperationContract] int insertBane(Bane bane);
        [OperationContract] bool updateBane(Bane bane);
        [OperationContract] bool deleteBane(Int32 id);
        #endregion

        #region KlasseReg sets

        [OperationContract] List<KlasseReg> getKlasseReg();
        [OperationContract] KlasseReg getKlasseRegById(int id);
        [OperationContract] List<KlasseRegView> getKlasseRegView();
        [OperationContract] List<KlasseRegView> getKlasseRegViewByOvelseDefId(int ovelseDefId);
        [OperationContract] List<KlasseRegView> getKlasseRegViewByDeltakerId(int deltakerId);
        /// <summary>
        /// Returns an int rather than a bool, unlike the other check operations in this contract.
        /// </summary>
        [OperationContract] int checkKlasseRegExist(int ovelseDefId, int deltakerId);
        /// <summary>
        /// Takes no arguments and reports only a bool, so a client cannot tell from the reply how
        /// many rows were affected.
        /// </summary>
        [OperationContract] bool fillKlasseReg();
        /// <summary>
        /// Returns void but is still request-reply, so the caller blocks until the service
        /// finishes. On a sessionful channel, an unhandled exception that is not a FaultException
        /// faults the channel and ends the session, so the client must build a new proxy before
        /// calling again.
        /// </summary>
        [OperationContract] void insertOrUpdateKlasseReg(int deltakerId, int ovelseDefId, int klasseId);
        [OperationContract] int insertKlasseReg(KlasseReg klasseReg);
        [OperationContract] bool updateKlasseReg(KlasseReg klasseReg);
        [OperationContract] bool deleteKlasseReg(Int32 id);
        [OperationContract] bool deleteKlasseRegByDeltakerId(int deltakerId);
        /// <summary>
        /// Like resetKlasser, this takes no arguments and carries no scope in the contract, so each
        /// call acts on whatever the implementation selects.
        /// </summary>
        [OperationContract] bool clearKlasseReg();
        [OperationContract] bool resetKlasser();
        #endregion

        #region Klasse sets

        [OperationContract] List<Klasse> getKlasse();
        [OperationContract] Klasse getKlasseByNavn(string navn);
        [OperationContract] Klasse getKlasseById(int id);
        [OperationContract] bool checkKlasseExist(string navn);
        [OperationContract] int insertKlasse(Klasse klasse);
        [OperationContract] bool updateKlasse(Klasse klasse);
        /// <summary>
        /// Sends the whole list in one message and gets back a single bool. A false reply does not
        /// identify which item failed.
        /// </summary>
        [OperationContract] bool updateKlasseMult(List<Klasse> klasser);
        [OperationContract] bool deleteKlasse(Int32 id);
        #endregion

        #region Mklasse sets

        [OperationContract] List<Mklasse> getMklasse();
        [OperationContract] Mklasse getMklasseByNavn(string navn);
        [OperationContract] Mklasse getMklasseById(int id);
        [OperationContract] bool checkMklasseExist(string navn);
        [OperationContract] int insertMklasse(Mklasse mklasse);
        [OperationContract] bool updateMklasse(Mklasse mklasse);
        [OperationContract] bool updateMklasseMult(List<Mklasse> mklasser);
        [OperationContract] bool deleteMklasse(Int32 id);
        #endregion

        #region Lag metoder

        [OperationContract] List<Lag> getLag();
        [OperationContract] List<Lag> getLagByNavn(string navn);
        [OperationContract] Lag getLagById(int id);
        [OperationContract] List<Lag> getLagByStevneId(int id);
        /// <summary>
        /// Three independent bool flags travel alongside the two ids, so every combination,
        /// including all false and all true, is a valid request.
        /// </summary>
        [OperationContract] List<Lag> getLagByStevneIdOdId(int stevneId, int ovelseDefId, bool nm, bool dm, bool km);
        [OperationContract] int insertLag(Lag lag);
        [OperationContract] bool updateLag(Lag lag);
        [OperationContract] bool deleteLag(Int32 id);
        #endregion

        #region Startlag og plassering metoder

        /// <summary>
        /// Declared void yet request-reply, so a client calling it on the UI thread waits for the
        /// refresh of the whole arrangement to finish.
        /// </summary>
        [OperationContract] void refreshStartLag(int arrId);
        [OperationContract] List<StartLag> getStartLag();
        [OperationContract] List<StartLag> getStartLagByNr(int nr);
        [OperationContract] StartLag getStartLagById(int id);
        [OperationContract] List<StartLag> getStartLagByArrId(int id);
        [OperationContract] bool startLagExistByArrId(int id);
        [OperationContract] bool startLagExistByArrIdNr(int id, int nr);
        [OperationContract] List<StartLag> getStartLagByArrIdHoId(int stevneId, int hovedOvelseId);
        [OperationContract] List<StartLag> getStartLagByArrIdOvDefId(int stevneId, int ovelseDefId);
        /// <summary>
        /// Takes an arrangement, an ovelseDef, a required number of stand places, and a start lag
        /// id and a deltaker id to avoid. All five are plain ints, so a client that has nothing to
        /// avoid still has to send a value.
        /// </summary>
        [OperationContract] List<StartLag> getStartLagAvailablePlace(int arrId, int ovelseDefId, int standPlasser, int avoidStartlagId,  int avoidDeltId);

        [OperationContract] bool checkStartLagByHoId(Int32 hoId);
        [OperationContract] int insertStartLag(StartLag startLag);
        /// <summary>
        /// Same signature as insertStartLag; the contract itself does not separate the two.
        /// </summary>
        [OperationContract] int insertStartLagNoNotify(StartLag startLag);
        /// <summary>
        /// DateTime crosses the wire with its Kind. A value with DateTimeKind.Unspecified carries
        /// no offset, so client and service must agree on which clock it refers to.
        /// </summary>
        [OperationContract] bool updateStartLagDateNoNotify(Int32 id, DateTime date, int nr);
        /// <summary>
        /// updateMultStartLagPamManager has an identical signature. Both take the arrangement id
        /// with the list, so every item sent in one call belongs to one arrangement.
        /// </summary>
        [OperationContract] bool updateMultStartLag(List<StartLag> startLag, int arrId);
        [OperationContract] bool updateMultStartLagPamManager(List<StartLag> startLag, int arrId);
        [OperationContract] bool updateStartLag(StartLag startLag);
        [OperationContract] bool deleteStartLagNoNotify(Int32 id, bool deletePam);
        /// <summary>
        /// The deletePam flag is part of the request, so every caller must choose explicitly; there
        /// is no default value in a WCF contract.
        /// </summary>
        [OperationContract] bool deleteStartLag(Int32 id, bool deletePam);
        #endregion

        #region OvelseDef sets

        [OperationContract] List<OvelseDef> getOvelseDef();
        [OperationContract] List<OvelseDef> getOvelseDefByNavn(string navn);
        [OperationContract] OvelseDef getOvelseDefById(int id);
        [OperationContract] List<OvelseDef> getOvelseDefByStevneId(int id);
        [OperationContract] List<OvelseDef> getOvelseDefByHovedOvId(int id);
        [OperationContract] List<OvelseDef> getOvelseDefByStevneIdHovedOvId(int stevneId,int hovedOvId);
        /// <summary>
        /// Takes an ovelseDef id and a hovedøvelse id and answers only with a bool.
        /// </summary>
        [OperationContract] bool checkOvelseDefByHovedOvId(int id, int hovedOvelseId);
        [OperationContract] int insertOvelseDef(OvelseDef ovelseDef);
        [OperationContract] bool updateOvelseDef(OvelseDef ovelseDef);

        [OperationContract] bool deleteOvelseDef(Int32 id);
        #endregion

        #region HovedOvelse sets

        [OperationContract] List<HovedOvelse> getHovedOvelse();
        [OperationContract] List<HovedOvelse> getHovedOvelseByNavn(string navn);
        [OperationContract] HovedOvelse getHovedOvelseById(int id);
        [OperationContract] List<HovedOvelse> getHovedOvelseByStevneId(int id);
        [OperationContract] List<HovedOvelse> getHovedOvelseDistByStevneId(int id);
        [OperationContract] bool checkHovedOvelseByStevneId(int id, int stevneId);
        [OperationContract] int insertHovedOvelse(HovedOvelse hovedOvelse);
        [OperationContract] bool updateHovedOvelse(HovedOvelse hovedOvelse);
        [OperationContract] bool deleteHovedOvelse(Int32 id);
        #endregion

        #region Stevne sets

        [OperationContract] List<Stevne> getStevne();
        [OperationContract] List<Stevne> getStevneByNavn(string navn);
        [OperationContract] Stevne getStevneById(int id);
        /// <summary>
        /// Stevne's NIF id is an int here, unlike the string NIF ids used by Klubb and Deltaker.
        /// </summary>
        [OperationContract] Stevne getStevneByNifId(int nifId);
        [OperationContract] Stevne getStevneByPelnetiaId(string pelnetiaId);
        [OperationContract] Stevne getStevneBySa2Id(string sa2Id);
        [OperationContract] List<Stevne> getStevneByArrId(int arrId);
        [OperationContract] int getStevneCountByArrId(int arrId);
        /// <summary>
        /// Filters by a bare int year, with no date range.
        /// </summary>
        [OperationContract] List<Stevne> getStevneWithPrizeByYear(int year);
        [OperationContract] bool checkStevneById(Int32 id);
        [OperationContract] int insertStevne(Stevne stevne);
        [OperationContract] bool updateStevne(Stevne stevne);
        
        [OperationContract] bool deleteStevne(Int32 id);
        #endregion

        #region Resultat metoder

        [OperationContract] List<Resultat> getResultat();
        [OperationContract] List<Resultat> getResultatByStevneId(int stevneId);
        [OperationContract] Resultat getResultatById(int id);
        [OperationContract] List<Resultat> getResultatByArrId(int arrId);
        /// <summary>
        /// The only Resultat lookup keyed by a string stevne id, and it returns
        /// ResultatViewForLiveUpdate items instead of Resultat.
        /// </summary>
        [OperationContract] List<ResultatViewForLiveUpdate> getResultatByStevneInrxId(string stevneInrxId);
        /// <summary>
        /// Looks up one Resultat by a stevne, deltaker and ovelseDef triple, the same three ids
        /// that checkResultatByStevneDeltakerOvelseDef tests.
        /// </summary>
        [OperationContract] Resultat getResultatByFkId(int stevneId, int deltakerId, int ovelseDefId);
        [OperationContract] bool checkResultatByStevneDeltaker(int stevneId, int deltakerId);
        [OperationContract] bool checkResultatByStevneDeltakerOvelseDef(int stevneId, int deltakerId, int ovelseDefId);
        [OperationContract] bool checkResultatByStevneDeltakerStartLag(int stevneId, int deltakerId, int startLagId);
        [OperationContract] bool checkResultatByOvelseDef(int ovelseDefId);
        [OperationContract] bool checkResultatByHovedOvelse(int hovedOvelseId);
        [OperationContract] bool checkResultatByStevneNM(int stevneId);
        [OperationContract] bool checkResultatByStevneDM(int stevneId);
        [OperationContract] bool checkResultatByStevneKM(int stevneId);

        /// <summary>
        /// These two return an Int32 count per lag id, while the AntDelt pair below returns only
        /// bool for the same lag ids.
        /// </summary>
        [OperationContract] Int32 checkResultatDeltLag1(Int32 lagId1);
        [OperationContract] Int32 checkResultatDeltLag2(Int32 lagId2);
        [OperationContract] bool checkResultatAntDeltLag1(Int32 lagId1);
        [OperationContract] bool checkResultatAntDeltLag2(Int32 lagId2);

        [OperationContract] int getResultatMaxValByStevneOvelseId(int stevneId, int ovelseDefId);

        [OperationContract] List<Resultat> getResultatByStartLag(int startLagId);
        /// <summary>
        /// Takes an arrangement id, while changeStevneForResultat takes the target stevne id. The
        /// contract does not force this check to run first, so a client relying on it must call it
        /// itself.
        /// </summary>
        [OperationContract] bool changeStevnePreCheck(int id, int arrId);
        [OperationContract] ResultatViewSwitchStevneResult changeStevneForResultat(int id, int newStevneId);
        [OperationContract] List<ResultatViewResTableStartLag> getResultatViewResTableByStartLag(int startLagId);
        [OperationContract] List<ResultatViewStartLag> getResultatViewByStartLag(int startLagId);
        [OperationContract] List<ResultatViewStartLag> getResultatViewByStartLagIncomplete(int startLagId, bool incomplete);
        [OperationContract] List<ResultatViewStartLag> getResultatViewByStevneLag(int stevneId, int lagId);
        [OperationContract] List<ResultatViewIdName> getResultatViewKlubbByStevneOvelsedefMest(int stevneId, int ovelseDefId, int mest);
        [OperationContract] List<ResultatViewIdName> getResultatByStevneOvelsedefKlubb(int stevneId, int ovelseDefId, int klubbId, int mest);
        /// <summary>
        /// Returns bare result ids rather than objects, so a client must make further calls to load
        /// each one.
        /// </summary>
        [OperationContract] List<int> getResultatIdListByStevneComplete(int stevneId);
        /// <summary>
        /// The Incomplete variants add a bool over getResultatViewByStevne and
        /// getResultatViewByArrangement. The sortFname flag appears in all four, so sort order is
        /// chosen per request.
        /// </summary>
        [OperationContract] List<ResultatViewStartLag> getResultatViewByStevneIncomplete(int stevneId, bool sortFname, bool incomplete);
        [OperationContract] List<ResultatViewStartLag> getResultatViewByArrangementIncomplete(int arrId, bool sortFname, bool incomplete);
        [OperationContract] List<ResultatViewStartLag> getResultatViewByStevne(int stevneId, bool sortFname);
        [OperationContract] List<ResultatViewStartLag> getResultatViewByArrangement(int arrId, bool sortFname);
        [OperationContract] List<StartLagViewExp> getResultatViewByStevneIdStartLagSort(int stevneId);
        [OperationContract] List<ResultatViewStartLag> getResultatViewByStevneDeltaker(int stevneId, int deltakerId);
        [OperationContract] List<ResultatViewStartLag> getResultatViewByArrangementDeltaker(int arrId, int deltakerId);
        [OperationContract] List<ResultatViewStartLag> getResultatViewByStevneDeltakerComplete(int stevneId, int deltakerId);
        [OperationContract] List<ResultatViewStartLag> getResultatViewByArrangementDeltakerComplete(int arrId, int deltakerId);
        [OperationContract] ResultatViewStartLag getResultatViewByResultatId(int resultatId);
        [OperationContract] List<ResultatViewStartKort> getResultatViewStartKortByStartLag(int startLagId);
        [OperationContract] List<ResultatViewFsu> getResultatViewFsu(int stevneId);
        [OperationContract] List<ResultatViewTable> getResultatViewTable(int stevneId);

        [OperationContract] int getResultatCountByIdHovOvelseDistinct(int stevneId, int hovedOvelseId);
        [OperationContract] int getResultatCountByStevneIdDistinct(int stevneId);
        [OperationContract] int getResultatCountByStevneId(int stevneId);

        [OperationContract] bool insertResultat(Resultat resultat);
        /// <summary>
        /// Differs from insertResultat only in returning an int rather than a bool.
        /// </summary>
        [OperationContract] int insertResultatReturnId(Resultat resultat);
        /// <summary>
        /// Takes import rows of a separate view type together with an arrangement id, not Resultat
        /// objects.
        /// </summary>
        [OperationContract] bool updateImpResultat(List<ResultatViewImpUpdate> impResultatList, int arrId);
        [OperationContract] bool updateResultatSkiveNr(int id, int oldSkive, int newSkive);
        /// <summary>
        /// This and the PamManager variant take a client string beside the list. The NoStamp
        /// variant drops that string, taking only the list and arrangement id.
        /// </summary>
        [OperationContract] bool updateMultResultat(List<Resultat> resultat, int arrId, string client);
        [OperationContract] bool updateMultResultatPamManager(List<Resultat> resultat, int arrId, string client);
        [OperationContract] bool updateMultResultatNoStamp(List<Resultat> resultat, int arrId);
        [OperationContract] bool updateResultat(Resultat resultat);
        /// <summary>
        /// Sends the old start lag id and old stand place beside the updated Resultat, so the
        /// service receives both the before and after placement in one request.
        /// </summary>
        [OperationContract] bool updateResultatEndreStartLag(Resultat resultat, int gmlStartLagId, int gmlStandPlass);
        [OperationContract] bool deleteResultat(Int32 id);
        /// <summary>
        /// The Nm, Km and Dm lag views share one signature, including the mix flag, and differ only
        /// by operation name.
        /// </summary>
        [OperationContract] List<ResultatViewRang> getResultatViewLagNmOvelse(int stevneId, int ovelseDefId, bool mix);
        [OperationContract] List<ResultatViewRang> getResultatViewLagKmOvelse(int stevneId, int ovelseDefId, bool mix);
        [OperationContract] List<ResultatViewRang> getResultatViewLagDmOvelse(int stevneId, int ovelseDefId, bool mix);
        [OperationContract] List<ResultatViewLag> getResultatViewLagDeltakere(int stevneId, int ovelseDefId);
        [OperationContract] List<ResultatViewLag> getResultatViewLagDmDeltakere(int stevneId, int ovelseDefId);
        [OperationContract] List<ResultatViewRang> getResultatViewOvelse(int stevneId, int ovelseDefId);
        [OperationContract] List<ResultatViewRang> getResultatViewAll(int stevneId);
        [OperationContract] List<ResultatViewRang> getResultatViewOvelseNmMest(int stevneId, int ovelseDefId);
        [OperationContract] List<ResultatViewRang> getResultatViewAllNmMest(int stevneId);
        /// <summary>
        /// Keyed by arrangement id and returning ResultatViewNordiskFelt, unlike the other Mest
        /// operations, which take a stevne id and return ResultatViewRang.
        /// </summary>
        [OperationContract] List<ResultatViewNordiskFelt> getResultatViewAllNmMestByArrId(int arrId);
        [OperationContract] List<ResultatViewRang> getResultatViewOvelseDmMest(int stevneId, int ovelseDefId);
        [OperationContract] List<ResultatViewRang> getResultatViewAllDmMest(int stevneId);
        [OperationContract] List<ResultatViewRang> getResultatViewOvelseKmMest(int stevneId, int ovelseDefId);
        [OperationContract] List<ResultatViewRang> getResultatViewAllKmMest(int stevneId);
        #endregion

        [OperationContract] Info getInfoRecord();


        /// <summary>
        /// Elements of List&lt;object&gt; are serialized by runtime type. Any element that is not a
        /// primitive or a declared known type makes serialization fail when the message is sent.
        /// </summary>
        [OperationContract] bool NotifyElTgtClient(List<object> information);
        [OperationContract] List<ResultatViewElTgt> getResultatViewByStartLagElTgt(int startLagId);
        /// <summary>
        /// Returns a single pair of strings rather than a dictionary; KeyValuePair is serialized as
        /// one key element and one value element.
        /// </summary>
        [OperationContract] KeyValuePair<string, string> getLiveLoginCredential();
        [OperationContract] StevneViewLive getStevneViewLive(int stevneId);
        [OperationContract] List<ResultatViewLive> getResultatViewLive(int arrId);
        [OperationContract] List<StartLagViewLive> getStartLagViewLiveByArrId(int arrId);
        /// <summary>
        /// Uses string Sa2 ids for deltaker, ovelseDef and klasse in place of the int ids taken by
        /// insertOrUpdateKlasseReg.
        /// </summary>
        [OperationContract] void insertOrUpdateKlasseRegSa2(string deltakerSa2Id, string ovelseDefSa2Id, string klasseSa2Id);
        /// <summary>
        /// Sends all rows in one message; being void and request-reply, a failure on any row
        /// reaches the caller as an exception for the whole call.
        /// </summary>
        [OperationContract] void insertOrUpdateKlasseRegSa2List(List<KlasseRegUpdateSa2View> klasseList);
    }
}
