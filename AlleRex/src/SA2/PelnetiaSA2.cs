using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WelveVio;
using SyneTro;
using NorveRo;
using GardaBex;
using GardaBex.Pelnetia;
using GardaBex.Pelnetia.Entities;
using GardaBex.Pelnetia.Entities.SA2;
using GardaBex.Pelnetia.Entities.DataTransferObjects;
using SfpView;
using Util;
using DocumentFormat.OpenXml.Office2013.ExcelAc;
using SfpDbWcfProxy;
using AutoMapper;

namespace AlleRex.SA2 {
    /// <summary>
    /// Hele PELNETIA import/eksport opereres i Sfp som klient mens rapportering av skivestatus går direkte mot databasen.
    /// Dette for å kunne kjøre en kopi av klienten i stevnehallen
    /// hvor sambandet mot PELNETIA må ta unna så mye som mulig samtidig pga manglende internett.
    /// </summary>
    public class PelnetiaSA2 {
        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;
        private Client svcClient;
        private MapperConfiguration _configuration;
        private Mapper mapper;
        /// <summary>
        /// Initialiserer variable.
        /// </summary>
        /// <param name="dbClient">Proxy for database</param>
        public PelnetiaSA2(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient) {
            this.dbClient = dbClient;
            this.svcClient = new Client();
            
            // Maps the federation's discipline classifications to the view that
            // insertOrUpdateKlasseRegSa2List takes.
            this._configuration = new MapperConfiguration(cnf => cnf.CreateMap<PersonDisciplineClassification, KlasseRegUpdateSa2View>());
            this.mapper = new Mapper(_configuration);
        }
        /// <summary>
        /// Sender feilmeldinger.
        /// </summary>
        public static event message sendError;
        /// <summary>
        /// Sender progresinformasjon.
        /// </summary>
        public static event setInfoCallback sendProgress;
        /// <summary>
        /// Denne rutinen bruker databaseklient i serveren (watchdog). 
        /// Slik blir det mindre proseslast på klienten (som rapporterer direkte mot master databasen).
        /// Uten brukerinfo denne gangen for å unngå innlogging og eventuelle dialoger (winform/wpf).
        /// </summary>
        /// <param name="pelnetiaId">PELNETIA-Id</param>
        /// <param name="password">PELNETIA-passord</param>
        /// <param name="stevneId">Stevneid</param>
        /// <param name="responseInfo">Returnerer feilmelding</param>
        /// <returns>Returnerer true hvis importen gikk greit.</returns>
        public bool importStevne(string pelnetiaId, string password, int stevneId, out string responseInfo) {
            responseInfo = string.Empty;
            try {
                using (SyneTro.Ctx db = new SyneTro.Ctx()) {
                    // The default class and championship class ("none") must exist. Every
                    // entrant's class falls back to them.
                    int klasseNoneId = 0;
                    int mklasseNoneId = 0;
                    if (!db.Klasse.Any(p => p.navn.Equals(Globals.KlasseNone))) {
                        responseInfo = "Finner ikke klasseinformasjon for deltakerklasser.";
                        return false;
                    }
                    if (!db.Mklasse.Any(p => p.navn.Equals(Globals.KlasseNone))) {
                        responseInfo = "Finner ikke klasseinformasjon for mesterskapsklasser.";
                        return false;
                    }
                    klasseNoneId = db.Klasse.First(p => p.navn.Equals(Globals.KlasseNone)).Id;
                    mklasseNoneId = db.Mklasse.First(p => p.navn.Equals(Globals.KlasseNone)).Id;
                    Stevne stevne = db.Stevne.First(p => p.Id == stevneId);
                    reportProgress(0, 0, "Henter stevneinformasjon ...");
                    Competition competition;
                    if (!svcClient.GetCompetition(pelnetiaId, password, stevne.pelnetiaId, out competition, out responseInfo)) {
                        // responseInfo er satt i kallet ovenfor.
                        return false;
                    }
                    // The sa2 id is stored before the status check. The GetEventParticipation call
                    // below depends on it.
                    stevne.sa2Id = competition.id;
                    if (competition.status != CompetitionStatus.Statusgodkjent) {
                        responseInfo = "Stevnet har ikke status \"Godkjent\".";
                        return false;
                    }
                    reportProgress(0, 0, "Oppdaterer stevneinformasjon ...");
                    if (!UpdateStevneDb(pelnetiaId, password, db, stevne, competition, out responseInfo)) {
                        // responseInfo er satt i metoden som er forsøkt utført her.
                        return false;
                    }
                    // Saves the event data before the entry type check, so the event details stay
                    // updated even when no entries are downloaded.
                    db.SaveChanges();
                    if (competition.applicationType != ApplicationType.Ordinær
                            && competition.applicationType != ApplicationType.Startlag
                            && competition.applicationType != ApplicationType.Skive
                    ) {
                        responseInfo = "\"Påmeldingstype\" må være enten \"Ordinær\", \"Startlag\" eller \"Skive\".\r\nIngen påmeldinger ble lastet ned.";
                        return false;
                    }
                    reportProgress(0, 0, "Henter deltakerinformasjon ...");
                    List<EventParticipation> data;
                    if (!svcClient.GetEventParticipation(pelnetiaId, password, stevne.sa2Id, out data, out responseInfo)) {
                        // responseInfo er satt i kallet ovenfor.
                        return false;
                    }
                    reportProgress(0, 0, "Henter organisasjonsinformasjon ...");
                    List<Organization> orgList;
                    if (!svcClient.GetOrganization(pelnetiaId, password, out orgList, out responseInfo)) {
                        // responseInfo er satt i kallet ovenfor.
                        return false;
                    }
                    // Heats must be in the database before getAvailTargets, which reads them from
                    // there.
                    if (competition.heats != null && competition.heats.Count > 0) {
                        reportProgress(0, 0, "Oppretter startlag ...");
                        if (!createHeatDbSa2(db, stevne, competition, out responseInfo)) {
                            // responseInfo er satt i metoden som er forsøkt utført her.
                            return false;
                        }
                        db.SaveChanges();
                    }
                    reportProgress(0, 0, "Lager oversikt over ledige skiveplasser ...");
                    List<PelnetiaImportHeat> importHeatList;
                    if (!getAvailTargets(db, stevne, out importHeatList, out responseInfo)) {
                        // responseInfo er satt i metoden som er forsøkt utført her.
                        return false;
                    }
                    // Filtering comes after the target list is built. Targets already taken are
                    // then removed both by result rows and by removing those entrants from the
                    // list.
                    reportProgress(0, 0, "Filtrerer deltakere ...");
                    if (!filterExistingEventParticipation(db, stevne, data, out responseInfo)) {
                        // responseInfo er satt i metoden som er forsøkt utført her.
                        return false;
                    }
                    // The two branches below exclude each other. An entry type with heats follows
                    // the heat given by the federation, while the other types get the first free
                    // target.
                    if ((competition.applicationType == ApplicationType.Startlag 
                            || competition.applicationType == ApplicationType.Skive)
                            && competition.heats != null && competition.heats.Count > 0) {
                        // Påmelding er startlagstype og konkurransenummeret finnes i Sfp.
                        if (!addEventParticipationHeat(pelnetiaId, password, db, stevne, data, competition
                            , klasseNoneId, mklasseNoneId, orgList, importHeatList, out responseInfo)) {
                            // responseInfo er satt i metoden som er forsøkt utført her.
                            return false;
                        }
                    } 
                    if (competition.applicationType == ApplicationType.Ordinær ||
                            ((competition.applicationType == ApplicationType.Startlag || competition.applicationType == ApplicationType.Skive) &&
                                (competition.heats == null || competition.heats.Count == 0))) {
                        // Påmelding er ordinær eller startlagstype uten startlag.
                        List<Stevne> stevner = GetStevnerInArr(db, stevne.ArrangementId, out responseInfo);
                        if (!addEventParticipationOrdinary(pelnetiaId, password, db, stevne, stevner, data, competition
                            , klasseNoneId, mklasseNoneId, orgList, importHeatList, out responseInfo)) {
                            // responseInfo er satt i metoden som er forsøkt utført her.
                            return false;
                        }
                    }
                }
                // True is returned even when some entrants could not be placed. Their messages are
                // in the responseInfo from the add methods.
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:importStevne: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Legger påmeldte personer på denne banen. Starttid blir den tiden PELNETIA angir (i tidligere versjoner ble startid beregnet).
        /// </summary>
        /// <param name="pelnetiaId">PELNETIA-Id</param>
        /// <param name="password">PELNETIA-passord</param>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="stevne">PELNETIA-stevnet som ligger i manuelt registreringsstevne i Sfp</param>
        /// <param name="data">Påmeldingsdata</param>
        /// <param name="competition">PELNETIA-konkurransen</param>
        /// <param name="klasseNoneId">Default klasse</param>
        /// <param name="mklasseNoneId">Default mesterskapsklasse</param>
        /// <param name="orgList">Klub-/kretsinformasjon</param>
        /// <param name="importHeatList">Liste med definisjon av alle startlag og skiveplass som finnes. Disse er sortert stigende etter startid/skivenr.</param>
        /// <param name="responseInfo">Returnerer feilmldinger.</param>
        /// <returns></returns>
        private bool addEventParticipationOrdinary(string pelnetiaId, string password, SyneTro.Ctx db
                , SyneTro.Stevne stevne, List<Stevne> stevner, List<EventParticipation> data, Competition competition
                , int klasseNoneId, int mklasseNoneId, List<Organization> orgList
                , List<PelnetiaImportHeat> importHeatList, out string responseInfo) {
            responseInfo = string.Empty;
            try {
                int progress = 0;
                int max = data.Count();
                StringBuilder sb = new StringBuilder();
                foreach (var item in data) {
                    reportProgress(++progress, max, item.firstName + " " + item.lastName);
                    int deltakerId, klubbId, klasseId, mKlasseId1;
                    bool mestNm;
                    OvelseDef ovelseDef;
                    if (getEventParticipationInfo(pelnetiaId, password, db, item, competition, klasseNoneId, mklasseNoneId, orgList
                                        , out deltakerId, out klubbId, out klasseId, out mKlasseId1, out mestNm, out ovelseDef, out responseInfo)) {
                        // ReponseInfo er ikke tømt for string.Empty pga at i denne metoden vil tidligere response kunne angi at noe ikke er helt OK.
                        // Mens denne metoden vil følge opp at personen får plass i skiveoppsettet. Hvis ikke vil responseInfo informasjonen fra 
                        // denne være den som er mest inderessant ettersom meldingen her betyr at deltakeren ikke får starte på stevnet
                        // (med mindre arrangerende klubb tar initiativ til å søke skiveplass individuelt).
                        int heatId, targetNr;
                        // responseInfo is overwritten here, so only the reason the placement
                        // failed is kept, not any earlier note about the person.
                        if (getNextAvailTarget(db, stevne, stevner, importHeatList, ovelseDef, deltakerId
                                        , out heatId, out targetNr, out responseInfo)) {
                            if (!addParticipant(db, stevne.Id, ovelseDef, mklasseNoneId, heatId, targetNr, deltakerId, klubbId, klasseId, mKlasseId1, mestNm, out responseInfo)) {
                                sb.AppendLine(responseInfo);
                            }
                        }
                        else {
                            // Ingen skiveplass for denne deltakeren.
                            sb.AppendLine(responseInfo);
                        }
                    }
                    else {
                        // Klarte ikke å legge til deltaker.
                        sb.AppendLine(responseInfo);
                    }
                }
                // Per-entrant errors are collected and returned as text, while the method still
                // returns true. False only comes from an unexpected exception.
                responseInfo = string.IsNullOrEmpty(sb.ToString()) ? string.Empty : sb.ToString();
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:addEventParticipation: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Kalles hvis påmeldingen PELNETIA benytter startlag og 
        /// konkurransenummeret i PELNETIA finnes i Sfp databasen ferdig satt opp med startlag.
        /// Ellers utføres addEventParticipationOrdinary().
        /// </summary>
        /// <param name="pelnetiaId">PELNETIA-Id</param>
        /// <param name="password">PELNETIA-passord</param>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="stevne">PELNETIA konkurransen manuelt registrert som stevne i Sfp</param>
        /// <param name="data">Påmeldingsdata</param>
        /// <param name="competition">PELNETIA-konkurransen</param>
        /// <param name="klasseNoneId">Default klasse</param>
        /// <param name="mklasseNoneId">Default mesterskapsklasse</param>
        /// <param name="orgList">Klub-/kretsinformasjon</param>
        /// <param name="importHeatList">Liste med definisjon av alle startlag og skiveplass som finnes. Disse er sortert stigende etter startid/skivenr.</param>
        /// <param name="responseInfo">Returnerer feilmldinger.</param>
        /// <returns></returns>
        private bool addEventParticipationHeat(string pelnetiaId, string password, SyneTro.Ctx db, Stevne stevne
                                                                            , List<EventParticipation> data, Competition competition
                                                                            , int klasseNoneId, int mklasseNoneId
                                                                            , List<Organization> orgList
                                                                            , List<PelnetiaImportHeat> importHeatList
                                                                            , out string responseInfo) {
            responseInfo = string.Empty;
            try {
                int progress = 0;
                int max = data.Count();
                StringBuilder sb = new StringBuilder();
                foreach (var item in data) {
                    reportProgress(++progress, max, item.firstName + " " + item.lastName);
                    int deltakerId, klubbId, klasseId, mKlasseId1;
                    bool mestNm;
                    OvelseDef ovelseDef;
                    if (getEventParticipationInfo(pelnetiaId, password, db, item, competition, klasseNoneId, mklasseNoneId, orgList
                                        , out deltakerId, out klubbId, out klasseId, out mKlasseId1, out mestNm, out ovelseDef, out responseInfo)) {
                        // ReponseInfo er ikke tømt for string.Empty pga at i denne metoden vil tidligere response kunne angi at noe ikke er helt OK.
                        // Mens denne metoden vil følge opp at personen får plass i startlaget. Hvis ikke vil responseInfo informasjonen fra 
                        // denne være den som er mest inderessant ettersom meldingen her betyr at deltakeren ikke får starte på stevnet
                        // (med mindre arrangerende klubb tar initiativ til å søke skiveplass individuelt).
                        int heatId, targetNr;
                        if (getNextAvailTarget(db, stevne, importHeatList, ovelseDef, deltakerId, item
                                        , out heatId, out targetNr, out responseInfo)) {
                            if (!addParticipant(db, stevne.Id, ovelseDef, mklasseNoneId, heatId, targetNr, deltakerId, klubbId, klasseId, mKlasseId1, mestNm, out responseInfo)) {
                                sb.AppendLine(responseInfo);
                            }
                        }
                        else {
                            // Ingen skiveplass for denne deltakeren.
                            sb.AppendLine(responseInfo);
                        }
                    }
                    else {
                        // Klarte ikke å legge til deltaker.
                        sb.AppendLine(responseInfo);
                    }
                }
                responseInfo = string.IsNullOrEmpty(sb.ToString()) ? string.Empty : sb.ToString();
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:addEventParticipationHeat: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Legger til deltaker i tabellen Resultat og oppdaterer KlasseReg for å unngå dobbeltlegging i neste kjøring.
        /// </summary>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="stevneId">Det stevnet som skal brukes. Stevnet vil være enten stevnet for importen eller et stevne innen samme arrangement hvis det finnes flere stevner på samme arrangement (OS-stevner etb.).</param>
        /// <param name="ovelseDef">Liste med øvelser som skal legges i.</param>
        /// <param name="mklasseNoneId">Default mesterskapsklasse</param>
        /// <param name="startLagId">Det startlaget som er tilgjengelig</param>
        /// <param name="skiveNr">Fysisk nr i bane</param>
        /// <param name="deltakerId">Deltakerid</param>
        /// <param name="klubbId">Klubbid</param>
        /// <param name="klasseId">Klasse deltakeren skal konkurrere i</param>
        /// <param name="mKlasseId1">Evt mesterskapsklasse deltakeren skal konkurrere i</param>
        /// <param name="mestNm">Om deltakeren skal være einig med i mestNM</param>
        /// <param name="responseInfo">Returnerer info om skiveplassen er full.</param>
        /// <returns></returns>
        private bool addParticipant(SyneTro.Ctx db, int stevneId, OvelseDef ovelseDef, int mklasseNoneId, int startLagId, int skiveNr
                , int deltakerId, int klubbId, int klasseId, int mKlasseId1, bool mestNm, out string responseInfo) {

            responseInfo = string.Empty;
            try {
                // An existing result row for the same person, exercise and event counts as
                // success. This keeps a re-import from creating duplicate entries.
                if (db.Resultat.Any(p => p.DeltakerId == deltakerId && p.OvelseDefId == ovelseDef.Id && p.StevneId == stevneId)) {

                    return true;
                }
                // Evt logikk som håndterer følgende scenario:
                // 1) Deltaker legges på skiveplass som viser at deltaker ikke har resultat fra før.
                // 2) Resultat lastes opp og beregnes, men kalkulatoren må lukkes for å gå tilbake og rette på mellomtider e.l.
                // 3) Ved å laste PELNETIA resultatetfilter på nytt vil da denne filtreringen komme i bruk som sorterer ut denne deltakeren til fordel for en tilfeldig annen deltaker.

                Resultat res = new Resultat();
                res.StevneId = stevneId;
                res.DeltakerId = deltakerId;
                res.OvelseDefId = ovelseDef.Id;
                res.KlubbId = klubbId;
                res.KlasseId = klasseId;
                res.MklasseId1 = mKlasseId1;
                // The second championship class is always set to the default "none" class.
                res.MklasseId2 = mklasseNoneId;
                res.startLagId = startLagId;
                res.standplass = skiveNr;
                res.statinit = true;
                res.statincomplete = true;
                res.mestNm = mestNm;
                res.inrxId = Guid.NewGuid().ToString();
                res.instanceId = Util.Util.GetUniqueKey(Globals.DbRecordInstanceIdLen);
                db.Resultat.Add(res);
                // The class registration is only added to the context here. The SaveChanges below
                // commits it together with the Resultat row.
                insertOrUpdateKlasseReg(db, deltakerId, ovelseDef.Id, klasseId);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:addParticipant: " + ex.ToString());
                return false;
            }
        }        

        /// <summary>
        /// Henter informasjon om deltakeren. Hvis person, klubb eller krets ikke finnes i databasen fra før oppdateres dette.
        /// </summary>
        /// <param name="pelnetiaId">PELNETIA-Id</param>
        /// <param name="password">PELNETIA-passord</param>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="evPart">Påmelding for denne deltakeren</param>
        /// <param name="competition">PELNETIA konkurransen</param>
        /// <param name="klasseNoneId">Default klasse</param>
        /// <param name="mklasseNoneId">Default mesterskapsklasse</param>
        /// <param name="orgList">PELNETIA sine organisasjonstypene klubb og krets for alle klubber og kretser.</param>
        /// <param name="deltakerId">Deltakerid</param>
        /// <param name="klubbId">Klubbid</param>
        /// <param name="klasseId">Klasse deltakeren skal konkurrere i</param>
        /// <param name="mKlasseId1">Evt mesterskapsklasse deltakeren skal konkurrere i</param>
        /// <param name="mestNm">Om deltakeren skal være einig med i mestNM</param>
        /// <param name="ovelseDef">Øvelsesdef for denne deltakeren</param>
        /// <param name="responseInfo">Returnerer feilmldinger.</param>
        /// <returns></returns>
        private bool getEventParticipationInfo(string pelnetiaId, string password, SyneTro.Ctx db, EventParticipation evPart, Competition competition
                                                                            , int klasseNoneId, int mklasseNoneId
                                                                            , List<Organization> orgList
                                                                            , out int deltakerId, out int klubbId, out int klasseId, out int mKlasseId1
                                                                            , out bool mestNm, out OvelseDef ovelseDef, out string responseInfo) {
            responseInfo = string.Empty;
            deltakerId = 0;
            klubbId = 0;
            klasseId = 0;
            mKlasseId1 = 0;
            mestNm = false;
            ovelseDef = new OvelseDef();
            try {
                // The entrant's organization must exist in orgList as a club. Otherwise the
                // First() on the next call could pick a non-club organization or throw an
                // exception.
                if (!orgList.Any(p => p.id.Equals(evPart.organizationId) && p.organizationFederationType == OrganizationFederationType.Klubb)) {
                    responseInfo = "Finner ikke organisasjon for " + evPart.firstName + " " + evPart.lastName;
                    return false;
                }
                if (!getDeltakerDb(pelnetiaId, password, db, evPart, orgList.First(p => p.id.Equals(evPart.organizationId)), out deltakerId, out klubbId, out responseInfo)) {
                    // responseInfo er satt i kallet ovenfor.
                    return false;
                }
                // This competition type id is the one UpdateStevneDb maps to the championship
                // (mestNm). Here the class is looked up among championship classes, and the
                // ordinary class falls back to the default.
                if (competition.competitionTypeId == "f8e6a3cb-8a81-4bbe-a476-a5536db4648b") {
                    // Mesterskap (SA2.0: Type mesterskap = "All blandet").
                    if (!db.Mklasse.Any(p => p.sa2Id.Equals(evPart.classId))) {
                        responseInfo = "Finner ikke klasse for " + evPart.firstName + " " + evPart.lastName;
                        return false;
                    }

                    klasseId = klasseNoneId;
                    mKlasseId1 = db.Mklasse.First(p => p.sa2Id.Equals(evPart.classId)).Id;
                    mestNm = true;
                }
                else { 
                    // Vanlig stevne. Her sjekkes konkurrerer mestNm som en separatklasse med den aktuelle klassen blir inkludert i den personen konkurrerer i.
                    if (!db.Klasse.Any(p => p.sa2Id.Equals(evPart.classId))) {
                        responseInfo = "Finner ikke klasse for " + evPart.firstName + " " + evPart.lastName;
                        return false;
                    }

                    klasseId = db.Klasse.First(p => p.sa2Id.Equals(evPart.classId)).Id;
                    mKlasseId1 = mklasseNoneId;
                }
                if (!db.OvelseDef.Any(p => p.sa2Id.Equals(evPart.disciplineId))) {
                    responseInfo = "Finner ikke øvelse for " + evPart.firstName + " " + evPart.lastName;
                    return false;
                }

                ovelseDef = db.OvelseDef.First(p => p.sa2Id.Equals(evPart.disciplineId));

                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:getEventParticipationInfo: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Metoden filtrerer bort allerede registrerte resultater i databasen. Dvs velger bort det som er prosessert allerede.
        /// </summary>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="stevne">Det stevnet som skal brukes. Stevnet vil være enten stevnet for importen eller et stevne innen samme arrangement hvis det finnes flere stevner på samme arrangement (OS-stevner etb.).</param>
        /// <param name="data">Påmeldinger</param>
        /// <param name="responseInfo">Returnerer info om skiveplassen er full.</param>
        /// <returns></returns>
        private bool filterExistingEventParticipation(SyneTro.Ctx db, Stevne stevne, List<EventParticipation> data, out string responseInfo) {
            responseInfo = string.Empty;
            try {
                // Removes from the download every entry that already has a result row in this
                // event. The match is on person sa2Id and discipline sa2Id, so a repeated import
                // only handles new entries.
                foreach (Resultat res in db.Resultat.Where(p => p.StevneId == stevne.Id).ToList()) {
                    SyneTro.Deltaker deltaker = db.Deltaker.First(p => p.Id == res.DeltakerId);
                    SyneTro.OvelseDef ovelse = db.OvelseDef.First(p => p.Id == res.OvelseDefId);
                    Guid deltakerSa2Id;
                    Guid ovelseSa2Id;
                    // Rows whose person or exercise sa2Id is not a valid Guid are skipped, so the
                    // matching entries stay in the list and are looked at again.
                    if (Guid.TryParse(deltaker.sa2Id, out deltakerSa2Id) && Guid.TryParse(ovelse.sa2Id, out ovelseSa2Id)) {
                        // sa2Id er godkjent Guid.
                        if (data.Any(p => p.personId.Equals(deltaker.sa2Id) && p.disciplineId.Equals(ovelse.sa2Id))) {
                            // Only the first matching entry is removed, one for each existing
                            // result row.
                            data.Remove(data.First(p => p.personId.Equals(deltaker.sa2Id) && p.disciplineId.Equals(ovelse.sa2Id)));
                        }
                    }
                }
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:filterExistingEventParticipation: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Henter deltakeren, hvis den ikke finnes blir deltakeren registrert sammen med aktuell klubb.
        /// </summary>
        /// <param name="pelnetiaId">PELNETIA-Id</param>
        /// <param name="password">PELNETIA-passord</param>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="evPart">Denne deltakeren</param>
        /// <param name="org">Den aktuelle klubben</param>
        /// <param name="deltakerId">Deltakerid</param>
        /// <param name="klubbId">Klubbens id i databasen</param>
        /// <param name="responseInfo">Returnerer info om skiveplassen er full.</param>
        /// <returns></returns>
        private bool getDeltakerDb(string pelnetiaId, string password, SyneTro.Ctx db, EventParticipation evPart, Organization org
                                                                , out int deltakerId, out int klubbId, out string responseInfo) {
            responseInfo = string.Empty;
            deltakerId = 0;
            klubbId = 0;
            try {
                SyneTro.Deltaker deltaker = null;
                // Person lookup order: federation rubic id first, then sa2 Guid, then the NIF id.
                // The NIF id is only used when it is positive.
                if (db.Deltaker.Any(p => p.pelnetiaId.Equals(evPart.rubicPersonId))) {
                    deltaker = db.Deltaker.First(p => p.pelnetiaId.Equals(evPart.rubicPersonId));
                }
                else if (db.Deltaker.Any(p => p.sa2Id.Equals(evPart.personId))) {
                    deltaker = db.Deltaker.First(p => p.sa2Id.Equals(evPart.personId));
                }
                else if (evPart.niF_PersonId > 0) {
                    if (db.Deltaker.Any(p => p.nifId == evPart.niF_PersonId)) {
                        deltaker = db.Deltaker.First(p => p.nifId == evPart.niF_PersonId);
                    }
                }
                // The club is resolved before the person is created or updated. A missing district
                // stops the import of this entrant before the person is written.
                if (!getKlubbDb(db, org, out klubbId, out responseInfo)) {
                    // responseInfo er satt i kallet ovenfor.
                    return false;
                }
                if (deltaker == null) {
                    return addDeltakerDb(pelnetiaId, password, db, evPart, klubbId, out deltakerId);
                }
                else {
                    updatePersonInfo(evPart, deltaker);
                    deltaker.KlubbId = klubbId;
                    // Marks the person as changed without saving. The save happens at the next
                    // SaveChanges, for example in addParticipant.
                    db.Entry(deltaker).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                    deltakerId = deltaker.Id;
                    return true;
                }
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:getDeltakerDb: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Legger til deltakeren i databasen.
        /// </summary>
        /// <param name="pelnetiaId">PELNETIA-Id</param>
        /// <param name="password">PELNETIA-passord</param>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="evPart">Denne påmeldingen</param>
        /// <param name="klubbId">Denne deltakerens klubb i databasen</param>
        /// <param name="deltakerId">Deltakerid</param>
        /// <returns></returns>
        private bool addDeltakerDb(string pelnetiaId, string password, SyneTro.Ctx db, EventParticipation evPart
                                                                , int klubbId, out int deltakerId) {
            deltakerId = 0;
            try {
                SyneTro.Deltaker item = new SyneTro.Deltaker();
                updatePersonInfo(evPart, item);
                PersonDTO personDTO;
                string responseInfo;
                // The person is first filled from the entry. A successful lookup at the federation
                // then overwrites those fields. If the lookup fails, the entry data is kept.
                if (svcClient.GetPerson(pelnetiaId, password, evPart.rubicPersonId, out personDTO, out responseInfo))  {
                    updatePersonInfo(personDTO, item);
                }
                item.KlubbId = klubbId;
                db.Deltaker.Add(item);
                db.SaveChanges();
                deltakerId = item.Id;
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:addDeltakerDb: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Henter klubb fra databasen. Hvis klubben ikke finnes opprettes den.
        /// </summary>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="org">Denne klubben</param>
        /// <param name="klubbId">Denne klubben i databasen</param>
        /// <param name="responseInfo">Returnerer info om skiveplassen er full.</param>
        /// <returns></returns>
        private bool getKlubbDb(SyneTro.Ctx db, Organization org
                                                , out int klubbId, out string responseInfo) {
            responseInfo = string.Empty;
            klubbId = 0;
            try {
                SyneTro.Klubb klubb = null;
                // Club lookup order: sa2Id, then rubic id, then NIF id.
                if (db.Klubb.Any(p => p.sa2Id.Equals(org.id))) {
                    klubb = db.Klubb.First(p => p.sa2Id.Equals(org.id));
                }
                else if (db.Klubb.Any(p => p.pelnetiaId.Equals(org.rubicOrganizationId))) {
                    klubb = db.Klubb.First(p => p.pelnetiaId.Equals(org.rubicOrganizationId));
                }
                else if (db.Klubb.Any(p => p.nifId == org.niF_OrganizationId)) {
                    // Dette blir reelt sett den eneste måten å få tak i klubben og dermed krets på.
                    // Hvis sa2Id og/eller pelnetiaId ikke finnes i org er det fordi klubben/person mangler k7 eller sanksjon e.l.
                    klubb = db.Klubb.First(p => p.nifId == org.niF_OrganizationId);
                }
                // A club must have a known district. Without one, no club is created or updated
                // and the entrant is rejected.
                SyneTro.Krets krets = db.Krets.FirstOrDefault(p => p.sa2Id.Equals(org.federationOrganizationId));
                if (krets == null) {
                    responseInfo = "Finner ikke krets for " + org.organizationName + ".";
                    return false;    
                }
                if (klubb == null) {
                    return addKlubbByOrgInfoDb(db, org, krets, out klubbId);
                }
                else {
                    updateKlubbInfo(org, klubb, krets);
                    db.Entry(klubb).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                    klubbId = klubb.Id;
                    return true;
                }
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:getKlubbDb: " + ex.ToString());
                return false;
            }

        }
        /// <summary>
        /// Oppdaterer organisasjonsinformasjon i databasen.
        /// </summary>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="org">Denne klubben</param>
        /// <param name="krets">Kretstilhørighet</param>
        /// <param name="klubbId">Denne klubben i databasen</param>
        /// <returns></returns>
        public bool addKlubbByOrgInfoDb(SyneTro.Ctx db, Organization org, SyneTro.Krets krets
                                        , out int klubbId) {
            klubbId = 0;
            try {
                // Only club-type organizations may become a Klubb row.
                if (org.organizationFederationType != OrganizationFederationType.Klubb) {
                    return false;
                }
                SyneTro.Klubb item = new SyneTro.Klubb();
                updateKlubbInfo(org, item, krets);
                
                db.Klubb.Add(item);
                db.SaveChanges();
                klubbId = item.Id;
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:addKlubbByOrgInfoDb: " + ex.ToString());
                return false;
            }

        }
        /// <summary>
        /// Finner første ledige skiveplass i det eller de aktuelle startlaget.
        /// </summary>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="stevne">PELNETIA konkurransen i Sfp</param>
        /// <param name="stevner">Alle stevner innen samme arrangement (hvis NM e.l. med flere baner i samme hall).</param>
        /// <param name="importHeatList">Liste med definisjon av alle startlag og skiveplass som finnes. Disse er sortert stigende etter startid/skivenr.</param>
        /// <param name="ovelseDef">Øvelsesdef for denne deltakeren</param>
        /// <param name="deltakerId">Deltakerid</param>
        /// <param name="heatId">Det startlaget som er tilgjengelig</param>
        /// <param name="targetNr">Fysisk nr i bane</param>
        /// <param name="responseInfo">Returnerer info om skiveplassen er full.</param>
        /// <returns></returns>
        private bool getNextAvailTarget(SyneTro.Ctx db, Stevne stevne, List<Stevne> stevner, List<PelnetiaImportHeat> importHeatList
                                                                    , SyneTro.OvelseDef ovelseDef, int deltakerId
                                                                    , out int heatId, out int targetNr
                                                                    , out string responseInfo) {
            responseInfo = string.Empty;
            heatId = 0;
            targetNr = 0;
            try {
                if (db.Resultat.Any(p => p.StevneId == stevne.Id 
                                                && p.OvelseDefId == ovelseDef.Id
                                                && p.DeltakerId == deltakerId)) {
                    // Deltaker har allerede fått skiveplass
                    Resultat res = db.Resultat.First(p => p.StevneId == stevne.Id 
                                                && p.OvelseDefId == ovelseDef.Id
                                                && p.DeltakerId == deltakerId);

                    heatId = res.startLagId;
                    targetNr = res.standplass;
                    return true;
                }
                // Collects every heat this person already holds in any event of the same
                // arrangement, so one person is never placed twice in the same heat, even across
                // parallel events.
                List<int> startLagList = new List<int>();
                foreach (Stevne st in stevner) {
                    startLagList.AddRange(db.Resultat.Where(p => p.StevneId == st.Id
                                            && p.DeltakerId == deltakerId).Select(l => l.startLagId).ToList());
                }
                // No heat for this main exercise is left that the entrant is not already in across
                // the arrangement's events. A new heat is then created on the fly, numbered after
                // the last one and started Globals.PelnetiaImportStartLagAddMinutes later. Example:
                // last heat nr 4 at 10:00 with 30 added minutes gives heat 5 at 10:30.
                if (!importHeatList.Any(p => p.HovedOvelseId == ovelseDef.HovedOvelseId
                                        && !startLagList.Contains(p.id)
                )) {
                    // Det finnes ikke noe forhåndsdefinert startlag dvs at LagraSA2 ligger inne.
                    int heatNr = 1;
                    DateTime heatTime = stevne.dato;
                    if (db.StartLag.Any(p => p.ArrangementId == stevne.ArrangementId)) {
                        // Det finnes startlag på arrangementet.
                        StartLag lastStartLag = db.StartLag.Where(p => p.ArrangementId == stevne.ArrangementId).OrderBy(p => p.nr).Last();
                        heatNr = lastStartLag.nr + 1;
                        heatTime = lastStartLag.dato.AddMinutes(Globals.PelnetiaImportStartLagAddMinutes);
                    }
                    int startLagId;
                    if (!addHeatDb(db, heatNr, heatTime, stevne.ArrangementId, string.Empty, ovelseDef.HovedOvelseId, out startLagId, out responseInfo)) {
                        // responseInfo er satt i kallet ovenfor.
                        return false;
                    }
                    int startLagAntall;
                    if (!getTotalTargetCount(db, stevne.BaneLokId, ovelseDef.HovedOvelseId, out startLagAntall, out responseInfo)) {
                        // responseInfo er satt i kallet ovenfor.
                        return false;
                    }
                    if (!createImportHeat(importHeatList, ovelseDef.HovedOvelseId, heatNr, startLagId, startLagAntall, out responseInfo)) {
                        // responseInfo er satt i kallet ovenfor.
                        return false;
                    }
                }
                // Exactly one heat is always available here: either an existing one matched above,
                // or the one createImportHeat just added. Ordering by nr gives the earliest heat
                // first.
                PelnetiaImportHeat heat = importHeatList.Where(p => p.HovedOvelseId == ovelseDef.HovedOvelseId
                                        && !startLagList.Contains(p.id)).OrderBy(p => p.nr).First();
                // Tilfeldig startplass i aktuelt startlag plukkes ut.
                int tNr = heat.targetList.OrderBy(a => Guid.NewGuid()).First().nr;
                heatId = heat.id;
                targetNr = tNr;
                heat.targetList.Remove(heat.targetList.First(p => p.nr == tNr));
                // A heat with no free targets left is dropped from the list. The Any() check
                // further up then treats the exercise as full, and the next entrant gets a new
                // heat.
                if (heat.targetList.Count == 0) {
                    importHeatList.Remove(heat);
                }
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:getNextAvailTarget: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Finner første ledige skiveplass i det eller de aktuelle startlaget.
        /// </summary>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="stevne">PELNETIA konkurransen i Sfp</param>
        /// <param name="importHeatList">Liste med definisjon av alle startlag og skiveplass som finnes. Disse er sortert stigende etter startid/skivenr.</param>
        /// <param name="ovelseDef">Øvelsesdef for denne deltakeren</param>
        /// <param name="deltakerId">Deltakerid</param>
        /// <param name="evPart">PELNETIA deltakerinformasjon</param>
        /// <param name="heatId">Det startlaget som er tilgjengelig</param>
        /// <param name="targetNr">Fysisk nr i bane</param>
        /// <param name="responseInfo">Returnerer info om skiveplassen er full.</param>
        /// <returns></returns>
        private bool getNextAvailTarget(SyneTro.Ctx db, Stevne stevne, List<PelnetiaImportHeat> importHeatList
                                                                    , SyneTro.OvelseDef ovelseDef, int deltakerId, EventParticipation evPart
                                                                    , out int heatId, out int targetNr
                                                                    , out string responseInfo) {
            responseInfo = string.Empty;
            heatId = 0;
            targetNr = 0;
            try {
                if (db.Resultat.Any(p => p.StevneId == stevne.Id 
                                                && p.OvelseDefId == ovelseDef.Id
                                                && p.DeltakerId == deltakerId)) {
                    // Deltaker har allerede fått skiveplass
                    Resultat res = db.Resultat.First(p => p.StevneId == stevne.Id 
                                                && p.OvelseDefId == ovelseDef.Id
                                                && p.DeltakerId == deltakerId);

                    heatId = res.startLagId;
                    targetNr = res.standplass;
                    return true;
                }
                PelnetiaImportHeat heat = new PelnetiaImportHeat();
                // Tilfeldig startplass i aktuelt startlag plukkes ut.
                if (!importHeatList.Any(p => p.sa2Id.Equals(evPart.heatId))) {
                    responseInfo = "Finner ikke startlag for " + evPart.firstName + " " + evPart.lastName
                                    + ".\r\nKontroller at banen er satt opp med korrekt antall skiveplasser i forhold til kapasiteten i startlagene hos PELNETIA.";
                    return false;
                }
                heat = importHeatList.First(p => p.sa2Id.Equals(evPart.heatId));
                // Same random target pick as in the ordinary overload. The target is removed at
                // once, so the next entrant in this run cannot get it.
                int tNr = heat.targetList.OrderBy(a => Guid.NewGuid()).First().nr;
                heatId = heat.id;
                targetNr = tNr;
                heat.targetList.Remove(heat.targetList.First(p => p.nr == tNr));
                if (heat.targetList.Count == 0) {
                    importHeatList.Remove(heat);
                }
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:getNextAvailTarget: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Oppretter en PelnetiaImportHeat med navn "nr" og kapasitet "targetCapacity".
        /// </summary>
        /// <param name="importHeatList">Listen hvor denne legges i</param>
        /// <param name="heatNr">Nr i startlaget som legges til.</param>
        /// <param name="heatId">Det startlaget som skal legges til</param>
        /// <param name="targetCapacity">Antall deltakere i startlaget</param>
        /// <param name="responseInfo">Returnerer info om skiveplassen er full.</param>
        /// <returns></returns>
        private bool createImportHeat(List<PelnetiaImportHeat> importHeatList
                                                        , int hovedOvId, int heatNr, int heatId, int targetCapacity
                                                        , out string responseInfo) {
            responseInfo = string.Empty;
            try {
                PelnetiaImportHeat heat = new PelnetiaImportHeat();
                heat.id = heatId;
                heat.nr = heatNr;
                heat.targetCapacity = targetCapacity;
                heat.HovedOvelseId = hovedOvId;
                // Targets are numbered from 1 up to and including targetCapacity.
                for (int target = 1; target <= targetCapacity; target++) {
                    heat.targetList.Add(new PelnetiaImportTarget() { nr = target });
                }
                importHeatList.Add(heat);
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:createImportHeat: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Henter totalt antall skiveplasser i banen.
        /// </summary>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="baneId">Banen som skal telles opp</param>
        /// <param name="hovedOvelseId">Hvilken hovedøvelse som skal regnes antall skiveplasser for</param>
        /// <param name="targetCount">Returnerer antall skiveplasser i banen</param>
        /// <param name="responseInfo">Returnerer info om skiveplassen er full.</param>
        /// <returns></returns>
        private bool getTotalTargetCount(SyneTro.Ctx db, int baneLocId, int hovedOvelseId
                                                                    , out int targetCount, out string responseInfo) {
            responseInfo = string.Empty;
            targetCount = 0;
            try {
                int baneTypeId = db.HovedOvelse.First(p => p.Id == hovedOvelseId).BaneTypeId;
                // Sums the stand count of every lane of the main exercise's lane type at this
                // location. The result is 0 when no such lane exists, and a heat of capacity 0
                // gets no targets.
                foreach(Bane bane in db.Bane.Where(p => p.BaneTypeId == baneTypeId && p.BaneLokId == baneLocId).ToList()) {
                    targetCount += bane.standpl;
                }
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:getTotalTargetCount: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Henter ledige skiveplasser i alle startlaget. Skiveplass som er i bruk fjernes straks fra listen videre i kjøringen.
        /// Dvs, alle skiveplasser i denne listen skal være ubenyttet.
        /// </summary>
        /// <param name="importHeatList">Her legges heatene (startlagene) som ikke finnes fra før på banen i Sfp</param>
        /// <param name="responseInfo">Returnerer feilmldinger.</param>
        /// <returns>Returnerer true hvis listen kunne leses inn uten problemer.</returns>
        private bool getAvailTargets(SyneTro.Ctx db, Stevne stevne, out List<PelnetiaImportHeat> importHeatList
                                                            , out string responseInfo) {
            responseInfo = string.Empty;
            importHeatList = new List<PelnetiaImportHeat>();
            try {
                foreach(StartLag heat in db.StartLag.Where(p => p.ArrangementId == stevne.ArrangementId).OrderBy(p => p.nr).ToList()) {
                    int targetCount;
                    if (!getTotalTargetCount(db, stevne.BaneLokId, heat.HovedOvelseId, out targetCount, out responseInfo)) {
                        // responseInfo er satt i kallet ovenfor.
                        return false;
                    }
                    PelnetiaImportHeat heatItem = new PelnetiaImportHeat();
                    heatItem.id = heat.Id;
                    heatItem.nr = heat.nr;
                    heatItem.sa2Id = heat.sa2Id;
                    heatItem.targetCapacity = targetCount;
                    heatItem.HovedOvelseId = heat.HovedOvelseId;
                    // Only targets without a Resultat row in this heat count as free. Heats that
                    // are full are left out of the list entirely.
                    List<SyneTro.Resultat> resList = db.Resultat.Where(p => p.startLagId == heat.Id).ToList();
                    // Må lage PelnetiaImportHeat for alle, også de som er brukt for å kunne lese listen sortert på nr/startid.
                    for (int target = 1; target <= targetCount; target++) {
                        if (!resList.Any(p => p.standplass == target)) {
                            heatItem.targetList.Add(new PelnetiaImportTarget() { nr = target });
                        }
                    }
                    if (heatItem.targetList.Count > 0) {
                        importHeatList.Add(heatItem);
                    }
                }
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:getAvailTargets: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Henter startLagId for startlaget som aktuell deltaker skal danne utgangspunkt for arbeidet med oppdatering av Resultat.
        /// Hvis startlaget ikke finnes, blir denne personen ikke godkjent.
        /// </summary>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="evPart">PELNETIA deltakerinformasjon</param>
        /// <param name="dbId">Denslaget som er tilgjengelig</param>
        /// <param name="responseInfo">Returnerer feilmldinger.</param>
        /// <returns></returns>
        private bool getHeatDbSa2(SyneTro.Ctx db, EventParticipation evPart
                                        , out int dbId, out string responseInfo) {
            responseInfo = string.Empty;
            dbId = 0;
            try {
                if (db.StartLag.Any(p => p.sa2Id.Equals(evPart.heatId))) {
                    dbId = db.StartLag.First(p => p.sa2Id.Equals(evPart.heatId)).Id;
                    return true;    
                }
                else {
                    responseInfo = "Finner ikke startLag for " + evPart.firstName + " " + evPart.lastName;
                    return false;
                }
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:getHeatDbSa2: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Registrer alle startlagene som allerede eksisterer (Fører) og de som må legges til.
        /// </summary>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="stevne">Stevnet i Sfp</param>
        /// <param name="competition">Konkurransen som skal legges i Sfp</param>
        /// <param name="responseInfo">Returnerer feilmldinger.</param>
        /// <returns></returns>
        private bool createHeatDbSa2(SyneTro.Ctx db, Stevne stevne, Competition competition
                                            , out string responseInfo) {
            responseInfo = string.Empty;
            try {
                int heatCount = 0;
                // Heats are numbered 1, 2, 3 in start-time order. Existing heats are renumbered on
                // every import, so nr always follows the federation's current order.
                foreach (CompetitionHeat heat in competition.heats.OrderBy(p => p.startTime).ToList()) {
                    heatCount++;
                    // A heat is only created when its first discipline maps to a known exercise.
                    // Otherwise it is skipped quietly, and the entrants in it later fail with
                    // "Finner ikke startlag".
                    if (!db.StartLag.Any(p => p.sa2Id.Equals(heat.id))) {
                        // Dette laget finnes ikke fra før.
                        if (heat.disciplines != null && heat.disciplines.Count > 0) {
                            if (db.OvelseDef.Any(p => p.sa2Id.Equals(heat.disciplines.First().disciplineId))) {
                                // The return value is ignored. A failed insert only shows up
                                // later, when its entrants find no heat.
                                addHeatDbSa2(db, heat, heatCount, stevne.ArrangementId, out responseInfo);
                            }
                        }
                    }
                    else {
                        // Finnes fra før, oppdaterer start info og registrer nr som et start startlag.
                        StartLag heatInfo = db.StartLag.First(p => p.sa2Id.Equals(heat.id));
                        // The federation's start time is converted to local time before storing,
                        // like the event date in UpdateStevneDb.
                        heatInfo.dato = heat.startTime.ToLocalTime();
                        heatInfo.nr = heatCount;
                    }
                }
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:createHeatDbSa2: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Lagrer aktuelt startlag. Øvelse for dette startlaget finnes allerede.
        /// </summary>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="heat">PELNETIA startlaget</param>
        /// <param name="heatCount">Nr for dette startlaget</param>
        /// <param name="arrId">ArrangementId</param>
        /// <param name="responseInfo">Returnert melding</param>
        /// <returns></returns>
        private bool addHeatDbSa2(SyneTro.Ctx db, CompetitionHeat heat
                                            , int heatCount, int arrId
                                            , out string responseInfo) {
            responseInfo = string.Empty;
            try {
                int startLagId;
                return addHeatDb(db, heatCount, heat.startTime.ToLocalTime(), arrId
                                                        , heat.id
                                                        , db.OvelseDef.First(p => p.sa2Id.Equals(heat.disciplines.First().disciplineId)).HovedOvelseId
                                                        , out startLagId, out responseInfo);
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:addHeatDbSa2: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Legger til startlaget i databasen.
        /// </summary>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="heatNr">Startlagets nr</param>
        /// <param name="heatTime">Startlagets tid</param>
        /// <param name="arrId">Arrangmentets id</param>
        /// <param name="sa2Id">SA2.2-SportsAdmin id for dette startlaget.</param>
        /// <param name="hovedOvelseId">Sfps øvelse id for dette startlaget (disse tilhører samme arrangement).</param>
        /// <param name="startLagId">Dette startlagets Id i databasen</param>
        /// <param name="responseInfo">Returnert melding</param>
        /// <returns></returns>
        private bool addHeatDb(SyneTro.Ctx db, int heatNr, DateTime heatTime, int arrId, string sa2Id
                                                        , int hovedOvelseId, out int startLagId
                                                        , out string responseInfo) {
            responseInfo = string.Empty;
            startLagId = 0;
            try {
                StartLag item = new StartLag() {instanceId = Util.Util.GetUniqueKey(Globals.DbRecordInstanceIdLen),
                                        sa2Id = sa2Id, dato = heatTime, nr = heatNr, ArrangementId = arrId,
                                        HovedOvelseId = hovedOvelseId, inrxId = Guid.NewGuid().ToString()};
                db.StartLag.Add(item);
                db.SaveChanges();
                startLagId = item.Id;
                return true;
            }              
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:addHeatDb: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Oppdaterer stevneinformasjonen.
        /// </summary>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="stevne">PELNETIA konkurransen i Sfp</param>
        /// <param name="competition">PELNETIA-konkurransen</param>
        /// <param name="responseInfo">Returnerer info om skiveplassen er full.</param>
        /// <returns></returns>
        private bool UpdateStevneDb(string pelnetiaId, string password, SyneTro.Ctx db, Stevne stevne, Competition competition
                                                                                        , out string responseInfo) {
            responseInfo = string.Empty;
            try {
                if (!string.IsNullOrEmpty(competition.title)) {
                    stevne.mesterskapInfo = competition.title;
                }
                DateTime start = competition.startDate;
                stevne.dato = competition.startDate.ToLocalTime();
                // The event's federation number is only overwritten when the number is positive.
                if (competition.competitionNumber > 0) {
                    stevne.pelnetiaId = competition.competitionNumber.ToString();
                }
                switch (competition.competitionTypeId) {
                    case "58ad4a79-0684-4acd-9d3e-d8b8cf5fbe50":
                        // Vanlig stevne.
                        stevne.mestKm = false;
                        stevne.mestDm = false;
                        stevne.mestNm = false;
                        break;
                    case "fe97350f-17ec-4814-8131-edb1e9685973":
                        // Kretsmesterskap.
                        stevne.mestKm = true;
                        stevne.mestDm = false;
                        stevne.mestNm = false;
                        break;
                    case "d71c61e9-cf85-427f-b469-b766ba7b904d":
                        // Distriktsmesterskap.
                        stevne.mestKm = false;
                        stevne.mestDm = true;
                        stevne.mestNm = false;
                        break;
                    case "7bcde93e-5564-4308-9162-425b76d89533":
                        // Kretsmesterskap/Distriktsmesterskap.
                        stevne.mestKm = true;
                        stevne.mestDm = true;
                        stevne.mestNm = false;
                        break;
                    case "f8e6a3cb-8a81-4bbe-a476-a5536db4648b":
                        // Mesterskap.
                        stevne.mestKm = false;
                        stevne.mestDm = false;
                        stevne.mestNm = true;
                        break;
                    // Unknown competition types leave the championship flags unchanged.
                    default:
                        break;
                }
                // Names are joined as "A, B, " and the trailing comma and space are trimmed.
                // Fields with no name found are left unchanged.
                char[] charsToTrim = { ',', ' ' };
                string direktoer = string.Empty;
                string dommer = string.Empty;
                string ovr = string.Empty;
                string personName = string.Empty;
                foreach (CompetitionStaff item in competition.staff) {
                    switch (item.type) {
                       case StaffType.ArrangementsLeder:
                            if (GetStaffName(pelnetiaId, password, db, item.personId, out personName)) {
                                direktoer += personName + ", ";
                            }
                            break;
                        case StaffType.TekniskDelegert:
                            if (GetStaffName(pelnetiaId, password, db, item.personId, out personName)) {
                                dommer += personName + ", ";
                            }
                            break;
                        case StaffType.OverDommer:
                            if (GetStaffName(pelnetiaId, password, db, item.personId, out personName)) {
                                ovr += personName + ", ";
                            }
                            break;
                        default:
                            break;
                    }
                }
                if (direktoer !=  string.Empty) stevne.stevneledere = direktoer.TrimEnd(charsToTrim);
                if (dommer !=  string.Empty) stevne.dommere = dommer.TrimEnd(charsToTrim);
                if (ovr !=  string.Empty) stevne.jury = ovr.TrimEnd(charsToTrim);
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:UpdateStevneDb: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Henter personinformasjonen for denne stevnedeltakeren (en person som har funksjon i stevnet som hovedansvarlig, øverste dommer, delegert e.l.).
        /// </summary>
        /// <param name="pelnetiaId">Klubbens PELNETIA-Id i PELNETIA systemet.</param>
        /// <param name="password">PELNETIA-passord i PELNETIA systemet.</param>
        /// <param name="db">Db med alle eksiterende databaseobjekter</param>
        /// <param name="personSa2Id">SportsAdmin 2.x sin GUID identifikator på personen.</param>
        /// <param name="name">Returnerer navn på personen</param>
        /// <returns>Returnerer true hvis personen kunne idenfiseres, hvis ikke blir det false.</returns>
        private bool GetStaffName(string pelnetiaId, string password, SyneTro.Ctx db, string personSa2Id, out string name) {
            name = string.Empty;
            try {
                if (db.Deltaker.Any(p => p.sa2Id.Equals(personSa2Id))) {
                    SyneTro.Deltaker person = db.Deltaker.First(p => p.sa2Id.Equals(personSa2Id));
                    name = person.fnavn + " " + person.enavn;
                    return true;
                }
                else {
                    string responseInfo;
                    PersonDTO person;
                    if (getPelnetiaPerson(personSa2Id, string.Empty, string.Empty
                                        , pelnetiaId, password
                                        , out person, out responseInfo)) {
                        name = person.firstName + " " + person.lastName;
                        return true;
                    }
                    else {
                        return false;
                    }
                }
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:GetStaffName: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Henter alle stevner inne for dette arrangementet.
        /// </summary>
        /// <param name="db">Db med alle eksiterende databaseobjekter</param>
        /// <param name="arrId">Arrangementets id i databasen</param>
        /// <response name="responseInfo">Rapporterer en eventuell systemfeil</response>
        /// <returns></returns>
        private List<Stevne> GetStevnerInArr(SyneTro.Ctx db, int arrId, out string responseInfo) {
            responseInfo = string.Empty;
            try {
                return db.Stevne.Where(p => p.ArrangementId == arrId).ToList();
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:GetStevnerInArr: " + ex.ToString());
                return new List<Stevne>();
            }
        }
        /// <summary>
        /// Henter øvelsen som deltakeren er påmeldt i.
        /// </summary>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="ovelseDef">Øvelse i Sfps øvelseoppsett</param>
        /// <param name="evPart">PELNETIA påmeldingsoppsett</param>
        /// <param name="responseInfo">Returnert melding</param>
        /// <returns></returns>
        public bool getOvelseDefSa2(SyneTro.Ctx db, EventParticipation evPart
                                        , out OvelseDef ovelseDef, out string responseInfo) {
            responseInfo = string.Empty;
            ovelseDef = new OvelseDef();
            try {
                if (!db.OvelseDef.Any(p => p.sa2Id.Equals(evPart.disciplineId))) {
                    responseInfo = "Finner ikke øvelse for " + evPart.firstName + " " + evPart.lastName;
                    return false;
                }
                ovelseDef = db.OvelseDef.First(p => p.sa2Id.Equals(evPart.disciplineId));
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:getOvelseDefSa2: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Klasseregistreringen vil bli oppdatert med informasjon fra PELNETIA.
        /// </summary>
        /// <param name="db">Databasen med eksisterende informasjon</param>
        /// <param name="deltakerId">Deltakerid i databasen</param>
        /// <param name="ovelseDefId">Ovelseid i databasen</param>
        /// <param name="klasseId">Deltakerklassen som skal registreres</param>
        public void insertOrUpdateKlasseReg(SyneTro.Ctx db, int deltakerId, int ovelseDefId
                                                        , int klasseId) {
            try {
                if (!db.KlasseReg.Any(p => p.DeltakerId == deltakerId && p.OvelseDefId == ovelseDefId)) {
                    db.KlasseReg.Add(new KlasseReg() {DeltakerId = deltakerId, OvelseDefId = ovelseDefId, KlasseId = klasseId});
                }
                else {
                    KlasseReg kReg = db.KlasseReg.First(p => p.DeltakerId == deltakerId && p.OvelseDefId == ovelseDefId);
                    kReg.KlasseId = klasseId;
                    db.Entry(kReg).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                }
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:insertOrUpdateKlasseReg: " + ex.ToString());
            }
        }
        /// <summary>
        /// Sender inn resultater (Klubb).
        /// </summary>
        /// <param name="pelnetiaId">Klubbens PELNETIA-Id i PELNETIA systemet.</param>
        /// <param name="password">PELNETIA-passord i PELNETIA systemet.</param>
        /// <param name="stevneId">Stevneid i Sfp</param>
        /// <param name="responseInfo">Returnert melding</param>
        /// <returns></returns>
        public bool submitResults(string pelnetiaId, string password, int stevneId
                                            , string logoImgPath
                                            , out string responseInfo) {
            responseInfo = string.Empty;
            try {
                string resultatMeldingAvvist = string.Empty;
                CalcResult calc = new CalcResult(ref dbClient);
                reportProgress(1, 4, "Beregner resultater ...");
                Stevne stevne = dbClient.getStevneById(stevneId);
                // The championship (mestNm) flag decides which result sets are computed. Ordinary
                // parts are switched off for a championship and the other way round.
                List<ResultInfo> resultInfoList = calc.getResultInfo(false, 0, stevneId, !stevne.mestNm, !stevne.mestNm
                                                                                                    , !stevne.mestNm
                                                                                                    , stevne.mestNm
                                                                                                    , !stevne.mestNm
                                                                                                    , !stevne.mestNm
                                                                                                    , stevne.mestNm, false);
                if (resultInfoList == null) {
                    responseInfo = "Ingen resultater for dette stevnet.";
                    return false;
                }
                else if (resultInfoList.Count != 1) {
                    responseInfo = "Det er ikke mulig å sende inn resultater for flere enn ett stevne om gangen.";
                    return false;
                }
                reportProgress(2, 4, "Henter stevneinformasjon fra PELNETIA ...");
                if (string.IsNullOrEmpty(resultInfoList[0].stevne.pelnetiaId)) {
                    responseInfo = "Ugyldig stevnenummer for dette stevnet.";
                    return false;    
                }
                int competitionNr;
                // The event number must be a valid integer before the federation is queried.
                if (!Int32.TryParse(resultInfoList[0].stevne.pelnetiaId, out competitionNr)) {
                    responseInfo = "Ugyldig stevnenummer for dette stevnet.";
                    return false;    
                }
                Competition competition;
                if (!svcClient.GetCompetition(pelnetiaId, password, resultInfoList[0].stevne.pelnetiaId
                                                , out competition, out responseInfo)) {
                    // responseInfo er satt i kallet ovenfor.
                    return false;
                }
                Guid sa2CompetitionId;
                if (!Guid.TryParse(competition.id, out sa2CompetitionId)) {
                    responseInfo = "Ugyldig PELNETIA-Id for stevnet.";
                    return false;     
                }
                reportProgress(3, 4, "Sender inn resultater for klasseføring ...");
                if (!submitRankingResults(resultInfoList[0]
                                            , pelnetiaId, password, competition.id, out responseInfo)) {
                    // responseInfo er satt i kallet ovenfor.
                    return false;
                }
                // Entrants that were skipped are collected before the file upload overwrites
                // responseInfo. They are appended to the final message.
                if (!string.IsNullOrEmpty(responseInfo)) {
                    resultatMeldingAvvist = "Resultat for følgende deltakere/øvelser ble ikke lastet opp:\r\n" + responseInfo
                                                + "\r\nKontroller at PELNETIA-Id er korrekt for deltaker og klubb.";
                }
                reportProgress(4, 4, "Laster opp resultatfil ...");
                if (!submitResultFile(resultInfoList, pelnetiaId, password
                                            , competition.id, logoImgPath, out responseInfo)) {
                    // responseInfo er satt i kallet ovenfor.
                    return false;
                }
                responseInfo = responseInfo + resultatMeldingAvvist;
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:submitResults: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Forsinket skriving av regnearket slik at SA2 får informasjonen i klubbens regneark først.
        /// </summary>
        /// <param name="resultInfoList">Resultatinfolisten som resultatfilen beregnes på</param>
        /// <param name="pelnetiaId">PELNETIA-Id</param>
        /// <param name="password">PELNETIA-passord</param>
        /// <param name="sa2CompetitionId">Konkurranse sa2Id</param>
        /// <param name="logoImgPath">Sti til banner som fremvises i toppen.</param>
        /// <param name="responseInfo">Returnerer feilmldinger.</param>
        /// <returns></returns>
        private bool submitResultFile(List<ResultInfo> resultInfoList, string pelnetiaId, string password
                                        , string sa2CompetitionId, string logoImgPath
                                        , out string responseInfo) {
            responseInfo = string.Empty;
            try {
                CreatePdf pdf = new CreatePdf();
                CreateHtml html = new CreateHtml(ref this.dbClient);
                System.Byte[] pdfStream;
                if (!pdf.convertHtmlToPdfStream(html.getResults(resultInfoList, 0, logoImgPath)
                                                    , Cmn.getVersion(Assembly.GetExecutingAssembly()), out pdfStream)) {
                    responseInfo = "Det oppsto et problem ved generering av resultatlisten.";
                    return false;
                }
                if (pdfStream == null) {
                    responseInfo = "Det oppsto et problem ved generering av resultatlisten.";
                    return false;
                }
                if (!svcClient.SubmitCompetitionResultFile(pelnetiaId, password, sa2CompetitionId, pdfStream, out responseInfo)) {
                    // responseInfo er satt i kallet ovenfor.
                    return false;
                }
                return true;
            } 
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:submitResultFile: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Sender resultatlisten til PELNETIA.
        /// </summary>
        /// <param name="resultInfo">Resultatlisten som skal sendes inn.</param>
        /// <param name="pelnetiaId">PELNETIA-Id</param>
        /// <param name="password">PELNETIA-passord</param>
        /// <param name="sa2CompetitionId">Konkurranse sa2Id</param>
        /// <param name="responseInfo">Returnerer feilmldinger.</param>
        /// <returns></returns>
        private bool submitRankingResults(ResultInfo resultInfo
                                        , string pelnetiaId, string password, string sa2CompetitionId
                                        , out string responseInfo) {
            responseInfo = string.Empty;
            try {
                // Lister som holder på underliggende feilmeldinger for avviste resultater.
                List<string> ikkeSendt = new List<string>();
                List<CompetitionResultDTO> resList = new List<CompetitionResultDTO>();
                // Fjerner feilrapport om viktige brukeropplysninger mangler for øvelser samt fjerner Mesternskapsklasser (Alle i samme klasse).
                foreach (NorveRo.Result.ResHovedOvelse hov in resultInfo.result) {
                    // Only individual results are sent, never district, regional or team results.
                    foreach (NorveRo.Result.ResOvelseDef ovelse in hov.ovelseResultat.Where(p => p.km == false && p.dm == false
                                                                && p.lag == false).ToList()) {
                        Guid disciplineId;
                        if (Guid.TryParse(ovelse.sa2Id, out disciplineId)) {
                            foreach (var klasse in ovelse.klasseResultat) {
                                Guid classId;
                                if (Guid.TryParse(klasse.sa2Id, out classId)) {
                                    // The position is the 1-based order within the class result
                                    // list, so it depends on that list already being sorted by
                                    // placement.
                                    int position = 0;
                                    foreach (var enHovedRes in klasse.resultat) {
                                        position++;
                                        Guid organizationId;
                                        Guid personId;
                                        if (Guid.TryParse(enHovedRes.sa2IdOrganization, out organizationId)
                                                && Guid.TryParse(enHovedRes.sa2IdPerson, out personId)) {
                                            resList.Add(new CompetitionResultDTO() {
                                                disciplineId = ovelse.sa2Id, classId = klasse.sa2Id,
                                                organizationId = enHovedRes.sa2IdOrganization, personId = enHovedRes.sa2IdPerson,
                                                position = position, rankingScore = enHovedRes.rankingPoints,
                                                score = (double)enHovedRes.totsum, firstName = enHovedRes.fnavn,
                                                lastName = enHovedRes.enavn, organizationName = enHovedRes.klubbNavn,
                                                disciplineName = ovelse.navn, className = klasse.navn
                                            });
                                        }
                                        // Hvis personen har endret fører i løpet av året er person.id ikke nødvendigvis den samme som er registrert her. Da får vi PELNETIA-Id tilbake,
                                        else {
                                            PersonDTO person;
                                            if (updateDeltaker(enHovedRes.deltId, pelnetiaId, password, out person, out responseInfo)) {
                                                resList.Add(new CompetitionResultDTO() {
                                                    disciplineId = ovelse.sa2Id, classId = klasse.sa2Id,
                                                    organizationId = person.organizationId,
                                                    personId = person.id,
                                                    position = position, rankingScore = enHovedRes.rankingPoints,
                                                    score = (double)enHovedRes.totsum, firstName = enHovedRes.fnavn,
                                                    lastName = enHovedRes.enavn, organizationName = enHovedRes.klubbNavn,
                                                    disciplineName = ovelse.navn, className = klasse.navn
                                                });
                                            }
                                            else {
                                                ikkeSendt.Add(" " + enHovedRes.pelnetiaIdPerson + " - "
                                                                    + enHovedRes.fnavn + " " + enHovedRes.enavn
                                                                    + ", " + enHovedRes.klubbNavn + "\r\n");
                                            }
                                        }
                                    }
                                }
                                else {
                                    ikkeSendt.Add(" " + ovelse.navn + "-" + klasse.navn + " - Ugyldig PELNETIA-klasse (feil PELNETIA-id)\r\n");
                                }
                            }
                        }
                        else {
                            ikkeSendt.Add(" " + ovelse.navn + " - Ugyldig PELNETIA-øvelse (feil PELNETIA-id)\r\n");
                        }
                    }
                }
                if (!svcClient.SubmitCompetitionResult(pelnetiaId, password 
                                                            , sa2CompetitionId, resList
                                                            , out responseInfo)) {
                    // responseInfo er satt i kallet ovenfor.
                    return false;
                }
                string failResults = string.Empty;
                // Duplicate error lines are removed before they are returned.
                ikkeSendt.Distinct().ToList().ForEach(p => failResults += p);
                responseInfo = failResults;
                return true;
            } 
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:submitRankingResults: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Oppdaterer alle organisasjoner, let
        /// </summary>
        /// <param name="pelnetiaId">PELNETIA-Id</param>
        /// <param name="password">PELNETIA-passord</param>
        /// <param name="responseInfo">Returnerer feilmldinger.</param>
        /// <param name="result">Returnerer hvilke klubber/personer som ble endret informasjon på i denne runden.</param>
        /// <returns></returns>
        public bool oppdaterPelnetiaInfo(string pelnetiaId, string password
                                    , out string responseInfo
                                    , out string result) {
            responseInfo = string.Empty;
            result = string.Empty;
            try {
                List<Organization> orgList;
                if (!svcClient.GetOrganization(pelnetiaId, password, out orgList, out responseInfo)) {
                    // responseInfo er satt i kallet ovenfor.
                    return false;
                }
                int progress = 0;
                // One progress count covers districts, clubs and persons together, in that order.
                int maxRows = dbClient.getKrets().Count + dbClient.getKlubb().Count + dbClient.getDeltaker().Count;
                string kretsResult;
                oppdaterKretser(orgList.Where(p => p.organizationFederationType == OrganizationFederationType.Krets).ToList()
                                                    , ref progress, maxRows, out kretsResult);
                result += kretsResult;
                string klubbResult;
                oppdaterKlubber(orgList.Where(p => p.organizationFederationType == OrganizationFederationType.Klubb).ToList()
                                                    , ref progress, maxRows, out klubbResult);
                // A line break is only added between two non-empty parts.
                result = result + (string.IsNullOrEmpty(klubbResult) || string.IsNullOrEmpty(result) ? string.Empty : "\r\n") + klubbResult;
                string personResult;
                // The return value is ignored, so a failed person update still returns true.
                oppdaterPersoner(pelnetiaId, password, orgList, ref progress, maxRows, out personResult, out responseInfo);
                result = result + (string.IsNullOrEmpty(personResult) || string.IsNullOrEmpty(result) ? string.Empty : "\r\n") + personResult;
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:oppdaterPelnetiaInfo: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Oppdaterer organisasjonsinformasjon (Klubb, krets og personer).
        /// </summary>
        /// <param name="orgList">PELNETIA organisasjoner</param>
        /// <param name="progress">Hvilken info som er oppdatert</param>
        /// <param name="max">Antall organisasjonsrader å oppdatere</param>
        /// <param name="result">Returnerer hvilke klubber/personer som ble endret informasjon på i denne runden.</param>
        /// <param name="responseInfo">Returnerer feilmldinger.</param>
        /// <returns></returns>
        private bool oppdaterPersoner(string pelnetiaId, string password, List<Organization> orgList
                                    , ref int progress, int max
                                    , out string result, out string responseInfo) {
            result = string.Empty;
            responseInfo = string.Empty;
            try {
                StringBuilder sb = new StringBuilder();
                foreach (SyneTro.Deltaker item in dbClient.getDeltaker()) {
                    reportProgress(++progress, max, item.enavn + " " + item.fnavn);
                    PersonDTO person;
                    if (getPelnetiaPerson(item, pelnetiaId, password, out person, out responseInfo)) {
                        updatePersonInfo(person, item);
                        int klubbId;
                        if (addOrUpdateKlubb(person.organizationId, orgList, out klubbId)) {
                            item.KlubbId = klubbId;
                        }
                        dbClient.updateDeltakerNoNotify(item);
                        updateKlasseReg(person);
                    }
                    else {
                        sb.AppendLine(item.fnavn + " " + item.enavn + ", PELNETIA-Id: " + item.pelnetiaId);
                    }
                    
                }
                if (sb.Length > 0) {
                    result = string.Format("Følgende personer ble ikke oppdatert:\r\n{0}", sb);
                }
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:oppdaterPersoner: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Oppdaterer klubbinformasjon.
        /// </summary>
        /// <param name="orgList">PELNETIA organisasjoner</param>
        /// <param name="progress">Hvilken info som er oppdatert</param>
        /// <param name="max">Antall organisasjonsrader å oppdatere</param>
        /// <param name="result">Returnerer hvilke klubber/personer som ble endret informasjon på i denne runden.</param>
        /// <returns></returns>
        private bool oppdaterKlubber(List<Organization> orgList
                                    , ref int progress, int max
                                    , out string result) {
            result = string.Empty;
            try {
                StringBuilder sb = new StringBuilder();
                List<SyneTro.Krets> kretsList = dbClient.getKrets();
                foreach (SyneTro.Klubb item in dbClient.getKlubb()) {
                    reportProgress(++progress, max, item.navn);
                    Organization org;
                    if (getPelnetiaKlubbOrg(item, orgList, out org)) {
                        if (kretsList.Any(p => p.sa2Id.Equals(org.federationOrganizationId))) {
                            updateKlubbInfo(org, item, kretsList.First(p => p.sa2Id.Equals(org.federationOrganizationId)));    
                            dbClient.updateKlubbNoNotify(item);
                        }
                        else {
                            sb.AppendLine(item.navn + ", PELNETIA-Id: " + item.pelnetiaId);
                        }
                    }
                    else {
                        sb.AppendLine(item.navn + ", PELNETIA-Id: " + item.pelnetiaId);
                    }
                    
                }
                if (sb.Length > 0) {
                    result = string.Format("Følgende klubber ble ikke oppdatert:\r\n{0}", sb);
                }
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:oppdaterKlubber: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Oppdaterer kretsinformasjon.
        /// </summary>
        /// <param name="orgList">PELNETIA organisasjoner</param>
        /// <param name="progress">Hvilken info som er oppdatert</param>
        /// <param name="max">Antall organisasjonsrader å oppdatere</param>
        /// <param name="result">Returnerer hvilke klubber/personer som ble endret informasjon på i denne runden.</param>
        /// <returns></returns>
        private bool oppdaterKretser(List<Organization> orgList
                                    , ref int progress, int max
                                    , out string result) {
            result = string.Empty;
            try {
                StringBuilder sb = new StringBuilder();
                foreach (SyneTro.Krets item in dbClient.getKrets()) {     
                    reportProgress(++progress, max, item.navn);
                    // Districts without an sa2Id are skipped and not reported.
                    if (!string.IsNullOrEmpty(item.sa2Id)) {
                        if (orgList.Any(p => p.id.Equals(item.sa2Id))) {
                            Organization org = orgList.First(p => p.id.Equals(item.sa2Id));
                            updateKretsInfo(org, item);
                            dbClient.updateKretsNoNotify(item);
                        }
                        else {
                            sb.AppendLine(item.navn + ", Id: " + item.sa2Id);
                        }
                    }
                }
                if (sb.Length > 0) {
                    result = string.Format("Følgende kretser ble ikke oppdatert:\r\n{0}", sb);
                }
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:oppdaterKretser: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Henter person fra PELNETIA
        /// </summary>
        /// <param name="deltakerId">DeltakerId</param>
        /// <param name="pelnetiaId">PELNETIA-Id</param>
        /// <param name="password">PELNETIA-passord</param>
        /// <param name="person">Returnert personinformasjon</param>
        /// <param name="responseInfo">Returnert melding</param>
        /// <returns></returns>
        public bool getPelnetiaPerson(int deltakerId, string pelnetiaId, string password
                                , out PersonDTO person, out string responseInfo) {
            person = new PersonDTO();
            responseInfo = string.Empty;
            try {
                SyneTro.Deltaker item = dbClient.getDeltakerById(deltakerId);
                return getPelnetiaPerson(item.sa2Id, item.pelnetiaId, item.nifId.ToString(), pelnetiaId, password, out person, out responseInfo);
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:getPelnetiaPerson: " + ex.ToString());                
                return false;    
            }
        }
        /// <summary>
        /// Henter person fra PELNETIA
        /// </summary>
        /// <param name="item">Persondata</param>
        /// <param name="pelnetiaId">PELNETIA-Id</param>
        /// <param name="password">PELNETIA-passord</param>
        /// <param name="person">Returnert personinformasjon</param>
        /// <param name="responseInfo">Returnert melding</param>
        /// <returns></returns>
        public bool getPelnetiaPerson(SyneTro.Deltaker item
                                , string pelnetiaId, string password
                                , out PersonDTO person, out string responseInfo) {
            person = new PersonDTO();
            responseInfo = string.Empty;
            try {
                return getPelnetiaPerson(item.sa2Id, item.pelnetiaId, item.nifId.ToString(), pelnetiaId, password, out person, out responseInfo);
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:getPelnetiaPerson: " + ex.ToString());                
                return false;    
            }
        }
        /// <summary>
        /// Henter person fra PELNETIA
        /// </summary>
        /// <param name="personSa2Id">Sa2Id</param>
        /// <param name="personPelnetiaId">PelnetiaId</param>
        /// <param name="personNifId">NiF Id</param>
        /// <param name="pelnetiaId">PELNETIA-Id for klubben</param>
        /// <param name="password">PelneTia-passord for klubben</param>
        /// <param name="person">Returnert personinformasjon</param>
        /// <param name="responseInfo">Returnert melding</param>
        /// <returns></returns>
        public bool getPelnetiaPerson(string personSa2Id, string personPelnetiaId, string personNifId
                                        , string pelnetiaId, string password
                                        , out PersonDTO person, out string responseInfo) {
            person = new PersonDTO();
            responseInfo = string.Empty;
            try {
                int rubicPersonId;
                // Federation lookup order: rubic id if it is positive, then sa2 Guid, then NIF id
                // if it is positive. The first hit wins, and responseInfo comes from the last call
                // that was tried.
                if (Int32.TryParse(personPelnetiaId, out rubicPersonId)) {
                    if (rubicPersonId > 0) {
                        if (svcClient.GetPerson(pelnetiaId, password, personPelnetiaId, out person, out responseInfo)) {
                            return true;
                        }
                    }
                }
                Guid sa2PersonId;
                if (Guid.TryParse(personSa2Id, out sa2PersonId)) {
                    if (svcClient.GetPerson(pelnetiaId, password, personSa2Id, out person, out responseInfo)) {
                        return true;
                    }
                }
                int nifPersonId;
                if (Int32.TryParse(personNifId, out nifPersonId)) {
                    if (nifPersonId > 0) {
                        if (svcClient.GetPersonByNifId(pelnetiaId, password, personNifId, out person, out responseInfo)) {
                            return true;
                        }
                    }
                }
                // Ingen av tre metoder som kan benyttes til å registrere mot PELNETIA fant personen.
                return false;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:getPelnetiaPerson: " + ex.ToString());                
                return false;    
            }
        }
        /// <summary>
        /// Henter klubb fra PELNETIA.
        /// </summary>
        /// <param name="item">Objekt med klubbdata</param>
        /// <param name="orgList">Liste med alle organisasjoner hentet hittil</param>
        /// <param name="org">Returnert klubbobjekt</param>
        /// <returns></returns>
        public bool getPelnetiaKlubbOrg(SyneTro.Klubb item, List<Organization> orgList, out Organization org) {
            org = new Organization();
            try {
                return getPelnetiaKlubbOrg(item.sa2Id, item.pelnetiaId, item.nifId, orgList, out org);
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:getPelnetiaKlubbOrg: " + ex.ToString());                
                return false;    
            }
        }
        /// <summary>
        /// Henter klubb fra PELNETIA.
        /// </summary>
        /// <param name="orgSa2Id">Sa2Id</param>
        /// <param name="orgPelnetiaId">PelnetiaId</param>
        /// <param name="orgNifId">NiF Id</param>
        /// <param name="orgList">Liste med alle organisasjoner hentet hittil</param>
        /// <param name="org">Returnert klubbobjekt</param>
        /// <returns></returns>
        public bool getPelnetiaKlubbOrg(string orgSa2Id, string orgPelnetiaId, int orgNifId
                                    , List<Organization> orgList, out Organization org) {
            org = new Organization();
            try {
                int orgRubicId;
                // Lookup order in the already downloaded list: rubic id if positive, then sa2
                // Guid, then NIF id.
                if (Int32.TryParse(orgPelnetiaId, out orgRubicId)) {
                    if (orgRubicId > 0) {
                        if (orgList.Any(p => p.rubicOrganizationId.Equals(orgPelnetiaId))) {
                            org = orgList.First(p => p.rubicOrganizationId.Equals(orgPelnetiaId));
                            return true;
                        }
                    }
                }
                Guid organizationId;
                if (Guid.TryParse(orgSa2Id, out organizationId)) {
                    if (orgList.Any(p => p.id.Equals(orgSa2Id))) {
                        org = orgList.First(p => p.id.Equals(orgSa2Id));
                        return true;
                    }
                }
                if (orgNifId > 0) {
                    if (orgList.Any(p => p.niF_OrganizationId == orgNifId)) {
                        org = orgList.First(p => p.niF_OrganizationId == orgNifId);
                        return true;
                    }
                }
                // Ingen objekter med riktig organisasjonsinformasjon, de kan ha endret f eks navn og ikke lengre være med i NM.
                return false;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:getPelnetiaKlubbOrg: " + ex.ToString());                
                return false;    
            }
        }
        /// <summary>
        /// Henter klubb fra PELNETIA.
        /// </summary>
        /// <param name="item">Objekt med klubbdata</param>
        /// <param name="pelnetiaId">PELNETIA-Id</param>
        /// <param name="password">PELNETIA-passord</param>
        /// <param name="org">Returnert klubbobjekt</param>
        /// <param name="responseInfo">Returnert melding</param>
        /// <returns></returns>
        public bool getPelnetiaKlubbOrg(SyneTro.Klubb item, string pelnetiaId, string password
                                                , out Organization org, out string responseInfo) {
            responseInfo = string.Empty;
            org = new Organization();
            try {
                return getPelnetiaKlubbOrg(item.sa2Id, item.pelnetiaId, item.nifId, pelnetiaId, password, out org, out responseInfo);
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:getPelnetiaKlubbOrg: " + ex.ToString());                
                return false;    
            }
        }
        /// <summary>
        /// Henter klubb fra PELNETIA.
        /// </summary>
        /// <param name="orgSa2Id">Sa2Id</param>
        /// <param name="orgPelnetiaId">PelnetiaId</param>
        /// <param name="orgNifId">NiF Id</param>
        /// <param name="pelnetiaId">PELNETIA-Id</param>
        /// <param name="password">PELNETIA-passord</param>
        /// <param name="org">Returnert klubbobjekt</param>
        /// <param name="responseInfo">Returnert melding</param><returns></returns>
        public bool getPelnetiaKlubbOrg(string orgSa2Id, string orgPelnetiaId, int orgNifId
                                        , string pelnetiaId, string password
                                        , out Organization org, out string responseInfo) {
            responseInfo = string.Empty;
            org = new Organization();
            try {
                int orgRubicId;
                // Same order as above, but each step is a network call to the federation.
                if (Int32.TryParse(orgPelnetiaId, out orgRubicId) && orgRubicId > 0 && svcClient.GetOrganization(pelnetiaId, password, orgPelnetiaId, out org, out responseInfo)) {
                    return true;
                }
                Guid organizationId;
                if (Guid.TryParse(orgSa2Id, out organizationId) && svcClient.GetOrganization(pelnetiaId, password, orgSa2Id, out org, out responseInfo)) {
                    return true;
                }
                if (orgNifId > 0 && svcClient.GetOrganizationByNifId(pelnetiaId, password, orgNifId.ToString(), out org, out responseInfo)) {
                    return true;
                }
                return false;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:getPelnetiaKlubbOrg: " + ex.ToString());                
                return false;    
            }
        }
        /// <summary>
        /// Oppdaterer personinformasjon.
        /// </summary>
        /// <param name="info">Personinfo hentet fra PELNETIA systemet</param>
        /// <param name="item">Databasedokument for personen som skal oppdateres</param>
        public void updatePersonInfo(PersonDTO info, SyneTro.Deltaker item) {
            try {
                item.sa2Id = info.id.Trim();
                item.pelnetiaId = info.rubicPersonId.Trim();
                item.foedselsaar = info.birthDate.ToString("dd.MM.yyyy");
                if (!string.IsNullOrEmpty(info.firstName)) {
                    item.fnavn = info.firstName.Trim();
                }
                if (!string.IsNullOrEmpty(info.lastName)) {
                    item.enavn = info.lastName.Trim();
                }
                if (!string.IsNullOrEmpty(info.gender)) {
                    item.gender = info.gender.Trim();
                }
                if (!string.IsNullOrEmpty(info.email)) {
                    item.epost = info.email.Trim();
                }
                // A phone number made up only of zeros counts as empty and does not overwrite the
                // existing number.
                if (!string.IsNullOrEmpty(info.mobile) && !string.IsNullOrEmpty(info.mobile.Replace("0", string.Empty))) {
                    item.telefon = info.mobile.Trim();
                }
                item.oppdatert = "Oppdatert: " + DateTime.Now.ToString("HH:mm dd.MM.yyyy");
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:updatePersonInfo: " + ex.ToString());
            }
        }
        /// <summary>
        /// Oppdaterer personinformasjon fra påmeldingen.
        /// </summary>
        /// <param name="info">Personinfo hentet fra PELNETIA systemet</param>
        /// <param name="item">Databasedokument for personen som skal oppdateres</param>
        public void updatePersonInfo(EventParticipation info, SyneTro.Deltaker item) {
            try {
                item.sa2Id = info.personId.Trim();
                item.pelnetiaId = info.rubicPersonId.Trim();
                item.foedselsaar = info.birthDate.ToString("dd.MM.yyyy");
                if (!string.IsNullOrEmpty(info.firstName)) {
                    item.fnavn = info.firstName.Trim();
                }
                if (!string.IsNullOrEmpty(info.lastName)) {
                    item.enavn = info.lastName.Trim();
                }
                if (!string.IsNullOrEmpty(info.gender)) {
                    item.gender = info.gender.Trim();
                }
                // A NIF id of zero or less keeps the stored value.
                item.nifId = info.niF_PersonId <= 0 ? item.nifId : info.niF_PersonId;
                item.oppdatert = "Oppdatert: " + DateTime.Now.ToString("HH:mm dd.MM.yyyy");
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:updatePersonInfo: " + ex.ToString());
            }
        }
        /// <summary>
        /// Oppdaterer klubbinformasjon.
        /// </summary>
        /// <param name="info">Klubbinfo hentet fra PELNETIA systemet</param>
        /// <param name="item">Databasedokument for Klubben som skal oppdateres</param>
        public void updateKlubbInfo(Organization info, SyneTro.Klubb item, SyneTro.Krets krets) {
            try {
                if (!string.IsNullOrEmpty(info.organizationName)) {
                    item.navn = info.organizationName.Trim();
                }
                if (!string.IsNullOrEmpty(info.organizationShortName)) {
                    item.kortnavn = info.organizationShortName.Trim();
                }
                if (!string.IsNullOrEmpty(info.id)) {
                    item.sa2Id = info.id.Trim();
                }
                if (!string.IsNullOrEmpty(info.rubicOrganizationId)) {
                    item.pelnetiaId = info.rubicOrganizationId.Trim();
                }
                if (!string.IsNullOrEmpty(info.address)) {
                    item.adresse = info.address.Trim();
                }
                // address2 is appended after the address with ", ". When address is empty in the
                // source, it is appended to whatever address is already stored.
                if (!string.IsNullOrEmpty(info.address2)) {
                    if (!string.IsNullOrEmpty(item.adresse)) {
                        item.adresse += ", ";
                    }
                    item.adresse += info.address2.Trim();
                }
                if (!string.IsNullOrEmpty(info.zipCode)) {
                    item.postnr = info.zipCode.Trim();
                }
                if (!string.IsNullOrEmpty(info.city)) {
                    item.sted = info.city.Trim();
                }
                // Bankkontonummer.
                if (!string.IsNullOrEmpty(info.bankAccountNumber)) {
                    item.kontonr = Cmn.formatAccountNr(info.bankAccountNumber);
                }
                if (!string.IsNullOrEmpty(info.email)) {
                    item.epost = info.email.Trim();
                }
                if (!string.IsNullOrEmpty(info.mobile) && !string.IsNullOrEmpty(info.mobile.Replace("0", string.Empty))) {
                    item.telefon = info.mobile.Trim();
                }
                if (!string.IsNullOrEmpty(info.website)) {
                    item.hjemmeside = info.website.Trim();
                }
                if (krets != null) {
                    item.KretsId = krets.Id;
                }
                item.oppdatert = "Oppdatert: " + DateTime.Now.ToString("HH:mm dd.MM.yyyy");
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:updateKlubbInfo: " + ex.ToString());
            }
        }
        /// <summary>
        /// Oppdaterer egen kretsinformasjon.
        /// </summary>
        /// <param name="info">Kretsinfo hentet fra PELNETIA systemet</param>
        /// <param name="item">Databasedokument for kretsen som skal oppdateres</param>
        public void updateKretsInfo(Organization info, SyneTro.Krets item) {
            try {
                if (!string.IsNullOrEmpty(info.organizationName)) {
                    item.navn = info.organizationName.Trim();
                }
                if (!string.IsNullOrEmpty(info.id)) {
                    item.sa2Id = info.id.Trim();
                }
                if (!string.IsNullOrEmpty(info.rubicOrganizationId)) {
                    item.pelnetiaId = info.rubicOrganizationId.Trim();
                }
                if (!string.IsNullOrEmpty(info.address)) {
                    item.adresse = info.address.Trim();
                }
                if (!string.IsNullOrEmpty(info.address2)) {
                    if (!string.IsNullOrEmpty(item.adresse)) {
                        item.adresse += ", ";
                    }
                    item.adresse += info.address2.Trim();
                }
                if (!string.IsNullOrEmpty(info.zipCode)) {
                    item.postnr = info.zipCode.Trim();
                }
                if (!string.IsNullOrEmpty(info.city)) {
                    item.sted = info.city.Trim();
                }
                if (!string.IsNullOrEmpty(info.email)) {
                    item.epost = info.email.Trim();
                }
                if (!string.IsNullOrEmpty(info.mobile) && !string.IsNullOrEmpty(info.mobile.Replace("0", string.Empty))) {
                    item.telefon = info.mobile.Trim();
                }
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:updateKretsInfo: " + ex.ToString());
            }
        }
        /// <summary>
        /// Oppdaterer klasseregistrering
        /// </summary>
        /// <param name="person">Personinfo hentet fra PELNETIA systemet</param>
        /// <returns></returns>
        public bool updateKlasseReg(PersonDTO person) {
            try {
                // Only the current calendar year's classifications are sent. Example: in 2024 only
                // entries with periodYear 2024.
                dbClient.insertOrUpdateKlasseRegSa2List(mapper.Map<List<PersonDisciplineClassification>, List<KlasseRegUpdateSa2View>>(person.disciplineClassifications.Where(p => p.periodYear == DateTime.Now.Year).ToList()));
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:updateKlasseReg: " + ex.ToString());
                return false;
            }
            
        }
        /// <summary>
        /// Henter deltaker fra PELNETIA og oppdaterer (egen) databasen.
        /// </summary>
        /// <param name="deltakerId">DeltakerId</param>
        /// <param name="pelnetiaId">PELNETIA-Id</param>
        /// <param name="password">PELNETIA-passord</param>
        /// <param name="person">Hentet personinformasjon</param>
        /// <param name="responseInfo">Returnert melding</param>
        /// <returns></returns>
        public bool updateDeltaker(int deltakerId, string pelnetiaId, string password
                                    , out PersonDTO person, out string responseInfo) {
            person = new PersonDTO();
            responseInfo = string.Empty;
            try {
                SyneTro.Deltaker item = dbClient.getDeltakerById(deltakerId);
                string personSa2Id = item.sa2Id;
                string personPelnetiaId = item.pelnetiaId;
                string personNifId = item.nifId.ToString();
                return updateDeltaker(personSa2Id, personPelnetiaId, personNifId, item.Id, pelnetiaId, password
                                                        , out item, out person, out responseInfo);
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:updateDeltaker: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Henter deltaker fra PELNETIA og oppdaterer (egen) databasen.
        /// </summary>
        /// <param name="personSa2Id">PersonSa2Id</param>
        /// <param name="personPelnetiaId">PersonPelnetiaId</param>
        /// <param name="personNifId">PersonNifId</param>
        /// <param name="deltakerId">DeltakerId</param>
        /// <param name="pelnetiaId">PELNETIA-Id</param>
        /// <param name="password">PELNETIA-passord</param>
        /// <param name="item">Person i Sfp</param>
        /// <param name="person">Hentet personinformasjon</param>
        /// <param name="responseInfo">Returnert melding</param>
        /// <returns></returns>
        public bool updateDeltaker(string personSa2Id, string personPelnetiaId, string personNifId
                                    , int deltakerId, string pelnetiaId, string password
                                    , out SyneTro.Deltaker item, out PersonDTO person
                                    , out string responseInfo) {
            person = new PersonDTO();
            item = new SyneTro.Deltaker();
            responseInfo = string.Empty;
            try {
                if (getPelnetiaPerson(personSa2Id, personPelnetiaId, personNifId, pelnetiaId, password, out person, out responseInfo)) {
                    item = dbClient.getDeltakerById(deltakerId);
                    updatePersonInfo(person, item);
                    dbClient.updateDeltaker(item);
                    return true;
                }
                else {
                    return false;
                }
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:updateDeltaker: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Legger til personen hvis personen ikke finnes i databasen fra før, hvis ikke oppdateres vedkommende. Lokalt i denne installasjonen.
        /// </summary>
        /// <param name="person">Personen som skal legges til eller oppdateres</param>
        /// <param name="klubbId">Klubbens id her</param>
        /// <param name="deltakerId">Deltakerens id</param>
        /// <param name="deltakerName">Deltakerens navn</param>
        /// <returns></returns>
        public bool addOrUpdateDeltaker(PersonDTO person, int klubbId
                                    , out int deltakerId, out string deltakerName) {
            deltakerId = 0;
            deltakerName = string.Empty;
            try {
                SyneTro.Deltaker item = dbClient.getDeltakerBySa2Id(person.id);
                // Lookup order: sa2Id, then rubic id, then NIF id. A new person is only added when
                // none of them match.
                if (item == null) {
                    item = dbClient.getDeltakerByPelnetiaId(person.rubicPersonId);
                }
                if (item == null) {
                    item = dbClient.getDeltakerByNifId(person.niF_PersonId.ToString());
                }
                if (item != null) {
                    updatePersonInfo(person, item);
                    dbClient.updateDeltakerNoNotify(item);
                    deltakerName = item.fnavn + " " + item.enavn;
                    deltakerId = item.Id;
                    return true;
                }
                else {
                    if (addDeltaker(person, klubbId, out deltakerId, out deltakerName)) {
                        return true;
                    }
                    else {
                        return false;
                    }
                }
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:addOrUpdateDeltaker: " + ex.ToString());
                return false;
            }
            
        }
        /// <summary>
        /// Legger til personen hvis personen ikke finnes i databasen fra før, lokalt i denne installasjonen.
        /// </summary>
        /// <param name="person">Personen som skal legges til</param>
        /// <param name="klubbId">Klubbens id her</param>
        /// <param name="deltakerId">Deltakerens id</param>
        /// <param name="deltakerName">Deltakerens navn</param>
        /// <returns></returns>
        public bool addDeltaker(PersonDTO person, int klubbId
                                    , out int deltakerId, out string deltakerName) {
            deltakerId = 0;
            deltakerName = string.Empty;
            try {
                SyneTro.Deltaker item = new SyneTro.Deltaker();
                updatePersonInfo(person, item);
                item.KlubbId = klubbId;
                item.inrxId = Guid.NewGuid().ToString();
                deltakerName = item.fnavn + " " + item.enavn;
                deltakerId = dbClient.insertDeltaker(item);
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:addDeltaker: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Legger til klubben hvis klubben ikke finnes i databasen fra før, hvis ikke oppdateres klubbinformasjonen. Lokalt i denne installasjonen.
        /// </summary>
        /// <param name="orgId">OrganisationId (sa2Id)</param>
        /// <param name="orgList">Listen med alle organisasjoner hentet fra PELNETIA fram til nå</param>
        /// <param name="klubbId">Klubbens id sin verdi i denne systeminstallasjonen</param>
        /// <returns></returns>
        public bool addOrUpdateKlubb(string orgId, List<Organization> orgList, out int klubbId) {
            klubbId = 0;
            try {
                if (!orgList.Any(p => p.id.Equals(orgId))) {
                    return false;
                }
                string klubbName;
                return addOrUpdateKlubb(orgList.First(p => p.id.Equals(orgId)), out klubbId, out klubbName);
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:addOrUpdateKlubb: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Legger til klubbinformasjon hvis klubben ikke finnes i databasen fra før, hvis ikke oppdateres klubbinformasjonen. Lokalt i denne installasjonen.
        /// </summary>
        /// <param name="org">Klubbinformasjonen som skal legges til eller oppdateres</param>
        /// <param name="klubbId">Klubbens id</param>
        /// <param name="klubbName">Klubbens navn</param>
        /// <returns></returns>
        public bool addOrUpdateKlubb(Organization org, out int klubbId, out string klubbName) {
            klubbId = 0;
            klubbName = string.Empty;
            try {
                SyneTro.Klubb item = dbClient.getKlubbBySa2Id(org.id);
                if (item == null) {
                    item = dbClient.getKlubbByPelnetiaId(org.rubicOrganizationId);
                }
                if (item == null) {
                    item = dbClient.getKlubbByNifId(org.niF_OrganizationId.ToString());
                }
                SyneTro.Krets krets = dbClient.getKretsBySa2Id(org.federationOrganizationId);
                // Without a known district the club is neither added nor updated.
                if (krets == null) {
                    return false;
                }
                if (item != null) {
                    updateKlubbInfo(org, item, krets);
                    dbClient.updateKlubbNoNotify(item);
                    klubbName = item.navn;
                    klubbId = item.Id;
                    return true;
                }
                else {
                    if (addKlubb(org, krets, out klubbId, out klubbName)) {
                        return true;
                    }
                    else {
                        return false;
                    }
                }
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:addOrUpdateKlubb: " + ex.ToString());
                return false;
            }
            
        }
        /// <summary>
        /// Legger til klubbinformasjon hvis klubben ikke finnes i databasen fra før. Lokalt i denne installasjonen.
        /// </summary>
        /// <param name="org">Klubbinformasjonen som skal legges til</param>
        /// <param name="krets">Kretsen som klubben hører til</param>
        /// <param name="klubbId">Klubbens id</param>
        /// <param name="klubbName">Klubbens navn</param>
        /// <returns></returns>
        public bool addKlubb(Organization org, SyneTro.Krets krets, out int klubbId, out string klubbName) {
            klubbId = 0;
            klubbName = string.Empty;
            try {
                if (org.organizationFederationType != OrganizationFederationType.Klubb) {
                    return false;
                }
                SyneTro.Klubb item = new SyneTro.Klubb();
                updateKlubbInfo(org, item, krets);
                item.inrxId = Guid.NewGuid().ToString();
                klubbName = item.navn;
                klubbId = dbClient.insertKlubb(item);
                return true;
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:addKlubb: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Sender progrinfo til view-klient for å vise stadie i kjøringen som er over vanlig tidsgrense.
        /// </summary>
        /// <param name="progress">Hvilken delprosess som pågår</param>
        /// <param name="max">Totalt antall hvis delprosessen er av en slik karakter at totalsummen kan angis</param>
        /// <param name="info">Eventuell ekstra tekstinformasjon</param>
        /// <returns></returns>
        private void reportProgress(int progress, int max, string info) {
            try {
                // Gives a percentage in whole numbers. max 0 is treated as 1 to avoid division by
                // zero. Example: 3 of 12 gives 25.
                PelnetiaSA2.sendProgress?.Invoke(progress * 100 / (max == 0 ? 1 : max), info);
            }
            catch (Exception ex) {
                PelnetiaSA2.sendError?.Invoke("AlleRex.SA2.PelnetiaSA2:reportProgress: " + ex.ToString());
            }
        }
    }
}
