/*
 * Binds combo boxes to lists from bind and runs three editors on this form: one for Bane records,
 * one for Premiering records, and one for a two-level tree of HovedOvelse records with their
 * OvelseDef children, all stored through dbClient. Each editor follows the same path. A ListView
 * holds names with the record id in Tag, and selecting a single row reloads that record by id and
 * copies it into the input controls. Save reloads by id and writes the controls back, new builds a
 * fresh record, and delete resets the inputs only when dbClient reports success. The add, delete
 * and update list-item helpers take an id and a name and re-post themselves onto the UI thread
 * before touching a ListView, and every method catches exceptions and passes their text to
 * errorLog rather than to its caller.
 */
using System;
using System.Windows.Forms;
using WelveVio;
using SyneTro;

namespace SFP.GUI
{
    public partial class SfpConfig : SfpBaseForm
    {
        #region CB: Baner og Localisasjoner

        private void initBaneLokCmbos()
        {
            // Each callee has its own try/catch, so a failure while binding the first combo is
            // logged there and the second combo is still bound.
            try
            {
                this.initBaneLokCmbo();
                this.initStevneBaneCmbo();
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void initBaneLokCmbo()
        {
            try
            {
                // DisplayMember and ValueMember are set before DataSource so the combo binds
                // against the right properties. SelectedValue then yields the item's Value, which
                // the save and new handlers unbox with an int cast, so Value has to hold an int.
                this.cmboBaneLok.DisplayMember = "Name";
                this.cmboBaneLok.ValueMember = "Value";
                this.cmboBaneLok.DataSource = this.bind.BaneLokList;
                // keepCmboPosition is given the combo only after its DataSource is attached.
                this.keepCmboPosition(this.cmboBaneLok);
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void initStevneBaneCmbo()
        {
            try
            {
                // Same binding pattern as cmboBaneLok, but fed from BaneLokForStevneList, a
                // separate list on bind.
                this.cmbStevneSkytebane.DisplayMember = "Name";
                this.cmbStevneSkytebane.ValueMember = "Value";
                this.cmbStevneSkytebane.DataSource = this.bind.BaneLokForStevneList;
                this.keepCmboPosition(this.cmbStevneSkytebane);
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }

        }

        private void initArrangementCmbo()
        {
            try
            {
                // Same Name/Value binding, here over ArrangementList.
                this.cmbStevneArrangement.DisplayMember = "Name";
                this.cmbStevneArrangement.ValueMember = "Value";
                this.cmbStevneArrangement.DataSource = this.bind.ArrangementList;
                this.keepCmboPosition(this.cmbStevneArrangement);
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void initStevneArrangorCmbo()
        {
            try
            {
                // The organiser combo is bound to KlubbList with the same Name/Value members as
                // the other combos.
                this.cmbStevneArrangor.DisplayMember = "Name";
                this.cmbStevneArrangor.ValueMember = "Value";
                this.cmbStevneArrangor.DataSource = this.bind.KlubbList;
                this.keepCmboPosition(this.cmbStevneArrangor);
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void initLiveProfilCmbo()
        {
            try
            {
                // Unlike the other combo initialisers in this file, no keepCmboPosition call
                // follows this binding.
                this.cmbStevneLiveProfil.DisplayMember = "Name";
                this.cmbStevneLiveProfil.ValueMember = "Value";
                this.cmbStevneLiveProfil.DataSource = this.bind.LiveProfilList;
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void initBaneList()
        {
            try
            {
                // The list is emptied first, so repeated calls rebuild it instead of appending
                // duplicate rows.
                this.listViewBaner.Items.Clear();
                
                var baner = this.dbClient.getBane();
                foreach (Bane curOv in baner)
                {
                    ListViewItem lvi = new ListViewItem(curOv.navn);
                    // Tag carries the record id. Every later lookup, save and delete unboxes it
                    // with an int cast, and the list-item helpers match it by its string form.
                    lvi.Tag = curOv.Id;
                    this.listViewBaner.Items.Add(lvi);
                }

                // Selecting row 0 raises SelectedIndexChanged, which loads that record into the
                // editor. With no rows, nothing is selected and the editor fields keep whatever
                // they showed before.
                if (this.listViewBaner.Items.Count > 0)
                {
                    this.listViewBaner.Items[0].Selected = true;
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void listViewBaner_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // When the user moves from one row to another, the event also fires for the
                // deselection, when the count is 0. This guard makes that call a no-op, so the
                // editor is only filled from a real row.
                if (this.listViewBaner.SelectedItems.Count == 1) // Vi endrer ingenting om ikke vi faktisk har noe valgt :-)
                {
                    // The record is fetched again by the id in Tag rather than taken from the
                    // list, so the editor shows what dbClient holds at this moment.
                    Bane bane = this.dbClient.getBaneById((int)this.listViewBaner.SelectedItems[0].Tag);
                    this.txtBaneNavn.Text = bane.navn;
                    // A stored value outside numStandPl's Minimum/Maximum makes the Value setter
                    // throw ArgumentOutOfRangeException. The exception is logged below, and the
                    // two combos after this line are then not updated.
                    this.numStandPl.Value = (decimal)bane.standpl;
                    this.cmboBaneLok.SelectedValue = bane.BaneLokId;
                    this.cmboBaneType.SelectedValue = bane.BaneTypeId;
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void btnLagreBane_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Save needs exactly one selected row, because the record to overwrite is
                // identified by that row's Tag. With none or several rows selected it returns
                // without a message.
                if (this.listViewBaner.SelectedItems.Count != 1)
                    return;

                if (this.txtBaneNavn.Text.Equals(string.Empty))
                {
                    MessageBox.Show("Navn kan ikke være tomt.");
                    return;
                }

                // The stored record is reloaded and only the four edited fields are overwritten,
                // so any other Bane properties pass through updateBane unchanged.
                Bane bane = this.dbClient.getBaneById((int)this.listViewBaner.SelectedItems[0].Tag);
                bane.navn = this.txtBaneNavn.Text;
                // The decimal goes through Int16 first. Fractions are dropped toward zero (12.7
                // becomes 12), and a value above 32767 throws OverflowException, which is caught
                // below.
                bane.standpl = (int)(Int16)this.numStandPl.Value;
                bane.BaneLokId = (int)this.cmboBaneLok.SelectedValue;
                bane.BaneTypeId = (int)this.cmboBaneType.SelectedValue;
                // This handler leaves the row text alone, so listViewBaner shows the old name
                // until updateBaneListItem or initBaneList runs.
                this.dbClient.updateBane(bane);
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void btnNyBane_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Checks run in the order location, type, name; the first failure shows its
                // message and stops. Unlike save, no row needs to be selected, because the new
                // record is built from the inputs alone.
                if (this.cmboBaneLok.SelectedValue == null)
                {
                    MessageBox.Show("Ugyldig banelokasjon.");
                    return;
                }

                if (this.cmboBaneType.SelectedValue == null)
                {
                    MessageBox.Show("Ugyldig banetype.");
                    return;
                }

                if (this.txtBaneNavn.Text.Equals(string.Empty))
                {
                    MessageBox.Show("Navn kan ikke være tomt.");
                    return;
                }

                // The new Bane gets no id here; that is left to insertBane. No row is added to
                // listViewBaner in this handler; addBaneListItem or a later initBaneList does
                // that.
                Bane bane = new Bane();
                bane.navn = this.txtBaneNavn.Text;
                bane.standpl = (int)(Int16)this.numStandPl.Value;
                bane.BaneLokId = (int)this.cmboBaneLok.SelectedValue;
                bane.BaneTypeId = (int)cmboBaneType.SelectedValue;
                this.dbClient.insertBane(bane);
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void btnSlettBane_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.listViewBaner.SelectedItems.Count != 1)
                    return;

                // The bool from deleteBane gates the reset: on false the editor keeps its
                // contents. The list row is not removed here; that is done by delBaneListItem or a
                // reload.
                if (this.dbClient.deleteBane((int)this.listViewBaner.SelectedItems[0].Tag))
                    this.clearBaneGui();
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void clearBaneGui()
        {
            try
            {
                // Clearing the selection raises SelectedIndexChanged with a count of 0. The
                // handler ignores that, so the resets below are not overwritten. The location and
                // type combos keep their current picks, and the number of stands returns to 10.
                this.listViewBaner.SelectedItems.Clear();
                this.txtBaneNavn.Text = string.Empty;
                this.numStandPl.Value = (decimal)10;
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void addBaneListItem(int id, string name)
        {

            try
            {
                // Called from a thread other than the one that created the ListView, the method
                // re-posts itself through BeginInvoke and runs again on the UI thread, where it
                // takes the else branch. BeginInvoke returns at once, so the caller does not wait
                // for the row to appear.
                if (this.listViewBaner.InvokeRequired)
                {
                    // setInfoCallback wraps methods taking (int, string); the add, delete and
                    // update helpers of all three lists share that shape, so one delegate type
                    // serves them all.
                    setInfoCallback d = new setInfoCallback(addBaneListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    ListViewItem lvi = new ListViewItem(name);
                    lvi.Tag = id;
                    // The item is marked as selected before it is added, so the new row appears as
                    // the current selection.
                    lvi.Selected = true;
                    this.listViewBaner.Items.Add(lvi);
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void delBaneListItem(int id, string name)
        {
            try
            {
                // Same UI-thread marshalling as addBaneListItem, so the removal happens on the
                // thread that owns the ListView.
                if (this.listViewBaner.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(delBaneListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    foreach (ListViewItem lvi in this.listViewBaner.Items)
                    {
                        // Tag and id are compared as strings, so an int Tag of 7 matches id 7.
                        // Only the first matching row is removed; a second row with the same id
                        // would stay.
                        if (lvi.Tag.ToString().Equals(id.ToString()))
                        {
                            this.listViewBaner.Items.Remove(lvi);
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void updateBaneListItem(int id, string name)
        {
            try
            {
                if (this.listViewBaner.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(updateBaneListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    foreach (ListViewItem lvi in this.listViewBaner.Items)
                    {
                        if (lvi.Tag.ToString().Equals(id.ToString()))
                        {
                            // Only the row's text changes. Tag and selection stay as they are, and
                            // an id with no matching row does nothing.
                            lvi.Text = name;
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }
        #endregion

        #region CB: Premieringer

        private void initPremieringList()
        {
            try
            {
                // Same rebuild-and-select pattern as initBaneList. Selecting row 0 loads its prize
                // settings through listViewPremiering_SelectedIndexChanged.
                this.listViewPremiering.Items.Clear();
                
                var prem = this.dbClient.getPremiering();
                foreach (Premiering curOv in prem)
                {
                    ListViewItem lvi = new ListViewItem(curOv.navn);
                    lvi.Tag = curOv.Id;
                    this.listViewPremiering.Items.Add(lvi);
                }

                if (this.listViewPremiering.Items.Count > 0)
                {
                    this.listViewPremiering.Items[0].Selected = true;
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void listViewPremiering_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The same single-selection guard as the range list, for the same
                // deselect-then-select event pair.
                if (this.listViewPremiering.SelectedItems.Count == 1)
                {
                    Premiering prem = this.dbClient.getPremieringById((int)this.listViewPremiering.SelectedItems[0].Tag);
                    this.txtPremNavn.Text = prem.navn;
                    // Start value first; the type-specific fields follow once the radio buttons
                    // are set.
                    this.numPremStartKont.Value = (decimal)prem.premiestart;
                    // Types A, B and C map to the three radio buttons. CheckedChanged fires for a
                    // button that gets unchecked too, so the B and C handlers may zero the two
                    // amount fields while the buttons change. Setting Enabled and the loaded
                    // values after the radio changes makes the result independent of that event
                    // order. A type other than A, B or C leaves the buttons and fields as they
                    // were.
                    if (prem.premietype.Equals("A"))
                    {
                        this.radPremA.Checked = true;
                        this.radPremB.Checked = false;
                        this.radPremC.Checked = false;
                        this.numPremPrAndel.Enabled = true;
                        this.numPremBestPrem.Enabled = true;
                        // A is the only type that keeps a share and a best-prize value. They are
                        // copied after the radio buttons are set so no CheckedChanged zeroing can
                        // overwrite them.
                        this.numPremPrAndel.Value = (decimal)prem.premieandel;
                        this.numPremBestPrem.Value = (decimal)prem.premiebestem;
                    }
                    else if (prem.premietype.Equals("B"))
                    {
                        this.radPremA.Checked = false;
                        this.radPremB.Checked = true;
                        this.radPremC.Checked = false;
                        this.numPremPrAndel.Enabled = false;
                        this.numPremBestPrem.Enabled = false;
                        // B keeps no share or best-prize value, so both fields are forced to 0 and
                        // locked.
                        this.numPremPrAndel.Value = 0;
                        this.numPremBestPrem.Value = 0;
                    }
                    else if (prem.premietype.Equals("C"))
                    {
                        this.radPremA.Checked = false;
                        this.radPremB.Checked = false;
                        this.radPremC.Checked = true;
                        this.numPremPrAndel.Enabled = false;
                        this.numPremBestPrem.Enabled = false;
                        // C is handled exactly like B.
                        this.numPremPrAndel.Value = 0;
                        this.numPremBestPrem.Value = 0;
                    }
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void btnPremLagre_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A save needs exactly one selected row, whose Tag names the record to overwrite.
                if (this.listViewPremiering.SelectedItems.Count != 1)
                    return;
                if (this.txtPremNavn.Text.Equals(string.Empty))
                {
                    MessageBox.Show("Navn kan ikke være tomt.");
                    return;
                }

                // Reload-and-overwrite, as in the range editor. All three amounts are taken even
                // for B and C, where the disabled fields hold 0. The int cast drops fractions
                // toward zero.
                Premiering prem = this.dbClient.getPremieringById((int)this.listViewPremiering.SelectedItems[0].Tag);
                prem.navn = this.txtPremNavn.Text;
                prem.premiestart = (int)this.numPremStartKont.Value;
                prem.premieandel = (int)this.numPremPrAndel.Value;
                prem.premiebestem = (int)this.numPremBestPrem.Value;
                // If no radio button is checked, premietype keeps the value loaded from the store.
                if (this.radPremA.Checked)
                {
                    prem.premietype = "A";
                }
                else if (this.radPremB.Checked)
                {
                    prem.premietype = "B";
                }
                else if (this.radPremC.Checked)
                {
                    prem.premietype = "C";
                }
                this.dbClient.updatePremiering(prem);
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void btnPremNy_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Unlike save, the name is not checked and no list row needs to be selected.
                // premietype is set only when a radio button is checked; otherwise it keeps
                // whatever new Premiering() gave it.
                Premiering prem = new Premiering();
                prem.navn = this.txtPremNavn.Text;
                prem.premiestart = (int)this.numPremStartKont.Value;
                prem.premieandel = (int)this.numPremPrAndel.Value;
                prem.premiebestem = (int)this.numPremBestPrem.Value;
                if (this.radPremA.Checked)
                {
                    prem.premietype = "A";
                }
                else if (this.radPremB.Checked)
                {
                    prem.premietype = "B";
                }
                else if (this.radPremC.Checked)
                {
                    prem.premietype = "C";
                }
                // The list is not updated here; addPremieringListItem or a reload adds the row.
                this.dbClient.insertPremiering(prem);
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void btnPremSlett_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.listViewPremiering.SelectedItems.Count != 1)
                    return;

                // The editor is reset only when deletePremiering returns true; the row itself is
                // removed by delPremieringListItem or a reload.
                if (this.dbClient.deletePremiering((int)this.listViewPremiering.SelectedItems[0].Tag))
                    this.clearPremieringGui();
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void radPremA_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the Enabled state changes; the two amounts keep what they hold, which is 0
            // after a switch from B or C.
            this.numPremPrAndel.Enabled = true;
            this.numPremBestPrem.Enabled = true;
        }

        private void radPremB_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires on both checking and unchecking, so this locking and zeroing
            // also runs when B loses its check to another type.
            this.numPremPrAndel.Enabled = false;
            this.numPremBestPrem.Enabled = false;
            this.numPremPrAndel.Value = 0;
            this.numPremBestPrem.Value = 0;
        }

        private void radPremC_CheckedChanged(object sender, System.EventArgs e)
        {
            // C mirrors B: there is no share or best-prize value, so both fields are zeroed and
            // locked.
            this.numPremPrAndel.Enabled = false;
            this.numPremBestPrem.Enabled = false;
            this.numPremPrAndel.Value = 0;
            this.numPremBestPrem.Value = 0;
        }

        private void btnPremieringClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Delegates to clearPremieringGui, which has its own try/catch, so this outer
                // catch only sees errors from the call itself.
                this.clearPremieringGui();
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void clearPremieringGui()
        {
            try
            {
                // A is checked first, so the defaults written below come after any zeroing by a B
                // or C handler that the unchecking raises. The defaults are a start value of 100,
                // a share of 30 and a best-prize value of 2.
                this.radPremA.Checked = true;
                this.radPremB.Checked = false;
                this.radPremC.Checked = false;
                // Clearing the selection fires SelectedIndexChanged with a count of 0, which is
                // ignored, so the loaded record does not come back over the defaults.
                this.listViewPremiering.SelectedItems.Clear();
                this.txtPremNavn.Text = string.Empty;
                this.numPremStartKont.Value = (decimal)100;
                this.numPremPrAndel.Value = (decimal)30;
                this.numPremBestPrem.Value = (decimal)2;
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void addPremieringListItem(int id, string name)
        {

            try
            {
                // Same UI-thread marshalling and selected-on-add behaviour as addBaneListItem,
                // applied to listViewPremiering.
                if (this.listViewPremiering.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(addPremieringListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    ListViewItem lvi = new ListViewItem(name);
                    lvi.Tag = id;
                    lvi.Selected = true;
                    this.listViewPremiering.Items.Add(lvi);
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }

        }

        private void delPremieringListItem(int id, string name)
        {
            try
            {
                // Marshals to the UI thread like the range helper, then removes the first row
                // whose Tag matches id as a string.
                if (this.listViewPremiering.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(delPremieringListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    foreach (ListViewItem lvi in this.listViewPremiering.Items)
                    {
                        if (lvi.Tag.ToString().Equals(id.ToString()))
                        {
                            this.listViewPremiering.Items.Remove(lvi);
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void updatePremieringListItem(int id, string name)
        {
            try
            {
                // Renames the first matching row on the UI thread; an id with no row does nothing.
                if (this.listViewPremiering.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(updatePremieringListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    foreach (ListViewItem lvi in this.listViewPremiering.Items)
                    {
                        if (lvi.Tag.ToString().Equals(id.ToString()))
                        {
                            lvi.Text = name;
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }
        #endregion

        #region CB: Øvelser

        private void initHoOvelseList()
        {
            try
            {
                // Rebuilds the main exercise list. Selecting its first row cascades into the child
                // list through listViewHoOvelse_SelectedIndexChanged.
                this.listViewHoOvelse.Items.Clear();
                var hoOv = this.dbClient.getHovedOvelse();
                foreach (HovedOvelse curOv in hoOv)
                {
                    ListViewItem lvi = new ListViewItem(curOv.navn);
                    lvi.Tag = curOv.Id;
                    this.listViewHoOvelse.Items.Add(lvi);
                }

                if (this.listViewHoOvelse.Items.Count > 0)
                {
                    this.listViewHoOvelse.Items[0].Selected = true;
                }
                else
                {
                    // Unlike the range and prize lists, an empty main list clears the whole
                    // editor, child list and child fields included, and unlocks the controls so a
                    // new record can be entered.
                    this.clearHoOvelseGui();
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void listViewHoOvelse_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.listViewHoOvelse.SelectedItems.Count == 1)
                {
                    // The protection flag is applied to both the main and the child controls
                    // before the fields are filled. initOvelseList then rebuilds the child list
                    // for this id, selects its first child and loads it.
                    HovedOvelse ho = this.dbClient.getHovedOvelseById((int)this.listViewHoOvelse.SelectedItems[0].Tag);
                    this.checkProtectedHovedOvelse(ho.beskyttet);
                    this.checkProtectedOvelseDef(ho.beskyttet);
                    this.txtNavnHOvelse.Text = ho.navn;
                    this.cmboRangering.SelectedValue = ho.RangeringId;
                    this.cmboOvBanetype.SelectedValue = ho.BaneTypeId;
                    this.initOvelseList(ho.Id);
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void btnLagreHOvelse_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A save needs exactly one selected main row, whose Tag identifies the record.
                if (this.listViewHoOvelse.SelectedItems.Count != 1)
                    return;

                if (this.txtNavnHOvelse.Text.Equals(string.Empty))
                {
                    MessageBox.Show("Øvelsesnavn kan ikke være tomt.");
                    return;
                }

                // The name is always written. The range type and ranking are taken from the combos
                // only for an unprotected record, and only when checkStartLagByHoId returns false
                // for its id. When it returns true, the combos are set back to the stored ids, so
                // the screen does not show choices that were not saved.
                HovedOvelse hov = this.dbClient.getHovedOvelseById((int)this.listViewHoOvelse.SelectedItems[0].Tag);
                hov.navn = this.txtNavnHOvelse.Text;
                if (!hov.beskyttet)
                {
                    if (!this.dbClient.checkStartLagByHoId((int)this.listViewHoOvelse.SelectedItems[0].Tag))
                    {
                        hov.BaneTypeId = (int)this.cmboOvBanetype.SelectedValue;
                        hov.RangeringId = (int)this.cmboRangering.SelectedValue;
                    }
                    else
                    {
                        this.cmboOvBanetype.SelectedValue = hov.BaneTypeId;
                        this.cmboRangering.SelectedValue = hov.RangeringId;
                    }
                }
                // For a protected record only the name changes; checkProtectedHovedOvelse disables
                // the save button for such records.
                this.dbClient.updateHovedOvelse(hov);
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void btnNyHOvelse_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Asks for confirmation before a user-defined main exercise is created. Button2,
                // the No button, is the default, so pressing Enter cancels. Only a No answer
                // returns; on Yes the input checks follow.
                if (MessageBox.Show("Egendefinerte øvelser er ikke supportert av PELNETIA, inrX eller inrX::Live og gjøres på eget ansvar!\r\n\r\nResultat fra egendefinerte øvelser kan ikke eksporteres til PELNETIA og kan derfor ikke benyttes for approberte stevner.\r\n\r\nVil du fortsette?",
                    "Ikke supportert!", 
                    MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                // Ranking, range type and name are checked in that order, and the first failure
                // stops with its own message.
                if (this.cmboRangering.SelectedValue == null)
                {
                    MessageBox.Show("Ugyldig rangering.");
                    return;
                }

                if (this.cmboOvBanetype.SelectedValue == null)
                {
                    MessageBox.Show("Ugyldig banetype.");
                    return;
                }

                if (this.txtNavnHOvelse.Text.Equals(string.Empty))
                {
                    MessageBox.Show("Navn kan ikke være tomt.");
                    return;
                }

                HovedOvelse hov = new HovedOvelse();
                hov.navn = this.txtNavnHOvelse.Text;
                hov.RangeringId = (int)this.cmboRangering.SelectedValue;
                hov.BaneTypeId = (int)this.cmboOvBanetype.SelectedValue;
                // User-made records are always created unprotected. After the insert, both
                // protection helpers are called with false so the controls stay editable. The list
                // gets the row only through addHOvelseListItem or a reload.
                hov.beskyttet = false;
                this.dbClient.insertHovedOvelse(hov);
                this.checkProtectedHovedOvelse(hov.beskyttet);
                this.checkProtectedOvelseDef(hov.beskyttet);
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void btnSlettHOvelse_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.listViewHoOvelse.SelectedItems.Count != 1)
                    return;

                // On success the whole editor is cleared, including the child list.
                if (this.dbClient.deleteHovedOvelse((int)this.listViewHoOvelse.SelectedItems[0].Tag))
                    this.clearHoOvelseGui();
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void checkProtectedHovedOvelse(bool readOnly)
        {
            try
            {
                // true disables all six editing controls, New included, so nothing can be created
                // while a protected record is selected. clearHoOvelseGui calls this with false to
                // unlock them again.
                if (readOnly)
                {
                    this.cmboRangering.Enabled = false;
                    this.cmboOvBanetype.Enabled = false;
                    this.btnSlettHOvelse.Enabled = false;
                    this.txtNavnHOvelse.Enabled = false;
                    this.btnLagreHOvelse.Enabled = false;
                    this.btnNyHOvelse.Enabled = false;
                }
                else
                {
                    this.cmboRangering.Enabled = true;
                    this.cmboOvBanetype.Enabled = true;
                    this.btnSlettHOvelse.Enabled = true;
                    this.txtNavnHOvelse.Enabled = true;
                    this.btnLagreHOvelse.Enabled = true;
                    this.btnNyHOvelse.Enabled = true;
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }
        
        private void clearHoOvelseGui()
        {
            try
            {
                // Clearing the selection fires SelectedIndexChanged with a count of 0, which is
                // ignored, so the fields reset below stay cleared.
                this.listViewHoOvelse.SelectedItems.Clear();
                this.txtNavnHOvelse.Text = string.Empty;
                this.checkProtectedHovedOvelse(false); // false: Vil si sette alt GUI til EditMode, kan lagre nye øvelser.
                this.listViewOvelse.Items.Clear(); // Tar med alle underøvelser...!!!
                // clearOvelseGui runs after the child rows are gone, so nothing re-selects a child
                // and refills the fields.
                this.clearOvelseGui();
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void btnHovedGrupClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.clearHoOvelseGui();
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void addHOvelseListItem(int id, string name)
        {
            try
            {
                // Same UI-thread marshalling and selected-on-add behaviour as the range and prize
                // helpers.
                if (this.listViewHoOvelse.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(addHOvelseListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    ListViewItem lvi = new ListViewItem(name);
                    lvi.Tag = id;
                    lvi.Selected = true;
                    this.listViewHoOvelse.Items.Add(lvi);
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void delHOvelseListItem(int id, string name)
        {
            try
            {
                // Removes only the first main row whose Tag matches id; the child list is not
                // touched here.
                if (this.listViewHoOvelse.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(delHOvelseListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    foreach (ListViewItem lvi in this.listViewHoOvelse.Items)
                    {
                        if (lvi.Tag.ToString().Equals(id.ToString()))
                        {
                            this.listViewHoOvelse.Items.Remove(lvi);
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void updateHOvelseListItem(int id, string name)
        {
            try
            {
                // Renames the matching main row on the UI thread; Tag and selection are kept.
                if (this.listViewHoOvelse.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(updateHOvelseListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    foreach (ListViewItem lvi in this.listViewHoOvelse.Items)
                    {
                        if (lvi.Tag.ToString().Equals(id.ToString()))
                        {
                            lvi.Text = name;
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        /// <summary>
        /// id is a HovedOvelse id, and the list is rebuilt with that record's OvelseDef children.
        /// </summary>
        private void initOvelseList(int id)
        {
            try
            {
                this.listViewOvelse.Items.Clear();
                var ovDef = this.dbClient.getOvelseDefByHovedOvId(id);
                foreach (OvelseDef curOv in ovDef)
                {
                    ListViewItem lvi = new ListViewItem(curOv.navn);
                    lvi.Tag = curOv.Id;
                    this.listViewOvelse.Items.Add(lvi);
                }

                if (this.listViewOvelse.Items.Count > 0)
                {
                    this.listViewOvelse.Items[0].Selected = true; // Fører til SelectIndexChanged event.
                }
                else
                {
                    // With no children, the child fields are reset so they do not keep the
                    // previous main record's values.
                    this.clearOvelseGui();
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void listViewOvelse_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The guard skips the count-0 event raised when the child selection moves or is
                // cleared.
                if (this.listViewOvelse.SelectedItems.Count == 1) // Vi endrer ingenting om ikke vi faktisk har noe valgt :-)
                {
                    // Copies every child field, including the eight part names and series counts.
                    // A count outside a NumericUpDown's range throws and stops the copy, so the
                    // later fields and updateKlassefGui are not reached.
                    OvelseDef ov = this.dbClient.getOvelseDefById((int)this.listViewOvelse.SelectedItems[0].Tag);
                    this.txtNavnOvelse.Text = ov.navn;
                    this.txtKortNavnOvelse.Text = ov.kortNavn;
                    this.numOvSkuddPerSerie.Value = (decimal)ov.skuddpserie;
                    this.txtNavnDelOvelse1.Text = ov.delovelsenavn1;
                    this.txtNavnDelOvelse2.Text = ov.delovelsenavn2;
                    this.txtNavnDelOvelse3.Text = ov.delovelsenavn3;
                    this.txtNavnDelOvelse4.Text = ov.delovelsenavn4;
                    this.txtNavnDelOvelse5.Text = ov.delovelsenavn5;
                    this.txtNavnDelOvelse6.Text = ov.delovelsenavn6;
                    this.txtNavnDelOvelse7.Text = ov.delovelsenavn7;
                    this.txtNavnDelOvelse8.Text = ov.delovelsenavn8;
                    this.numSerierDelOvelse1.Value = (decimal)ov.serierpdelovelse1;
                    this.numSerierDelOvelse2.Value = (decimal)ov.serierpdelovelse2;
                    this.numSerierDelOvelse3.Value = (decimal)ov.serierpdelovelse3;
                    this.numSerierDelOvelse4.Value = (decimal)ov.serierpdelovelse4;
                    this.numSerierDelOvelse5.Value = (decimal)ov.serierpdelovelse5;
                    this.numSerierDelOvelse6.Value = (decimal)ov.serierpdelovelse6;
                    this.numSerierDelOvelse7.Value = (decimal)ov.serierpdelovelse7;
                    this.numSerierDelOvelse8.Value = (decimal)ov.serierpdelovelse8;
                    this.chkKlasseforing.Checked = ov.klasseforing;
                    this.numKlasseA.Value = (decimal)ov.klassea;
                    this.numKlasseB.Value = (decimal)ov.klasseb;
                    // Called after the class checkbox and both class values are set, so it works
                    // on the loaded values.
                    this.updateKlassefGui();
                }
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void btnLagreOvelse_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Both a main row and a child row must be selected. validerOvelseDefInput then
                // decides whether the input may be saved, and on false this method returns without
                // a message of its own.
                if (this.listViewHoOvelse.SelectedItems.Count != 1)
                    return;

                if (this.listViewOvelse.SelectedItems.Count != 1)
                    return;

                if (!this.validerOvelseDefInput())
                    return;

                // The names and part names are always written; the count fields depend on whether
                // results already exist, see below.
                OvelseDef ov = this.dbClient.getOvelseDefById((int)this.listViewOvelse.SelectedItems[0].Tag);
                ov.navn = this.txtNavnOvelse.Text;
                ov.kortNavn = this.txtKortNavnOvelse.Text;
                ov.delovelsenavn1 = this.txtNavnDelOvelse1.Text;
                ov.delovelsenavn2 = this.txtNavnDelOvelse2.Text;
                ov.delovelsenavn3 = this.txtNavnDelOvelse3.Text;
                ov.delovelsenavn4 = this.txtNavnDelOvelse4.Text;
                ov.delovelsenavn5 = this.txtNavnDelOvelse5.Text;
                ov.delovelsenavn6 = this.txtNavnDelOvelse6.Text;
                ov.delovelsenavn7 = this.txtNavnDelOvelse7.Text;
                ov.delovelsenavn8 = this.txtNavnDelOvelse8.Text;

                // Vi legger inn verdier for antall skudd pr serie / antall serier pr
                // del kun om vi ikke allerede har legitime resultat-data som refererer 
                // til øvelsen...
                if (!this.dbClient.checkResultatByOvelseDef(ov.Id))
                {
                    // This branch runs only when checkResultatByOvelseDef returns false for this
                    // id, so the counts can still change.
                    ov.skuddpserie = (int)this.numOvSkuddPerSerie.Value;
                    ov.serierpdelovelse1 = (int)this.numSerierDelOvelse1.Value;
                    ov.serierpdelovelse2 = (int)this.numSerierDelOvelse2.Value;
                    ov.serierpdelovelse3 = (int)this.numSerierDelOvelse3.Value;
                    ov.serierpdelovelse4 = (int)this.numSerierDelOvelse4.Value;
                    ov.serierpdelovelse5 = (int)this.numSerierDelOvelse5.Value;
                    ov.serierpdelovelse6 = (int)this.numSerierDelOvelse6.Value;
                    ov.serierpdelovelse7 = (int)this.numSerierDelOvelse7.Value;
                    ov.serierpdelovelse8 = (int)this.numSerierDelOvelse8.Value;
                    // liveTrackVal is built from the sum of the eight series counts: for example
                    // 2+2+1 with the rest at 0 passes 5 to SetMultBit. In this branch it is
                    // updated together with the counts it comes from.
                    ov.liveTrackVal = Util.ByteExtensions.SetMultBit(
                        (int)this.numSerierDelOvelse1.Value +
                        (int)this.numSerierDelOvelse2.Value +
                        (int)this.numSerierDelOvelse3.Value +
                        (int)this.numSerierDelOvelse4.Value +
                        (int)this.numSerierDelOvelse5.Value +
                        (int)this.numSerierDelOvelse6.Value +
                        (int)this.numSerierDelOvelse7.Value +
                        (int)this.numSerierDelOvelse8.Value);
                }
                else
                {
                    // Canceller alle verdier mot indre logik...!
                    this.numOvSkuddPerSerie.Value = (decimal)ov.skuddpserie;
                    // With existing results, the controls are set back to the stored counts so the
                    // screen matches what updateOvelseDef stores. liveTrackVal is left unchanged.
                    this.numSerierDelOvelse1.Value = (decimal)ov.serierpdelovelse1;
                    this.numSerierDelOvelse2.Value = (decimal)ov.serierpdelovelse2;
                    this.numSerierDelOvelse3.Value = (decimal)ov.serierpdelovelse3;
                    this.numSerierDelOvelse4.Value = (decimal)ov.serierpdelovelse4;
                    this.numSerierDelOvelse5.Value = (decimal)ov.serierpdelovelse5;
                    this.numSerierDelOvelse6.Value = (decimal)ov.serierpdelovelse6;
                    this.numSerierDelOvelse7.Value = (decimal)ov.serierpdelovelse7;
                    this.numSerierDelOvelse8.Value = (decimal)ov.serierpdelovelse8;
                }
                // The class fields are saved in both branches, whether or not results exist.
                ov.klasseforing = this.chkKlasseforing.Checked;
                ov.klassea = (int)this.numKlasseA.Value;
                ov.klasseb = (int)this.numKlasseB.Value;
                this.dbClient.updateOvelseDef(ov);
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        private void btnNyOvelse_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Unlike save, a missing main row is reported to the user, because the new child
                // needs the main record's id.
                if (this.listViewHoOvelse.SelectedItems.Count != 1)
                {
                    MessageBox.Show("Du må velge en hovedgruppe.");
                    return;
                }

                if (this.txtNavnOvelse.Text.Equals(string.Empty))
                {
                    MessageBox.Show("Navn kan ikke være tomt.");
                    return;
                }

                // Validation runs only after the selection and name checks have passed.
                if (!this.validerOvelseDefInput())
                    return;

                // The main record is read back for its id, which links the child, and for its
                // RangeringId, which sets seriePerRang.
                HovedOvelse hoOv = this.dbClient.getHovedOvelseById((int)this.listViewHoOvelse.SelectedItems[0].Tag);
                OvelseDef ov = new OvelseDef();
                ov.HovedOvelseId = hoOv.Id;
                ov.navn = this.txtNavnOvelse.Text;
                ov.kortNavn = this.txtKortNavnOvelse.Text;
                // The Int16 step drops fractions and throws OverflowException above 32767. The
                // series counts below use a plain int cast.
                ov.skuddpserie = (int)(Int16)this.numOvSkuddPerSerie.Value;
                ov.delovelsenavn1 = this.txtNavnDelOvelse1.Text;
                ov.delovelsenavn2 = this.txtNavnDelOvelse2.Text;
                ov.delovelsenavn3 = this.txtNavnDelOvelse3.Text;
                ov.delovelsenavn4 = this.txtNavnDelOvelse4.Text;
                ov.delovelsenavn5 = this.txtNavnDelOvelse5.Text;
                ov.delovelsenavn6 = this.txtNavnDelOvelse6.Text;
                ov.delovelsenavn7 = this.txtNavnDelOvelse7.Text;
                ov.delovelsenavn8 = this.txtNavnDelOvelse8.Text;
                ov.serierpdelovelse1 = (int)this.numSerierDelOvelse1.Value;
                ov.serierpdelovelse2 = (int)this.numSerierDelOvelse2.Value;
                ov.serierpdelovelse3 = (int)this.numSerierDelOvelse3.Value;
                ov.serierpdelovelse4 = (int)this.numSerierDelOvelse4.Value;
                ov.serierpdelovelse5 = (int)this.numSerierDelOvelse5.Value;
                ov.serierpdelovelse6 = (int)this.numSerierDelOvelse6.Value;
                ov.serierpdelovelse7 = (int)this.numSerierDelOvelse7.Value;
                ov.serierpdelovelse8 = (int)this.numSerierDelOvelse8.Value;
                ov.finalister = 0; // Ikke støttet fra GUI'en.
                // Two series per rank when the parent's ranking equals Globals.RangeringBaneId,
                // otherwise one; a parent with any other ranking gives 1.
                ov.seriePerRang = (hoOv.RangeringId == Globals.RangeringBaneId ? 2 : 1);

                // Same derivation as in save: the sum of the eight series counts is passed to
                // SetMultBit.
                ov.liveTrackVal = Util.ByteExtensions.SetMultBit(
                    (int)this.numSerierDelOvelse1.Value +
                    (int)this.numSerierDelOvelse2.Value +
                    (int)this.numSerierDelOvelse3.Value +
                    (int)this.numSerierDelOvelse4.Value +
                    (int)this.numSerierDelOvelse5.Value +
                    (int)this.numSerierDelOvelse6.Value +
                    (int)this.numSerierDelOvelse7.Value +
                    (int)this.numSerierDelOvelse8.Value);

                ov.klasseforing = this.chkKlasseforing.Checked;
                ov.klassea = (int)this.numKlasseA.Value;
                ov.klasseb = (int)this.numKlasseB.Value;
                // New children are unprotected. Their maximum totals come from Globals defaults,
                // and the final and omsk names start empty; this editor sets none of them from a
                // control.
                ov.beskyttet = false;

                ov.maxTotalt = Globals.OvelseDefDefaultMaxTotalt;
                ov.maxPerSerie = Globals.OvelseDefDefaultMaxPerSerie;
                ov.finalenavn1 = string.Empty;
                ov.finalenavn2 = string.Empty;
                ov.omsknavn1 = string.Empty;
                ov.omsknavn2 = string.Empty;
                // Each call generates a fresh GUID string, so every inserted OvelseDef gets a
                // distinct inrxId.
                ov.inrxId = Guid.NewGuid().ToString();
                // listViewOvelse is not updated here; the new child appears once initOvelseList
                // runs again for its parent.
                this.dbClient.insertOvelseDef(ov);
            }
            catch (Exception exc)
            {
                this.errorLog(exc.ToString());
            }
        }

        #endregion
    }
}
