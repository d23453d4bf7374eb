/*
 * Provides the preferences window that edits the application Config in six sections: live account,
 * server/client communication, presentation, e-mail, backup and miscellaneous. The constructor
 * loads every section into its controls through applyConf. Each section then has a save handler
 * that copies its controls into appConfig and calls saveConf, and a cancel handler that reloads
 * the section from appConfig. saveConf writes the whole config through TelleBexHandle and raises
 * either the static applicationRestart or the configChanged event, depending on whether the
 * section asked for a restart. Secret values are held in appConfig only in encrypted form, using
 * Util.StringCipher with Globals.WcfCipherKey, and are decrypted when shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using Google.Apis.Drive.v3;
using PelvaRa;
using WelveVio;
using GardaBex.Account;
using GardaBex.Account.Entities;
using GardaBex.Pelnetia;
using GardaBex.Connect;
using TelleBex;
using Globals = WelveVio.Globals;

namespace SFP.GUI
{
    public partial class SfpPreferanser : SfpBaseForm
  {
    /// <summary>
    /// Static, so subscribers hear saves made from any instance of this window. saveConf raises it
    /// when no restart is required.
    /// </summary>
    public static event notify configChanged;

    /// <summary>
    /// Raised with the allow-external-clients flag and the selected local server IP whenever either
    /// changes in the database section.
    /// </summary>
    public static event notifyBCast updateNetwBcast;
    /// <summary>
    /// Raised by saveConf, after the restart message, when a saved change needs the program to
    /// restart.
    /// </summary>
    public static event notify applicationRestart;
    
    /// <summary>
    /// Google Drive folder id chosen for backups. It is held here until btnBackup_Click copies it
    /// into appConfig.DbDrive.Parent, so reloading the section can discard an unsaved pick. Empty
    /// means no folder is chosen.
    /// </summary>
    string dbDriveFolderId;

    /// <summary>
    /// Used by the database section to add or remove the firewall rule for the server port.
    /// </summary>
    Firewall fw;
    TelleBexHandle confHandle;
    /// <summary>
    /// The config that every section reads from and writes to. saveConf persists it as a whole, not
    /// section by section.
    /// </summary>
    Config appConfig;
    /// <summary>
    /// Account service client used for registration, password changes and account info.
    /// </summary>
    GardaBex.Account.Client accountClient;

    /// <summary>
    /// InitializeComponent must run first so the controls exist. The fields must be set before
    /// applyConf, because it reads appConfig to fill every section.
    /// </summary>
    public SfpPreferanser(ref Config appConfig) {
      InitializeComponent();
      dbDriveFolderId = string.Empty;
      this.appConfig = appConfig;
      fw = new Firewall();
      accountClient = new GardaBex.Account.Client();
      confHandle = new TelleBexHandle();
      applyConf();
    }


    /**
     * Function to apply the application configuration
     */
    private void applyConf() {
      // Each apply step has its own try/catch, so a failure in one section is logged and the
      // following sections still load.
      try {
        applyLiveConf();
        applyDatabaseConf();
        applyExtResConf();
        applyEmailConf();
        applyBackupConf();
        applyMiscConf();
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Persists the whole appConfig, including edits left in other sections by earlier handlers.
    /// With restart true, the user is told the program will restart and applicationRestart is
    /// raised; otherwise configChanged is raised. The null checks skip raising when nothing has
    /// subscribed. A save that throws is logged and raises neither event.
    /// </summary>
    private void saveConf(Boolean restart) {
      try {
        confHandle.saveConfig(appConfig);
        if (restart) {
          MessageBox.Show("Programmet vil nå startes på nytt for at endringene skal ta effekt.");
          if (applicationRestart != null)
            applicationRestart();
        }
        else {
          if (configChanged != null)
            configChanged();
        }
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    #region live

    /// <summary>
    /// Saves only the terminal and admin passwords. The other live values are written when account
    /// info is fetched from the service.
    /// </summary>
    private void btnLive_Click(object sender, EventArgs e) {
      try {
        saveLiveConf();
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Encrypts whatever is in the two password boxes, even if empty, and saves without a restart.
    /// Called after each successful remote password change, so the local copy matches what the
    /// service accepted.
    /// </summary>
    private void saveLiveConf() {
      try {
        Boolean restart = false;
        appConfig.Live.TermPassword = Util.StringCipher.Encrypt(liveTxtTermPassword.Text, Globals.WcfCipherKey);
        appConfig.Live.TermAdminPassword = Util.StringCipher.Encrypt(liveTxtAdminPassword.Text, Globals.WcfCipherKey);

        saveConf(restart);

      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Discards edits in the live section by reloading it from appConfig.Live.
    /// </summary>
    private void LiveBtnPrefCancel_Click(object sender, EventArgs e) {
      applyLiveConf();
    }

    private void applyLiveConf() {
      applyLiveConf(appConfig.Live);
    }

    /// <summary>
    /// Shows stored account data without contacting the service. Subscription status is recomputed
    /// from the stored expiry against the current clock, so a subscription stored as active shows
    /// red once its Expires date has passed, and the password controls are then disabled.
    /// </summary>
    private void applyLiveConf(Live conf) {
      try {
        liveLblNavn.Text = conf.Name;
        liveLblPelnetiaId.Text = conf.PelnetiaId;
        liveLblTermUsername.Text = conf.NifId;

        Boolean liveServiceActive;
        liveSetSubscriptionStatus(conf.Expires, conf.ServiceLevel, conf.FeltSize, conf.BaneSize, out liveServiceActive);
        liveSetParameters(liveServiceActive);

        // The box is cleared first, so an empty stored password leaves it blank instead of keeping
        // earlier text.
        liveTxtTermPassword.Text = string.Empty;
        if (!string.IsNullOrWhiteSpace(conf.TermPassword))
          liveTxtTermPassword.Text = Util.StringCipher.Decrypt(conf.TermPassword, Globals.WcfCipherKey);

        liveTxtAdminPassword.Text = string.Empty;
        if (!string.IsNullOrWhiteSpace(conf.TermAdminPassword))
          liveTxtAdminPassword.Text = Util.StringCipher.Decrypt(conf.TermAdminPassword, Globals.WcfCipherKey);

        // Keeps the id and the decrypted account password in memory for later service calls. The
        // password is only replaced when a non-blank one is stored.
        pelnetiaId = conf.PelnetiaId;

        if (!string.IsNullOrWhiteSpace(conf.Password))
          password = Util.StringCipher.Decrypt(conf.Password, Globals.WcfCipherKey);
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// On OK, any cached connection token is dropped before account info is fetched with the new id
    /// and password. updateLocalAccountInfo then stores the result and saves.
    /// </summary>
    private void liveBtnLogIn_Click(object sender, EventArgs e) {
      try {
        SfpLogInAccount dlgLogIn = new SfpLogInAccount();
        if (dlgLogIn.ShowDialog() == DialogResult.OK) {
          GardaBex.Connect.Client.InvalidateToken();
          updateLocalAccountInfo(dlgLogIn._pelnetiaId, dlgLogIn._password);
        }
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    private void liveBtnChangePasswd_Click(object sender, EventArgs e) {
      try {
        // Only a registered account can change its password; otherwise the click does nothing.
        if (!appConfig.Live.RegisterStatus)
          return;

        SfpPasswdChange dlgChangePasswd = new SfpPasswdChange();
        // Both fields are prefilled with the current password, so accepting the dialog unchanged
        // sends the same password again.
        dlgChangePasswd.txtPasswd1.Text = password;
        dlgChangePasswd.txtPasswd2.Text = password;
        if (dlgChangePasswd.ShowDialog() == DialogResult.OK) {
          Cursor.Current = Cursors.WaitCursor;
          string message;
          // The service is given the current password as well as the new one. Only on success is
          // the new password stored locally.
          if (!accountClient.SetPassword(pelnetiaId, password, dlgChangePasswd.txtPasswd1.Text, PasswordEntity.Account, out message)) {
            Cursor.Current = Cursors.Default;
            MessageBox.Show("Det oppsto et problem under oppdatering av passordet.\r\n" + message);
            return;
          }
          // appConfig.Live.Password must be set before saveLiveConf, because that call saves the
          // whole config including this field.
          appConfig.Live.Password = Util.StringCipher.Encrypt(dlgChangePasswd.txtPasswd1.Text, Globals.WcfCipherKey);
          password = dlgChangePasswd.txtPasswd1.Text;
          // saveLiveConf also re-encrypts the terminal and admin boxes, so any unsaved edits there
          // are stored at the same time.
          saveLiveConf();
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Passordet er endret og lagret.");
        }
      }
      catch (Exception ex) {
        Cursor.Current = Cursors.Default;
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Requires both OK and the dialog's _verified flag; a cancelled or unverified dialog does
    /// nothing.
    /// </summary>
    private void liveBtnCreateAccount_Click(object sender, EventArgs e) {
      try {
        SfpRegAccount dlgRegAccount = new SfpRegAccount();
        if (dlgRegAccount.ShowDialog() == DialogResult.OK && dlgRegAccount._verified) {
          Cursor.Current = Cursors.WaitCursor;
          string message;
          if (!accountClient.RegisterAccount(dlgRegAccount._pelnetiaId, dlgRegAccount._password, dlgRegAccount._sa2Id, dlgRegAccount._nifId, dlgRegAccount._name, dlgRegAccount._email, out message)) {
            Cursor.Current = Cursors.Default;
            MessageBox.Show("Det oppsto et problem ved oppretting av kontoen.\r\n" + message);
            return;
          }
          // The new account is then logged in the same way as in liveBtnLogIn_Click: the token is
          // dropped, account info is fetched and the result is saved.
          GardaBex.Connect.Client.InvalidateToken();
          updateLocalAccountInfo(dlgRegAccount._pelnetiaId, dlgRegAccount._password);
          Cursor.Current = Cursors.Default;
        }
      }
      catch (Exception ex) {
        Cursor.Current = Cursors.Default;
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Replaces the whole Live section with a new default object, refreshes the tab from it and
    /// saves without a restart. Apart from dropping the token, no account service call is made.
    /// </summary>
    private void liveBtnLogOut_Click(object sender, EventArgs e) {
      try {
        Cursor.Current = Cursors.WaitCursor;

        GardaBex.Connect.Client.InvalidateToken();

        appConfig.Live = new Live();
        applyLiveConf();
        saveConf(false);
        Cursor.Current = Cursors.Default;
      }
      catch (Exception ex) {
        Cursor.Current = Cursors.Default;
        errorLog(ex.ToString());
      }
    }

    private void liveBtnRefreshServiceInfo_Click(object sender, EventArgs e) {
      try {
        // Needs an id, a password and a registered account; otherwise nothing is fetched.
        if (string.IsNullOrEmpty(pelnetiaId) || string.IsNullOrEmpty(password) || !appConfig.Live.RegisterStatus)
          return;

        Cursor.Current = Cursors.WaitCursor;

        // When an Sa2Id exists, the organisation name is looked up by PelnetiaId and pushed to the
        // account if it differs. That result is not checked, and the account is then re-read from
        // the service.
        if (!String.IsNullOrEmpty(appConfig.Live.Sa2Id)) {
          GardaBex.Pelnetia.Entities.SA2.Organization info;
          string message;
          if (new GardaBex.Pelnetia.Client().GetOrganizationAuthByRubicId(appConfig.Live.PelnetiaId, out info, out message)) {
            if (!appConfig.Live.Name.Equals(info.organizationName)) {
              accountClient.UpdateAccount(pelnetiaId, password, info.organizationName, out message);
            }
          }
        }

        // The stored config and labels are refreshed from this re-read, not from
        // info.organizationName directly.
        updateLocalAccountInfo(pelnetiaId, password);
        Cursor.Current = Cursors.Default;
      }
      catch (Exception ex) {
        Cursor.Current = Cursors.Default;
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Checked shows the terminal password in clear text; unchecked masks it.
    /// </summary>
    private void liveChkShowTermPwd_CheckedChanged(object sender, EventArgs e) {
      try {
        if (liveChkShowTermPwd.Checked) {
          liveTxtTermPassword.UseSystemPasswordChar = false;
        }
        else {
          liveTxtTermPassword.UseSystemPasswordChar = true;
        }
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    private void liveBtnSetTermPwd_Click(object sender, EventArgs e) {
      try {
        // Rules: at least 8 characters, with at least one letter and at least one digit. For
        // example, "abc12345" passes, "abcdefgh" fails the digit check and "abc1" fails the length
        // check first.
        if (liveTxtTermPassword.Text.Length < 8) {
          MessageBox.Show("Passordet må være minimum 8 tegn.");
          return;
        }

        if (!liveTxtTermPassword.Text.Any(Char.IsLetter) || !liveTxtTermPassword.Text.Any(Char.IsDigit)) {
          MessageBox.Show("Passordet må inneholde tall og bokstaver.");
          return;
        }

        Cursor.Current = Cursors.WaitCursor;
        string message;
        // The terminal password is set with the account credentials held in pelnetiaId and
        // password, not with a terminal login.
        if (!accountClient.SetPassword(pelnetiaId, password, liveTxtTermPassword.Text, PasswordEntity.Terminal, out message)) {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Det oppsto et problem under oppdatering av passordet.\r\n" + message);
          return;
        }

        // saveLiveConf stores both password boxes, so an unsaved edit in the admin box is saved
        // along with the new terminal password.
        saveLiveConf();
        Cursor.Current = Cursors.Default;
        MessageBox.Show("Passordet er endret og lagret.");
      }
      catch (Exception ex) {
        Cursor.Current = Cursors.Default;
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Same masking toggle as for the terminal box, applied to the admin password box.
    /// </summary>
    private void liveChkShowAdminPwd_CheckedChanged(object sender, EventArgs e) {
      try {
        if (liveChkShowAdminPwd.Checked) {
          liveTxtAdminPassword.UseSystemPasswordChar = false;
        }
        else {
          liveTxtAdminPassword.UseSystemPasswordChar = true;
        }
      }
      catch (Exception ex) {
        Cursor.Current = Cursors.Default;
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Uses the same length and letter/digit rules as liveBtnSetTermPwd_Click, but sets
    /// PasswordEntity.Admin. saveLiveConf then also stores the terminal box.
    /// </summary>
    private void liveBtnSetAdminPwd_Click(object sender, EventArgs e) {
      try {
        if (liveTxtAdminPassword.Text.Length < 8) {
          MessageBox.Show("Passordet må være minimum 8 tegn.");
          return;
        }

        if (!liveTxtAdminPassword.Text.Any(Char.IsLetter) || !liveTxtAdminPassword.Text.Any(Char.IsDigit)) {
          MessageBox.Show("Passordet må inneholde tall og bokstaver.");
          return;
        }

        Cursor.Current = Cursors.WaitCursor;
        string message;
        if (!accountClient.SetPassword(pelnetiaId, password, liveTxtAdminPassword.Text, PasswordEntity.Admin, out message)) {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Det oppsto et problem under oppdatering av passordet.\r\n" + message);
          return;
        }

        saveLiveConf();
        Cursor.Current = Cursors.Default;
        MessageBox.Show("Passordet er endret og lagret.");
      }
      catch (Exception ex) {
        Cursor.Current = Cursors.Default;
        errorLog(ex.ToString());
      }
    }

    private void liveBtnShowStevner_Click(object sender, EventArgs e) {
      try {
        // Checks the LiveServiceActive flag stored by the last account refresh. The dialog
        // receives the in-memory id and password.
        if (appConfig.Live.LiveServiceActive) {
          SfpSelectLiveStevne dlgSelectLiveStevne = new SfpSelectLiveStevne(pelnetiaId, password);
          dlgSelectLiveStevne.ShowDialog();
        }
      }
      catch (Exception ex) {
        Cursor.Current = Cursors.Default;
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Fetches account info. On failure it shows the message and leaves the config untouched. On
    /// success it runs in this order: colour the status labels and compute the active flag, enable
    /// or disable the password controls, copy everything into appConfig.Live, then save without a
    /// restart.
    /// </summary>
    private void updateLocalAccountInfo(string pelnetiaId, string password) {
      try {
        ServiceInfo serviceInfo;
        string message;
        if (!accountClient.GetAccountInfo(pelnetiaId, password, out serviceInfo, out message)) {
          MessageBox.Show("Det oppsto et problem ved innlogging.\r\n" + message);
          return;
        }

        Boolean liveServiceActive;
        liveSetSubscriptionStatus(serviceInfo.serviceExpiry, serviceInfo.servicelevel, serviceInfo.startlagSizeFelt, serviceInfo.startlagSizeBane, out liveServiceActive);
        liveSetParameters(liveServiceActive);
        liveUpdateLocalConfig(serviceInfo, liveServiceActive);

        saveConf(false);
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Colours each service label from the serviceLevel bit flags and reports whether the live
    /// service is usable. Bit 1 is support and ignores expiry. Bits 4, 8 and 32 count only before
    /// svcExpires, and bits 8 and 32 also need a positive startlag count. liveServiceActive becomes
    /// true only through bit 8 or 32. Example: level 13 (1+4+8) with a future expiry and feltCount
    /// 3 shows Support, PELNETIA and Felt green and Bane red, and the service is active.
    /// </summary>
    private void liveSetSubscriptionStatus(DateTime svcExpires, Int32 serviceLevel, Int32 feltCount, Int32 baneCount, out Boolean liveServiceActive) {
      // Assigned before the try, so the out value is defined even if a label update throws.
      liveServiceActive = false;
      try {
        Boolean expired = true;
        // Compared with local time; an expiry exactly equal to now counts as expired.
        if (svcExpires > DateTime.Now) {
          expired = false;
        }
        if ((serviceLevel & 1) == 1) {
          liveLblSupport.ForeColor = Color.Green;
        }
        else {
          liveLblSupport.ForeColor = Color.Red;
        }
        if (((serviceLevel & 4) == 4) && !expired) {
          liveLblPelnetia.ForeColor = Color.Green;
        }
        else {
          liveLblPelnetia.ForeColor = Color.Red;
        }
        // A felt count of 0 shows red even when the bit is set, and the count label is left empty.
        if (((serviceLevel & 8) == 8) && !expired && feltCount > 0) {
          liveLblFelt.ForeColor = Color.Green;
          liveLblFeltCount.Text = feltCount.ToString();
          liveServiceActive = true;
        }
        else {
          liveLblFelt.ForeColor = Color.Red;
          liveLblFeltCount.Text = string.Empty;
        }
        if (((serviceLevel & 32) == 32) && !expired && baneCount > 0) {
          liveLblBane.ForeColor = Color.Green;
          liveLblBaneCount.Text = baneCount.ToString();
          liveServiceActive = true;
        }
        else {
          liveLblBane.ForeColor = Color.Red;
          liveLblBaneCount.Text = string.Empty;
        }
        // Shows only the date part, coloured by the same expired test used above.
        liveLblExpires.Text = svcExpires.ToShortDateString();
        if (expired)
          liveLblExpires.ForeColor = Color.Red;
        else
          liveLblExpires.ForeColor = Color.Green;
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// All seven terminal, admin and Stevne controls follow liveActive together, so they can only
    /// be used while a felt or bane subscription is active.
    /// </summary>
    private void liveSetParameters(Boolean liveActive) {
      if (liveActive) {
        liveTxtTermPassword.Enabled = true;
        liveChkShowTermPwd.Enabled = true;
        liveBtnSetTermPwd.Enabled = true;
        liveBtnSetAdminPwd.Enabled = true;
        liveChkShowAdminPwd.Enabled = true;
        liveTxtAdminPassword.Enabled = true;
        liveBtnShowStevner.Enabled = true;
      }
      else {
        liveTxtTermPassword.Enabled = false;
        liveChkShowTermPwd.Enabled = false;
        liveBtnSetTermPwd.Enabled = false;
        liveBtnSetAdminPwd.Enabled = false;
        liveChkShowAdminPwd.Enabled = false;
        liveTxtAdminPassword.Enabled = false;
        liveBtnShowStevner.Enabled = false;
      }
    }

    /// <summary>
    /// PelnetiaId and NifId both take rubicId. Passwords are stored encrypted but shown in plain text in
    /// the boxes, and RegisterStatus marks the account as registered.
    /// </summary>
    private void liveUpdateLocalConfig(ServiceInfo serviceInfo, Boolean liveServiceActive) {
      // Copies the service values into the stored config. Passwords are encrypted with the same
      // key that applyLiveConf uses to decrypt them.
      appConfig.Live.Expires = serviceInfo.serviceExpiry;
      appConfig.Live.ServiceLevel = serviceInfo.servicelevel;
      appConfig.Live.FeltSize = serviceInfo.startlagSizeFelt;
      appConfig.Live.BaneSize = serviceInfo.startlagSizeBane;
      appConfig.Live.Sa2Id = serviceInfo.sa2Id;
      appConfig.Live.PelnetiaId = serviceInfo.rubicId;
      appConfig.Live.NifId = serviceInfo.rubicId;
      appConfig.Live.LiveServiceActive = liveServiceActive;
      appConfig.Live.Password = Util.StringCipher.Encrypt(serviceInfo.password, Globals.WcfCipherKey);
      appConfig.Live.TermPassword = Util.StringCipher.Encrypt(serviceInfo.termPassword, Globals.WcfCipherKey);
      appConfig.Live.TermAdminPassword = Util.StringCipher.Encrypt(serviceInfo.adminPassword, Globals.WcfCipherKey);
      appConfig.Live.RegisterStatus = true;
      appConfig.Live.Name = serviceInfo.fullname;
      appConfig.Live.Email = serviceInfo.email;

      liveLblNavn.Text = serviceInfo.fullname;
      liveLblPelnetiaId.Text = serviceInfo.rubicId;
      liveTxtAdminPassword.Text = serviceInfo.adminPassword;
      liveTxtTermPassword.Text = serviceInfo.termPassword;
      liveLblTermUsername.Text = serviceInfo.rubicId;
      // pelnetiaId and password are refreshed so that later service calls in this window use the
      // account just fetched.
      pelnetiaId = serviceInfo.rubicId;
      password = serviceInfo.password;
    }
    #endregion

    #region database 

    /// <summary>
    /// Validates the form, copies it into appConfig.SrvClientCom and decides whether the change
    /// needs a restart. Validation stops at the first failure, except in the external-server block,
    /// where every failing check shows its message before the method returns.
    /// </summary>
    private void btnDatabase_Click(object sender, EventArgs e) {
      try {
        Cursor.Current = Cursors.WaitCursor;

        Boolean restart = false;

        // For example, "abcd" fails on length and "ab cde" fails on the space.
        if (comTxtCmnPassword.Text.Length < 5 || comTxtCmnPassword.Text.Contains(' ')) {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Passordet er ugyldig. Det må være minimum 5 tegn, uten mellomrom", "Ugyldige verdier", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return;
        }

        // Allowing external clients needs a local address to listen on, so the box is unchecked
        // again when none exists.
        if (comChkAllowExtClients.Checked && comCombLocServerIp.Items.Count == 0) {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Det er ingen gyldige nettverksadresser hvor du kan tillate tilgang.", "Ugyldige verdier", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          comChkAllowExtClients.Checked = false;
          return;
        }

        if (comChkUseExtServer.Checked) {
          // Set by any failed check below, so all external-server problems are reported in one
          // click before returning.
          Boolean changeDetected = false;

          if (comCombExtClientIp.Items.Count == 0) {
            Cursor.Current = Cursors.Default;
            MessageBox.Show("Det er ingen gyldige nettverksadresser som kan gi tilgang til eksterne servere.", "Ugyldige verdier", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            changeDetected = true;
          }

          IPAddress address;
          if (!IPAddress.TryParse(comTxtExtServerIp.Text, out address)) {
            Cursor.Current = Cursors.Default;
            MessageBox.Show("Oppgitt serveradresse er ugyldig.", "Ugyldige verdier", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            changeDetected = true;
          }

          try {
            System.Net.NetworkInformation.Ping pingsender = new Ping();
            // IPAddress.Parse throws on text that failed TryParse above; the catch then logs it
            // and marks the check failed instead of ending the handler. Send waits up to
            // Globals.WcfPingConTestTimeout milliseconds for an ICMP reply, so a host that does
            // not answer ping fails this check.
            PingReply reply = pingsender.Send(IPAddress.Parse(comTxtExtServerIp.Text), Globals.WcfPingConTestTimeout);
            if (reply.Status != IPStatus.Success) {
              Cursor.Current = Cursors.Default;
              MessageBox.Show("Det oppnåes ikke kontakt med " + comTxtExtServerIp.Text + ". Kontroller at adressen er riktig og at maskinen du prøver å kontakte, er tilkoblet nettverket.", "Ikke kontakt", MessageBoxButtons.OK, MessageBoxIcon.Warning);
              changeDetected = true;
            }
          } 
          catch (Exception ex) {
            errorLog(ex.ToString());
            changeDetected = true;
          }
          if (changeDetected) {
            Cursor.Current = Cursors.Default;
            return;
          }
        }


        
        // UseLocalServer is updated first, so the port and IP checks below are judged against the
        // newly chosen mode. For example, staying local and changing only ExtServerPort stores the
        // new port but sets no restart.
        if (appConfig.SrvClientCom.UseLocalServer != !comChkUseExtServer.Checked) {
          appConfig.SrvClientCom.UseLocalServer = !comChkUseExtServer.Checked;
          restart = true;
        }
        // The stored common password is decrypted to compare it with the box. Any change requires
        // a restart.
        if (!Util.StringCipher.Decrypt(appConfig.SrvClientCom.Password, Globals.WcfCipherKey).Equals(comTxtCmnPassword.Text)) {
             appConfig.SrvClientCom.Password = Util.StringCipher.Encrypt(comTxtCmnPassword.Text, Globals.WcfCipherKey);
             restart = true;
        }
        // Local ports force a restart only when the local server is in use; otherwise they are
        // just stored.
        if (appConfig.SrvClientCom.LocClientPort != ((Int32)comNumLocClientPort.Value)) {
          appConfig.SrvClientCom.LocClientPort = (Int32)comNumLocClientPort.Value;
          if (appConfig.SrvClientCom.UseLocalServer)
            restart = true;
        }
        if (appConfig.SrvClientCom.LocServerPort != ((Int32)comNumLocServerPort.Value)) {
          appConfig.SrvClientCom.LocServerPort = (Int32)comNumLocServerPort.Value;
          if (appConfig.SrvClientCom.UseLocalServer)
            restart = true;
        }
        // External ports and addresses force a restart only when an external server is used.
        if (appConfig.SrvClientCom.ExtClientPort != ((Int32)comNumExtClientPort.Value)) {
          appConfig.SrvClientCom.ExtClientPort = (Int32)comNumExtClientPort.Value;
          if (!appConfig.SrvClientCom.UseLocalServer)
            restart = true;
        }
        if (appConfig.SrvClientCom.ExtServerPort != ((Int32)comNumExtServerPort.Value)) {
          appConfig.SrvClientCom.ExtServerPort = (Int32)comNumExtServerPort.Value;
          if (!appConfig.SrvClientCom.UseLocalServer)
            restart = true;
        }
        if (!appConfig.SrvClientCom.ExtClientIp.Equals(comCombExtClientIp.SelectedItem.ToString())) {
          appConfig.SrvClientCom.ExtClientIp = comCombExtClientIp.SelectedItem.ToString();
          if (!appConfig.SrvClientCom.UseLocalServer)
            restart = true;
        }
        if (!appConfig.SrvClientCom.ExtServerIp.Equals(comTxtExtServerIp.Text)) {
          appConfig.SrvClientCom.ExtServerIp = comTxtExtServerIp.Text;
          if (!appConfig.SrvClientCom.UseLocalServer)
            restart = true;
        }

        // These two values never set restart. When no restart is pending, their effect is applied
        // at once through the firewall below.
        appConfig.SrvClientCom.AllowExtConnections = comChkAllowExtClients.Checked;
        appConfig.SrvClientCom.LocServerIp = comCombLocServerIp.SelectedItem.ToString();

        // With no restart pending, the rule named Globals.FwRuleNameServer is added for
        // LocServerPort when external clients are allowed, and removed otherwise. When a restart
        // is pending, the firewall is not touched here.
        if (!restart) {
          if (appConfig.SrvClientCom.AllowExtConnections)
            fw.addTcpPortRule(appConfig.SrvClientCom.LocServerPort, Globals.FwRuleNameServer);
          else
            fw.removeRule(Globals.FwRuleNameServer);
        }

        // The cursor is reset before saveConf, because saveConf may show the restart message box.
        Cursor.Current = Cursors.Default;
        saveConf(restart);
      }
      catch (Exception ex) {
        Cursor.Current = Cursors.Default;
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Discards edits in this section by rebuilding the address lists and reloading from
    /// appConfig.SrvClientCom.
    /// </summary>
    private void ServerBtnPrefCancel_Click(object sender, EventArgs e) {
      applyDatabaseConf();
    }

    /// <summary>
    /// Order matters. The address lists are filled first so that stored IPs can be matched.
    /// comChkAllowExtClients is set after updatePrefServerGui because that call unchecks it.
    /// </summary>
    private void applyDatabaseConf() {
      try {
        initCmboDbInterface();

        comNumLocClientPort.Value = appConfig.SrvClientCom.LocClientPort;
        comNumLocServerPort.Value = appConfig.SrvClientCom.LocServerPort;
        comNumExtClientPort.Value = appConfig.SrvClientCom.ExtClientPort;
        comNumExtServerPort.Value = appConfig.SrvClientCom.ExtServerPort;
        comTxtExtServerIp.Text = appConfig.SrvClientCom.ExtServerIp;
        // FindStringExact returns -1 when the stored address is no longer on this machine; the
        // first entry selected by initCmboDbInterface then stays selected.
        int index = comCombExtClientIp.FindStringExact(appConfig.SrvClientCom.ExtClientIp);
        if (index > -1)
          comCombExtClientIp.SelectedIndex = index;
        index = comCombLocServerIp.FindStringExact(appConfig.SrvClientCom.LocServerIp);
        if (index > -1)
          comCombLocServerIp.SelectedIndex = index;
        comTxtCmnPassword.Text = Util.StringCipher.Decrypt(appConfig.SrvClientCom.Password, Globals.WcfCipherKey);
        comChkUseExtServer.Checked = !appConfig.SrvClientCom.UseLocalServer;
        updatePrefServerGui();
        comChkAllowExtClients.Checked = appConfig.SrvClientCom.AllowExtConnections;
        updatePrefServerExtAccGui();
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// In external-server mode, the external group is enabled, the local settings are disabled and
    /// external clients are turned off. In local mode, the local ports are enabled and external
    /// clients can be chosen again, but start unchecked. The local IP box is left to
    /// updatePrefServerExtAccGui.
    /// </summary>
    private void updatePrefServerGui() {
      if (comChkUseExtServer.Checked) {
        groupBox5.Enabled = true;
        comNumLocClientPort.Enabled = false;
        comNumLocServerPort.Enabled = false;
        comCombLocServerIp.Enabled = false;
        comChkAllowExtClients.Checked = false;
        comChkAllowExtClients.Enabled = false;
      }
      else {
        groupBox5.Enabled = false;
        comNumLocClientPort.Enabled = true;
        comNumLocServerPort.Enabled = true;
        comChkAllowExtClients.Enabled = true;
        comChkAllowExtClients.Checked = false;
      }
    }

    /// <summary>
    /// Does nothing while no local address is selected, as when the list is empty. Otherwise the
    /// local IP box is editable only while external clients are allowed, and updateNetwBcast
    /// reports the flag and the address.
    /// </summary>
    private void updatePrefServerExtAccGui() {
      if (comCombLocServerIp.SelectedItem != null) {
        if (comChkAllowExtClients.Checked) {
          comCombLocServerIp.Enabled = true;
        }
        else {
          comCombLocServerIp.Enabled = false;
        }
        if (updateNetwBcast != null)
          updateNetwBcast(comChkAllowExtClients.Checked, comCombLocServerIp.SelectedItem.ToString());
      }
    }
    /// <summary>
    /// Fills both address boxes with the same IPv4 list: Wi-Fi and Ethernet addresses first, then
    /// loopback, so the default index 0 is a network address whenever one exists. Addresses whose
    /// text starts with Globals.ComPrefExcludeIpRange are left out, and interfaces of other types
    /// are ignored.
    /// </summary>
    private void initCmboDbInterface() {
      try {
        // Cleared first, so each call rebuilds the lists from the current interfaces instead of
        // appending duplicates.
        comCombExtClientIp.Items.Clear();
        comCombLocServerIp.Items.Clear();
        foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces()) {
          if (netInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || netInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet) {
            IPInterfaceProperties adapterProperties = netInterface.GetIPProperties();
            foreach (UnicastIPAddressInformation ip in adapterProperties.UnicastAddresses) {
              if (ip.Address.AddressFamily == AddressFamily.InterNetwork && !ip.Address.ToString().StartsWith(Globals.ComPrefExcludeIpRange)) {
                comCombExtClientIp.Items.Add(ip.Address.ToString());
                comCombLocServerIp.Items.Add(ip.Address.ToString());
              }
            }
          }
        }
        foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces()) {
          if (netInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback) {
            IPInterfaceProperties adapterProperties = netInterface.GetIPProperties();
            foreach (UnicastIPAddressInformation ip in adapterProperties.UnicastAddresses) {
              if (ip.Address.AddressFamily == AddressFamily.InterNetwork && !ip.Address.ToString().StartsWith(Globals.ComPrefExcludeIpRange)) {
                comCombExtClientIp.Items.Add(ip.Address.ToString());
                comCombLocServerIp.Items.Add(ip.Address.ToString());
              }
            }
          }
        }
        // Both boxes receive identical items, so one count check covers both.
        if (comCombExtClientIp.Items.Count > 0) {
          comCombExtClientIp.SelectedIndex = 0;
          comCombLocServerIp.SelectedIndex = 0;
        }
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Reports every change of the local server address to updateNetwBcast, together with the
    /// current allow flag.
    /// </summary>
    private void ComCombLocServerIp_SelectedIndexChanged(object sender, EventArgs e) {
      if (updateNetwBcast != null)
        updateNetwBcast(comChkAllowExtClients.Checked, comCombLocServerIp.SelectedItem.ToString());
    }

    private void ComChkUseExtServer_CheckedChanged(object sender, EventArgs e) {
      updatePrefServerGui();
    }


    private void ComChkAllowExtClients_CheckedChanged(object sender, EventArgs e) {
      updatePrefServerExtAccGui();
    }

    /// <summary>
    /// Checks the chosen client address, then opens the server search dialog with this assembly's
    /// version. The chosen server address and port are only copied into the form; nothing is saved
    /// until btnDatabase_Click.
    /// </summary>
    private void ComBtnServerSearch_Click(object sender, EventArgs e) {
      try {
        if (comCombExtClientIp.SelectedItem == null) {
          MessageBox.Show("Ugyldig klientadresse.");
          return;
        }

        if (string.IsNullOrWhiteSpace(comCombExtClientIp.SelectedItem.ToString())) {
          MessageBox.Show("Ugyldig klientadresse.");
          return;
        }

        IPAddress address;
        if (!IPAddress.TryParse(comCombExtClientIp.SelectedItem.ToString(), out address)) {
          MessageBox.Show("Ugyldig klientadresse.");
          return;
        }

        var dlgSelectServer = new WelveVio.GUI.SfpSelectServer(Cmn.getVersion(Assembly.GetExecutingAssembly()));
        if (dlgSelectServer.ShowDialog() == DialogResult.OK) {
          decimal port;
          // The port comes back as text and is parsed as decimal because NumericUpDown.Value is
          // decimal. A value outside the control's Minimum/Maximum makes the assignment throw, and
          // the catch logs it.
          if (!decimal.TryParse(dlgSelectServer.selectedPort, out port)) {
            MessageBox.Show("Det oppsto en feil ved lesing av serverinformasjonen.");
            return;
          }
          comTxtExtServerIp.Text = dlgSelectServer.selectedIp;
          comNumExtServerPort.Value = port;
        }
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Toggles masking of the common password box.
    /// </summary>
    private void chkShowPassword_CheckedChanged(object sender, EventArgs e) {
      if (comChkShowTxtCmnPassword.Checked) {
        comTxtCmnPassword.UseSystemPasswordChar = false;
      }
      else {
        comTxtCmnPassword.UseSystemPasswordChar = true;
      }
    }
    #endregion

    #region presentation

    /// <summary>
    /// Stores the presentation settings in appConfig.Presentation and also copies the same values
    /// into the static SfpWebPresentation properties. restart stays false, so saving raises
    /// configChanged.
    /// </summary>
    private void btnExtRes_Click(object sender, EventArgs e) {
      try {
        Boolean restart = false;

        appConfig.Presentation.DataRefreshInterval = (Int32)numPrefResInterval.Value;
        appConfig.Presentation.PageScrollInterval = (Int32)numPrefScrollInt.Value;
        appConfig.Presentation.IncludeApen = chkPrefResApen.Checked;
        appConfig.Presentation.IncludeMest = chkPrefResMest.Checked;
        appConfig.Presentation.IncludeLag = chkPrefResLag.Checked;
        appConfig.Presentation.IncludeStevneInfo = chkPrefResStevneInfo.Checked;
        appConfig.Presentation.IncludeFNameFirst = chkPrefResfNameFirst.Checked;
        appConfig.Presentation.IncludeArrangement = chkPrefVisArrangement.Checked;
        appConfig.Presentation.IncludeProfImg = chkPrefProfilering.Checked;
        appConfig.Presentation.StartLagAge = (int)numPrefStartLagAge.Value;
        appConfig.Presentation.PageRollSpeed = (Int32)numPrefRollSpeed.Value;
        appConfig.Presentation.PageScroll = radPrefResPageview.Checked;

        SfpView.GUI.SfpWebPresentation.StevneId = stevneId;
        SfpView.GUI.SfpWebPresentation.ArrId = arrId;
        SfpView.GUI.SfpWebPresentation.ShowArrangement = chkPrefVisArrangement.Checked;
        SfpView.GUI.SfpWebPresentation.PageScrollInterval = (int)numPrefScrollInt.Value;
        SfpView.GUI.SfpWebPresentation.PageUpdateInterval = (int)numPrefResInterval.Value;
        SfpView.GUI.SfpWebPresentation.ShowOpen = chkPrefResApen.Checked;
        SfpView.GUI.SfpWebPresentation.ShowMest = chkPrefResMest.Checked;
        SfpView.GUI.SfpWebPresentation.ShowLag = chkPrefResLag.Checked;
        SfpView.GUI.SfpWebPresentation.ShowHeader = chkPrefResStevneInfo.Checked;
        SfpView.GUI.SfpWebPresentation.ShowFirstNameFirst = chkPrefResfNameFirst.Checked;
        SfpView.GUI.SfpWebPresentation.ShowProfileImg = chkPrefProfilering.Checked;
        SfpView.GUI.SfpWebPresentation.StartLagAge = (int)numPrefStartLagAge.Value;
        SfpView.GUI.SfpWebPresentation.PageRollSpeed = (int)numPrefRollSpeed.Value;
        // Page view maps to ScrollType.SbNone and roll view to ScrollType.HorRoll; PageScroll
        // stores the same choice as a bool.
        SfpView.GUI.SfpWebPresentation.PageScrollType = radPrefResPageview.Checked ? SfpView.ScrollType.SbNone : SfpView.ScrollType.HorRoll;

        
        saveConf(restart);
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    private void PrefBtnPrefCancel_Click(object sender, EventArgs e) {
      applyExtResConf();
    }

    /// <summary>
    /// A stored value outside a NumericUpDown's Minimum/Maximum throws on assignment. The remaining
    /// fields of this section then keep their previous values, and the error is logged.
    /// </summary>
    private void applyExtResConf() {
      try {
        numPrefResInterval.Value = appConfig.Presentation.DataRefreshInterval;
        numPrefScrollInt.Value = appConfig.Presentation.PageScrollInterval;
        chkPrefResApen.Checked = appConfig.Presentation.IncludeApen;
        chkPrefResMest.Checked = appConfig.Presentation.IncludeMest;
        chkPrefResLag.Checked = appConfig.Presentation.IncludeLag;
        chkPrefResStevneInfo.Checked = appConfig.Presentation.IncludeStevneInfo;
        chkPrefResfNameFirst.Checked = appConfig.Presentation.IncludeFNameFirst;
        chkPrefVisArrangement.Checked = appConfig.Presentation.IncludeArrangement;
        chkPrefProfilering.Checked = appConfig.Presentation.IncludeProfImg;
        numPrefRollSpeed.Value = appConfig.Presentation.PageRollSpeed;
        numPrefStartLagAge.Value = appConfig.Presentation.StartLagAge;
        // Both radios are set explicitly, and only the box for the chosen mode is enabled: the
        // scroll interval for page view, the roll speed for roll view.
        radPrefResPageview.Checked = appConfig.Presentation.PageScroll;
        radPrefResRollview.Checked = !appConfig.Presentation.PageScroll;
        if (appConfig.Presentation.PageScroll) {
          numPrefScrollInt.Enabled = true;
          numPrefRollSpeed.Enabled = false;
        }
        else {
          numPrefScrollInt.Enabled = false;
          numPrefRollSpeed.Enabled = true;
        }
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Both radios raise CheckedChanged when the choice moves, so each handler acts only for the
    /// radio that became checked.
    /// </summary>
    private void radPrefResPageview_CheckedChanged(object sender, EventArgs e) {
      if (radPrefResPageview.Checked) {
        numPrefScrollInt.Enabled = true;
        numPrefRollSpeed.Enabled = false;
      }
    }

    private void radPrefResRollview_CheckedChanged(object sender, EventArgs e) {
      if (radPrefResRollview.Checked) {
        numPrefScrollInt.Enabled = false;
        numPrefRollSpeed.Enabled = true;
      }
    }

    #endregion

    #region smtp

    /// <summary>
    /// Validation runs only while e-mail is activated, so an inactive setup can be saved with empty
    /// fields. The address needs at least 4 characters and an '@'. With user/password auth, the
    /// server and user also need at least 4 characters. For example, "a@b" fails on length and
    /// "abcd" fails on the missing '@'.
    /// </summary>
    private void btnEmail_Click(object sender, EventArgs e) {
      try {
        Boolean restart = false;

        if (emailChkActivate.Checked) {
          if (emailTxtEmail.Text.Length == 0) {
            MessageBox.Show("Du må angi en e-postadresse.");
            return;
          }
          if (emailTxtEmail.Text.Length < 4 || !emailTxtEmail.Text.Contains("@")) {
            MessageBox.Show(emailTxtEmail.Text + " er ikke en gyldig e-postadresse.");
            return;
          }
          if (emailRadAuthUserPass.Checked) {
            if (emailTxtServer.Text.Length == 0) {
              MessageBox.Show("Du må angi en server adresse.");
              return;
            }
            if (emailTxtServer.Text.Length < 4) {
              MessageBox.Show(emailTxtServer.Text + " er ikke en gyldig adresse.");
              return;
            }
            if (emailTxtUser.Text.Length == 0) {
              MessageBox.Show("Du må angi en e-postadresse.");
              return;
            }
            if (emailTxtUser.Text.Length < 4) {
              MessageBox.Show(emailTxtEmail.Text + " er ikke en gyldig e-postadresse.");
              return;
            }
          }
        }

        // User and password are stored encrypted; server, sender address and name are trimmed.
        appConfig.Email.Active = emailChkActivate.Checked;
        appConfig.Email.AccountUser = Util.StringCipher.Encrypt(emailTxtUser.Text, Globals.WcfCipherKey);
        appConfig.Email.AccountPassword = Util.StringCipher.Encrypt(emailTxtPwd.Text, Globals.WcfCipherKey);
        appConfig.Email.Server = emailTxtServer.Text.Trim();
        appConfig.Email.Port = (Int32)emailNumPort.Value;
        appConfig.Email.FromEmail = emailTxtEmail.Text.Trim();
        appConfig.Email.Name = emailTxtName.Text.Trim();

        // Security falls back to None when none of the other three radios is checked.
        if (emailRadSecAuto.Checked)
          appConfig.Email.SmtpSecurity = EmailSmtpSecurity.Auto;
        else if (emailRadSecTls.Checked)
          appConfig.Email.SmtpSecurity = EmailSmtpSecurity.TLS;
        else if (emailRadSecSsl.Checked)
          appConfig.Email.SmtpSecurity = EmailSmtpSecurity.SSL;
        else
          appConfig.Email.SmtpSecurity = EmailSmtpSecurity.None;

        // Any auth choice other than user/password is stored as OAuth2_Gmail.
        if (emailRadAuthUserPass.Checked)
          appConfig.Email.AuthMethod = EmailSmtpAuth.UserPass;
        else
          appConfig.Email.AuthMethod = EmailSmtpAuth.OAuth2_Gmail;

        saveConf(restart);
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    private void EmailBtnPrefCancel_Click(object sender, EventArgs e) {
      applyEmailConf();
    }

    private void applyEmailConf() {
      try {
        emailChkActivate.Checked = appConfig.Email.Active;
        setEmailStatus(emailChkActivate.Checked);
        
        emailTxtServer.Text = appConfig.Email.Server;
        emailNumPort.Value = appConfig.Email.Port;
        emailTxtEmail.Text = appConfig.Email.FromEmail;
        emailTxtName.Text = appConfig.Email.Name;
        // The four security radios are set explicitly. Any stored value other than Auto, TLS or
        // SSL shows as None.
        if (appConfig.Email.SmtpSecurity == EmailSmtpSecurity.Auto) {
          emailRadSecAuto.Checked = true;
          emailRadSecTls.Checked = false;
          emailRadSecSsl.Checked = false;
          emailRadSecNone.Checked = false;
        }
        else if (appConfig.Email.SmtpSecurity == EmailSmtpSecurity.TLS) {
          emailRadSecAuto.Checked = false;
          emailRadSecTls.Checked = true;
          emailRadSecSsl.Checked = false;
          emailRadSecNone.Checked = false;
        }
        else if (appConfig.Email.SmtpSecurity == EmailSmtpSecurity.SSL) {
          emailRadSecAuto.Checked = false;
          emailRadSecTls.Checked = false;
          emailRadSecSsl.Checked = true;
          emailRadSecNone.Checked = false;
        }
        else {
          emailRadSecAuto.Checked = false;
          emailRadSecTls.Checked = false;
          emailRadSecSsl.Checked = false;
          emailRadSecNone.Checked = true;
        }
        if (appConfig.Email.AuthMethod == EmailSmtpAuth.UserPass) {
          emailRadAuthUserPass.Checked = true;
          emailRadAuthOauth2_Gmail.Checked = false;
        }
        else {
          emailRadAuthUserPass.Checked = false;
          emailRadAuthOauth2_Gmail.Checked = true;
        }
        // Decrypted only when something is stored; a blank stored value leaves the box text as it
        // was.
        if (!string.IsNullOrWhiteSpace(appConfig.Email.AccountUser))
          emailTxtUser.Text =  Util.StringCipher.Decrypt(appConfig.Email.AccountUser, Globals.WcfCipherKey);
        if (!string.IsNullOrWhiteSpace(appConfig.Email.AccountPassword))
          emailTxtPwd.Text = Util.StringCipher.Decrypt(appConfig.Email.AccountPassword, Globals.WcfCipherKey);
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// With active false, every e-mail control is disabled. With active true, the address and name
    /// are enabled and the auth radio decides the rest: user/password enables the SMTP fields and
    /// the test button and disables the Gmail buttons, while OAuth does the opposite.
    /// </summary>
    private void setEmailStatus(Boolean active) {
      if (active) {
        emailTxtEmail.Enabled = true;
        emailTxtName.Enabled = true;
        emailRadAuthUserPass.Enabled = true;
        emailRadAuthOauth2_Gmail.Enabled = true;
        if (emailRadAuthUserPass.Checked) {
          emailBtnLogOff_Gmail.Enabled = false;
          emailBtnLogOn_Gmail.Enabled = false;
          emailBtnTest.Enabled = true;
          emailChkShowPwd.Enabled = true;
          emailTxtUser.Enabled = true;
          emailTxtPwd.Enabled = true;
          emailTxtServer.Enabled = true;
          emailNumPort.Enabled = true;
          emailRadSecAuto.Enabled = true;
          emailRadSecNone.Enabled = true;
          emailRadSecSsl.Enabled = true;
          emailRadSecTls.Enabled = true;
        }
        else {
          emailBtnLogOff_Gmail.Enabled = true;
          emailBtnLogOn_Gmail.Enabled = true;
          emailBtnTest.Enabled = false;
          emailChkShowPwd.Enabled = false;
          emailRadSecAuto.Enabled = false;
          emailRadSecTls.Enabled = false;
          emailRadSecSsl.Enabled = false;
          emailRadSecNone.Enabled = false;
          emailNumPort.Enabled = false;
          emailTxtPwd.Enabled = false;
          emailTxtServer.Enabled = false;
          emailTxtUser.Enabled = false;
        }
      }
      else {
        emailTxtEmail.Enabled = false;
        emailTxtName.Enabled = false;
        emailBtnTest.Enabled = false;
        emailRadAuthUserPass.Enabled = false;
        emailRadAuthOauth2_Gmail.Enabled = false;
        emailBtnLogOff_Gmail.Enabled = false;
        emailBtnLogOn_Gmail.Enabled = false;
        emailChkShowPwd.Enabled = false;
        emailRadSecAuto.Enabled = false;
        emailRadSecTls.Enabled = false;
        emailRadSecSsl.Enabled = false;
        emailRadSecNone.Enabled = false;
        emailNumPort.Enabled = false;
        emailTxtPwd.Enabled = false;
        emailTxtServer.Enabled = false;
        emailTxtUser.Enabled = false;
      }
    }
    /// <summary>
    /// Toggles masking of the e-mail password box.
    /// </summary>
    private void emailChkShowPwd_CheckedChanged(object sender, EventArgs e) {
      if (emailChkShowPwd.Checked) {
        emailTxtPwd.UseSystemPasswordChar = false;
      }
      else {
        emailTxtPwd.UseSystemPasswordChar = true;
      }
    }

 
    private void emailChkActivate_CheckedChanged(object sender, EventArgs e) {
      setEmailStatus(emailChkActivate.Checked);
    }

    /// <summary>
    /// Swaps between the SMTP fields and the Gmail buttons in the same way setEmailStatus does for
    /// an active setup.
    /// </summary>
    private void emailRadAuthUserPass_CheckedChanged(object sender, EventArgs e) {
      if (emailRadAuthUserPass.Checked) {
        emailChkShowPwd.Enabled = true;
        emailTxtUser.Enabled = true;
        emailTxtPwd.Enabled = true;
        emailTxtServer.Enabled = true;
        emailNumPort.Enabled = true;
        emailRadSecAuto.Enabled = true;
        emailRadSecNone.Enabled = true;
        emailRadSecSsl.Enabled = true;
        emailRadSecTls.Enabled = true;
        emailBtnTest.Enabled = true;
        emailBtnLogOff_Gmail.Enabled = false;
        emailBtnLogOn_Gmail.Enabled = false;
      }
      else {
        emailChkShowPwd.Enabled = false;
        emailTxtUser.Enabled = false;
        emailTxtPwd.Enabled = false;
        emailTxtServer.Enabled = false;
        emailNumPort.Enabled = false;
        emailRadSecAuto.Enabled = false;
        emailRadSecNone.Enabled = false;
        emailRadSecSsl.Enabled = false;
        emailRadSecTls.Enabled = false;
        emailBtnTest.Enabled = false;
        emailBtnLogOff_Gmail.Enabled = true;
        emailBtnLogOn_Gmail.Enabled = true;
      }
    }
    /// <summary>
    /// Applies the same validation as btnEmail_Click, then builds a temporary TelleBex.Email from
    /// the form and tests it through EmailKit; appConfig is not changed. Credentials are encrypted
    /// exactly as btnEmail_Click stores them, so the test receives the same form a saved config
    /// would hold.
    /// </summary>
    private void emailBtnTest_Click(object sender, EventArgs e) {
      try {
        if (emailChkActivate.Checked) {
          if (emailTxtEmail.Text.Length == 0) {
            MessageBox.Show("Du må angi en e-postadresse.");
            return;
          }
          if (emailTxtEmail.Text.Length < 4 || !emailTxtEmail.Text.Contains("@")) {
            MessageBox.Show(emailTxtEmail.Text + " er ikke en gyldig e-postadresse.");
            return;
          }
          if (emailRadAuthUserPass.Checked) {
            if (emailTxtServer.Text.Length == 0) {
              MessageBox.Show("Du må angi en server adresse.");
              return;
            }
            if (emailTxtServer.Text.Length < 4) {
              MessageBox.Show(emailTxtServer.Text + " er ikke en gyldig adresse.");
              return;
            }
            if (emailTxtUser.Text.Length == 0) {
              MessageBox.Show("Du må angi en e-postadresse.");
              return;
            }
            if (emailTxtUser.Text.Length < 4) {
              MessageBox.Show(emailTxtEmail.Text + " er ikke en gyldig e-postadresse.");
              return;
            }
          }
        }

        TelleBex.Email email = new TelleBex.Email();
        email.AccountUser = Util.StringCipher.Encrypt(emailTxtUser.Text, Globals.WcfCipherKey);
        email.AccountPassword = Util.StringCipher.Encrypt(emailTxtPwd.Text, Globals.WcfCipherKey);
        email.Server = emailTxtServer.Text.Trim();
        email.Port = (Int32)emailNumPort.Value;
        email.FromEmail = emailTxtEmail.Text.Trim();
        if (emailRadSecAuto.Checked)
          email.SmtpSecurity = EmailSmtpSecurity.Auto;
        else if (emailRadSecTls.Checked)
          email.SmtpSecurity = EmailSmtpSecurity.TLS;
        else if (emailRadSecSsl.Checked)
          email.SmtpSecurity = EmailSmtpSecurity.SSL;
        else
          email.SmtpSecurity = EmailSmtpSecurity.None;
        if (emailRadAuthUserPass.Checked)
          email.AuthMethod = EmailSmtpAuth.UserPass;
        else
          email.AuthMethod = EmailSmtpAuth.OAuth2_Gmail;
        
        Cursor.Current = Cursors.WaitCursor;

        string message;
        EmailKit kit = new EmailKit();
        // On failure, the message filled in by testConnection is shown as a warning.
        if (kit.testConnection(email, out message)) {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Tilkoblingen var vellykket.");
        } else {
          Cursor.Current = Cursors.Default;
          MessageBox.Show(message, "Feil ved tilkobling", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      catch (Exception ex) {
        Cursor.Current = Cursors.Default;
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Starts the Gmail OAuth login for the address in the box, without the address checks the
    /// other e-mail handlers make.
    /// </summary>
    private void emailBtnLogOn_Gmail_Click(object sender, EventArgs e) {
      try {
        Cursor.Current = Cursors.WaitCursor;

        string message;
        EmailKit kit = new EmailKit();
        if (kit.logInOAuth(emailTxtEmail.Text, out message)) {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Innloggingen var vellykket.");
        }
        else {
          Cursor.Current = Cursors.Default;
          MessageBox.Show(message, "Feil ved innloggingen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      catch (Exception ex) {
        Cursor.Current = Cursors.Default;
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// With e-mail active, the address is checked as in btnEmail_Click. Nothing happens when
    /// EmailKit reports no login for that address; otherwise the user must confirm before
    /// logOutOAuth runs. appConfig is not changed.
    /// </summary>
    private void emailBtnLogOff_Gmail_Click(object sender, EventArgs e) {
      try {
        if (emailChkActivate.Checked) {
          if (emailTxtEmail.Text.Length == 0) {
            MessageBox.Show("Du må angi en e-postadresse.");
            return;
          }
          if (emailTxtEmail.Text.Length < 4 || !emailTxtEmail.Text.Contains("@")) {
            MessageBox.Show(emailTxtEmail.Text + " er ikke en gyldig e-postadresse.");
            return;
          }
        }

        if (!EmailKit.loggedIn(emailTxtEmail.Text))
          return;

        if (MessageBox.Show("Om du logger ut fra Gmail, må du logge inn på nytt for å få tilgang tjenesten.\r\n\r\nVil du logge ut?", "Logge ut fra Gmail?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
          // An empty address skips the logout even after confirmation, which can happen when
          // e-mail is inactive.
          if (!emailTxtEmail.Text.Equals(string.Empty)) {
            Cursor.Current = Cursors.WaitCursor;
            string message;
            EmailKit kit = new EmailKit();
            if (kit.logOutOAuth(emailTxtEmail.Text, out message)) {
              Cursor.Current = Cursors.Default;
              MessageBox.Show("Utloggingen var vellykket.");
            }
            else {
              Cursor.Current = Cursors.Default;
              MessageBox.Show( message, "Feil ved utloggingen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
          }
        }
      }
      catch (Exception ex) {
        Cursor.Current = Cursors.Default;
        errorLog(ex.ToString());
      }
    }
    #endregion

    #region backup

    /// <summary>
    /// A Drive backup needs a chosen folder, so an empty dbDriveFolderId stops the save.
    /// </summary>
    private void btnBackup_Click(object sender, EventArgs e) {
      try {
        Boolean restart = false;

        if (dbChkGoogleDrive.Checked && dbDriveFolderId.Equals(string.Empty)) {
          MessageBox.Show("Valgt mappe for Google Drive er ugyldig.");
          return;
        }

        appConfig.Backup.Interval = (Int32)numDbBkpInterval.Value;
        appConfig.Backup.MaxFiles = (Int32)numDbMaxFiles.Value;

        // When the folder differs from the stored one, the stored file Id is cleared and Version
        // is reset to "0" before the new folder is written. This stops values kept for the old
        // folder from carrying over.
        if (!appConfig.DbDrive.Parent.Equals(dbDriveFolderId)) {
          appConfig.DbDrive.Id = string.Empty;
          appConfig.DbDrive.Version = "0";
        }
        appConfig.DbDrive.Active = dbChkGoogleDrive.Checked;
        // Path is the label text shown to the user; Parent is the folder id.
        appConfig.DbDrive.Path = dbLblGoogleDrive.Text;
        appConfig.DbDrive.Parent = dbDriveFolderId;

        saveConf(restart);
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    private void DbBtnPrefCancel_Click(object sender, EventArgs e) {
      applyBackupConf();
    }

    /// <summary>
    /// Also restores dbDriveFolderId from config, so cancelling drops a folder that was picked in
    /// the browse dialog but not saved.
    /// </summary>
    private void applyBackupConf() {
      try {
        numDbBkpInterval.Value = appConfig.Backup.Interval;
        numDbMaxFiles.Value = appConfig.Backup.MaxFiles;
        dbChkGoogleDrive.Checked = appConfig.DbDrive.Active;
        dbLblGoogleDrive.Text = appConfig.DbDrive.Path;
        // The three Drive buttons follow the checkbox, as in dbChkGoogleDrive_CheckedChanged.
        dbBtnGoogleDrive.Enabled = dbChkGoogleDrive.Checked;
        dbBtnGoogleDriveLogOut.Enabled = dbChkGoogleDrive.Checked;
        dbBtnGoogleDriveLogIn.Enabled = dbChkGoogleDrive.Checked;

        dbDriveFolderId = appConfig.DbDrive.Parent;
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    private void dbChkGoogleDrive_CheckedChanged(object sender, EventArgs e) {
      if (dbChkGoogleDrive.Checked) {
        dbBtnGoogleDrive.Enabled = true;
        dbBtnGoogleDriveLogOut.Enabled = true;
        dbBtnGoogleDriveLogIn.Enabled = true;
      }
      else {
        dbBtnGoogleDrive.Enabled = false;
        dbBtnGoogleDriveLogOut.Enabled = false;
        dbBtnGoogleDriveLogIn.Enabled = false;
      }
    }

    /// <summary>
    /// Takes the folder only when the browse dialog sets confSet. It stays in dbDriveFolderId and
    /// the label until btnBackup_Click saves it.
    /// </summary>
    private void dbBtnGoogleDrive_Click(object sender, EventArgs e) {
      try {
        SfpBrowseDrive dlgSfpBrowseDrive = new SfpBrowseDrive();
        dlgSfpBrowseDrive.ShowDialog();
        if (dlgSfpBrowseDrive.confSet) {
          dbDriveFolderId = dlgSfpBrowseDrive.folderId;
          dbLblGoogleDrive.Text = dlgSfpBrowseDrive.path;
        }
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Google Drive OAuth login; appConfig is not changed.
    /// </summary>
    private void dbBtnGoogleDriveLogIn_Click(object sender, EventArgs e) {
      try {
        Cursor.Current = Cursors.WaitCursor;

        string message;
        if (GoogleDrive.logInOAuth(out message)) {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Innloggingen var vellykket.");
        }
        else {
          Cursor.Current = Cursors.Default;
          MessageBox.Show(message, "Feil ved innloggingen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      catch (Exception ex) {
        Cursor.Current = Cursors.Default;
        errorLog(ex.ToString());
      }

    }

    /// <summary>
    /// Returns without asking when not logged in. After a confirmed, successful logout, the Drive
    /// settings are cleared in appConfig, the form and dbDriveFolderId, then saved directly through
    /// confHandle, so neither configChanged nor applicationRestart is raised. A failed logout
    /// leaves everything as it was.
    /// </summary>
    private void dbBtnGoogleDriveLogOut_Click(object sender, EventArgs e) {
      try {
        if (!GoogleDrive.loggedIn())
          return;

        if (MessageBox.Show("Om du logger ut fra Google Drive, må du logge inn på nytt for å få tilgang tjenesten.\r\n\r\nVil du logge ut?", "Logge ut fra Google Drive?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
          Cursor.Current = Cursors.WaitCursor;

          string message;
          if (GoogleDrive.logOutOAuth(out message)) {
            appConfig.DbDrive.Active = false;
            appConfig.DbDrive.Path = string.Empty;
            appConfig.DbDrive.Parent = string.Empty;
            dbDriveFolderId = string.Empty;
            dbLblGoogleDrive.Text = string.Empty;
            dbChkGoogleDrive.Checked = false;
            confHandle.saveConfig(appConfig);
            Cursor.Current = Cursors.Default;
            MessageBox.Show("Utloggingen var vellykket.");
          }
          else {
            Cursor.Current = Cursors.Default;
            MessageBox.Show(message, "Feil ved utloggingen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
        }
      }
      catch (Exception ex) {
        Cursor.Current = Cursors.Default;
        errorLog(ex.ToString());
      }
    }

    #endregion

    #region misc

    /// <summary>
    /// Saves the two flags and clears LogoImgPath. The logo image itself is not read from the form
    /// here; it is whatever btnPrefSelectLogoPath_Click or btnPrefDeleteLogoPath_Click last put in
    /// appConfig.General.logo.
    /// </summary>
    private void btnMisc_Click(object sender, EventArgs e) {
      try {
        Boolean restart = false;

        appConfig.General.MlSupportActive = chkMlActive.Checked;
        appConfig.General.AutoUpdateCheck = chkAutoUpdateCheck.Checked;
        appConfig.General.LogoImgPath = string.Empty;

        saveConf(restart);
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    private void MiscBtnPrefCancel_Click(object sender, EventArgs e) {
      applyMiscConf();
    }

    private void applyMiscConf() {
      try {
        chkMlActive.Checked = appConfig.General.MlSupportActive;
        chkAutoUpdateCheck.Checked = appConfig.General.AutoUpdateCheck;
        // A null logo leaves the picture box as it is.
        if (appConfig.General.logo != null)
          miscPictLogo1.Image = appConfig.General.logo;
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Only PNG files are offered. The image is loaded through GraphicsMod.getImage at
    /// Globals.LogoImgWidth by Globals.LogoImgHeight and assigned to appConfig.General.logo at
    /// once; it is only saved when a later save of the config runs.
    /// </summary>
    private void btnPrefSelectLogoPath_Click(object sender, EventArgs e) {
      try {
        OpenFileDialog dlgOpenLogo = new OpenFileDialog();
        dlgOpenLogo.InitialDirectory = WelveVio.Globals.AppPath;
        dlgOpenLogo.Filter = "Bilder (*.png)|*.png;";
        DialogResult res = dlgOpenLogo.ShowDialog();
        if (res != DialogResult.OK)
          return;
        if (!dlgOpenLogo.CheckFileExists)
          return;
        Util.GraphicsMod gMod = new Util.GraphicsMod();
        appConfig.General.logo = gMod.getImage(dlgOpenLogo.FileName, Globals.LogoImgWidth, Globals.LogoImgHeight);
        if (appConfig.General.logo != null) {
          miscPictLogo1.Image = appConfig.General.logo;
        }
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

    /// <summary>
    /// Clears the logo in the form and in appConfig. As with selection, the change is kept only
    /// after a later save of the config.
    /// </summary>
    private void btnPrefDeleteLogoPath_Click(object sender, EventArgs e) {
      try {
        miscPictLogo1.Image = null;
        appConfig.General.logo = null;
        appConfig.General.LogoImgPath = string.Empty;
      }
      catch (Exception ex) {
        errorLog(ex.ToString());
      }
    }

 
    #endregion
  }
}
