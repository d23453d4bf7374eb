using System;
using System.Windows.Forms;

namespace SFP.GUI
{
    /// <summary>
    /// One-line input. The title says what to type; the caller reads txtInput after OK.
    /// </summary>
    public partial class SfpGenInput : Form
    {
        public SfpGenInput(string title)
        {
            InitializeComponent();
            this.Text = title;
        }
    }
}
