/*
 * Handles part of the SfpConfig form: the list of competitions for prize settings, the competition
 * context menu that talks to PELNETIA and the Live service, and the edit lists for classes,
 * M-classes, range locations and range types. The edit lists share one pattern. An init method
 * fills a ListView from dbClient and stores each record's database id in the item's Tag. A
 * SelectedIndexChanged handler loads the record by that Tag into the edit controls, and the
 * buttons write changes back through dbClient without touching the ListView. The
 * add/del/update...ListItem methods take an (id, name) pair, move to the UI thread with
 * BeginInvoke when needed, and patch a single ListView item. The Live handlers share the liveSync
 * field: start creates or reuses it, stop and liveConfigChange act on it, and the menu-opening
 * handler reads it. Apart from validateStevnePelnetiaId, each method wraps its body in try/catch
 * and logs the exception text through errorLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using WelveVio;
using SyneTro;
using AlleRex.Live;
using AlleRex.SA2;

namespace SFP.GUI
{
    public partial class SfpConfig : SfpBaseForm
    {
        #region PremieringConfig

        /// <summary>
        /// Legg til element i stevneliste for premiering hvor programmet er kjørt i client-server modus.
        /// </summary>
        /// <param name="id">ItemId for ListViewItem</param>
        /// <param name="name">Navn på ListViewItem</param>

        private void addPremieStevneListItem(int id, string name)
        {
            try
            {
                // When called from a thread other than the one owning the list, the call is queued
                // on the form's thread with the same id and name. The method then runs again there
                // and takes the else branch. BeginInvoke returns at once, so the caller does not
                // wait for the item to appear.
                if (this.listViewStevnePrem.InvokeRequired)
                {
                    // The delegate wraps this same method, so the (int, string) signature here
                    // must stay compatible with WelveVio.setInfoCallback.
                    WelveVio.setInfoCallback d = new WelveVio.setInfoCallback(addPremieStevneListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    //Extended class with much info or SfpDb.Stevne for less info
                    PremieringStevneView stevne = dbClient.getPremieringStevneViewById(id);
                    //Add values
                    ListViewItem LvItem = new ListViewItem(stevne.hovedOvelseNavn);
                    //Give Item values for later reference - stevne/premierings id + hovedovelse id
                    LvItem.Tag = new Id(stevne.Id, stevne.hovedOvelseId);
                    // The name argument is not used for the row text; the text and the three
                    // sub-items come from the view read by id. The sub-items go in the order
                    // premiestart, premieandel, premiebestem, as ToString output, so the columns
                    // of listViewStevnePrem follow that order.
                    LvItem.SubItems.Add(stevne.premiestart.ToString());
                    LvItem.SubItems.Add(stevne.premieandel.ToString());
                    LvItem.SubItems.Add(stevne.premiebestem.ToString());

                    // Items are appended with no check for an existing row with the same id, so
                    // two calls with one id list the competition twice.
                    listViewStevnePrem.Items.Add(LvItem);
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Slett element i listViewStevnePrem
        /// </summary>
        /// <param name="id">ItemId for ListViewItem</param>
        /// <param name="name">Navn på ListViewItem</param>

        private void delPremieStevneListItem(int id, string name)
        {
            try
            {
                // Same re-queue onto the UI thread as in the add method; the name argument is
                // unused in both branches.
                if (this.listViewStevnePrem.InvokeRequired)
                {
                    WelveVio.setInfoCallback d = new WelveVio.setInfoCallback(delPremieStevneListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    //Loop listen og slett ut passende element

                    foreach (ListViewItem Item in listViewStevnePrem.Items)
                    {
                        //Sammenlign tag med id var i parameter
                        if (((Id)Item.Tag).stevnePremieringId == id)
                        {
                            // Every Tag in this list is cast to Id. A Tag of any other type
                            // throws, and the catch below logs it. Only the first match is
                            // removed, and break ends the foreach before it runs on over the
                            // changed collection. If no item matches, nothing happens.
                            listViewStevnePrem.Items.Remove(Item);
                            break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        #endregion PremieringConfig

        #region StevnePrefs


        /// <summary>
        /// Last opp stevneopplysninger til SFP.
        /// </summary>
        private void tsmPelnetiaUplRes_Click(object sender, EventArgs e)
        {
            try
            {
                // Exactly one competition must be selected; with none or several the click returns
                // without a message.
                if (listViewStevner.SelectedItems.Count != 1)
                {
                    return;
                }

                // An empty box returns false silently, while text that is not an integer shows a
                // warning first, so the user gets feedback only in the second case.
                if (!validateStevnePelnetiaId(txtPelnetiaId.Text))
                {
                    return;
                }

                // The list item's Tag holds the local competition id as a boxed int, which the
                // direct cast relies on.
                int stevneId = (int)listViewStevner.SelectedItems[0].Tag;

                // The worker gets dbClient by ref. The credentials passed on are the form's
                // pelnetiaId and password fields. The text box value checked above only gates the
                // call and is not passed itself.
                PelnetiaCompExportBgw bgw = new PelnetiaCompExportBgw(ref this.dbClient);

                //Disse funksjonene settes av contextMenu når tjenester benyttes.
                startPelnetiaProgress?.Invoke();
                // startBgw runs the export in the background, so the handler returns right away.
                // The progress callback is raised first, and only if one is attached. This call
                // also passes the logo image path from the general settings.
                bgw.startBgw(pelnetiaId, password, stevneId, appConfig.General.LogoImgPath);
            }
            catch (Exception Ex)
            {
                // This handler never sets the wait cursor, but the catch still resets it to the
                // default.
                Cursor.Current = Cursors.Default;
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Last ned deltagerliste fra SFP
        /// </summary>
        private void tsmPelnetiaDownlPam_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks run in this order: selection, local database, then the stevne number. A
                // user on a remote database sees only the database message, even when the number
                // is also invalid.
                if (listViewStevner.SelectedItems.Count != 1)
                {
                    return;
                }

                //Må benytte lokal database.
                if (!appConfig.SrvClientCom.UseLocalServer)
                {
                    MessageBox.Show("Programmet må benytte lokal database for import av påmeldinger.");
                    return;
                }

                if (!validateStevnePelnetiaId(txtPelnetiaId.Text))
                {
                    return;
                }

                int stevneId = (int)listViewStevner.SelectedItems[0].Tag;

                // Import worker, also given dbClient by ref. Unlike the export it takes no logo
                // path.
                PelnetiaCompImportBgw bgw = new PelnetiaCompImportBgw(ref this.dbClient);

                //Disse funksjonene settes av contextMenu når tjenester benyttes.
                startPelnetiaProgress?.Invoke();
                // Runs in the background like the upload; the progress callback above is raised
                // before the worker starts.
                bgw.startBgw(pelnetiaId, password, stevneId);
            }
            catch (Exception Ex)
            {
                Cursor.Current = Cursors.Default;
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Sjekk om stevnenr i tekstboks er skrevet med tall.
        /// </summary>
        private bool validateStevnePelnetiaId(string pelnetiaId)
        {
            const string warning = "Angi et gyldig Stevnenummer for stevnet.";

            // Examples: null or "" returns false with no message; "12a" shows the warning and
            // returns false; "0042" and " -5 " return true, because int.TryParse accepts
            // surrounding spaces and a sign. "3000000000" fails, since it is outside the int
            // range.
            if (!string.IsNullOrEmpty(pelnetiaId))
            {
                // The parsed number is discarded; only whether parsing succeeds matters.
                int onlyInt = 0;
                if (int.TryParse(pelnetiaId, out onlyInt))
                {
                    return true;
                }
                else
                {
                    MessageBox.Show(warning);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Vil også laste opp løypedata
        /// Vil også laste opp lagpåmeldinger
        /// </summary>
        private void tsmLiveUplPam_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewStevner.SelectedItems.Count != 1)
                {
                    return;
                }

                // Two gates come before any network call. A Live account must be registered, and
                // the organising club chosen in cmbStevneArrangor must have a pelnetiaId whose
                // string form equals the one saved for the Live account. The club comes from the
                // combo box, not from the selected list item.
                if (!this.appConfig.Live.LiveServiceActive)
                {
                    MessageBox.Show("Det er ikke registrert en konto på Live server ennå.\r\nFyll ut nødvendig informasjon på Preferanser->Live konto, og klikk på \"Registrer konto\". Lagre!");
                    return;
                }
                else if (!(dbClient.getKlubbById((int)cmbStevneArrangor.SelectedValue).pelnetiaId.ToString().Equals(this.appConfig.Live.PelnetiaId)))
                {
                    MessageBox.Show("PELNETIA-Id til arrangørklubb for stevnet er ulik den som er registrert hos Live-server.\r\nDet er kun registrert klubb som kan laste opp stevner til Live-server.");
                    return;
                }

                // The wait cursor set here is reset on each exit: the failure message, normal
                // completion and the catch block.
                Cursor.Current = Cursors.WaitCursor;

                //Last opp stevnedata, stevneklasser, konkurransetyper, utøvere, løyper og påmeldingsdata
                //Last opp til valgt stevne i filterkontroll.

                int stevneId = (int)listViewStevner.SelectedItems[0].Tag;

                string responseMsg;
                // UploadData signals failure by returning false with text in responseMsg, which is
                // shown to the user; success shows nothing.
                if (!liveImpExp.UploadData(pelnetiaId, password, this.appConfig.Live.Name, stevneId, out responseMsg))
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(responseMsg);
                    return;
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception Ex)
            {
                Cursor.Current = Cursors.Default;
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Last ned resultater fra Live-tjenesten for valgt stevne.
        /// </summary>
        private void tsmLiveDownlRes_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewStevner.SelectedItems.Count != 1)
                {
                    return;
                }

                // Same account and club checks as the upload, in the same order and with the same
                // messages.
                if (!this.appConfig.Live.LiveServiceActive)
                {
                    MessageBox.Show("Det er ikke registrert en konto på Live server ennå.\r\nFyll ut nødvendig informasjon på Preferanser->Live konto, og klikk på \"Registrer konto\". Lagre!");
                    return;
                }
                else if (!(dbClient.getKlubbById((int)cmbStevneArrangor.SelectedValue).pelnetiaId.ToString().Equals(this.appConfig.Live.PelnetiaId)))
                {
                    MessageBox.Show("PELNETIA-Id til arrangørklubb for stevnet er ulik den som er registrert hos Live-server.\r\nDet er kun registrert klubb som kan laste opp stevner til Live-server.");
                    return;
                }

                // The profile comes from the combo box selection. The overwrite warning appears
                // only when that profile is active and the user has not opted out through
                // HideDlWarning.
                LiveProfil profil = dbClient.getLiveProfilById((int)cmbStevneLiveProfil.SelectedValue);
                if (profil.active && !this.appConfig.Live.HideDlWarning)
                {
                    // Showbox writes the state of its "don't ask again" option to askAgain. The
                    // value is stored and the config saved on both paths, so the choice is kept
                    // whether the user goes on or cancels.
                    bool askAgain = false;
                    if (SfpMessageBox.Showbox("Om du laster ned resultater fra Live-tjenesten, så overskrives lokale resultater med de som lastes ned.\r\nVil du fortsette?",
                        "Overskrive lokale resultater?", WelveVio.defaultBtn.No, true, out askAgain) != DialogResult.Yes)
                    {
                        //Save setting and return
                        this.appConfig.Live.HideDlWarning = askAgain;
                        // Saved before returning so a cancel still keeps the opt-out; without this
                        // the setting would be lost on No.
                        this.confHandle.saveConfig(appConfig);
                        return;
                    }
                    //Save setting
                    this.appConfig.Live.HideDlWarning = askAgain;
                    this.confHandle.saveConfig(appConfig);
                }

                Cursor.Current = Cursors.WaitCursor;

                int stevneId = (int)listViewStevner.SelectedItems[0].Tag;

                string responseMsg;
                // Downloaded results replace local ones, as the warning above says. A false return
                // means failure, and responseMsg then holds the text shown.
                if (!liveImpExp.DownloadData(pelnetiaId, password, stevneId, out responseMsg))
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(responseMsg);
                    return;
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception Ex)
            {
                Cursor.Current = Cursors.Default;
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Slett valgt stevne fra SFP-Live, må være PELNETIA-Id til registrert bruker.
        /// </summary>
        private void tsmLiveDel_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewStevner.SelectedItems.Count != 1)
                {
                    return;
                }

                // The confirmation comes before the account checks, so a user can confirm and then
                // still be stopped by a missing account or a club mismatch. Cancel is the default
                // button.
                if (MessageBox.Show("Dersom du sletter stevnet fra Live-tjenesten, slettes også alle resultatene som er lagret der. Lokale resultater som er lastet ned eller lagt inn manuelt, blir ikke berørt.\r\nVil du fortsette?", "Slette stevnet?", MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.OK)
                {
                    return;
                }

                if (!this.appConfig.Live.LiveServiceActive)
                {
                    MessageBox.Show("Det er ikke registrert en konto på Live server ennå.\r\nFyll ut nødvendig informasjon på Preferanser->Live konto, og klikk på \"Registrer konto\". Lagre!");
                    return;
                }
                else if (!(dbClient.getKlubbById((int)cmbStevneArrangor.SelectedValue).pelnetiaId.ToString().Equals(this.appConfig.Live.PelnetiaId)))
                {
                    MessageBox.Show("PELNETIA-Id til arrangørklubb for stevnet er ulik den som er registrert hos Live-server.\r\nDet er kun registrert klubb som kan laste opp stevner til Live-server.");
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                // The full record is loaded because the service call below needs a field of the
                // competition, not the local Tag id.
                Stevne stevne = dbClient.getStevneById((int)listViewStevner.SelectedItems[0].Tag);

                string resMsg;
                // The Live service identifies the competition by its velnonixId, not by the local
                // Id kept in the list item's Tag.
                if (!new GardaBex.Live.Client().DeleteCompetition(pelnetiaId, password, stevne.inrxId, out resMsg))
                {
                    //Melding om feiling kommer tilbake
                    Cursor.Current = Cursors.Default;
                    // DeleteCompetition reports failure through resMsg; success ends silently with
                    // the cursor reset below.
                    MessageBox.Show(resMsg);
                    return;
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception Ex)
            {
                Cursor.Current = Cursors.Default;
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Start synkronisering med live-server.
        /// </summary>
        private void tsmLiveStartSync_Click(object sender, EventArgs e)
        {
            try
            {
                // There is no selection check here. The menu's Opening handler cancels unless
                // exactly one competition is selected, and if none is, SelectedItems[0] throws and
                // the catch logs it.
                Cursor.Current = Cursors.WaitCursor;
                int selectedStevneId = (int)listViewStevner.SelectedItems[0].Tag;
                Stevne stevne = dbClient.getStevneById(selectedStevneId);
                // The profile comes from the stored competition's LiveProfilId, not from the
                // cmbStevneLiveProfil selection used by the download handler.
                LiveProfil profil = dbClient.getLiveProfilById(stevne.LiveProfilId);

                // An existing worker is kept only when its stevneId equals the form's StevneId.
                // Otherwise it is disposed and set to null, so a new one is built below.
                if (liveSync != null)
                {
                    if (!(liveSync.stevneId == this.StevneId))
                    {
                        liveSync.dispose();
                        liveSync = null;
                    }
                }

                if (liveSync == null)
                {
                    // The profile's active flag is fixed at construction; liveConfigChange can
                    // later change it on the live worker through liveActive.
                    liveSync = new LiveSyncBgw(ref dbClient, selectedStevneId, profil.active);
                }

                // start is called on both a new and a reused worker, so a stopped worker is
                // restarted rather than rebuilt.
                liveSync.start();

                Cursor.Current = Cursors.Default;
            }
            catch (Exception Ex)
            {
                Cursor.Current = Cursors.Default;
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Stopp synkronisering med live-server.
        /// </summary>
        private void tsmLiveStopSync_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Stop leaves liveSync in place, so a later start can reuse it. With no worker yet
                // the click only flashes the wait cursor.
                if (this.liveSync != null)
                {
                    liveSync.stop();
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception Ex)
            {
                Cursor.Current = Cursors.Default;
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Sett enable/disable på stevne-kontekstmeny
        /// </summary>
        private void stevneCtxMnu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                if (listViewStevner.SelectedItems.Count != 1)
                {
                    // Cancelling stops the menu from opening, so every handler behind it can
                    // assume exactly one selected competition when reached through this menu.
                    e.Cancel = true;
                    return;
                }

                // Every item starts disabled and both submenus hidden; the checks below switch on
                // only what applies, and each early return leaves the rest off.
                tsmLiveStartSync.Enabled = false;
                tsmLiveStopSync.Enabled = false;
                tsmLiveUplPam.Enabled = false;
                tsmLiveDownlRes.Enabled = false;
                tsmLiveDel.Enabled = false;
                tsmLive.Visible = false;
                tsmPelnetiaDownlPam.Enabled = false;
                tsmPelnetiaUplRes.Enabled = false;
                tsmPelnetia.Visible = false;

                bool showPelnetia = false;
                // Bit value 4 in the Live service level decides whether the PELNETIA submenu is shown
                // at all; both PELNETIA items below also require this flag.
                if ((this.appConfig.Live.ServiceLevel & 4) == 4)
                {
                    showPelnetia = true;
                    tsmPelnetia.Visible = true;
                }

                // Fetching entries from PELNETIA also requires the local database, matching the check
                // in tsmPelnetiaDownlPam_Click, so the menu never offers an action the handler would
                // refuse.
                if (appConfig.SrvClientCom.UseLocalServer && validateStevnePelnetiaId(txtPelnetiaId.Text) && showPelnetia)
                {
                    tsmPelnetiaDownlPam.Enabled = true;
                }

                // Upload of results needs only the service-level bit and a numeric stevne number,
                // not the local database.
                if (validateStevnePelnetiaId(txtPelnetiaId.Text) && showPelnetia)
                {
                    tsmPelnetiaUplRes.Enabled = true;
                }

                // The club is read even when the Live account is inactive; a missing combo
                // selection makes the cast throw, which the catch logs, leaving the menu with the
                // items disabled above.
                Klubb klubb = dbClient.getKlubbById((int)cmbStevneArrangor.SelectedValue);
                if (this.appConfig.Live.LiveServiceActive)
                {
                    tsmLive.Visible = true;
                    // The Live actions are enabled only when the organising club's PELNETIA-Id matches
                    // the one registered with the Live account; the click handlers repeat this
                    // check because the selection can change after the menu opens.
                    if (this.appConfig.Live.PelnetiaId.Equals(klubb.pelnetiaId))
                    {
                        tsmLiveDel.Enabled = true; //Kun arrangørklubb (PELNETIA-Id) kan slette:
                        // Upload and download are offered only when the selected Live profile is
                        // active; delete needs only the club match.
                        LiveProfil profil = dbClient.getLiveProfilById((int)cmbStevneLiveProfil.SelectedValue);
                        if (profil.active)
                        {
                            tsmLiveUplPam.Enabled = true;     //Del pås og løyper
                            tsmLiveDownlRes.Enabled = true; //Del resultater

                            // Sync items are offered only for the competition the form currently
                            // has loaded. For any other selection, upload, download and delete
                            // stay enabled but both sync items stay off.
                            if (this.StevneId != (int)listViewStevner.SelectedItems[0].Tag)
                            {
                                return;
                            }

                            //Dersom startet med andre stevne kan ikke innstilling stoppes.

                            if (liveSync == null)
                            {
                                // No worker exists yet, so only Start is offered.
                                tsmLiveStartSync.Enabled = true;
                                return;
                            }

                            //Test på stevne
                            if (liveSync.started)
                            {
                                // liveSync.started decides which sync item is enabled, so Start
                                // and Stop are never enabled together.
                                tsmLiveStopSync.Enabled = true;
                                return;
                            }
                            else
                            {
                                tsmLiveStartSync.Enabled = true;
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Dersom Innstillinger endres etter at synkronisering startes
        /// </summary>
        /// <param name="dwlLiveRes">True for å laste ned resultater.</param>
        private void liveConfigChange(bool dwlLiveRes)
        {
            try
            {
                //Sjekk om appConfig har blitt endret ved lagring

                if (appConfig.Live.LiveServiceActive)
                {
                    // While the account stays active, a running worker gets the new download flag
                    // through liveActive without a restart.
                    if (liveSync != null)
                    {
                        liveSync.liveActive = dwlLiveRes;
                    }
                }
                else
                {
                    if (liveSync != null)
                    {
                        // An inactive account stops the worker but keeps the object, so
                        // tsmLiveStartSync_Click can start it again after the account is restored.
                        liveSync.stop();
                    }
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        #endregion StevnePrefs

        #region KlassePrefs

        /// <summary>
        /// Initier klasseliste og alle tilhørende verdier.
        /// </summary>

        private void initKlasseList()
        {
            try
            {
                // Clearing first makes repeated calls rebuild the list rather than append
                // duplicates.
                listViewKlasser.Items.Clear();

                List<SyneTro.Klasse> klasse = dbClient.getKlasse();

                // Sorted by guiSort ascending. LINQ's OrderBy is stable, so classes with equal
                // guiSort keep the order dbClient returned them in.
                foreach (SyneTro.Klasse Kl in klasse.OrderBy(p => p.guiSort))
                {
                    ListViewItem LvItem = new ListViewItem(Kl.navn);

                    //Give Item values for later reference.
                    LvItem.Tag = Kl.Id;

                    listViewKlasser.Items.Add(LvItem);
                }

                //Show values for first item on list
                if (listViewKlasser.Items.Count > 0)
                {
                    // Selecting the first item is what lets listViewKlasser_SelectedIndexChanged
                    // fill the edit fields; with an empty list the fields keep whatever they held.
                    listViewKlasser.Items[0].Selected = true;
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Vis verdier for valgt klasse.
        /// </summary>

        private void listViewKlasser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With zero or several items selected nothing is loaded, so the fields keep the
                // last class shown.
                if (listViewKlasser.SelectedItems.Count == 1)
                {
                    Klasse klasse = dbClient.getKlasseById((int)this.listViewKlasser.SelectedItems[0].Tag);
                    // The name is shown but never saved back; btnLagreKlasse_Click writes only the
                    // two flags.
                    txtKlasseNavn.Text = klasse.navn;
                    chkKlasseRang.Checked = klasse.rangering;
                    chkKlassePremiering.Checked = klasse.premiering;

                    //Tillat ikke redigering av beskyttede klasser
                    if (klasse.beskyttet)
                    {
                        // Protected classes are displayed but their flags are locked, so a save
                        // cannot change them through these boxes.
                        chkKlasseRang.Enabled = false;
                        chkKlassePremiering.Enabled = false;
                    }
                    else
                    {
                        chkKlasseRang.Enabled = true;
                        chkKlassePremiering.Enabled = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Lagre valgt klasse.
        /// </summary>
        private void btnLagreKlasse_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewKlasser.SelectedItems.Count != 1)
                {
                    return;
                }

                // The record is read fresh from dbClient and only rangering and premiering are
                // overwritten, so every other stored field, the name included, keeps its database
                // value.
                Klasse klasse = dbClient.getKlasseById((int)this.listViewKlasser.SelectedItems[0].Tag);
                klasse.rangering = chkKlasseRang.Checked;
                klasse.premiering = chkKlassePremiering.Checked;

                // The list item text is not touched here; any change to it comes through
                // updateKlasseListItem.
                dbClient.updateKlasse(klasse);
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Tilbakestill verdier i DB, og initier list på nytt.
        /// </summary>

        private void btnKlasseReset_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Vil du tilbakestille klasseinstillingene?", "Tilbakestille klassene",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Only the database is reset; this method does not reload listViewKlasser or
                    // the edit fields.
                    dbClient.resetKlasser();
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Legg til element i listViewKlasser hvor programmet er kjørt i client-server modus.
        /// </summary>
        /// <param name="id">ItemId for ListViewItem</param>
        /// <param name="name">Navn på ListViewItem</param>

        private void addKlasseListItem(int id, string name)
        {
            try
            {
                if (this.listViewKlasser.InvokeRequired)
                {
                    WelveVio.setInfoCallback d = new WelveVio.setInfoCallback(addKlasseListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    // Unlike the prize list, the item text here is the name argument, not a value
                    // read from dbClient.
                    ListViewItem LvItem = new ListViewItem(name);

                    //Give Item values for later reference.
                    LvItem.Tag = id;
                    LvItem.Selected = true;

                    // Appended at the end regardless of guiSort, so the order can differ from
                    // initKlasseList until the list is rebuilt.
                    listViewKlasser.Items.Add(LvItem);
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Slett element i listViewKlasser
        /// </summary>
        /// <param name="id">ItemId for ListViewItem</param>
        /// <param name="name">Navn på ListViewItem</param>

        private void delKlasseListItem(int id, string name)
        {
            try
            {
                if (this.listViewKlasser.InvokeRequired)
                {
                    WelveVio.setInfoCallback d = new WelveVio.setInfoCallback(delKlasseListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    //Loop listen og slett ut passende element

                    foreach (ListViewItem Item in listViewKlasser.Items)
                    {
                        //Sammenlign tag med id var i parameter
                        if (Item.Tag.ToString().Equals(id.ToString()))
                        {
                            // Tags are compared as strings, so an int Tag of 7 matches id 7. A
                            // null Tag throws and is logged. Only the first match is removed, and
                            // break ends the loop before the changed collection is enumerated
                            // again.
                            listViewKlasser.Items.Remove(Item);
                            break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Oppdater element i listViewKlasser hvor programmet er kjørt i client-server modus.
        /// </summary>
        /// <param name="id">ItemId for ListViewItem</param>
        /// <param name="name">Navn på ListViewItem</param>

        private void updateKlasseListItem(int id, string name)
        {
            try
            {
                if (this.listViewKlasser.InvokeRequired)
                {
                    WelveVio.setInfoCallback d = new WelveVio.setInfoCallback(updateKlasseListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    //Loop listen og oppdater passende element

                    foreach (ListViewItem Item in listViewKlasser.Items)
                    {
                        //Sammenlign tag med id var i parameter
                        if (Item.Tag.ToString().Equals(id.ToString()))
                        {
                            // Only the displayed text changes; if this item is selected,
                            // txtKlasseNavn keeps the old name until the selection changes.
                            Item.Text = name;
                            break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        #endregion KlassePrefs

        #region MKlassePrefs

        /// <summary>
        /// Initier Mklasseliste og alle tilhørende verdier.
        /// </summary>

        private void initMKlasseList()
        {
            try
            {
                // Clearing before filling keeps the list free of duplicates on repeated calls.
                listViewMKlasser.Items.Clear();

                List<Mklasse> Mklasse = dbClient.getMklasse();

                // Sorted by guiSort, the same way as the ordinary class list.
                foreach (Mklasse Kl in Mklasse.OrderBy(p => p.guiSort))
                {
                    ListViewItem LvItem = new ListViewItem(Kl.navn);

                    //Give Item values for later reference.
                    LvItem.Tag = Kl.Id;

                    listViewMKlasser.Items.Add(LvItem);
                }

                //Show values for first item on list
                if (listViewMKlasser.Items.Count > 0)
                {
                    // The first M-class is selected so its five flags show at once through
                    // listViewMKlasser_SelectedIndexChanged.
                    listViewMKlasser.Items[0].Selected = true;
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Vis verdier for valgt Mklasse.
        /// </summary>

        private void listViewMKlasser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Nothing is loaded unless exactly one M-class is selected.
                if (listViewMKlasser.SelectedItems.Count == 1)
                {
                    Mklasse Mklasse = dbClient.getMklasseById((int)this.listViewMKlasser.SelectedItems[0].Tag);
                    txtMKlasseNavn.Text = Mklasse.navn;
                    // Each check box mirrors one flag: omskyting, finale, medaljeJr, plToMedal,
                    // premiering. btnLagreMKlasse_Click writes them back in the same pairing.
                    chkMKlasseOmsk.Checked = Mklasse.omskyting;
                    chkMKlasseFinale.Checked = Mklasse.finale;
                    chkMKlasseMedaljeJr.Checked = Mklasse.medaljeJr;
                    chkMKlassePlToMedalje.Checked = Mklasse.plToMedal;
                    chkMKlassePremiering.Checked = Mklasse.premiering;

                    //Tillat ikke redigering av beskyttede klasser
                    if (Mklasse.beskyttet)
                    {
                        // A protected M-class locks all five check boxes; the name box is filled
                        // either way.
                        chkMKlasseOmsk.Enabled = false;
                        chkMKlasseFinale.Enabled = false;
                        chkMKlasseMedaljeJr.Enabled = false;
                        chkMKlassePlToMedalje.Enabled = false;
                        chkMKlassePremiering.Enabled = false;
                    }
                    else
                    {
                        chkMKlasseOmsk.Enabled = true;
                        chkMKlasseFinale.Enabled = true;
                        chkMKlasseMedaljeJr.Enabled = true;
                        chkMKlassePlToMedalje.Enabled = true;
                        chkMKlassePremiering.Enabled = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Lagre valgt Mklasse.
        /// </summary>
        private void btnLagreMKlasse_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewMKlasser.SelectedItems.Count != 1)
                {
                    return;
                }

                // The record is re-read and only the five flags are replaced, so the name and
                // other stored fields are kept.
                Mklasse Mklasse = dbClient.getMklasseById((int)this.listViewMKlasser.SelectedItems[0].Tag);
                Mklasse.omskyting = chkMKlasseOmsk.Checked;
                Mklasse.finale = chkMKlasseFinale.Checked;
                Mklasse.medaljeJr = chkMKlasseMedaljeJr.Checked;
                Mklasse.plToMedal = chkMKlassePlToMedalje.Checked;
                Mklasse.premiering = chkMKlassePremiering.Checked;

                // As with classes, the list item is not refreshed by the save itself.
                dbClient.updateMklasse(Mklasse);
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Legg til element i listViewMKlasser hvor programmet er kjørt i client-server modus.
        /// </summary>
        /// <param name="id">ItemId for ListViewItem</param>
        /// <param name="name">Navn på ListViewItem</param>

        private void addMKlasseListItem(int id, string name)
        {
            try
            {
                // Called from other threads too; the delegate re-runs this method on the UI thread
                // with the same arguments.
                if (this.listViewMKlasser.InvokeRequired)
                {
                    WelveVio.setInfoCallback d = new WelveVio.setInfoCallback(addMKlasseListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    ListViewItem LvItem = new ListViewItem(name);

                    //Give Item values for later reference.
                    LvItem.Tag = id;
                    // Added at the end, not by guiSort.
                    LvItem.Selected = true;

                    listViewMKlasser.Items.Add(LvItem);
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Slett element i listViewMKlasser
        /// </summary>
        /// <param name="id">ItemId for ListViewItem</param>
        /// <param name="name">Navn på ListViewItem</param>

        private void delMKlasseListItem(int id, string name)
        {
            try
            {
                if (this.listViewMKlasser.InvokeRequired)
                {
                    WelveVio.setInfoCallback d = new WelveVio.setInfoCallback(delMKlasseListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    //Loop listen og slett ut passende element

                    foreach (ListViewItem Item in listViewMKlasser.Items)
                    {
                        //Sammenlign tag med id var i parameter
                        if (Item.Tag.ToString().Equals(id.ToString()))
                        {
                            // String comparison of Tag and id, first match only; a missing id
                            // leaves the list unchanged.
                            listViewMKlasser.Items.Remove(Item);
                            break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Oppdater element i listViewMKlasser hvor programmet er kjørt i client-server modus.
        /// </summary>
        /// <param name="id">ItemId for ListViewItem</param>
        /// <param name="name">Navn på ListViewItem</param>

        private void updateMKlasseListItem(int id, string name)
        {
            try
            {
                if (this.listViewMKlasser.InvokeRequired)
                {
                    WelveVio.setInfoCallback d = new WelveVio.setInfoCallback(updateMKlasseListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    //Loop listen og oppdater passende element

                    foreach (ListViewItem Item in listViewMKlasser.Items)
                    {
                        //Sammenlign tag med id var i parameter
                        if (Item.Tag.ToString().Equals(id.ToString()))
                        {
                            // Only the row text is renamed; the edit box is not refreshed.
                            Item.Text = name;
                            break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        #endregion MKlassePrefs

        #region BaneLokPrefs

        //Banelokasjon

        /// <summary>
        /// Initier lokasjon for lister og alle tilhørende verdier.
        /// </summary>

        private void initBaneLokList()
        {
            try
            {
                // Rebuilt from scratch on each call.
                listViewBaneLok.Items.Clear();

                List<SyneTro.BaneLok> baneLok = dbClient.getBaneLok();

                // No sorting: locations appear in the order dbClient returns them, unlike the
                // guiSort order of the class lists.
                foreach (SyneTro.BaneLok L in baneLok)
                {
                    ListViewItem LvItem = new ListViewItem(L.navn);

                    //Give Item values for later reference.
                    LvItem.Tag = L.Id;

                    listViewBaneLok.Items.Add(LvItem);
                }

                //Show values for first item on list
                if (listViewBaneLok.Items.Count > 0)
                {
                    // Selecting the first location fills txtBaneLokNavn through the selection
                    // handler.
                    listViewBaneLok.Items[0].Selected = true;
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Vis verdier for valgt banelok.
        /// </summary>

        private void listViewBaneLok_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listViewBaneLok.SelectedItems.Count == 1)
                {
                    SyneTro.BaneLok baneLok = dbClient.getBaneLokById((int)this.listViewBaneLok.SelectedItems[0].Tag);
                    // Only the name is edited for a location, so it is the single field loaded
                    // here.
                    txtBaneLokNavn.Text = baneLok.navn;
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Lagre valgt lokasjon.
        /// </summary>
        private void btnLagreBaneLok_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewBaneLok.SelectedItems.Count != 1)
                {
                    return;
                }

                // Only an exactly empty string is refused; a name of spaces passes.
                if (txtBaneLokNavn.Text.Equals(string.Empty))
                {
                    MessageBox.Show("Navn på banelokasjon kan ikke være tom.");
                    return;
                }

                // The record is re-read so that fields other than navn keep their stored values on
                // update.
                SyneTro.BaneLok baneLok = dbClient.getBaneLokById((int)this.listViewBaneLok.SelectedItems[0].Tag);

                baneLok.navn = txtBaneLokNavn.Text;

                dbClient.updateBaneLok(baneLok);
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Legg til ny banelokasjon i listen.
        /// </summary>
        private void btnNyBaneLok_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtBaneLokNavn.Text.Equals(string.Empty))
                {
                    MessageBox.Show("Navn på banelokasjon kan ikke være tom.");
                    return;
                }

                // A new BaneLok with only navn set is handed to insertBaneLok; the list itself is
                // not changed by this handler.
                SyneTro.BaneLok baneLok = new SyneTro.BaneLok();
                baneLok.navn = txtBaneLokNavn.Text;

                // The text box keeps its value after inserting, so clicking again inserts another
                // location with the same name; no duplicate check is made here.
                dbClient.insertBaneLok(baneLok);
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Slett valgt banelokasjon
        /// </summary>
        private void btnSlettBaneLok_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewBaneLok.SelectedItems.Count == 1)
                {
                    SyneTro.BaneLok baneLok = dbClient.getBaneLokById((int)this.listViewBaneLok.SelectedItems[0].Tag);

                    // The boolean from deleteBaneLok decides whether the edit area is cleared; on
                    // false the selection and name stay. The list row is not removed here.
                    if (dbClient.deleteBaneLok((int)this.listViewBaneLok.SelectedItems[0].Tag))
                    {
                        clearBaneLokGui();
                    }
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Tøm banelok-boks
        /// </summary>
        private void clearBaneLokGui()
        {
            try
            {
                // Deselect first, then empty the name box; with nothing selected the selection
                // handler loads nothing, so the box stays empty.
                listViewBaneLok.SelectedItems.Clear();
                txtBaneLokNavn.Text = string.Empty;
            }
            catch (Exception Exc)
            {
                errorLog(Exc.ToString());
            }
        }

        /// <summary>
        /// Legg til element i listViewBaneLok hvor programmet er kjørt i client-server modus.
        /// </summary>
        /// <param name="id">ItemId for ListViewItem</param>
        /// <param name="name">Navn på ListViewItem</param>

        private void addBaneLokListItem(int id, string name)
        {
            try
            {
                // Same UI-thread re-queue as the other list item methods.
                if (this.listViewBaneLok.InvokeRequired)
                {
                    WelveVio.setInfoCallback d = new WelveVio.setInfoCallback(addBaneLokListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    ListViewItem LvItem = new ListViewItem(name);

                    //Give Item values for later reference.
                    LvItem.Tag = id;
                    // Appended at the end, in line with the unsorted order of initBaneLokList.
                    LvItem.Selected = true;

                    listViewBaneLok.Items.Add(LvItem);
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Slett element i listViewBaneLok
        /// </summary>
        /// <param name="id">ItemId for ListViewItem</param>
        /// <param name="name">Navn på ListViewItem</param>

        private void delBaneLokListItem(int id, string name)
        {
            try
            {
                if (this.listViewBaneLok.InvokeRequired)
                {
                    WelveVio.setInfoCallback d = new WelveVio.setInfoCallback(delBaneLokListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    //Loop listen og slett ut passende element

                    foreach (ListViewItem Item in listViewBaneLok.Items)
                    {
                        //Sammenlign tag med id var i parameter
                        if (Item.Tag.ToString().Equals(id.ToString()))
                        {
                            // First item whose Tag string equals the id is removed; break stops
                            // the foreach before it would touch the changed collection.
                            listViewBaneLok.Items.Remove(Item);
                            break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Oppdater element i listViewBaneLok hvor programmet er kjørt i client-server modus.
        /// </summary>
        /// <param name="id">ItemId for ListViewItem</param>
        /// <param name="name">Navn på ListViewItem</param>

        private void updateBaneLokListItem(int id, string name)
        {
            try
            {
                if (this.listViewBaneLok.InvokeRequired)
                {
                    WelveVio.setInfoCallback d = new WelveVio.setInfoCallback(updateBaneLokListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    //Loop listen og oppdater passende element

                    foreach (ListViewItem Item in listViewBaneLok.Items)
                    {
                        //Sammenlign tag med id var i parameter
                        if (Item.Tag.ToString().Equals(id.ToString()))
                        {
                            // Renames the row only; txtBaneLokNavn keeps its text until another
                            // selection.
                            Item.Text = name;
                            break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        #endregion BaneLokPrefs

        #region BaneTypePrefs

        //Banetype

        /// <summary>
        /// Initier banetypeliste og alle tilhørende verdier.
        /// </summary>

        private void initBaneTypeList()
        {
            try
            {
                // Cleared first so a reload does not duplicate rows.
                listViewBaneType.Items.Clear();

                List<BaneType> BaneType = dbClient.getBaneType();

                // Range types keep dbClient's order, with no sorting.
                foreach (BaneType T in BaneType)
                {
                    ListViewItem LvItem = new ListViewItem(T.navn);

                    //Give Item values for later reference.
                    LvItem.Tag = T.Id;

                    listViewBaneType.Items.Add(LvItem);
                }

                //Show values for first item on list
                if (listViewBaneType.Items.Count > 0)
                {
                    // Selecting the first type fills txtBaneTypeNavn through the selection
                    // handler.
                    listViewBaneType.Items[0].Selected = true;
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Vis verdier for valgt banetype.
        /// </summary>

        private void listViewBaneType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listViewBaneType.SelectedItems.Count == 1)
                {
                    SyneTro.BaneType banetype = dbClient.getBaneTypeById((int)this.listViewBaneType.SelectedItems[0].Tag);
                    // The name is the only field shown and edited for a range type.
                    txtBaneTypeNavn.Text = banetype.navn;
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Lagre valgt banetype.
        /// </summary>
        private void btnLagreBaneType_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewBaneType.SelectedItems.Count != 1)
                {
                    return;
                }

                // An exactly empty name is refused; whitespace is accepted.
                if (txtBaneTypeNavn.Text.Equals(string.Empty))
                {
                    MessageBox.Show("Navn på banetype kan ikke være tom.");
                    return;
                }

                SyneTro.BaneType banetype = dbClient.getBaneTypeById((int)this.listViewBaneType.SelectedItems[0].Tag);

                banetype.navn = txtBaneTypeNavn.Text;

                // Other stored fields survive because the record was re-read before only navn was
                // changed.
                dbClient.updateBaneType(banetype);
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Legg til ny banetype i listen.
        /// </summary>
        private void btnNyBaneType_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtBaneTypeNavn.Text.Equals(string.Empty))
                {
                    MessageBox.Show("Navn på banetype kan ikke være tom.");
                    return;
                }

                // Only navn is set on the new BaneType before insertBaneType; the list is not
                // updated by this handler.
                SyneTro.BaneType baneType = new SyneTro.BaneType();
                baneType.navn = txtBaneTypeNavn.Text;

                dbClient.insertBaneType(baneType);
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Slett valgt banetype
        /// </summary>
        private void btnSlettBaneType_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewBaneType.SelectedItems.Count == 1)
                {
                    SyneTro.BaneType banetype = dbClient.getBaneTypeById((int)this.listViewBaneType.SelectedItems[0].Tag);

                    // The list row stays after a successful delete; only the edit area is cleared,
                    // and only when deleteBaneType returns true.
                    if (dbClient.deleteBaneType((int)this.listViewBaneType.SelectedItems[0].Tag))
                    {
                        clearBaneTypeGui();
                    }
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Tøm banetype-boks
        /// </summary>
        private void clearBaneTypeGui()
        {
            try
            {
                // Deselects all rows and empties the name box, leaving nothing that points at the
                // deleted type.
                listViewBaneType.SelectedItems.Clear();
                txtBaneTypeNavn.Text = string.Empty;
            }
            catch (Exception Exc)
            {
                errorLog(Exc.ToString());
            }
        }

        /// <summary>
        /// Legg til element i listViewBaneType hvor programmet er kjørt i client-server modus.
        /// </summary>
        /// <param name="id">ItemId for ListViewItem</param>
        /// <param name="name">Navn på ListViewItem</param>

        private void addBaneTypeListItem(int id, string name)
        {
            try
            {
                // Re-queued on the UI thread when needed, as with the other list item methods.
                if (this.listViewBaneType.InvokeRequired)
                {
                    WelveVio.setInfoCallback d = new WelveVio.setInfoCallback(addBaneTypeListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    ListViewItem LvItem = new ListViewItem(name);

                    //Give Item values for later reference.
                    LvItem.Tag = id;
                    // Appended at the end with its database id as Tag, the same Tag form the
                    // selection and save handlers cast to int.
                    LvItem.Selected = true;

                    listViewBaneType.Items.Add(LvItem);
                }
            }
            catch (Exception Ex)
            {
                errorLog(Ex.ToString());
            }
        }

        #endregion BaneTypePrefs
    }
}
