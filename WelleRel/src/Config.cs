/*
 * Backs a settings window for the server/client link and the shared data folder. On load the
 * stored settings are copied into the controls, and the client address list is rebuilt from the
 * machine's IPv4 adapters first, so that the stored client address can be selected in it. Saving
 * checks both addresses and pings the server, then writes back only the values that changed. A
 * change to any connection value or the password raises applicationRestart; otherwise
 * configChanged is raised and the window closes. Every handler reports exceptions through the
 * static sendError event and does not rethrow.
 */
using WelveVio;
using WelveVio.GUI;
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using DravoNex;
using System.IO;
using System.ServiceModel;
using Util;
using System.Reflection;

namespace WelleRel
{
    public partial class Config : Form
    {
        /// <summary>
        /// Settings object that the controls are loaded from and written back to; it is passed to
        /// confHandle when saving.
        /// </summary>
        private DravoNex.Config config;
        private DravoNexHandle confHandle;

        /// <summary>
        /// The events are static, so subscribers attach to the class and hear from every Config
        /// window. Each raise uses ?.Invoke, so nothing happens when there are no subscribers.
        /// </summary>
        public static event message sendError;

        public static event notify configChanged;
        public static event notify applicationRestart;

        private readonly String siusDataDefaultDir = "C:\\SIUS\\SiusData";

