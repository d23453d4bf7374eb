using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SFP.GUI
{
    /// <summary>
    /// Docked view of the HTML pages SfpSelectView makes. The page shown is kept so that it can be
    /// saved as an HTML file.
    /// </summary>
    public partial class SfpHtmlView : SfpBaseForm
    {
        private string html = string.Empty;

        public SfpHtmlView()
        {
            InitializeComponent();
            this.tsbLagre.Enabled = false;
            // Mono gives a WebBrowser its (empty) engine on first use, and none once another one is
            // disposed (a closed presentation window); its Refresh, run when Enabled changes, then throws.
            this.webBrowser.Stop();
        }

        public void showHtmlPage(string html)
        {
            try
            {
                this.html = html ?? string.Empty;
                this.webBrowser.DocumentText = this.html;
                this.tsbLagre.Enabled = this.html.Length > 0;
                // A view that is docked comes to the front with the new page.
                if (this.DockPanel != null)
                {
                    this.Show();
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void tsbLagre_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog saveFile = new SaveFileDialog())
                {
                    saveFile.Filter = "HTML-fil (*.html)|*.html";
                    saveFile.FileName = "visning.html";
                    if (saveFile.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    File.WriteAllText(saveFile.FileName, this.html, Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }
    }
}
