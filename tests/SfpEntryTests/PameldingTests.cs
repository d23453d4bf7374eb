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

                // Two start relays generated on the Startlag tab; entered in Luftpistol 60, class A,
                // relay 1, target 4.
                List<StartLag> lag = w.relays(f, luft.Id, 2);
                Resultat res = w.db.getResultatById(w.enter(f, "Nordmann, Kari", lp60.Id, lag[0].Id, 4));
                ListView pam = c<ListView>(f, "listViewPam");
                Assert.True(waitFor(() => pam.Items.Count == 1));
                Assert.Equal(new[] { kari, lp60.Id }, new[] { res.DeltakerId, res.OvelseDefId });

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
