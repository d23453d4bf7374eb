using System;
using System.Windows.Forms;

namespace SFP.GUI
{
    /// <summary>
    /// Number and start time of a start lag. The caller fills numNr and tdStart before showing it
    /// and reads them back after OK.
    /// </summary>
    public partial class SfpPamManagerAddSl : Form
    {
        public SfpPamManagerAddSl()
        {
            InitializeComponent();
        }
    }
}
