/*
 * Lets the user browse, edit, add and delete clubs and persons through the shared database proxy,
 * and fill their fields from the PELNETIA service. Each list view is filled from dbClient when the
 * form is built, and every item's Tag holds the record's database Id as an int; selecting an item
 * reloads the full record by that Id. The save, add and delete buttons write through dbClient but
 * never touch the lists themselves: list items are added, renamed or removed only when the static
 * change callbacks report it, and those callbacks move work onto the UI thread first.
 * currentKlubbId and lblKlubb together hold the club a person is saved or added under; that club
 * is set by selecting a person, double-clicking a club, pressing Velg klubb, or refreshing a
 * person from PELNETIA.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GardaBex;
using TelleBex;
using WelveVio;
using SyneTro;
using SfpDbWcfProxy;
using AlleRex.SA2;

namespace SFP.GUI
{
    public partial class SfpKlubbSkytt : SfpBaseForm
    {
        /// <summary>
        /// Proxy passed in by reference and used for every read and write on this form; it is also
        /// handed on to PelnetiaSA2 and SfpKlasseRegView.
        /// </summary>
        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;
        /// <summary>
        /// Database Id of the club a person is saved or added under, or -1 when none is set. It
        /// changes together with lblKlubb, but the person save and add checks look at lblKlubb's
        /// text, not at this value.
        /// </summary>
        private int currentKlubbId;
        /// <summary>
        /// Shared binding data: KretsList feeds the krets combo, and KlubbList is kept in step on
        /// every club change callback.
        /// </summary>
        private CmnBindData bind;
        /// <summary>
        /// Read by setLiveAccess for the service level that enables the refresh buttons.
        /// </summary>
        private TelleBex.Config appConfig;

        /// <summary>
        /// The order matters. Controls exist only after InitializeComponent, and the three fields
        /// must be assigned before the init methods that read them. lblKlubb starts empty, so
        /// saving or adding a person is refused until a club has been chosen.
        /// </summary>
        public SfpKlubbSkytt(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, ref CmnBindData bind,
            ref TelleBex.Config appConfig)
        {
            InitializeComponent();
            setListViewProp();
            lblKlubb.Text = String.Empty;
            this.dbClient = dbClient;
            this.bind = bind;
            this.appConfig = appConfig;
            initKlubbList();
            initSkytterList();
            initKretsCmbo();
            setLiveAccess();
            currentKlubbId = -1;
            // These events are static, so a callback can arrive on a thread other than the UI
            // thread; each handler checks InvokeRequired for that reason.
            SfpDbWcfProxy.SfpDbWcfCbHandle.klubbChange += SfpDbWcfCbHandle_klubbChange;
            SfpDbWcfProxy.SfpDbWcfCbHandle.deltakerChange += SfpDbWcfCbHandle_deltakerChange;
            SfpDbWcfProxy.SfpDbWcfCbHandle.importChange += SfpDbWcfCbHandle_importChange;
            SfpPreferanser.configChanged += SfpPreferanser_configChanged;
            SfpKlasseRegView.sendError += SfpKlasseRegView_sendError;
        }

        private void setLiveAccess()
        {
            try
            {
                // ServiceLevel is tested as a bit set, and only the bit with value 4 counts. For
                // example, 6 gives 6 & 4 = 4 and enables both refresh buttons, while 3 gives 0 and
                // disables them. The search buttons are not affected.
                if ((appConfig.Live.ServiceLevel & 4) == 4)
                {
                    btnKlubbNifRefresh.Enabled = true;
                    btnDeltNifRefresh.Enabled = true;
                }
                else
                {
                    btnKlubbNifRefresh.Enabled = false;
                    btnDeltNifRefresh.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void setListViewProp()
        {
            try
            {
                // Each list has a single column, sized to the list width minus the scroll-bar
                // width (188 minus it for these lists), so names fill the row without a horizontal
                // scroll bar.
                listViewKlubb.Columns[0].Width = listViewKlubb.Width - WelveVio.Globals.AppScrollBarWidth;
                listViewSkytter.Columns[0].Width = listViewSkytter.Width - WelveVio.Globals.AppScrollBarWidth;
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// When called off the UI thread, this posts itself back with the same five arguments and
        /// returns; the second call does the work. Added, Modified and Deleted each map to one list
        /// operation, but bind.cmnModifyList is called for any change type.
        /// </summary>
        private void SfpDbWcfCbHandle_klubbChange(dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (InvokeRequired)
                {
                    dbChange dc = new dbChange(SfpDbWcfCbHandle_klubbChange);
                    BeginInvoke(dc, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == dbChangeType.Added)
                    {
                        addKlubbListItem(id, name);
                    }
                    else if (changeType == dbChangeType.Modified)
                    {
                        updateKlubbListItem(id, name);
                    }
                    else if (changeType == dbChangeType.Deleted)
                    {
                        delKlubbListItem(id, name);
                    }

                    bind.cmnModifyList(bind.KlubbList, changeType, id, name);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the club list from scratch and selects the first club if there is one. It is
        /// also used for a full reload after an import.
        /// </summary>
        private void initKlubbList()
        {
            try
            {
                this.listViewKlubb.BeginUpdate();
                this.listViewKlubb.Items.Clear();
                foreach (SyneTro.Klubb item in this.dbClient.getKlubb())
                {
                    ListViewItem itm = new ListViewItem(item.navn);
                    // The Id is boxed as an int; every handler later unboxes it with (int) and
                    // matches it by its text in findIndex and the list update methods.
                    itm.Tag = item.Id;
                    this.listViewKlubb.Items.Add(itm);
                }

                if (this.listViewKlubb.Items.Count > 0)
                {
                    this.listViewKlubb.Items[0].Selected = true;
                }

                this.listViewKlubb.EndUpdate();
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void initKretsCmbo()
        {
            try
            {
                // DisplayMember and ValueMember are set before DataSource so the binding uses them
                // from the start. bind.initKrets is called only after the combo is bound to
                // bind.KretsList.
                cmbKrets.DisplayMember = "Name";
                cmbKrets.ValueMember = "Value";
                cmbKrets.DataSource = bind.KretsList;
                bind.initKrets();
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Fires on deselection as well as selection; only when exactly one club is selected are
        /// the fields loaded, from a fresh database read by the item's Id rather than from the list
        /// text. When nothing is selected the fields keep their last values.
        /// </summary>
        private void listViewKlubb_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewKlubb.SelectedItems.Count == 1)
                {
                    SyneTro.Klubb klubb = this.dbClient.getKlubbById((int) this.listViewKlubb.SelectedItems[0].Tag);
                    // A stored PELNETIA-Id of "0" is shown as empty. A null pelnetiaId would throw
                    // here, and the catch below logs it, leaving the fields only partly filled.
                    this.txtKlubbId.Text = (klubb.pelnetiaId.Equals("0") ? String.Empty : klubb.pelnetiaId);
                    this.txtNavn.Text = klubb.navn;
                    this.txtKortnavn.Text = klubb.kortnavn;
                    this.txtAdresse.Text = klubb.adresse;
                    this.txtPostNr.Text = klubb.postnr;
                    this.txtSted.Text = klubb.sted;
                    this.txtLand.Text = klubb.land;
                    this.txtWeb.Text = klubb.hjemmeside;
                    this.txtEpost.Text = klubb.epost;
                    this.txtKontakt.Text = klubb.kontakt;
                    this.txtTelefon.Text = klubb.telefon;
                    this.txtKontonr.Text = klubb.kontonr;
                    cmbKrets.SelectedValue = klubb.KretsId;
                    // The stored oppdatert string is shown exactly as it comes from the record.
                    updateKlubbOppdatertLabel(klubb.oppdatert);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Saves the form fields onto the selected club. It fetches the current record first and
        /// overwrites only the fields the form edits, so other properties of the record keep their
        /// stored values.
        /// </summary>
        private void btnLagre_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewKlubb.SelectedItems.Count != 1)
                {
                    return;
                }

                if (String.IsNullOrEmpty(this.txtNavn.Text))
                {
                    MessageBox.Show("Klubbnavn kan ikke være tomt.");
                    return;
                }

                SyneTro.Klubb klubb = this.dbClient.getKlubbById((int) this.listViewKlubb.SelectedItems[0].Tag);
                int pelnetiaId = 0;
                // "0" and empty both mean the club has no PELNETIA-Id. "0" is turned into empty before
                // the checks, so empty is what gets stored.
                if (this.txtKlubbId.Text.Equals("0"))
                {
                    this.txtKlubbId.Text = String.Empty;
                }

                // An empty Id skips every check and is stored as empty; a non-empty Id has to
                // parse as an int.
                if (!String.IsNullOrEmpty(this.txtKlubbId.Text))
                {
                    if (!Int32.TryParse(this.txtKlubbId.Text, out pelnetiaId))
                    {
                        MessageBox.Show(
                            "PELNETIA-Id har et ugyldig format.\r\nPELNETIA-Id består av tall.\r\nDersom du ikke vet PELNETIA-Id, slett teksten.");
                        return;
                    }

                    // The duplicate lookup runs only when the Id differs from the stored one. For
                    // example, a stored "123" with "123" typed skips it; "456" typed while another
                    // club already has 456 shows that club's name and stops the save.
                    if (!klubb.pelnetiaId.Equals(txtKlubbId.Text))
                    {
                        SyneTro.Klubb klubb2 = dbClient.getKlubbByPelnetiaId(this.txtKlubbId.Text);
                        if (klubb2 != null)
                        {
                            MessageBox.Show("PELNETIA-Id eksisterer fra før:\r\n" + klubb2.navn);
                            return;
                        }
                    }
                }

                // The account number is written back to the text box in formatted form, so the
                // form shows what gets stored.
                this.txtKontonr.Text = Cmn.formatAccountNr(this.txtKontonr.Text);
                klubb.pelnetiaId = this.txtKlubbId.Text;
                klubb.navn = this.txtNavn.Text;
                klubb.kortnavn = this.txtKortnavn.Text;
                klubb.adresse = this.txtAdresse.Text;
                klubb.postnr = this.txtPostNr.Text;
                klubb.sted = this.txtSted.Text;
                klubb.land = this.txtLand.Text;
                klubb.hjemmeside = this.txtWeb.Text;
                klubb.epost = this.txtEpost.Text;
                klubb.kontakt = this.txtKontakt.Text;
                klubb.telefon = this.txtTelefon.Text;
                klubb.kontonr = this.txtKontonr.Text;
                // The unboxing cast requires SelectedValue to hold an int; with no selection the
                // stored krets is kept.
                if (cmbKrets.SelectedValue != null)
                {
                    klubb.KretsId = (int) cmbKrets.SelectedValue;
                }

                // The list item is not renamed here; that happens when the Modified callback
                // arrives.
                dbClient.updateKlubb(klubb);
                // The label shows local time at the moment of saving, not a value read back from
                // the database.
                updateKlubbOppdatertLabel(DateTime.Now);
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Inserts a new club built from whatever is in the form, whether or not a club is
        /// selected. Unlike saving, it requires a selected krets, and any existing club with the
        /// typed PELNETIA-Id blocks the insert.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbKrets.SelectedValue == null)
                {
                    MessageBox.Show("Ugyldig Krets");
                    return;
                }

                if (String.IsNullOrEmpty(this.txtNavn.Text))
                {
                    MessageBox.Show("Klubbnavn kan ikke være tomt.");
                    return;
                }

                int pelnetiaId = 0;
                if (this.txtKlubbId.Text.Equals("0"))
                {
                    this.txtKlubbId.Text = String.Empty;
                }

                if (!String.IsNullOrEmpty(this.txtKlubbId.Text))
                {
                    if (!Int32.TryParse(this.txtKlubbId.Text, out pelnetiaId))
                    {
                        MessageBox.Show(
                            "PELNETIA-Id har et ugyldig format.\r\nPELNETIA-Id består av tall.\r\nDersom du ikke vet PELNETIA-Id, slett teksten.");
                        return;
                    }

                    SyneTro.Klubb klubb = dbClient.getKlubbByPelnetiaId(this.txtKlubbId.Text);
                    if (klubb != null)
                    {
                        MessageBox.Show("PELNETIA-Id eksisterer fra før:\r\n" + klubb.navn);
                        return;
                    }
                }

                this.txtKontonr.Text = Cmn.formatAccountNr(this.txtKontonr.Text);
                SyneTro.Klubb nKlubb = new SyneTro.Klubb();
                nKlubb.pelnetiaId = this.txtKlubbId.Text;
                nKlubb.navn = this.txtNavn.Text;
                nKlubb.kortnavn = this.txtKortnavn.Text;
                nKlubb.adresse = this.txtAdresse.Text;
                nKlubb.postnr = this.txtPostNr.Text;
                nKlubb.sted = this.txtSted.Text;
                nKlubb.land = this.txtLand.Text;
                nKlubb.hjemmeside = this.txtWeb.Text;
                nKlubb.epost = this.txtEpost.Text;
                nKlubb.kontakt = this.txtKontakt.Text;
                nKlubb.telefon = this.txtTelefon.Text;
                // Safe to unbox because the null case was rejected at the top.
                nKlubb.KretsId = (int) cmbKrets.SelectedValue;
                nKlubb.kontonr = this.txtKontonr.Text;

                // The new list item does not come from here; it arrives through the Added
                // callback.
                nKlubb.Id = this.dbClient.insertKlubb(nKlubb);
                updateKlubbOppdatertLabel(DateTime.Now);
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The form is cleared only when deleteKlubb reports success; the list item is
                // removed later by the Deleted callback.
                if (listViewKlubb.SelectedItems.Count == 1)
                {
                    int id = (int) listViewKlubb.SelectedItems[0].Tag;
                    if (dbClient.deleteKlubb(id))
                    {
                        clearKlubbGui();
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void updateKlubbOppdatertLabel(DateTime date)
        {
            try
            {
                // The format gives 24-hour hours and minutes, followed by day, month and a
                // four-digit year.
                updateKlubbOppdatertLabel("Oppdatert: " + date.ToString("HH:mm dd.MM.yyyy"));
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Null or empty text leaves just the bare "Oppdatert: " prefix.
        /// </summary>
        private void updateKlubbOppdatertLabel(string date)
        {
            try
            {
                if (!String.IsNullOrEmpty(date))
                {
                    lblKlubbOppdatert.Text = date;
                }
                else
                {
                    lblKlubbOppdatert.Text = "Oppdatert: ";
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void clearKlubbGui()
        {
            try
            {
                // Clearing the selection fires SelectedIndexChanged with no items selected, which
                // loads nothing, so the fields cleared below stay empty.
                listViewKlubb.SelectedItems.Clear();
                txtNavn.Text = String.Empty;
                txtKortnavn.Text = String.Empty;
                txtAdresse.Text = String.Empty;
                txtPostNr.Text = String.Empty;
                txtSted.Text = String.Empty;
                txtLand.Text = String.Empty;
                txtWeb.Text = "http://";
                txtEpost.Text = String.Empty;
                txtKontakt.Text = String.Empty;
                txtTelefon.Text = String.Empty;
                txtKontonr.Text = String.Empty;
                this.txtKlubbId.Text = String.Empty;
                this.lblKlubbOppdatert.Text = String.Empty;
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void btnKlubbNifSearch_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // getNifId returns -1 when the dialog is cancelled, left empty or not numeric,
                    // so anything at or below zero ends the search without a message.
                    int nifId = getNifId("Oppgi PELNETIA-Id for klubb ...");
                    if (nifId <= 0)
                    {
                        return;
                    }
                    
                    // The search runs against the local database, not the remote service.
                    SyneTro.Klubb klubb = this.dbClient.getKlubbByPelnetiaId(nifId.ToString());
                    if (klubb == null)
                    {
                        MessageBox.Show("Ingen klubb med PELNETIA-Id " + nifId.ToString() + " ble funnet.");
                        return;
                    }

                    // Selecting the found item fires SelectedIndexChanged, which loads the club
                    // into the form. If the list does not yet hold that Id, the index is -1 and
                    // nothing changes.
                    int index = findIndex(this.listViewKlubb.Items, klubb.Id.ToString());
                    if (index > -1)
                    {
                        this.listViewKlubb.Items[index].Selected = true;
                        this.listViewKlubb.EnsureVisible(index);
                    }
                }
                catch (Exception ex)
                {
                    errorLog(ex.ToString());
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void btnKlubbNifRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                updateKlubbInfoFromPelnetia();
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Uses whatever PELNETIA-Id is in the text box, not the stored one. It only fills the form
        /// fields; nothing reaches the database until Lagre is pressed.
        /// </summary>
        private void updateKlubbInfoFromPelnetia()
        {
            try
            {
                if (this.listViewKlubb.SelectedItems.Count != 1)
                {
                    return;
                }

                int pelnetiaId;
                // An empty or non-numeric PELNETIA-Id ends the refresh without a message; zero or
                // negative does the same below.
                if (!Int32.TryParse(this.txtKlubbId.Text, out pelnetiaId))
                {
                    return;
                }

                if (pelnetiaId <= 0)
                {
                    return;
                }

                // The wait cursor is reset before any message box appears, on both the failure
                // path and the success path.
                Cursor.Current = Cursors.WaitCursor;
                GardaBex.Pelnetia.Client organizationServ = new GardaBex.Pelnetia.Client();
                GardaBex.Pelnetia.Entities.SA2.Organization org;
                string errMsg;
                // The credentials are the base form's static pelnetiaId and password. The call
                // reports failure through its return value and fills errMsg, which is shown
                // unchanged.
                if (!organizationServ.GetOrganization(SFP.GUI.SfpBaseForm.pelnetiaId,
                        SFP.GUI.SfpBaseForm.password,
                        pelnetiaId.ToString(), out org, out errMsg))
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(errMsg);
                    return;
                }

                Cursor.Current = Cursors.Default;
                updateKlubbInformation(org);
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Copies remote organization data into the club fields. Only non-empty remote values
        /// overwrite a field, so a blank remote value keeps whatever the form already shows.
        /// Nothing is saved here.
        /// </summary>
        private void updateKlubbInformation(GardaBex.Pelnetia.Entities.SA2.Organization org)
        {
            try
            {
                if (!String.IsNullOrEmpty(org.organizationName))
                {
                    this.txtNavn.Text = org.organizationName.Trim();
                }

                if (!String.IsNullOrEmpty(org.organizationShortName))
                {
                    this.txtKortnavn.Text = org.organizationShortName.Trim();
                }

                if (!String.IsNullOrEmpty(org.address))
                {
                    this.txtAdresse.Text = org.address.Trim();
                }

                // address2 is appended after a ", " separator whenever the address box is not
                // empty. For example, address "Gate 1" and address2 "Postboks 5" give "Gate 1,
                // Postboks 5".
                if (!String.IsNullOrEmpty(org.address2))
                {
                    if (!String.IsNullOrEmpty(this.txtAdresse.Text))
                    {
                        this.txtAdresse.Text += ", ";
                    }

                    this.txtAdresse.Text += org.address2.Trim();
                }

                if (!String.IsNullOrEmpty(org.zipCode))
                {
                    this.txtPostNr.Text = org.zipCode.Trim();
                }

                if (!String.IsNullOrEmpty(org.city))
                {
                    this.txtSted.Text = org.city.Trim();
                }

                if (!String.IsNullOrEmpty(org.bankAccountNumber))
                {
                    // Formatted the same way as on save, so a later save stores it unchanged.
                    this.txtKontonr.Text = WelveVio.Cmn.formatAccountNr(org.bankAccountNumber);
                }

                if (!String.IsNullOrEmpty(org.email))
                {
                    this.txtEpost.Text = org.email.Trim();
                }

                // A mobile number made only of zeros is ignored: "0000" becomes "" after Replace
                // and is skipped, while "0412" becomes "412" and is used.
                if (!String.IsNullOrEmpty(org.mobile) &&
                    (!String.IsNullOrEmpty(org.mobile.Replace("0", String.Empty))))
                {
                    this.txtTelefon.Text = org.mobile.Trim();
                }

                if (!String.IsNullOrEmpty(org.website))
                {
                    this.txtWeb.Text = org.website.Trim();
                }

                // The remote federationOrganizationId is mapped to a local Krets; when there is no
                // match, the combo keeps its current selection.
                SyneTro.Krets krets = this.dbClient.getKretsBySa2Id(org.federationOrganizationId);
                if (krets != null)
                {
                    this.cmbKrets.SelectedValue = krets.Id;
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void btnKlubbClear_Click(object sender, EventArgs e)
        {
            try
            {
                clearKlubbGui();
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void addKlubbListItem(int id, string name)
        {
            try
            {
                // Marshals to the UI thread the same way the change callbacks do, taking the same
                // two arguments.
                if (this.listViewKlubb.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(addKlubbListItem);
                    this.BeginInvoke(d, new object[] {id, name});
                }
                else
                {
                    // The item is appended at the end, not in sorted position, and is marked
                    // Selected before it is added.
                    ListViewItem itm = new ListViewItem(name);
                    itm.Tag = id;
                    itm.Selected = true;
                    this.listViewKlubb.Items.Add(itm);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void delKlubbListItem(int id, string name)
        {
            try
            {
                if (this.listViewKlubb.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(delKlubbListItem);
                    this.BeginInvoke(d, new object[] {id, name});
                }
                else
                {
                    foreach (ListViewItem itm in this.listViewKlubb.Items)
                    {
                        // Ids are compared as text because the Tag holds a boxed int.
                        if (itm.Tag.ToString().Equals(id.ToString()))
                        {
                            // If the deleted club is the one shown in the form, the form is
                            // cleared first.
                            if (itm.Selected)
                            {
                                clearKlubbGui();
                            }

                            this.listViewKlubb.Items.Remove(itm);
                            // If the deleted club was the active club for persons, that choice is
                            // dropped, so a person cannot then be saved or added under it.
                            if (this.currentKlubbId == id)
                            {
                                this.currentKlubbId = -1;
                                this.lblKlubb.Text = String.Empty;
                            }

                            // Leaving the loop right after Remove is required: going on to
                            // enumerate the collection after changing it would throw.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void updateKlubbListItem(int id, string name)
        {
            try
            {
                if (this.listViewKlubb.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(updateKlubbListItem);
                    this.BeginInvoke(d, new object[] {id, name});
                }
                else
                {
                    foreach (ListViewItem itm in this.listViewKlubb.Items)
                    {
                        if (itm.Tag.ToString().Equals(id.ToString()))
                        {
                            itm.Text = name;
                            // The active club's label is renamed as well, so lblKlubb always shows
                            // the current name.
                            if (this.currentKlubbId == id)
                            {
                                this.lblKlubb.Text = name;
                            }

                            break;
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
        /// Same thread handling as the club callback, but person changes are not passed to bind.
        /// </summary>
        private void SfpDbWcfCbHandle_deltakerChange(dbChangeType changeType, int id, string name,
            int extraId1, int extraId)
        {
            try
            {
                if (InvokeRequired)
                {
                    dbChange dc = new dbChange(SfpDbWcfCbHandle_deltakerChange);
                    BeginInvoke(dc, new object[] { changeType, id, name, extraId1, extraId });
                }
                else
                {
                    if (changeType == dbChangeType.Added)
                    {
                        addSkytterListItem(id, name);
                    }
                    else if (changeType == dbChangeType.Modified)
                    {
                        updateSkytterListItem(id, name);
                    }
                    else if (changeType == dbChangeType.Deleted)
                    {
                        delSkytterListItem(id, name);
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void initSkytterList()
        {
            try
            {
                this.listViewSkytter.BeginUpdate();
                this.listViewSkytter.Items.Clear();
                foreach (SyneTro.Deltaker item in this.dbClient.getDeltaker())
                {
                    // List items show "last name, first name"; items added or renamed by callbacks
                    // show whatever name the callback passes in.
                    ListViewItem itm = new ListViewItem(item.enavn + ", " + item.fnavn);
                    itm.Tag = item.Id;
                    this.listViewSkytter.Items.Add(itm);
                }

                if (this.listViewSkytter.Items.Count > 0)
                {
                    this.listViewSkytter.Items[0].Selected = true;
                }

                this.listViewSkytter.EndUpdate();
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Loading a person also makes that person's club the active club, so saving keeps the same
        /// club unless another one is chosen first.
        /// </summary>
        private void listViewSkytter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewSkytter.SelectedItems.Count == 1)
                {
                    SyneTro.Deltaker deltaker =
                        this.dbClient.getDeltakerById((int) this.listViewSkytter.SelectedItems[0].Tag);
                    // Throws if the person's club cannot be loaded; the catch below logs it and
                    // the remaining fields keep their old values.
                    this.lblKlubb.Text = dbClient.getKlubbById(deltaker.KlubbId).navn;
                    this.currentKlubbId = deltaker.KlubbId;
                    this.txtForNavn.Text = deltaker.fnavn;
                    this.txtEtterNavn.Text = deltaker.enavn;
                    this.txtMedlNr.Text = (deltaker.pelnetiaId.Equals("0") ? String.Empty : deltaker.pelnetiaId);
                    this.txtAdresse2.Text = deltaker.addresse;
                    this.txtPostNr2.Text = deltaker.postkode;
                    this.txtSted2.Text = deltaker.sted;
                    this.txtLand2.Text = deltaker.land;
                    this.txtEpost2.Text = deltaker.epost;
                    this.txtTelefon2.Text = deltaker.telefon;
                    this.txtfAar.Text = deltaker.foedselsaar;
                    this.chkDeltUtenlStatsb.Checked = deltaker.utenlStatsb;
                    updateDeltakerOppdatertLabel(deltaker.oppdatert);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Saves the form onto the selected person. The club saved is always currentKlubbId, so
        /// picking another club beforehand moves the person to it.
        /// </summary>
        private void btnLagreSkytter_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewSkytter.SelectedItems.Count != 1)
                {
                    return;
                }

                if (String.IsNullOrEmpty(this.txtEtterNavn.Text) || String.IsNullOrEmpty(this.txtForNavn.Text))
                {
                    MessageBox.Show("Etternavn og fornavn må fylles ut.");
                    return;
                }

                // The active club is checked by its label text; an empty label means no club has
                // been chosen.
                if (String.IsNullOrEmpty(this.lblKlubb.Text))
                {
                    MessageBox.Show("Du må velge en klubb.");
                    return;
                }

                SyneTro.Deltaker deltaker =
                    this.dbClient.getDeltakerById((int) this.listViewSkytter.SelectedItems[0].Tag);
                int pelnetiaId = 0;
                if (this.txtMedlNr.Text.Equals("0"))
                {
                    this.txtMedlNr.Text = String.Empty;
                }

                if (!String.IsNullOrEmpty(this.txtMedlNr.Text))
                {
                    if (!Int32.TryParse(this.txtMedlNr.Text, out pelnetiaId))
                    {
                        MessageBox.Show(
                            "PELNETIA-Id har et ugyldig format.\r\nPELNETIA-Id består av tall.\r\nDersom du ikke vet PELNETIA-Id, slett teksten.");
                        return;
                    }

                    if (!deltaker.pelnetiaId.Equals(txtMedlNr.Text))
                    {
                        SyneTro.Deltaker del = dbClient.getDeltakerByPelnetiaId(this.txtMedlNr.Text);
                        if (del != null)
                        {
                            MessageBox.Show("PELNETIA-Id eksisterer fra før:\r\n" + del.fnavn + " " + del.enavn);
                            // Unlike the club save, a rejected duplicate puts the stored Id back
                            // into the text box.
                            this.txtMedlNr.Text = deltaker.pelnetiaId;
                            return;
                        }
                    }
                }


                deltaker.KlubbId = this.currentKlubbId;
                deltaker.fnavn = this.txtForNavn.Text;
                deltaker.enavn = this.txtEtterNavn.Text;
                deltaker.pelnetiaId = this.txtMedlNr.Text;
                deltaker.addresse = this.txtAdresse2.Text;
                deltaker.postkode = this.txtPostNr2.Text;
                deltaker.sted = this.txtSted2.Text;
                deltaker.land = this.txtLand2.Text;
                deltaker.epost = this.txtEpost2.Text;
                deltaker.telefon = this.txtTelefon2.Text;
                deltaker.foedselsaar = this.txtfAar.Text;
                deltaker.utenlStatsb = this.chkDeltUtenlStatsb.Checked;

                this.dbClient.updateDeltaker(deltaker);
                updateDeltakerOppdatertLabel(DateTime.Now);
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Inserts a new person from the form under the active club. No person needs to be
        /// selected; the new list item arrives through the Added callback.
        /// </summary>
        private void btnNewSkytter_Click(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(this.txtEtterNavn.Text) || String.IsNullOrEmpty(this.txtForNavn.Text))
                {
                    MessageBox.Show("Etternavn og fornavn må fylles ut.");
                    return;
                }

                if (String.IsNullOrEmpty(this.lblKlubb.Text))
                {
                    MessageBox.Show("Du må velge en klubb.");
                    return;
                }

                int pelnetiaId = 0;
                if (this.txtMedlNr.Text.Equals("0"))
                {
                    this.txtMedlNr.Text = String.Empty;
                }

                if (!String.IsNullOrEmpty(this.txtMedlNr.Text))
                {
                    if (!Int32.TryParse(this.txtMedlNr.Text, out pelnetiaId))
                    {
                        MessageBox.Show(
                            "PELNETIA-Id har et ugyldig format.\r\nPELNETIA-Id består av tall.\r\nDersom du ikke vet PELNETIA-Id, slett teksten.");
                        return;
                    }

                    SyneTro.Deltaker deltaker = dbClient.getDeltakerByPelnetiaId(this.txtMedlNr.Text);
                    if (deltaker != null)
                    {
                        MessageBox.Show("PELNETIA-Id eksisterer fra før:\r\n" + deltaker.fnavn + " " + deltaker.enavn);
                        return;
                    }
                }

                SyneTro.Deltaker del = new SyneTro.Deltaker();
                del.KlubbId = this.currentKlubbId;
                del.fnavn = this.txtForNavn.Text;
                del.enavn = this.txtEtterNavn.Text;
                del.pelnetiaId = this.txtMedlNr.Text;
                del.addresse = this.txtAdresse2.Text;
                del.postkode = this.txtPostNr2.Text;
                del.sted = this.txtSted2.Text;
                del.land = this.txtLand2.Text;
                del.epost = this.txtEpost2.Text;
                del.telefon = this.txtTelefon2.Text;
                del.foedselsaar = this.txtfAar.Text;
                del.utenlStatsb = this.chkDeltUtenlStatsb.Checked;
                del.Id = this.dbClient.insertDeltaker(del);
                updateDeltakerOppdatertLabel(DateTime.Now);
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void btnDeleteSkytter_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewSkytter.SelectedItems.Count == 1)
                {
                    // The form is cleared only when the delete reports success; the list item is
                    // removed by the Deleted callback.
                    if (dbClient.deleteDeltaker((int) listViewSkytter.SelectedItems[0].Tag))
                    {
                        clearSkytterGui();
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void updateDeltakerOppdatertLabel(DateTime date)
        {
            try
            {
                updateDeltakerOppdatertLabel("Oppdatert: " + date.ToString("HH:mm dd.MM.yyyy"));
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void updateDeltakerOppdatertLabel(string date)
        {
            try
            {
                if (!String.IsNullOrEmpty(date))
                {
                    lblDeltOppdatert.Text = date;
                }
                else
                {
                    lblDeltOppdatert.Text = "Oppdatert: ";
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void clearSkytterGui()
        {
            try
            {
                // Clearing the selection triggers SelectedIndexChanged with no items selected,
                // which does nothing.
                listViewSkytter.SelectedItems.Clear();
                txtForNavn.Text = String.Empty;
                txtEtterNavn.Text = String.Empty;
                txtMedlNr.Text = String.Empty;
                txtAdresse2.Text = String.Empty;
                txtPostNr2.Text = String.Empty;
                txtSted2.Text = String.Empty;
                txtLand2.Text = String.Empty;
                txtEpost2.Text = String.Empty;
                txtTelefon2.Text = String.Empty;
                txtfAar.Text = String.Empty;
                lblDeltOppdatert.Text = String.Empty;
                // lblKlubb and currentKlubbId are kept, so a new person can be added to the same
                // club straight after clearing.
                chkDeltUtenlStatsb.Checked = false;
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void listViewKlubb_DoubleClick(object sender, EventArgs e)
        {
            setKlubbAsActive();
        }

        /// <summary>
        /// Makes the selected club the active club for persons. The label takes txtNavn's text, so
        /// a name typed but not yet saved appears in the label; after a plain selection the two
        /// match.
        /// </summary>
        private void setKlubbAsActive()
        {
            try
            {
                if (listViewKlubb.SelectedItems.Count == 1)
                {
                    setKlubbAsActive(txtNavn.Text, (int) listViewKlubb.SelectedItems[0].Tag);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void setKlubbAsActive(string klubbName, int id)
        {
            try
            {
                lblKlubb.Text = klubbName;
                currentKlubbId = id;
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void btnDeltNifSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Values at or below zero mean the dialog was cancelled or the input was invalid.
                int nifId = getNifId("Oppgi PELNETIA-Id for person ..");
                if (nifId <= 0)
                {
                    return;
                }

                SyneTro.Deltaker deltaker = this.dbClient.getDeltakerByPelnetiaId(nifId.ToString());
                if (deltaker == null)
                {
                    MessageBox.Show("Ingen person med PELNETIA-Id " + nifId.ToString() + " ble funnet.");
                    return;
                }

                // Selecting the found item loads the person and that person's club through
                // SelectedIndexChanged.
                int index = findIndex(this.listViewSkytter.Items, deltaker.Id.ToString());
                if (index > -1)
                {
                    this.listViewSkytter.Items[index].Selected = true;
                    this.listViewSkytter.EnsureVisible(index);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void btnDeltNifRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                updateDeltakerInfoFromNif();
            }
            catch (Exception ex)
            {
                // The cursor is reset here too, so it does not stay as a wait cursor if an
                // exception reaches this handler.
                Cursor.Current = Cursors.Default;
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Fetches the person from PELNETIA using the Id in the text box, then fetches that
        /// person's organization.
        /// </summary>
        private void updateDeltakerInfoFromNif()
        {
            try
            {
                if (this.listViewSkytter.SelectedItems.Count != 1)
                {
                    return;
                }

                int nifId;
                // An empty or non-numeric Id, or one at or below zero, ends the refresh without a
                // message.
                if (!Int32.TryParse(this.txtMedlNr.Text, out nifId))
                {
                    return;
                }

                if (nifId <= 0)
                {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                GardaBex.Pelnetia.Client personServ = new GardaBex.Pelnetia.Client();
                GardaBex.Pelnetia.Entities.DataTransferObjects.PersonDTO person;
                string errMsg;
                if (!personServ.GetPerson(SFP.GUI.SfpBaseForm.pelnetiaId,
                        SFP.GUI.SfpBaseForm.password,
                        nifId.ToString(), out person, out errMsg))
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(errMsg);
                    return;
                }

                GardaBex.Pelnetia.Entities.SA2.Organization org;
                if (!personServ.GetOrganization(SFP.GUI.SfpBaseForm.pelnetiaId,
                        SFP.GUI.SfpBaseForm.password,
                        person.organizationId, out org, out errMsg))
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(errMsg);
                    return;
                }

                // Unlike the club refresh, this step writes to the database: PelnetiaSA2 adds or
                // updates the person's club and makes it active on success. If it reports failure,
                // the active club stays as it was.
                PelnetiaSA2 ns = new PelnetiaSA2(ref dbClient);
                int klubbId;
                string klubbName;
                if (ns.addOrUpdateKlubb(org, out klubbId, out klubbName))
                {
                    setKlubbAsActive(klubbName, klubbId);
                }

                // The person is handed on here before the form fields are filled; the person
                // record itself is saved only when Lagre is pressed.
                ns.updateKlasseReg(person);
                Cursor.Current = Cursors.Default;
                updateDeltakerInformation(person);
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Fills the person fields from the remote data. Names, e-post and mobile overwrite a field
        /// only when non-empty, with all-zero mobiles skipped as for clubs.
        /// </summary>
        private void updateDeltakerInformation(GardaBex.Pelnetia.Entities.DataTransferObjects.PersonDTO person)
        {
            try
            {
                if (!String.IsNullOrEmpty(person.firstName))
                {
                    this.txtForNavn.Text = person.firstName.Trim();
                }

                if (!String.IsNullOrEmpty(person.lastName))
                {
                    this.txtEtterNavn.Text = person.lastName.Trim();
                }

                if (!String.IsNullOrEmpty(person.email))
                {
                    this.txtEpost2.Text = person.email.Trim();
                }

                if (!String.IsNullOrEmpty(person.mobile) &&
                    (!String.IsNullOrEmpty(person.mobile.Replace("0", String.Empty))))
                {
                    this.txtTelefon2.Text = person.mobile.Trim();
                }

                // The birth date always overwrites the field, in day.month.year form.
                this.txtfAar.Text = person.birthDate.ToString("dd.MM.yyyy");
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void btnDeltClear_Click(object sender, EventArgs e)
        {
            try
            {
                clearSkytterGui();
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void addSkytterListItem(int id, string name)
        {
            try
            {
                // Same marshalling and append-with-selection behaviour as addKlubbListItem.
                if (listViewSkytter.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(addSkytterListItem);
                    this.BeginInvoke(d, new object[] {id, name});
                }
                else
                {
                    ListViewItem itm = new ListViewItem(name);
                    itm.Tag = id;
                    itm.Selected = true;
                    listViewSkytter.Items.Add(itm);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void delSkytterListItem(int id, string name)
        {
            try
            {
                if (listViewSkytter.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(delSkytterListItem);
                    this.BeginInvoke(d, new object[] {id, name});
                }
                else
                {
                    // Matches by Id text, clears the form if the item is selected, and stops right
                    // after Remove so the changed collection is not enumerated further.
                    foreach (ListViewItem itm in listViewSkytter.Items)
                    {
                        if (itm.Tag.ToString().Equals(id.ToString()))
                        {
                            if (itm.Selected)
                            {
                                clearSkytterGui();
                            }

                            listViewSkytter.Items.Remove(itm);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void updateSkytterListItem(int id, string name)
        {
            try
            {
                if (listViewSkytter.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(updateSkytterListItem);
                    this.BeginInvoke(d, new object[] {id, name});
                }
                else
                {
                    // Renames only the first item whose Id matches, then stops.
                    foreach (ListViewItem itm in listViewSkytter.Items)
                    {
                        if (itm.Tag.ToString().Equals(id.ToString()))
                        {
                            itm.Text = name;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void btnVisKlasser_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the class view modally for the selected person's Id; errors from that view
                // come back through the static sendError event.
                if (this.listViewSkytter.SelectedItems.Count == 1)
                {
                    SfpKlasseRegView klasseReg =
                        new SfpKlasseRegView(ref dbClient, (int) this.listViewSkytter.SelectedItems[0].Tag);
                    klasseReg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void btnBrukKlubb_Click(object sender, EventArgs e)
        {
            setKlubbAsActive();
        }

        /// <summary>
        /// Asks for an Id in a dialog and returns it, or -1 when the dialog is cancelled, the input
        /// is empty or it does not parse. "12" gives 12, while "0" gives 0, which callers also
        /// reject because they test for &lt;= 0. Int32.TryParse accepts leading and trailing
        /// spaces.
        /// </summary>
        private int getNifId(string title)
        {
            try
            {
                SfpGenInput input = new SfpGenInput(title);
                if (input.ShowDialog() != DialogResult.OK)
                {
                    return -1;
                }

                if (input.txtInput.Text.Equals(String.Empty))
                {
                    return -1;
                }

                int id = 0;
                if (!Int32.TryParse(input.txtInput.Text, out id))
                {
                    return -1;
                }

                return id;
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Returns the index of the first item whose Tag text equals id (a Tag of 42 matches "42"),
        /// or -1 when there is none. A null Tag throws, and the catch then returns -1.
        /// </summary>
        private int findIndex(ListView.ListViewItemCollection items, String id)
        {
            try
            {
                foreach (ListViewItem itm in items)
                {
                    if (itm.Tag.ToString().Equals(id))
                    {
                        return itm.Index;
                    }
                }

                return -1;
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
                return -1;
            }
        }

        private void SfpPreferanser_configChanged()
        {
            // The service level may have changed, so the refresh buttons are re-evaluated.
            setLiveAccess();
        }

        private void SfpDbWcfCbHandle_importChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1,
            int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    WelveVio.dbChange dc = new WelveVio.dbChange(SfpDbWcfCbHandle_importChange);
                    this.BeginInvoke(dc, new object[] {changeType, id, name, extraId1, extraId2});
                }
                else
                {
                    // Any import triggers a full reload of both lists, which also reselects their
                    // first items; bind is not updated here.
                    initKlubbList();
                    initSkytterList();
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void SfpKlasseRegView_sendError(string msg)
        {
            errorLog(msg);
        }
    }
}
