/*
 * Builds the view-selection panel: it binds four drop-downs to lists owned by the shared
 * CmnBindData, fills them for the current stevne, and turns button clicks into HTML pages shown in
 * the shared SfpHtmlView. Page content comes from two generators (SfpView and CreateHtml), both
 * built on the same dbClient. Database and configuration callbacks keep the lists current, and
 * each database callback first moves itself onto the UI thread. Almost every handler catches all
 * exceptions and hands the text to errorLog, so a failure leaves the form open and unchanged
 * rather than ending the program.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using WeifenLuo.WinFormsUI.Docking;

using SyneTro;
using WelveVio;
using SfpDbWcfProxy;
using SfpView;
using AlleRex;
using TelleBex;

namespace SFP.GUI
{
    public partial class SfpSelectView : SfpBaseForm
    {
        /// <summary>
        /// Shared database client, used directly here and also given to both HTML generators.
        /// </summary>
        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;
        /// <summary>
        /// Owner of the lists the combo boxes show; this form changes the combos only by changing
        /// these lists.
        /// </summary>
        private CmnBindData bind;
        /// <summary>
        /// Builds the prize report, club list, re-shoot cards, start lists, result cards and
        /// single-result pages.
        /// </summary>
        private SfpView.SfpView resView;
        /// <summary>
        /// Shared output pane; every page this form builds goes to its showHtmlPage.
        /// </summary>
        private SfpHtmlView htmlView;
        /// <summary>
        /// Builds the main result list and the class-registration page.
        /// </summary>
        private SfpView.CreateHtml htmlResView;
        /// <summary>
        /// Read anew on each use (logo path, ML flag), so later changes to this object are picked
        /// up.
        /// </summary>
        private readonly Config appConfig;
        public SfpSelectView(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, ref CmnBindData bind, ref SfpHtmlView htmlView, ref Config appConfig)
        {
            InitializeComponent();
            this.appConfig = appConfig;
            this.dbClient = dbClient;
            this.bind = bind;
            this.htmlView = htmlView;
            // Both generators are built from the same dbClient passed in, so all pages read
            // through one connection.
            resView = new SfpView.SfpView(ref dbClient);
            htmlResView = new CreateHtml(ref dbClient);
            
            // data sources must be set once
            bindDataSources();

            // Runs after bindDataSources so the filled year list shows at once in cmboStevneYear.
            bind.initStevneYear();
            
            // With ML support on, the exclude box is shown and unchecked (images included); with
            // it off, the box is hidden but checked, so createIndResult is then always asked to
            // exclude target images.
            bool mlActive = appConfig.General.MlSupportActive;
            chkResExclTarget.Checked = !mlActive;
            chkResExclTarget.Visible = mlActive;

            // Fills the lists for the current stevne before any change callback is hooked up.
            initStevne();

            // update the view if changes occur
            SfpConfig.stevneIdChange += new idChange(SfpConfig_stevneIdChange);
            // Handlers are attached last, so no callback can reach the form before its lists and
            // checkboxes are set up.
            SfpPreferanser.configChanged += new notify(SfpPreferanser_configChanged);
            SfpDbWcfCbHandle.startLagChange += new dbChange(SfpDbWcfCbHandle_startLagChange);
            SfpDbWcfCbHandle.stevneChange += new dbChange(SfpDbWcfCbHandle_stevneChange);
            SfpDbWcfCbHandle.resultatChange += new dbChange(SfpDbWcfCbHandle_resultatChange);
        }

        /// <summary>
        /// Applies the same ML-flag rule as the constructor when preferences change; the user's
        /// current choice in the exclude box is overwritten.
        /// </summary>
        private void SfpPreferanser_configChanged()
        {
            try
            {
                bool mlActive = appConfig.General.MlSupportActive;
                chkResExclTarget.Checked = !mlActive;
                chkResExclTarget.Visible = mlActive;
            }
            catch (Exception err)
            {
                errorLog(err.ToString());
            }
        }

        /// <summary>
        /// None of the arguments are read; any stevne change reloads everything through initStevne.
        /// </summary>
        private void SfpConfig_stevneIdChange(int id, int aId, string str)
        {
            try
            {
                initStevne();
            }
            catch (Exception err) { errorLog(err.ToString()); }
        }

        /// <summary>
        /// Start-list callback: an INIT change rebuilds the whole list for arrId, and any other
        /// change edits one entry of SelViewStartLagList by id and name.
        /// </summary>
        private void SfpDbWcfCbHandle_startLagChange(dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                // The callback may arrive on a non-UI thread; BeginInvoke queues the same call on
                // the UI thread and returns at once, and the queued call then takes the normal
                // path.
                if (InvokeRequired)
                {
                    dbChange d = new dbChange(SfpDbWcfCbHandle_startLagChange);
                    BeginInvoke(d, new object[] { changeType, id, name, extraId1, extraId2 });
                    return;
                }

                // oppdater alle
                if (changeType == dbChangeType.INIT)
                {
                    bind.initSelViewStStartLag(arrId);
                    return;
                }
                // oppdater bare relevant liste
                bind.cmnModifyList(bind.SelViewStartLagList, changeType, id, name);
            }
            catch (Exception err)
            {
                errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Any stevne change, whatever its type or id, reloads the year list for the prize report.
        /// </summary>
        private void SfpDbWcfCbHandle_stevneChange(dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (InvokeRequired)
                {
                    dbChange d = new dbChange(SfpDbWcfCbHandle_stevneChange);
                    BeginInvoke(d, new object[] { changeType, id, name, extraId1, extraId2 });
                    return;
                }

                bind.initStevneYear();
            }
            catch (Exception err)
            {
                errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Result callback that keeps the participant and exercise drop-downs in step; extraId2 is
        /// used as a Deltaker id (it is passed to getDeltakerById) and only results with
        /// statcomplete set count toward listing a participant.
        /// </summary>
        private void SfpDbWcfCbHandle_resultatChange(dbChangeType changeType, int id, string str, int extraId1, int extraId2)
        {
            try
            {
                if (InvokeRequired)
                {
                    dbChange d = new dbChange(SfpDbWcfCbHandle_resultatChange);
                    BeginInvoke(d, new object[] { changeType, id, str, extraId1, extraId2 });
                    return;
                }

                // oppdater alle
                if (changeType == dbChangeType.INIT)
                {
                    // INIT reloads the participants for arrId, then the exercises for whichever
                    // participant is now selected; this order matters because initCmbResOvelse
                    // reads the new selection.
                    bind.initSelViewDeltakerByArrId(arrId);
                    initCmbResOvelse();
                    return;
                }
                
                // UPDATE is acted on only when extraId1 is 1; any other UPDATE returns without
                // changes.
                if (changeType == dbChangeType.UPDATE)
                {
                    // Complete result: with no selection, reload both lists; if it belongs to the
                    // selected participant, reload only the exercises; otherwise add that
                    // participant if absent, shown as "enavn, fnavn".
                    if (extraId1 == 1)
                    {
                        // state of statcomplete should not have changed if this is the single result changed event
                        if (dbClient.getResultatById(id).statcomplete)
                        {
                            // An empty selection usually means the list is empty, so a full reload
                            // is the simplest way to pick up the first complete result.
                            if (cmbResDeltaker.SelectedValue == null)
                            {
                                bind.initSelViewDeltakerByArrId(arrId);
                                initCmbResOvelse();
                            }
                            else if ((int)cmbResDeltaker.SelectedValue == extraId2)
                                initCmbResOvelse();
                            else if ((int)cmbResDeltaker.SelectedValue != extraId2 &&
                                     !bind.SelViewDeltakerList.Any(p => p.Value == extraId2))
                            {
                                // add if not in list
                                Deltaker d = dbClient.getDeltakerById(extraId2);
                                // Adding an entry does not change the current selection, so the
                                // exercise list stays as it is.
                                bind.cmnModifyList(bind.SelViewDeltakerList, dbChangeType.INSERT, extraId2, d.enavn + ", " + d.fnavn);
                            }
                        }
                        else
                        {
                            // Result no longer complete: with nothing selected there is nothing to
                            // remove from.
                            if (cmbResDeltaker.SelectedValue == null)
                                return;

                            // The selected participant's exercise list still holds this result, so
                            // a count of 1 means it was the last complete one; e.g. count 1 means
                            // remove the participant, count 3 means keep it.
                            if ((int)cmbResDeltaker.SelectedValue == extraId2)
                            {
                                // if only one result, the deltaker has no complete results left and is removed from the selection box
                                if (bind.SelViewResList.Count == 1)
                                    bind.cmnModifyList(bind.SelViewDeltakerList, dbChangeType.DELETE, extraId2, string.Empty);
                                
                                // Reloads the exercises even after the participant was removed, so
                                // the list matches the selection that remains.
                                initCmbResOvelse();
                            }
                            // remove if in list and deltaker doesn't have any other complete results
                            else if ((int)cmbResDeltaker.SelectedValue != extraId2 &&
                                     bind.SelViewDeltakerList.Any(p => p.Value == extraId2) &&
                                     dbClient.getResultatViewByStevneDeltakerComplete(StevneId, extraId2).Count == 0)
                            {
                                bind.cmnModifyList(bind.SelViewDeltakerList, dbChangeType.DELETE, extraId2, string.Empty);
                            }
                        }
                    }
                    // Every UPDATE path ends here, so the DELETE block below is reached only for
                    // other change types.
                    return;
                }

                // Deleted result: same rules as an UPDATE that made a result incomplete.
                if (changeType == dbChangeType.DELETE)
                {
                    if (cmbResDeltaker.SelectedValue == null)
                        return;

                    // Counting before the reload means the deleted result is still in
                    // SelViewResList, so a count of 1 marks it as the participant's last result.
                    if ((int)cmbResDeltaker.SelectedValue == extraId2)
                    {
                        // if only one result, remove the deltaker from the selection box
                        if (bind.SelViewResList.Count == 1)
                            bind.cmnModifyList(bind.SelViewDeltakerList, dbChangeType.DELETE, extraId2, string.Empty);

                        // re-initialize results for this deltaker
                        initCmbResOvelse();
                    }
                    // remove if in list and deltaker doesn't have any other complete results
                    else if ((int)cmbResDeltaker.SelectedValue != extraId2 &&
                             bind.SelViewDeltakerList.Any(p => p.Value == extraId2) &&
                             dbClient.getResultatViewByStevneDeltakerComplete(StevneId, extraId2).Count == 0)
                    {
                        bind.cmnModifyList(bind.SelViewDeltakerList, dbChangeType.DELETE, extraId2, string.Empty);
                    }
                    return;
                }
            }
            catch (Exception err)
            {
                errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Each combo shows the Name member and returns the Value member of its list's items, so
        /// SelectedValue is cast to int across this form.
        /// </summary>
        private void bindDataSources()
        {
            try
            {
                cmbStartLag.DisplayMember = "Name";
                cmbStartLag.ValueMember = "Value";
                cmbStartLag.DataSource = bind.SelViewStartLagList; 

                cmboStevneYear.DisplayMember = "Name";
                cmboStevneYear.ValueMember = "Value";
                cmboStevneYear.DataSource = bind.StYearList;

                cmbResDeltaker.DisplayMember = "Name";
                cmbResDeltaker.ValueMember = "Value";
                cmbResDeltaker.DataSource = bind.SelViewDeltakerList;

                cmbResOvelse.DisplayMember = "Name";
                cmbResOvelse.ValueMember = "Value";
                cmbResOvelse.DataSource = bind.SelViewResList;
            }
            catch (Exception err) { errorLog(err.ToString()); }
        }

        /// <summary>
        /// Reloads every list and checkbox for stevneId; a non-positive id or a stevne the database
        /// does not return clears the form instead.
        /// </summary>
        private void initStevne()
        {
            try
            {
                if (stevneId <= 0)
                {
                    clearGui();
                    return;
                }

                Stevne s = dbClient.getStevneById(stevneId);
                if (s == null)
                {
                    clearGui();
                    return;
                }

                // Order matters: the participant list must be filled before initCmbResOvelse,
                // which reads the participant combo's new selection.
                bind.initSelViewStStartLag(arrId);
                bind.initSelViewDeltakerByArrId(arrId);
                initCmbResOvelse();
                // Checkbox states are set last, from the championship flags of the loaded Stevne.
                initGui(s);

            }
            catch (Exception err) { errorLog(err.ToString()); }
        }

        /// <summary>
        /// Resets to the no-stevne state: Åpen, KM and KM-Lag enabled and checked, all three lists
        /// emptied; DM and NM boxes keep their last state.
        /// </summary>
        private void clearGui()
        {
            try
            {
                chkResApent.Enabled = true;
                chkResApent.Checked = true;
                chkResKmLag.Enabled = true;
                chkResKmLag.Checked = true;
                chkResKm.Enabled = true;
                chkResKm.Checked = true;

                bind.SelViewStartLagList.Clear();
                bind.SelViewDeltakerList.Clear();
                bind.SelViewResList.Clear();
            }
            catch (Exception err) { errorLog(err.ToString()); }
        }

        /// <summary>
        /// Sets the result checkboxes from the stevne's KM, DM and NM flags; e.g. mestKm true,
        /// mestDm false, mestNm false gives KM boxes enabled with their previous checks, DM and NM
        /// unchecked and disabled, Åpen checked and enabled.
        /// </summary>
        private void initGui(Stevne s)
        {
            try
            {
                radioResResultat.Checked = true;

                // if ml support is active the default is to include target images
                if (chkResExclTarget.Visible)
                    chkResExclTarget.Checked = false;
                
                // When KM is held, its boxes are only enabled; their checked state is left as it
                // was.
                if (s.mestKm)
                {
                    chkResKm.Enabled = true;
                    chkResKmLag.Enabled = true;
                }
                else
                {
                    chkResKm.Checked = false;
                    chkResKmLag.Checked = false;
                    chkResKm.Enabled = false;
                    chkResKmLag.Enabled = false;
                }

                if (s.mestDm)
                {
                    chkResDm.Enabled = true;
                    chkResDmLag.Enabled = true;
                }
                else
                {
                    chkResDm.Checked = false;
                    chkResDmLag.Checked = false;
                    chkResDm.Enabled = false;
                    chkResDmLag.Enabled = false;
                }

                // An NM stevne turns both NM boxes on and turns Åpen off and disables it, so an
                // open list cannot be chosen for it.
                if (s.mestNm)
                {
                    chkResNm.Enabled = true;
                    chkResNmLag.Enabled = true;
                    chkResNm.Checked = true;
                    chkResNmLag.Checked = true;
                    chkResApent.Checked = false;
                    chkResApent.Enabled = false;
                }
                else
                {
                    chkResNm.Checked = false;
                    chkResNmLag.Checked = false;
                    chkResNm.Enabled = false;
                    chkResNmLag.Enabled = false;
                    chkResApent.Checked = true;
                    chkResApent.Enabled = true;
                }
            }
            catch (Exception err) { errorLog(err.ToString()); }
        }

        /// <summary>
        /// Builds the prize report for the selected year; with no year in the list nothing happens.
        /// </summary>
        private void btnPremieRapport_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmboStevneYear.SelectedValue != null)
                {
                    Cursor = Cursors.WaitCursor;
                    htmlView.showHtmlPage(resView.createPrizeReport((int)cmboStevneYear.SelectedValue));
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception err) {
                // The cursor is reset here too, so an exception does not leave the wait cursor on.
                Cursor = Cursors.Default;
                errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Checks only the enabled boxes, so classes the stevne does not hold (disabled by initGui)
        /// stay unchecked.
        /// </summary>
        private void btnResultatVelgAlle_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkResApent.Enabled)
                    chkResApent.Checked = true;
                if (chkResKm.Enabled)
                    chkResKm.Checked = true;
                if (chkResKmLag.Enabled)
                    chkResKmLag.Checked = true;
                if (chkResDm.Enabled)
                    chkResDm.Checked = true;
                if (chkResDmLag.Enabled)
                    chkResDmLag.Checked = true;
                if (chkResNm.Enabled)
                    chkResNm.Checked = true;
                if (chkResNmLag.Enabled)
                    chkResNmLag.Checked = true;
            }
            catch (Exception err) { errorLog(err.ToString()); }
        }

        /// <summary>
        /// Shows one of three pages for the current stevne according to which radio button is set;
        /// with stevneId 0 or less nothing happens.
        /// </summary>
        private void btnResultatVis_Click(object sender, EventArgs e)
        {
            try
            {
                // no selection
                if (stevneId <= 0)
                    return;

                Cursor.Current = Cursors.WaitCursor;
                if (radioResResultat.Checked)
                {
                    // The result list receives each class checkbox, the name-order choice and the
                    // header option separately; chkResVisArrangement decides whether arrId is used
                    // for a combined list.
                    string html = htmlResView.getResults(stevneId, chkResVisArrangement.Checked, arrId,
                    chkResApent.Checked, chkResKm.Checked, chkResDm.Checked, chkResNm.Checked,
                    chkResKmLag.Checked, chkResDmLag.Checked, chkResNmLag.Checked,
                    chkGenInclStevneHead.Checked, radGenFnavnEnavn.Checked, false, null, appConfig.General.LogoImgPath);
                    htmlView.showHtmlPage(html);
                }
                else if (radioResKlubboversikt.Checked)
                    htmlView.showHtmlPage(resView.getKlubberPerStevne(stevneId));
                else if (radioResOmskyting.Checked)
                    htmlView.showHtmlPage(resView.getOmskytingKort(stevneId, radGenFnavnEnavn.Checked, chkResApent.Enabled,
                        chkResKm.Enabled, chkResDm.Enabled, chkResNm.Enabled));

                Cursor.Current = Cursors.Default;
            }
            catch (Exception err)
            {
                Cursor.Current = Cursors.Default;
                errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Builds one result page from the exercise combo's value; the participant check only
        /// guards that both combos have a selection.
        /// </summary>
        private void btnIndResVis_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbResDeltaker.SelectedValue != null &&
                    cmbResOvelse.SelectedValue != null)
                {
                    htmlView.showHtmlPage(resView.createIndResult((int)cmbResOvelse.SelectedValue, chkGenInclStevneHead.Checked,
                                          chkResExclTarget.Checked, radGenFnavnEnavn.Checked, appConfig.General.LogoImgPath));
                    return;
                }
            }
            catch (Exception err) { errorLog(err.ToString()); }
        }

        private void cmbResDeltaker_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                initCmbResOvelse();
            }
            catch (Exception err) { errorLog(err.ToString()); }
        }

        /// <summary>
        /// Refills the exercise list for the selected participant within arrId; with no participant
        /// the list is emptied, so the exercise combo never shows another participant's results.
        /// </summary>
        private void initCmbResOvelse()
        {
            try
            {
                if (cmbResDeltaker.SelectedValue == null)
                {
                    bind.SelViewResList.Clear();
                    return;
                }

                bind.initSelViewIndResByArrId(arrId, (int)cmbResDeltaker.SelectedValue);
            }
            catch (Exception err) { errorLog(err.ToString()); }
        }

        /// <summary>
        /// Needs both a stevne and a start-list entry; the radio buttons then pick a start list,
        /// result cards, or combined start cards.
        /// </summary>
        private void btnStartLagVis_Click(object sender, EventArgs e)
        {
            try
            {
                // no selection
                if (stevneId <= 0)
                    return;

                if (cmbStartLag.SelectedValue == null)
                    return;

                Cursor = Cursors.WaitCursor;
                if (radioStartLag.Checked)
                    htmlView.showHtmlPage(resView.getStartLag(stevneId, arrId, (int)cmbStartLag.SelectedValue, chkStartLagAll.Checked,
                                        false, radGenFnavnEnavn.Checked, chkStartLagByName.Checked, chkIkkeUtfPam.Checked, appConfig.General.LogoImgPath));
                else if (radioStartLagKort.Checked)
                {
                    // Without combined registration, result cards still get the series count,
                    // whose value (default 10, range 4 to 16) stays in place while the box is
                    // disabled.
                    if (!chkStartLagKortCmn.Checked)
                        htmlView.showHtmlPage(resView.getResultatKort(stevneId, (int)cmbStartLag.SelectedValue, radGenFnavnEnavn.Checked,
                                                                  (int)numStartLagKortSerier.Value));
                    else
                        htmlView.showHtmlPage(resView.getStartKort(stevneId, (int)cmbStartLag.SelectedValue, radGenFnavnEnavn.Checked,
                                                                      (int)numStartLagKortSerier.Value, (int)numStartLagKortStartLag.Value));
                }

                Cursor = Cursors.Default;
            }
            catch (Exception err)
            {
                Cursor = Cursors.Default;
                errorLog(err.ToString());
            }
        }

        /// <summary>
        /// Sorting by name is only offered with all entries shown; unchecking Vis alle also
        /// unchecks it, so a hidden choice is never passed to getStartLag.
        /// </summary>
        private void chkStartLagAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkStartLagAll.Checked)
                chkStartLagByName.Enabled = true;
            else
            {
                chkStartLagByName.Checked = false;
                chkStartLagByName.Enabled = false;
            }
        }

        /// <summary>
        /// Both numeric boxes can be edited only while combined registration is ticked.
        /// </summary>
        private void chkStartLagKortCmn_CheckedChanged(object sender, EventArgs e)
        {
            if (chkStartLagKortCmn.Checked)
            {
                numStartLagKortSerier.Enabled = true;
                numStartLagKortStartLag.Enabled = true;
            }
            else
            {
                numStartLagKortSerier.Enabled = false;
                numStartLagKortStartLag.Enabled = false;
            }
        }

        private void btnKlasseforing_Click(object sender, EventArgs e)
        {
            try
            {
                // Lists all participant class registrations; it depends on no selection, only the
                // name-order option.
                htmlView.showHtmlPage(htmlResView.getKlasseRegFullView(radGenFnavnEnavn.Checked));
            }
            catch (Exception err) { errorLog(err.ToString()); }
        }

        /// <summary>
        /// Clears the class registration of every participant on the server after a confirmation
        /// that defaults to its second button.
        /// </summary>
        private void btnSlettKlasseforing_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a No answer stops here; any other return value from the message box goes on
                // to the deletion.
                if (SfpMessageBox.Showbox("Dette sletter klasseføringen for alle deltakerne. Resultatene blir ikke påvirket.\r\n\r\nVil du fortsette?",
                  "Slette klasseføringene?",
                  defaultBtn.SECOND) == DialogResult.No)
                {
                    return;
                }
                
                dbClient.clearKlasseReg();
            }
            catch (Exception err) { errorLog(err.ToString()); }
        }
    }
}
