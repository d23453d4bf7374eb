using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SFP.GUI;
using SyneTro;
using Xunit;
using static SfpEntryTests.Window;

namespace SfpEntryTests
{
    public class ResRegTests
    {

        [Fact]
        public void SeriesTypedPerShooterAreSummedAndStoredWithTheirStatus()
        {
            using (Window w = new Window(18718))
            {
                int testby = w.db.insertKlubb(new Klubb { navn = "Testby Skytterlag", kortnavn = "Testby", KretsId = w.db.getKrets().First().Id });
                w.db.insertDeltaker(new Deltaker { fnavn = "Kari", enavn = "Nordmann", KlubbId = testby, foedselsaar = "1990" });
                w.stevne("Vinter 1", testby);
                SfpPamelding p = w.open<SfpPamelding>("pameldingToolStripMenuItem_Click", "pamelding");
                HovedOvelse luft = w.db.getHovedOvelse().Single(h => h.navn == "Luftpistol");
                OvelseDef lp60 = w.db.getOvelseDefByHovedOvId(luft.Id).Single(o => o.navn == "Luftpistol 60");
                List<StartLag> lag = w.relays(p, luft.Id, 1);
                int res = w.enter(p, "Nordmann, Kari", lp60.Id, lag[0].Id, 4);

                // Vis > Resultatregistrering, by relay: relay 1, then target 4.
                SfpResReg f = w.open<SfpResReg>("resultatRegistreringToolStripMenuItem_Click", "resReg");
                c<ComboBox>(f, "cmboDrop1").SelectedValue = lag[0].Id;
                Assert.True(waitFor(() => c<ComboBox>(f, "cmboDrop2").Items.Count == 1));
                c<ComboBox>(f, "cmboDrop2").SelectedValue = res;
                Application.DoEvents();
                // One character per shot: X is ten, a digit its value.
                for (int i = 0; i < lp60.serierpdelovelse1; i++)
                    ((TextBox)f.Controls.Find("txt" + lp60.delovelsenavn1 + i + "1", true)[0]).Text = i == 0 ? "X999999990" : "XX99999999";
                press(c<SplitContainer>(f, "splitContainer1").Panel2, "&Lagre");

                Resultat r = w.db.getResultatById(res);
                Assert.Equal(82 + 92 * (lp60.serierpdelovelse1 - 1), r.totsum);
                Assert.StartsWith("X999999990;XX99999999;", r.serierDelOvelse1);
                Assert.True(r.statcomplete);
                Assert.False(r.statdns);

                // Marked DNS and saved again: the status follows.
                ((RadioButton)f.Controls.Find("radDns", true)[0]).Checked = true;
                press(c<SplitContainer>(f, "splitContainer1").Panel2, "&Lagre");
                r = w.db.getResultatById(res);
                Assert.True(r.statdns);
                Assert.False(r.statcomplete);

                // The series box takes the digit keys and refuses letters other than X and O.
                TextBox box = (TextBox)f.Controls.Find("txt" + lp60.delovelsenavn1 + "01", true)[0];
                KeyEventArgs digit = new KeyEventArgs(Keys.D7), letter = new KeyEventArgs(Keys.A);
                call(f, "baneTxt_KeyDown", box, digit);
                call(f, "baneTxt_KeyDown", box, letter);
                Assert.False(digit.SuppressKeyPress);
                Assert.True(letter.SuppressKeyPress);
            }
        }
    }
}
