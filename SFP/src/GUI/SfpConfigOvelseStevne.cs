/*
 * Backs the exercise-definition and competition tabs of the configuration form, reading and
 * writing records through dbClient and mirroring them in list views. The exercise part deletes,
 * validates, resets and locks definition fields, and its list helpers add, rename or remove rows
 * by id, re-posting themselves to the UI thread when called from another thread. The competition
 * part loads the selected record into the controls, checks the edits against stored data and the
 * live profile, then saves or inserts it. The championship checkboxes keep one another consistent.
 * Prize rows are only staged in listViewStevnePrem until lagrePremieringStevne writes them after
 * the competition itself is saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WelveVio;
using SyneTro;
using SfpDbWcfProxy;
using AlleRex.Live;

namespace SFP.GUI
{
    public partial class SfpConfig : SfpBaseForm
    {
        /// <summary>
        /// Deletes the exercise definition whose id is in the single selected row's Tag, and clears
        /// the edit fields only when deleteOvelseDef reports success. The row itself is not removed
        /// from listViewOvelse here. With zero or several rows selected, nothing happens.
        /// </summary>
        private void btnSlettOvelse_Click(object sender, EventArgs e)
		{
			try
			{
				if (listViewOvelse.SelectedItems.Count == 1)
				{
					// Tag holds a boxed int. Any other content makes the cast throw, and the catch
					// below only logs it.
					int id = (int)listViewOvelse.SelectedItems[0].Tag;

					if (this.dbClient.deleteOvelseDef(id))
					{
						clearOvelseGui();
					}
				}
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

        /// <summary>
        /// Returns true only if the name is non-empty and the series counts of the eight
        /// sub-exercises add up to at most 16. For example, 4+4+4+4 with the rest at 0 gives 16 and
        /// passes, while 4+4+4+4+1 gives 17 and is rejected. Any exception is logged and counts as
        /// invalid.
        /// </summary>
        private bool validerOvelseDefInput()
        {
            try
            {
                // Only an exactly empty string is rejected, so a name made only of spaces passes.
                if (this.txtNavnOvelse.Text.Equals(string.Empty))
                {
                    MessageBox.Show("Øvelsesnavn kan ikke være tomt.");
                    return false;
                }

                // Each spinner's decimal Value is cast to int, which drops any fraction before
                // summing.
                if ((int)numSerierDelOvelse1.Value + (int)numSerierDelOvelse2.Value + (int)numSerierDelOvelse3.Value + (int)numSerierDelOvelse4.Value +
                    (int)numSerierDelOvelse5.Value + (int)numSerierDelOvelse6.Value + (int)numSerierDelOvelse7.Value + (int)numSerierDelOvelse8.Value > 16)
                {
                    MessageBox.Show("Antall serier kan ikke overstige 16.");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                this.errorLog(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Resets the definition editor to defaults: 5 shots per series, and 4 series for each of
        /// the first three sub-exercises with 0 for the rest. That totals 12 series, which stays
        /// within the 16 that validerOvelseDefInput allows.
        /// </summary>
        private void clearOvelseGui()
		{
			try
			{
				// Deselecting first leaves no row tied to the now-blank fields.
				listViewOvelse.SelectedItems.Clear();
				txtNavnOvelse.Text = string.Empty;
				txtKortNavnOvelse.Text = string.Empty;
				numOvSkuddPerSerie.Value = 5;

				txtNavnDelOvelse1.Text = string.Empty;
				txtNavnDelOvelse2.Text = string.Empty;
				txtNavnDelOvelse3.Text = string.Empty;
				txtNavnDelOvelse4.Text = string.Empty;
				txtNavnDelOvelse5.Text = string.Empty;
				txtNavnDelOvelse6.Text = string.Empty;
                txtNavnDelOvelse7.Text = string.Empty;
                txtNavnDelOvelse8.Text = string.Empty;

				numSerierDelOvelse1.Value = 4;
				numSerierDelOvelse2.Value = 4;
				numSerierDelOvelse3.Value = 4;
				numSerierDelOvelse4.Value = 0;
				numSerierDelOvelse5.Value = 0;
				numSerierDelOvelse6.Value = 0;
				numSerierDelOvelse7.Value = 0;
				numSerierDelOvelse8.Value = 0;

				chkKlasseforing.Checked = false;
				numKlasseA.Value = 0;
				numKlasseB.Value = 0;
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		private void chkKlasseforing_CheckedChanged(object sender, EventArgs e)
		{
			updateKlassefGui();
		}

		/// <summary>
		/// Turns every editing control and the new, save and delete buttons off when readOnly is
		/// true, and on otherwise. The enable branch switches numKlasseA and numKlasseB on whatever
		/// chkKlasseforing says; updateKlassefGui is the method that ties them to the checkbox.
		/// </summary>
		private void checkProtectedOvelseDef(bool readOnly)
		{
			try
			{
				if (readOnly)
				{
					numOvSkuddPerSerie.Enabled = false;
					numSerierDelOvelse1.Enabled = false;
					numSerierDelOvelse2.Enabled = false;
					numSerierDelOvelse3.Enabled = false;
					numSerierDelOvelse4.Enabled = false;
					numSerierDelOvelse5.Enabled = false;
					numSerierDelOvelse6.Enabled = false;
                    numSerierDelOvelse7.Enabled = false;
                    numSerierDelOvelse8.Enabled = false;
					btnSlettOvelse.Enabled = false;
					txtNavnOvelse.Enabled = false;
					txtKortNavnOvelse.Enabled = false;
					txtNavnDelOvelse1.Enabled = false;
					txtNavnDelOvelse2.Enabled = false;
					txtNavnDelOvelse3.Enabled = false;
					txtNavnDelOvelse4.Enabled = false;
					txtNavnDelOvelse5.Enabled = false;
					txtNavnDelOvelse6.Enabled = false;
                    txtNavnDelOvelse7.Enabled = false;
                    txtNavnDelOvelse8.Enabled = false;
					btnNyOvelse.Enabled = false;
					chkKlasseforing.Enabled = false;
					numKlasseA.Enabled = false;
					numKlasseB.Enabled = false;
					btnLagreOvelse.Enabled = false;
				}
				else
				{
					numOvSkuddPerSerie.Enabled = true;
					numSerierDelOvelse1.Enabled = true;
					numSerierDelOvelse2.Enabled = true;
					numSerierDelOvelse3.Enabled = true;
					numSerierDelOvelse4.Enabled = true;
					numSerierDelOvelse5.Enabled = true;
					numSerierDelOvelse6.Enabled = true;
                    numSerierDelOvelse7.Enabled = true;
                    numSerierDelOvelse8.Enabled = true;
					btnSlettOvelse.Enabled = true;
					txtNavnOvelse.Enabled = true;
					txtKortNavnOvelse.Enabled = true;
					txtNavnDelOvelse1.Enabled = true;
					txtNavnDelOvelse2.Enabled = true;
					txtNavnDelOvelse3.Enabled = true;
					txtNavnDelOvelse4.Enabled = true;
					txtNavnDelOvelse5.Enabled = true;
					txtNavnDelOvelse6.Enabled = true;
                    txtNavnDelOvelse7.Enabled = true;
                    txtNavnDelOvelse8.Enabled = true;
					btnNyOvelse.Enabled = true;
					chkKlasseforing.Enabled = true;
					numKlasseA.Enabled = true;
					numKlasseB.Enabled = true;
					btnLagreOvelse.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// The class fields are editable only while chkKlasseforing is checked and btnLagreHOvelse
		/// is enabled. In every other combination, both are disabled.
		/// </summary>
		private void updateKlassefGui()
		{
			try
			{
				if (chkKlasseforing.Checked && btnLagreHOvelse.Enabled)
				{
					numKlasseA.Enabled = true;
					numKlasseB.Enabled = true;
				}
				else
				{
					numKlasseA.Enabled = false;
					numKlasseB.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// Appends a selected row whose Tag is the id. When called from a non-UI thread, it
		/// re-posts itself through BeginInvoke and returns at once, so the row appears later on the
		/// UI thread.
		/// </summary>
		private void addOvelseListItem(int id, string name)
		{
			try
			{
				if (listViewOvelse.InvokeRequired)
				{
					// setInfoCallback must keep the (int, string) signature of this method,
					// because the same delegate type is used to marshal all six list helpers.
					setInfoCallback d = new setInfoCallback(addOvelseListItem);
					this.BeginInvoke(d, new object[] { id, name });
				}
				else
				{
					ListViewItem lvItem = new ListViewItem(name);
					lvItem.Tag = id;
					lvItem.Selected = true;
					listViewOvelse.Items.Add(lvItem);
				}
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// Removes the first exercise row whose Tag matches id. Dispatch to the UI thread works as
		/// in addOvelseListItem.
		/// </summary>
		private void delOvelseListItem(int id, string name)
		{
			try
			{
				if (listViewOvelse.InvokeRequired)
				{
					setInfoCallback d = new setInfoCallback(delOvelseListItem);
					this.BeginInvoke(d, new object[] { id, name });
				}
				else
				{
					foreach (ListViewItem item in listViewOvelse.Items)
					{
						// Comparing both sides as strings matches a boxed int Tag against the int
						// id. A row with a null Tag throws here and the catch logs it.
						if (item.Tag.ToString().Equals(id.ToString()))
						{
							listViewOvelse.Items.Remove(item);
							// Stopping at the first match means only one row is removed, even if
							// several rows carry the same id.
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// Renames the first exercise row whose Tag matches id, marshalled to the UI thread like
		/// the other list helpers.
		/// </summary>
		private void updateOvelseListItem(int id, string name)
		{
			try
			{
				if (listViewOvelse.InvokeRequired)
				{
					setInfoCallback d = new setInfoCallback(updateOvelseListItem);
					this.BeginInvoke(d, new object[] { id, name });
				}
				else
				{
					foreach (ListViewItem item in listViewOvelse.Items)
					{
						if (item.Tag.ToString().Equals(id.ToString()))
						{
							item.Text = name;
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// Rebuilds the competition list from dbClient.getStevne. It selects the row whose Id
		/// equals the static SfpBaseForm.stevneId so that the active competition is highlighted.
		/// </summary>
		public void initStevneList()
		{
			try
			{
				listViewStevner.Items.Clear();

				foreach (var stevne in dbClient.getStevne())
				{
					ListViewItem lvItem = new ListViewItem(stevne.navn);
					lvItem.Tag = stevne.Id;
                    if (stevne.Id == SfpBaseForm.stevneId) lvItem.Selected = true;
                    listViewStevner.Items.Add(lvItem);
				}
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

        /// <summary>
        /// Only an exact single selection loads the competition fields and its prize list. An empty
        /// selection leaves the controls as they are.
        /// </summary>
        private void listViewStevner_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listViewStevner.SelectedItems.Count == 1)
                {
                    int stId = (int)listViewStevner.SelectedItems[0].Tag;
                    updateStevneGui(stId);
                    initStevnePremieringList(stId); 
                }
            }
            catch (Exception ex)
            {
                this.errorLog(ex.ToString());
            }
        }

		/// <summary>
		/// Copies one stored competition into the controls. Both date pickers receive the full dato
		/// value; btnLagreStevne later takes the date from one and the time from the other. A
		/// NumericUpDown value outside its Minimum and Maximum throws, and then the fields after it
		/// are not filled.
		/// </summary>
		private void updateStevneGui(int stId)
		{
			try
			{
				Stevne row = dbClient.getStevneById(stId);

				this.txtPelnetiaId.Text = row.pelnetiaId;
				this.txtStevneNavn.Text = row.navn;
				this.dtpStevneDato.Value = row.dato;
                this.dtpStevneTid.Value = row.dato;
				this.txtStevneSted.Text = row.sted;
				this.txtStevneLedere.Text = row.stevneledere;
				this.txtStevneJury.Text = row.jury;
				this.txtStevneDommere.Text = row.dommere;
				this.txtExtStevneNavn.Text = row.mesterskapInfo;
				this.numMaxPoengFelt1.Value = row.maxpoengfelt;
                this.numMaxPoengFelt2.Value = row.maxpoengfelt2;
                this.numMaxPoengFelt3.Value = row.maxpoengfelt3;
				this.chkFeltRedusert.Checked = row.reduserbarFelt;
                this.numRedusertFeltAnt.Value = row.feltSerieCount;
				this.chkStevneRang.Checked = row.mestrang;

				// Live
                if (appConfig.Live.LiveServiceActive)
                {
                    // The live profile combo is only set while the live service is active, so
                    // otherwise it keeps its previous selection.
                    cmbStevneLiveProfil.SelectedValue = row.LiveProfilId;
                }

				// Must run after the record is loaded, since it derives both the checked and the
				// enabled state of the KM, DM and NM boxes from the record's flags.
				checkMestSel(row);
				
				cmbStevneSkytebane.SelectedValue = row.BaneLokId;
				cmbStevneArrangor.SelectedValue = row.KlubbId;
                cmbStevneArrangement.SelectedValue = row.ArrangementId;  
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// Saves the selected competition in stages, and each failing check returns before anything
		/// is written. It checks the name, then the competition number's format and uniqueness. A
		/// change of organiser across kretser is blocked while there are KM or DM results. A change
		/// of arrangement needs checkReAssignArrangement. An active live profile requires Sted.
		/// Only then are the form values copied onto the stored record, the record is updated and
		/// the staged prizes are written. If this is the active competition, it is re-activated.
		/// </summary>
		private void btnLagreStevne_Click(object sender, EventArgs e)
		{
			try
			{
				if (listViewStevner.SelectedItems.Count != 1) return;

				if (this.txtStevneNavn.Text.Equals(string.Empty))
				{
					MessageBox.Show("Stevnenavn kan ikke være tomt.");
					return;
				}

                // Starting from the stored record keeps any fields this form does not edit, and
                // provides the old values that the checks below compare against.
                Stevne stevne = dbClient.getStevneById((int)listViewStevner.SelectedItems[0].Tag);

                if (!String.IsNullOrEmpty(txtPelnetiaId.Text))
                {
                    int parse;

                    // TryParse only checks the format; the text itself is stored as a string.
                    // "12a" is rejected, while "0123" passes and is saved as "0123".
                    if (!Int32.TryParse(txtPelnetiaId.Text, out parse))
                    {
                        MessageBox.Show("Stevnenummer har et ugyldig format.\r\nDersom du ikke vet Stevnenummeret, slett teksten.");
                        return;
                    }
                    else if (!stevne.pelnetiaId.Equals(txtPelnetiaId.Text))
                    {
                        Stevne other = dbClient.getStevneByPelnetiaId(txtPelnetiaId.Text);

                        if(other != null)
                        {
                            MessageBox.Show("Stevnenummer eksisterer fra før:\r\n" + other.navn);
                            // The stored number is put back in the box, so a second save attempt
                            // does not hit the same duplicate.
                            txtPelnetiaId.Text = stevne.pelnetiaId;
                            return;
                        }
                    }
                }

                // SelectedValue is unboxed to int. If nothing is selected, this throws, and the
                // catch logs it.
                if(stevne.KlubbId != (int)cmbStevneArrangor.SelectedValue)
                { 
                    Klubb currK = dbClient.getKlubbById(stevne.KlubbId);
                    Klubb nextK = dbClient.getKlubbById((int)cmbStevneArrangor.SelectedValue);

                    // Moving to a club in the same krets is always allowed. Only a change of krets
                    // is checked against existing KM and DM results.
                    if (currK.KretsId != nextK.KretsId)
                    { 
                        // Check if there is any Resultat for the Stevne in KM/DM
                        if (dbClient.checkResultatByStevneDM(stevne.Id) || dbClient.checkResultatByStevneKM(stevne.Id))
                        {
                            MessageBox.Show("Arrangør klubb kan ikke endres dersom ny klubb er fra en annen krets og det samtidig er påmeldinger for KM og/eller DM.");
                            // Reverting the combo keeps the form showing what is actually stored.
                            cmbStevneArrangor.SelectedValue = stevne.KlubbId;
                            return;
                        }
                    }
                }

                // Changing the arrangement is refused when checkReAssignArrangement returns false,
                // and the combo is then reset to the stored arrangement.
                if (stevne.ArrangementId != (int)cmbStevneArrangement.SelectedValue)
                {
                    // We can only reassign arrangement if the config is default
                    if (!dbClient.checkReAssignArrangement(stevne.ArrangementId, stevne.Id))
                    {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show("Det er ikke mulig å endre Arrangement om det er påmeldinger for dette stevnet.");
                        cmbStevneArrangement.SelectedValue = stevne.ArrangementId;
                        return;
                    }
                }

                // The chosen profile decides both whether live resources are released and whether
                // Sted is required. Its Id is also what gets stored on the competition.
                LiveProfil prof = dbClient.getLiveProfilById((int)cmbStevneLiveProfil.SelectedValue);

                // In case of disable LIVE for the current Stevne, then dispose Live resources
                if (StevneId == stevne.Id && liveSync != null && !prof.active)
                {
                    liveSync.dispose();
                    liveSync = null;
                }

                // Check sted for LIVE
                if (prof.active && txtStevneSted.Text.Equals(string.Empty))
                {
                    MessageBox.Show("Feltet Sted kan ikke være tomt når inrX::Live er aktivert.");
                    return;
                }

                // The wait cursor covers the database writes and is reset on both the success path
                // and the catch path.
                Cursor.Current = Cursors.WaitCursor;

                // sa2Id is cleared on every save, whatever it held before.
                stevne.sa2Id = string.Empty;
                stevne.pelnetiaId = txtPelnetiaId.Text;
                stevne.navn = txtStevneNavn.Text;
                // Joins the date part of one picker and the time part of the other as text, and
                // parses the result back with the current culture. The saved time therefore has
                // only the precision of the short time pattern.
                stevne.dato = DateTime.Parse(dtpStevneDato.Value.ToShortDateString() + " " + dtpStevneTid.Value.ToShortTimeString());
                stevne.sted = txtStevneSted.Text;
                stevne.stevneledere = txtStevneLedere.Text;
                stevne.jury = txtStevneJury.Text;
                stevne.dommere = txtStevneDommere.Text;
                stevne.mesterskapInfo = txtExtStevneNavn.Text;
                stevne.BaneLokId = (int)cmbStevneSkytebane.SelectedValue;
                stevne.KlubbId = (int)cmbStevneArrangor.SelectedValue;
                stevne.ArrangementId = (int)cmbStevneArrangement.SelectedValue;
                stevne.LiveProfilId = prof.Id;
                stevne.maxpoengfelt = (int)numMaxPoengFelt1.Value;
                stevne.maxpoengfelt2 = (int)numMaxPoengFelt2.Value;
                stevne.maxpoengfelt3 = (int)numMaxPoengFelt3.Value;
                stevne.reduserbarFelt = chkFeltRedusert.Checked;
                stevne.feltSerieCount = (int)numRedusertFeltAnt.Value;
                stevne.mestrang = chkStevneRang.Checked;
                stevne.mestKm = chkKm.Checked;
                stevne.mestDm = chkDm.Checked;
                stevne.mestNm = chkNm.Checked;

                // The competition row is updated first, and then prize rows are written against
                // the same id.
                dbClient.updateStevne(stevne);
                
                lagrePremieringStevne(stevne.Id);

                // Re-activating the active competition passes the possibly changed arrangement id
                // and name to setStevneId. liveConfigChange then gets the new profile's active
                // flag.
                if (stevne.Id == SfpBaseForm.stevneId)
				{
					aktiverStevne(stevne.Id, stevne.ArrangementId, stevne.navn);
                    liveConfigChange(prof.active);
				}

                Cursor.Current = Cursors.Default;
            }
			catch (Exception ex)
			{
                // Without this reset, an exception thrown after the wait cursor was set would
                // leave it showing.
                Cursor.Current = Cursors.Default;
                this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// Creates a competition from the form. It checks that an organiser and a range are
		/// selected, that the name is set, and that the competition number has a valid format and
		/// is not already used (checked on every insert). It also checks Sted against the live
		/// profile. The arrangement is either created automatically under the competition's name or
		/// taken from the combo. The new id then receives the staged prize rows.
		/// </summary>
		private void btnNyStevne_Click(object sender, EventArgs e)
		{
			try
			{
				if (cmbStevneArrangor.SelectedValue == null)
				{
					MessageBox.Show("Ugyldig arrangør.\r\nRegistrer en klubb, og velg den som arrangør.");
					return;
				}

				if (cmbStevneSkytebane.SelectedValue == null)
				{
					MessageBox.Show("Ugyldig banelokasjon.");
					return;
				}

				if (txtStevneNavn.Text.Equals(string.Empty))
				{
					MessageBox.Show("Navn kan ikke være tomt.");
					return;
				}

                if (!String.IsNullOrEmpty(txtPelnetiaId.Text))
                {
                    int parse;

                    if (!Int32.TryParse(txtPelnetiaId.Text, out parse))
                    {
                        MessageBox.Show("Stevnenummer har et ugyldig format.\r\nDersom du ikke vet Stevnenummeret, slett teksten.");
                        return;
                    }
                    else if (Int32.TryParse(txtPelnetiaId.Text, out parse))
                    {
                        Stevne stevneDummy = dbClient.getStevneByPelnetiaId(txtPelnetiaId.Text);

                        if (stevneDummy != null)
                        {
                            MessageBox.Show("Stevnenummer eksisterer fra før:\r\n" + stevneDummy.navn);
                            return;
                        }
                    }
                }

                // An empty live profile combo makes this unboxing throw, and the catch logs it.
                LiveProfil profDummy = dbClient.getLiveProfilById((int)cmbStevneLiveProfil.SelectedValue); 

                // Live check
                if (profDummy.active && txtStevneSted.Text.Equals(string.Empty))
                {
                    MessageBox.Show("Feltet Sted kan ikke være tomt når inrX::Live er aktivert.");
                    return;
                }

				int arrId = -1;

				// With automatic arrangement on, a new arrangement is inserted before the
				// competition itself, and its returned id is what the new record references.
				if (chkStevneArrAuto.Checked)
				{
					arrId = dbClient.insertArrangement(new Arrangement(txtStevneNavn.Text));
				}
				else
				{
					arrId = (int)cmbStevneArrangement.SelectedValue;
				}

				Cursor.Current = Cursors.WaitCursor;

                Stevne stevne = new Stevne();

                stevne.sa2Id = string.Empty;
                stevne.pelnetiaId = txtPelnetiaId.Text;
                stevne.navn = txtStevneNavn.Text;
                stevne.dato = DateTime.Parse(dtpStevneDato.Value.ToShortDateString() + " " + dtpStevneTid.Value.ToShortTimeString());
                stevne.sted = txtStevneSted.Text;
                stevne.stevneledere = txtStevneLedere.Text;
                stevne.jury = txtStevneJury.Text;
                stevne.dommere = txtStevneDommere.Text;
                stevne.mesterskapInfo = txtExtStevneNavn.Text;
                stevne.BaneLokId = (int)cmbStevneSkytebane.SelectedValue;
                stevne.KlubbId = (int)cmbStevneArrangor.SelectedValue;
                stevne.ArrangementId = arrId;
                stevne.LiveProfilId = profDummy.Id;
                stevne.maxpoengfelt = (int)numMaxPoengFelt1.Value;
                stevne.maxpoengfelt2 = (int)numMaxPoengFelt2.Value;
                stevne.maxpoengfelt3 = (int)numMaxPoengFelt3.Value;
                stevne.reduserbarFelt = chkFeltRedusert.Checked;
                stevne.feltSerieCount = (int)numRedusertFeltAnt.Value;
                stevne.mestrang = chkStevneRang.Checked;
                stevne.mestKm = chkKm.Checked;
                stevne.mestDm = chkDm.Checked;
                stevne.mestNm = chkNm.Checked;

                // insertStevne returns the new id. Passing it on means prize rows staged with id
                // -1 are inserted for this competition. Rows that were loaded from another
                // competition already have ids and are not copied.
                int stId = dbClient.insertStevne(stevne);

                lagrePremieringStevne(stId);

				Cursor.Current = Cursors.Default;
			}
			catch (Exception ex)
			{
				Cursor.Current = Cursors.Default;
				this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// Deletes the selected competition after confirmation, with the second button as the
		/// default. If it is the active competition, the live sync is stopped first. It is stopped
		/// but not disposed or cleared. After a successful delete, deleteArrangement is called with
		/// the arrangement currently selected in the combo.
		/// </summary>
		private void btnSlettStevne_Click(object sender, EventArgs e)
		{
			try
			{
				if (listViewStevner.SelectedItems.Count != 1) return;

				DialogResult dlgResult = SfpMessageBox.Showbox("Dersom du sletter stevnet slettes også alle tilhørende registrerte resultater.\r\n\r\nVil du fortsette?", "Slette stevnet?", defaultBtn.Knapp_Nr2);

				// Only DialogResult.No aborts; any other result from the box goes on to delete.
				if (dlgResult == DialogResult.No) return;

                int stevneId = (int)listViewStevner.SelectedItems[0].Tag;

                if (StevneId == stevneId && liveSync != null)
                {
                    liveSync.stop();
                }

                // Delete the stevne
                if(dbClient.deleteStevne(stevneId))
                {
                    // Delete arrangement if this is empty
                    if (cmbStevneArrangement.SelectedValue != null)
                    {
                        dbClient.deleteArrangement((int)cmbStevneArrangement.SelectedValue);
                    }
                }
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

        /// <summary>
        /// Works like addOvelseListItem, but the row is inserted at index 0, so new competitions
        /// appear at the top of the list.
        /// </summary>
        private void addStevneListItem(int id, string name)
        {
            try
            {
                if (listViewStevner.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(addStevneListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    ListViewItem lvItem = new ListViewItem(name);
                    lvItem.Tag = id;
                    lvItem.Selected = true;
                    listViewStevner.Items.Insert(0, lvItem);
                }
            }
            catch (Exception ex)
            {
                this.errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Removes the first competition row whose Tag matches id, dispatched to the UI thread when
        /// needed.
        /// </summary>
        private void delStevneListItem(int id, string name)
        {
            try
            {
                if (listViewStevner.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(delStevneListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    foreach (ListViewItem item in listViewStevner.Items)
                    {
                        if (item.Tag.ToString().Equals(id.ToString()))
                        {
                            listViewStevner.Items.Remove(item);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Renames the first competition row whose Tag matches id, dispatched to the UI thread when
        /// needed.
        /// </summary>
        private void updateStevneListItem(int id, string name)
        {
            try
            {
                if (listViewStevner.InvokeRequired)
                {
                    setInfoCallback d = new setInfoCallback(updateStevneListItem);
                    this.BeginInvoke(d, new object[] { id, name });
                }
                else
                {
                    foreach (ListViewItem item in listViewStevner.Items)
                    {
                        if (item.Tag.ToString().Equals(id.ToString()))
                        {
                            item.Text = name;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Sets the boxes in the order NM, then DM, then KM, and each later step clears NM. So NM
        /// stays checked only when neither DM nor KM is set. For example, mestNm=true with
        /// mestKm=true ends with only KM checked. When no flag is set, the enabled states are left
        /// untouched. Setting Checked also fires the CheckedChanged handlers below.
        /// </summary>
        private void checkMestSel(Stevne row)
		{
			try
			{
				if (row.mestNm)
				{
					chkKm.Checked = false;
					chkDm.Checked = false;
					chkNm.Checked = true;
				}
				else
				{
					chkNm.Checked = false;
				}
				
				if (row.mestDm) 
				{
					chkNm.Checked = false;
					chkDm.Checked = true;
				}
				else 
				{
					chkDm.Checked = false;
				}
				
				if (row.mestKm) 
				{
					chkNm.Checked = false;
					chkKm.Checked = true;
				}
				else
				{
					chkKm.Checked = false;
				}

				if (row.mestKm || row.mestDm)
				{
					chkKm.Enabled = true;
					chkDm.Enabled = true;
					chkNm.Enabled = false;
					chkStevneRang.Enabled = true;
				}
				else if (row.mestNm)
				{
					chkKm.Enabled = false;
					chkDm.Enabled = false;
					chkNm.Enabled = true;
					chkStevneRang.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// Checking KM clears and locks NM and enables the rank option. Unchecking it clears and
		/// disables the rank option only when DM is also unchecked, and then re-enables NM.
		/// </summary>
		private void chkKm_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (chkKm.Checked)
				{
					chkNm.Checked = false;
					chkNm.Enabled = false;
					chkStevneRang.Enabled = true;
				}
				else if (!chkKm.Checked && !chkDm.Checked)
				{
					chkNm.Checked = false;
					chkNm.Enabled = true;
					chkStevneRang.Checked = false;
					chkStevneRang.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// Mirrors chkKm_CheckedChanged with DM in KM's place. Either box alone keeps NM locked and
		/// the rank option available.
		/// </summary>
		private void chkDm_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (chkDm.Checked)
				{
					chkNm.Checked = false;
					chkNm.Enabled = false;
					chkStevneRang.Enabled = true;
				}
				else if (!chkKm.Checked && !chkDm.Checked)
				{
					chkNm.Checked = false;
					chkNm.Enabled = true;
					chkStevneRang.Checked = false;
					chkStevneRang.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// NM excludes KM, DM and ranking: checking it clears and disables all three. Unchecking it
		/// clears KM and DM and re-enables them, but leaves the rank option as it was.
		/// </summary>
		private void chkNm_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (chkNm.Checked)
				{
					chkKm.Checked = false;
					chkKm.Enabled = false;
					chkDm.Checked = false;
					chkDm.Enabled = false;
					chkStevneRang.Checked = false;
					chkStevneRang.Enabled = false;
				}
				else
				{
					chkKm.Checked = false;
					chkKm.Enabled = true;
					chkDm.Checked = false;
					chkDm.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// The number of reduced field series can only be edited while the reduced-field option is
		/// checked.
		/// </summary>
		private void chkFeltRedusert_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (chkFeltRedusert.Checked)
				{
					numRedusertFeltAnt.Enabled = true;
				}
				else
				{
					numRedusertFeltAnt.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// Resets the competition editor for a new entry: today's date at 09:00, automatic
		/// arrangement on, no championship flags and an empty prize list. The live profile combo
		/// goes to index 0; if the combo is empty, that throws after all the other fields have
		/// already been reset.
		/// </summary>
		private void clearStevneGui()
		{
			try
			{
                listViewStevner.SelectedItems.Clear();
				this.txtPelnetiaId.Text = string.Empty;
				this.txtStevneNavn.Text = string.Empty;
				this.dtpStevneDato.Value = DateTime.Now;
                // The default time is built as text from the chosen date plus " 09:00:00" and
                // parsed with the current culture.
                this.dtpStevneTid.Value = DateTime.Parse(dtpStevneDato.Value.ToShortDateString() + " 09:00:00");
				this.txtStevneSted.Text = string.Empty;
				this.txtStevneLedere.Text = string.Empty;
				this.txtStevneJury.Text = string.Empty;
				this.txtStevneDommere.Text = string.Empty;
				this.txtExtStevneNavn.Text = string.Empty;
				this.numMaxPoengFelt1.Value = 0;
                this.numMaxPoengFelt2.Value = 0;
                this.numMaxPoengFelt3.Value = 0;
				this.chkFeltRedusert.Checked = false;
                this.numRedusertFeltAnt.Value = Globals.DefRedusertFeltAnt;
				this.chkStevneArrAuto.Checked = true;
				this.chkStevneRang.Checked = false;
				this.chkDm.Checked = false;
				this.chkKm.Checked = false;
				this.chkNm.Checked = false;
                listViewStevnePrem.Items.Clear();
                cmbStevneLiveProfil.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		private void btnStevneAktiver_Click(object sender, EventArgs e)
		{
			try
			{
                // Passing -1 makes aktiverStevne take the competition from the list selection
                // instead of from its arguments.
                aktiverStevne(-1, -1, string.Empty);
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		private void listViewStevner_DoubleClick(object sender, EventArgs e)
		{
			try
			{
                aktiverStevne(-1, -1, string.Empty);
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// A positive id activates that competition directly with the given arrangement and name.
		/// Otherwise, the single selected list row and the arrangement combo supply them. With no
		/// single selection, nothing is activated.
		/// </summary>
		private void aktiverStevne(int id, int arrId, string navn)
		{
			try
			{
                if (id > 0)
                {
                    setStevneId(id, arrId, navn);
                    return;
                }

                if (listViewStevner.SelectedItems.Count == 1)
                {
                    setStevneId((int)listViewStevner.SelectedItems[0].Tag, (int)cmbStevneArrangement.SelectedValue, listViewStevner.SelectedItems[0].Text);
                }
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		private void btnStevneClear_Click(object sender, EventArgs e)
		{
			try
			{
				clearStevneGui();
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		private void chkStevneArrAuto_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// With automatic arrangement on, btnNyStevne ignores the combo, so the combo is
				// disabled to match.
				if (chkStevneArrAuto.Checked)
				{
					cmbStevneArrangement.Enabled = false;
				}
				else
				{
					cmbStevneArrangement.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// Lists the stored prize rules for a competition. The Tag pairs the stored row id with the
		/// main exercise id. The four sub-item columns (type, start, share, bestem) are read back
		/// by position and parsed with int.Parse in lagrePremieringStevne, so their order must stay
		/// the same.
		/// </summary>
		private void initStevnePremieringList(int stevneId)
		{
			try
			{
				listViewStevnePrem.Items.Clear();

				var premStView = dbClient.getPremieringStevneViewByStevneId(stevneId);

				foreach(var row in premStView)
				{
					ListViewItem lvItem = new ListViewItem(row.hovedOvelseNavn);
					lvItem.Tag = new Id(row.Id, row.hovedOvelseId);
					lvItem.SubItems.Add(row.premietype);
					lvItem.SubItems.Add(row.premiestart.ToString());
					lvItem.SubItems.Add(row.premieandel.ToString());
					lvItem.SubItems.Add(row.premiebestem.ToString());
					listViewStevnePrem.Items.Add(lvItem);
				}
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// Requires a selected competition. It opens the prize picker modally and, on OK, stages a
		/// new row tagged with row id -1 and coloured OliveDrab. Nothing is written until the
		/// competition is saved.
		/// </summary>
		private void btnStevnePremieLeggTil_Click(object sender, EventArgs e)
		{
			try
			{
				if (listViewStevner.SelectedItems.Count != 1)
				{
					return;
				}

                SfpSelectPremiering formPrem = new SfpSelectPremiering(ref dbClient);
                // Presetting Cancel makes a dialog closed without an explicit choice count as
                // cancelled.
                formPrem.DialogResult = DialogResult.Cancel;
                formPrem.ShowDialog();

				if (formPrem.DialogResult == DialogResult.OK)
				{
					ListViewItem lvItem = new ListViewItem(formPrem.premStView.hovedOvelseNavn);
					lvItem.Tag = new Id(-1, formPrem.premStView.hovedOvelseId);
					lvItem.SubItems.Add(formPrem.premStView.premietype);
					lvItem.SubItems.Add(formPrem.premStView.premiestart.ToString());
					lvItem.SubItems.Add(formPrem.premStView.premieandel.ToString());
					lvItem.SubItems.Add(formPrem.premStView.premiebestem.ToString());
					lvItem.BackColor = Color.OliveDrab;
					listViewStevnePrem.Items.Add(lvItem);
				}
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// A row not yet stored (id -1) is simply removed. A stored row is only marked for deletion
		/// and coloured LightCoral, and the database delete happens in lagrePremieringStevne.
		/// </summary>
		private void btnStevnePremieSlett_Click(object sender, EventArgs e)
		{
			try
			{
				if (listViewStevnePrem.SelectedItems.Count == 1)
				{
					Id id = (Id)listViewStevnePrem.SelectedItems[0].Tag;
					
					if (id.stevnePremieringId == -1)
					{
						listViewStevnePrem.Items.Remove(listViewStevnePrem.SelectedItems[0]);
					}
					else
					{
						id.delete = true;
						listViewStevnePrem.SelectedItems[0].BackColor = Color.LightCoral;
						// Deselecting the marked row keeps the same click from acting on it again.
						listViewStevnePrem.SelectedItems[0].Selected = false;
					}
				}
			}
			catch (Exception ex)
			{
				this.errorLog(ex.ToString());
			}
		}

		/// <summary>
		/// Writes the staged prize changes for competition stId. Rows with id -1 are inserted and
		/// get their new id back. Rows marked for deletion are deleted and removed from the list.
		/// Every other row is left alone. Redraw is suspended during the loop and resumed on both
		/// the success path and the error path. If an exception occurs partway through, the rows
		/// handled before it stay written.
		/// </summary>
		private void lagrePremieringStevne(int stId)
		{
			try
			{
				listViewStevnePrem.BeginUpdate();

				foreach (ListViewItem item in listViewStevnePrem.Items)
				{
					PremieringStevne row = new PremieringStevne();
					Id id = (Id)item.Tag;

					// Only unsaved rows reach the insert, and the sub-item texts are parsed back
					// to ints in the column order set by initStevnePremieringList.
					if (id.stevnePremieringId == -1)
					{
						row.StevneId = stId;
						row.HovedOvelseId = id.hoOvelseId;
						row.premietype = item.SubItems[1].Text;
						row.premiestart = int.Parse(item.SubItems[2].Text);
						row.premieandel = int.Parse(item.SubItems[3].Text);
						row.premiebestem = int.Parse(item.SubItems[4].Text);
						id.stevnePremieringId = this.dbClient.insertPremieringStevne(row);

						// Any id above -1 counts as a successful insert, and the row loses its
						// pending colour. Otherwise it keeps -1 and is inserted again on the next
						// save.
						if (id.stevnePremieringId > -1)
						{
							item.Tag = id;
							item.BackColor = SystemColors.Window;
						}
					}
					else if(id.delete)
					{
						this.dbClient.deletePremieringStevne(id.stevnePremieringId);
						listViewStevnePrem.Items.Remove(item);
					}
				}
				listViewStevnePrem.EndUpdate();
			}
			catch (Exception ex)
			{
				listViewStevnePrem.EndUpdate();
				this.errorLog(ex.ToString());
			}
		}
	}
}
