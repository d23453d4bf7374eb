using System;
using System.Windows.Forms;

namespace SFP.GUI
{
    /// <summary>
    /// Shows a log (for example the PELNETIA import log) as read-only text.
    /// </summary>
    public partial class SfpLogViewer : Form
    {
        public SfpLogViewer(string title, string text)
        {
            InitializeComponent();
            this.Text = title;
            this.txtLog.Text = text;
            this.txtLog.Select(0, 0);
        }
    }
}
