using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SyneTro;
using WelveVio;

namespace SFP.GUI
{
    /// <summary>
    /// Choice of another club for a registration. A KM entry may only move within the club's
    /// krets and a DM entry within its distrikt; otherwise every club is offered. The caller reads
    /// klubbId after OK.
    /// </summary>
    public partial class SfpSelectKlubb : Form
    {
        public static event message sendError;
        public static event message sendInfo;

        public int klubbId;
        private BindingList<NVP> klubbList = new BindingList<NVP>();

        public SfpSelectKlubb(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, int klubbId, bool mestKm, bool mestDm)
        {
            InitializeComponent();
            this.klubbId = klubbId;
            try
            {
                List<Klubb> klubber;
                if (mestKm)
                {
                    klubber = dbClient.getKlubbInKretsByKlubbId(klubbId);
                    sendInfo?.Invoke("Påmeldingen gjelder KM: kun klubber i samme krets kan velges.");
                }
                else if (mestDm)
                {
                    klubber = dbClient.getKlubbInDistriktByKlubbId(klubbId);
                    sendInfo?.Invoke("Påmeldingen gjelder DM: kun klubber i samme distrikt kan velges.");
                }
                else
                {
                    klubber = dbClient.getKlubb();
                }

                foreach (Klubb klubb in klubber ?? new List<Klubb>())
                {
                    klubbList.Add(new NVP(klubb.Id, klubb.navn));
                }
                this.cmboKlubb.DisplayMember = "Name";
                this.cmboKlubb.ValueMember = "Value";
                this.cmboKlubb.DataSource = klubbList;
                if (klubbList.Count > 0)
                {
                    this.cmboKlubb.SelectedValue = klubbId;
                }
            }
            catch (Exception ex)
            {
                sendError?.Invoke("SFP.GUI.SfpSelectKlubb: " + ex.ToString());
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.cmboKlubb.SelectedValue == null)
            {
                return;
            }
            this.klubbId = (int)this.cmboKlubb.SelectedValue;
            this.DialogResult = DialogResult.OK;
        }
    }
}
