using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SyneTro;
using WelveVio;

namespace SFP.GUI
{
    /// <summary>
    /// Moves a registration to another start lag. Offered are the arrangement's start lags of the
    /// same hovedøvelse that still have room and do not hold the person, and in the chosen one its
    /// free standplasser (1 up to the summed standpl of the stevne's baner for the øvelse). After
    /// OK the caller reads startlagId and standPlass.
    /// </summary>
    public partial class SfpSelectStartlag : Form
    {
        public int startlagId;
        public int standPlass;

        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;
        private int antStandPlass;

        public SfpSelectStartlag(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, ref CmnBindData bind, int stevneId, int arrId, int ovelseDefId, int startLagId, int deltakerId)
        {
            InitializeComponent();
            this.dbClient = dbClient;
            this.startlagId = startLagId;

            antStandPlass = dbClient.getBaneByStevneOvelseDef(stevneId, ovelseDefId).Sum(p => p.standpl);
            List<NVP> startLagList = new List<NVP>();
            foreach (StartLag sl in dbClient.getStartLagAvailablePlace(arrId, ovelseDefId, antStandPlass, startLagId, deltakerId) ?? new List<StartLag>())
            {
                startLagList.Add(new NVP(sl.Id, sl.nr.ToString() + " - " + sl.dato.ToShortDateString() + " " + sl.dato.ToShortTimeString()));
            }
            this.cmboStartlag.DisplayMember = "Name";
            this.cmboStartlag.ValueMember = "Value";
            this.cmboStartlag.DataSource = startLagList;
            initStandPlass();
        }

        private void initStandPlass()
        {
            this.cmboStandPlass.Items.Clear();
            if (this.cmboStartlag.SelectedValue == null)
            {
                return;
            }
            List<Resultat> resultatList = dbClient.getResultatByStartLag((int)this.cmboStartlag.SelectedValue);
            for (int i = 1; i <= antStandPlass; i++)
            {
                if (!resultatList.Any(p => p.standplass == i))
                {
                    this.cmboStandPlass.Items.Add(i);
                }
            }
            if (this.cmboStandPlass.Items.Count > 0)
            {
                this.cmboStandPlass.SelectedIndex = 0;
            }
        }

        private void cmboStartlag_SelectionChangeCommitted(object sender, EventArgs e)
        {
            initStandPlass();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.cmboStartlag.SelectedValue == null || this.cmboStandPlass.SelectedItem == null)
            {
                return;
            }
            this.startlagId = (int)this.cmboStartlag.SelectedValue;
            this.standPlass = (int)this.cmboStandPlass.SelectedItem;
            this.DialogResult = DialogResult.OK;
        }
    }
}
