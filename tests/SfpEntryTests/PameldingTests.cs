/*
 * Follows one entry through the entry window. It is entered in a relay and target, then moved to
 * another target, relay, club and competition. A KM team is then built, and a second person is
 * entered straight into it, taken out and put back through its member dialog, renamed, and deleted
 * after that person's entry. Setup writes two clubs and two persons to w.db, turns on KM in the
 * config window, and copies the first competition into a second one in the same arrangement. Each
 * move goes through a menu handler whose dialog is answered beforehand, and each result is checked
 * in the lists and in w.db.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SFP.GUI;
using SyneTro;
using WelveVio;
using Xunit;
using static SfpEntryTests.Window;

namespace SfpEntryTests
{
    public class PameldingTests
    {
        [Fact]
        public void ShootersAreEnteredInRelaysMovedAndDeleted()
        {
            using (Window w = new Window(18714))
            {
                int krets = w.db.getKrets().First().Id;
                int testby = w.db.insertKlubb(new Klubb { navn = "Testby Skytterlag", kortnavn = "Testby", KretsId = krets });
                int nabo = w.db.insertKlubb(new Klubb { navn = "Nabo Skytterlag", kortnavn = "Nabo", KretsId = krets });
                int kari = w.db.insertDeltaker(new Deltaker { fnavn = "Kari", enavn = "Nordmann", KlubbId = testby, foedselsaar = "1990" });
                int olaId = w.db.insertDeltaker(new Deltaker { fnavn = "Ola", enavn = "Nordmann", KlubbId = testby, foedselsaar = "1960" });
                // A club championship (teams) with a second competition in its arrangement.
                c<CheckBox>(w.open<SfpConfig>("konfigurasjonToolStripMenuItem_Click", "config"), "chkKm").Checked = true;
                Stevne st = w.stevne("Vinter 1", testby);
                Assert.True(st.mestKm);
                // Clearing Id and changing the name lets the same object be inserted as a second
                // competition, keeping its ArrangementId.
                st.Id = 0;
                st.navn = "Vinter 2";
                int st2 = w.db.insertStevne(st);
                SfpPamelding f = w.open<SfpPamelding>("pameldingToolStripMenuItem_Click", "pamelding");
                // Persons added before the view was first shown leave one row selected.
                Assert.Single(c<ListView>(f, "listViewPamDeltakere").SelectedItems);
                // The exercise combo keeps a choice when its list is filled anew.
                Assert.NotNull(c<ComboBox>(f, "cmboPamOvelse").SelectedValue);
                HovedOvelse luft = w.db.getHovedOvelse().Single(h => h.navn == "Luftpistol");
                OvelseDef lp60 = w.db.getOvelseDefByHovedOvId(luft.Id).Single(o => o.navn == "Luftpistol 60");

                // Two start relays generated on the Startlag tab; entered in Luftpistol 60, class A,
                // relay 1, target 4.
                List<StartLag> lag = w.relays(f, luft.Id, 2);
                // w.enter returns the id of the new result, which is read back here.
                Resultat res = w.db.getResultatById(w.enter(f, "Nordmann, Kari", lp60.Id, lag[0].Id, 4));
                ListView pam = c<ListView>(f, "listViewPam");
                Assert.True(waitFor(() => pam.Items.Count == 1));
                Assert.Equal(new[] { kari, lp60.Id }, new[] { res.DeltakerId, res.OvelseDefId });

                // Moved to target 7, then to relay 2 target 2, then to the other club.
                pam.Items[0].Selected = true;
                // The target dialog's combo holds strings, so "7" is chosen as text.
                answer<SfpSelectSkive>(d => { d.cmboSkiveNr.SelectedItem = "7"; click(d, "btnOk_Click"); });
                click(f, "EndreSkivenrToolStripMenuItem_Click");
                Assert.True(waitFor(() => pam.Items[0].SubItems[1].Text == "7"));
                Assert.Equal(7, w.db.getResultatById(res.Id).standplass);
                pam.Items[0].Selected = true;
                answer<SfpSelectStartlag>(d =>
                {
                    c<ComboBox>(d, "cmboStartlag").SelectedValue = lag[1].Id;
                    // SelectionChangeCommitted is not raised when SelectedValue is set from code,
                    // so the handler is called by hand before the target item 2, an int here, is
                    // picked.
                    call(d, "cmboStartlag_SelectionChangeCommitted", null, EventArgs.Empty);
                    c<ComboBox>(d, "cmboStandPlass").SelectedItem = 2;
                    click(d, "btnOk_Click");
                });
                click(f, "endreStartlagToolStripMenuItem_Click");
                Assert.True(waitFor(() => w.db.getResultatById(res.Id).startLagId == lag[1].Id));
                Assert.Equal(2, w.db.getResultatById(res.Id).standplass);
                // The list follows the relay chosen above it, whose freed target stays offered.
                Assert.True(waitFor(() => pam.Items.Count == 0));
                Assert.NotNull(c<ComboBox>(f, "cmboPamStandPlass").SelectedValue);
                // The relay combo is switched to relay 2 so the moved entry is listed again.
                c<ComboBox>(f, "cmboPamStartLag").SelectedValue = lag[1].Id;
                Assert.True(waitFor(() => pam.Items.Count == 1));
                pam.Items[0].Selected = true;
                answer<SfpSelectKlubb>(d => { c<ComboBox>(d, "cmboKlubb").SelectedValue = nabo; click(d, "btnOk_Click"); });
                click(f, "endreKlubbToolStripMenuItem_Click");
                // Changing the club changes both the entry's club and the person's own club.
                Assert.Equal(nabo, w.db.getResultatById(res.Id).KlubbId);
                Assert.Equal(nabo, w.db.getDeltakerById(kari).KlubbId);

                // Moved to the other competition of the arrangement.
                pam.Items[0].Selected = true;
                answer<SfpSelectStevne>(d => { d.cmboStevne.SelectedValue = st2; click(d, "btnOk_Click"); });
                click(f, "EndreStevneToolStripMenuItem_Click");
                Assert.True(waitFor(() => w.db.getResultatById(res.Id).StevneId == st2));

                // A KM team made on the Lag tab; Ola entered for KM (class M) straight into it,
                // taken out of it and put back through the member dialog; the team renamed.
                ListView lagList = c<ListView>(f, "listViewLag"), delt = c<ListView>(f, "listViewLagDelt");
                c<TextBox>(f, "txtLagNavn").Text = "Testby 1";
                c<ComboBox>(f, "cmboLagOvelse").SelectedValue = lp60.Id;
                ComboBox lk = c<ComboBox>(f, "cmboLagKlasse");
                // Classes are chosen by their display text with FindStringExact.
                lk.SelectedIndex = lk.FindStringExact("M");
                click(f, "btnLagNy_Click");
                Assert.True(waitFor(() => lagList.Items.Count == 1));
                // The team's id is read from the database for the active competition.
                int lagId = w.db.getLagByStevneId(SfpBaseForm.stevneId).Single().Id;
                select(c<ListView>(f, "listViewPamDeltakere"), "Nordmann, Ola");
                c<ComboBox>(f, "cmboPamOvelse").SelectedValue = lp60.Id;
                ComboBox kl = c<ComboBox>(f, "cmboPamKlasse"), mk = c<ComboBox>(f, "cmboPamMestKlasse1");
                kl.SelectedIndex = kl.FindStringExact("A");
                // Ola is entered with class A, KM class M, team slot 1 set to the new team and
                // target 3, in relay 2, which is still chosen above the list.
                c<CheckBox>(f, "chkKm").Checked = true;
                mk.SelectedIndex = mk.FindStringExact("M");
                c<CheckBox>(f, "chkPamLag1").Checked = true;
                c<ComboBox>(f, "cmboPamLag1").SelectedValue = lagId;
                c<ComboBox>(f, "cmboPamStandPlass").SelectedValue = 3;
                click(f, "btnPamNy_Click");
                // The result is polled until it exists in relay 2 with the team in lagId1.
                Assert.True(waitFor(() => w.db.getResultatByStartLag(lag[1].Id).Any(r => r.DeltakerId == olaId && r.lagId1 == lagId)));
                int ola = w.db.getResultatByStartLag(lag[1].Id).Single(r => r.DeltakerId == olaId).Id;
                select(lagList, "Testby 1");
                Assert.True(waitFor(() => delt.Items.Count == 1));
                delt.Items[0].Selected = true;
                click(f, "btnLagDeltakereSlett_Click");
                Assert.True(waitFor(() => delt.Items.Count == 0));
                // Taking Ola out of the team keeps the result but clears lag1active.
                Assert.False(w.db.getResultatById(ola).lag1active);
                // The member dialog's first item is checked, which puts Ola back and sets
                // lag1active again.
                answer<SfpSelectLagDelt>(d => { c<CheckedListBox>(d, "chkListDeltakere").SetItemChecked(0, true); click(d, "btnOk_Click"); });
                click(f, "btnLagDeltakereNy_Click");
                Assert.True(waitFor(() => delt.Items.Count == 1));
                Assert.True(w.db.getResultatById(ola).lag1active);
                c<TextBox>(f, "txtLagNavn").Text = "Testby A";
                click(f, "btnLagLagre_Click");
                Assert.True(waitFor(() => lagList.Items[0].Text == "Testby A"));

                // Ola's entry deleted, then the empty team.
                Assert.True(waitFor(() => pam.Items.Count == 2));
                // Each row's Tag holds its result id, which picks out Ola's row.
                pam.Items.Cast<ListViewItem>().Single(i => (int)i.Tag == ola).Selected = true;
                answer<Form>(d => press(d, "Ja"));
                click(f, "btnPamSlett_Click");
                // Deleting the entry, confirmed with "Ja", also empties the team's member list and
                // removes the result row.
                Assert.True(waitFor(() => pam.Items.Count == 1 && delt.Items.Count == 0));
                Assert.Null(w.db.getResultatById(ola));
                select(lagList, "Testby A");
                click(f, "btnLagSlett_Click");
                Assert.True(waitFor(() => lagList.Items.Count == 0));
                Assert.Empty(w.db.getLagByStevneId(SfpBaseForm.stevneId));
            }
        }
    }
}
