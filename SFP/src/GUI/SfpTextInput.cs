using System;
using System.Windows.Forms;

namespace SFP.GUI
{
    /// <summary>
    /// Free text input (several lines) with a guiding label the caller sets in lblInfo. The caller
    /// reads txtInput after OK.
    /// </summary>
    public partial class SfpTextInput : Form
    {
        public SfpTextInput(string title)
        {
            InitializeComponent();
            this.Text = title;
        }
    }
}
