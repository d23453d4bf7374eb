using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GardaBex.Live.Entities;
using WelveVio;

namespace SFP.GUI
{
    /// <summary>
    /// Lists the account's competitions on the Live service. A selected competition can be
    /// deleted there, also one already deleted locally.
    /// </summary>
    public partial class SfpSelectLiveStevne : Form
    {
        private string pelnetiaId;
        private string password;

        public SfpSelectLiveStevne(string pelnetiaId, string password)
        {
            InitializeComponent();
            this.pelnetiaId = pelnetiaId;
            this.password = password;
            loadList();
        }

        private void loadList()
        {
            this.listViewStevner.Items.Clear();
            Cursor.Current = Cursors.WaitCursor;
            List<CompetitionDTO> data;
            string message;
            bool ok = new GardaBex.Live.Client().GetCompetitionList(pelnetiaId, password, out data, out message);
            Cursor.Current = Cursors.Default;
            if (!ok)
            {
                MessageBox.Show("Det oppsto et problem ved henting av stevnene.\r\n" + message);
                return;
            }

            foreach (CompetitionDTO comp in data ?? new List<CompetitionDTO>())
            {
                ListViewItem item = new ListViewItem(comp.name);
                item.SubItems.Add(comp.date.ToShortDateString());
                item.SubItems.Add(comp.InrXCompId);
                item.Tag = comp.InrXCompId;
                this.listViewStevner.Items.Add(item);
            }
        }

        private void btnSlett_Click(object sender, EventArgs e)
        {
            if (this.listViewStevner.SelectedItems.Count != 1)
            {
                return;
            }

            if (SfpMessageBox.Showbox("Vil du slette stevnet \"" + this.listViewStevner.SelectedItems[0].Text + "\" fra Live-tjenesten?",
                "Slette live-stevnet?", defaultBtn.NO) == DialogResult.No)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            string message;
            bool ok = new GardaBex.Live.Client().DeleteCompetition(pelnetiaId, password, (string)this.listViewStevner.SelectedItems[0].Tag, out message);
            Cursor.Current = Cursors.Default;
            if (!ok)
            {
                MessageBox.Show("Det oppsto et problem ved sletting av stevnet.\r\n" + message);
            }
            loadList();
        }
    }
}
