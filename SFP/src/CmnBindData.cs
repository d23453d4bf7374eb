/*
 * Loads lookup data from the database service into static BindingList<NVP> collections that
 * Windows Forms controls bind to, and keeps those lists current. Each entry has a Value and a Name
 * built from a record's Id and display text. The constructor stores the service client, creates
 * every list, then fills the ones that need no key. Lists tied to a stevne, arrangement, deltaker
 * or start lag stay empty until their public init method is called with that key. Every init
 * method follows the same steps: switch off change events, clear, add one NVP per service record,
 * switch events back on and call ResetBindings, with failures caught and passed to the static
 * sendError event instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using WelveVio;
using SyneTro;
using SfpDbWcfProxy;

namespace SFP {
    /// <summary>
    /// Every list field is static while its property is an instance member, so all instances read
    /// and write the same lists. Constructing another instance replaces each list with a new one
    /// and reloads the key-less lookups, and controls still bound to the earlier list objects keep
    /// those.
    /// </summary>
    public class CmnBindData {
        /// <summary>
        /// The events are static, so a handler subscribed once receives messages raised by any
        /// instance. sendError carries the text of every caught exception, prefixed with the class
        /// and method name.
        /// </summary>
        public static event message sendInfo, sendError;

        /// <summary>
        /// Set once by the constructor and used by every init method; it is the only per-instance
        /// state of the class.
        /// </summary>
        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;

        /// <summary>
        /// The lists must exist before any init call, because the init methods clear and fill these
        /// fields without checking for null.
        /// </summary>
        private static BindingList<NVP> rangeringList;
        private static BindingList<NVP> baneTypeList;
        private static BindingList<NVP> baneTypeForOvelseList;
        private static BindingList<NVP> baneLokList;
        private static BindingList<NVP> baneLokForStevneList;
        private static BindingList<NVP> klubbList;
        private static BindingList<NVP> klasseList;
        /// <summary>
        /// All three receive the same entries from initMklasse. They are separate objects, so
        /// controls bound to each keep their own current item; controls bound to one list in a form
        /// share its current position.
        /// </summary>
        private static BindingList<NVP> mKlasseList1, mKlasseList2, mKlasseLagList;
        private static BindingList<NVP> kretsList;
        private static BindingList<NVP> stYearList;
        private static BindingList<NVP> liveProfilList;
        private static BindingList<NVP> stYearLagreList;     //stevneår til lagre
        /// <summary>
        /// Filled by initDeltakerLagre with the same query that initSelViewDeltaker uses for
        /// selViewDeltakerList, but kept as its own list.
        /// </summary>
        private static BindingList<NVP> deltakerLagreList;
        /// <summary>
        /// Filled by initIndResLagre from the same service call that initSelViewIndRes uses.
        /// </summary>
        private static BindingList<NVP> resLagreList;
        private static BindingList<NVP> stHovedOvelseList;
                
        /// <summary>
        /// Filled together with stOvelseDefLagList by initStOvelseDef, and both hold identical
        /// entries.
        /// </summary>
        private static BindingList<NVP> stOvelseDefList;
        #region properties
        /// <summary>
        /// The setters replace the shared static list. Controls already bound keep the old object
        /// until rebound, and an init method called later fills whichever list the field then
        /// holds.
        /// </summary>
        public BindingList<NVP> StYearLagreList {
            get { return stYearLagreList; }
            set { stYearLagreList = value; }
        }
        public BindingList<NVP> DeltakerLagreList {
            get { return deltakerLagreList; }
            set { deltakerLagreList = value; }
        }
        public BindingList<NVP> ResLagreList {
            get { return resLagreList; }
            set { resLagreList = value; }
        }        
        public BindingList<NVP> StYearList {
            get { return stYearList; }
            set { stYearList = value; }
        }
        public BindingList<NVP> KretsList {
            get { return kretsList; }
            set { kretsList = value; }
        }
        public BindingList<NVP> MKlasseLagList {
            get { return mKlasseLagList; }
            set { mKlasseLagList = value; }
        }
        /// <summary>
        /// Filled only by initSelViewStStartLag.
        /// </summary>
        public BindingList<NVP> SelViewStartLagList
        {
            get { return selViewStartLagList; }
            set { selViewStartLagList = value; }
        }
        /// <summary>
        /// Holds whatever initSelViewDeltaker or initSelViewDeltakerByArrId loaded last.
        /// </summary>
        public BindingList<NVP> SelViewDeltakerList
        {
            get { return selViewDeltakerList; }
            set { selViewDeltakerList = value; }
        }
        /// <summary>
        /// Holds whatever initSelViewIndRes or initSelViewIndResByArrId loaded last.
        /// </summary>
        public BindingList<NVP> SelViewResList
        {
            get { return selViewResList; }
            set { selViewResList = value; }
        }
        /// <summary>
        /// Shared by initRegStartLagResultat, initRegDeltakerOvelseDef and
        /// initRegDeltakerOvelseDefByArrId. Each of them clears the list, so its content and
        /// display text come from the last of these calls.
        /// </summary>
        public BindingList<NVP> RegCmbo2List {
            get { return regCmbo2List; }
            set { regCmbo2List = value; }
        }
        /// <summary>
        /// Shared by initRegDistDeltakerResultat, initRegDistDeltakerResultatByArrId and
        /// initRegStStartLag. After the first two, each Value is a Deltaker Id; after the third, it
        /// is a StartLag Id, so a reader of the selected Value must know which call filled the list
        /// last.
        /// </summary>
        public BindingList<NVP> RegCmbo1List {
            get { return regCmbo1List; }
            set { regCmbo1List = value; }
        }
        public BindingList<NVP> StPlassList {
            get { return stPlassList; }
            set { stPlassList = value; }
        }
        /// <summary>
        /// stOdLagList1 and stOdLagList2 are loaded by separate methods running the same query. The
        /// two can therefore be loaded with different arguments and bound to two controls at once.
        /// </summary>
        public BindingList<NVP> StOdLagList1 {
            get { return stOdLagList1; }
            set { stOdLagList1 = value; }
        }
        public BindingList<NVP> StOdLagList2 {
            get { return stOdLagList2; }
            set { stOdLagList2 = value; }
        }   
        public BindingList<NVP> StHoStartLagList {
            get { return stHoStartLagList; }
            set { stHoStartLagList = value; }
        }
        public BindingList<NVP> StOvelseDefList {
            get { return stOvelseDefList; }
            set { stOvelseDefList = value; }
        }
        private static BindingList<NVP> stOvelseDefLagList;
        private static BindingList<NVP> stHoStartLagList;
        private static BindingList<NVP> stOdLagList1;
        private static BindingList<NVP> stOdLagList2;
        public BindingList<NVP> StOvelseDefLagList {
            get { return stOvelseDefLagList; }
            set { stOvelseDefLagList = value; }
        }

        private static BindingList<NVP> selLagDeltKlubbList;
        public BindingList<NVP> SelLagDeltKlubbList {
            get { return selLagDeltKlubbList; }
            set { selLagDeltKlubbList = value; }
        }
        public BindingList<NVP> StHovedOvelseList {
            get { return stHovedOvelseList; }
            set { stHovedOvelseList = value; }
        }
        /// <summary>
        /// Loaded in the constructor and reloaded by each later initArrangement call.
        /// </summary>
        private static BindingList<NVP> arrangementList;
        public BindingList<NVP> ArrangementList {
            get { return arrangementList; }
            set { arrangementList = value; }
        }
        private static BindingList<NVP> stPlassList;
        private static BindingList<NVP> regCmbo1List;
        private static BindingList<NVP> regCmbo2List;
        private static BindingList<NVP> selViewStartLagList;
        private static BindingList<NVP> selViewDeltakerList;
        private static BindingList<NVP> selViewResList;
        #endregion properties
        #region rangering, baneType, baneLok, klubb, klasse
        public BindingList<NVP> RangeringList {
            get { return rangeringList; }
            set { rangeringList = value; }
        }
        public BindingList<NVP> BaneTypeList {
            get { return baneTypeList; }
            set { baneTypeList = value; }
        }
        public BindingList<NVP> BaneTypeForOvelseList {
            get { return baneTypeForOvelseList; }
            set { baneTypeForOvelseList = value; }
        }
        public BindingList<NVP> BaneLokList {
            get { return baneLokList; }
            set { baneLokList = value; }
        }
        public BindingList<NVP> BaneLokForStevneList {
            get { return baneLokForStevneList; }
            set { baneLokForStevneList = value; }
        }
        public BindingList<NVP> KlubbList {
            get { return klubbList; }
            set { klubbList = value; }
        }
        public BindingList<NVP> KlasseList {
            get { return klasseList; }
            set { klasseList = value; }
        }  
        public BindingList<NVP> MklasseList1 {
            get { return mKlasseList1; }
            set { mKlasseList1 = value; }
        }
        public BindingList<NVP> MklasseList2 {
            get { return mKlasseList2; }
            set { mKlasseList2 = value; }
        }
        public BindingList<NVP> LiveProfilList
        {
            get { return liveProfilList; }
            set { liveProfilList = value; }
        }


        #endregion fields
        //------------------------------------------------------------
        // constructor
        //------------------------------------------------------------
        public CmnBindData(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient) {
            // Copied before the init calls below, which all reach the service through this field.
            // A later reassignment of the caller's ref variable does not reach this field.
            this.dbClient = dbClient;
            // Every list must be created before the init calls that follow, since those calls
            // clear and fill these objects directly. Creating them here also replaces any lists a
            // previous instance had set up.
            rangeringList = new BindingList<NVP>();
            baneTypeList = new BindingList<NVP>();
            baneTypeForOvelseList = new BindingList<NVP>();
            baneLokList = new BindingList<NVP>();
            baneLokForStevneList = new BindingList<NVP>();
            klubbList = new BindingList<NVP>();
            klasseList = new BindingList<NVP>();
            mKlasseList1 = new BindingList<NVP>();
            mKlasseList2 = new BindingList<NVP>();
            mKlasseLagList = new BindingList<NVP>();
            kretsList = new BindingList<NVP>();
            stYearList = new BindingList<NVP>();
            liveProfilList = new BindingList<NVP>();
            stYearLagreList = new BindingList<NVP>();
            deltakerLagreList = new BindingList<NVP>();
            resLagreList = new BindingList<NVP>();
            stHovedOvelseList = new BindingList<NVP>();
            selViewStartLagList = new BindingList<NVP>();
            selViewDeltakerList = new BindingList<NVP>();
            selViewResList = new BindingList<NVP>();
            stOvelseDefList = new BindingList<NVP>();
            stOvelseDefLagList = new BindingList<NVP>();
            selLagDeltKlubbList = new BindingList<NVP>();
            stHoStartLagList = new BindingList<NVP>();
            stOdLagList1 = new BindingList<NVP>();
            stOdLagList2 = new BindingList<NVP>();
            arrangementList = new BindingList<NVP>();
            stPlassList = new BindingList<NVP>();
            regCmbo1List = new BindingList<NVP>();
            regCmbo2List = new BindingList<NVP>();
            
            // Only key-less lookups are loaded here, each with its own service call. A failing
            // call is reported through sendError, and the constructor goes on with the next one.
            // initKrets, initStevneYear and the keyed methods must be called separately before
            // their lists have content.
            initRangering();
            initBaneType();
            initBaneLok();
            initKlubb();
            initKlasse();
            initMklasse();
            initArrangement();
            initLiveProfil();

        }





        //------------------------------------------------------------
        // end constructor
        //------------------------------------------------------------
        //------------------------------------------------------------
        // cmn
        //-----------------------------------------------------------

        public void cmnModifyList(BindingList<NVP> list, dbChangeType changeType, int id, string name) {
            // Applies one change to a bound list without reloading it from the service. Change
            // events stay on here, so each edit raises ListChanged at once. A change type other
            // than the four handled does nothing.
            try {
                // Insert is skipped when an entry with the same Value already exists. For example,
                // inserting id 7 twice leaves one entry, which keeps the first name rather than
                // the new one.
                if (changeType.Equals(dbChangeType.insert)) {
                    if (!(list.Any(p => p.Value.Equals(id))))
                        list.Add(new NVP(id, name));
                }
                else if (changeType.Equals(dbChangeType.update)) {
                    // Update renames only the first entry whose Value equals id; an id not in the
                    // list changes nothing.
                    if (list.Any(p => p.Value.Equals(id))) {
                        list.First(p => p.Value.Equals(id)).Name = name;
                    }
                }
                else if (changeType.Equals(dbChangeType.remove)) {
                    // Remove drops only the first match. The Any check comes first because First
                    // throws when nothing matches.
                    if (list.Any(p => p.Value.Equals(id)))
                        list.Remove(list.First(p => p.Value.Equals(id)));
                }
                else if (changeType.Equals(dbChangeType.clear)) {
                    // Clear ignores name and uses id as a count: the list is rebuilt with Values 1
                    // to id, each named by its own number. For example, id 3 gives (1,"1"),
                    // (2,"2"), (3,"3"), while id 0 or less leaves the list empty.
                    list.Clear();
                    for (int i = 1; i <= id; i++) {
                        list.Add(new NVP(i, i.ToString()));
                    }
                }
            }
            catch (Exception e) {
                // Exceptions, for example from a null list, are reported and not rethrown, so the
                // caller cannot tell a failed change from a successful one.
                sendErrorMsg("ZALNETEC.CmnBindData:cmnModifyList: " + e.ToString());
            }
        }

        /// <summary>
        /// Returns true when any entry's Value equals id. On an exception, such as a null list, the
        /// error is reported and false is returned, the same answer as for an id that is missing.
        /// </summary>
        public bool cmnIdExist(BindingList<NVP> list, int id) {
            try {
                return list.Any(p => p.Value.Equals(id));
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:cmnIdExist: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Gives the smallest and largest Value in the list. For example, Values 4, 9 and 2 give
        /// min 2, max 9 and true. min and max are set to 0 before the try, so both out values are
        /// assigned on every path.
        /// </summary>
        public bool cmnMinMax(BindingList<NVP> list, out int min, out int max) {
            min = 0;
            max = 0;
            try {
                // An empty list makes Min throw; the catch then reports it and returns false, with
                // min and max left at 0.
                min = list.Min(p => p.Value);
                max = list.Max(p => p.Value);
                return true;
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:cmnMinMax: " + e.ToString());
                return false;
            }
        }

        //------------------------------------------------------------
        // init
        //------------------------------------------------------------
        public void initArrangement() { //arrangement
            // Reloads arrangementList from getArrangement, using each record's Id and navn. Events
            // are off while clearing and adding, so bound controls do not redraw for every item.
            // If the service call throws, the list is left cleared or partly filled and its events
            // stay off, because the re-enable lines are skipped.
            try {
                arrangementList.RaiseListChangedEvents = false;
                arrangementList.Clear();
                foreach (Arrangement arr in dbClient.getArrangement()) {
                    arrangementList.Add(new NVP(arr.Id, arr.navn));
                }
                // Events must be on before ResetBindings, since BindingList raises the Reset
                // notification only while RaiseListChangedEvents is true. Without it, bound
                // controls would keep showing the old items.
                arrangementList.RaiseListChangedEvents = true;
                arrangementList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initArrangement: " + e.ToString());
            }
        }

        public void initStevneYear() { // stevneDato - unikt årstall fra stevne
            // Builds the distinct years of all stevne dates, with Value and Name both being the
            // year, so several stevne in one year give a single entry. The whole stevne set is
            // fetched and reduced on the client side.
            try {
                stYearList.RaiseListChangedEvents = false;
                stYearLagreList.RaiseListChangedEvents = false;
                stYearList.Clear();
                stYearLagreList.Clear();
                List<int> stevneYears = dbClient.getStevne().Select(p => p.dato.Year).Distinct().ToList();
                foreach (int stYear in stevneYears) {
                    // The same year goes into both lists as two separate NVP objects, so each list
                    // can drive its own control.
                    stYearList.Add(new NVP(stYear, stYear.ToString()));
                    stYearLagreList.Add(new NVP(stYear, stYear.ToString()));
                }
                stYearList.RaiseListChangedEvents = true;
                stYearLagreList.RaiseListChangedEvents = true;
                stYearList.ResetBindings();
                stYearLagreList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initStevneYear: " + e.ToString());
            }
        }

        public void initKrets() {
            // The Name joins lid and navn with a space. This list is not loaded by the
            // constructor, so it stays empty until initKrets is called.
            try {
                kretsList.RaiseListChangedEvents = false;
                kretsList.Clear();
                foreach (Krets km in dbClient.getKrets()) {
                    kretsList.Add(new NVP(km.Id, km.lid + " " + km.navn));
                }
                kretsList.RaiseListChangedEvents = true;
                kretsList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initKrets: " + e.ToString());
            }
        }

        public void initRegDistDeltakerResultat(int stevneId) {
            // Fills regCmbo1List with the deltaker of one stevne, each named "enavn, fnavn". This
            // replaces any start lag entries that initRegStStartLag put there.
            try {
                regCmbo1List.RaiseListChangedEvents = false;
                regCmbo1List.Clear();
                foreach (Deltaker d in dbClient.getDeltakerByStevneId(stevneId)) {
                    regCmbo1List.Add(new NVP(d.Id, d.enavn + ", " + d.fnavn));
                }
                regCmbo1List.RaiseListChangedEvents = true;
                regCmbo1List.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initRegDistDeltakerResultat: " + e.ToString());
            }
        }

        public void initRegDistDeltakerResultatByArrId(int arrId) {
            // Same as initRegDistDeltakerResultat, but the deltaker are selected by arrangement id
            // instead of stevne id.
            try {
                regCmbo1List.RaiseListChangedEvents = false;
                regCmbo1List.Clear();
                foreach (Deltaker d in dbClient.getDeltakerByArrId(arrId)) {
                    regCmbo1List.Add(new NVP(d.Id, d.enavn + ", " + d.fnavn));
                }
                regCmbo1List.RaiseListChangedEvents = true;
                regCmbo1List.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initRegDistDeltakerResultatByArrId: " + e.ToString());
            }
        }
        public void initSelViewDeltaker(int stevneId) {
            // Fills selViewDeltakerList from getDeltakerWithResByStevneId. The ByArrId variant
            // below writes to the same list, so the later of the two calls decides its content.
            try {
                selViewDeltakerList.RaiseListChangedEvents = false;
                selViewDeltakerList.Clear();
                foreach (Deltaker d in dbClient.getDeltakerWithResByStevneId(stevneId)) {
                    selViewDeltakerList.Add(new NVP(d.Id, d.enavn + ", " + d.fnavn));
                }
                selViewDeltakerList.RaiseListChangedEvents = true;
                selViewDeltakerList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initSelViewDeltaker: " + e.ToString());
            }
        }

        public void initSelViewDeltakerByArrId(int arrId) {
            // Arrangement-keyed counterpart of initSelViewDeltaker; it clears and refills the same
            // list.
            try {
                selViewDeltakerList.RaiseListChangedEvents = false;
                selViewDeltakerList.Clear();
                foreach (Deltaker d in dbClient.getDeltakerWithResByArrId(arrId)) {
                    selViewDeltakerList.Add(new NVP(d.Id, d.enavn + ", " + d.fnavn));
                }
                selViewDeltakerList.RaiseListChangedEvents = true;
                selViewDeltakerList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initSelViewDeltakerByArrId: " + e.ToString());
            }
        }

        public void initDeltakerLagre(int stevneId) {
            // Runs the same service query as initSelViewDeltaker but fills deltakerLagreList. The
            // two lists can therefore be loaded for different stevne and selected independently.
            try {
                deltakerLagreList.RaiseListChangedEvents = false;
                deltakerLagreList.Clear();
                foreach (Deltaker d in dbClient.getDeltakerWithResByStevneId(stevneId)) {
                    deltakerLagreList.Add(new NVP(d.Id, d.enavn + ", " + d.fnavn));
                }
                deltakerLagreList.RaiseListChangedEvents = true;
                deltakerLagreList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initDeltakerLagre: " + e.ToString());
            }
        }

        public void initKlubb() {
            // Also called by the constructor; calling it again reloads all klubb entries from the
            // service.
            try {
                klubbList.RaiseListChangedEvents = false;
                klubbList.Clear();
                foreach (Klubb k in dbClient.getKlubb()) {
                    klubbList.Add(new NVP(k.Id, k.navn));
                }
                klubbList.RaiseListChangedEvents = true;
                klubbList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initKlubb: " + e.ToString());
            }
        }

        public void initStOvelseDef(int stevneId) {
            // One service call fills stOvelseDefList and stOvelseDefLagList with identical
            // entries, so both always refer to the same stevne.
            try {
                stOvelseDefList.RaiseListChangedEvents = false;
                stOvelseDefLagList.RaiseListChangedEvents = false;
                stOvelseDefList.Clear();
                stOvelseDefLagList.Clear();
                foreach (OvelseDef o in dbClient.getOvelseDefByStevneId(stevneId)) {
                    stOvelseDefList.Add(new NVP(o.Id, o.navn));
                    stOvelseDefLagList.Add(new NVP(o.Id, o.navn));
                }
                stOvelseDefList.RaiseListChangedEvents = true;
                stOvelseDefLagList.RaiseListChangedEvents = true;
                stOvelseDefList.ResetBindings();
                stOvelseDefLagList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initStOvelseDef: " + e.ToString());
            }
        }

        public void initStHovedOvelse(int stevneId) {
            // Loads the HovedOvelse records of one stevne, with Value from Id and Name from navn.
            try {
                stHovedOvelseList.RaiseListChangedEvents = false;
                stHovedOvelseList.Clear();
                foreach (HovedOvelse ho in dbClient.getHovedOvelseByStevneId(stevneId)) {
                    stHovedOvelseList.Add(new NVP(ho.Id, ho.navn));
                }
                stHovedOvelseList.RaiseListChangedEvents = true;
                stHovedOvelseList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initStHovedOvelse: " + e.ToString());
            }
        }
        public void initStOdLag1(int stevneId, int ovelseDefId, bool nm, bool dm, bool km) {
            // Loads the lag for one stevne and ovelseDef, passing the nm, dm and km flags to the
            // service unchanged. initStOdLag2 runs the same query into stOdLagList2.
            try {
                stOdLagList1.RaiseListChangedEvents = false;
                stOdLagList1.Clear();
                foreach (Lag l in dbClient.getLagByStevneIdOdId(stevneId, ovelseDefId, nm, dm, km)) {
                    stOdLagList1.Add(new NVP(l.Id, l.navn));
                }
                stOdLagList1.RaiseListChangedEvents = true;
                stOdLagList1.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initStOdLag1: " + e.ToString());
            }
        }
        public void initStOdLag2(int stevneId, int ovelseDefId, bool nm, bool dm, bool km) {
            try {
                stOdLagList2.RaiseListChangedEvents = false;
                stOdLagList2.Clear();
                foreach (Lag l in dbClient.getLagByStevneIdOdId(stevneId, ovelseDefId, nm, dm, km)) {
                    stOdLagList2.Add(new NVP(l.Id, l.navn));
                }
                stOdLagList2.RaiseListChangedEvents = true;
                stOdLagList2.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initStOdLag2: " + e.ToString());
            }
        }
        public void initSelLagDeltKlubbList(int stevneId, int ovelseDefId, int mest) {
            // The arguments, including mest, go to the service as given; each Value is the
            // record's Id and each Name its navn.
            try {
                selLagDeltKlubbList.RaiseListChangedEvents = false;
                selLagDeltKlubbList.Clear();
                foreach (ResultatViewIdName r in dbClient.getResultatViewKlubbByStevneOvelsedefMest(stevneId, ovelseDefId, mest)) {
                    selLagDeltKlubbList.Add(new NVP(r.Id, r.navn));
                }
                selLagDeltKlubbList.RaiseListChangedEvents = true;
                selLagDeltKlubbList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initSelLagDeltKlubbList: " + e.ToString());
            }
        }
        public void initStHoStartLag(int arrId, int hovedOvelseId) {
            // The display text is the start lag nr, a dash, then its date and time in the current
            // culture's short formats. The same record therefore reads differently under another
            // culture.
            try {
                stHoStartLagList.RaiseListChangedEvents = false;
                stHoStartLagList.Clear();
                foreach (StartLag sl in dbClient.getStartLagByArrIdHoId(arrId, hovedOvelseId)) {
                    stHoStartLagList.Add(new NVP(sl.Id, sl.nr.ToString() + " - " + sl.dato.ToShortDateString() + " " + sl.dato.ToShortTimeString()));
                }
                stHoStartLagList.RaiseListChangedEvents = true;
                stHoStartLagList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initStOvelseDef: " + e.ToString());
            }

        }

        public void initRegStStartLag(int stevneId) {
            // Fills regCmbo1List with start lag entries in the same text format as
            // initStHoStartLag. This replaces any deltaker entries left by the two initRegDist
            // methods.
            try {
                regCmbo1List.RaiseListChangedEvents = false;
                regCmbo1List.Clear();
                foreach (StartLag sl in dbClient.getStartLagByArrId(stevneId)) {
                    regCmbo1List.Add(new NVP(sl.Id, sl.nr.ToString() + " - " + sl.dato.ToShortDateString() + " " + sl.dato.ToShortTimeString()));
                }
                regCmbo1List.RaiseListChangedEvents = true;
                regCmbo1List.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initRegStStartLag: " + e.ToString());
            }

        }

        public void initSelViewStStartLag(int arrId)
        {
            // Same start lag query and text format as initRegStStartLag, but written to
            // selViewStartLagList instead.
            try {
                selViewStartLagList.RaiseListChangedEvents = false;
                selViewStartLagList.Clear();
                foreach (StartLag sl in dbClient.getStartLagByArrId(arrId)) {
                    selViewStartLagList.Add(new NVP(sl.Id, sl.nr.ToString() + " - " + sl.dato.ToShortDateString() + " " + sl.dato.ToShortTimeString()));
                }
                selViewStartLagList.RaiseListChangedEvents = true;
                selViewStartLagList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initSelViewStStartLag: " + e.ToString());
            }

        }
        //------------------------------------------------------------
        // spesifikke init
        //------------------------------------------------------------
        private void initKlasse() {
            // Records are sorted by guiSort before being added, so the list shows klasse in that
            // order whatever order the service returns.
            try {
                klasseList.RaiseListChangedEvents = false;
                klasseList.Clear();
                foreach (Klasse k in dbClient.getKlasse().OrderBy(p => p.guiSort)) {
                    klasseList.Add(new NVP(k.Id, k.navn));
                }
                klasseList.RaiseListChangedEvents = true;
                klasseList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initKlasse: " + e.ToString());
            }
        }

        private void initMklasse() {
            // Loads mklasse once, sorted by guiSort, and adds a new NVP to each of the three
            // lists, so no entry object is shared between them.
            try {
                mKlasseList1.RaiseListChangedEvents = false;
                mKlasseList2.RaiseListChangedEvents = false;
                mKlasseLagList.RaiseListChangedEvents = false;
                mKlasseList1.Clear();
                mKlasseList2.Clear();
                mKlasseLagList.Clear();
                foreach (Mklasse k in dbClient.getMklasse().OrderBy(p => p.guiSort)) {
                    mKlasseList1.Add(new NVP(k.Id, k.navn));
                    mKlasseList2.Add(new NVP(k.Id, k.navn));
                    mKlasseLagList.Add(new NVP(k.Id, k.navn));
                }
                mKlasseList1.RaiseListChangedEvents = true;
                mKlasseList2.RaiseListChangedEvents = true;
                mKlasseLagList.RaiseListChangedEvents = true;
                mKlasseList1.ResetBindings();
                mKlasseList2.ResetBindings();
                mKlasseLagList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initMklasse: " + e.ToString());
            }
        }

        /// <summary>
        /// Records are sorted by locId before being added, while Value and Name still come from Id
        /// and navn.
        /// </summary>
        private void initLiveProfil()
        {
            try
            {
                liveProfilList.RaiseListChangedEvents = false;
                liveProfilList.Clear();
                foreach (LiveProfil k in dbClient.getLiveProfil().OrderBy(p => p.locId))
                {
                    liveProfilList.Add(new NVP(k.Id, k.navn));
                }
                liveProfilList.RaiseListChangedEvents = true;
                liveProfilList.ResetBindings();
            }
            catch (Exception e)
            {
                sendErrorMsg("ZALNETEC.CmnBindData:initLiveProfil: " + e.ToString());
            }
        }

        private void initBaneLok() {
            // baneLokList and baneLokForStevneList get identical entries, in the order the service
            // returns them.
            try {
                baneLokList.RaiseListChangedEvents = false;
                baneLokForStevneList.RaiseListChangedEvents = false;
                baneLokList.Clear();
                baneLokForStevneList.Clear();
                foreach (BaneLok k in dbClient.getBaneLok()) {
                    baneLokList.Add(new NVP(k.Id, k.navn));
                    baneLokForStevneList.Add(new NVP(k.Id, k.navn));
                }
                baneLokList.RaiseListChangedEvents = true;
                baneLokForStevneList.RaiseListChangedEvents = true;
                baneLokList.ResetBindings();
                baneLokForStevneList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initBaneLok: " + e.ToString());
            }
        }

        private void initBaneType() {
            // baneTypeList and baneTypeForOvelseList get identical entries from one call, in the
            // order the service returns them.
            try {
                baneTypeList.RaiseListChangedEvents = false;
                baneTypeForOvelseList.RaiseListChangedEvents = false;
                baneTypeList.Clear();
                baneTypeForOvelseList.Clear();
                foreach (BaneType k in dbClient.getBaneType()) {
                    baneTypeList.Add(new NVP(k.Id, k.navn));
                    baneTypeForOvelseList.Add(new NVP(k.Id, k.navn));
                }
                baneTypeList.RaiseListChangedEvents = true;
                baneTypeForOvelseList.RaiseListChangedEvents = true;
                baneTypeList.ResetBindings();
                baneTypeForOvelseList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initBaneType: " + e.ToString());
            }
        }

        private void initRangering() {
            // Rangering entries keep the order the service returns them in.
            try {
                rangeringList.RaiseListChangedEvents = false;
                rangeringList.Clear();
                foreach (Rangering k in dbClient.getRangering()) {
                    rangeringList.Add(new NVP(k.Id, k.navn));
                }
                rangeringList.RaiseListChangedEvents = true;
                rangeringList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initRangering: " + e.ToString());
            }
        }
        //------------------------------------------------------------
        // end init
        //------------------------------------------------------------

        public void initRegStartLagResultat(int startLagId) {
            // Each Name reads "standplass - enavn, fnavn". The Value is the result view Id, not a
            // deltaker Id.
            try {
                regCmbo2List.RaiseListChangedEvents = false;
                regCmbo2List.Clear();
                foreach (ResultatViewStartLag r in dbClient.getResultatViewByStartLag(startLagId)) {
                    regCmbo2List.Add(new NVP(r.Id, r.standplass.ToString() + " - " + r.enavn + ", " + r.fnavn));
                }
                regCmbo2List.RaiseListChangedEvents = true;
                regCmbo2List.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initRegStartLagResultat: " + e.ToString());
            }
        }

        public void initRegDeltakerOvelseDef(int stevneId, int deltakerId) {
            // Each Name is only the ovelse name, so two results in the same ovelse show the same
            // text and differ only by Value.
            try {
                regCmbo2List.RaiseListChangedEvents = false;
                regCmbo2List.Clear();
                foreach (ResultatViewStartLag r in dbClient.getResultatViewByStevneDeltaker(stevneId, deltakerId)) {
                    regCmbo2List.Add(new NVP(r.Id, r.ovelseNavn));
                }
                regCmbo2List.RaiseListChangedEvents = true;
                regCmbo2List.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initRegDeltakerOvelseDef: " + e.ToString());
            }
        }

        public void initRegDeltakerOvelseDefByArrId(int arrId, int deltakerId) {
            // Appends the start lag number in brackets to the ovelse name, so an ovelse in start
            // lag 3 shows as "name [3]" and repeated ovelse can be told apart.
            try {
                regCmbo2List.RaiseListChangedEvents = false;
                regCmbo2List.Clear();
                foreach (ResultatViewStartLag r in dbClient.getResultatViewByArrangementDeltaker(arrId, deltakerId)) {
                    regCmbo2List.Add(new NVP(r.Id, r.ovelseNavn + " ["+r.startLagNr.ToString() + "]"));
                }
                regCmbo2List.RaiseListChangedEvents = true;
                regCmbo2List.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initRegDeltakerOvelseDefByArrId: " + e.ToString());
            }
        }

        /// <summary>
        /// Uses the Complete variant of the stevne and deltaker result query. The ByArrId method
        /// below fills the same selViewResList, so the last call wins.
        /// </summary>
        public void initSelViewIndRes(int stevneId, int deltakerId)
        {
            try
            {
                selViewResList.RaiseListChangedEvents = false;
                selViewResList.Clear();
                foreach (ResultatViewStartLag r in dbClient.getResultatViewByStevneDeltakerComplete(stevneId, deltakerId))
                {
                    selViewResList.Add(new NVP(r.Id, r.ovelseNavn));
                }
                selViewResList.RaiseListChangedEvents = true;
                selViewResList.ResetBindings();
            }
            catch (Exception e)
            {
                sendErrorMsg("ZALNETEC.CmnBindData:initSelViewIndRes: " + e.ToString());
            }
        }

        /// <summary>
        /// Arrangement-keyed counterpart of initSelViewIndRes, using the Complete arrangement
        /// query.
        /// </summary>
        public void initSelViewIndResByArrId(int arrId, int deltakerId)
        {
            try
            {
                selViewResList.RaiseListChangedEvents = false;
                selViewResList.Clear();
                foreach (ResultatViewStartLag r in dbClient.getResultatViewByArrangementDeltakerComplete(arrId, deltakerId))
                {
                    selViewResList.Add(new NVP(r.Id, r.ovelseNavn));
                }
                selViewResList.RaiseListChangedEvents = true;
                selViewResList.ResetBindings();
            }
            catch (Exception e)
            {
                sendErrorMsg("ZALNETEC.CmnBindData:initSelViewIndResByArrId: " + e.ToString());
            }
        }


        /// <summary>
        /// Same query as initSelViewIndRes, but into resLagreList, leaving selViewResList
        /// untouched.
        /// </summary>
        public void initIndResLagre(int stevneId, int deltakerId) {
            try {
                resLagreList.RaiseListChangedEvents = false;
                resLagreList.Clear();
                foreach (ResultatViewStartLag r in dbClient.getResultatViewByStevneDeltakerComplete(stevneId, deltakerId)) {
                    resLagreList.Add(new NVP(r.Id, r.ovelseNavn));
                }
                resLagreList.RaiseListChangedEvents = true;
                resLagreList.ResetBindings();
            }
            catch (Exception e) {
                sendErrorMsg("ZALNETEC.CmnBindData:initIndResLagre: " + e.ToString());
            }
        }





        /// <summary>
        /// Raises sendInfo only when a handler is attached. An exception thrown by a handler is
        /// caught and sent through sendError directly, with this method's name in the text.
        /// </summary>
        private void sendInfoMsg(String s) {
            try {
                if (sendInfo != null)
                    sendInfo(s);
            }
            catch (Exception e) {
                sendError("ZALNETEC.CmnBindData:sendInfoMsg: " + e.ToString());
            }
        }
        /// <summary>
        /// Used by every catch block in the class. When no sendError handler is attached, the
        /// message is dropped without any error. A handler that throws gets that exception's text
        /// back through the same event.
        /// </summary>
        private void sendErrorMsg(String s) {
            try {
                if (sendError != null)
                    sendError(s);
            }
            catch (Exception e) {
                sendError("ZALNETEC.CmnBindData:sendErrorMsg: " + e.ToString());
            }
        }
    }
}
