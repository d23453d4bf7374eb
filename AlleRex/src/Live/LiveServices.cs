/*
 * Builds a nested update of account, event, heats, competitions, results and series from database
 * views and submits it to the live service, and pulls live results back into stored result
 * records. Upload runs UploadData, CreateAccount and CreateEvent, which checks per-heat entry
 * limits and then builds the heats and one competition per stevne. Each competition's results get
 * series lists built stage by stage and cached in seriesDict by exercise definition id. Download
 * runs DownloadData, UpdateEvent and UpdateCompetition, which match live results to stored ones by
 * id, fill stage, total and per-rank sums, and write each competition as one batch. Every method
 * but the constructor catches its own exceptions and reports them through sendError; the bool ones
 * then return false.
 */
using Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlleRex.Live {
    public class LiveServices {
        /// <summary>
        /// Static, so every instance reports through the same subscribers; each catch uses a
        /// null-conditional invoke, so with no subscriber the error text is dropped without any
        /// other signal.
        /// </summary>
        public static event WelveVio.message sendError;

        /// <summary>
        /// Source of every view read during upload and of the stored results during download;
        /// download also writes the updated results back through it.
        /// </summary>
        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;
        private GardaBex.Live.Client svcClient;
        /// <summary>
        /// Series lists keyed by inrxOvelseDefId. Results that share a key are given the same list
        /// instance, not a copy. The upload overload with credentials clears it before building, so
        /// lists from an earlier upload are never reused.
        /// </summary>
        private Dictionary<int, List<GardaBex.Live.Entities.Update.SeriesUpdateDTO>> seriesDict;
        /// <summary>
        /// Used only on the Bane/Luft download path, after the per-rank sums are set.
        /// </summary>
        private NorveRo.ResultConv resConv;

        /// <summary>
        /// The proxy is supplied by the caller; the live client, the series cache and the converter
        /// are created here, one per instance.
        /// </summary>
        public LiveServices(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient) {
            this.dbClient = dbClient;
            svcClient = new GardaBex.Live.Client();
            seriesDict = new Dictionary<int, List<GardaBex.Live.Entities.Update.SeriesUpdateDTO>>();
            resConv = new NorveRo.ResultConv();
        }

        /// <summary>
        /// Convenience overload that reads the stored live settings, decrypts the stored password
        /// with the shared cipher key and delegates to the overload below. A failure in reading or
        /// decrypting is caught and reported like any other error.
        /// </summary>
        public bool UploadData(int stevneId, out string responseInfo) {
            responseInfo = string.Empty;
            try {
                var config = new TelleBex.TelleBexHandle().getConfig();
                // The inner call's responseInfo passes straight through, so the caller sees the
                // inner failure message.
                if(!UploadData(config.Live.PelnetiaId, StringCipher.Decrypt(config.Live.Password, WelveVio.Globals.WcfCipherKey), config.Live.Name, stevneId, out responseInfo)) {
                    return false;
                }
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:UploadData: " + ex.ToString ());
                return false;
            }
        }
        /// <summary>
        /// Performs the whole upload for one stevne with explicit credentials. Nothing is sent
        /// until the full account tree has been built, and any failed build step returns false
        /// before the submit call.
        /// </summary>
        public bool UploadData(string pelnetiaId, string password, string accountName, int stevneId, out string responseInfo) {
            responseInfo = string.Empty;
            try {
                // The session is static shared state; a token is fetched only when it has expired.
                // A failed fetch leaves its message in responseInfo.
                if(GardaBex.Connect.Entities.Session.expired) {
                    if(!GardaBex.Connect.Client.GetToken(pelnetiaId, password, out responseInfo)) {
                        return false;
                    }
                }
                seriesDict.Clear();
                GardaBex.Live.Entities.Update.AccountUpdateDTO account;
                // The token's startlag sizes become the per-heat entry limits for Felt and for
                // Bane/Luft results that CreateEvent checks before building anything.
                if(!CreateAccount(pelnetiaId, accountName, stevneId, GardaBex.Connect.Entities.Session.token.startlagSizeFelt, GardaBex.Connect.Entities.Session.token.startlagSizeBane, out account, out responseInfo)) {
                    return false;
                }
                // Single submit of the complete account. Its message, on failure, is what the
                // caller receives.
                if(!svcClient.SubmitEventUpdate(pelnetiaId, password, account, out responseInfo)) {
                    return false;
                }
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:UploadData: " + ex.ToString ());
                return false;
            }
        }

        /// <summary>
        /// Wraps the one event built for stevneId in an account carrying the account id and name.
        /// If the event cannot be built, the account stays empty and false is returned with the
        /// event's message.
        /// </summary>
        private bool CreateAccount(string PelnetiaAccountId, string accountName, int stevneId, int maxCountFelt, int maxCountBane, out GardaBex.Live.Entities.Update.AccountUpdateDTO account, out string responseInfo) {
            responseInfo = string.Empty;
            account = new GardaBex.Live.Entities.Update.AccountUpdateDTO();
            try {
                GardaBex.Live.Entities.Update.EventUpdateDTO eventUpdate;
                if(!CreateEvent(PelnetiaAccountId, stevneId, maxCountFelt, maxCountBane, out eventUpdate, out responseInfo)) {
                    return false;
                }
                account.PelnetiaAccountId = PelnetiaAccountId;
                account.name = accountName;
                account.Events.Add(eventUpdate);
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:CreateAccount: " + ex.ToString ());
                return false;
            }
        }
        /// <summary>
        /// Loads the stevne view and then its arrangement, checks the entry limits, builds the
        /// heats of the arrangement and then one competition per stevne in the arrangement, not
        /// only the requested one.
        /// </summary>
        private bool CreateEvent(string PelnetiaAccountId, int stevneId, int maxCountFelt, int maxCountBane, out GardaBex.Live.Entities.Update.EventUpdateDTO eventUpdate, out string responseInfo) {
            responseInfo = string.Empty;
            eventUpdate = new GardaBex.Live.Entities.Update.EventUpdateDTO();
            try {
                SyneTro.StevneViewLive stevneView = dbClient.getStevneViewLive(stevneId);
                SyneTro.ArrangementLiveView arrangementView = dbClient.getArrangementLiveView(stevneView.arrangementId);
                // The limit check runs on all results of the arrangement before any heat or
                // competition is built. If any heat is over its limit, the fixed message below is
                // returned and the upload stops.
                if(!VerifySubscriptionCount(arrangementView.resList, maxCountFelt, maxCountBane)) {
                    responseInfo = "Ett eller flere startlag har flere deltakere enn det tjenesteavtalen inkluderer.\r\nReduser antall deltakere per startlag eller inngå ny tjenesteavtale.\r\n\r\nPåmeldingene ble ikke lastet opp til live-tjenesten.";
                    return false;
                }
                List<GardaBex.Live.Entities.Update.HeatUpdateDTO> heats;
                // Heats are built from the arrangement id, so every startlag of the arrangement is
                // included even when only one stevne was asked for.
                if(!CreateHeats(PelnetiaAccountId, stevneView.arrangementId, out heats, out responseInfo)) {
                    return false;
                }
                eventUpdate.PelnetiaAccountId = PelnetiaAccountId;
                eventUpdate.InrXEventId = stevneView.arrInrxId;
                eventUpdate.Heats = heats;
                // Each stevne gets only the results whose inrxStevneId equals its Id, and the
                // profile whose Id equals its LiveProfilId. A competition that fails to build is
                // left out and the loop moves on; the method still returns true.
                foreach(var stevne in arrangementView.stevneList) {
                    GardaBex.Live.Entities.Update.CompetitionUpdateDTO competition;
                    if(CreateCompetition(PelnetiaAccountId, stevne, arrangementView.profilList.FirstOrDefault(p => p.Id == stevne.LiveProfilId), arrangementView.resList.Where(p => p.inrxStevneId == stevne.Id).ToList(), out competition, out responseInfo)) {
                        eventUpdate.Competitions.Add(competition);
                    }
                }
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:CreateEvent: " + ex.ToString ());
                return false;
            }
        }
        /// <summary>
        /// Maps each startlag view of the arrangement one-to-one into a heat DTO stamped with the
        /// account id. An empty view list yields an empty heat list and true.
        /// </summary>
        private bool CreateHeats(string PelnetiaAccountId, int arrangementId, out List<GardaBex.Live.Entities.Update.HeatUpdateDTO> heatList, out string responseInfo) {
            responseInfo = string.Empty;
            heatList = new List<GardaBex.Live.Entities.Update.HeatUpdateDTO>();
            try {
                var startlagViews = dbClient.getStartLagViewLiveByArrId(arrangementId);
                foreach (var item in startlagViews) {
                    heatList.Add(new GardaBex.Live.Entities.Update.HeatUpdateDTO {
                        date = item.dato,
                        InrXHeatId = item.inrxId,
                        nr = item.nr,
                        PelnetiaAccountId = PelnetiaAccountId,
                        RangId = item.rangId,
                        exVariant = item.ovVariant
                    });
                }
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:CreateHeats: " + ex.ToString ());
                return false;
            }
        }
        /// <summary>
        /// Builds the results first and only then copies the stevne's descriptive fields and the
        /// profile's two flags. If building the results fails, the half-filled competition is
        /// discarded by the caller.
        /// </summary>
        private bool CreateCompetition(string PelnetiaAccountId, SyneTro.Stevne stevne, SyneTro.LiveProfil liveProfil, List<SyneTro.ResultatViewLive> resList, out GardaBex.Live.Entities.Update.CompetitionUpdateDTO competition, out string responseInfo) {
            responseInfo = string.Empty;
            competition = new GardaBex.Live.Entities.Update.CompetitionUpdateDTO();
            try {
                List<GardaBex.Live.Entities.Update.ResultUpdateDTO> results;
                // reduserbarFelt and feltSerieCount are passed down because they decide how each
                // result's binSeriesReference is computed.
                if(!CreateResults(PelnetiaAccountId, stevne.reduserbarFelt, stevne.feltSerieCount, resList, out results, out responseInfo)) {
                    return false;
                }
                competition.PelnetiaAccountId = PelnetiaAccountId;
                competition.name = stevne.navn;
                competition.location = stevne.sted;
                competition.pelnetiaId = stevne.pelnetiaId;
                competition.sa2Id = stevne.sa2Id;
                competition.InrXCompId = stevne.inrxId;
                competition.date = stevne.dato;
                competition.km = stevne.mestKm;
                competition.dm = stevne.mestDm;
                competition.nm = stevne.mestNm;
                competition.liveResultsEnabled = liveProfil.active;
                competition.liveLockEnabled = liveProfil.lockEnabled;
                competition.Results = results;
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:CreateCompetition: " + ex.ToString ());
                return false;
            }
        }
        /// <summary>
        /// Converts each result view in order. A result that fails to convert is skipped rather
        /// than failing the whole list, so the method returns true even if some entries were
        /// dropped.
        /// </summary>
        private bool CreateResults(string PelnetiaAccountId, bool reduserbarFelt, int feltSerieCount, List<SyneTro.ResultatViewLive> resList, out List<GardaBex.Live.Entities.Update.ResultUpdateDTO> resultList, out string responseInfo) {
            responseInfo = string.Empty;
            resultList = new List<GardaBex.Live.Entities.Update.ResultUpdateDTO>();
            try {
                foreach(var res in resList) {
                    GardaBex.Live.Entities.Update.ResultUpdateDTO result;
                    if(CreateResult(PelnetiaAccountId, reduserbarFelt, feltSerieCount, res, out result, out responseInfo)) {
                        resultList.Add(result);
                    }
                }
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:CreateResults: " + ex.ToString ());
                return false;
            }
        }
        /// <summary>
        /// Gets the series list from the cache or builds it once per exercise definition, then
        /// copies the participant, class, exercise and id fields from the view.
        /// </summary>
        private bool CreateResult(string PelnetiaAccountId, bool reduserbarFelt, int feltSerieCount, SyneTro.ResultatViewLive res, out GardaBex.Live.Entities.Update.ResultUpdateDTO result, out string responseInfo) {
            responseInfo = string.Empty;
            result = new GardaBex.Live.Entities.Update.ResultUpdateDTO();
            try {
                // Cache hit: this result shares the list object with every earlier result of the
                // same exercise definition during this upload.
                if(seriesDict.ContainsKey(res.inrxOvelseDefId)) {
                    result.Series = seriesDict[res.inrxOvelseDefId];
                }
                else {
                    List<GardaBex.Live.Entities.Update.SeriesUpdateDTO> seriesList;
                    // On a miss the list is built from this result's stage counts, digits and
                    // names and stored, so later results with the same key reuse it even if their
                    // own stage data differs.
                    CreateSeries(PelnetiaAccountId, res, out seriesList, out responseInfo);
                    seriesDict.Add(res.inrxOvelseDefId, seriesList);
                    result.Series = seriesList;
                }
                
                result.PelnetiaAccountId = PelnetiaAccountId;
                result.fName = res.fNavn;
                result.lName = res.eNavn;
                result.orgName = res.klubbNavn;
                result.exClassName = res.klasse;
                result.exMClass1Name = res.mKlasse1;
                result.exMClass2Name = res.mKlasse2;
                result.exName = res.ovelseNavn;
                result.exShortName = res.ovelseKortNavn;
                result.exSeriesPerRank = res.serierPrDelsum;
                result.TargetNr = res.skiveNr;
                result.exZoneAsPoint = res.ssp;
                // Taken from the list just assigned. For example, stages with 2 and 3 series give
                // 5.
                result.exTotSeriesCount = result.Series.Count;
                // For a reducible stevne and a Felt result, the value is derived from the stevne's
                // feltSerieCount. Otherwise it is derived from the result's own total series
                // count. For example, with reduserbarFelt false and 5 series, SetMultBit(5) is
                // used.
                result.binSeriesReference = reduserbarFelt && res.rangId == WelveVio.Globals.RangeringFeltId ? ByteExtensions.SetMultBit(feltSerieCount) : ByteExtensions.SetMultBit(result.exTotSeriesCount);
                result.InrXResId = res.InrxId;
                result.InrXHeatId = res.InrXHeatId;
                result.PelnetiaPersonId = res.PelnetiaPersonId;
                result.InrxExLidId = res.InrxExId;
                result.km = res.km;
                result.dm = res.dm;
                result.nm = res.nm;
                result.InrXClassId = res.inrxKlasseId;
                result.InrXMClass1Id = res.inrxMKlasse1Id;
                result.InrXMClass2Id = res.inrxMKlasse2Id;
                result.InrXExId = res.inrxOvelseDId;
                result.PelnetiaPersonSa2Id = res.PelnetiaPersonSa2Id;
                result.sortOrderClass = res.sortOrderClass;
                result.sortOrderMClass1 = res.sortOrderMClass1;
                result.sortOrderMClass2 = res.sortOrderMClass2;
                result.ttList = res.ttList;
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:CreateResult: " + ex.ToString ());
                return false;
            }
        }
        /// <summary>
        /// Splits both digit strings on semicolons and appends series for each of the eight stage
        /// slots whose series count is above zero, in slot order 1 to 8. Numbering therefore runs
        /// on across stages.
        /// </summary>
        private bool CreateSeries(string PelnetiaAccountId, SyneTro.ResultatViewLive res, out List<GardaBex.Live.Entities.Update.SeriesUpdateDTO> seriesList, out string responseInfo) {
            responseInfo = string.Empty;
            seriesList = new List<GardaBex.Live.Entities.Update.SeriesUpdateDTO>();
            try {
                string[] stringSeparators = new string[] { ";" };
                // RemoveEmptyEntries drops empty segments, so "A;;B" becomes ["A","B"]. After an
                // empty segment, the positions of later entries shift down by one stage.
                string[] liveDigitsArr = res.liveDigits.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                string[] liveDigits2Arr = res.liveDigits2.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                // Each slot is checked on its own. A slot with zero series is skipped, but the
                // following slot still looks up its digits by its own position, not by how many
                // slots were used.
                if(res.serierPerDel1 > 0) {
                    string liveAllowedDigits1;
                    string liveAllowedDigits2;
                    GetSeriesAllowedDigits(1, liveDigitsArr, liveDigits2Arr, out liveAllowedDigits1, out liveAllowedDigits2);
                    // The stage number stored on each series comes from res.stage1, not from the
                    // slot position 1 used for the digit lookup.
                    CreateSeries(PelnetiaAccountId, res.skPerSerie, res.serierPerDel1, res.navnDel1, liveAllowedDigits1, liveAllowedDigits2, res.rangId, res.ovVariant, seriesList, res.stage1);
                }
                if(res.serierPerDel2 > 0) {
                    string liveAllowedDigits1;
                    string liveAllowedDigits2;
                    GetSeriesAllowedDigits(2, liveDigitsArr, liveDigits2Arr, out liveAllowedDigits1, out liveAllowedDigits2);
                    CreateSeries(PelnetiaAccountId, res.skPerSerie, res.serierPerDel2, res.navnDel2, liveAllowedDigits1, liveAllowedDigits2, res.rangId, res.ovVariant, seriesList, res.stage2);
                }
                if(res.serierPerDel3 > 0) {
                    string liveAllowedDigits1;
                    string liveAllowedDigits2;
                    GetSeriesAllowedDigits(3, liveDigitsArr, liveDigits2Arr, out liveAllowedDigits1, out liveAllowedDigits2);
                    CreateSeries(PelnetiaAccountId, res.skPerSerie, res.serierPerDel3, res.navnDel3, liveAllowedDigits1, liveAllowedDigits2, res.rangId, res.ovVariant, seriesList, res.stage3);
                }
                if(res.serierPerDel4 > 0) {
                    string liveAllowedDigits1;
                    string liveAllowedDigits2;
                    GetSeriesAllowedDigits(4, liveDigitsArr, liveDigits2Arr, out liveAllowedDigits1, out liveAllowedDigits2);
                    CreateSeries(PelnetiaAccountId, res.skPerSerie, res.serierPerDel4, res.navnDel4, liveAllowedDigits1, liveAllowedDigits2, res.rangId, res.ovVariant, seriesList, res.stage4);
                }
                if(res.serierPerDel5 > 0) {
                    string liveAllowedDigits1;
                    string liveAllowedDigits2;
                    GetSeriesAllowedDigits(5, liveDigitsArr, liveDigits2Arr, out liveAllowedDigits1, out liveAllowedDigits2);
                    CreateSeries(PelnetiaAccountId, res.skPerSerie, res.serierPerDel5, res.navnDel5, liveAllowedDigits1, liveAllowedDigits2, res.rangId, res.ovVariant, seriesList, res.stage5);
                }
                if(res.serierPerDel6 > 0) {
                    string liveAllowedDigits1;
                    string liveAllowedDigits2;
                    GetSeriesAllowedDigits(6, liveDigitsArr, liveDigits2Arr, out liveAllowedDigits1, out liveAllowedDigits2);
                    CreateSeries(PelnetiaAccountId, res.skPerSerie, res.serierPerDel6, res.navnDel6, liveAllowedDigits1, liveAllowedDigits2, res.rangId, res.ovVariant, seriesList, res.stage6);
                }
                if(res.serierPerDel7 > 0) {
                    string liveAllowedDigits1;
                    string liveAllowedDigits2;
                    GetSeriesAllowedDigits(7, liveDigitsArr, liveDigits2Arr, out liveAllowedDigits1, out liveAllowedDigits2);
                    CreateSeries(PelnetiaAccountId, res.skPerSerie, res.serierPerDel7, res.navnDel7, liveAllowedDigits1, liveAllowedDigits2, res.rangId, res.ovVariant, seriesList, res.stage7);
                }
                if(res.serierPerDel8 > 0) {
                    string liveAllowedDigits1;
                    string liveAllowedDigits2;
                    GetSeriesAllowedDigits(8, liveDigitsArr, liveDigits2Arr, out liveAllowedDigits1, out liveAllowedDigits2);
                    CreateSeries(PelnetiaAccountId, res.skPerSerie, res.serierPerDel8, res.navnDel8, liveAllowedDigits1, liveAllowedDigits2, res.rangId, res.ovVariant, seriesList, res.stage8);
                }
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:CreateSeries: " + ex.ToString ());
                return false;
            }
        }
        /// <summary>
        /// Appends seriesCount series to the shared list. Nr continues from the current list size,
        /// while i restarts at 1 for each stage. For example, if stage one adds two series (Nr 1
        /// and 2), a stage with three series adds Nr 3, 4 and 5 with i values 1, 2 and 3.
        /// </summary>
        private bool CreateSeries(string PelnetiaAccountId, int shotPerSeriesCount, int seriesCount, string name, string liveAllowedDigits1, string liveAllowedDigits2, int rangId, int exVariant, List<GardaBex.Live.Entities.Update.SeriesUpdateDTO> seriesList, int stageNr) {
            try {
                // Reading the count here is what makes numbering continuous across the slot calls
                // in the caller. The list must be passed in already holding the earlier stages'
                // series.
                int seriesNr = seriesList.Count + 1;
                for(int i = 1; i <= seriesCount; i++) {
                    seriesList.Add(new GardaBex.Live.Entities.Update.SeriesUpdateDTO {
                        liveAllowedDigits1 = liveAllowedDigits1,
                        liveAllowedDigits2 = liveAllowedDigits2,
                        name = GetSeriesName(name, seriesNr, i, rangId, exVariant),
                        Nr = seriesNr,
                        PelnetiaAccountId = PelnetiaAccountId,
                        shotPerSeriesCount = shotPerSeriesCount,
                        stageNr = stageNr
                    });
                    seriesNr++;
                }
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:CreateSeries: " + ex.ToString ());
                return false;
            }
        }
        /// <summary>
        /// Picks one of three label forms. For a Felt result with exVariant 0 it gives "St.plass 3"
        /// for nr 3. With no stage name it gives "Serie 3". Otherwise, with nr 3, stage series
        /// number 1 and name "X", it gives "Serie 3 :: 1.X".
        /// </summary>
        private string GetSeriesName(string name, int nr, int stageSeriesNr, int rangId, int exVariant) {
            try {
                if(rangId == WelveVio.Globals.RangeringFeltId && exVariant == 0) {
                    name = string.Format("St.plass {0}", nr);
                }
                else if(string.IsNullOrEmpty(name)) {
                    name = string.Format("Serie {0}", nr);
                }
                else {
                    name = string.Format("Serie {0} :: {1}.{2}", nr, stageSeriesNr, name);
                }
                return name;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:GetSeriesName: " + ex.ToString ());
                // Fallback label used only when formatting throws.
                return "Serie ??";
            }
        }
        /// <summary>
        /// Chooses the allowed-digit strings for one stage slot. A single entry applies to every
        /// stage. Otherwise the entry at the slot's position is used if it exists. If it does not,
        /// the first string falls back to the fixed default and the second to whatever the first
        /// ended up as.
        /// </summary>
        private void GetSeriesAllowedDigits(int stageNr, string[] digitsArr1, string[] digitsArr2, out string liveAllowedDigits1, out string liveAllowedDigits2) {
            liveAllowedDigits1 = string.Empty;
            liveAllowedDigits2 = string.Empty;
            try {
                // For example, ["A"] gives "A" for every slot. ["A","B"] gives "A" for slot 1, "B"
                // for slot 2 and the default for slot 3. An empty array gives the default for
                // every slot.
                if(digitsArr1.Length == 1) {
                    liveAllowedDigits1 = digitsArr1[0];
                }
                else if(digitsArr1.Length >= stageNr) {
                    liveAllowedDigits1 = digitsArr1[stageNr - 1];
                }
                else {
                    liveAllowedDigits1 = "0123456789-";
                }
                if(digitsArr2.Length == 1) {
                    liveAllowedDigits2 = digitsArr2[0];
                }
                else if(digitsArr2.Length >= stageNr) {
                    liveAllowedDigits2 = digitsArr2[stageNr - 1];
                }
                else {
                    // The second string never gets the fixed default directly. It mirrors the
                    // first, so both match when the second source has no entry for this stage.
                    liveAllowedDigits2 = liveAllowedDigits1;
                }
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:GetSeriesAllowedDigits: " + ex.ToString ());
            }
        }

        /// <summary>
        /// Applies the Felt limit to Felt results and the Bane limit to Bane and Luft results
        /// together. Results with any other rangId are not counted against either limit.
        /// </summary>
        private bool VerifySubscriptionCount(List<SyneTro.ResultatViewLive> resList, int maxCountFelt, int maxCountBane) {
            try {
                if(!VerifySubscriptionCount(resList.Where(p => p.rangId == WelveVio.Globals.RangeringFeltId).ToList(), maxCountFelt)) {
                    return false;
                }
                // Runs only if the Felt check passed. Either failure yields false, and the caller
                // does not learn which class failed.
                if(!VerifySubscriptionCount(resList.Where(p => p.rangId == WelveVio.Globals.RangeringBaneId || p.rangId == WelveVio.Globals.RangeringLuftId).ToList(), maxCountBane)) {
                    return false;
                }
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:VerifySubscriptionCount: " + ex.ToString ());
                return false;
            }
        }
        /// <summary>
        /// Fails if any heat in the list has more entries than maxCount. An empty list has no
        /// groups and passes.
        /// </summary>
        private bool VerifySubscriptionCount(List<SyneTro.ResultatViewLive> resList, int maxCount) {
            try {
                // Groups by InrXHeatId and compares each group's size. For example, with maxCount
                // 10, one heat holding 11 entries fails the check, while 10 entries in each of two
                // heats pass.
                if(resList.GroupBy(p => p.InrXHeatId).Select(gd => gd.ToList()).ToList().Any(p => p.Count > maxCount)) {
                    return false;
                }
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:VerifySubscriptionCount: " + ex.ToString ());
                return false;
            }
        }

        /// <summary>
        /// Convenience overload that reads the stored live settings, decrypts the password and
        /// delegates. Unlike upload, no account name is needed.
        /// </summary>
        public bool DownloadData(int stevneId, out string responseInfo) {
            responseInfo = string.Empty;
            try {
                var config = new TelleBex.TelleBexHandle().getConfig();
                if(!DownloadData(config.Live.PelnetiaId, StringCipher.Decrypt(config.Live.Password, WelveVio.Globals.WcfCipherKey), stevneId, out responseInfo)) {
                    return false;
                }
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:DownloadData: " + ex.ToString ());
                return false;
            }
        }
        /// <summary>
        /// Loads the stevne by id, fetches the live event by the stevne's inrxId and writes the
        /// results into the stevne's arrangement. No session token check is done on this path.
        /// </summary>
        public bool DownloadData(string pelnetiaId, string password, int stevneId, out string responseInfo) {
            responseInfo = string.Empty;
            try {
                var stevne = dbClient.getStevneById(stevneId);
                GardaBex.Live.Entities.Result.EventResultDTO data;
                // A fetch failure returns the client's message and nothing is written.
                if(!svcClient.GetEventResult(pelnetiaId, password, stevne.inrxId, out data, out responseInfo)) {
                    return false;
                }
                if (!UpdateEvent(data, stevne.ArrangementId, out responseInfo)) {
                    return false;
                }
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:DownloadData: " + ex.ToString ());
                return false;
            }
        }
        /// <summary>
        /// Processes competitions in the order received and stops at the first failure.
        /// Competitions handled before that point have already been written, so a false result can
        /// leave part of the event updated.
        /// </summary>
        private bool UpdateEvent(GardaBex.Live.Entities.Result.EventResultDTO data, int arrId, out string responseInfo) {
            responseInfo = string.Empty;
            try {
                foreach (var comp in data.Competitions) {
                    if (!UpdateCompetition(comp, arrId, out responseInfo)) {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:UpdateEvent: " + ex.ToString ());
                return false;
            }
        }
        /// <summary>
        /// Loads the stored results for the competition and updates each one in memory to match its
        /// live counterpart. All of them are written in one batch only after every live result has
        /// been matched and updated.
        /// </summary>
        private bool UpdateCompetition(GardaBex.Live.Entities.Result.CompetitionResultDTO comp, int arrId, out string responseInfo) {
            responseInfo = string.Empty;
            try {
                var resViewBatch = dbClient.getResultatByStevneInrxId(comp.InrXCompId);
                var resBatch = new List<SyneTro.Resultat>();
                foreach (var liveRes in comp.Results) {
                    // A live result with no stored counterpart by inrxId aborts the whole
                    // competition before the batch write. The responseInfo stays empty in this
                    // case.
                    if (!(resViewBatch.Any(p => p.resultat.inrxId.Equals(liveRes.InrXResId)))) {
                        return false;
                    }
                    var res = resViewBatch.First(p => p.resultat.inrxId.Equals(liveRes.InrXResId));
                    // Bane and Luft share one update routine and Felt has its own. A result of any
                    // other ranking id is added to the batch without changes.
                    if (res.rangeringId == WelveVio.Globals.RangeringBaneId || res.rangeringId == WelveVio.Globals.RangeringLuftId) {
                        if (!UpdateResult_Bane(res.resultat, res.seriePerRang, liveRes, out responseInfo)) {
                            return false;
                        }
                    }
                    else if (res.rangeringId == WelveVio.Globals.RangeringFeltId) {
                        if (!UpdateResult_Felt(res.resultat, res.seriePerRang, liveRes, out responseInfo)) {
                            return false;
                        }
                    }
                    // The stored result object itself was modified in place, so the batch carries
                    // the updated values.
                    resBatch.Add(res.resultat);
                }
                // One write per competition, using the arrangement id passed down from
                // DownloadData.
                dbClient.updateMultResultatNoStamp(resBatch, arrId);
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:UpdateCompetition: " + ex.ToString ());
                return false;
            }
        }
        /// <summary>
        /// Fills the stored result from the live series, stage by stage for slots 1 to 8. Each
        /// stage gets its sum, its per-series sums, its per-series ix points and its shot strings,
        /// and the per-rank sums and status flags follow.
        /// </summary>
        private bool UpdateResult_Bane(SyneTro.Resultat res, int seriePerRang, GardaBex.Live.Entities.Result.ResultResultDTO liveRes, out string responseInfo) {
            responseInfo = string.Empty;
            try {
                int totsum = 0;
                int totinnertreff = 0;
                int stageSum = 0;
                int stageIx = 0;
                string stageSeriesSum = string.Empty;
                string stageSeriesIx = string.Empty;
                string stageSeriesShotString = string.Empty;
                // Series are picked by stageNr and sorted by Nr. A stage with no live series is
                // skipped and its stored fields keep their previous values. Series whose stageNr
                // is outside 1 to 8 are left out of totsum and totinnertreff.
                if(liveRes.Series.Where(p => p.stageNr == 1).ToList().Count > 0) {
                    if(!GetStageResult_Bane(liveRes.Series.Where(p => p.stageNr == 1).OrderBy(p => p.Nr).ToList(), out stageSum, out stageIx, out stageSeriesSum, out stageSeriesIx, out stageSeriesShotString, out responseInfo)) {
                        return false;
                    }
                    res.sumDelOvelse1 = stageSum;
                    res.delsumDelOvelse1 = stageSeriesSum;
                    res.serierDelOvelse1 = stageSeriesShotString;
                    res.innertreffDelOvelse1 = stageSeriesIx;
                    // The totals count only the stages handled above. They are assigned after all
                    // eight checks, so any stage failure returns before the record's totals
                    // change.
                    totsum += stageSum;
                    totinnertreff += stageIx;
                }
                if(liveRes.Series.Where(p => p.stageNr == 2).ToList().Count > 0) {
                    if(!GetStageResult_Bane(liveRes.Series.Where(p => p.stageNr == 2).OrderBy(p => p.Nr).ToList(), out stageSum, out stageIx, out stageSeriesSum, out stageSeriesIx, out stageSeriesShotString, out responseInfo)) {
                        return false;
                    }
                    res.sumDelOvelse2 = stageSum;
                    res.delsumDelOvelse2 = stageSeriesSum;
                    res.serierDelOvelse2 = stageSeriesShotString;
                    res.innertreffDelOvelse2 = stageSeriesIx;
                    totsum += stageSum;
                    totinnertreff += stageIx;
                }
                if(liveRes.Series.Where(p => p.stageNr == 3).ToList().Count > 0) {
                    if(!GetStageResult_Bane(liveRes.Series.Where(p => p.stageNr == 3).OrderBy(p => p.Nr).ToList(), out stageSum, out stageIx, out stageSeriesSum, out stageSeriesIx, out stageSeriesShotString, out responseInfo)) {
                        return false;
                    }
                    res.sumDelOvelse3 = stageSum;
                    res.delsumDelOvelse3 = stageSeriesSum;
                    res.serierDelOvelse3 = stageSeriesShotString;
                    res.innertreffDelOvelse3 = stageSeriesIx;
                    totsum += stageSum;
                    totinnertreff += stageIx;
                }
                if(liveRes.Series.Where(p => p.stageNr == 4).ToList().Count > 0) {
                    if(!GetStageResult_Bane(liveRes.Series.Where(p => p.stageNr == 4).OrderBy(p => p.Nr).ToList(), out stageSum, out stageIx, out stageSeriesSum, out stageSeriesIx, out stageSeriesShotString, out responseInfo)) {
                        return false;
                    }
                    res.sumDelOvelse4 = stageSum;
                    res.delsumDelOvelse4 = stageSeriesSum;
                    res.serierDelOvelse4 = stageSeriesShotString;
                    res.innertreffDelOvelse4 = stageSeriesIx;
                    totsum += stageSum;
                    totinnertreff += stageIx;
                }
                if(liveRes.Series.Where(p => p.stageNr == 5).ToList().Count > 0) {
                    if(!GetStageResult_Bane(liveRes.Series.Where(p => p.stageNr == 5).OrderBy(p => p.Nr).ToList(), out stageSum, out stageIx, out stageSeriesSum, out stageSeriesIx, out stageSeriesShotString, out responseInfo)) {
                        return false;
                    }
                    res.sumDelOvelse5 = stageSum;
                    res.delsumDelOvelse5 = stageSeriesSum;
                    res.serierDelOvelse5 = stageSeriesShotString;
                    res.innertreffDelOvelse5 = stageSeriesIx;
                    totsum += stageSum;
                    totinnertreff += stageIx;
                }
                if(liveRes.Series.Where(p => p.stageNr == 6).ToList().Count > 0) {
                    if(!GetStageResult_Bane(liveRes.Series.Where(p => p.stageNr == 6).OrderBy(p => p.Nr).ToList(), out stageSum, out stageIx, out stageSeriesSum, out stageSeriesIx, out stageSeriesShotString, out responseInfo)) {
                        return false;
                    }
                    res.sumDelOvelse6 = stageSum;
                    res.delsumDelOvelse6 = stageSeriesSum;
                    res.serierDelOvelse6 = stageSeriesShotString;
                    res.innertreffDelOvelse6 = stageSeriesIx;
                    totsum += stageSum;
                    totinnertreff += stageIx;
                }
                if(liveRes.Series.Where(p => p.stageNr == 7).ToList().Count > 0) {
                    if(!GetStageResult_Bane(liveRes.Series.Where(p => p.stageNr == 7).OrderBy(p => p.Nr).ToList(), out stageSum, out stageIx, out stageSeriesSum, out stageSeriesIx, out stageSeriesShotString, out responseInfo)) {
                        return false;
                    }
                    res.sumDelOvelse7 = stageSum;
                    res.delsumDelOvelse7 = stageSeriesSum;
                    res.serierDelOvelse7 = stageSeriesShotString;
                    res.innertreffDelOvelse7 = stageSeriesIx;
                    totsum += stageSum;
                    totinnertreff += stageIx;
                }
                if(liveRes.Series.Where(p => p.stageNr == 8).ToList().Count > 0) {
                    if(!GetStageResult_Bane(liveRes.Series.Where(p => p.stageNr == 8).OrderBy(p => p.Nr).ToList(), out stageSum, out stageIx, out stageSeriesSum, out stageSeriesIx, out stageSeriesShotString, out responseInfo)) {
                        return false;
                    }
                    res.sumDelOvelse8 = stageSum;
                    res.delsumDelOvelse8 = stageSeriesSum;
                    res.serierDelOvelse8 = stageSeriesShotString;
                    res.innertreffDelOvelse8 = stageSeriesIx;
                    totsum += stageSum;
                    totinnertreff += stageIx;
                }
                // Per-rank sums use all live series in Nr order regardless of stage. The converter
                // runs afterwards, so it sees the per-rank fields already updated.
                GetRangSum(res, liveRes.Series.OrderBy(p => p.Nr).ToList(), seriePerRang);
                resConv.getPerTreffRangStr(res);
                res.totsum = totsum;
                res.totinnertreff = totinnertreff;
                res.statdnf = liveRes.statDnf;
                res.statdns = liveRes.statDns;
                res.statdsq = liveRes.statDsq;
                res.kommentar = liveRes.comments;
                // The update time comes from the live service and is converted to local time. The
                // updater name is set to the fixed live client name.
                res.oppdatert = liveRes.updated.ToLocalTime();
                res.oppdatertAv = WelveVio.Globals.clientNameLive;
                res.statincomplete = false;
                res.statinit = false;
                // Complete only when none of dns, dnf or dsq is set. Incomplete and init are
                // always cleared, whatever the flags.
                res.statcomplete = !res.statdns && !res.statdnf && !res.statdsq;
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:UpdateResult_Bane: " + ex.ToString ());
                return false;
            }
        }
        /// <summary>
        /// Accumulates one stage's series in the given order. For example, sums 95 and 97 with ix
        /// points 3 and 5 give stageSum 192, stageIx 8, stageSeriesSum "95;97;" and stageSeriesIx
        /// "3;5;". The shot strings are joined the same way, each followed by ";".
        /// </summary>
        private bool GetStageResult_Bane(List<GardaBex.Live.Entities.Result.SeriesResultDTO> series, out int stageSum, out int stageIx, out string stageSeriesSum, out string stageSeriesIx, out string stageSeriesShotString, out string responseInfo) {
            responseInfo = string.Empty;
            stageSum = 0;
            stageIx = 0;
            stageSeriesSum = string.Empty;
            stageSeriesIx = string.Empty;
            stageSeriesShotString = string.Empty;
            try {
                foreach(var serie in series) {
                    stageSum += serie.sum;
                    stageIx += serie.ixPoints;
                    stageSeriesShotString += serie.shotString + ";";
                    stageSeriesIx += string.Format("{0};", serie.ixPoints);
                    stageSeriesSum += string.Format("{0};", serie.sum);
                }
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:GetStageResult_Bane: " + ex.ToString ());
                return false;
            }
        }
        /// <summary>
        /// Same flow as the Bane update, except that no shot strings are stored per stage and the
        /// converter is not run after the per-rank sums.
        /// </summary>
        private bool UpdateResult_Felt(SyneTro.Resultat res, int seriePerRang, GardaBex.Live.Entities.Result.ResultResultDTO liveRes, out string responseInfo) {
            responseInfo = string.Empty;
            try {
                int totsum = 0;
                int totinnertreff = 0;
                int stageSum = 0;
                int stageIx = 0;
                string stageSeriesSum = string.Empty;
                string stageSeriesIx = string.Empty;
                if(liveRes.Series.Where(p => p.stageNr == 1).ToList().Count > 0) {
                    if(!GetStageResult_Felt(liveRes.Series.Where(p => p.stageNr == 1).OrderBy(p => p.Nr).ToList(), out stageSum, out stageIx, out stageSeriesSum, out stageSeriesIx, out responseInfo)) {
                        return false;
                    }
                    res.sumDelOvelse1 = stageSum;
                    res.delsumDelOvelse1 = stageSeriesSum;
                    res.innertreffDelOvelse1 = stageSeriesIx;
                    totsum += stageSum;
                    totinnertreff += stageIx;
                }
                if(liveRes.Series.Where(p => p.stageNr == 2).ToList().Count > 0) {
                    if(!GetStageResult_Felt(liveRes.Series.Where(p => p.stageNr == 2).OrderBy(p => p.Nr).ToList(), out stageSum, out stageIx, out stageSeriesSum, out stageSeriesIx, out responseInfo)) {
                        return false;
                    }
                    res.sumDelOvelse2 = stageSum;
                    res.delsumDelOvelse2 = stageSeriesSum;
                    res.innertreffDelOvelse2 = stageSeriesIx;
                    totsum += stageSum;
                    totinnertreff += stageIx;
                }
                if(liveRes.Series.Where(p => p.stageNr == 3).ToList().Count > 0) {
                    if(!GetStageResult_Felt(liveRes.Series.Where(p => p.stageNr == 3).OrderBy(p => p.Nr).ToList(), out stageSum, out stageIx, out stageSeriesSum, out stageSeriesIx, out responseInfo)) {
                        return false;
                    }
                    res.sumDelOvelse3 = stageSum;
                    res.delsumDelOvelse3 = stageSeriesSum;
                    res.innertreffDelOvelse3 = stageSeriesIx;
                    totsum += stageSum;
                    totinnertreff += stageIx;
                }
                if(liveRes.Series.Where(p => p.stageNr == 4).ToList().Count > 0) {
                    if(!GetStageResult_Felt(liveRes.Series.Where(p => p.stageNr == 4).OrderBy(p => p.Nr).ToList(), out stageSum, out stageIx, out stageSeriesSum, out stageSeriesIx, out responseInfo)) {
                        return false;
                    }
                    res.sumDelOvelse4 = stageSum;
                    res.delsumDelOvelse4 = stageSeriesSum;
                    res.innertreffDelOvelse4 = stageSeriesIx;
                    totsum += stageSum;
                    totinnertreff += stageIx;
                }
                if(liveRes.Series.Where(p => p.stageNr == 5).ToList().Count > 0) {
                    if(!GetStageResult_Felt(liveRes.Series.Where(p => p.stageNr == 5).OrderBy(p => p.Nr).ToList(), out stageSum, out stageIx, out stageSeriesSum, out stageSeriesIx, out responseInfo)) {
                        return false;
                    }
                    res.sumDelOvelse5 = stageSum;
                    res.delsumDelOvelse5 = stageSeriesSum;
                    res.innertreffDelOvelse5 = stageSeriesIx;
                    totsum += stageSum;
                    totinnertreff += stageIx;
                }
                if(liveRes.Series.Where(p => p.stageNr == 6).ToList().Count > 0) {
                    if(!GetStageResult_Felt(liveRes.Series.Where(p => p.stageNr == 6).OrderBy(p => p.Nr).ToList(), out stageSum, out stageIx, out stageSeriesSum, out stageSeriesIx, out responseInfo)) {
                        return false;
                    }
                    res.sumDelOvelse6 = stageSum;
                    res.delsumDelOvelse6 = stageSeriesSum;
                    res.innertreffDelOvelse6 = stageSeriesIx;
                    totsum += stageSum;
                    totinnertreff += stageIx;
                }
                if(liveRes.Series.Where(p => p.stageNr == 7).ToList().Count > 0) {
                    if(!GetStageResult_Felt(liveRes.Series.Where(p => p.stageNr == 7).OrderBy(p => p.Nr).ToList(), out stageSum, out stageIx, out stageSeriesSum, out stageSeriesIx, out responseInfo)) {
                        return false;
                    }
                    res.sumDelOvelse7 = stageSum;
                    res.delsumDelOvelse7 = stageSeriesSum;
                    res.innertreffDelOvelse7 = stageSeriesIx;
                    totsum += stageSum;
                    totinnertreff += stageIx;
                }
                if(liveRes.Series.Where(p => p.stageNr == 8).ToList().Count > 0) {
                    if(!GetStageResult_Felt(liveRes.Series.Where(p => p.stageNr == 8).OrderBy(p => p.Nr).ToList(), out stageSum, out stageIx, out stageSeriesSum, out stageSeriesIx, out responseInfo)) {
                        return false;
                    }
                    res.sumDelOvelse8 = stageSum;
                    res.delsumDelOvelse8 = stageSeriesSum;
                    res.innertreffDelOvelse8 = stageSeriesIx;
                    totsum += stageSum;
                    totinnertreff += stageIx;
                }
                GetRangSum(res, liveRes.Series.OrderBy(p => p.Nr).ToList(), seriePerRang);
                res.totsum = totsum;
                res.totinnertreff = totinnertreff;
                res.statdnf = liveRes.statDnf;
                res.statdns = liveRes.statDns;
                res.statdsq = liveRes.statDsq;
                res.kommentar = liveRes.comments;
                res.oppdatert = liveRes.updated.ToLocalTime();
                res.oppdatertAv = WelveVio.Globals.clientNameLive;
                res.statincomplete = false;
                res.statinit = false;
                res.statcomplete = !res.statdns && !res.statdnf && !res.statdsq;
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:UpdateResult_Felt: " + ex.ToString ());
                return false;
            }
        }
        /// <summary>
        /// Same accumulation as the Bane version, without shot strings. An empty series list leaves
        /// zeros and empty strings, though the callers only pass non-empty lists.
        /// </summary>
        private bool GetStageResult_Felt(List<GardaBex.Live.Entities.Result.SeriesResultDTO> series, out int stageSum, out int stageIx, out string stageSeriesSum, out string stageSeriesIx, out string responseInfo) {
            responseInfo = string.Empty;
            stageSum = 0;
            stageIx = 0;
            stageSeriesSum = string.Empty;
            stageSeriesIx = string.Empty;
            try {
                foreach(var serie in series) {
                    stageSum += serie.sum;
                    stageIx += serie.ixPoints;
                    stageSeriesIx += string.Format("{0};", serie.ixPoints);
                    stageSeriesSum += string.Format("{0};", serie.sum);
                }
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:GetStageResult_Felt: " + ex.ToString ());
                return false;
            }
        }

        /// <summary>
        /// Splits the Nr-ordered series into consecutive groups of seriePerRang and stores each
        /// group's sum and ix total in the numbered rank fields of the result.
        /// </summary>
        private bool GetRangSum(SyneTro.Resultat res, List<GardaBex.Live.Entities.Result.SeriesResultDTO> series, int seriePerRang) {
            try {
                int result = 0;
                int ix = 0;
                // The integer division drops a partial last group. For example, 7 series with 2
                // per rank give three groups (series 1–2, 3–4 and 5–6), and series 7 is in no rank
                // sum. A seriePerRang of zero throws, and the catch reports it as false.
                for(int i = 0; i < series.Count / seriePerRang; i++) {
                    result = series.Skip(i * seriePerRang).Take(seriePerRang).Select(p => p.sum).Sum();
                    ix = series.Skip(i * seriePerRang).Take(seriePerRang).Select(p => p.ixPoints).Sum();
                    // Only group indexes 0 to 15 have target fields. Groups beyond the sixteenth
                    // are computed but not stored, and rank fields past the last full group keep
                    // their previous values.
                    switch(i) {
                        case 0:
                        res.sumr1 = result;
                        res.ix1 = ix;
                        break;
                        case 1:
                        res.sumr2 = result;
                        res.ix2 = ix;
                        break;
                        case 2:
                        res.sumr3 = result;
                        res.ix3 = ix;
                        break;
                        case 3:
                        res.sumr4 = result;
                        res.ix4 = ix;
                        break;
                        case 4:
                        res.sumr5 = result;
                        res.ix5 = ix;
                        break;
                        case 5:
                        res.sumr6 = result;
                        res.ix6 = ix;
                        break;
                        case 6:
                        res.sumr7 = result;
                        res.ix7 = ix;
                        break;
                        case 7:
                        res.sumr8 = result;
                        res.ix8 = ix;
                        break;
                        case 8:
                        res.sumr9 = result;
                        res.ix9 = ix;
                        break;
                        case 9:
                        res.sumr10 = result;
                        res.ix10 = ix;
                        break;
                        case 10:
                        res.sumr11 = result;
                        res.ix11 = ix;
                        break;
                        case 11:
                        res.sumr12 = result;
                        res.ix12 = ix;
                        break;
                        case 12:
                        res.sumr13 = result;
                        res.ix13 = ix;
                        break;
                        case 13:
                        res.sumr14 = result;
                        res.ix14 = ix;
                        break;
                        case 14:
                        res.sumr15 = result;
                        res.ix15 = ix;
                        break;
                        case 15:
                        res.sumr16 = result;
                        res.ix16 = ix;
                        break;
                    }
                }
                return true;
            }
            catch (Exception ex) {
                sendError?.Invoke("AlleRex.Live.LiveServices:GetRangSum: " + ex.ToString ());
                return false;
            }
        }
    }
}
