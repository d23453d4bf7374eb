/*
 * Backs a three-tab form for signing people up to a competition (stevne). The first tab places
 * entries (Resultat rows) on numbered stand places within start lags; the second manages the start
 * lags of the current arrangement; the third builds teams (Lag) out of entries. Button handlers
 * write to the server through dbClient and mostly leave the on-screen lists alone; the lists are
 * patched when the server's change callbacks arrive, and each callback handler re-posts itself to
 * the UI thread first. Combo boxes are bound to shared lists in bind, so reloading a list there
 * changes what the combo offers. initData binds the combos and loads the active stevne, a
 * stevneIdChange event repeats that load, and the øvelse and start lag combos decide which stand
 * places are free and which entries are listed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SFP;
using SFP.controls;
using WelveVio;
using SyneTro;
using SfpDbWcfProxy;

namespace SFP.GUI
{
    public partial class SfpPamelding : SfpBaseForm
    {
        /// <summary>
        /// Proxy received by ref from the caller; every read and write in this form goes through
        /// it.
        /// </summary>
        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;
        /// <summary>
        /// Shared binding lists. Each combo box on the form uses one of them as its DataSource, so
        /// clearing or reloading a list here changes the combo's items without rebinding.
        /// </summary>
        private CmnBindData bind;
        /// <summary>
        /// Hovedøvelse id of the last øvelse seen by updatePamLagNStartLag. The value -1, set in
        /// initData and setDefaultValues, forces the next call to reload the start lag list.
        /// </summary>
        private Int32 currHovedOvId;
        /// <summary>
        /// Club id of the arranging club of the active stevne. It is copied at the end of
        /// initStevne and passed to the checkDeltakerMest* and checkResMest* queries. It stays -1
        /// until a stevne has loaded.
        /// </summary>
        private Int32 currArrangorId;
        /// <summary>
        /// The three championship flags of the active stevne, copied in initStevnePamGui. They
        /// decide which checkboxes and team lists are live, and they gate the mestKm, mestDm and
        /// mestNm values written when an entry is saved.
        /// </summary>
        private Boolean stevneKm;
        private Boolean stevneDm;
        private Boolean stevneNm;
        /// <summary>
        /// Last øvelse definition fetched by updatePamLagNStartLag. Its Id and HovedOvelseId drive
        /// the team and start lag reloads.
        /// </summary>
        private SyneTro.OvelseDef currOvelseDefRow;
        /// <summary>
        /// A single generator kept for the form's lifetime. randomSelectStPlass uses it to
        /// preselect a free stand place, so repeated picks come from one sequence.
        /// </summary>
        private System.Random randomSelStPlass;
        /// <summary>
        /// Only General.MlSupportActive is read from it, to show or hide the send button.
        /// </summary>
        private TelleBex.Config appConfig;

        /// <summary>
        /// The ref parameters hand over shared objects; only the references are stored in fields.
        /// </summary>
        public SfpPamelding(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, ref CmnBindData bind, ref TelleBex.Config appConfig)
        {
            // The controls must exist before setListViewProp resizes their columns.
            InitializeComponent();
            this.setListViewProp();
            // appConfig has to be stored before the last line of the constructor reads it.
            this.appConfig = appConfig;
            this.dbClient = dbClient;
            this.bind = bind;
            this.randomSelStPlass = new System.Random();
            // currArrangorId stays -1 and all championship flags stay off until initStevne has
            // read a stevne row.
            this.currArrangorId = -1;
            this.stevneKm = false;
            this.stevneDm = false;
            this.stevneNm = false;
            // Order: first the event subscriptions, then initData binds the combos and loads the
            // active stevne, and last the button visibility is applied once, as a configChanged
            // event would.
            initEvents();
            this.initData();
            SfpPreferanser_configChanged();
        }

        /// <summary>
        /// Stretches the one column of each single-column list to the list width less
        /// Globals.AppScrollBarWidth. With the designer width of 188, the column becomes 188 minus
        /// that value, so the row text uses the whole list without a horizontal scrollbar.
        /// </summary>
        private void setListViewProp()
        {
            try
            {
                this.listViewStartLag.Columns[0].Width = this.listViewStartLag.Width - Globals.AppScrollBarWidth;
                this.listViewLag.Columns[0].Width = this.listViewLag.Width - Globals.AppScrollBarWidth;
                this.listViewPamDeltakere.Columns[0].Width = this.listViewPamDeltakere.Width - Globals.AppScrollBarWidth;
            }
            catch (Exception err)
            {
                errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Every subscription here is to a static event, so it stays attached to this instance as
        /// long as the publisher holds it. The db callbacks can come in off the UI thread, so every
        /// handler below checks InvokeRequired and re-posts itself before it touches any control.
        /// </summary>
        private void initEvents()
        {
            SfpConfig.stevneIdChange += new WelveVio.idChange(SfpConfig_stevneIdChange);
            SfpPreferanser.configChanged += new notify(SfpPreferanser_configChanged);

            // The SfpDbWcfCbHandle events share one signature: a change type, an id, a name and
            // two extra ints. Each handler gives the extras its own meaning, noted at the handler.
            SfpDbWcfProxy.SfpDbWcfCbHandle.lagChange += new dbChange(SfpDbWcfCbHandle_lagChange);
            SfpDbWcfProxy.SfpDbWcfCbHandle.startLagChange += new dbChange(SfpDbWcfCbHandle_startLagChange);
            SfpDbWcfProxy.SfpDbWcfCbHandle.deltakerChange += new dbChange(SfpDbWcfCbHandle_deltakerChange);
            SfpDbWcfProxy.SfpDbWcfCbHandle.hovedOvelseChange += new dbChange(SfpDbWcfCbHandle_hovedOvelseChange);
            SfpDbWcfProxy.SfpDbWcfCbHandle.ovelseDefChange += new dbChange(SfpDbWcfCbHandle_ovelseDefChange);
            SfpDbWcfProxy.SfpDbWcfCbHandle.resultatChange += new dbChange(SfpDbWcfCbHandle_resultatChange);
            SfpDbWcfProxy.SfpDbWcfCbHandle.lagContChange += new dbChange(SfpDbWcfCbHandle_lagContChange);
            SfpDbWcfProxy.SfpDbWcfCbHandle.startLagContChange += new dbChange(SfpDbWcfCbHandle_startLagContChange);
            SfpDbWcfProxy.SfpDbWcfCbHandle.importChange += new dbChange(SfpDbWcfCbHandle_importChange);

            // The club picker dialog reports through static events, so subscribing once here
            // covers every SfpSelectKlubb opened from the context menu.
            SfpSelectKlubb.sendError += new WelveVio.message(SfpSelectKlubb_sendError);
            SfpSelectKlubb.sendInfo += new WelveVio.message(SfpSelectKlubb_sendInfo);
        }

        /// <summary>
        /// Shows the send button only while MlSupportActive is on. It runs once from the
        /// constructor and again on every configChanged.
        /// </summary>
        private void SfpPreferanser_configChanged()
        {
            try
            {
                btnPamML.Visible = appConfig.General.MlSupportActive;
            }
            catch (Exception err)
            {
                errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Any import event, whatever its type or ids, reloads the whole participant list with an
        /// empty search, no matter what txtPamSearchDelt holds.
        /// </summary>
        private void SfpDbWcfCbHandle_importChange(dbChangeType changeType, Int32 id, String name, Int32 extraId1, Int32 extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // BeginInvoke queues the same call with the same arguments on the UI thread
                    // and returns at once. The queued call then finds InvokeRequired false and
                    // takes the else branch. Every callback handler and list helper below follows
                    // this pattern.
                    dbChange delegateMethod = new dbChange(SfpDbWcfCbHandle_importChange);
                    this.BeginInvoke(delegateMethod, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    this.initListViewPamDeltakere(string.Empty);
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Info messages from the club picker are dropped; only its errors reach the log.
        /// </summary>
        private void SfpSelectKlubb_sendInfo(string msg)
        {
        }

        private void SfpSelectKlubb_sendError(string msg)
        {
            this.errorLog(msg);
        }

        /// <summary>
        /// Team membership changes. id is the entry (resultat) id and extraId2 the team id.
        /// extraId2 is compared with the Tag of the one selected team, so only the member list on
        /// screen is touched, and nothing happens unless exactly one team is selected.
        /// </summary>
        void SfpDbWcfCbHandle_lagContChange(dbChangeType changeType, Int32 id, String name, Int32 extraId1, Int32 extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateMethod = new dbChange(SfpDbWcfCbHandle_lagContChange);
                    this.BeginInvoke(delegateMethod, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    // A new member is shown only when its team is the selected one;
                    // initLagListDelt then reloads that team's members in full.
                    if (changeType == dbChangeType.INSERT)
                    {
                        if (this.listViewLag.SelectedItems.Count == 1)
                        {
                            if ((Int32)this.listViewLag.SelectedItems[0].Tag == extraId2)
                            {
                                this.initLagListDelt(id, name);
                            }
                        }
                    }
                    else if (changeType == dbChangeType.UPDATE)
                    {
                        // For UPDATE, extraId1 picks the action. -1 is ignored. 0 removes the
                        // entry from the shown team. 1 reloads the shown team if it is the changed
                        // one. 2 reloads whatever team is selected.
                        if (extraId1 == -1)
                        {
                            return;
                        }
                        if (this.listViewLag.SelectedItems.Count == 1)
                        {
                            if (extraId1 == 0)
                            {
                                if ((Int32)this.listViewLag.SelectedItems[0].Tag == extraId2)
                                {
                                    this.delLagListDeltItem(id, name);
                                }
                            }
                            else if (extraId1 == 1)
                            {
                                if ((Int32)this.listViewLag.SelectedItems[0].Tag == extraId2)
                                {
                                    this.initLagListDelt(id, name);
                                }
                            }
                            else if (extraId1 == 2)
                            {
                                // Code 2 skips the team id check, so the selected team's members
                                // are reloaded from the server even when extraId2 names another
                                // team.
                                this.initLagListDelt(id, name);
                            }
                        }
                    }
                    else if (changeType == dbChangeType.DELETE)
                    {
                        // A deleted membership removes the row by entry id, but only while its
                        // team is on screen.
                        if (this.listViewLag.SelectedItems.Count == 1)
                        {
                            if ((Int32)this.listViewLag.SelectedItems[0].Tag == extraId2)
                            {
                                this.delLagListDeltItem(id, name);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Entry changes for the Påmelding list. For most change types, name holds the start lag id
        /// as text; it is parsed and compared with the selected start lag, so entries of other
        /// start lags are ignored. Example: name "17" with start lag 17 selected applies the
        /// change; "17" with 18 selected, or a name that does not parse, does nothing.
        /// </summary>
        void SfpDbWcfCbHandle_resultatChange(dbChangeType changeType, Int32 id, String name, Int32 extraId1, Int32 extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateMethod = new dbChange(SfpDbWcfCbHandle_resultatChange);
                    this.BeginInvoke(delegateMethod, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == dbChangeType.INSERT)
                    {
                        // Only positive entry ids are handled, for every change type.
                        if (id > 0)
                        {
                            Int32 idTemp = 0;
                            if (Int32.TryParse(name, out idTemp))
                            {
                                if (this.cmboPamStartLag.SelectedValue != null)
                                {
                                    if ((Int32)this.cmboPamStartLag.SelectedValue == idTemp)
                                    {
                                        this.addPamListItem(id, name);
                                    }
                                }
                            }
                        }
                    }
                    else if (changeType == dbChangeType.UPDATE)
                    {
                        if (id > 0)
                        {
                            // extraId1 1 refreshes the row's cells from the server. extraId1 2
                            // carries a new pelnetiaId in extraId2 and skips the start lag check;
                            // updatePamListItemStevnePelnetiaId only changes rows already in the
                            // list.
                            if (extraId1 == 1)
                            {
                                Int32 idTemp = 0;
                                if (Int32.TryParse(name, out idTemp))
                                {
                                    if (this.cmboPamStartLag.SelectedValue != null)
                                    {
                                        if ((Int32)this.cmboPamStartLag.SelectedValue == idTemp)
                                        {
                                            this.updatePamListItem(id, name);
                                        }
                                    }
                                }
                            }
                            else if (extraId1 == 2)
                            {
                                this.updatePamListItemStevnePelnetiaId(id, extraId2);
                            }
                        }
                    }
                    else if (changeType == dbChangeType.UPDATE1)
                    {
                        // UPDATE1 is a stand place move. extraId1 is the old number and extraId2
                        // the new one, and the two also change places in the free stand place
                        // list.
                        if (id > 0)
                        {
                            Int32 idTemp = 0;
                            if (Int32.TryParse(name, out idTemp))
                            {
                                if (this.cmboPamStartLag.SelectedValue != null)
                                {
                                    if ((Int32)this.cmboPamStartLag.SelectedValue == idTemp)
                                    {
                                        this.updatePamListItemSkiveNr(id, extraId1, extraId2);
                                    }
                                }
                            }
                        }
                    }
                    else if (changeType == dbChangeType.DELETE)
                    {
                        // On DELETE, extraId1 is the stand place the entry held, and
                        // delPamListItem hands it back to the free list.
                        if (id > 0)
                        {
                            Int32 idTemp = 0;
                            if (Int32.TryParse(name, out idTemp))
                            {
                                if (this.cmboPamStartLag.SelectedValue != null)
                                {
                                    if ((Int32)this.cmboPamStartLag.SelectedValue == idTemp)
                                    {
                                        this.delPamListItem(id, name, extraId1);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Øvelse definition changes. An insert reloads the entry øvelse list for the active stevne
        /// from the server. Updates and deletes patch both the entry øvelse list and the team
        /// øvelse list by id.
        /// </summary>
        void SfpDbWcfCbHandle_ovelseDefChange(dbChangeType changeType, Int32 id, String name, Int32 extraId1, Int32 extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateMethod = new dbChange(SfpDbWcfCbHandle_ovelseDefChange);
                    this.BeginInvoke(delegateMethod, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == dbChangeType.INSERT)
                    {
                        bind.initStOvelseDef(SfpConfig.stevneId);                        
                    }
                    else if (changeType == dbChangeType.UPDATE)
                    {
                        bind.cmnModifyList(bind.StOvelseDefList, changeType, id, name);
                        bind.cmnModifyList(bind.StOvelseDefLagList, changeType, id, name);
                    }
                    else if (changeType == dbChangeType.DELETE)
                    {
                        bind.cmnModifyList(bind.StOvelseDefList, changeType, id, name);
                        bind.cmnModifyList(bind.StOvelseDefLagList, changeType, id, name);
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// A new hovedøvelse is added only while a stevne is active (stevneId above 0) and the
        /// server confirms it belongs to that stevne. Updates and deletes go to the list by id
        /// without that check.
        /// </summary>
        void SfpDbWcfCbHandle_hovedOvelseChange(dbChangeType changeType, Int32 id, String name, Int32 extraId1, Int32 extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateMethod = new dbChange(SfpDbWcfCbHandle_hovedOvelseChange);
                    this.BeginInvoke(delegateMethod, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == dbChangeType.INSERT)
                    {
                        if (SfpConfig.stevneId > 0)
                        {
                            if (dbClient.checkHovedOvelseByStevneId(id, SfpConfig.stevneId))
                            {
                                bind.cmnModifyList(bind.StHovedOvelseList, changeType, id, name);
                            }
                        }
                    }
                    else if (changeType == dbChangeType.UPDATE)
                    {
                        bind.cmnModifyList(bind.StHovedOvelseList, changeType, id, name);
                    }
                    else if (changeType == dbChangeType.DELETE)
                    {
                        bind.cmnModifyList(bind.StHovedOvelseList, changeType, id, name);
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        void SfpDbWcfCbHandle_deltakerChange(dbChangeType changeType, Int32 id, String name, Int32 extraId1, Int32 extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateMethod = new dbChange(SfpDbWcfCbHandle_deltakerChange);
                    this.BeginInvoke(delegateMethod, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == dbChangeType.INSERT)
                    {
                        // extraId1 is the person's club id. The row is shown when it matches the
                        // club filter or all are shown, and the tooltip's club name costs one
                        // extra server call. "All" is read first: Mono's combo drops its
                        // selection whenever its bound list changes.
                        if (this.chkPamVisAlle.Checked || extraId1 == (Int32)this.cmboPamKlubb.SelectedValue)
                        {
                            // One extra server call per event fetches the club row, whose name
                            // becomes the row's tooltip.
                            Klubb klubbRow = dbClient.getKlubbById(extraId1);
                            this.addSkytterListItem(id, name, klubbRow.navn);
                        }
                    }
                    else if (changeType == dbChangeType.UPDATE)
                    {
                        if (this.chkPamVisAlle.Checked || extraId1 == (Int32)this.cmboPamKlubb.SelectedValue)
                        {
                            Klubb klubbRow = dbClient.getKlubbById(extraId1);
                            this.updateSkytterListItem(id, name, klubbRow.navn);
                        }
                    }
                    else if (changeType == dbChangeType.DELETE)
                    {
                        // A delete removes the row by id whatever the filter; delSkytterListItem
                        // does nothing when the id is not listed.
                        this.delSkytterListItem(id, name);
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Start lag changes update the Startlag tab list and the start lag combo on the Påmelding
        /// tab. extraId2 is a hovedøvelse id. The combo holds only start lags of the hovedøvelse of
        /// the selected øvelse, so checkOvelseDefByHovedOvId decides whether the change concerns
        /// it.
        /// </summary>
        void SfpDbWcfCbHandle_startLagChange(dbChangeType changeType, Int32 id, String name, Int32 extraId1, Int32 extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateMethod = new dbChange(SfpDbWcfCbHandle_startLagChange);
                    this.BeginInvoke(delegateMethod, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == dbChangeType.INSERT)
                    {
                        // A new start lag always goes into the tab list. If it belongs to the
                        // shown hovedøvelse, the combo list is reloaded with extraId1 in the
                        // argument that updatePamLagNStartLag fills with SfpConfig.arrId, and the
                        // free stand places are recomputed. With no øvelse selected, the cast
                        // throws after the row was added, and the catch logs it.
                        this.addStartLagListItem(id, name);
                        if (dbClient.checkOvelseDefByHovedOvId((Int32)cmboPamOvelse.SelectedValue, extraId2))
                        {
                            bind.initStHoStartLag(extraId1, extraId2);
                            this.initCmboStPlass();
                        }
                    }
                    else if (changeType == dbChangeType.UPDATE)
                    {
                        // An update keeps the combo list in step with the start lag's hovedøvelse.
                        // It is inserted if it now belongs and was missing, updated if it was
                        // there, and removed if it no longer belongs. Example: moving start lag 5
                        // to another hovedøvelse drops it from the combo.
                        this.updateStartLagListItem(id, name);
                        if (dbClient.checkOvelseDefByHovedOvId((Int32)cmboPamOvelse.SelectedValue, extraId2))
                        {
                            if (bind.cmnIdExist(bind.StHoStartLagList, id))
                            {
                                bind.cmnModifyList(bind.StHoStartLagList, changeType, id, name);
                            }
                            else
                            {
                                bind.cmnModifyList(bind.StHoStartLagList, dbChangeType.INSERT, id, name);
                            }
                        }
                        else
                        {
                            bind.cmnModifyList(bind.StHoStartLagList, dbChangeType.DELETE, id, name);
                        }
                    }
                    else if (changeType == dbChangeType.DELETE)
                    {
                        // A delete removes the start lag from both the tab list and the combo
                        // list.
                        this.delStartLagListItem(id, name);
                        bind.cmnModifyList(bind.StHoStartLagList, changeType, id, name);
                    }
                    else if (changeType == dbChangeType.ARR_ID_CHANGE)
                    {
                        // ARR_ID_CHANGE rebuilds the tab list from SfpConfig.arrId. When an øvelse
                        // is selected, it also rebuilds the combo list for extraId1 and that
                        // øvelse's hovedøvelse, then the stand places and the entry list.
                        this.initStartLagList();
                        if (cmboPamOvelse.SelectedValue != null)
                        {
                            SyneTro.OvelseDef ovelseDefRow = this.dbClient.getOvelseDefById((Int32)this.cmboPamOvelse.SelectedValue);
                            bind.initStHoStartLag(extraId1, ovelseDefRow.HovedOvelseId);
                            this.initCmboStPlass();
                            this.initListViewPam();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// extraId1 is the start lag id, and only changes for the selected start lag are applied.
        /// On delete, extraId2 is the stand place to free; on insert, the entry is fetched by id
        /// and added.
        /// </summary>
        void SfpDbWcfCbHandle_startLagContChange(dbChangeType changeType, Int32 id, String name, Int32 extraId1, Int32 extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateMethod = new dbChange(SfpDbWcfCbHandle_startLagContChange);
                    this.BeginInvoke(delegateMethod, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == dbChangeType.DELETE)
                    {
                        if (this.cmboPamStartLag.SelectedValue != null)
                        {
                            if ((Int32)this.cmboPamStartLag.SelectedValue == extraId1)
                            {
                                this.delPamListItem(id, name, extraId2);
                            }
                        }
                    }
                    else if (changeType == dbChangeType.INSERT)
                    {
                        if (this.cmboPamStartLag.SelectedValue != null)
                        {
                            if ((Int32)this.cmboPamStartLag.SelectedValue == extraId1)
                            {
                                this.addPamListItem(id, name);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Team changes for the Lag tab list and both team combos on the Påmelding tab.
        /// </summary>
        void SfpDbWcfCbHandle_lagChange(dbChangeType changeType, Int32 id, String name, Int32 extraId1, Int32 extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateMethod = new dbChange(SfpDbWcfCbHandle_lagChange);
                    this.BeginInvoke(delegateMethod, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == dbChangeType.INSERT)
                    {
                        // Adds and selects the new team, then reloads both team combos with
                        // extraId1 and extraId2 as the stevne and øvelse arguments.
                        this.addLagListItem(id, name);
                        this.updateLagBindLists(extraId1, extraId2);
                    }
                    else if (changeType == dbChangeType.UPDATE)
                    {
                        // An update is acted on only when extraId1 has exactly four decimal
                        // digits, and a fourth digit of '1' renames the list row. Example: 1001
                        // reloads the combos, renames the row and, if the team is selected,
                        // reloads its details. 1000 does the same without the rename. 101 is only
                        // three digits and is ignored.
                        char[] inData = extraId1.ToString().ToCharArray();
                        if (inData.Length == 4)
                        {
                            if (cmboPamOvelse.SelectedValue != null)
                            {
                                // The team combos are rebuilt for the selected øvelse, not for the
                                // team's own øvelse.
                                updateLagBindLists(StevneId, (Int32)cmboPamOvelse.SelectedValue);
                            }
                            if (inData[3].Equals('1'))
                            {
                                this.updateLagListItem(id, name);
                            }
                            if (this.listViewLag.SelectedItems.Count == 1)
                            {
                                if ((Int32)this.listViewLag.SelectedItems[0].Tag == id)
                                {
                                    this.updateSelectedLag();
                                }
                            }
                        }
                    }
                    else if (changeType == dbChangeType.DELETE)
                    {
                        // A deleted team leaves the tab list and both team combo lists.
                        this.delLagListItem(id, name);
                        bind.cmnModifyList(bind.StOdLagList1, changeType, id, name);
                        bind.cmnModifyList(bind.StOdLagList2, changeType, id, name);
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        private void SfpConfig_stevneIdChange(int id, int aId, String str)
        {
            try
            {
                // Both ids are stored in SfpConfig before initStevne, which reads them.
                SfpConfig.stevneId = id;

                SfpConfig.arrId = aId;

                this.initStevne();
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        
        #region: Init functions          

        /// <summary>
        /// Binds every combo to its list in bind before anything fills the lists, then loads the
        /// participants and finally the active stevne.
        /// </summary>
        private void initData()
        {
            try
            {
                // -1 matches no hovedøvelse id, so the first updatePamLagNStartLag reloads start
                // lags.
                this.currHovedOvId = -1;

                this.bindPamKlasseCmbo();
                this.bindPamMKlasseCmbo1();
                this.bindPamMKlasseCmbo2();
                this.bindPamLagMKlasseCmbo();

                this.bindPamKlubbCmbo();
                this.bindStPlassCmbo();
                // The participant list does not depend on the stevne, so it loads here with no
                // search text.
                initListViewPamDeltakere(String.Empty);

                this.bindHOvelseCmbo();
                this.bindLagOvelseCmbo();
                this.bindPamOvelseCmbo();
                this.bindPamLagCmbo1();
                this.bindPamLagCmbo2();
                this.bindPamStartLagCmbo();

                // initStevne fills the lists bound above; the combos pick up the new items through
                // their bindings.
                this.initStevne();
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Reloads everything that depends on the active stevne. Nothing happens for a stevneId of
        /// -1 or below. For any other id, setDefaultValues resets the form first, even if the
        /// stevne then turns out not to exist.
        /// </summary>
        private void initStevne()
        {
            try
            {
                if (SfpConfig.stevneId > -1)
                {
                    this.setDefaultValues();
                    if (dbClient.checkStevneById(SfpConfig.stevneId))
                    {
                        SyneTro.Stevne stevneRow = dbClient.getStevneById(SfpConfig.stevneId);

                        // Enables or disables the Lag tab inputs for the stevne's championships
                        // before the team list loads.
                        initStevneLagGui(stevneRow);

                        initLagList();

                        // Start lags are loaded by SfpConfig.arrId, which SfpConfig_stevneIdChange
                        // stores together with the stevne id.
                        this.initStartLagList();

                        // Both pickers take the stevne date as the default for a new start lag;
                        // the date picker shows the date part and the time picker the time part.
                        this.dtpStartLagDato.Value = stevneRow.dato;
                        this.dtpStartLagTid.Value = stevneRow.dato;

                        // This must run before the lists below load, because updateLag1BindLists
                        // and updateLag2BindLists read the stevneKm, stevneDm and stevneNm flags
                        // it sets.
                        this.initStevnePamGui(stevneRow);

                        bind.initStHovedOvelse(SfpConfig.stevneId);
                        bind.initStOvelseDef(SfpConfig.stevneId);
                        // setDefaultValues has reset currHovedOvId to -1, so this returns true
                        // whenever an øvelse is selected, and stand places and entries reload.
                        if (updatePamLagNStartLag())
                        {
                            this.initCmboStPlass();
                            this.initListViewPam();
                        }
                        this.listViewPamDeltakere.SelectedItems.Clear();
                        // Set last, so the lines above still see the previous stevne's arranger
                        // id.
                        currArrangorId = stevneRow.KlubbId;
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Enables the Lag tab only for championship stevner and presets the championship radio. NM
        /// wins over KM and DM and is then the only enabled choice. With both KM and DM, either can
        /// be picked and KM is preselected. With only one of them, only that radio is enabled. With
        /// no championship, every input and button on the tab is disabled, and KM is left checked.
        /// </summary>
        private void initStevneLagGui(SyneTro.Stevne stevne)
        {
            try
            {
                if (stevne.mestKm || stevne.mestDm || stevne.mestNm)
                {
                    this.txtLagNavn.Enabled = true;
                    this.cmboLagOvelse.Enabled = true;
                    this.cmboLagKlasse.Enabled = true;
                    this.btnLagLagre.Enabled = true;
                    this.btnLagNy.Enabled = true;
                    this.btnLagSlett.Enabled = true;
                    this.btnLagDeltakereNy.Enabled = true;
                    this.btnLagDeltakereSlett.Enabled = true;
                    if (stevne.mestNm)
                    {
                        this.radNm.Enabled = true;
                        this.radNm.Checked = true;
                        this.radKm.Enabled = false;
                        this.radKm.Checked = false;
                        this.radDm.Enabled = false;
                        this.radDm.Checked = false;
                        this.chkMixLag.Enabled = true;
                    }
                    else
                    {
                        this.radNm.Enabled = false;
                        this.radNm.Checked = false;
                        if (stevne.mestKm && stevne.mestDm)
                        {
                            this.radKm.Enabled = true;
                            this.radKm.Checked = true;
                            this.radDm.Enabled = true;
                            this.radDm.Checked = false;
                            this.chkMixLag.Enabled = true;
                        }
                        else if (stevne.mestKm)
                        {
                            this.radKm.Enabled = true;
                            this.radKm.Checked = true;
                            this.radDm.Enabled = false;
                            this.radDm.Checked = false;
                            this.chkMixLag.Enabled = true;
                        }
                        else if (stevne.mestDm)
                        {
                            this.radKm.Enabled = false;
                            this.radKm.Checked = false;
                            this.radDm.Enabled = true;
                            this.radDm.Checked = true;
                            this.chkMixLag.Enabled = true;
                        }
                    }
                }
                else
                {
                    this.txtLagNavn.Enabled = false;
                    this.cmboLagOvelse.Enabled = false;
                    this.cmboLagKlasse.Enabled = false;
                    this.radKm.Checked = true;
                    this.radKm.Enabled = false;
                    this.radDm.Checked = false;
                    this.radDm.Enabled = false;
                    this.radNm.Checked = false;
                    this.radNm.Enabled = false;
                    this.chkMixLag.Enabled = false;
                    this.chkMixLag.Checked = false;
                    this.btnLagLagre.Enabled = false;
                    this.btnLagNy.Enabled = false;
                    this.btnLagSlett.Enabled = false;
                    this.btnLagDeltakereNy.Enabled = false;
                    this.btnLagDeltakereSlett.Enabled = false;
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Copies the championship flags and sets the Påmelding inputs to match. Both championship
        /// class combos start at the class named Globals.KlasseNone, whose id is looked up on the
        /// server by name.
        /// </summary>
        private void initStevnePamGui(SyneTro.Stevne stevne)
        {
            try
            {
                stevneKm = stevne.mestKm;
                stevneDm = stevne.mestDm;
                stevneNm = stevne.mestNm;
                this.chkKm.Enabled = stevne.mestKm;
                this.chkDm.Enabled = stevne.mestDm;
                this.cmboPamKlasse.Enabled = true;

                Int32 mklasseand = dbClient.getMklasseByNavn(Globals.KlasseNone).Id;
                this.cmboPamMestKlasse1.SelectedValue = mklasseand;
                this.cmboPamMestKlasse2.SelectedValue = mklasseand;
                // In an NM stevne, the normal class is fixed to KlasseNone and disabled, and the
                // KM/NM checkbox is forced on and locked, so every entry uses slot 1. Setting
                // Checked also fires chkKm_CheckedChanged, which enables the team checkbox and
                // class combo as these lines do.
                if (stevne.mestNm)
                {
                    this.setKlasseCmboVal(Globals.KlasseNone);
                    this.cmboPamKlasse.Enabled = false;
                    this.cmboPamMestKlasse1.Enabled = true;
                    this.chkKm.Enabled = false;
                    this.chkKm.Checked = true;
                    this.chkPamLag1.Enabled = true;
                    this.chkPamLag1.Checked = false;
                    this.cmboPamLag1.Enabled = false;
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }
        #endregion

        // Bind to db functions.
        #region

        public void bindPamKlasseCmbo()
        {
            // Each bind* method sets DisplayMember and ValueMember before DataSource, so the combo
            // binds once with the right members. The list items expose Name for display and Value
            // for the id.
            try
            {
                this.cmboPamKlasse.DisplayMember = "Name";
                this.cmboPamKlasse.ValueMember = "Value";
                this.cmboPamKlasse.DataSource = this.bind.KlasseList;
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// The stand place combo shows the free places that initCmboStPlass and the entry callbacks
        /// keep in bind.StPlassList.
        /// </summary>
        public void bindStPlassCmbo()
        {
            try
            {
                this.cmboPamStandPlass.DisplayMember = "Name";
                this.cmboPamStandPlass.ValueMember = "Value";
                this.cmboPamStandPlass.DataSource = this.bind.StPlassList;
                this.keepCmboPosition(this.cmboPamStandPlass);
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        public void bindPamMKlasseCmbo1()
        {
            try
            {
                this.cmboPamMestKlasse1.DisplayMember = "Name";
                this.cmboPamMestKlasse1.ValueMember = "Value";
                this.cmboPamMestKlasse1.DataSource = this.bind.MklasseList1;
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        public void bindPamMKlasseCmbo2()
        {
            try
            {
                this.cmboPamMestKlasse2.DisplayMember = "Name";
                this.cmboPamMestKlasse2.ValueMember = "Value";
                this.cmboPamMestKlasse2.DataSource = this.bind.MklasseList2;
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        public void bindPamLagMKlasseCmbo()
        {
            try
            {
                this.cmboLagKlasse.DisplayMember = "Name";
                this.cmboLagKlasse.ValueMember = "Value";
                this.cmboLagKlasse.DataSource = this.bind.MKlasseLagList;
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        public void bindPamKlubbCmbo()
        {
            try
            {
                this.cmboPamKlubb.DisplayMember = "Name";
                this.cmboPamKlubb.ValueMember = "Value";
                this.cmboPamKlubb.DataSource = this.bind.KlubbList;
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Team combo for slot 1 (KM or NM teams). Its list is filled by updateLag1BindLists and
        /// emptied by setDefaultValues.
        /// </summary>
        public void bindPamLagCmbo1()
        {
            try
            {
                this.cmboPamLag1.DisplayMember = "Name";
                this.cmboPamLag1.ValueMember = "Value";
                this.cmboPamLag1.DataSource = this.bind.StOdLagList1;
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Team combo for slot 2 (DM teams), filled by updateLag2BindLists.
        /// </summary>
        public void bindPamLagCmbo2()
        {
            try
            {
                this.cmboPamLag2.DisplayMember = "Name";
                this.cmboPamLag2.ValueMember = "Value";
                this.cmboPamLag2.DataSource = this.bind.StOdLagList2;
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Start lag combo; its list holds only the start lags of the hovedøvelse picked through
        /// the øvelse combo.
        /// </summary>
        public void bindPamStartLagCmbo()
        {
            try
            {
                this.cmboPamStartLag.DisplayMember = "Name";
                this.cmboPamStartLag.ValueMember = "Value";
                this.cmboPamStartLag.DataSource = this.bind.StHoStartLagList;
                this.keepCmboPosition(this.cmboPamStartLag);
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        public void bindLagOvelseCmbo()
        {
            try
            {
                this.cmboLagOvelse.DisplayMember = "Name";
                this.cmboLagOvelse.ValueMember = "Value";
                this.cmboLagOvelse.DataSource = this.bind.StOvelseDefLagList;
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// The Startlag tab's hovedgruppering combo lists the hovedøvelser of the active stevne.
        /// </summary>
        public void bindHOvelseCmbo()
        {
            try
            {
                this.cmboStartLagGruppe.DisplayMember = "Name";
                this.cmboStartLagGruppe.ValueMember = "Value";
                this.cmboStartLagGruppe.DataSource = this.bind.StHovedOvelseList;
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        public void bindPamOvelseCmbo()
        {
            try
            {
                this.cmboPamOvelse.DisplayMember = "Name";
                this.cmboPamOvelse.ValueMember = "Value";
                this.cmboPamOvelse.DataSource = this.bind.StOvelseDefList;
                this.keepCmboPosition(this.cmboPamOvelse);
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }
        #endregion

        // Skytter list view for pameldtake funcions.
        #region
        public void initListViewPamDeltakere(String searchText)
        {
            try
            {
                // Refills the participant list from the server. Each row shows "enavn, fnavn",
                // keeps the deltaker id in Tag for btnPamNy and the update and delete helpers, and
                // has the club name as its tooltip.
                Cursor.Current = Cursors.WaitCursor;
                this.listViewPamDeltakere.BeginUpdate();
                this.listViewPamDeltakere.Items.Clear();
                List<DeltakerViewKlubb> deltakerList = new List<DeltakerViewKlubb>();
                // Club id 0 is sent when all persons are shown. Otherwise the selected club's id
                // is sent; that cast throws with no club selected, and the catch logs it.
                if (this.chkPamVisAlle.Checked)
                {
                    deltakerList = this.dbClient.getDeltakerKlubbView(searchText, 0);
                }
                else
                {
                    deltakerList = this.dbClient.getDeltakerKlubbView(searchText, (Int32)this.cmboPamKlubb.SelectedValue);
                }

                foreach (DeltakerViewKlubb deltakerRow in deltakerList)
                {
                    ListViewItem lvi = new ListViewItem(deltakerRow.enavn + ", " + deltakerRow.fnavn);
                    lvi.Tag = deltakerRow.Id;
                    lvi.ToolTipText = deltakerRow.klubbNavn;
                    this.listViewPamDeltakere.Items.Add(lvi);
                }
                // EndUpdate repaints once after all rows are in, instead of once per row.
                this.listViewPamDeltakere.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Adds a participant pushed by the server and makes it the only selected row.
        /// </summary>
        private void addSkytterListItem(Int32 id, String name, String klubbName)
        {
            try
            {
                if (this.listViewPamDeltakere.InvokeRequired)
                {
                    setInfoCallback2 d = new setInfoCallback2(addSkytterListItem);
                    this.BeginInvoke(d, new object[] { id, name, klubbName });
                }
                else
                {
                    ListViewItem lvi = new ListViewItem(name);
                    lvi.Tag = id;
                    lvi.ToolTipText = klubbName;
                    // Mono leaves the other rows selected while the view has not been shown.
                    foreach (ListViewItem other in this.listViewPamDeltakere.Items)
                    {
                        other.Selected = false;
                    }
                    lvi.Selected = true;
                    this.listViewPamDeltakere.Items.Add(lvi);
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// The Tag is an object, so ids are compared as strings. The loop stops at the first match,
        /// so each deltaker is expected only once in the list.
        /// </summary>
        private void delSkytterListItem(Int32 id, String name)
        {
            try
            {
                if (this.listViewPamDeltakere.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(delSkytterListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    foreach (ListViewItem lvi in this.listViewPamDeltakere.Items)
                    {
                        if (lvi.Tag.ToString().Equals(id.ToString()))
                        {
                            this.listViewPamDeltakere.Items.Remove(lvi);
                            break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Changes the row text and club tooltip of a listed participant; a participant not in the
        /// list stays out.
        /// </summary>
        private void updateSkytterListItem(Int32 id, String name, String klubbName)
        {
            try
            {
                if (this.listViewPamDeltakere.InvokeRequired)
                {
                    setInfoCallback2 d = new setInfoCallback2(updateSkytterListItem);
                    this.BeginInvoke(d, new object[] { id, name, klubbName });
                }
                else
                {
                    foreach (ListViewItem lvi in this.listViewPamDeltakere.Items)
                    {
                        if (lvi.Tag.ToString().Equals(id.ToString()))
                        {
                            lvi.Text = name;
                            lvi.ToolTipText = klubbName;
                            break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        #endregion

        /// <summary>
        /// With all persons shown, the club filter is disabled and the tooltips carry each person's
        /// club; when filtering by club, the tooltips are off. Either way the list reloads with the
        /// current search text.
        /// </summary>
        private void chkPamVisAlle_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkPamVisAlle.Checked)
                {
                    this.cmboPamKlubb.Enabled = false;
                    this.listViewPamDeltakere.ShowItemToolTips = true;
                }
                else
                {
                    this.cmboPamKlubb.Enabled = true;
                    this.listViewPamDeltakere.ShowItemToolTips = false;
                }
                initListViewPamDeltakere(this.txtPamSearchDelt.Text);
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Searches start at two characters: "" reloads everyone, "H" leaves the list as it was,
        /// and "Ha" queries the server.
        /// </summary>
        private void txtPamSearchDelt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.txtPamSearchDelt.Text.Equals(String.Empty))
                {
                    this.initListViewPamDeltakere(String.Empty);
                }
                else if (this.txtPamSearchDelt.Text.Length >= 2)
                {
                    this.initListViewPamDeltakere(this.txtPamSearchDelt.Text);
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Selecting all the text lets the next keystroke replace the old search.
        /// </summary>
        private void txtPamSearchDelt_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtPamSearchDelt.SelectAll();
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }
        
        #region: Tab 2 Lag:
        private void initLagList()
        {
            try
            {
                // clearLagGui also clears the member list and selection, so no stale team stays on
                // screen while the list is refilled.
                this.clearLagGui();
                this.listViewLag.Items.Clear();
                // Lists the teams of the active stevne, with each Tag holding the team id.
                List<SyneTro.Lag> lagList = dbClient.getLagByStevneId(SfpConfig.stevneId);
                foreach (SyneTro.Lag lagRow in lagList)
                {
                    ListViewItem lvi = new ListViewItem(lagRow.navn);
                    lvi.Tag = lagRow.Id;
                    this.listViewLag.Items.Add(lvi);
                }
                // Selecting the first row fires listViewLag_SelectedIndexChanged, which loads its
                // details and members.
                if (this.listViewLag.Items.Count > 0)
                {
                    this.listViewLag.Items[0].Selected = true;
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        private void listViewLag_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.updateSelectedLag();
        }

        /// <summary>
        /// Loads the selected team from the server into the edit fields and reloads its members.
        /// The lagChange handler also calls it when the updated team is the selected one.
        /// </summary>
        private void updateSelectedLag()
        {
            try
            {
                if (listViewLag.SelectedItems.Count == 1)
                {
                    SyneTro.Lag lagRow = dbClient.getLagById((Int32)listViewLag.SelectedItems[0].Tag);
                    txtLagNavn.Text = lagRow.navn;
                    // Each radio gets its stored flag; setting one radio true unchecks the others
                    // in the same group box.
                    radKm.Checked = lagRow.mestKm;
                    radDm.Checked = lagRow.mestDm;
                    radNm.Checked = lagRow.mestNm;
                    chkMixLag.Checked = lagRow.mix;
                    cmboLagOvelse.SelectedValue = lagRow.OvelseDefId;
                    cmboLagKlasse.SelectedValue = lagRow.MklasseId;
                    // Members are reloaded for the selected team; the id argument only matters
                    // when the call has to be re-posted.
                    initLagListDelt(lagRow.Id, String.Empty);
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Saves the edits to the selected team. With no single team selected, nothing is sent
        /// after the empty-name check.
        /// </summary>
        private void btnLagLagre_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.txtLagNavn.Text.Equals(String.Empty))
                {
                    MessageBox.Show("Lagnavn kan ikke være tomt.");
                    return;
                }
                if (listViewLag.SelectedItems.Count == 1)
                {
                    // The class is checked by its display text, and the KlasseNone entry is
                    // refused.
                    String selMklasse = this.cmboLagKlasse.GetItemText(this.cmboLagKlasse.SelectedItem);
                    if (selMklasse.Equals(Globals.KlasseNone))
                    {
                        MessageBox.Show(selMklasse + " er ikke en gyldig klasse for laget.");
                        return;
                    }

                    SyneTro.Lag lagRow = dbClient.getLagById((Int32)this.listViewLag.SelectedItems[0].Tag);
                    // && binds tighter than ||, so this is true when a stored championship flag no
                    // longer matches its radio, the mix flag changed, or the øvelse changed. Such
                    // a change is refused when any entry uses the team in slot 1 or slot 2, and
                    // every field is then reloaded from the stored row.
                    if (lagRow.mestDm && !this.radDm.Checked ||
                        lagRow.mestKm && !this.radKm.Checked ||
                        lagRow.mestNm && !this.radNm.Checked ||
                        lagRow.mix != this.chkMixLag.Checked ||
                        lagRow.OvelseDefId != (Int32)this.cmboLagOvelse.SelectedValue)
                    {
                        if (dbClient.checkResultatDeltLag1(lagRow.Id) > 0 ||
                            dbClient.checkResultatDeltLag2(lagRow.Id) > 0)
                        {
                            MessageBox.Show("Deltakere er registrert på dette laget," +
                                " slik at Øvelse, Mesterskap og Lag-type kan derfor ikke endres." +
                                "\r\nNavn og klasse kan fremdeles endres.");
                            this.radKm.Checked = lagRow.mestKm;
                            this.radDm.Checked = lagRow.mestDm;
                            this.radNm.Checked = lagRow.mestNm;
                            this.chkMixLag.Checked = lagRow.mix;
                            this.cmboLagOvelse.SelectedValue = lagRow.OvelseDefId;
                            this.cmboLagKlasse.SelectedValue = lagRow.MklasseId;
                            this.txtLagNavn.Text = lagRow.navn;
                            return;
                        }

                    }

                    // The old øvelse and name are kept so that a refused update can put those two
                    // fields back; the other fields keep what was typed.
                    Int32 oldOvelseDefId = lagRow.OvelseDefId;
                    String oldNavn = lagRow.navn;

                    lagRow.navn = this.txtLagNavn.Text;
                    lagRow.mestKm = this.radKm.Checked;
                    lagRow.mestDm = this.radDm.Checked;
                    lagRow.mestNm = this.radNm.Checked;
                    lagRow.mix = this.chkMixLag.Checked;
                    lagRow.OvelseDefId = (Int32)this.cmboLagOvelse.SelectedValue;
                    lagRow.MklasseId = (Int32)this.cmboLagKlasse.SelectedValue;

                    // The list row is not renamed here; lagChange renames it when the server
                    // reports the update.
                    if (!this.dbClient.updateLag(lagRow))
                    {
                        this.cmboLagOvelse.SelectedValue = oldOvelseDefId;
                        this.txtLagNavn.Text = oldNavn;
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Creates a team for the active stevne from the fields. A stevneId of 0 passes the stevne
        /// check here.
        /// </summary>
        private void btnLagNy_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.txtLagNavn.Text.Equals(String.Empty))
                {
                    MessageBox.Show("Lagnavn kan ikke være tomt.");
                    return;
                }
                if (SfpConfig.stevneId < 0)
                {
                    MessageBox.Show("Det må aktiveres et stevne før lag kan legges til.");
                    return;
                }

                // The same class rule as Lagre: KlasseNone is refused by its display text.
                String selMklasse = this.cmboLagKlasse.GetItemText(this.cmboLagKlasse.SelectedItem);
                if (selMklasse.Equals(Globals.KlasseNone))
                {
                    MessageBox.Show(selMklasse + " er ikke en gyldig klasse for laget.");
                    return;
                }

                SyneTro.Lag lagRow = new SyneTro.Lag();
                
                lagRow.navn = this.txtLagNavn.Text;
                lagRow.mestKm = this.radKm.Checked;
                lagRow.mestDm = this.radDm.Checked;
                lagRow.mestNm = this.radNm.Checked;
                lagRow.mix = this.chkMixLag.Checked;
                lagRow.OvelseDefId = (Int32)this.cmboLagOvelse.SelectedValue;
                lagRow.MklasseId = (Int32)this.cmboLagKlasse.SelectedValue;
                // Teams belong to a single stevne, which is taken from SfpConfig and not from any
                // field.
                lagRow.StevneId = SfpConfig.stevneId;
                
                // The new row is not added here; the lagChange INSERT handler adds and selects it.
                this.dbClient.insertLag(lagRow);
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Deletes the selected team on the server. On success the edit fields are cleared, and the
        /// lagChange DELETE handler removes the row and the combo entries.
        /// </summary>
        private void btnLagSlett_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewLag.SelectedItems.Count == 1)
                {
                    if (this.dbClient.deleteLag((Int32)listViewLag.SelectedItems[0].Tag))
                    {
                        this.clearLagGui();
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Leaves the class combo on KlasseNone when that entry exists, so a team cannot be saved
        /// without picking a class.
        /// </summary>
        private void clearLagGui()
        {
            try
            {
                this.listViewLag.SelectedItems.Clear();
                this.listViewLagDelt.Items.Clear();
                this.txtLagNavn.Text = String.Empty;
                this.chkMixLag.Checked = false;
                Int32 index = this.cmboLagKlasse.FindStringExact(Globals.KlasseNone);
                if (index > -1)
                {
                    this.cmboLagKlasse.SelectedIndex = index;
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// id and name are only forwarded when the call is re-posted to the UI thread. The body
        /// always reloads every entry of the selected team, and it returns having done nothing
        /// unless exactly one team is selected.
        /// </summary>
        private void initLagListDelt(Int32 id, String name)
        {
            try
            {
                if (this.listViewLagDelt.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(initLagListDelt);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    if (this.listViewLag.SelectedItems.Count != 1)
                    {
                        return;
                    }
                    this.listViewLagDelt.Items.Clear();
                    // Members are entries of the active stevne whose team slot points at the
                    // selected team id.
                    foreach (ResultatViewStartLag resultatRow in dbClient.getResultatViewByStevneLag(SfpConfig.stevneId, (Int32)this.listViewLag.SelectedItems[0].Tag))
                    {
                        ListViewItem lvi = new ListViewItem(resultatRow.startLagNr.ToString());
                        // The Tag keeps the entry, club and deltaker ids. delLagListDeltItem
                        // matches on the entry id, btnLagDeltakereNy reads the club of the first
                        // row, and btnLagDeltakereSlett uses the entry id.
                        lvi.Tag = new Ids(resultatRow.Id, resultatRow.klubbId, resultatRow.deltakerId);
                        lvi.SubItems.Add(resultatRow.standplass.ToString());
                        lvi.SubItems.Add(resultatRow.enavn + ", " + resultatRow.fnavn);
                        lvi.SubItems.Add(resultatRow.klubbShortNavn);
                        lvi.SubItems.Add(resultatRow.ovelseNavn);
                        lvi.SubItems.Add(resultatRow.klasseNavn);
                        lvi.SubItems.Add(resultatRow.mKlasseNavn1);
                        lvi.SubItems.Add(resultatRow.mKlasseNavn2);
                        // Approval and payment cells show "Ok" or the KlasseNone text, as in the
                        // Påmelding list.
                        if (resultatRow.godkjVpn)
                        {
                            lvi.SubItems.Add("Ok");
                        }
                        else
                        {
                            lvi.SubItems.Add(Globals.KlasseNone);
                        }
                        if (resultatRow.betstartkont)
                        {
                            lvi.SubItems.Add("Ok");
                        }
                        else
                        {
                            lvi.SubItems.Add(Globals.KlasseNone);
                        }
                        this.listViewLagDelt.Items.Add(lvi);
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Removes the member row whose Ids.resultatId equals id; the Tag is an Ids object, not a
        /// plain id.
        /// </summary>
        private void delLagListDeltItem(Int32 id, String name)
        {
            try
            {
                if (this.listViewLagDelt.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(delLagListDeltItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    foreach (ListViewItem lvi in this.listViewLagDelt.Items)
                    {
                        Ids ids = (Ids)lvi.Tag;
                        if (ids.resultatId == id)
                        {
                            this.listViewLagDelt.Items.Remove(lvi);
                            break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// The row is marked selected before it is added; listViewLag is single-select, so it
        /// becomes the selected team and its details load.
        /// </summary>
        private void addLagListItem(Int32 id, String name)
        {
            try
            {
                if (this.listViewLag.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(addLagListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    ListViewItem lvi = new ListViewItem(name);
                    lvi.Tag = id;
                    lvi.Selected = true;
                    this.listViewLag.Items.Add(lvi);
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        private void delLagListItem(Int32 id, String name)
        {
            try
            {
                if (this.listViewLag.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(delLagListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    foreach (ListViewItem lvi in this.listViewLag.Items)
                    {
                        if (lvi.Tag.ToString().Equals(id.ToString()))
                        {
                            this.listViewLag.Items.Remove(lvi);
                            break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Renames the list row of a team; other fields are reloaded through updateSelectedLag.
        /// </summary>
        private void updateLagListItem(Int32 id, String name)
        {
            try
            {
                if (this.listViewLag.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(updateLagListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    foreach (ListViewItem lvi in this.listViewLag.Items)
                    {
                        if (lvi.Tag.ToString().Equals(id.ToString()))
                        {
                            lvi.Text = name;
                            break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Adds members to the selected team through the SfpSelectLagDelt dialog. The cap is
        /// Globals.MaxLagDelt, or Globals.MaxLagDeltMix for a mix team, and the dialog does not
        /// open once the member count has reached it.
        /// </summary>
        private void btnLagDeltakereNy_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewLag.SelectedItems.Count != 1)
                {
                    return;
                }
                Int32 lagDeltMax = Globals.MaxLagDelt;
                if (this.chkMixLag.Checked)
                {
                    lagDeltMax = Globals.MaxLagDeltMix;
                }

                if (this.listViewLagDelt.Items.Count >= lagDeltMax)
                {
                    MessageBox.Show("Det er allerede " + lagDeltMax + " deltakere i laget.");
                    return;
                }

                // mesterskap tells the dialog which championship applies: 0 for KM, 1 for DM, 2
                // for NM, and -1 when no radio is checked.
                Int32 mesterskap = -1;
                Int32 klubbId = -1;
                if (this.radKm.Checked)
                {
                    mesterskap = 0;
                }
                else if (this.radDm.Checked)
                {
                    mesterskap = 1;
                }
                else if (this.radNm.Checked)
                {
                    mesterskap = 2;
                }
                // klubbId stays -1 for an empty team; otherwise it is the club of the first member
                // row.
                if (this.listViewLagDelt.Items.Count > 0)
                {
                    klubbId = ((Ids)this.listViewLagDelt.Items[0].Tag).klubbId;
                }
                // The dialog also gets the team's øvelse, the stevne, the current member count and
                // the cap, so it can limit how many it returns.
                SfpSelectLagDelt frmSelectLagDelt = new SfpSelectLagDelt(ref dbClient, ref bind, mesterskap, klubbId, (Int32)cmboLagOvelse.SelectedValue, StevneId, this.listViewLagDelt.Items.Count, lagDeltMax);
                if (frmSelectLagDelt.ShowDialog() == DialogResult.OK)
                {
                    Int32 lagId = (Int32)this.listViewLag.SelectedItems[0].Tag;
                    // Each chosen entry id is updated on the server. KM and NM teams use slot 1
                    // (lag1active and lagId1); DM teams use slot 2.
                    foreach (Int32 rId in frmSelectLagDelt.newDeltakere)
                    {
                        SyneTro.Resultat resArr = dbClient.getResultatById(rId);
                        if (this.radKm.Checked || this.radNm.Checked)
                        {
                            resArr.lag1active = true;
                            resArr.lagId1 = lagId;
                        }
                        else if (this.radDm.Checked)
                        {
                            resArr.lag2active = true;
                            resArr.lagId2 = lagId;
                        }
                        // oppdatertAv marks which client made the change.
                        resArr.oppdatertAv = Globals.clientNameinrX;
                        dbClient.updateResultat(resArr);
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Clears the team slot named by the current radio on the selected member's entry. -1 is
        /// the "no team" id used across the form. With no radio checked, only oppdatertAv changes.
        /// </summary>
        private void btnLagDeltakereSlett_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewLagDelt.SelectedItems.Count != 1)
                {
                    return;
                }
                Ids ids = (Ids)this.listViewLagDelt.SelectedItems[0].Tag;
                SyneTro.Resultat resArr = dbClient.getResultatById(ids.resultatId);
                if (this.radKm.Checked || this.radNm.Checked)
                {
                    resArr.lag1active = false;
                    resArr.lagId1 = -1;
                }
                else if (this.radDm.Checked)
                {
                    resArr.lag2active = false;
                    resArr.lagId2 = -1;
                }
                resArr.oppdatertAv = Globals.clientNameinrX;
                dbClient.updateResultat(resArr);
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }
        #endregion

        // Tab 3 Start lag.
        #region
        private void initStartLagList()
        {
            try
            {
                // Start lags belong to the arrangement (SfpConfig.arrId), not to one stevne.
                this.clearStartLagGui();
                this.listViewStartLag.Items.Clear();
                List<StartLag> startLagList = dbClient.getStartLagByArrId(SfpConfig.arrId);
                foreach (StartLag startLagRow in startLagList)
                {
                    // Each row reads the number, a dash, then the short date and time; the Tag
                    // holds the start lag id.
                    ListViewItem lvi = new ListViewItem(startLagRow.nr.ToString() + " - " + startLagRow.dato.ToShortDateString() + " " + startLagRow.dato.ToShortTimeString());
                    lvi.Tag = startLagRow.Id;
                    this.listViewStartLag.Items.Add(lvi);
                }
                // Selecting the first row fires listViewStartLag_SelectedIndexChanged, which loads
                // it into the fields.
                if (this.listViewStartLag.Items.Count > 0)
                {
                    this.listViewStartLag.Items[0].Selected = true;
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Loads the one selected start lag into the fields. With several rows selected, which this
        /// list allows, the fields keep their values, and Oppdater uses them as its starting point.
        /// </summary>
        private void listViewStartLag_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listViewStartLag.SelectedItems.Count == 1)
                {
                    SyneTro.StartLag startLagRow = dbClient.getStartLagById((Int32)listViewStartLag.SelectedItems[0].Tag);
                    this.dtpStartLagDato.Value = startLagRow.dato;
                    this.dtpStartLagTid.Value = startLagRow.dato;
                    this.txtStartLagLeder.Text = startLagRow.stplassleder;
                    this.cmboStartLagGruppe.SelectedValue = startLagRow.HovedOvelseId;
                    // The stored nr lands in numStartLagNr, whose range is 0 to 1000.
                    this.numStartLagNr.Value = startLagRow.nr;
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Saves the fields to the one selected start lag.
        /// </summary>
        private void btnStartLagLagre_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewStartLag.SelectedItems.Count == 1)
                {
                    SyneTro.StartLag startLagRow = dbClient.getStartLagById((Int32)listViewStartLag.SelectedItems[0].Tag);
                    // The duplicate check runs only when the number changed, so saving a start lag
                    // under its own number is not refused.
                    if (startLagRow.nr != (Int32)this.numStartLagNr.Value)
                    {
                        if (dbClient.startLagExistByArrIdNr(SfpConfig.arrId, (Int32)this.numStartLagNr.Value))
                        {
                            MessageBox.Show("Startlagnummeret finnes allerede.");
                            return;
                        }
                    }
                    Int32 oldOvId = startLagRow.HovedOvelseId;
                    DateTime oldDate = startLagRow.dato;
                    String oldSplas = startLagRow.stplassleder;
                    Int32 oldNr = startLagRow.nr;

                    // The two pickers are joined by printing the date part and the time part as
                    // text and parsing them back in the current culture; seconds are lost.
                    // Example: a date from the first picker and 09:30 from the second give that
                    // day at 09:30:00.
                    startLagRow.dato = DateTime.Parse(this.dtpStartLagDato.Value.ToShortDateString() + " " + this.dtpStartLagTid.Value.ToShortTimeString());
                    startLagRow.stplassleder = this.txtStartLagLeder.Text;
                    startLagRow.HovedOvelseId = (Int32)this.cmboStartLagGruppe.SelectedValue;
                    startLagRow.nr = (Int32)this.numStartLagNr.Value;

                    // A refused update puts every field back to the stored values.
                    if (!dbClient.updateStartLag(startLagRow))
                    {
                        this.cmboStartLagGruppe.SelectedValue = oldOvId;
                        this.dtpStartLagDato.Value = oldDate;
                        this.dtpStartLagTid.Value = oldDate;
                        this.txtStartLagLeder.Text = oldSplas;

                        this.numStartLagNr.Value = oldNr;
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Creates one start lag from the fields after checking for an active stevne, a
        /// hovedgruppering and a free number. The list is not updated here; startLagChange adds the
        /// row.
        /// </summary>
        private void btnStartLagNy_Click(object sender, EventArgs e)
        {
            try
            {
                if (SfpConfig.stevneId <= 0)
                {
                    MessageBox.Show("Det må aktiveres et stevne før startlag kan legges til.");
                    return;
                }
                if (cmboStartLagGruppe.SelectedValue == null)
                {
                    MessageBox.Show("Ugyldig hovedgruppering.");
                    return;
                }
                if (dbClient.startLagExistByArrIdNr(SfpConfig.arrId, (Int32)this.numStartLagNr.Value))
                {
                    MessageBox.Show("Startlagnummeret finnes allerede.");
                    return;
                }
                SyneTro.StartLag startLagRow = new SyneTro.StartLag();
                startLagRow.dato = DateTime.Parse(this.dtpStartLagDato.Value.ToShortDateString() + " " + this.dtpStartLagTid.Value.ToShortTimeString());
                startLagRow.stplassleder = this.txtStartLagLeder.Text;
                startLagRow.HovedOvelseId = (Int32)this.cmboStartLagGruppe.SelectedValue;
                startLagRow.ArrangementId = SfpConfig.arrId;
                startLagRow.nr = (Int32)this.numStartLagNr.Value;
                this.dbClient.insertStartLag(startLagRow);
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Deletes every selected start lag. The ids are copied out first, because clearing the
        /// selection empties SelectedItems. Each delete is sent without notification, and one
        /// refreshStartLag for the arrangement follows.
        /// </summary>
        private void btnStartLagSlett_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewStartLag.SelectedItems.Count > 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    List<Int32> idList = new List<int>();
                    foreach (ListViewItem lvi in this.listViewStartLag.SelectedItems)
                    {
                        idList.Add((Int32)lvi.Tag);
                    }
                    this.listViewStartLag.SelectedItems.Clear();
                    foreach (Int32 id in idList)
                    {
                        dbClient.deleteStartLagNoNotify(id, false);
                    }
                    this.clearStartLagGui();
                    Cursor.Current = Cursors.Default;
                    // The single refresh after the loop replaces one notification per deleted
                    // start lag.
                    dbClient.refreshStartLag(SfpConfig.arrId);
                }
            }
            catch (Exception err)
            {
                // The wait cursor is reset on the error path too.
                Cursor.Current = Cursors.Default;
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Resets the number, count and interval to the designer defaults of 1, 5 and 60.
        /// </summary>
        private void clearStartLagGui()
        {
            try
            {
                this.listViewStartLag.SelectedItems.Clear();
                this.txtStartLagLeder.Text = String.Empty;
                this.numStartLagNr.Value = 1;
                this.numStartLagAntLag.Value = 5;
                this.numStartLagInterval.Value = 60;
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Clears the old selection so the new row is the only one selected and its details load.
        /// </summary>
        private void addStartLagListItem(Int32 id, String name)
        {
            try
            {
                if (this.listViewStartLag.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(addStartLagListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    this.listViewStartLag.SelectedItems.Clear();
                    ListViewItem lvi = new ListViewItem(name);
                    lvi.Tag = id;
                    lvi.Selected = true;
                    this.listViewStartLag.Items.Add(lvi);
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// The selection is cleared first, so the fields do not keep showing a removed start lag as
        /// selected.
        /// </summary>
        private void delStartLagListItem(Int32 id, String name)
        {
            try
            {
                if (this.listViewStartLag.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(delStartLagListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    this.listViewStartLag.SelectedItems.Clear();
                    foreach (ListViewItem lvi in this.listViewStartLag.Items)
                    {
                        if (lvi.Tag.ToString().Equals(id.ToString()))
                        {
                            this.listViewStartLag.Items.Remove(lvi);
                            break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Updates the row text to the name sent by the server.
        /// </summary>
        private void updateStartLagListItem(Int32 id, String name)
        {
            try
            {
                if (this.listViewStartLag.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(updateStartLagListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    foreach (ListViewItem lvi in this.listViewStartLag.Items)
                    {
                        if (lvi.Tag.ToString().Equals(id.ToString()))
                        {
                            lvi.Text = name;
                            break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Creates numStartLagAntLag start lags with consecutive numbers from numStartLagNr, each
        /// one numStartLagInterval minutes after the previous, all with the same leader and
        /// hovedgruppering.
        /// </summary>
        private void btnStartLagGenerer_Click(object sender, EventArgs e)
        {
            try
            {
                if (SfpConfig.stevneId <= 0)
                {
                    MessageBox.Show("Det må aktiveres et stevne før startlag kan legges til.");
                    return;
                }
                if (cmboStartLagGruppe.SelectedValue == null)
                {
                    MessageBox.Show("Valgt hovedgruppering er ikke gyldig.");
                    return;
                }
                DateTime startDate = new DateTime();
                // TryParse rejects a joined date and time that does not parse, before anything is
                // written.
                if(!DateTime.TryParse(this.dtpStartLagDato.Value.ToShortDateString() + " " + this.dtpStartLagTid.Value.ToShortTimeString(), out startDate))
                {
                    MessageBox.Show("Valgt dato og tidspunkt er ikke gyldig.");
                    return;
                }

                // Every number is checked before any insert, so a clash leaves nothing created.
                // Example: nr 4 and a count of 5 checks numbers 4 to 8.
                for (Int32 i = 0; i < this.numStartLagAntLag.Value; i++)
                {
                    if (dbClient.startLagExistByArrIdNr(SfpConfig.arrId, (Int32)this.numStartLagNr.Value + i))
                    {
                        MessageBox.Show("Startlagnummeret finnes allerede.");
                        return;
                    }
                }

                Cursor.Current = Cursors.WaitCursor;
                this.listViewStartLag.SelectedItems.Clear();
                Int32 nr = (Int32)this.numStartLagNr.Value;
                // Example: nr 1, count 3, interval 60 and a start of 09:00 give start lag 1 at
                // 09:00, 2 at 10:00 and 3 at 11:00. A count of 0 inserts nothing but still sends
                // the refresh.
                for (Int32 i = 0; i < this.numStartLagAntLag.Value; i++)
                {
                    SyneTro.StartLag startLagRow = new SyneTro.StartLag();
                    startLagRow.dato = startDate;
                    startLagRow.stplassleder = this.txtStartLagLeder.Text;
                    startLagRow.HovedOvelseId = (Int32)this.cmboStartLagGruppe.SelectedValue;
                    startLagRow.ArrangementId = SfpConfig.arrId;
                    startLagRow.nr = nr;
                    this.dbClient.insertStartLagNoNotify(startLagRow);
                    // The interval is in minutes; its combo range is 1 to 999.
                    startDate = startDate.AddMinutes((Double)this.numStartLagInterval.Value);
                    nr++;
                }
                dbClient.refreshStartLag(SfpConfig.arrId);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception err)
            {
                Cursor.Current = Cursors.Default;
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Renumbers and reschedules the selected start lags in list order. The first gets
        /// numStartLagNr and the picked time; each next one gets nr+1 and the time plus the
        /// interval. Example: three selected, nr 10, 08:30 and an interval of 15 give 10 at 08:30,
        /// 11 at 08:45 and 12 at 09:00.
        /// </summary>
        private void btnStartLagOppdater_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewStartLag.SelectedItems.Count > 0)
                {
                    DateTime startDate = new DateTime();
                    if (!DateTime.TryParse(this.dtpStartLagDato.Value.ToShortDateString() + " " + this.dtpStartLagTid.Value.ToShortTimeString(), out startDate))
                    {
                        MessageBox.Show("Valgt dato og tidspunkt er ikke gyldig.");
                        return;
                    }
                    Int32 nr = (Int32)this.numStartLagNr.Value;
                    Cursor.Current = Cursors.WaitCursor;
                    // The ids are copied before the selection is cleared, which empties
                    // SelectedItems.
                    List<Int32> idList = new List<int>();
                    foreach (ListViewItem lvi in this.listViewStartLag.SelectedItems)
                    {
                        idList.Add((Int32)lvi.Tag);
                    }
                    this.listViewStartLag.SelectedItems.Clear();
                    foreach(Int32 id in idList)
                    {
                        dbClient.updateStartLagDateNoNotify(id, startDate, nr);
                        startDate = startDate.AddMinutes((Double)this.numStartLagInterval.Value);
                        nr++;
                    }
                    Cursor.Current = Cursors.Default;
                    dbClient.refreshStartLag(SfpConfig.arrId);
                }
            }
            catch (Exception err)
            {
                Cursor.Current = Cursors.Default;
                this.errorLog(err.ToString());
            }
        }
        #endregion

        // Tab 1 Pamelding
        #region:
        private void initCmboStPlass()
        {
            try
            {
                // Rebuilds the free stand places for the selected start lag and øvelse, then
                // preselects one at random. Without both selections the list is just emptied.
                if (this.cmboPamStartLag.SelectedValue != null && this.cmboPamOvelse.SelectedValue != null)
                {
                    Int32 antStplSt = 0;
                    // The total is the sum of standpl over the øvelse's banes in this stevne.
                    // Example: banes with 5 and 3 places give 8.
                    List<SyneTro.Bane> banelist = dbClient.getBaneByStevneOvelseDef(SfpConfig.stevneId, (Int32)this.cmboPamOvelse.SelectedValue);
                    foreach (SyneTro.Bane bane in banelist)
                    {
                        antStplSt = antStplSt + bane.standpl;
                    }

                    // Places already held by entries of this start lag are left out. Example: with
                    // 8 places and 2 and 5 taken, the list is 1, 3, 4, 6, 7, 8.
                    List<SyneTro.Resultat> resultatList = dbClient.getResultatByStartLag((Int32)this.cmboPamStartLag.SelectedValue);

                    bind.StPlassList.Clear();
                    for (Int32 i = 1; i <= antStplSt; i++)
                    {
                        if (!resultatList.Any(p => p.standplass == i))
                        {
                            bind.cmnModifyList(bind.StPlassList, dbChangeType.INSERT, i, i.ToString());
                        }
                    }
                    randomSelectStPlass();
                }
                else
                {
                    this.bind.StPlassList.Clear();
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Next(0, Count) returns 0 to Count-1, always a valid index. With an empty list nothing is
        /// selected, and btnPamNy then refuses to add.
        /// </summary>
        private void randomSelectStPlass()
        {
            try
            {
                if (this.bind.StPlassList.Count > 0)
                {
                    this.cmboPamStandPlass.SelectedValue = this.bind.StPlassList[this.randomSelStPlass.Next(0, this.bind.StPlassList.Count)].Value;
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        private void initListViewPam()
        {
            // Reloads the entries of the selected start lag. When a stevne, start lag or øvelse is
            // missing, the list keeps its current rows.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.listViewPam.BeginUpdate();
                if (SfpConfig.stevneId > -1 && this.cmboPamStartLag.SelectedValue != null && this.cmboPamOvelse.SelectedValue != null)
                {
                    this.listViewPam.Items.Clear();
                    // The øvelse must be selected but is not used as a filter, so entries for
                    // every øvelse in the start lag are listed.
                    foreach (ResultatViewStartLag resultatRow in this.dbClient.getResultatViewByStartLag((Int32)this.cmboPamStartLag.SelectedValue))
                    {
                        addPamListViewItem(resultatRow);
                    }
                }
                this.listViewPam.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Copies the selected entry into the edit fields so that Lagre can change it. Setting the
        /// øvelse combo can fire cmboPamOvelse_SelectedIndexChanged.
        /// </summary>
        private void listViewPam_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewPam.SelectedItems.Count != 1)
                {
                    return;
                }
                Resultat resultatRow = dbClient.getResultatById((Int32)this.listViewPam.SelectedItems[0].Tag);
                this.cmboPamOvelse.SelectedValue = resultatRow.OvelseDefId;
                this.cmboPamKlasse.SelectedValue = resultatRow.KlasseId;
                this.cmboPamMestKlasse1.SelectedValue = resultatRow.MklasseId1;
                this.cmboPamMestKlasse2.SelectedValue = resultatRow.MklasseId2;
                this.txtSkiveFra.Text = resultatRow.skivenrFra;
                this.txtSkiveTil.Text = resultatRow.skivenrTil;

                // Outside NM stevner, each championship checkbox is editable when the entry
                // already has it, or when the server reports that the entry's club qualifies under
                // this arranger. Otherwise it is off and locked.
                if (!stevneNm)
                {
                    if (stevneKm)
                    {
                        if (resultatRow.mestKm)
                        {
                            this.chkKm.Enabled = true;
                            this.chkKm.Checked = true;
                        }
                        else
                        {
                            if (this.dbClient.checkResMestKm(resultatRow.KlubbId, currArrangorId))
                            {
                                this.chkKm.Enabled = true;
                                this.chkKm.Checked = false;
                            }
                            else
                            {
                                this.chkKm.Enabled = false;
                                this.chkKm.Checked = false;
                            }
                        }
                    }
                    if (stevneDm)
                    {
                        if (resultatRow.mestDm)
                        {
                            this.chkDm.Enabled = true;
                            this.chkDm.Checked = true;
                        }
                        else
                        {
                            if (this.dbClient.checkResMestDm(resultatRow.KlubbId, currArrangorId))
                            {
                                this.chkDm.Enabled = true;
                                this.chkDm.Checked = false;
                            }
                            else
                            {
                                this.chkDm.Enabled = false;
                                this.chkDm.Checked = false;
                            }
                        }
                    }
                }               

                // The team lists are reloaded for the entry's øvelse before the team combos are
                // set, so the stored team ids are there to select. The reload reads chkKm.Enabled
                // and chkDm.Enabled, which are set just above.
                this.updateLagBindLists(resultatRow.StevneId, resultatRow.OvelseDefId);
                if (resultatRow.lag1active)
                {
                    this.chkPamLag1.Checked = true;
                    this.cmboPamLag1.SelectedValue = resultatRow.lagId1;
                }
                else
                {
                    this.chkPamLag1.Checked = false;
                }
                if (resultatRow.lag2active)
                {
                    this.chkPamLag2.Checked = true;
                    this.cmboPamLag2.SelectedValue = resultatRow.lagId2;
                }
                else
                {
                    this.chkPamLag2.Checked = false;
                }
                // Payment and weapon approval are shown as stored.
                this.chkBetStart.Checked = resultatRow.betstartkont;
                this.chkGodkjVapen.Checked = resultatRow.godkjVpn;
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Saves the edit fields to the selected entry after a series of checks; any failed check
        /// shows a message and returns without saving.
        /// </summary>
        private void btnPamLagre_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewPam.SelectedItems.Count != 1)
                {
                    return;
                }
                // A team id of -1 means none. An empty team combo also clears its checkbox, so no
                // team is saved for that slot.
                Int32 lag1Id = -1;
                Int32 lag2Id = -1;
                if (this.cmboPamLag1.SelectedValue != null)
                {
                    lag1Id = (Int32)cmboPamLag1.SelectedValue;
                }
                else
                {
                    this.chkPamLag1.Checked = false;
                }
                if (this.cmboPamLag2.SelectedValue != null)
                {
                    lag2Id = (Int32)cmboPamLag2.SelectedValue;
                }
                else
                {
                    this.chkPamLag2.Checked = false;
                }

                Resultat resultatRow = dbClient.getResultatById((Int32)listViewPam.SelectedItems[0].Tag);                
                // One server call returns every check used below: same hovedøvelse, already in the
                // øvelse, full teams, and the empty class id. The results are worked out from the
                // old and new øvelse and the chosen teams.
                PamKontrView pkvRow = dbClient.getPamKontrSave(resultatRow.OvelseDefId, (Int32)this.cmboPamOvelse.SelectedValue, SfpConfig.stevneId, resultatRow.DeltakerId, lag1Id, lag2Id);

                // An øvelse change is only allowed within the same hovedøvelse, and a refused
                // change puts the combo back. An allowed change drops both team memberships and
                // unchecks their boxes, since each team carries one OvelseDefId.
                if (resultatRow.OvelseDefId != (Int32)cmboPamOvelse.SelectedValue)  // Changing øvelsedeffence.
                {
                    
                    if (!pkvRow.sameHovedOvelseId)
                    {
                        MessageBox.Show("Valgt øvelse må være innenfor eksisterende hovedgruppering.");
                        cmboPamOvelse.SelectedValue = resultatRow.OvelseDefId;
                        return;
                    }
                    else
                    {
                        if (resultatRow.lag1active)
                        {
                            resultatRow.lag1active = false;
                            resultatRow.lagId1 = -1;
                            this.chkPamLag1.Checked = false;
                        }
                        if (resultatRow.lag2active)
                        {
                            resultatRow.lag2active = false;
                            resultatRow.lagId2 = -1;
                            this.chkPamLag2.Checked = false;
                        }
                    }
                }

                // Moving to an øvelse the person is already entered in is refused.
                if (resultatRow.OvelseDefId != (Int32)cmboPamOvelse.SelectedValue)  // Changing øvelsedeffence.
                {
                    if (pkvRow.inOvelse)
                    {
                        MessageBox.Show("Deltakeren er allerede påmeldt denne øvelsen.");
                        return;
                    }
                }

                // The normal class is checked only outside NM; in NM it is fixed to KlasseNone.
                String selMklasse = String.Empty;
                if (!stevneNm)
                {
                    // Check that we have valid classess
                    selMklasse = this.cmboPamKlasse.GetItemText(this.cmboPamKlasse.SelectedItem);
                    if (selMklasse.Equals(Globals.KlasseNone))
                    {
                        MessageBox.Show(selMklasse + " er ikke en gyldig klasse for øvelsen.");
                        return;
                    }
                }

                // A championship class must be a real class only while that championship is
                // checked.
                selMklasse = this.cmboPamMestKlasse1.GetItemText(this.cmboPamMestKlasse1.SelectedItem);
                if (this.chkKm.Checked && selMklasse.Equals(Globals.KlasseNone))
                {
                    MessageBox.Show(selMklasse + " er ikke en gyldig klasse for mesterskapet.");
                    return;
                }

                selMklasse = this.cmboPamMestKlasse2.GetItemText(this.cmboPamMestKlasse2.SelectedItem);
                if (this.chkDm.Checked && selMklasse.Equals(Globals.KlasseNone))
                {
                    MessageBox.Show(selMklasse + " er ikke en gyldig klasse for mesterskapet.");
                    return;
                }

                // A full team only blocks moving into another team; keeping the current team
                // passes even when that team is full.
                if (this.chkPamLag1.Checked && resultatRow.lagId1 != lag1Id)
                {
                    if (pkvRow.fullLag1)
                    {
                        MessageBox.Show(this.cmboPamLag1.GetItemText(this.cmboPamLag1.SelectedItem) + " har allerede " + Globals.MaxLagDelt + " deltakere.");
                        this.chkPamLag1.Checked = false;
                        return;
                    }
                }
                if (this.chkPamLag2.Checked && resultatRow.lagId2 != lag2Id)
                {
                    if (pkvRow.fullLag2)
                    {
                        MessageBox.Show(this.cmboPamLag2.GetItemText(this.cmboPamLag2.SelectedItem) + " har allerede " + Globals.MaxLagDelt + " deltakere.");
                        this.chkPamLag2.Checked = false;
                        return;
                    }
                }
                
                
                // Stand place and start lag are not changed here; the context menu handles them.
                resultatRow.OvelseDefId = (Int32)this.cmboPamOvelse.SelectedValue;               
                resultatRow.KlasseId = (Int32)this.cmboPamKlasse.SelectedValue;                
                resultatRow.MklasseId1 = (Int32)this.cmboPamMestKlasse1.SelectedValue;                
                resultatRow.MklasseId2 = (Int32)this.cmboPamMestKlasse2.SelectedValue;
                resultatRow.skivenrFra = this.txtSkiveFra.Text;
                resultatRow.skivenrTil = this.txtSkiveTil.Text;

                // mestNm also reads chkKm: that one checkbox stands for KM or NM, depending on the
                // stevne.
                resultatRow.mestKm = stevneKm && this.chkKm.Checked;
                resultatRow.mestDm = stevneDm && this.chkDm.Checked;
                resultatRow.mestNm = stevneNm && this.chkKm.Checked;

                // Championship classes that are not in use are reset to the server's empty class
                // id, whatever the combo shows.
                if (!resultatRow.mestKm && !resultatRow.mestNm)
                {
                    resultatRow.MklasseId1 = pkvRow.emptyMklasseId;
                }
                if (!resultatRow.mestDm)
                {
                    resultatRow.MklasseId2 = pkvRow.emptyMklasseId;
                }

                // The team slots follow the checkboxes, so a slot whose box is off is saved as
                // inactive with id -1.
                if (this.chkPamLag1.Checked)
                {
                    resultatRow.lag1active = true;
                    resultatRow.lagId1 = (Int32)this.cmboPamLag1.SelectedValue;
                }
                else
                {
                    resultatRow.lag1active = false;
                    resultatRow.lagId1 = -1;
                }

                if (this.chkPamLag2.Checked)
                {
                    resultatRow.lag2active = true;
                    resultatRow.lagId2 = (Int32)this.cmboPamLag2.SelectedValue;
                }
                else
                {
                    resultatRow.lag2active = false;
                    resultatRow.lagId2 = -1;
                }

                resultatRow.betstartkont = this.chkBetStart.Checked;                
                resultatRow.godkjVpn = this.chkGodkjVapen.Checked;

                resultatRow.oppdatertAv = WelveVio.Globals.clientNameinrX;
                dbClient.updateResultat(resultatRow);

                // Records the chosen class for this deltaker and øvelse, unless it is KlasseNone.
                if(!this.cmboPamKlasse.GetItemText(this.cmboPamKlasse.SelectedItem).Equals(Globals.KlasseNone))
                {
                    this.dbClient.insertOrUpdateKlasseReg(resultatRow.DeltakerId, resultatRow.OvelseDefId, resultatRow.KlasseId);
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Creates an entry for the selected participant in the selected start lag, øvelse and
        /// stand place, after checks of the same kind as in Lagre.
        /// </summary>
        private void btnPamNy_Click(object sender, EventArgs e)
        {
            try
            {
                if (SfpConfig.stevneId < 0)
                {
                    MessageBox.Show("Ingen stevner valgt!");
                    return;
                }
                if (this.listViewPamDeltakere.SelectedItems.Count != 1)
                {
                    MessageBox.Show("Ingen deltakere valgt!");
                    return;
                }
                // An empty stand place combo means the start lag has no free place.
                if (cmboPamStandPlass.SelectedValue == null)
                {
                    MessageBox.Show("Ingen ledige standplasser i dette laget!");
                    return;
                }

                Int32 lag1Id = -1;
                Int32 lag2Id = -1;
                if (this.cmboPamLag1.SelectedValue != null)
                {
                    lag1Id = (Int32)cmboPamLag1.SelectedValue;
                }
                else
                {
                    this.chkPamLag1.Checked = false;
                }
                if (this.cmboPamLag2.SelectedValue != null)
                {
                    lag2Id = (Int32)cmboPamLag2.SelectedValue;
                }
                else
                {
                    this.chkPamLag2.Checked = false;
                }

                // The checks for a new entry: inOvelse comes with the number of the start lag that
                // already holds this øvelse, inStartLag means the person is already in this start
                // lag, and fullLag1 and fullLag2 flag full teams. klubbId and emptyMklasseId are
                // used to build the row.
                PamKontrView pkvRow = dbClient.getPamKontrNew((Int32)this.cmboPamOvelse.SelectedValue, SfpConfig.stevneId, (Int32)this.listViewPamDeltakere.SelectedItems[0].Tag, lag1Id, lag2Id, (Int32)this.cmboPamStartLag.SelectedValue);

                if (pkvRow.inOvelse)
                {
                    MessageBox.Show("Deltakeren er allerede påmeldt denne øvelsen i Startlag nr. " + pkvRow.startLagNr + ".");
                    return;
                }
                if (pkvRow.inStartLag)
                {
                    MessageBox.Show("Deltakeren er allerede påmeldt i dette startlaget.");
                    return;
                }

                String selMklasse = String.Empty;
                // The same class rules as Lagre: the normal class outside NM, and each checked
                // championship's class.
                if (!stevneNm)
                {
                    // Check that we have valid classess
                    selMklasse = this.cmboPamKlasse.GetItemText(this.cmboPamKlasse.SelectedItem);
                    if (selMklasse.Equals(Globals.KlasseNone))
                    {
                        MessageBox.Show(selMklasse + " er ikke en gyldig klasse for øvelsen.");
                        return;
                    }
                }

                selMklasse = this.cmboPamMestKlasse1.GetItemText(this.cmboPamMestKlasse1.SelectedItem);
                if (this.chkKm.Checked && selMklasse.Equals(Globals.KlasseNone))
                {
                    MessageBox.Show(selMklasse + " er ikke en gyldig klasse for mesterskapet.");
                    return;
                }

                selMklasse = this.cmboPamMestKlasse2.GetItemText(this.cmboPamMestKlasse2.SelectedItem);
                if (this.chkDm.Checked && selMklasse.Equals(Globals.KlasseNone))
                {
                    MessageBox.Show(selMklasse + " er ikke en gyldig klasse for mesterskapet.");
                    return;
                }

                // Unlike Lagre, any checked team is tested for being full, because the entry does
                // not belong to it yet.
                if (this.chkPamLag1.Checked)
                {
                    if (pkvRow.fullLag1)
                    {
                        MessageBox.Show(this.cmboPamLag1.GetItemText(this.cmboPamLag1.SelectedItem) + " har allerede 3 deltakere.");
                        this.chkPamLag1.Checked = false;
                        return;
                    }
                }
                if (this.chkPamLag2.Checked)
                {
                    if (pkvRow.fullLag2)
                    {
                        MessageBox.Show(this.cmboPamLag2.GetItemText(this.cmboPamLag2.SelectedItem) + " har allerede 3 deltakere.");
                        this.chkPamLag2.Checked = false;
                        return;
                    }
                }
                Resultat resultatRow = new Resultat();
                resultatRow.StevneId = SfpConfig.stevneId;
                resultatRow.DeltakerId = (Int32)this.listViewPamDeltakere.SelectedItems[0].Tag;
                resultatRow.OvelseDefId = (Int32)this.cmboPamOvelse.SelectedValue;
                // The stand place comes from the combo, which randomSelectStPlass usually set.
                resultatRow.standplass = (Int32)this.cmboPamStandPlass.SelectedValue;
                resultatRow.startLagId = (Int32)this.cmboPamStartLag.SelectedValue;
                resultatRow.KlasseId = (Int32)this.cmboPamKlasse.SelectedValue;
                resultatRow.MklasseId1 = (Int32)this.cmboPamMestKlasse1.SelectedValue;
                resultatRow.MklasseId2 = (Int32)this.cmboPamMestKlasse2.SelectedValue;
                resultatRow.skivenrFra = this.txtSkiveFra.Text;
                resultatRow.skivenrTil = this.txtSkiveTil.Text;
                
                resultatRow.mestKm = stevneKm && this.chkKm.Checked;
                resultatRow.mestDm = stevneDm && this.chkDm.Checked;
                resultatRow.mestNm = stevneNm && this.chkKm.Checked;

                // The entry's club comes from the server, not from any field on the form.
                resultatRow.KlubbId = pkvRow.klubbId;

                if (!resultatRow.mestKm && !resultatRow.mestNm)
                {
                    resultatRow.MklasseId1 = pkvRow.emptyMklasseId;
                }
                if (!resultatRow.mestDm)
                {
                    resultatRow.MklasseId2 = pkvRow.emptyMklasseId;
                }

                if (this.chkPamLag1.Checked)
                {
                    resultatRow.lag1active = true;
                    resultatRow.lagId1 = (Int32)this.cmboPamLag1.SelectedValue;
                }
                else
                {
                    resultatRow.lag1active = false;
                    resultatRow.lagId1 = -1;
                }

                if (this.chkPamLag2.Checked)
                {
                    resultatRow.lag2active = true;
                    resultatRow.lagId2 = (Int32)this.cmboPamLag2.SelectedValue;
                }
                else
                {
                    resultatRow.lag2active = false;
                    resultatRow.lagId2 = -1;
                }

                resultatRow.betstartkont = this.chkBetStart.Checked;
                
                resultatRow.godkjVpn = this.chkGodkjVapen.Checked;
                
                // New entries start with statinit and statincomplete set. The list row appears
                // through the change callbacks, which also take the stand place off the free list.
                resultatRow.statinit = true;
                resultatRow.statincomplete = true;
                dbClient.insertResultat(resultatRow);

                if (!this.cmboPamKlasse.GetItemText(this.cmboPamKlasse.SelectedItem).Equals(Globals.KlasseNone))
                {
                    this.dbClient.insertOrUpdateKlasseReg(resultatRow.DeltakerId, resultatRow.OvelseDefId, resultatRow.KlasseId);
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Asks first, with No as the default button; the message warns that recorded results go
        /// too. The list row and the freed stand place are handled by the delete callbacks.
        /// </summary>
        private void btnPamSlett_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewPam.SelectedItems.Count != 1)
                {
                    return;
                }
                if (SfpMessageBox.Showbox("Dersom du sletter påmeldingen slettes også registrerte resultater. Disse kan ikke gjenopprettes, med mindre du har en database backup.\r\n\r\nVil du fortsette?", "Slette påmeldingen?",
                    defaultBtn.No) == DialogResult.No)
                {
                    return;
                }
                dbClient.deleteResultat((Int32)listViewPam.SelectedItems[0].Tag);
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        private void addPamListItem(Int32 id, String name)
        {
            try
            {
                if (this.listViewPam.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(addPamListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    // Fetches the view row by id, adds it to the list, takes its stand place off
                    // the free list, and preselects another random free place, so consecutive adds
                    // do not offer a place already taken.
                    ResultatViewStartLag resArr = dbClient.getResultatViewByResultatId(id);
                    this.addPamListViewItem(resArr);
                    bind.cmnModifyList(bind.StPlassList, dbChangeType.DELETE, resArr.standplass, String.Empty);
                    randomSelectStPlass();
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        private void addPamListViewItem(ResultatViewStartLag row)
        {
            try
            {
                // Every row gets eleven cells, in header order Stevne, Sknr, Deltaker, Klubb,
                // Øvelse, Å, K/N, D, Godkj, Bet, Lag. updatePamListItem and the skive and pelnetiaId
                // updaters write to these indexes, and cell 0 shows pelnetiaId.
                ListViewItem lvi = new ListViewItem(row.pelnetiaId);
                lvi.Tag = row.Id;
                lvi.SubItems.Add(row.standplass.ToString());
                lvi.SubItems.Add(row.enavn + ", " + row.fnavn);
                lvi.SubItems.Add(row.klubbShortNavn);
                lvi.SubItems.Add(row.ovelseNavn);
                lvi.SubItems.Add(row.klasseNavn);
                lvi.SubItems.Add(row.mKlasseNavn1);
                lvi.SubItems.Add(row.mKlasseNavn2);
                if (row.godkjVpn)
                {
                    lvi.SubItems.Add("Ok");
                }
                else
                {
                    lvi.SubItems.Add(Globals.KlasseNone);
                }
                if (row.betstartkont)
                {
                    lvi.SubItems.Add("Ok");
                }
                else
                {
                    lvi.SubItems.Add(Globals.KlasseNone);
                }
                // The Lag cell shows both team names joined by a comma, one of them, or nothing.
                // Example: teams A and B give "A, B".
                if (row.lag1 || row.lag2)
                {
                    if (row.lag1 && row.lag2)
                    {
                        lvi.SubItems.Add(row.lag1navn + ", " + row.lag2navn);
                    }
                    else if (row.lag1)
                    {
                        lvi.SubItems.Add(row.lag1navn);
                    }
                    else if (row.lag2)
                    {
                        lvi.SubItems.Add(row.lag2navn);
                    }
                }
                else
                {
                    lvi.SubItems.Add(String.Empty);
                }

                this.listViewPam.Items.Add(lvi);
                
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Removes the entry row and offers its stand place again. stPlass comes from the event,
        /// not from the row, and nothing is freed when the id is not listed.
        /// </summary>
        private void delPamListItem(Int32 id, String name, Int32 stPlass)
        {
            try
            {
                if (this.listViewPam.InvokeRequired)
                {
                    setInfoCallbackRes d = new setInfoCallbackRes(delPamListItem);
                    this.BeginInvoke(d, new object[] { id, name, stPlass });
                }
                else
                {
                    foreach (ListViewItem lvi in this.listViewPam.Items)
                    {
                        // The Tag of a Påmelding row is always the entry id as an Int32, set in
                        // addPamListViewItem.
                        if ((Int32)lvi.Tag == id)
                        {
                            lvi.Selected = false;
                            this.listViewPam.Items.Remove(lvi);
                            bind.cmnModifyList(bind.StPlassList, dbChangeType.INSERT, stPlass, stPlass.ToString());
                            break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Refreshes cells 3 to 10 from the server. Cells 0 to 2 (pelnetiaId, stand place, name)
        /// are left alone; the first two have their own update paths.
        /// </summary>
        private void updatePamListItem(Int32 id, String name)
        {
            try
            {
                if (this.listViewPam.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(updatePamListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    foreach (ListViewItem lvi in this.listViewPam.Items)
                    {
                        if ((Int32)lvi.Tag == id)
                        {
                            ResultatViewStartLag resultatRow = dbClient.getResultatViewByResultatId(id);
                            lvi.SubItems[3].Text = resultatRow.klubbShortNavn;
                            lvi.SubItems[4].Text = resultatRow.ovelseNavn;
                            lvi.SubItems[5].Text = resultatRow.klasseNavn;
                            lvi.SubItems[6].Text = resultatRow.mKlasseNavn1;
                            lvi.SubItems[7].Text = resultatRow.mKlasseNavn2;
                            if (resultatRow.godkjVpn)
                            {
                                lvi.SubItems[8].Text = "Ok";
                            }
                            else
                            {
                                lvi.SubItems[8].Text = Globals.KlasseNone;
                            }
                            if (resultatRow.betstartkont)
                            {
                                lvi.SubItems[9].Text = "Ok";
                            }
                            else
                            {
                                lvi.SubItems[9].Text = Globals.KlasseNone;
                            }
                            if (resultatRow.lag1 || resultatRow.lag2)
                            {
                                if (resultatRow.lag1 && resultatRow.lag2)
                                {
                                    lvi.SubItems[10].Text = resultatRow.lag1navn + ", " + resultatRow.lag2navn;
                                }
                                else if (resultatRow.lag1)
                                {
                                    lvi.SubItems[10].Text = resultatRow.lag1navn;
                                }
                                else if (resultatRow.lag2)
                                {
                                    lvi.SubItems[10].Text = resultatRow.lag2navn;
                                }
                            }
                            else
                            {
                                lvi.SubItems[10].Text = String.Empty;
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Moves an entry to another stand place. Cell 1 shows the new number, the old number goes
        /// back to the free list, the new one leaves it, and a new random free place is
        /// preselected. Example: a move from 4 to 7 offers 4 again and withdraws 7.
        /// </summary>
        private void updatePamListItemSkiveNr(Int32 id, Int32 oldSkive, Int32 newSkive)
        {
            try
            {
                if (this.listViewPam.InvokeRequired)
                {
                    setInfoCallback3 d = new setInfoCallback3(updatePamListItemSkiveNr);
                    this.BeginInvoke(d, new object[] { id, oldSkive, newSkive });
                }
                else
                {
                    foreach (ListViewItem lvi in this.listViewPam.Items)
                    {
                        if ((Int32)lvi.Tag == id)
                        {
                            lvi.SubItems[1].Text = newSkive.ToString();
                            bind.cmnModifyList(bind.StPlassList, dbChangeType.INSERT, oldSkive, oldSkive.ToString());
                            bind.cmnModifyList(bind.StPlassList, dbChangeType.DELETE, newSkive, String.Empty);
                            randomSelectStPlass();
                            break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Writes the new pelnetiaId into cell 0. The re-post uses Action&lt;Int32, Int32&gt;
        /// instead of a named delegate.
        /// </summary>
        private void updatePamListItemStevnePelnetiaId(Int32 id, Int32 pelnetiaId)
        {
            try
            {
                if (this.listViewPam.InvokeRequired)
                {
                    Action<Int32, Int32> d = new Action<Int32, Int32>(updatePamListItemStevnePelnetiaId);
                    this.BeginInvoke(d, new object[] { id, pelnetiaId });
                }
                else
                {
                    foreach (ListViewItem lvi in this.listViewPam.Items)
                    {
                        if ((Int32)lvi.Tag == id)
                        {
                            lvi.SubItems[0].Text = pelnetiaId.ToString();
                            break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        

        // Link call to return pam control values.
        #region

        private void updateLagBindLists(Int32 stevneId, Int32 ovelseDefId)
        {
            try
            {
                // Reloads both team combo lists for the given stevne and øvelse; each slot decides
                // on its own whether it applies.
                this.updateLag1BindLists(stevneId, ovelseDefId);
                this.updateLag2BindLists(stevneId, ovelseDefId);
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        private void updateLag1BindLists(Int32 stevneId, Int32 ovelseDefId)
        {
            try
            {
                // Slot 1 holds KM teams when the stevne has KM and the KM/NM checkbox is enabled,
                // NM teams in an NM stevne, and nothing otherwise. The flag passed as true differs
                // by branch: the last for KM, the first for NM, and the middle one in
                // updateLag2BindLists for DM.
                if (stevneKm && this.chkKm.Enabled)
                {
                    bind.initStOdLag1(stevneId, ovelseDefId, false, false, true);
                }
                else if (stevneNm)
                {
                    bind.initStOdLag1(stevneId, ovelseDefId, true, false, false);
                }
                else
                {
                    this.bind.StOdLagList1.Clear();
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        private void updateLag2BindLists(Int32 stevneId, Int32 ovelseDefId)
        {
            try
            {
                // Slot 2 holds DM teams only when the stevne has DM and the DM checkbox is
                // enabled; otherwise it is emptied.
                if (stevneDm && this.chkDm.Enabled)
                {
                    bind.initStOdLag2(stevneId, ovelseDefId, false, true, false);
                }
                else
                {
                    this.bind.StOdLagList2.Clear();
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Entering either list clears the other list's selection, so the edit fields belong either
        /// to a new registration or to an existing entry.
        /// </summary>
        private void listViewPamDeltakere_Enter(object sender, EventArgs e)
        {
            try
            {
                this.listViewPam.SelectedItems.Clear();
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        private void listViewPam_Enter(object sender, EventArgs e)
        {
            try
            {
                this.listViewPamDeltakere.SelectedItems.Clear();
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Prepares the fields for a new entry for the selected person. It does nothing without an
        /// øvelse.
        /// </summary>
        private void listViewPamDeltakere_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewPamDeltakere.SelectedItems.Count != 1)
                {
                    return;
                }
                if (this.cmboPamOvelse.SelectedValue == null)
                {
                    return;
                }

                // Clears the target range and flags, and resets the slot 1 championship class to
                // KlasseNone.
                this.txtSkiveFra.Text = String.Empty;
                this.txtSkiveTil.Text = String.Empty;

                this.chkBetStart.Checked = false;
                this.chkGodkjVapen.Checked = false;

                this.setMKlasse1CmboDefVal();
                

                // In NM, only the slot 1 team list is loaded and the team checkbox enabled; the
                // class and KM/DM eligibility steps are skipped.
                if (stevneNm)
                {
                    this.updateLag1BindLists(SfpConfig.stevneId, (Int32)this.cmboPamOvelse.SelectedValue);
                    this.chkPamLag1.Enabled = true;
                    this.chkPamLag1.Checked = false;
                }
                else
                {
                    // The normal class is preselected from the person's class registration for
                    // this øvelse.
                    selectKlasseVal();
                    this.setMKlasse2CmboDefVal();
                    // KM and DM eligibility is asked per person and arranger. The Enabled state is
                    // set before updateLag1BindLists or updateLag2BindLists, which read it: an
                    // eligible person gets the team list, and an ineligible one gets an empty list
                    // and a locked team checkbox.
                    if (stevneKm)
                    {
                        if (this.dbClient.checkDeltakerMestKm((Int32)this.listViewPamDeltakere.SelectedItems[0].Tag, currArrangorId))
                        {
                            this.chkKm.Enabled = true;
                            this.chkKm.Checked = false;
                            this.updateLag1BindLists(SfpConfig.stevneId, (Int32)this.cmboPamOvelse.SelectedValue);
                        }
                        else
                        {
                            this.chkKm.Enabled = false;
                            this.chkKm.Checked = false;
                            this.updateLag1BindLists(SfpConfig.stevneId, (Int32)this.cmboPamOvelse.SelectedValue);
                            this.chkPamLag1.Checked = false;
                            this.chkPamLag1.Enabled = false;
                        }
                    }
                    if (stevneDm)
                    {
                        if (this.dbClient.checkDeltakerMestDm((Int32)this.listViewPamDeltakere.SelectedItems[0].Tag, currArrangorId))
                        {
                            this.chkDm.Enabled = true;
                            this.chkDm.Checked = false;
                            this.updateLag2BindLists(SfpConfig.stevneId, (Int32)this.cmboPamOvelse.SelectedValue);
                        }
                        else
                        {
                            this.chkDm.Enabled = false;
                            this.chkDm.Checked = false;
                            this.updateLag2BindLists(SfpConfig.stevneId, (Int32)this.cmboPamOvelse.SelectedValue);
                            this.chkPamLag2.Checked = false;
                            this.chkPamLag2.Enabled = false;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        private void cmboPamOvelse_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Preselects the class for the new øvelse. Stand places and entries reload only
                // when the øvelse belongs to a different hovedøvelse than before, because only
                // then does the start lag list change.
                selectKlasseVal();
                if (this.updatePamLagNStartLag())
                {
                    initCmboStPlass();
                    initListViewPam();
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Returns true when the selected øvelse's hovedøvelse differs from currHovedOvId. In that
        /// case it first clears the entry list, reloads the team lists and the start lag list, and
        /// stores the new id. With the same hovedøvelse, only the team lists reload and it returns
        /// false. With no øvelse, or on an exception, it returns false. Example: after
        /// setDefaultValues, currHovedOvId is -1, so the first call with any øvelse returns true.
        /// </summary>
        private Boolean updatePamLagNStartLag()
        {
            try
            {
                if (this.cmboPamOvelse.SelectedValue != null)
                {
                    currOvelseDefRow = dbClient.getOvelseDefById((Int32)cmboPamOvelse.SelectedValue);
                    if (currHovedOvId == currOvelseDefRow.HovedOvelseId)
                    {
                        this.updateLagBindLists(SfpConfig.stevneId, this.currOvelseDefRow.Id);
                        return false;
                    }
                    else
                    {
                        this.listViewPam.Items.Clear();
                        this.updateLagBindLists(SfpConfig.stevneId, this.currOvelseDefRow.Id);
                        // The start lag combo list is rebuilt for the arrangement and the new
                        // hovedøvelse; the combo's selection follows the rebuilt list.
                        this.bind.initStHoStartLag(SfpConfig.arrId, this.currOvelseDefRow.HovedOvelseId);
                        currHovedOvId = currOvelseDefRow.HovedOvelseId;
                        return true;
                    }
                }
                return false;
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
                return false;
            }
        }

        private void cmboPamStartLag_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Another start lag means other taken stand places and other entries, so both are
                // rebuilt.
                initCmboStPlass();
                initListViewPam();
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        private void cmboPamKlubb_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The participant list reloads for the new club, keeping the search text.
                initListViewPamDeltakere(this.txtPamSearchDelt.Text);
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Team slot 1 and the KM/NM class can be used only while KM/NM is checked. Unchecking also
        /// clears the team checkbox, whose handler then disables the team combo.
        /// </summary>
        private void chkKm_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkKm.Checked)
                {
                    this.chkPamLag1.Enabled = true;
                    this.cmboPamMestKlasse1.Enabled = true;
                }
                else
                {
                    this.chkPamLag1.Enabled = false;
                    this.chkPamLag1.Checked = false;
                    this.cmboPamMestKlasse1.Enabled = false;
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// The same rule for slot 2 and the DM class.
        /// </summary>
        private void chkDm_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkDm.Checked)
                {
                    this.chkPamLag2.Enabled = true;
                    this.cmboPamMestKlasse2.Enabled = true;
                }
                else
                {
                    this.chkPamLag2.Enabled = false;
                    this.chkPamLag2.Checked = false;
                    this.cmboPamMestKlasse2.Enabled = false;
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// The team combo is usable only while its checkbox is on; Lagre and Ny read the combo only
        /// when the box is checked.
        /// </summary>
        private void chkPamLag1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkPamLag1.Checked)
                {
                    this.cmboPamLag1.Enabled = true;
                }
                else
                {
                    this.cmboPamLag1.Enabled = false;
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        private void chkPamLag2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkPamLag2.Checked)
                {
                    this.cmboPamLag2.Enabled = true;
                }
                else
                {
                    this.cmboPamLag2.Enabled = false;
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Preselects the normal class from the server's class registration for this person and
        /// øvelse. A stored class id of 0 or more is used as is. -1 with klasseforing off picks
        /// Globals.KlasseA. Anything else picks KlasseNone, which Lagre and Ny refuse until a class
        /// is chosen.
        /// </summary>
        private void selectKlasseVal()
        {
            try
            {
                if (this.listViewPamDeltakere.SelectedItems.Count != 1 || this.cmboPamOvelse.SelectedValue == null)
                {
                    return;
                }

                KlasseRegViewSelectKlasse klasseRegView = this.dbClient.getKlasseRegOptions((Int32)this.cmboPamOvelse.SelectedValue, (Int32)this.listViewPamDeltakere.SelectedItems[0].Tag);
                if (klasseRegView.klasseId > -1)
                {
                    cmboPamKlasse.SelectedValue = klasseRegView.klasseId;
                }
                else if (klasseRegView.klasseId == -1 && !klasseRegView.klasseforing)
                {
                    setKlasseCmboVal(Globals.KlasseA);
                }
                else
                {
                    setKlasseCmboVal(Globals.KlasseNone);
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        private void setKlasseCmboVal(String val)
        {
            try
            {
                // Selects by exact display text; when the text is not in the list, the selection
                // stays as it was.
                Int32 index = this.cmboPamKlasse.FindStringExact(val);
                if (index > -1)
                {
                    this.cmboPamKlasse.SelectedIndex = index;
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        private void setMKlasse1CmboDefVal()
        {
            try
            {
                // The championship class combos default to the KlasseNone entry, which saves fine
                // while that championship is unchecked.
                Int32 index = this.cmboPamMestKlasse1.FindStringExact(Globals.KlasseNone);
                if (index > -1)
                {
                    this.cmboPamMestKlasse1.SelectedIndex = index;
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        private void setMKlasse2CmboDefVal()
        {
            try
            {
                Int32 index = this.cmboPamMestKlasse2.FindStringExact(Globals.KlasseNone);
                if (index > -1)
                {
                    this.cmboPamMestKlasse2.SelectedIndex = index;
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Resets the Påmelding inputs, the team and start lag tabs, and the team and start lag
        /// combo lists before a stevne loads.
        /// </summary>
        private void setDefaultValues()
        {
            try
            {
                this.chkBetStart.Checked = false;
                this.chkGodkjVapen.Checked = false;
                this.chkPamLag1.Checked = false;
                this.chkPamLag2.Checked = false;
                this.chkKm.Checked = false;
                this.chkDm.Checked = false;
                this.chkPamLag1.Enabled = false;
                this.chkPamLag2.Enabled = false;
                this.chkKm.Enabled = false;
                this.chkDm.Enabled = false;
                this.cmboPamMestKlasse1.Enabled = false;
                this.cmboPamMestKlasse2.Enabled = false;
                this.cmboPamLag1.Enabled = false;
                this.cmboPamLag2.Enabled = false;

                this.listViewPam.Items.Clear();
                // -1 makes the next updatePamLagNStartLag reload the start lags.
                currHovedOvId = -1;
                clearLagGui();
                this.listViewLag.Items.Clear();
                clearStartLagGui();
                this.listViewStartLag.Items.Clear();

                this.bind.StOdLagList1.Clear();
                this.bind.StOdLagList2.Clear();
                this.bind.StHoStartLagList.Clear();

                this.txtSkiveFra.Text = String.Empty;
                this.txtSkiveTil.Text = String.Empty;
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Resets the Påmelding inputs and both list selections without changing the rows or the
        /// combo lists.
        /// </summary>
        private void clearPamGui()
        {
            try
            {
                this.chkBetStart.Checked = false;
                this.chkGodkjVapen.Checked = false;
                this.chkPamLag1.Checked = false;
                this.chkPamLag2.Checked = false;
                this.chkKm.Checked = false;
                this.chkDm.Checked = false;
                this.chkPamLag1.Enabled = false;
                this.chkPamLag2.Enabled = false;
                this.chkKm.Enabled = false;
                this.chkDm.Enabled = false;

                // Setting Vis alle to true reloads the participant list through its CheckedChanged
                // handler, but only if it was off.
                this.chkPamVisAlle.Checked = true;
                this.listViewPamDeltakere.SelectedItems.Clear();
                this.listViewPam.SelectedItems.Clear();
                this.txtSkiveFra.Text = String.Empty;
                this.txtSkiveTil.Text = String.Empty;
                this.setKlasseCmboVal(Globals.KlasseNone);
                this.setMKlasse1CmboDefVal();
                this.setMKlasse2CmboDefVal();
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        private void btnPamClear_Click(object sender, EventArgs e)
        {
            try
            {
                this.clearPamGui();
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Runs the Slett button's handler, confirmation included.
        /// </summary>
        private void slettToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                btnPamSlett_Click(sender, e);
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Lets the user pick another club for the selected entry, passing its KM and DM flags to
        /// the dialog.
        /// </summary>
        private void endreKlubbToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewPam.SelectedItems.Count != 1)
                {
                    return;
                }
                Resultat resultatRow = dbClient.getResultatById((Int32)this.listViewPam.SelectedItems[0].Tag);
                SfpSelectKlubb frmSelKlubb = new SfpSelectKlubb(ref dbClient, resultatRow.KlubbId, resultatRow.mestKm, resultatRow.mestDm);
                if (frmSelKlubb.ShowDialog() == DialogResult.OK)
                {
                    // The entry is saved with the new club. The person's own club is updated as
                    // well, but only when it differs.
                    resultatRow.KlubbId = frmSelKlubb.klubbId;
                    resultatRow.oppdatertAv = WelveVio.Globals.clientNameinrX;
                    dbClient.updateResultat(resultatRow);
                    SyneTro.Deltaker deltrow = dbClient.getDeltakerById(resultatRow.DeltakerId);
                    if (deltrow.KlubbId != resultatRow.KlubbId)
                    {
                        deltrow.KlubbId = resultatRow.KlubbId;
                        dbClient.updateDeltaker(deltrow);
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Moves the entry to another start lag and stand place chosen in SfpSelectStartlag.
        /// Nothing is sent when the same start lag comes back.
        /// </summary>
        private void endreStartlagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewPam.SelectedItems.Count != 1)
                {
                    return;
                }
                Resultat resultatRow = dbClient.getResultatById((Int32)this.listViewPam.SelectedItems[0].Tag);
                SfpSelectStartlag frmSelStartlag = new SfpSelectStartlag(ref dbClient, ref bind, SfpConfig.stevneId, SfpConfig.arrId,
                    resultatRow.OvelseDefId, resultatRow.startLagId, resultatRow.DeltakerId);
                if (frmSelStartlag.ShowDialog() == DialogResult.OK)
                {
                    if (resultatRow.startLagId != frmSelStartlag.startlagId)
                    {
                        Int32 oldStartLagId = resultatRow.startLagId;
                        Int32 oldstandPlass = resultatRow.standplass;
                        resultatRow.startLagId = frmSelStartlag.startlagId;
                        resultatRow.standplass = frmSelStartlag.standPlass;
                        // The selection is cleared before the update, and the old start lag and
                        // stand place are sent with it.
                        this.listViewPam.SelectedItems.Clear();
                        dbClient.updateResultatEndreStartLag(resultatRow, oldStartLagId, oldstandPlass);
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Offers the free stand places, in ascending Value order, with the first one preselected.
        /// Nothing opens when no place is free.
        /// </summary>
        private void EndreSkivenrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewPam.SelectedItems.Count != 1)
                {
                    return;
                }
                if(bind.StPlassList.Count == 0)
                {
                    return;
                }
                SfpSelectSkive frmSelSkive = new SfpSelectSkive();
                frmSelSkive.cmboSkiveNr.Items.AddRange(bind.StPlassList.OrderBy(p => p.Value).Select(p => p.Name).ToArray());
                frmSelSkive.cmboSkiveNr.SelectedIndex = 0;
                Int32 oldSkive = 0;
                Int32 newSkive = 0;
                if (frmSelSkive.ShowDialog() == DialogResult.OK)
                {
                    // The old number is read from cell 1 of the selected row. Both numbers must
                    // parse as integers before the update is sent.
                    if (Int32.TryParse(this.listViewPam.SelectedItems[0].SubItems[1].Text, out oldSkive))
                    {
                        if (Int32.TryParse(frmSelSkive.cmboSkiveNr.Text, out newSkive))
                        {
                            this.dbClient.updateResultatSkiveNr((Int32)this.listViewPam.SelectedItems[0].Tag, oldSkive, newSkive);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Moves the entry to another stevne of the same arrangement.
        /// </summary>
        private void EndreStevneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewPam.SelectedItems.Count != 1)
                {
                    return;
                }
                Resultat resultatRow = dbClient.getResultatById((Int32)this.listViewPam.SelectedItems[0].Tag);
                // The server precheck refuses an entry that belongs to a team.
                if (!this.dbClient.changeStevnePreCheck(resultatRow.Id, SfpConfig.arrId))
                {
                    MessageBox.Show("Du kan ikke flytte deltakeren til et annet stevne om deltakeren er påmeldt lag." +
                            "\r\nFjern lagtilhørigheten og prøv på nytt.");
                    return;
                }
                SfpSelectStevne frmSelStevne = new SfpSelectStevne();
                BindingList<NVP> stevneList = new BindingList<NVP>();
                
                frmSelStevne.cmboStevne.DisplayMember = "Name";
                frmSelStevne.cmboStevne.ValueMember = "Value";
                frmSelStevne.cmboStevne.DataSource = stevneList;
                // The picker lists every other stevne of the arrangement; the entry's own stevne
                // is left out.
                foreach(Stevne stevneRow in dbClient.getStevneByArrId(SfpConfig.arrId).Where(p => p.Id != resultatRow.StevneId))
                {
                    stevneList.Add(new NVP(stevneRow.Id, stevneRow.navn));
                }
                if (frmSelStevne.ShowDialog() == DialogResult.OK)
                {
                    // A clashing øvelse or different championship settings come back as flags, and
                    // the entry then stays where it was.
                    ResultatViewSwitchStevneResult resultSw = dbClient.changeStevneForResultat((Int32)this.listViewPam.SelectedItems[0].Tag, (Int32)frmSelStevne.cmboStevne.SelectedValue);
                    if (resultSw.ovelseIssue)
                    {
                        MessageBox.Show("Deltakeren er allerede påmeldt denne øvelsen i det valgte stevnet.\r\nStevnet er ikke endret for denne påmeldingen.");
                    }
                    else if (resultSw.kmIssue || resultSw.dmIssue || resultSw.nmIssue)
                    {
                        MessageBox.Show("Kontroller at begge stevnene har samme instillinger for mesterskap.\r\nStevnet er ikke endret for denne påmeldingen.");
                    }
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// The menu opens only with exactly one entry selected.
        /// </summary>
        private void cmsPamelding_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (this.listViewPam.SelectedItems.Count != 1)
                {
                    e.Cancel = true;
                    return;
                }
                // Endre Skivenr is disabled when no stand place is free, and Endre Stevne is shown
                // only when the arrangement has more than one stevne.
                if (bind.StPlassList.Count == 0)
                {
                    endreSkivenrToolStripMenuItem.Enabled = false;
                }
                else
                {
                    endreSkivenrToolStripMenuItem.Enabled = true;
                }
                if (dbClient.getStevneCountByArrId(SfpConfig.arrId) > 1)
                {
                    endreStevneToolStripMenuItem.Visible = true;
                }
                else
                {
                    endreStevneToolStripMenuItem.Visible = false;
                }
            }
            catch (Exception err)
            {
                this.errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Needs a selected start lag and positive stevne and arrangement ids.
        /// </summary>
        private void btnPamES_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.cmboPamStartLag.SelectedValue != null)
                {
                    if (SfpConfig.stevneId > 0 && SfpConfig.arrId > 0)
                    {
                        // Sends the arrangement id and the selected start lag id, in that order,
                        // through NotifyElTgtClient.
                        List<Object> startIdents = new List<object>();
                        startIdents.Add(SfpConfig.arrId);
                        startIdents.Add((Int32)this.cmboPamStartLag.SelectedValue);
                        Cursor.Current = Cursors.WaitCursor;
                        // A false result shows an error message; the cursor is reset on every
                        // path, including the catch.
                        if (!dbClient.NotifyElTgtClient(startIdents))
                        {
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Det oppsto en feil under lagring av startlaget for El.skiver.\r\nVerifiser at klient for El.skiver er startet og har kontakt med serveren.");
                        }
                        Cursor.Current = Cursors.Default;
                    }
                }

            }
            catch (Exception err)
            {
                Cursor.Current = Cursors.Default;
                this.errorLog(err.ToString());
            }
        }
    }
}
