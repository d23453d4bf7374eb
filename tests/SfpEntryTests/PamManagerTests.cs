/*
 * Checks the entry manager. It shows relays with their entries in a tree, moves an entry to
 * another relay by dragging, and renumbers relays in bulk. It also changes an entry's class and
 * exercise from the list, and one save writes all of it. Two persons are first entered in relay 1
 * at targets 3 and 5 through the entry window. The manager is then built directly from w.db and
 * the app's PamManager config, and the final checks read the saved results and relays back from
 * the database.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SFP.GUI;
using SyneTro;
using Xunit;
using static SfpEntryTests.Window;

namespace SfpEntryTests
{
    public class PamManagerTests
    {
        [Fact]
        public void EntryManagerMovesAnEntryAndRenumbersRelays()
        {
            using (Window w = new Window(18716))
            {
                int testby = w.db.insertKlubb(new Klubb { navn = "Testby Skytterlag", kortnavn = "Testby", KretsId = w.db.getKrets().First().Id });
                w.db.insertDeltaker(new Deltaker { fnavn = "Kari", enavn = "Nordmann", KlubbId = testby, foedselsaar = "1990" });
                w.db.insertDeltaker(new Deltaker { fnavn = "Ola", enavn = "Nordmann", KlubbId = testby, foedselsaar = "1960" });
                Stevne st = w.stevne("Vinter 1", testby);
                SfpPamelding f = w.open<SfpPamelding>("pameldingToolStripMenuItem_Click", "pamelding");
                HovedOvelse luft = w.db.getHovedOvelse().Single(h => h.navn == "Luftpistol");
                int lp60 = w.db.getOvelseDefByHovedOvId(luft.Id).Single(o => o.navn == "Luftpistol 60").Id;
                List<StartLag> lag = w.relays(f, luft.Id, 2);
                int kari = w.enter(f, "Nordmann, Kari", lp60, lag[0].Id, 3);
                int ola = w.enter(f, "Nordmann, Ola", lp60, lag[0].Id, 5);

                // Verktøy > Vis påmeldinger: relays with their entries in a tree.
                TelleBex.Config cfg = (TelleBex.Config)get(w.gui, "appConfig");
                // Both settings are changed before the manager is built, since it is given this
                // config object.
                cfg.PamManager.autoEnabled = true;
                // An interval above the spinner's default maximum of 100, as saved from it.
                cfg.PamManager.slInterval = 150;
                SfpPamManager m = new SfpPamManager(ref w.db, st.ArrangementId, cfg.PamManager);
                // DoEvents lets the shown form load and fill its tree before it is read.
                m.Show();
                Application.DoEvents();
                Assert.Equal(150, c<NumericUpDown>(m, "numUpDown").Value);
                TreeView tree = c<TreeView>(m, "treeView");
                TreeNode root = tree.Nodes[0], sl1 = root.Nodes[0], sl2 = root.Nodes[1];
                // Entries are shown as "target - first name last name".
                Assert.Equal(new[] { "3 - Kari Nordmann", "5 - Ola Nordmann" }, sl1.Nodes.Cast<TreeNode>().Select(n => n.Text));

                // Ola dragged onto relay 2: targets are numbered anew in both relays.
                TreeNode olaNode = sl1.Nodes[1];
                // The tree is expanded so the entry nodes are on screen and their Bounds can be
                // turned into screen points for the drags.
                click(m, "tsbTreeExpand_Click");
                Application.DoEvents();
                // The drop point lies 2 pixels inside relay 2's node.
                Point at = tree.PointToScreen(new Point(sl2.Bounds.X + 2, sl2.Bounds.Y + 2));
                // The root dragged onto a relay changes nothing.
                drag(tree.PointToScreen(new Point(root.Bounds.X + 4, root.Bounds.Y + root.Bounds.Height / 2)), at);
                Assert.Equal(new[] { sl1, sl2 }, root.Nodes.Cast<TreeNode>());
                // After this drag both relays are renumbered from target 1, so the saved data
                // shows Ola at 1 in relay 2 and Kari moved from 3 to 1 in relay 1.
                drag(tree.PointToScreen(new Point(olaNode.Bounds.X + 4, olaNode.Bounds.Y + olaNode.Bounds.Height / 2)), at);
                Assert.False(w.gui.IsDisposed);
                Assert.Same(sl2, olaNode.Parent);

                // Relay 1 renumbered from 5 at 09:00 (mass update of the relay and those after it).
                DateTime start = st.dato.Date.AddHours(9);
                // The private contextNode is set to relay 1 by reflection, in place of a
                // right-click on that node.
                typeof(SfpPamManager).GetField("contextNode", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(m, sl1);
                // With number 5 and a 09:00 start, relays 1 and 2 become 5 and 6, starting at
                // 09:00 and 09:00 plus the 150-minute interval, 11:30.
                answer<SfpPamManagerAddSl>(d => { d.numNr.Value = 5; d.tdStart.Value = start; press(d, "OK"); });
                click(m, "cmsTreeViewOppdater_Click");

                // Filtered on Kari; her class and exercise changed from the list's menu, saved
                // with the rest in one mass update.
                ListView list = c<ListView>(m, "listView");
                // The filter boxes and the interval spinner keep their widths in the tool strip.
                Assert.Equal(new[] { 100, 120 }, new[] { c<ToolStripTextBox>(m, "tstFilterDeltaker").Width, c<NumericUpDown>(m, "numUpDown").Width });
                // The root is selected so that the list holds every entry; the filter "kari" then
                // finds "Kari", so case does not matter.
                tree.SelectedNode = root;
                c<ToolStripTextBox>(m, "tstFilterDeltaker").Text = "kari";
                Assert.Equal("Kari", list.Items.Cast<ListViewItem>().Single().SubItems[2].Text);
                list.Items[0].Selected = true;
                // The list menu's Opening handler is called directly so its class and exercise
                // submenus are filled before items are clicked.
                call(m, "cmsListView_Opening", null, new System.ComponentModel.CancelEventArgs());
                c<ToolStripMenuItem>(m, "cmsListViewKlasse").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "B").PerformClick();
                // The first exercise offered is taken, and its text is later compared with the
                // stored exercise name.
                ToolStripItem ov = c<ToolStripMenuItem>(m, "cmsListViewOvelse").DropDownItems[0];
                ov.PerformClick();
                // With the filter cleared both entries show again, and one save writes the move,
                // the renumbering and the class and exercise change.
                click(m, "tsbFilterClear_Click");
                Assert.Equal(2, list.Items.Count);
                click(m, "tsbSave_Click");
                m.Close();

                Resultat r = w.db.getResultatById(ola);
                Assert.Equal(new[] { lag[1].Id, 1 }, new[] { r.startLagId, r.standplass });
                Resultat k = w.db.getResultatById(kari);
                Assert.Equal(new[] { 1, w.db.getKlasse().Single(x => x.navn == "B").Id }, new[] { k.standplass, k.KlasseId });
                Assert.Equal(ov.Text, w.db.getOvelseDefById(k.OvelseDefId).navn);
                List<StartLag> after = w.db.getStartLagByArrId(st.ArrangementId).OrderBy(s => s.Id).ToList();
                Assert.Equal(new[] { 5, 6 }, after.Select(s => s.nr));
                Assert.Equal(new[] { start, start.AddMinutes((double)cfg.PamManager.slInterval) }, after.Select(s => s.dato));
            }
        }
    }
}