        public Config(bool connected, ref DravoNex.Config config)
        {
            // The controls must exist before the warning below, but the form is still built and
            // returned when the server cannot be reached.
            InitializeComponent();
            this.config = config;
            this.confHandle = new DravoNexHandle();
            if (!connected)
            {
                MessageBox.Show("Får ikke kontakt med serveren.\r\nKontroller at serveren er startet opp og at nettverksinstillingene er korrekte.\r\n\r\nStart programmet på nytt.", "Ikke kontakt", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void Config_Load(object sender, EventArgs e)
        {
            // Runs on Load rather than in the constructor, so the form and its controls are fully
            // created before they are filled.
            this.applyConf();
        }

        private void btnPrefSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Becomes true when a port, an address or the password differs from the stored
                // value. A change to SharedPath alone does not set it.
                bool restart = false;

                System.Net.IPAddress ipAdr = System.Net.IPAddress.None;

                // Both addresses are checked before the ping, so Parse on the server text below
                // cannot fail on malformed input.
                if (!System.Net.IPAddress.TryParse(txtDbServerIp.Text, out ipAdr))
                {
                    System.Windows.Forms.MessageBox.Show(txtDbServerIp.Text + " er ikke en gyldig adresse.", "Ugyldige verdier", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                ipAdr = System.Net.IPAddress.None;
                if (!System.Net.IPAddress.TryParse(this.cmboClientIp.SelectedItem.ToString(), out ipAdr))
                {
                    System.Windows.Forms.MessageBox.Show(this.cmboClientIp.SelectedItem.ToString() + " er ikke en gyldig adresse.", "Ugyldige verdier", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
                // A failed ping returns before anything is written, so an unreachable server
                // leaves the stored settings untouched.
                PingReply pr = ping.Send(System.Net.IPAddress.Parse(txtDbServerIp.Text), Globals.WcfPingConTestTimeout);
                if (pr.Status != IPStatus.Success)
                {
                    System.Windows.Forms.MessageBox.Show("Det oppnåes ikke kontakt med " + txtDbServerIp.Text + ". Kontroller at adressen er riktig og at maskinen du prøver å kontakte, er tilkoblet nettverket.", "Ikke kontakt", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The decimal control value is compared with the stored int. For example, with
                // 8023 stored and 8023 shown, nothing is written and restart stays false.
                if (numDbServerPort.Value != config.SrvClientCom.ServerPort)
                {
                    config.SrvClientCom.ServerPort = System.Convert.ToInt32(numDbServerPort.Value);
                    restart = true;
                }
                if (numClientPort.Value != config.SrvClientCom.ClientPort)
                {
                    config.SrvClientCom.ClientPort = System.Convert.ToInt32(numClientPort.Value);
                    restart = true;
                }
                if (!config.SrvClientCom.ServerIp.Equals(txtDbServerIp.Text))
                {
                    config.SrvClientCom.ServerIp = txtDbServerIp.Text;
                    restart = true;
                }
                // The comparison uses string Equals, so it is case- and format-sensitive. An
                // address written differently from the stored text also counts as a change.
                if (!config.SrvClientCom.ClientIp.Equals(cmboClientIp.SelectedItem.ToString()))
                {
                    config.SrvClientCom.ClientIp = cmboClientIp.SelectedItem.ToString();
                    restart = true;
                }

                // The stored password is decrypted for the comparison and is only re-encrypted
                // when the typed text differs. When it is unchanged, the stored ciphertext is kept
                // as is.
                if (!Util.StringCipher.Decrypt(this.config.SrvClientCom.Password, WelveVio.Globals.WcfCipherKey).Equals(this.txtPassword.Text))
                {
                    this.config.SrvClientCom.Password = Util.StringCipher.Encrypt(this.txtPassword.Text, Globals.WcfCipherKey);
                    restart = true;
                }

                // Written on every save, whether or not it changed.
                this.config.Application.SharedPath = this.txtFilePath.Text;
                
                // Settings are saved before either event is raised, so handlers that reload or
                // restart see the new values.
                this.confHandle.saveConfig(this.config);

                if (restart)
                {
                    MessageBox.Show("Programmet vil nå startes på nytt for at endringene skal ta effekt.");
                    // In this branch the window is not closed here; what follows is left to the
                    // applicationRestart subscribers.
                    applicationRestart?.Invoke();
                }
                else
                {
                    configChanged?.Invoke();
                    Close();
                }
            }

            catch (Exception err)
            {
                sendError?.Invoke(err.ToString());
            }
        }

        private void btnSelFilePath_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                // The starting folder falls back in order: the path in the text box if it exists,
                // then siusDataDefaultDir, then Globals.AppPath.
                if (!Directory.Exists(this.txtFilePath.Text))
                {
                    if (Directory.Exists(siusDataDefaultDir))
                    {
                        folderBrowserDialog.SelectedPath = siusDataDefaultDir;
                    }
                    else
                    {
                        folderBrowserDialog.SelectedPath = Globals.AppPath;
                    }
                }
                else
                {
                    folderBrowserDialog.SelectedPath = this.txtFilePath.Text;
                }
                DialogResult result = folderBrowserDialog.ShowDialog();
                // A cancelled dialog leaves the text box unchanged.
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    this.txtFilePath.Text = folderBrowserDialog.SelectedPath;
                }
            }
            catch (Exception err)
            {
                sendError?.Invoke(err.ToString());
            }
        }

        private void chkShowPassword_CheckedChanged(object sender, EventArgs e)
        {
            // Checked shows the password in plain text; unchecked masks it again.
            if (this.chkShowPassword.Checked)
            {
                this.txtPassword.UseSystemPasswordChar = false;
            }
            else
            {
                this.txtPassword.UseSystemPasswordChar = true;
            }
        }

        private void applyConf()
        {
            try
            {
                // Must run first, because FindStringExact below searches the list this call
                // builds.
                this.initCmboDbInterface();
                // NumericUpDown throws when a value is outside its 1–65535 range. The catch then
                // skips every field after this one.
                this.numClientPort.Value = this.config.SrvClientCom.ClientPort;
                this.numDbServerPort.Value = this.config.SrvClientCom.ServerPort;
                this.txtDbServerIp.Text = this.config.SrvClientCom.ServerIp;
                int idx = this.cmboClientIp.FindStringExact(this.config.SrvClientCom.ClientIp);
                // When the stored client address is not on this machine, the selection set by
                // initCmboDbInterface (the first entry) stays.
                if (idx > -1)
                {
                    this.cmboClientIp.SelectedIndex = idx;
                }

                this.txtPassword.Text = Util.StringCipher.Decrypt(this.config.SrvClientCom.Password, Globals.WcfCipherKey);
                this.txtFilePath.Text = this.config.Application.SharedPath;
            }
            catch (Exception err)
            {
                sendError?.Invoke(err.ToString());
            }
        }

        private void comBtnServerSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // The three checks show the same message for a missing selection, blank text or
                // text that is not an address. Any of them stops the search before the server
                // picker opens.
                if (cmboClientIp.SelectedItem == null)
                {
                    MessageBox.Show("Ugyldig klientadresse.");
                    return;
                }

                if (string.IsNullOrWhiteSpace(this.cmboClientIp.SelectedItem.ToString()))
                {
                    MessageBox.Show("Ugyldig klientadresse.");
                    return;
                }

                System.Net.IPAddress ipAdr = System.Net.IPAddress.None;
                if (!System.Net.IPAddress.TryParse(this.cmboClientIp.SelectedItem.ToString(), out ipAdr))
                {
                    MessageBox.Show("Ugyldig klientadresse.");
                    return;
                }

                // The picker is given the running assembly's version, as returned by
                // WelveVio.Cmn.getVersion.
                WelveVio.GUI.SfpSelectServer select = new SfpSelectServer(WelveVio.Cmn.getVersion(Assembly.GetExecutingAssembly()));
                if (select.ShowDialog() == DialogResult.OK)
                {
                    decimal port;
                    // The port comes back as text. For example, "8023" parses to 8023m and is
                    // shown together with the chosen IP. Text that does not parse leaves both
                    // fields unchanged.
                    if (decimal.TryParse(select.selectedPort, out port))
                    {
                        this.txtDbServerIp.Text = select.selectedIp;
                        // A parsed port outside 1–65535 makes this assignment throw, which reaches
                        // sendError after the IP has already been updated.
                        this.numDbServerPort.Value = port;
                    }
                    else
                    {
                        MessageBox.Show("Det oppsto en feil ved lesing av serverinformasjonen.");
                    }
                }
            }
            catch (Exception err)
            {
                sendError?.Invoke(err.ToString());
            }
        }


        protected void initCmboDbInterface()
        {
            try
            {
                // Rebuilt from scratch on each call, so calling it again does not add entries
                // twice.
                this.cmboClientIp.Items.Clear();

                // Ethernet and Wi‑Fi IPv4 addresses are added first and loopback ones after them.
                // That way index 0, selected below, is a network adapter whenever the machine has
                // one.
                foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if ((adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet))
                    {
                        foreach (UnicastIPAddressInformation localIp in adapter.GetIPProperties().UnicastAddresses)
                        {
                            if (localIp.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                // Addresses whose text begins with Globals.ComPrefExcludeIpRange
                                // are left out.
                                if (!localIp.Address.ToString().StartsWith(Globals.ComPrefExcludeIpRange))
                                {
                                    this.cmboClientIp.Items.Add(localIp.Address.ToString());
                                }
                            }
                        }

                    }
                }

                foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    {

                        foreach (UnicastIPAddressInformation localIp in adapter.GetIPProperties().UnicastAddresses)
                        {
                            if (localIp.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                if (!localIp.Address.ToString().StartsWith(Globals.ComPrefExcludeIpRange))
                                {
                                    this.cmboClientIp.Items.Add(localIp.Address.ToString());
                                }
                            }
                        }
                    }
                }
                
                // When no address qualifies, the list stays empty with nothing selected.
                if (this.cmboClientIp.Items.Count > 0)
                {
                    this.cmboClientIp.SelectedIndex = 0;
                }
            }
            catch (Exception err)
            {
                sendError?.Invoke(err.ToString());
            }
        }
    }
}
