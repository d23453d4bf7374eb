using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using WelveVio;

namespace SFP.GUI
{
    /// <summary>
    /// Base of the docked views. The active stevne/arrangement and the PELNETIA credentials are
    /// shared by all views. A closed view is hidden, not disposed, so SfpMain can show it again.
    /// </summary>
    public class SfpBaseForm : DockContent
    {
        public static int stevneId;
        public static int arrId;
        public static string pelnetiaId = String.Empty;
        public static string password = String.Empty;

        /// <summary>
        /// Delimiter between the values of delsum/innertreff strings (NorveRo splits on ';').
        /// </summary>
        protected string txtBomDelim = ";";

        public SfpBaseForm()
        {
            HideOnClose = true;
        }

        public int StevneId
        {
            get { return stevneId; }
            set { stevneId = value; }
        }

        public int ArrId
        {
            get { return arrId; }
            set { arrId = value; }
        }

        /// <summary>
        /// Mono's combo loses its selection when its bound list is filled anew or gets or loses an
        /// item, where .NET sets it from the list's position: the position is set back here.
        /// </summary>
        protected void keepCmboPosition(ComboBox cmbo)
        {
            ((System.ComponentModel.IBindingList)cmbo.DataSource).ListChanged += (s, e) =>
                cmbo.SelectedIndex = ((CurrencyManager)cmbo.BindingContext[cmbo.DataSource]).Position;
        }

        protected void errorLog(string msg)
        {
            try
            {
                Console.WriteLine(msg);
                Util.FileLog.saveLogToFile(Globals.LogFileErrorPath, "ERROR: " + msg);
                MessageBox.Show(msg);
            }
            catch (Exception ex)
            {
                Util.FileLog.saveLogToFile(Globals.LogFileErrorPath, "ERROR: " + msg);
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
