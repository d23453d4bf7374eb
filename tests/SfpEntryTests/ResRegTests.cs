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
                w.db.insertDeltaker(new Deltaker { fnavn = "Ola", enavn = "Nordmann", KlubbId = testby, foedselsaar = "1960" });
                // A field range at the location, beside its air range.
                List<Bane> baner = w.db.getBane();
                // Ten targets, at the same location as the air range and of the field range type.
                w.db.insertBane(new Bane { navn = "Felt", standpl = 10, BaneLokId = baner.Single(b => b.navn == "Luftbane").BaneLokId, BaneTypeId = baner.Single(b => b.navn == "Feltbane").BaneTypeId });
                w.stevne("Vinter 1", testby);
                SfpPamelding p = w.open<SfpPamelding>("pameldingToolStripMenuItem_Click", "pamelding");
                HovedOvelse luft = w.db.getHovedOvelse().Single(h => h.navn == "Luftpistol");
                OvelseDef lp60 = w.db.getOvelseDefByHovedOvId(luft.Id).Single(o => o.navn == "Luftpistol 60");
                List<StartLag> lag = w.relays(p, luft.Id, 1);
                int res = w.enter(p, "Nordmann, Kari", lp60.Id, lag[0].Id, 4);
                // A field relay with Kari and Ola.
                HovedOvelse felt = w.db.getHovedOvelse().Single(h => h.navn == "Felt");
                OvelseDef fo = w.db.getOvelseDefByHovedOvId(felt.Id).First();
                c<ComboBox>(p, "cmboStartLagGruppe").SelectedValue = felt.Id;
                c<NumericUpDown>(p, "numStartLagAntLag").Value = 1;
                // Relay numbers are unique in the arrangement: relay 1 is the air relay.
                c<NumericUpDown>(p, "numStartLagNr").Value = 2;
                click(p, "btnStartLagGenerer_Click");
                // The air relay plus the field relay make two rows.
                Assert.True(waitFor(() => c<ListView>(p, "listViewStartLag").Items.Count == 2));
                int fl = w.db.getStartLagByArrId(SfpBaseForm.arrId).Single(s => s.HovedOvelseId == felt.Id).Id;
                // Kari and Ola on targets 1 and 2 of the field relay.
                int[] fr = { w.enter(p, "Nordmann, Kari", fo.Id, fl, 1), w.enter(p, "Nordmann, Ola", fo.Id, fl, 2) };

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
                // Series are stored joined by ';', in the order typed.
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
                // The key handler is called directly. Only the letter gets SuppressKeyPress, so it
                // never reaches the box.
                call(f, "baneTxt_KeyDown", box, digit);
                call(f, "baneTxt_KeyDown", box, letter);
                Assert.False(digit.SuppressKeyPress);
                Assert.True(letter.SuppressKeyPress);

                // Felt-tabell: the field relay's results typed in the table (one series through
                // the sum helper on Enter) and saved at once.
                ((RadioButton)f.Controls.Find("radStartLagTable", true)[0]).Checked = true;
                c<ComboBox>(f, "cmboDrop1").SelectedValue = fl;
                DataGridView v = (DataGridView)f.Controls.Find("dataView", true)[0];
                // From the checks below: row 0 holds Kari's series sums, row 1 her inner hits, row
                // 2 Ola's sums.
                Assert.Equal(4, v.Rows.Count);
                // The save button sits below the table, inside the view.
                Button lagre = c<SplitContainer>(f, "splitContainer1").Panel2.Controls.OfType<Button>().Single();
                Assert.True(lagre.Left > 0 && lagre.Top >= v.Bottom);
                for (int i = 0; i < fo.serierpdelovelse1; i++)
                {
                    // Series columns start at column 3.
                    v.Rows[0].Cells[3 + i].Value = "5";
                    v.Rows[1].Cells[3 + i].Value = "2";
                    v.Rows[2].Cells[3 + i].Value = "4";
                }
                v.CurrentCell = v.Rows[2].Cells[3];
                // The sum helper adds "3 3" into the current cell, Ola's first series: 6. Ola's
                // total is then 6 + 4·(n − 1).
                answer<SfpInputCalc>(d => { c<TextBox>(d, "txtInput").Text = "3 3"; click(d, "btnOk_Click"); });
                call(f, "DataView_KeyDown", v, new KeyEventArgs(Keys.Return));
                press(c<SplitContainer>(f, "splitContainer1").Panel2, "&Lagre");
                Resultat k = w.db.getResultatById(fr[0]), o = w.db.getResultatById(fr[1]);
                // With n series: Kari 5n points and 2n inner hits.
                Assert.Equal(new[] { 5 * fo.serierpdelovelse1, 2 * fo.serierpdelovelse1, 6 + 4 * (fo.serierpdelovelse1 - 1) }, new[] { k.totsum, k.totinnertreff, o.totsum });
                Assert.StartsWith("5;5;", k.delsumDelOvelse1);
                Assert.True(k.statcomplete && o.statcomplete);
            }
        }
    }
}
