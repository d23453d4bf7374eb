using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SyneTro;
using WelveVio;

namespace SFP.GUI
{
    /// <summary>
    /// Choice of new team members: the clubs with free registrations in the øvelse and
    /// championship (mesterskap 0 KM, 1 DM, 2 NM), then that club's registrations. A team that
    /// already has members keeps their club. At most max - count can be ticked. After OK,
    /// newDeltakere holds the ids of the chosen registrations (Resultat ids).
    /// </summary>
    public partial class SfpSelectLagDelt : Form
    {
        public List<int> newDeltakere = new List<int>();

        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;
        private CmnBindData bind;
        private int mesterskap;
        private int ovelseId;
        private int stevneId;
        private int ledig;

        public SfpSelectLagDelt(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, ref CmnBindData bind, int mesterskap, int klubbId, int ovelseId, int stevneId, int count, int max)
        {
            InitializeComponent();
            this.dbClient = dbClient;
            this.bind = bind;
            this.mesterskap = mesterskap;
            this.ovelseId = ovelseId;
            this.stevneId = stevneId;
            this.ledig = max - count;
            this.lblInfo.Text = "Velg inntil " + ledig.ToString() + " deltakere.";

            bind.initSelLagDeltKlubbList(stevneId, ovelseId, mesterskap);
            this.cmboKlubb.DisplayMember = "Name";
            this.cmboKlubb.ValueMember = "Value";
            this.cmboKlubb.DataSource = bind.SelLagDeltKlubbList;
            if (klubbId != -1)
            {
                // The team's club may have no free registrations left: then nothing is offered.
                this.cmboKlubb.SelectedValue = klubbId;
                if (this.cmboKlubb.SelectedValue == null || (int)this.cmboKlubb.SelectedValue != klubbId)
                {
                    this.cmboKlubb.SelectedIndex = -1;
                }
                this.cmboKlubb.Enabled = false;
            }
            initDeltakere();
        }

        private void initDeltakere()
        {
            this.chkListDeltakere.Items.Clear();
            if (this.cmboKlubb.SelectedValue == null)
            {
                return;
            }
            foreach (ResultatViewIdName r in dbClient.getResultatByStevneOvelsedefKlubb(stevneId, ovelseId, (int)this.cmboKlubb.SelectedValue, mesterskap))
            {
                this.chkListDeltakere.Items.Add(new NVP(r.Id, r.navn));
            }
        }

        private void cmboKlubb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            initDeltakere();
        }

        private void chkListDeltakere_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked && this.chkListDeltakere.CheckedItems.Count >= ledig)
            {
                e.NewValue = CheckState.Unchecked;
                MessageBox.Show("Laget kan ikke ha flere deltakere.");
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            newDeltakere = this.chkListDeltakere.CheckedItems.Cast<NVP>().Select(p => p.Value).ToList();
            this.DialogResult = DialogResult.OK;
        }
    }
}
