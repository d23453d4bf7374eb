/*
 * A settings form that loads shared binding lists and database records into list views and combo
 * boxes, then keeps them in step with change notifications from the static SfpDbWcfCbHandle
 * events. Each notification handler first moves itself onto the UI thread with BeginInvoke, then
 * adds, updates or removes one list item by id and, for several entity kinds, applies the same
 * change to the matching list in the shared CmnBindData. The active stevne id lives in static
 * SfpBaseForm fields; setStevneId changes it, saves it into appConfig and raises the static
 * stevneIdChange event. Nearly every method wraps its body in try/catch and sends exceptions to
 * errorLog instead of rethrowing them.
 */
using Ionic.Zip;
using WelveVio;
using SyneTro;
using SfpDbWcfProxy;
using AlleRex.Live;
using System;
using System.Windows.Forms;

namespace SFP.GUI
{
    public partial class SfpConfig : SfpBaseForm
    {
        /// <summary>
        /// Proxy to the database service, passed in by reference from the owner; the import handler
        /// uses it to fetch a fresh copy of the active stevne.
        /// </summary>
        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;

        /// <summary>
        /// Shared binding lists that the combo boxes use as DataSource; the change handlers keep
        /// them current through cmnModifyList, so the combos follow database changes without being
        /// rebound.
        /// </summary>
        private CmnBindData bind;

        /// <summary>
        /// Built in the constructor from the same database client reference that this form
        /// receives.
        /// </summary>
        private AlleRex.Live.LiveServices liveImpExp;

        /// <summary>
        /// Live sync worker for the active stevne; setStevneId disposes it and sets it to null when
        /// the active id changes, so null means no worker is running.
        /// </summary>
        private LiveSyncBgw liveSync;

        /// <summary>
        /// Used only by setStevneId to save appConfig after the active ids have been written into
        /// it.
        /// </summary>
        private TelleBex.TelleBexHandle confHandle;

        /// <summary>
        /// Read by initGuiVals for feature flags and written by setStevneId with the active stevne
        /// and arrangement ids.
        /// </summary>
        private TelleBex.Config appConfig;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Static, so any subscriber hears id changes from any instance; setStevneId raises it with
        /// the new stevne id, arrangement id and message, and only when someone is subscribed.
        /// </summary>
        public static event idChange stevneIdChange;
        public static event notify startPelnetiaProgress;

        /// <summary>
        /// Order matters: controls must exist before column widths are set, and dbClient, bind and
        /// appConfig must be assigned before the init methods that read them. The event
        /// subscriptions come after all lists are filled, so callbacks only ever modify lists that
        /// are already populated.
        /// </summary>
        public SfpConfig(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, ref CmnBindData bind, ref TelleBex.Config appConfig)
        {
            InitializeComponent();
            setListViewProp();
            this.appConfig = appConfig;
            confHandle = new TelleBex.TelleBexHandle();
            
            // The time picker takes today's date at a fixed 10:00, built by parsing the date
            // picker's short date text; this relies on DateTime.Parse reading back the short date
            // format of the current culture.
            dtpStevneDato.Value = DateTime.Now;
            dtpStevneTid.Value = DateTime.Parse(dtpStevneDato.Value.ToShortDateString() + " 10:00:00");
            this.dbClient = dbClient;
            this.bind = bind;
            // Receives the constructor parameter by reference, not the field, though both hold the
            // same proxy at this point.
            liveImpExp = new AlleRex.Live.LiveServices(ref dbClient);
            initRangeringCmbo();
            initBaneTypeCmbo();
            initBaneLokCmbos();
            initStevneArrangorCmbo();
            initArrangementCmbo();
            initLiveProfilCmbo();
            initPremieringList();
            initArrangementList();
            initBaneList();
            initBaneLokList();
            initBaneTypeList();
            initHoOvelseList();
            initStevneList();
            initKlasseList();
            initMKlasseList();
            initEvents();
            // Runs last because it sets SelectedIndex on the live profile combo, which
            // initLiveProfilCmbo has already filled.
            initGuiVals();
        }
        
