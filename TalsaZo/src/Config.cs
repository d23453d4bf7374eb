/*
 * Edits the client's connection settings held in the config field. On load, applyConf rebuilds the
 * client-address list from local IPv4 interfaces and copies the stored values into the controls.
 * On save, the addresses are checked, the server is pinged, and changed values are written back
 * and saved through confHandle. Then either applicationRestart or configChanged is raised.
 * Exceptions are not rethrown; their text goes to the static sendError event.
 */
using System;
using System.Windows.Forms;
using WelveVio;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace TalsaZo
{
    /// <summary>
    /// klasse som kontrollerer klient konfig
    /// </summary>
    public partial class Config : System.Windows.Forms.Form
    {
        #region arb variabler
        /// <summary>
        /// Read into the controls by applyConf and updated in place by btnPrefSave_Click just
        /// before it is passed to confHandle.saveConfig.
        /// </summary>
        SfpMlConfig.Config config;
        /// <summary>
        /// Used here only to save the edited config.
        /// </summary>
        SfpMlConfig.SfpMlConfigHandle confHandle;
        #endregion

        #region events
        /// <summary>
        /// Carries exception text from every handler's catch block; it is raised only when someone
        /// has subscribed.
        /// </summary>
        public static event message sendError;
        /// <summary>
        /// Raised after a save where no connection setting changed, just before the form closes.
        /// </summary>
        public static event notify configChanged;
        /// <summary>
        /// Raised after a save that changed a port, an address or the password.
        /// </summary>
        public static event notify applicationRestart;
        #endregion


        #region constructors
        /// <summary>
        /// Public insitiate
        /// </summary>
        public Config(Boolean connected, ref SfpMlConfig.Config config)
        {
            // Controls must exist before anything touches them; applyConf fills them later, on
            // Load.
            InitializeComponent();
            this.config = config;

            this.confHandle = new SfpMlConfig.SfpMlConfigHandle();
            // The warning appears during construction, before the form is shown, and the form is
            // still created.
            if (!connected)
                MessageBox.Show("Får ikke kontakt med serveren.\r\nKontroller at serveren er startet opp og at nettverksinstillingene er korrekte.\r\n\r\nStart programmet på nytt.", "Ikke kontakt", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion

        #region onLoad
        private void Config_Load(object sender, EventArgs e)
        {
            // The config is applied on Load rather than in the constructor.
            applyConf();
        }
        #endregion

        #region confEvents
        /// <summary>
        /// Lagre og sjekk klientkonfigurasjon
        /// </summary>
        private void btnPrefSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Set by any change that affects the connection; it chooses between the restart
                // and close paths below.
                Boolean restart = false;

                //Validating ipAdress property
                IPAddress value = IPAddress.None;
                // Any text IPAddress.TryParse accepts passes, IPv6 included; on failure nothing is
                // saved.
                if (!IPAddress.TryParse(txtDbServerIp.Text, out value))
                {
                    MessageBox.Show(txtDbServerIp.Text + " er ikke en gyldig adresse.", "Ugyldige verdier", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //clientIp
                value = System.Net.IPAddress.None;
                // A null SelectedItem, possible when no local address was found, throws here and
                // ends in the catch block.
                if (!IPAddress.TryParse(cmboClientIp.SelectedItem.ToString(), out value))
                {
                    MessageBox.Show(cmboClientIp.SelectedItem.ToString() + " er ikke en gyldig adresse.", "Ugyldige verdier", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //ping
                System.Net.NetworkInformation.Ping ping = new Ping();
                // Aborts the save unless the server answers within Globals.WcfPingConTestTimeout;
                // a PingException is caught below.
                PingReply reply = ping.Send(System.Net.IPAddress.Parse(txtDbServerIp.Text), Globals.WcfPingConTestTimeout);
                if (reply.Status != System.Net.NetworkInformation.IPStatus.Success)
                {
                    MessageBox.Show("Det oppnåes ikke kontakt med " + txtDbServerIp.Text + ". Kontroller at adressen er riktig og at maskinen du prøver å kontakte, er tilkoblet nettverket.", "Ikke kontakt", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //lagre
                if (((int)numDbServerPort.Value) != config.SrvClientCom.ServerPort)
                {
                    config.SrvClientCom.ServerPort = (int)numDbServerPort.Value;
                    restart = true;
                }
                if (((int)numClientPort.Value) != config.SrvClientCom.ClientPort)
                {
                    config.SrvClientCom.ClientPort = (int)numClientPort.Value;
                    restart = true;
                }
                if (!config.SrvClientCom.ServerIp.Equals(txtDbServerIp.Text))
                {
                    config.SrvClientCom.ServerIp = txtDbServerIp.Text;
                    restart = true;
                }
                if (!config.SrvClientCom.ClientIp.Equals(cmboClientIp.SelectedItem.ToString()))
                {
                    config.SrvClientCom.ClientIp = cmboClientIp.SelectedItem.ToString();
                    restart = true;
                }
                // The stored password is decrypted for comparison and re-encrypted only when it
                // differs, so an unchanged password is not rewritten.
                if (!Util.StringCipher.Decrypt(config.SrvClientCom.Password, Globals.WcfCipherKey).Equals(txtPassword.Text))
                {
                    config.SrvClientCom.Password = Util.StringCipher.Encrypt(txtPassword.Text, Globals.WcfCipherKey);
                    restart = true;
                }
                // The ML path is always written and never sets restart.
                config.Application.MlFilePath = txtMlFilePath.Text;                   

                //Save
                confHandle.saveConfig(config);

                //notifyrestart
                if (restart)
                {
                    // This branch does not call Close; the form stays open unless the
                    // applicationRestart handler ends it.
                    MessageBox.Show("Programmet vil nå startes på nytt for at endringene skal ta effekt.");

                    //Restart program
                    if (applicationRestart != null)
                        applicationRestart();
                }
                else
                {
                    //Display lookup conf
                    if (null != configChanged)
                        configChanged();

                    // Closing happens only on the no-restart path.
                    this.Close();
                }
            }
            catch (Exception er)
            {
                if (null != sendError)
                    sendError(er.ToString());
            }
        }
        private void btnSelMlFilePath_Click(object sender, EventArgs e)
        {
            try
            {
                // The starting folder is chosen in order: the path in the text box, else
                // Globals.MlFileExchDirPath, creating that folder when it is missing.
                FolderBrowserDialog misc = new FolderBrowserDialog();
                if (System.IO.Directory.Exists(txtMlFilePath.Text))
                    misc.SelectedPath = txtMlFilePath.Text;
                else if (System.IO.Directory.Exists(Globals.MlFileExchDirPath))
                    misc.SelectedPath = Globals.MlFileExchDirPath;
                else
                {
                    // The directory is created even if the user later cancels the dialog.
                    System.IO.Directory.CreateDirectory(Globals.MlFileExchDirPath);
                    misc.SelectedPath = Globals.MlFileExchDirPath;
                }

                if (misc.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // On Cancel the text box keeps its old path.
                    this.txtMlFilePath.Text = misc.SelectedPath;
                }
            }
            catch (Exception er)
            {
                if (null != sendError)
                    sendError(er.ToString());
            }
        }
        private void chkShowPassword_CheckedChanged(object sender, EventArgs e)
        {
            // Turning off the system password char shows the decrypted password that applyConf
            // placed in the box.
            if (this.chkShowPassword.Checked)
            {
                this.txtPassword.UseSystemPasswordChar = false;
            }
            else
            {
                this.txtPassword.UseSystemPasswordChar = true;
            }
        }
        #endregion

        #region configEvents
        /// <summary>
        /// kall denne hver gang konfig endres av bruker
        /// </summary>
        private void applyConf()
        {
            try
            {

                // The list must be rebuilt first, so the stored client IP can be looked up in it.
                initCmboDbInterface();

                this.numClientPort.Value = (decimal)config.SrvClientCom.ClientPort;
                this.numDbServerPort.Value = (decimal)config.SrvClientCom.ServerPort;
                this.txtDbServerIp.Text = config.SrvClientCom.ServerIp;

                // FindStringExact returns -1 when the stored IP is not a current local address.
                // The selection then stays at index 0, set by initCmboDbInterface.
                int index = this.cmboClientIp.FindStringExact(this.config.SrvClientCom.ClientIp);
                if (index > -1)
                    this.cmboClientIp.SelectedIndex = index;
                // The box holds the plain text; btnPrefSave_Click re-encrypts it when it changes.
                this.txtPassword.Text = Util.StringCipher.Decrypt(config.SrvClientCom.Password, Globals.WcfCipherKey);
                this.txtMlFilePath.Text = config.Application.MlFilePath;
            }
            catch (Exception er)
            {
                if (null != sendError)
                    sendError(er.ToString());
            }
        }
        private void initCmboDbInterface()
        {
            try
            {
                // Clearing keeps repeated calls from duplicating entries.
                this.cmboClientIp.Items.Clear();

                NetworkInterface[] netInter = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface n in netInter)
                {
                    // The first pass takes only Wi-Fi and Ethernet IPv4 addresses that do not
                    // start with Globals.ComPrefExcludeIpRange.
                    if (n.NetworkInterfaceType.Equals(NetworkInterfaceType.Wireless80211) || n.NetworkInterfaceType.Equals(NetworkInterfaceType.Ethernet))
                    {
                        foreach (UnicastIPAddressInformation w in n.GetIPProperties().UnicastAddresses)
                        {
                            if (w.Address.AddressFamily.Equals(AddressFamily.InterNetwork) && !w.Address.ToString().StartsWith(Globals.ComPrefExcludeIpRange))
                                this.cmboClientIp.Items.Add(w.Address.ToString());
                        }
                    }
                }
                foreach (NetworkInterface n in netInter)
                {
                    if (n.NetworkInterfaceType.Equals(NetworkInterfaceType.Loopback))
                    {
                        foreach (UnicastIPAddressInformation w in n.GetIPProperties().UnicastAddresses)
                        {
                            if (w.Address.AddressFamily.Equals(AddressFamily.InterNetwork) && !w.Address.ToString().StartsWith(Globals.ComPrefExcludeIpRange))
                                this.cmboClientIp.Items.Add(w.Address.ToString());
                        }
                    }
                }

                // With no matching address, nothing is selected and SelectedItem stays null.
                if (cmboClientIp.Items.Count > 0)
                    cmboClientIp.SelectedIndex = 0;
            }
            catch (Exception er)
            {
                if (null != sendError)
                    sendError(er.ToString());
            }
        }
        #endregion

        /// <summary>
        /// /søk etter serveren
        /// </summary>
        private void ComBtnServerSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // The null, blank and parse checks run in order, so ToString is never called on a
                // null item.
                if (null == this.cmboClientIp.SelectedItem)
                {
                    MessageBox.Show("Ugyldig klientadresse.");
                    return;
                }
                if (String.IsNullOrWhiteSpace(this.cmboClientIp.SelectedItem.ToString()))
                {
                    MessageBox.Show("Ugyldig klientadresse.");
                    return;
                }
                IPAddress clientAdr;
                if (!IPAddress.TryParse(this.cmboClientIp.SelectedItem.ToString(), out clientAdr))
                {
                    MessageBox.Show("Ugyldig klientadresse.");
                    return;
                }

                // The dialog gets this assembly's version; its result is read from selectedIp and
                // selectedPort.
                WelveVio.GUI.SfpSelectServer selectServer = new WelveVio.GUI.SfpSelectServer(Cmn.getVersion(System.Reflection.Assembly.GetExecutingAssembly()));
                if (selectServer.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    decimal value;
                    // The IP is copied only when the port text parses. A parsed value outside
                    // 1–65535 makes the Value assignment throw, which the catch below reports
                    // after the IP text has already changed.
                    if (System.Decimal.TryParse(selectServer.selectedPort, out value))
                    {
                        txtDbServerIp.Text = selectServer.selectedIp;
                        numDbServerPort.Value = value;
                    }
                    else
                    {
                        MessageBox.Show("Det oppsto en feil ved lesing av serverinformasjonen.");
                    }
                }
            }
            catch (Exception er)
            {
                if (null != sendError)
                    sendError(er.ToString());
            }
        }
    }
}
