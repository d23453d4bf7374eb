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
                Stevne st = w.stevne("Vinter 1", testby);
                SfpPamelding f = w.open<SfpPamelding>("pameldingToolStripMenuItem_Click", "pamelding");
                HovedOvelse luft = w.db.getHovedOvelse().Single(h => h.navn == "Luftpistol");
                OvelseDef lp60 = w.db.getOvelseDefByHovedOvId(luft.Id).Single(o => o.navn == "Luftpistol 60");

                // Two start relays generated on the Startlag tab.
                c<ComboBox>(f, "cmboStartLagGruppe").SelectedValue = luft.Id;
                c<NumericUpDown>(f, "numStartLagAntLag").Value = 2;
                click(f, "btnStartLagGenerer_Click");
                Assert.True(waitFor(() => c<ListView>(f, "listViewStartLag").Items.Count == 2));
                List<StartLag> lag = w.db.getStartLagByArrId(st.ArrangementId).OrderBy(s => s.nr).ToList();

                // Entered in Luftpistol 60, class A, relay 1, target 4.
                Assert.True(waitFor(() => c<ListView>(f, "listViewPamDeltakere").Items.Count == 1));
                select(c<ListView>(f, "listViewPamDeltakere"), "Nordmann, Kari");
                c<ComboBox>(f, "cmboPamOvelse").SelectedValue = lp60.Id;
                ComboBox klasse = c<ComboBox>(f, "cmboPamKlasse");
                klasse.SelectedIndex = klasse.FindStringExact("A");
                c<ComboBox>(f, "cmboPamStartLag").SelectedValue = lag[0].Id;
                c<ComboBox>(f, "cmboPamStandPlass").SelectedValue = 4;
                click(f, "btnPamNy_Click");
                ListView pam = c<ListView>(f, "listViewPam");
                Assert.True(waitFor(() => pam.Items.Count == 1));
                Resultat res = w.db.getResultatByStartLag(lag[0].Id).Single();
                Assert.Equal(new[] { kari, lp60.Id, 4 }, new[] { res.DeltakerId, res.OvelseDefId, res.standplass });

                // Moved to target 7, then to relay 2 target 2, then to the other club.
                pam.Items[0].Selected = true;
                answer<SfpSelectSkive>(d => { d.cmboSkiveNr.SelectedItem = "7"; click(d, "btnOk_Click"); });
                click(f, "EndreSkivenrToolStripMenuItem_Click");
                Assert.True(waitFor(() => pam.Items[0].SubItems[1].Text == "7"));
                Assert.Equal(7, w.db.getResultatById(res.Id).standplass);
                pam.Items[0].Selected = true;
                answer<SfpSelectStartlag>(d =>
                {
                    c<ComboBox>(d, "cmboStartlag").SelectedValue = lag[1].Id;
                    call(d, "cmboStartlag_SelectionChangeCommitted", null, EventArgs.Empty);
                    c<ComboBox>(d, "cmboStandPlass").SelectedItem = 2;
                    click(d, "btnOk_Click");
                });
                click(f, "endreStartlagToolStripMenuItem_Click");
                Assert.True(waitFor(() => w.db.getResultatById(res.Id).startLagId == lag[1].Id));
                Assert.Equal(2, w.db.getResultatById(res.Id).standplass);
                // The list follows the relay chosen above it.
                Assert.True(waitFor(() => pam.Items.Count == 0));
                c<ComboBox>(f, "cmboPamStartLag").SelectedValue = lag[1].Id;
                Assert.True(waitFor(() => pam.Items.Count == 1));
                pam.Items[0].Selected = true;
                answer<SfpSelectKlubb>(d => { c<ComboBox>(d, "cmboKlubb").SelectedValue = nabo; click(d, "btnOk_Click"); });
                click(f, "endreKlubbToolStripMenuItem_Click");
                Assert.Equal(nabo, w.db.getResultatById(res.Id).KlubbId);
                Assert.Equal(nabo, w.db.getDeltakerById(kari).KlubbId);

                pam.Items[0].Selected = true;
                answer<Form>(d => press(d, "Ja"));
                click(f, "btnPamSlett_Click");
                Assert.True(waitFor(() => pam.Items.Count == 0));
                Assert.Null(w.db.getResultatById(res.Id));
            }
        }
    }
}