        /// <summary>
        /// Stretches the first column of each list view to the control width minus the scroll bar
        /// width, so a vertical scroll bar does not also bring in a horizontal one. If any list has
        /// no columns, the index throws, the exception is logged, and every list after it in the
        /// sequence keeps its designer width.
        /// </summary>
        private void setListViewProp()
        {
            try
            {
                // Scrollbarer tiltetter...
                listViewHoOvelse.Columns[0].Width = listViewHoOvelse.Width - Globals.AppScrollBarWidth;
                listViewOvelse.Columns[0].Width = listViewOvelse.Width - Globals.AppScrollBarWidth;
                listViewStevner.Columns[0].Width = listViewStevner.Width - Globals.AppScrollBarWidth;
                listViewKlasser.Columns[0].Width = listViewKlasser.Width - Globals.AppScrollBarWidth;
                listViewMKlasser.Columns[0].Width = listViewMKlasser.Width - Globals.AppScrollBarWidth;
                listViewBaneType.Columns[0].Width = listViewBaneType.Width - Globals.AppScrollBarWidth;
                listViewBaneLok.Columns[0].Width = listViewBaneLok.Width - Globals.AppScrollBarWidth;
                listViewBaner.Columns[0].Width = listViewBaner.Width - Globals.AppScrollBarWidth;
                listViewPremiering.Columns[0].Width = listViewPremiering.Width - Globals.AppScrollBarWidth;
                listViewArrangement.Columns[0].Width = listViewArrangement.Width - Globals.AppScrollBarWidth;
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Applies appConfig flags to the controls: the ML exercise id label and text box appear
        /// only when ML support is active, and the live profile combo is usable only when the live
        /// service is active. Called from the constructor and again whenever preferences report a
        /// change.
        /// </summary>
        private void initGuiVals()
        {
            try
            {
                lblArrlMlOvelseId.Visible = appConfig.General.MlSupportActive;
                txtArrMlOvelseId.Visible = appConfig.General.MlSupportActive;

                txtExtStevneNavn.MaxLength = Globals.StevneExtNavnMaxLen;

                if (appConfig.Live.LiveServiceActive)
                {
                    cmbStevneLiveProfil.Enabled = true;
                }
                else
                {
                    cmbStevneLiveProfil.Enabled = false;
                    // With the live service off, the combo is forced back to its first entry so no
                    // live profile stays selected; if the combo were empty this assignment would
                    // throw and the exception would be logged.
                    cmbStevneLiveProfil.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }

        }

        /// <summary>
        /// Each subscription is to a static event, so the handlers may be called from whatever
        /// thread raises the notification; that is why every handler checks InvokeRequired first.
        /// </summary>
        private void initEvents()
        {
            try
            {
                SfpDbWcfCbHandle.baneChange += new dbChange(SfpDbWcfCbHandle_baneChange);
                SfpDbWcfCbHandle.baneLokChange += new dbChange(SfpDbWcfCbHandle_baneLokChange);
                SfpDbWcfCbHandle.baneTypeChange += new dbChange(SfpDbWcfCbHandle_baneTypeChange);
                SfpDbWcfCbHandle.mKlasseChange += new dbChange(SfpDbWcfCbHandle_mKlasseChange);
                SfpDbWcfCbHandle.klasseChange += new dbChange(SfpDbWcfCbHandle_klasseChange);
                SfpDbWcfCbHandle.stevneChange += new dbChange(SfpDbWcfCbHandle_stevneChange);
                SfpDbWcfCbHandle.ovelseDefChange += new dbChange(SfpDbWcfCbHandle_ovelseDefChange);
                SfpDbWcfCbHandle.hovedOvelseChange += new dbChange(SfpDbWcfCbHandle_hovedOvelseChange);
                SfpDbWcfCbHandle.premieringStevneChange += new dbChange(SfpDbWcfCbHandle_premieringStevneChange);
                SfpDbWcfCbHandle.premieringChange += new dbChange(SfpDbWcfCbHandle_premieringChange);
                SfpDbWcfCbHandle.arrangementChange += new dbChange(SfpDbWcfCbHandle_arrangementChange);
                SfpDbWcfCbHandle.importChange += new dbChange(SfpDbWcfCbHandle_importChange);
                
                SfpPreferanser.configChanged += SfpPreferanser_configChanged;
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void SfpPreferanser_configChanged()
        {
            try
            {
                initGuiVals();
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Reloads club data in bind after an import. An id of -1 carries no stevne, so only the
        /// clubs are refreshed. Otherwise the detail panel is redrawn if that stevne is the one
        /// selected, and if it is the active stevne it is fetched again and re-activated, so its
        /// current arrangement id and name are used.
        /// </summary>
        private void SfpDbWcfCbHandle_importChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                // Off the UI thread, the same method is queued on the UI thread with identical
                // arguments and this call returns at once; the queued call then finds
                // InvokeRequired false and does the work. Exceptions from the queued call are
                // caught by its own try block, not this one.
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(SfpDbWcfCbHandle_importChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    bind.initKlubb();
                    if (id != -1)
                    {                        
                        // The Count check guards the SelectedItems[0] access; each list item's Tag
                        // holds its record id as a boxed int.
                        if ((listViewStevner.SelectedItems.Count > 0) && (id == (int)listViewStevner.SelectedItems[0].Tag))
                        {
                            updateStevneGui(id);
                        }
                        if (id == StevneId)
                        {
                            SyneTro.Stevne stevne = dbClient.getStevneById(id);
                            aktiverStevne(stevne.Id, stevne.ArrangementId, stevne.navn);
                        }
                    }
 
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Updates the arrangement list view for Added, Modified and Deleted, then passes every
        /// change type, including ones the list view ignores, on to bind.ArrangementList.
        /// </summary>
        private void SfpDbWcfCbHandle_arrangementChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(SfpDbWcfCbHandle_arrangementChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added) addArrangementListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Modified) updateArrangementListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Deleted) delArrangementListItem(id, name);

                    bind.cmnModifyList(bind.ArrangementList, changeType, id, name);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void SfpDbWcfCbHandle_premieringStevneChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(SfpDbWcfCbHandle_premieringStevneChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Changes the premiering list view only; no bind list is updated, and change types other
        /// than Added, Modified and Deleted are ignored.
        /// </summary>
        private void SfpDbWcfCbHandle_premieringChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(SfpDbWcfCbHandle_premieringChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added) addPremieringListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Modified) updatePremieringListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Deleted) delPremieringListItem(id, name);

                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Same pattern as the premiering handler, applied to the main exercise list view.
        /// </summary>
        private void SfpDbWcfCbHandle_hovedOvelseChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(SfpDbWcfCbHandle_hovedOvelseChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added) addHOvelseListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Modified) updateHOvelseListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Deleted) delHOvelseListItem(id, name);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Same pattern again, applied to the exercise definition list view.
        /// </summary>
        private void SfpDbWcfCbHandle_ovelseDefChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(SfpDbWcfCbHandle_ovelseDefChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 } );
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added) addOvelseListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Modified) updateOvelseListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Deleted) delOvelseListItem(id, name);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// For Modified, the detail panel is redrawn only when exactly one item is selected and its
        /// Tag matches the changed id. For Deleted, the item is removed and the panel cleared
        /// whichever stevne was shown; if the deleted stevne was active, setStevneId(0, 0, ...)
        /// clears the active ids, saves them and notifies subscribers.
        /// </summary>
        private void SfpDbWcfCbHandle_stevneChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(SfpDbWcfCbHandle_stevneChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added) addStevneListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Modified)
                    {
                        updateStevneListItem(id, name);
                        if ((listViewStevner.SelectedItems.Count == 1) && ((int)listViewStevner.SelectedItems[0].Tag == id))
                        {
                            updateStevneGui(id);
                        }
                    }
                    else if (changeType == WelveVio.dbChangeType.Deleted)
                    {
                        delStevneListItem(id, name);
                        clearStevneGui();
                        if (stevneId == id) setStevneId(0, 0, String.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// The three item change types update both the list view and bind.KlasseList. RefreshList
        /// rebuilds only the list view through initKlasseList and leaves bind.KlasseList as it is.
        /// </summary>
        private void SfpDbWcfCbHandle_klasseChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(SfpDbWcfCbHandle_klasseChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added)
                    {
                        addKlasseListItem(id, name);
                        bind.cmnModifyList(bind.KlasseList, changeType, id, name);
                    }
                    else if (changeType == WelveVio.dbChangeType.Modified)
                    {
                        updateKlasseListItem(id, name);
                        bind.cmnModifyList(bind.KlasseList, changeType, id, name);
                    }
                    else if (changeType == WelveVio.dbChangeType.Deleted)
                    {
                        delKlasseListItem(id, name);
                        bind.cmnModifyList(bind.KlasseList, changeType, id, name);
                    }
                    else if (changeType == WelveVio.dbChangeType.RefreshList)
                    {
                        initKlasseList();
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Each item change is applied to the list view and to two bind lists, MklasseList1 and
        /// MKlasseLagList; RefreshList rebuilds only the list view.
        /// </summary>
        private void SfpDbWcfCbHandle_mKlasseChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(SfpDbWcfCbHandle_mKlasseChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added)
                    {
                        addMKlasseListItem(id, name);
                        bind.cmnModifyList(bind.MklasseList1, changeType, id, name);
                        bind.cmnModifyList(bind.MKlasseLagList, changeType, id, name);
                    }
                    else if (changeType == WelveVio.dbChangeType.Modified)
                    {
                        updateMKlasseListItem(id, name);
                        bind.cmnModifyList(bind.MklasseList1, changeType, id, name);
                        bind.cmnModifyList(bind.MKlasseLagList, changeType, id, name);
                    }
                    else if (changeType == WelveVio.dbChangeType.Deleted)
                    {
                        delMKlasseListItem(id, name);
                        bind.cmnModifyList(bind.MklasseList1, changeType, id, name);
                        bind.cmnModifyList(bind.MKlasseLagList, changeType, id, name);
                    }
                    else if (changeType == WelveVio.dbChangeType.RefreshList)
                    {
                        initMKlasseList();
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Both bind lists receive every change because each one is the data source of its own
        /// combo, cmboBaneType and cmboOvBanetype.
        /// </summary>
        private void SfpDbWcfCbHandle_baneTypeChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(SfpDbWcfCbHandle_baneTypeChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added) addBaneTypeListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Modified) updateBaneTypeListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Deleted) delBaneTypeListItem(id, name);

                    bind.cmnModifyList(bind.BaneTypeList, changeType, id, name);
                    bind.cmnModifyList(bind.BaneTypeForOvelseList, changeType, id, name);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Mirrors every change into BaneLokList and BaneLokForStevneList after updating the list
        /// view.
        /// </summary>
        private void SfpDbWcfCbHandle_baneLokChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(SfpDbWcfCbHandle_baneLokChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added) addBaneLokListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Modified) updateBaneLokListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Deleted) delBaneLokListItem(id, name);

                    bind.cmnModifyList(bind.BaneLokList, changeType, id, name);
                    bind.cmnModifyList(bind.BaneLokForStevneList, changeType, id, name);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Changes the track list view only; no bind list is involved.
        /// </summary>
        private void SfpDbWcfCbHandle_baneChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(SfpDbWcfCbHandle_baneChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added) addBaneListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Modified) updateBaneListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Deleted) delBaneListItem(id, name);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// A negative id is ignored and changes nothing. The comparison with StevneId happens
        /// before the static field is overwritten, so switching from 5 to 7 disposes the live sync
        /// worker, while calling again with 7 keeps it running. After that the static ids and the
        /// config are updated, the config is saved, and subscribers are told.
        /// </summary>
        private void setStevneId(int id, int arrId, string msg)
        {
            try
            {
                if (id < 0) return;
                if ((StevneId != id) && (liveSync != null))
                {
                    liveSync.dispose();
                    liveSync = null;
                }
                SfpBaseForm.stevneId = id;
                SfpBaseForm.arrId = arrId;
                this.appConfig.Application.StevneId = id;
                this.appConfig.Application.ArrangementId = arrId;
                // Saved before the event is raised; if saving throws, the static ids have already
                // changed but subscribers are not notified and the exception is only logged.
                confHandle.saveConfig(this.appConfig);
                stevneIdChange?.Invoke(id, arrId, msg);
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// DisplayMember and ValueMember are set before DataSource so the binding uses the Name and
        /// Value properties of the items as soon as it is attached.
        /// </summary>
        private void initRangeringCmbo()
        {
            try
            {
                cmboRangering.DisplayMember = "Name";
                cmboRangering.ValueMember = "Value";
                cmboRangering.DataSource = bind.RangeringList;
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Each sub-initializer has its own try block, so a failure while binding the first combo
        /// still lets the second one be bound.
        /// </summary>
        private void initBaneTypeCmbo()
        {
            try
            {
                initOvBanetypeCmbo();
                initBanetypeCmbo();
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Bound to BaneTypeForOvelseList, which the track type change handler updates together
        /// with BaneTypeList.
        /// </summary>
        private void initOvBanetypeCmbo()
        {
            try
            {
                cmboOvBanetype.DisplayMember = "Name";
                cmboOvBanetype.ValueMember = "Value";
                cmboOvBanetype.DataSource = bind.BaneTypeForOvelseList;
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Bound to BaneTypeList; like the exercise variant, it follows track type changes through
        /// bind without being rebound.
        /// </summary>
        private void initBanetypeCmbo()
        {
            try
            {
                cmboBaneType.DisplayMember = "Name";
                cmboBaneType.ValueMember = "Value";
                cmboBaneType.DataSource = bind.BaneTypeList;
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }
    }
}
