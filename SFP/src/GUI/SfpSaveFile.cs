/*
 * Backs a four-tab tool window that turns one meet's data into files and e-mails. It can produce
 * whole result lists as a PDF or spreadsheet exports, one participant's results as a PDF or a zip
 * of PDFs, a participant list spreadsheet, and a yearly prize overview as a spreadsheet, one PDF,
 * or one PDF per club. The constructor takes the caller's database proxy, binding data, meet id,
 * exporter and config, binds the combo boxes and shows or hides the e-mail controls from the
 * config. Format radio buttons and recipient check boxes keep the include and send controls
 * enabled or disabled through their change handlers. Each save or send handler fetches data from
 * the proxy, names the file, renders HTML through SfpView or CreateHtml and converts it with
 * CreatePdf, or calls Export for spreadsheets, and mails through EmailKit with attachments written
 * under Globals.DirTmpPath.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Reflection;

using WelveVio;
using PelvaRa;
using NorveRo;
using TelleBex;
using SfpDbWcfProxy;
using SyneTro;
using AlleRex;
using SfpView;
using PrizeReportData = NorveRo.ReportStructure.PrizeReportData;
using KlubbPrizeReport = NorveRo.ReportStructure.KlubbPrizeReport;


namespace SFP.GUI
{
    public partial class SfpSaveFile : Form
    {
        /// <summary>
        /// Static, so every open instance of this dialog raises to the same subscribers;
        /// sendInfoMsg and sendErrorMsg raise them with one string and do nothing when nobody has
        /// subscribed.
        /// </summary>
        public static event message sendInfo;
        public static event message sendError;


        /// <summary>
        /// Database proxy supplied by the caller; the constructor hands this same proxy to the
        /// SfpView and CreateHtml instances it builds.
        /// </summary>
        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;
        private AlleRex.Format format;
        /// <summary>
        /// Spreadsheet exporter from the caller, used for the results table, the NorgesFelt sheet,
        /// the prize list and the participant list.
        /// </summary>
        private AlleRex.Export export;
        /// <summary>
        /// Builds the HTML for individual results and for the prize reports, whole and per club.
        /// </summary>
        private SfpView.SfpView view;
        /// <summary>
        /// Builds the HTML for whole result lists; in this class its output is always passed
        /// straight to pdf.convertHtmlToPdf.
        /// </summary>
        private SfpView.CreateHtml html;
        /// <summary>
        /// Converts HTML to a PDF file and returns false when the file cannot be written; the
        /// handlers either report such a file to the user or leave it out.
        /// </summary>
        private SfpView.CreatePdf pdf;
        /// <summary>
        /// Id of the meet this dialog works on, set once in the constructor and used for every
        /// results, participant and list lookup. The prize tab does not use it and works by the
        /// year chosen in cmboPremYear.
        /// </summary>
        private int stevneId;
        /// <summary>
        /// Holds the lists behind the three combo boxes; this form binds to them and asks bind to
        /// reload them for the chosen meet and participant.
        /// </summary>
        private CmnBindData bind;
        /// <summary>
        /// Sends every e-mail; each call gets the Email section of appConfig and reports failure
        /// through an out message.
        /// </summary>
        private EmailKit email;
        /// <summary>
        /// Read for the logo path, whether ML support is active, and whether e-mail is active and
        /// how it is set up.
        /// </summary>
        private Config appConfig;

        /// <summary>
        /// Must be given a usable stevneId, because the constructor at once loads the participants
        /// and their events for it.
        /// </summary>
        public SfpSaveFile(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, ref CmnBindData bind, int stevneId, ref AlleRex.Export export, ref Config appConfig)
        {
            // Runs first because every statement below uses the controls it creates.
            InitializeComponent();
            
            this.appConfig = appConfig;
            this.dbClient = dbClient;
            this.stevneId = stevneId;
            this.export = export;
            this.bind = bind;
            // The helper objects for formatting, views, HTML, PDF and mail are created per dialog
            // instance, not shared.
            this.format = new Format();
            this.view = new SfpView.SfpView(ref dbClient);
            this.html = new CreateHtml(ref dbClient);
            this.pdf = new CreatePdf();
            this.email = new EmailKit();

            // Init Premielister combobox
            cmboPremYear.DisplayMember = "Name";
            // DataSource is set after DisplayMember and ValueMember, so the box binds with both
            // already known. SelectedValue then yields the Value member, which the prize handlers
            // cast to int as the year.
            cmboPremYear.ValueMember = "Value";
            cmboPremYear.DataSource = bind.StYearLagreList;
            // Init indResultater combobox
            cmbIndDeltaker.DisplayMember = "Name";
            cmbIndDeltaker.ValueMember = "Value";
            // SelectedValue of this box is cast to int as the participant id in initCmbResOvelse
            // and in both individual-result handlers.
            cmbIndDeltaker.DataSource = bind.DeltakerLagreList;
            cmbIndOvelse.DisplayMember = "Name";
            cmbIndOvelse.ValueMember = "Value";
            // Event list for the chosen participant; its SelectedValue is the id passed to
            // createIndResult when a single event is saved or sent.
            cmbIndOvelse.DataSource = bind.ResLagreList;
            // Called only after the bindings are in place, and before initCmbResOvelse, which
            // depends on a participant being selected; with no participant selected the event list
            // is cleared instead.
            bind.initDeltakerLagre(this.stevneId);
            this.initCmbResOvelse();

            // The exclude-target option is offered only with ML support on, where it starts
            // unchecked. With ML support off the box is hidden but kept checked, so
            // createIndResult always gets true for that argument.
            if (appConfig.General.MlSupportActive)
            {
                this.chkIndExclTarget.Visible = true;
                this.chkIndExclTarget.Checked = false;
            }
            else
            {
                this.chkIndExclTarget.Visible = false;
                this.chkIndExclTarget.Checked = true;
            }

            // With e-mail off, the recipient panel on the results tab and the send controls on the
            // other tabs are hidden. The format handlers below touch the e-mail controls only when
            // e-mail is active, so the hidden ones are left alone.
            if (appConfig.Email.Active)
            {//Show buttons for send e-mail op resultater
                this.btnPremieSend.Visible = true;
                this.btnIndSend.Visible = true;
                this.chkIndSendEmailMessage.Visible = true;
                this.panelEmail.Visible = true;
            }
            else
            {//Hide buttons for send e-mail op resultater
                this.btnPremieSend.Visible = false;
                this.btnIndSend.Visible = false;
                this.chkIndSendEmailMessage.Visible = false;
                this.panelEmail.Visible = false;
            }
        }

        /// <summary>
        /// The spreadsheet exports take none of the include options, so each non-PDF format handler
        /// clears and locks all four include boxes when its button becomes checked; nothing happens
        /// when it becomes unchecked. Mailing always sends the PDF list, so with e-mail active the
        /// send button and all recipient options are locked as well. The designer creates
        /// radXmlNordic hidden.
        /// </summary>
        private void RadXmlNordic_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radXmlNordic.Checked)
            {
                this.chkApen.Checked = false;
                this.chkApen.Enabled = false;
                this.chkLag.Checked = false;
                this.chkLag.Enabled = false;
                this.chkMest.Checked = false;
                this.chkMest.Enabled = false;
                this.chkStevneInfo.Checked = false;
                this.chkStevneInfo.Enabled = false;

                // Guarded because with e-mail off these controls sit in the hidden panel.
                if (this.appConfig.Email.Active)
                {
                    this.btnResSend.Enabled = false;
                    this.chkSendToAllDeltakere.Enabled = false;
                    this.chkSendToAllKretser.Enabled = false;
                    this.chkSendToAllKlubber.Enabled = false;
                    this.chkSendEmailMessage.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Same effect as RadXmlNordic_CheckedChanged, for the NorgesFelt button.
        /// </summary>
        private void radXmlNf_CheckedChanged(object sender, EventArgs e)
        {
            if (radXmlNf.Checked)
            {
                this.chkApen.Checked = false;
                this.chkApen.Enabled = false;
                this.chkLag.Checked = false;
                this.chkLag.Enabled = false;
                this.chkMest.Checked = false;
                this.chkMest.Enabled = false;
                this.chkStevneInfo.Checked = false;
                this.chkStevneInfo.Enabled = false;
                if (this.appConfig.Email.Active)
                {
                    this.btnResSend.Enabled = false;
                    this.chkSendToAllDeltakere.Enabled = false;
                    this.chkSendToAllKretser.Enabled = false;
                    this.chkSendToAllKlubber.Enabled = false;
                    this.chkSendEmailMessage.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Same effect as RadXmlNordic_CheckedChanged, for the results table button.
        /// </summary>
        private void RadXlsx_CheckedChanged(object sender, EventArgs e)
        {
            if (radXlsx.Checked)
            {
                this.chkApen.Checked = false;
                this.chkApen.Enabled = false;
                this.chkLag.Checked = false;
                this.chkLag.Enabled = false;
                this.chkMest.Checked = false;
                this.chkMest.Enabled = false;
                this.chkStevneInfo.Checked = false;
                this.chkStevneInfo.Enabled = false;
                if (this.appConfig.Email.Active)
                {
                    this.btnResSend.Enabled = false;
                    this.chkSendToAllDeltakere.Enabled = false;
                    this.chkSendToAllKretser.Enabled = false;
                    this.chkSendToAllKlubber.Enabled = false;
                    this.chkSendEmailMessage.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Runs on every change of radPdf, whether it becomes checked or unchecked, and always
        /// turns all four include boxes back on, checked and enabled. The other format handlers
        /// clear them when their own button becomes checked.
        /// </summary>
        private void radPdf_CheckedChanged(object sender, EventArgs e)
        {
            this.chkApen.Checked = true;
            this.chkApen.Enabled = true;
            this.chkLag.Checked = true;
            this.chkLag.Enabled = true;
            this.chkMest.Checked = true;
            this.chkMest.Enabled = true;
            this.chkStevneInfo.Checked = true;
            this.chkStevneInfo.Enabled = true;
            if (this.appConfig.Email.Active)
            {
                this.chkSendToAllDeltakere.Enabled = true;
                this.chkSendToAllKretser.Enabled = true;
                this.chkSendToAllKlubber.Enabled = true;
                this.chkSendEmailMessage.Enabled = true;
                // The send button is not simply enabled here: setEmailSendBtnStatus enables it
                // only if at least one recipient group is still checked.
                this.setEmailSendBtnStatus();
            }
        }

        /// <summary>
        /// All three recipient boxes route to the same rule in setEmailSendBtnStatus.
        /// </summary>
        private void chkSendToAllKretser_CheckedChanged(object sender, EventArgs e)
        {
            this.setEmailSendBtnStatus();
        }

        private void chkSendToAllKlubber_CheckedChanged(object sender, EventArgs e)
        {
            this.setEmailSendBtnStatus();
        }

        private void chkSendToAllDeltakere_CheckedChanged(object sender, EventArgs e)
        {
            this.setEmailSendBtnStatus();
        }

        /// <summary>
        /// Send and the attach-message option are enabled when any of the three recipient groups is
        /// checked and disabled when none is. For example, with Deltakere already off, unchecking
        /// Kretser and then Klubber disables both controls at the second change.
        /// </summary>
        private void setEmailSendBtnStatus()
        {
            if (this.chkSendToAllDeltakere.Checked || this.chkSendToAllKretser.Checked || this.chkSendToAllKlubber.Checked)
            {
                this.btnResSend.Enabled = true;
                this.chkSendEmailMessage.Enabled = true;
            }
            else
            {
                this.btnResSend.Enabled = false;
                this.chkSendEmailMessage.Enabled = false;
            }
        }

        /// <summary>
        /// Saves the whole result list in the chosen format. A missing meet stops the save with a
        /// message before any dialog is shown. Only the PDF branch uses the include boxes; the
        /// spreadsheet branches ignore them. Any exception is both logged through sendError and
        /// shown to the user in full.
        /// </summary>
        private void btnLagre_Click(object sender, EventArgs e)
        {//Lagre resultater

            try
            {
                SaveFileDialog saveResFileDialog = new SaveFileDialog();
                // The meet is read from the database on every click rather than kept from the
                // constructor.
                Stevne stevne = this.dbClient.getStevneById(this.stevneId);
                
                if (stevne == null)
                {
                    MessageBox.Show("Ingen gyldige stevner er aktivert.");
                    return;
                }
                
                // The Mesterskap box switches the three championship flags together and the Lag
                // box switches the three team flags together, so they cannot be chosen one by one
                // here. For example, Mesterskap on and Lag off gives km, dm and nm true and kmlag,
                // dmlag and nmlag false.
                bool km, dm, nm, kmlag, dmlag, nmlag;
                km = false;
                dm = false;
                nm = false;
                kmlag = false;
                dmlag = false;
                nmlag = false;
                if (this.chkMest.Checked)
                {
                    km = true;
                    dm = true;
                    nm = true;
                }
                if (this.chkLag.Checked)
                {
                    kmlag = true;
                    dmlag = true;
                    nmlag = true;
                }

                // Default name: an eight-digit yyyyMMdd date, then pelnetiaId if set, otherwise the
                // meet name with spaces turned into underscores. For example, a name of "Open Cup"
                // gives "<date>-Open_Cup". With neither set, the name is the date alone.
                if (!string.IsNullOrEmpty(stevne.pelnetiaId))
                {
                    saveResFileDialog.FileName = stevne.dato.ToString("yyyyMMdd") + "-" + stevne.pelnetiaId;
                }
                else if (!stevne.navn.Equals(String.Empty))
                {
                    saveResFileDialog.FileName = stevne.dato.ToString("yyyyMMdd") + "-" + stevne.navn.Replace(" ", "_");
                }
                else 
                {
                    saveResFileDialog.FileName = stevne.dato.ToString("yyyyMMdd");
                }
                
                // PDF is the format checked by default in the designer settings.
                if (this.radPdf.Checked)
                {
                    // The extension is appended to the default name built above, which has none
                    // yet.
                    saveResFileDialog.FileName += ".pdf";
                    saveResFileDialog.Filter = "PDF (*.pdf)|*.pdf|Alle filer (*.*)|*.*";
                    if (saveResFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        // getResults receives, in order, the Åpen box, the three championship
                        // flags, the three team flags and the meet-info box, together with fixed
                        // literals and the logo path. The program version from the executing
                        // assembly goes to the PDF writer along with the chosen path.
                        if (!this.pdf.convertHtmlToPdf(
                                this.html.getResults(
                                        this.stevneId, 
                                        false, 
                                        stevne.ArrangementId, 
                                        this.chkApen.Checked, 
                                        km, 
                                        dm,
                                        nm,
                                        kmlag, 
                                        dmlag, 
                                        nmlag,
                                        this.chkStevneInfo.Checked, 
                                        true, 
                                        false, 
                                        null,
                                        this.appConfig.General.LogoImgPath),
                                saveResFileDialog.FileName,
                                Cmn.getVersion(Assembly.GetExecutingAssembly())))
                        {
                            // Reset before the message box so the wait cursor is not left over it;
                            // the reset below covers the success path.
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Filen er åpnet i et annet program. Lukk det andre programmet og prøv på nytt.", "Filen er låst", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                        Cursor.Current = Cursors.Default;
                    }
                }
                else if (this.radXlsx.Checked)
                {
                    // The spreadsheet name replaces the default set above and uses only the year
                    // plus pelnetiaId, or "nn" when there is none. For example: "Resultat <yyyy>
                    // nn.xlsx".
                    string pelnetiaNr = string.Empty;
                    if (!string.IsNullOrEmpty(stevne.pelnetiaId))
                    {
                        pelnetiaNr = stevne.pelnetiaId;
                        saveResFileDialog.FileName = "Resultat " + stevne.dato.ToString("yyyy") + " " + pelnetiaNr + ".xlsx";
                    }
                    else
                    {
                        saveResFileDialog.FileName = "Resultat " + stevne.dato.ToString("yyyy") + " nn.xlsx";
                    }
                    saveResFileDialog.Filter = "Excel Workbook (*.xlsx)|*.xlsx|Alle filer (*.*)|*.*";
                    if (saveResFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Checked after the dialog and before the export, so a file held open
                        // elsewhere stops the save with a message instead of reaching the
                        // exporter. The PDF branch instead relies on convertHtmlToPdf returning
                        // false.
                        if (Util.Filer.IsFileLockedForWrite(new FileInfo(saveResFileDialog.FileName)))
                        {
                            MessageBox.Show("Filen er åpnet i et annet program. Lukk det andre programmet og prøv på nytt.", "Filen er låst", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        Cursor.Current = Cursors.WaitCursor;

                        // Writes the result table for the whole meet; a false return from the
                        // exporter gives a generic save-error message.
                        if (!this.export.createResultTable(this.stevneId, saveResFileDialog.FileName))
                        {
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Det oppsto en feil ved lagring av filen.");
                        }

                        Cursor.Current = Cursors.Default;
                    }
                }
                else if (this.radXmlNf.Checked)
                {
                    // Named like the results spreadsheet above, with a Norgesfelt prefix; for
                    // example "Norgesfelt <yyyy> nn.xlsx" when pelnetiaId is empty.
                    string hvNummer = string.Empty;
                    if (!string.IsNullOrEmpty(stevne.pelnetiaId))
                    {
                        hvNummer = stevne.pelnetiaId;
                        saveResFileDialog.FileName = "Norgesfelt " + stevne.dato.ToString("yyyy") + " " + hvNummer + ".xlsx";
                    }
                    else
                    {
                        saveResFileDialog.FileName = "Norgesfelt " + stevne.dato.ToString("yyyy") + " nn.xlsx";
                    }
                    saveResFileDialog.Filter = "Excel Workbook (*.xlsx)|*.xlsx|Alle filer (*.*)|*.*";
                    if (saveResFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (Util.Filer.IsFileLockedForWrite(new FileInfo(saveResFileDialog.FileName)))
                        {
                            MessageBox.Show("Filen er åpnet i et annet program. Lukk det andre programmet og prøv på nytt.", "Filen er låst", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        Cursor.Current = Cursors.WaitCursor;

                        // hvNummer stays empty when the meet has no pelnetiaId, and it is passed to the
                        // export that way.
                        if (!this.export.createNorgesFeltResults(this.stevneId, hvNummer, saveResFileDialog.FileName))
                        {
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Det oppsto en feil ved lagring av filen.");
                        }

                        Cursor.Current = Cursors.Default;
                    }
                }
            }
            catch (Exception exc)
            {
                // Unlike the other handlers, this one shows the full exception text to the user as
                // well as logging it.
                this.sendErrorMsg(exc.ToString());
                MessageBox.Show(exc.ToString());
            }
        }

        /// <summary>
        /// Mails the whole result list as one PDF to the ticked recipient groups. It fetches the
        /// meet, club, krets and participant data in one call, checks that the meet exists and has
        /// an external name, and optionally asks for a message. It then collects addresses,
        /// confirms with a dialog that defaults to No, writes the PDF to the temp folder, builds
        /// subject and body, and sends once. Every early return sends nothing.
        /// </summary>
        private void btnResSend_Click(object sender, EventArgs e)
        {
            try
            {
                //Get data
                SyneTro.CalcEmailInfoView data = this.dbClient.getCalcEmailInfoParams(this.stevneId);
                
                // A missing meet in the returned data stops the send before any prompt.
                if (data.stevne == null)
                {
                    MessageBox.Show("Ingen gyldige stevner er aktivert.");
                    return;
                }
                // The external name is required because the mail body and subject quote it.
                if (string.IsNullOrEmpty(data.stevne.mesterskapInfo))
                {
                    MessageBox.Show("Stevnet har ikke et eksternt navn!\r\nFyll ut denne informasjonen under Konfigurasjon -> Stevner, og prøv på nytt.");
                    return;
                }
                
                //Get mesage string
                string messageFromOrg = string.Empty;
                // Cancelling the message prompt cancels the whole send, not only the message.
                if (this.chkSendEmailMessage.Checked)
                {
                    SfpTextInput messageBox = new SfpTextInput("Melding fra klubb");
                    messageBox.lblInfo.Text = "Skriv inn meldingsteksten:";
                    if (messageBox.ShowDialog() == DialogResult.OK)
                    {
                        messageFromOrg = messageBox.txtInput.Text;
                    }
                    else
                    {//Cancel
                        return;
                    }
                }
                
                //Vis bekreftselsesdialog med flg. mottakere
                List<EmailLib.Address> toKretser = new List<EmailLib.Address>();
                // toKretser collects the addresses of both krets and club recipients, while
                // toDeltakere holds only participant addresses; the two lists are passed
                // separately to sendMail.
                List<EmailLib.Address> toDeltakere = new List<EmailLib.Address>();
                List<string> attachmentList = new List<string>();
                // messageSuccess lists who will get the mail and messageWrong who has no address;
                // both feed the confirmation text.
                StringBuilder messageSuccess = new StringBuilder();
                StringBuilder messageWrong = new StringBuilder();
                
                if (this.chkSendToAllKretser.Checked || this.chkSendToAllKlubber.Checked)
                {
                    // Clubs are sorted and grouped by kretsNavn, so the confirmation lists each
                    // krets followed by its clubs in name order. The krets record is found by the
                    // kretsId of the group's first club; if data.kretser has no such id, First
                    // throws, the outer catch logs it and nothing is sent.
                    foreach (var klubbList in data.klubber.OrderBy(p => p.kretsNavn).GroupBy(p => p.kretsNavn))
                    {
                        if (this.chkSendToAllKretser.Checked)
                        {
                            Krets krets = data.kretser.First(p => p.Id == klubbList.First().kretsId);
                            if (!string.IsNullOrEmpty(krets.epost))
                            {
                                messageSuccess.AppendLine(" - " + krets.navn + ": " + krets.epost);
                                // An epost field may hold several addresses separated by
                                // semicolons; each becomes its own Address with the same display
                                // name.
                                foreach (string emailAddr in this.getEmailAddresses(krets.epost))
                                {
                                    toKretser.Add(new EmailLib.Address()
                                    {
                                        name = krets.navn,
                                        address = emailAddr
                                    });
                                }
                            }
                            else
                            {
                                messageWrong.AppendLine(" - " + krets.navn);
                            }
                        }
                        
                        if (this.chkSendToAllKlubber.Checked)
                        {
                            foreach (KlubbPerStevneView klubbView in klubbList.OrderBy(p => p.navn))
                            {
                                if (!string.IsNullOrEmpty(klubbView.epost))
                                {
                                    messageSuccess.AppendLine(" - " + klubbView.navn + ": " + klubbView.epost);
                                    foreach (string emailAddr in this.getEmailAddresses(klubbView.epost))
                                    {
                                        toKretser.Add(new EmailLib.Address()
                                        {
                                            name = klubbView.navn,
                                            address = emailAddr
                                        });
                                    }
                                }
                                else
                                {
                                    messageWrong.AppendLine(" - " + klubbView.navn);
                                }
                            }
                        }
                    }                    
                }

                if (this.chkSendToAllDeltakere.Checked)
                {
                    // Participants without an address are listed by name under messageWrong, but
                    // those with one are only counted. The count is of addresses, not people: two
                    // participants giving three addresses between them show as " - 3 deltakere".
                    foreach (Deltaker delt in data.deltakere)
                    {
                        if (!String.IsNullOrEmpty(delt.epost))
                        {
                            foreach (string emailAddr in this.getEmailAddresses(delt.epost))
                            {
                                toDeltakere.Add(new EmailLib.Address()
                                {
                                    name = delt.fnavn + " " + delt.enavn,
                                    address = emailAddr
                                });
                            }
                        }
                        else
                        {
                            messageWrong.AppendLine(" - " + delt.fnavn + " " + delt.enavn);
                        }
                    }

                    if (toDeltakere.Count > 0)
                    {
                        messageSuccess.AppendLine(" - " + toDeltakere.Count.ToString() + " deltakere");
                    }
                }

                // Stops before the confirmation when no address was collected from any ticked
                // group.
                if (toKretser.Count == 0 && toDeltakere.Count == 0)
                {
                    MessageBox.Show("Ingen mottakere har oppgitt E-postadresse.");
                    return;
                }

                string missingEmailTo = string.Empty;
                if (!string.IsNullOrEmpty(messageWrong.ToString()))
                {
                    missingEmailTo = "\r\nFølgende mottakere har ikke oppgitt E-postadresse:\r\n" + messageWrong.ToString();
                }
                // Defaults to No (Button2), so pressing Enter does not send the mail.
                if (MessageBox.Show("Om du fortsetter sendes resultatlisten til flg. mottakere:\r\n" + messageSuccess.ToString() + missingEmailTo + "\r\nVil du fortsette?", "Sende resultatlisten?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
                
                //Mailing
                Cursor.Current = Cursors.WaitCursor;
                // The temp folder is created on demand because the attachment is written there
                // before sending.
                if (!System.IO.Directory.Exists(Globals.DirTmpPath))
                {
                    System.IO.Directory.CreateDirectory(Globals.DirTmpPath);
                }

                // Named like the default save name in btnLagre_Click, but with .pdf and inside the
                // temp folder, so repeated sends for the same meet use the same path.
                string attachFilename = Globals.DirTmpPath + System.IO.Path.DirectorySeparatorChar;
                if (!string.IsNullOrEmpty(data.stevne.pelnetiaId))
                {
                    attachFilename += data.stevne.dato.ToString("yyyyMMdd") + "-" + data.stevne.pelnetiaId + ".pdf";
                }
                else if (!data.stevne.navn.Equals(String.Empty))
                {
                    attachFilename += data.stevne.dato.ToString("yyyyMMdd") + "-" + data.stevne.navn.Replace(" ", "_") + ".pdf";
                }
                else
                {
                    attachFilename += data.stevne.dato.ToString("yyyyMMdd") + ".pdf";
                }

                // Uses the same include boxes as the save path, with Mesterskap feeding all three
                // championship flags and Lag all three team flags.
                if (!this.pdf.convertHtmlToPdf(
                        this.html.getResults(
                                this.stevneId, 
                                false, 
                                data.stevne.ArrangementId, 
                                this.chkApen.Checked, 
                                this.chkMest.Checked, 
                                this.chkMest.Checked, 
                                this.chkMest.Checked, 
                                this.chkLag.Checked, 
                                this.chkLag.Checked, 
                                this.chkLag.Checked, 
                                this.chkStevneInfo.Checked, 
                                true, 
                                false, 
                                null,
                                this.appConfig.General.LogoImgPath),
                        attachFilename,
                        Cmn.getVersion(Assembly.GetExecutingAssembly())))
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("Kan ikke skrive til " + attachFilename + "!\r\nKontroller at filen ikke er åpnet i et annet program.");
                    return;
                }
                // The list holds one file: the PDF just written.
                attachmentList.Add(attachFilename);

                string subject = string.Empty;
                string bodyText = string.Empty;
                // On false the error has already been logged inside createResMailSubjectBody, and
                // the send stops without a message.
                if (!this.createResMailSubjectBody(data.stevne, data.arrKlubb, out subject, out bodyText, messageFromOrg))
                {//Here the bodyText and the subject to be mailed are generated
                    return;
                }

                string errMsg;
                // One mail goes to every collected address; on failure the errMsg from EmailKit is
                // shown as a warning.
                if(this.email.sendMail(subject, bodyText, toKretser, toDeltakere, attachmentList, this.appConfig.Email, out errMsg))
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("E-posten er sendt.");
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(errMsg, "Feil ved sending", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception exc)
            {
                // Here the exception is only logged, not shown.
                Cursor.Current = Cursors.Default;
                this.sendErrorMsg("SFP.GUI.SfpSaveFile:btnResSend_Click: " + exc.ToString());
            }
        }

        /// <summary>
        /// Builds the results mail. The subject prefers the external name with pelnetiaId in brackets,
        /// then the external name alone, then the organiser club's name. For example, "Cup" with
        /// pelnetiaId "42" gives "Resultatliste fra Cup (42)". Any exception is logged and reported as
        /// false.
        /// </summary>
        private bool createResMailSubjectBody(Stevne stevne, Klubb klubbArr, out string subject, out string bodyText, string messageFromOrg)
        {
            subject = string.Empty;
            bodyText = string.Empty;
            
            try
            {
                StringBuilder sbBodyText = new StringBuilder();
                sbBodyText.AppendLine("Hei,");
                // The date comes from ToShortDateString, so its format follows the current
                // culture.
                sbBodyText.AppendLine("vedlagt er resultatlisten fra \"" + stevne.mesterskapInfo + "\" den " + stevne.dato.ToShortDateString() + ".");
                sbBodyText.AppendLine("");
                // The optional message gets its own paragraph between the intro and the sign-off;
                // an empty message adds no extra blank line.
                if (!string.IsNullOrEmpty(messageFromOrg))
                {
                    sbBodyText.AppendLine(messageFromOrg);
                    sbBodyText.AppendLine("");
                }
                sbBodyText.AppendLine("Ha en fin dag!");
                // The mail is signed with the organiser club's name.
                sbBodyText.AppendLine(klubbArr.navn);
                sbBodyText.AppendLine("");
                sbBodyText.AppendLine("");
                sbBodyText.AppendLine("Tjenesten er levert av www.velnonix.org");
                bodyText = sbBodyText.ToString();

                if (!string.IsNullOrEmpty(stevne.pelnetiaId) && !string.IsNullOrEmpty(stevne.mesterskapInfo))
                {
                    subject = "Resultatliste fra " + stevne.mesterskapInfo + " (" + stevne.pelnetiaId + ")";
                }
                else if (!string.IsNullOrEmpty(stevne.mesterskapInfo))
                {
                    subject = "Resultatliste fra " + stevne.mesterskapInfo;
                }
                else
                {
                    // Reached only when mesterskapInfo is empty, which btnResSend_Click rules out
                    // before calling.
                    subject = "Resultatliste fra " + klubbArr.navn;
                }
                
                return true;
            }
            catch (Exception exc)
            {
                this.sendErrorMsg("SFP.GUI.SfpSaveFile:createResMailSubjectBody: " + exc.ToString());
                return false;
            }
        }

        /// <summary>
        /// Saving all events does not use the event box, so it is disabled while Alle øvelsene is
        /// checked. The box still needs a selection, because the save and send handlers return
        /// early without one.
        /// </summary>
        private void chkIndAllOvelse_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkIndAllOvelse.Checked)
                {
                    this.cmbIndOvelse.Enabled = false;
                }
                else
                {
                    this.cmbIndOvelse.Enabled = true;
                }
            }
            catch (Exception exc)
            {
                this.sendErrorMsg("SFP.GUI.SfpSaveFile:chkIndAllOvelse_CheckedChanged: " + exc.ToString());
            }
        }

        /// <summary>
        /// Changing the participant reloads that participant's events.
        /// </summary>
        private void cmbIndDeltaker_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.initCmbResOvelse();
            }
            catch (Exception exc)
            {
                this.sendErrorMsg("SFP.GUI.SfpSaveFile:cmbIndDeltaker_SelectedIndexChanged: " + exc.ToString());
            }
        }

        /// <summary>
        /// With no participant selected the event list is emptied, so events from an earlier
        /// participant are not left selectable. Otherwise bind.initIndResLagre is asked for this
        /// participant's events in this meet. SelectedValue is cast to int, so the participant
        /// list's Value member must hold an int.
        /// </summary>
        private void initCmbResOvelse()
        {
            try
            {
                if (this.cmbIndDeltaker.SelectedValue == null)
                {
                    this.bind.ResLagreList.Clear();
                    return;
                }
                
                this.bind.initIndResLagre(this.stevneId, (int)cmbIndDeltaker.SelectedValue);
            }
            catch (Exception exc)
            {
                this.sendErrorMsg("SFP.GUI.SfpSaveFile:initCmbResOvelse: " + exc.ToString());
            }
        }

        /// <summary>
        /// Saves one participant's results. With Alle øvelsene, each event's PDF is written to the
        /// temp folder and the set is zipped to the chosen file; otherwise one PDF for the selected
        /// event goes straight to the chosen file. Both paths need a participant and an event
        /// selected.
        /// </summary>
        private void btnIndSave_Click(object sender, EventArgs e)
        {
            try
            {
                //validate
                if (this.cmbIndDeltaker.SelectedValue == null || this.cmbIndOvelse.SelectedValue == null)
                {
                    return;
                }

                //Get data
                CalcIndResView data = this.dbClient.getCalcIndResParams((int)this.cmbIndDeltaker.SelectedValue, this.stevneId);
                
                if (this.chkIndAllOvelse.Checked)
                {//Save all ovelser in a zip folder
                    SaveFileDialog saveResFileDialog = new SaveFileDialog();
                    saveResFileDialog.Filter = "Zip (*.zip)|*.zip|Alle filer (*.*)|*.*";
                    // An empty path leaves the suggested name without a folder, so the dialog
                    // proposes only the file name.
                    saveResFileDialog.FileName = this.getZipFilename(data.stevne, data.delt, string.Empty);
                    
                    if (saveResFileDialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    Cursor.Current = Cursors.WaitCursor;

                    //Make pdf in temp folder
                    List<System.IO.FileInfo> filesTmp = new List<System.IO.FileInfo>();
                    string version = Cmn.getVersion(Assembly.GetExecutingAssembly());
                    foreach (ResultatViewStartLag res in data.resInfoList)
                    {
                        // verifyPath true makes sure the temp folder exists and that the path ends
                        // with one separator.
                        string filename = this.getPdfFilename(data.stevne, data.delt, res.ovelseNavn, Globals.DirTmpPath, true);
                        // The richer createIndResult overload gets the data already fetched for
                        // this event, with res.Id as the result id. A PDF that fails to convert is
                        // left out of the zip without a message.
                        if (this.pdf.convertHtmlToPdf(
                                this.view.createIndResult(
                                    res.Id, true, data.stevne, data.arrKlubb, res, data.deltCount, data.startCount, this.chkIndExclTarget.Checked, true, this.appConfig.General.LogoImgPath),
                                     filename, version))
                        {
                            filesTmp.Add(new FileInfo(filename));
                        }
                    }

                    //make zip
                    using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
                    {
                        // An empty second argument to AddFile puts each PDF at the root of the
                        // archive rather than under its temp path. If every conversion failed, the
                        // archive is still saved, with no entries.
                        foreach (FileInfo file in filesTmp)
                        {
                            if (File.Exists(file.FullName))
                            {
                                zip.AddFile(file.FullName, string.Empty);
                            }
                        }
                        zip.Save(saveResFileDialog.FileName);
                    }
                }
                else
                {//Save ONE ovelse in one pdf file
                    SaveFileDialog saveResFileDialog = new SaveFileDialog();
                    // The selected event's display text becomes part of the suggested name.
                    saveResFileDialog.FileName = this.getPdfFilename(data.stevne, data.delt, this.cmbIndOvelse.Text, string.Empty, false);
                    saveResFileDialog.Filter = "PDF (*.pdf)|*.pdf|Alle filer (*.*)|*.*";
                    if (saveResFileDialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    Cursor.Current = Cursors.WaitCursor;

                    //Make PDF
                    if (!this.pdf.convertHtmlToPdf(this.view.createIndResult((int)this.cmbIndOvelse.SelectedValue, true, this.chkIndExclTarget.Checked, true, this.appConfig.General.LogoImgPath), saveResFileDialog.FileName, Cmn.getVersion(Assembly.GetExecutingAssembly())))
                    {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show("Filen er åpnet i et annet program. Lukk det andre programmet og prøv på nytt.", "Filen er låst", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                Cursor.Current = Cursors.Default;
                this.sendErrorMsg("SFP.GUI.SfpSaveFile:btnIndSave_Click: " + exc.ToString());
            }
        }

        /// <summary>
        /// Mails one participant's results to that participant. The address must be non-empty and
        /// contain @, and the meet must have an external name, because the mail quotes it. The
        /// confirmation here defaults to Yes, unlike the list and prize sends.
        /// </summary>
        private void btnIndSend_Click(object sender, EventArgs e)
        {
            try
            {
                //validate
                if (this.cmbIndDeltaker.SelectedValue == null || this.cmbIndOvelse.SelectedValue == null)
                {
                    return;
                }

                List<string> attachmentList = new List<string>();

                //get data
                CalcIndResView data = this.dbClient.getCalcIndResParams((int)this.cmbIndDeltaker.SelectedValue, this.stevneId);

                //validate
                if (string.IsNullOrEmpty(data.delt.epost) || !data.delt.epost.Contains("@"))
                {
                    MessageBox.Show("\"" + data.delt.fnavn + " " + data.delt.enavn + "\" har ikke en gyldig e-postadresse!");
                    return;
                }
                if (string.IsNullOrEmpty(data.stevne.mesterskapInfo))
                {
                    MessageBox.Show("Stevnet har ikke et eksternt navn! Eksternt navn benyttes som informasjon i e-posten til " + data.delt.fnavn + " " + data.delt.enavn + ".\r\nFyll ut denne informasjonen under Konfigurasjon -> Stevner, og prøv på nytt.");
                    return;
                }

                //Get mesage string
                string messageFromOrg = string.Empty;
                if (this.chkIndSendEmailMessage.Checked)
                {
                    SfpTextInput messageBox = new SfpTextInput("Melding fra klubb");
                    messageBox.lblInfo.Text = "Skriv inn meldingsteksten:";
                    if (messageBox.ShowDialog() == DialogResult.OK)
                    {
                        messageFromOrg = messageBox.txtInput.Text;
                    }
                    else
                    {//Cancel
                        return;
                    }
                }
                
                //confirm
                if (MessageBox.Show("Om du fortsetter sendes resultatet til:\r\n\r\n" + data.delt.fnavn + " " + data.delt.enavn + ": " + data.delt.epost + "\r\n\r\nVil du fortsette?", "Sende resultatet?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                // With all events, two or more PDFs are zipped and the zip attached, a single PDF
                // is attached as it is, and no PDF leaves nothing to send.
                if (this.chkIndAllOvelse.Checked)
                {//Save all ovelser in a zip folder
                    //Make pdfs in temp folder
                    string version = Cmn.getVersion(Assembly.GetExecutingAssembly());
                    List<System.IO.FileInfo> filesTmp = new List<System.IO.FileInfo>();
                    // The zip name is worked out, and the temp folder created, before any PDF is
                    // written.
                    string tmpZipname = this.getZipFilename(data.stevne, data.delt, Globals.DirTmpPath);
                    foreach (ResultatViewStartLag res in data.resInfoList)
                    {
                        string filename = this.getPdfFilename(data.stevne, data.delt, res.ovelseNavn, Globals.DirTmpPath, true);
                        if (this.pdf.convertHtmlToPdf(
                                this.view.createIndResult(
                                    res.Id, true, data.stevne, data.arrKlubb, res, data.deltCount, data.startCount, this.chkIndExclTarget.Checked, true, this.appConfig.General.LogoImgPath),
                                filename, version))
                        {
                            filesTmp.Add(new FileInfo(filename));
                        }
                    }

                    //make zip
                    if (filesTmp.Count > 1)
                    {
                        // Any zip left at this path from an earlier send is deleted before the new
                        // one is saved there.
                        if (File.Exists(tmpZipname))
                        {
                            File.Delete(tmpZipname);
                        }

                        using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
                        {
                            foreach (FileInfo file in filesTmp)
                            {
                                if (File.Exists(file.FullName))
                                {
                                    zip.AddFile(file.FullName, string.Empty);
                                }
                            }
                            zip.Save(tmpZipname);
                        }

                        attachmentList.Add(tmpZipname);
                    }
                    else if(filesTmp.Count == 1)
                    {
                        // A single PDF is attached directly, without a zip.
                        attachmentList.Add(filesTmp[0].FullName);
                    }
                }
                else
                {//Save ONE ovelse in one pdf file
                    //Make PDF in temp folder
                    string filename = this.getPdfFilename(data.stevne, data.delt, this.cmbIndOvelse.Text, Globals.DirTmpPath, true);
                    if (this.pdf.convertHtmlToPdf(this.view.createIndResult((int)this.cmbIndOvelse.SelectedValue, true, this.chkIndExclTarget.Checked, true, this.appConfig.General.LogoImgPath), filename, Cmn.getVersion(Assembly.GetExecutingAssembly())))
                    {
                        attachmentList.Add(filename);
                    }
                }

                // If no PDF could be made, the handler ends without a mail and without a message.
                if (attachmentList.Count > 0)
                {
                    //Get Subject and Body text
                    string subject = string.Empty;
                    string bodyText = string.Empty;
                    if (this.createIndResMailSubjectBody(data.stevne, data.arrKlubb, out subject, out bodyText, messageFromOrg))
                    {//Here the bodyText and the subject to be mailed are generated
                        List<EmailLib.Address> to = new List<EmailLib.Address>();
                        string errMsg;
                        // The participant's epost may hold several semicolon-separated addresses;
                        // each becomes a recipient with no display name, and the second recipient
                        // list stays empty.
                        foreach (string emailAddr in this.getEmailAddresses(data.delt.epost))
                        {
                            to.Add(new EmailLib.Address()
                            {
                                name = string.Empty,
                                address = emailAddr
                            });
                        }
                        if (this.email.sendMail(subject, bodyText, to, new List<EmailLib.Address>(), attachmentList, this.appConfig.Email, out errMsg))
                        {
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Resultatet er sendt til: " + data.delt.epost);
                        }
                        else
                        {
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show(errMsg, "Feil ved sending", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                Cursor.Current = Cursors.Default;
                this.sendErrorMsg("SFP.GUI.SfpSaveFile:btnIndSend_Click: " + exc.ToString());
            }
        }

        /// <summary>
        /// Builds the individual-result mail like createResMailSubjectBody, but the subject is
        /// always "Resultater fra " plus the external name, which btnIndSend_Click has already
        /// checked is not empty. Any exception is logged and returned as false.
        /// </summary>
        private bool createIndResMailSubjectBody(Stevne stevne, Klubb klubbArr, out string subject, out string bodyText, string messageFromOrg)
        {
            bodyText = string.Empty;
            subject = string.Empty;

            try
            {
                StringBuilder sbBodyText = new StringBuilder();
                sbBodyText.AppendLine("Hei,");
                sbBodyText.AppendLine("resultatene dine fra \"" + stevne.mesterskapInfo + "\" den "+ stevne.dato.ToShortDateString() +" er vedlagt.");
                sbBodyText.AppendLine("");
                if (!string.IsNullOrEmpty(messageFromOrg))
                {
                    sbBodyText.AppendLine(messageFromOrg);
                    sbBodyText.AppendLine("");
                }
                sbBodyText.AppendLine("Ha en fin dag!");
                sbBodyText.AppendLine(klubbArr.navn);
                sbBodyText.AppendLine("");
                sbBodyText.AppendLine("");
                sbBodyText.AppendLine("Tjenesten er levert av www.velnonix.org");
                bodyText = sbBodyText.ToString();
                subject = "Resultater fra " + stevne.mesterskapInfo;

                return true;
            }
            catch (Exception exc)
            {
                this.sendErrorMsg("SFP.GUI.SfpSaveFile:createIndResMailSubjectBody: " + exc.ToString());
                return false;
            }
        }

        /// <summary>
        /// With verifyPath, the path is normalised to end in exactly one separator and the folder
        /// is created. For example, "C:\tmp\" becomes "C:\tmp\" and "C:\tmp" becomes "C:\tmp\".
        /// Without verifyPath, the path is prepended as given. Only the external name passes
        /// through makeValidFileName.
        /// </summary>
        private string getPdfFilename(Stevne stevne, Deltaker delt, string ovelse, string path, bool verifyPath)
        {
            try
            {
                if (verifyPath)
                {
                    if (path.EndsWith("\\"))
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                    if (!System.IO.Directory.Exists(path))
                    {
                        System.IO.Directory.CreateDirectory(path);
                    }
                    path += System.IO.Path.DirectorySeparatorChar;
                }


                // For example, pelnetiaId "42", external name "Cup", fnavn "A", enavn "B" and
                // event "Fri" give "42 - Cup - A B - Fri.pdf" after the path. Without pelnetiaId
                // the name starts at the external name.
                if (!string.IsNullOrEmpty(stevne.pelnetiaId))
                {
                    return path + stevne.pelnetiaId + " - " + Util.Filer.makeValidFileName(stevne.mesterskapInfo) + " - " + delt.fnavn + " " + delt.enavn + " - " + ovelse + ".pdf";
                }
                else
                {
                    return path + Util.Filer.makeValidFileName(stevne.mesterskapInfo) + " - " + delt.fnavn + " " + delt.enavn + " - " + ovelse + ".pdf";
                }
            }
            catch (Exception exc)
            {
                this.sendErrorMsg("SFP.GUI.SfpSaveFile:getPdfFilename: " + exc.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds the zip name like getPdfFilename, but without an event part and ending in .zip.
        /// Here a non-empty path alone turns on the folder handling: a trailing backslash is
        /// trimmed, the folder is created if missing and one separator is appended. An empty path
        /// gives a bare file name for the save dialog. For example, pelnetiaId "42", "Cup" and A B
        /// give "42 - Cup - A B.zip".
        /// </summary>
        private string getZipFilename(Stevne stevne, Deltaker delt, string path)
        {
            try
            {
                if (!string.IsNullOrEmpty(path))
                {
                    if (path.EndsWith("\\"))
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                    if (!System.IO.Directory.Exists(path))
                    {
                        System.IO.Directory.CreateDirectory(path);
                    }
                    path += System.IO.Path.DirectorySeparatorChar;
                }

                if (!string.IsNullOrEmpty(stevne.pelnetiaId))
                {
                    return path + stevne.pelnetiaId + " - " + Util.Filer.makeValidFileName(stevne.mesterskapInfo) + " - " + delt.fnavn + " " + delt.enavn + ".zip";
                }
                else
                {
                    return path + Util.Filer.makeValidFileName(stevne.mesterskapInfo) + " - " + delt.fnavn + " " + delt.enavn + ".zip";
                }
            }
            catch (Exception exc)
            {
                this.sendErrorMsg("SFP.GUI.SfpSaveFile:getZipFilename: " + exc.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Saves the prize overview for the year in cmboPremYear as one spreadsheet or one PDF.
        /// With Individuell per klubb it instead writes one whole PDF plus one PDF per club into a
        /// chosen folder. Nothing happens without a year.
        /// </summary>
        private void btnLagrePremie_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.cmboPremYear.SelectedValue != null)
                {
                    if (this.premRadExcel.Checked)
                    {
                        SaveFileDialog saveResFileDialog = new SaveFileDialog();
                        // The year value is cast to int, so the year list's Value member must be
                        // an int; for a year Y the suggested name is "Y - Premieoversikt.xlsx".
                        saveResFileDialog.FileName = (int)this.cmboPremYear.SelectedValue + " - Premieoversikt.xlsx";
                        saveResFileDialog.Filter = "Excel Workbook (*.xlsx)|*.xlsx|Alle filer (*.*)|*.*";
                        if (saveResFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            if (Util.Filer.IsFileLockedForWrite(new FileInfo(saveResFileDialog.FileName)))
                            {
                                MessageBox.Show("Filen er åpnet i et annet program. Lukk det andre programmet og prøv på nytt.", "Filen er låst", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }

                            Cursor.Current = Cursors.WaitCursor;

                            if (!this.export.createPremieList((int)this.cmboPremYear.SelectedValue, saveResFileDialog.FileName))
                            {
                                Cursor.Current = Cursors.Default;
                                MessageBox.Show("Det oppsto en feil ved lagring av filen.");
                            }

                            Cursor.Current = Cursors.Default;
                        }
                    }
                    else if (this.premRadPdf.Checked)
                    {
                        if (!this.premChkIndPerKlubb.Checked)
                        {
                            SaveFileDialog saveResFileDialog = new SaveFileDialog();
                            saveResFileDialog.FileName = (int)this.cmboPremYear.SelectedValue + " - Premieoversikt.pdf";
                            saveResFileDialog.Filter = "PDF (*.pdf)|*.pdf|Alle filer (*.*)|*.*";
                            if (saveResFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                //Lag Premielisten
                                Cursor.Current = Cursors.WaitCursor;

                                if (!this.pdf.convertHtmlToPdf(this.view.createPrizeReport((int)this.cmboPremYear.SelectedValue), saveResFileDialog.FileName, Cmn.getVersion(Assembly.GetExecutingAssembly())))
                                {
                                    Cursor.Current = Cursors.Default;
                                    MessageBox.Show("Filen er åpnet i et annet program. Lukk det andre programmet og prøv på nytt.", "Filen er låst", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }

                                Cursor.Current = Cursors.Default;
                            }
                        }
                        else
                        {
                            // A folder is chosen instead of a file because several PDFs are
                            // written.
                            FolderBrowserDialog saveResFolderDialog = new FolderBrowserDialog();
                            if (saveResFolderDialog.ShowDialog() == DialogResult.OK)
                            {
                                Cursor.Current = Cursors.WaitCursor;

                                // The year, version string and failure list are shared by the
                                // whole-list file and every club file.
                                int year = (int)this.cmboPremYear.SelectedValue;
                                string version = Cmn.getVersion(Assembly.GetExecutingAssembly());
                                string notLock = string.Empty;
                                bool hasNotLock = false;
                                // The prize data is calculated once for the year and passed to
                                // createPrizeReportAllKlubbs; the whole-list report is built
                                // separately by createPrizeReport from the year alone.
                                PrizeReportData data = new CalcPremie().calculatePrizeReport(this.dbClient, year);

                                //First the whole list...
                                string filename = saveResFolderDialog.SelectedPath + "\\" + year.ToString() + " - Premieoversikt.pdf";
                                if (!this.pdf.convertHtmlToPdf(this.view.createPrizeReport(year), filename, version))
                                {
                                    hasNotLock = true;
                                    notLock = notLock + filename + "\r\n";
                                }

                                //... then each klubb
                                foreach(KlubbPrizeReport list in this.view.createPrizeReportAllKlubbs(year, data))
                                {
                                    // Every character that Path.GetInvalidFileNameChars reports is
                                    // replaced with a dash, one character at a time. For example,
                                    // a club named "A/B" gives "A-B", so its file is "<year> -
                                    // A-B.pdf".
                                    string validName = System.IO.Path.GetInvalidFileNameChars()
                                                        .Aggregate(list.navn, (current, c) => current.Replace(c.ToString(), "-"));
                                    filename = saveResFolderDialog.SelectedPath + "\\" + year.ToString() + " - " + validName + ".pdf";
                                    // A failed file is noted and the loop goes on, so one
                                    // unwritable file does not stop the rest; all failed paths are
                                    // listed together at the end.
                                    if (!this.pdf.convertHtmlToPdf(list.webPage, filename, version))
                                    {
                                        hasNotLock = true;
                                        notLock = notLock + filename + "\r\n";
                                    }
                                }

                                Cursor.Current = Cursors.Default;
                                // Only failures are reported; a fully successful run ends without
                                // a message.
                                if (hasNotLock == true)
                                {
                                    MessageBox.Show("Kan ikke skrive til:\r\n" + notLock + "\r\nKontroller at filen(e) ikke er åpnet i et annet program.");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Cursor.Current = Cursors.Default;
                this.sendErrorMsg("SFP.GUI.SfpSaveFile:btnLagrePremie_Click: " + exc.ToString());
            }
        }

        /// <summary>
        /// Mails each club its own prize PDF for the chosen year. The first pass splits clubs into
        /// those with an address containing @ and those without, then asks for confirmation,
        /// defaulting to No. The second pass writes each club's PDF to the temp folder, builds
        /// subject and body, and sends one mail, so a failure at any step marks only that club. The
        /// success and failure builders are cleared between the passes and reused for the final
        /// report.
        /// </summary>
        private void btnPremieSend_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.cmboPremYear.SelectedValue == null)
                {
                    return;
                }
                // The wait cursor covers the report calculation and is reset before the
                // confirmation is shown.
                Cursor.Current = Cursors.WaitCursor;

                int year = (int)this.cmboPremYear.SelectedValue;
                string version = Cmn.getVersion(Assembly.GetExecutingAssembly());
                PrizeReportData rapData = new CalcPremie().calculatePrizeReport(this.dbClient, year);
                List<KlubbPrizeReport> allKlubbs = this.view.createPrizeReportAllKlubbs(year, rapData);
                List<KlubbPrizeReport> emailKlubbs = new List<KlubbPrizeReport>();
                StringBuilder success = new StringBuilder();
                StringBuilder failed = new StringBuilder();
                foreach (KlubbPrizeReport klubb in allKlubbs)
                {
                    // A club passes only if its epost is non-empty and contains @; any other club
                    // is listed under failed and skipped.
                    if (klubb.epost.Length == 0 || !klubb.epost.Contains("@"))
                    {
                        failed.AppendLine(" - " + klubb.navn);
                        continue;
                    }
                    success.AppendLine(" - " + klubb.navn + ": " + klubb.epost);
                    emailKlubbs.Add(klubb);
                }
                Cursor.Current = Cursors.Default;

                string failedText = string.Empty;
                if (failed.ToString().Length != 0)
                {
                    // string.Format calls ToString on the StringBuilder, so the listed names are
                    // inserted as text.
                    failedText = string.Format("\r\nFølgende klubber har ikke oppgitt E-postadresse:\r\n{0}", failed);
                }
                // Shown even when no club has an address, in which case the recipient list is
                // empty and Yes sends nothing.
                if (MessageBox.Show(string.Format("Om du fortsetter sendes premieoversikten, klubbvis, til flg. mottakere:\r\n{0}{1}\r\nVil du fortsette?", success, failedText), "Sende premieoversikten?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                if (!System.IO.Directory.Exists(Globals.DirTmpPath))
                {
                    System.IO.Directory.CreateDirectory(Globals.DirTmpPath);
                }
                string tmpFilePath = Globals.DirTmpPath + System.IO.Path.DirectorySeparatorChar;
                // Cleared so the final report lists the outcome of sending, not the result of the
                // address check.
                success.Clear();
                failed.Clear();
                foreach (KlubbPrizeReport list in emailKlubbs)
                {
                    string validName = System.IO.Path.GetInvalidFileNameChars()
                                        .Aggregate(list.navn, (current, c) => current.Replace(c.ToString(), "-"));
                    // Named like the per-club files of btnLagrePremie_Click, but placed in the
                    // temp folder; the same path is rebuilt below as the attachment.
                    if (!this.pdf.convertHtmlToPdf(list.webPage, tmpFilePath + year.ToString() + " - " + validName + ".pdf", version))
                    {
                        failed.AppendLine(" - " + list.navn);
                        continue;
                    }
                    string subject, bodyText;
                    // The sign-off and subject use arrNavn from the club's report entry, not the
                    // club's own name.
                    if (!this.createPriceMailSubjectBody(list.arrNavn, year.ToString(), out subject, out bodyText))
                    {
                        failed.AppendLine(" - " + list.navn);
                        continue;
                    }

                    List<EmailLib.Address> to = new List<EmailLib.Address>();
                    string errMsg;
                    foreach (string emailAddr in this.getEmailAddresses(list.epost))
                    {
                        to.Add(new EmailLib.Address()
                        {
                            name = string.Empty,
                            address = emailAddr
                        });
                    }
                    // Each club gets a separate mail with only its own PDF attached.
                    if (this.email.sendMail(subject, bodyText, to, new List<EmailLib.Address>(), new List<string>() { tmpFilePath + year.ToString() + " - " + validName + ".pdf" }, this.appConfig.Email, out errMsg))
                    {
                        success.AppendLine(" - " + list.navn);
                    }
                    else
                    {
                        failed.AppendLine(" - " + list.navn);
                    }
                }

                Cursor.Current = Cursors.Default;

                failedText = string.Empty;
                if (failed.ToString().Length != 0)
                {
                    failedText = string.Format("\r\nDet oppsto en feil for følgende mottakere:\r\n{0}", failed);
                }

                // The final message is shown even if every send failed, in which case the success
                // list is empty.
                MessageBox.Show(string.Format("E-postene er sendt til flg. mottakere:\r\n{0}{1}", success, failedText));
            }
            catch (Exception exc)
            {
                Cursor.Current = Cursors.Default;
                this.sendErrorMsg("SFP.GUI.SfpSaveFile:btnPremieSend_Click: " + exc.ToString());
            }
        }

        /// <summary>
        /// Builds the prize mail for one club. The subject is "Premieoversikt fra " plus arrKlubb,
        /// " for " and the year, and the body is signed with arrKlubb. Any exception is logged and
        /// returned as false.
        /// </summary>
        private bool createPriceMailSubjectBody(string arrKlubb, string year, out string subject, out string bodyText)
        {
            subject = string.Empty;
            bodyText = string.Empty;

            try
            {
                StringBuilder sbBodyText = new StringBuilder();
                sbBodyText.AppendLine("Hei,");
                sbBodyText.AppendLine("premieoversikten for året " + year + ", som viser premiebeløpene som medlemmene deres har opptjent i våre stevner, er vedlagt.");
                sbBodyText.AppendLine("");
                sbBodyText.AppendLine("Ha en fin dag!");
                sbBodyText.AppendLine(arrKlubb);
                sbBodyText.AppendLine("");
                sbBodyText.AppendLine("");
                sbBodyText.AppendLine("Tjenesten er levert av www.velnonix.org");
                bodyText = sbBodyText.ToString();
                subject = "Premieoversikt fra " + arrKlubb + " for " + year;

                return true;
            }
            catch (Exception exc)
            {
                this.sendErrorMsg("SFP.GUI.SfpSaveFile:createPriceMailSubjectBody: " + exc.ToString());
                return false;
            }
        }

        /// <summary>
        /// Per-club saving and mailing apply only to PDFs, so choosing the spreadsheet disables
        /// both and PremRadPdf_CheckedChanged turns them back on. The designer starts with the
        /// spreadsheet chosen and both disabled.
        /// </summary>
        private void PremRadExcel_CheckedChanged(object sender, EventArgs e)
        {
            if (this.premRadExcel.Checked)
            {
                this.premChkIndPerKlubb.Enabled = false;
                this.btnPremieSend.Enabled = false;
            }
        }

        private void PremRadPdf_CheckedChanged(object sender, EventArgs e)
        {
            if (this.premRadPdf.Checked)
            {
                this.premChkIndPerKlubb.Enabled = true;
                this.btnPremieSend.Enabled = true;
            }
        }

        /// <summary>
        /// Saves the participant list for the meet's arrangement, with the meet fetched fresh on
        /// each click. The name follows the results spreadsheet pattern with a StartLagInfo prefix,
        /// such as "StartLagInfo &lt;yyyy&gt; nn.xlsx" when pelnetiaId is empty.
        /// </summary>
        private void BtnLagreInfo_Click(object sender, EventArgs e)
        {
            //Lagre lister

            try
            {
                SaveFileDialog saveResFileDialog = new SaveFileDialog();
                Stevne stevne = this.dbClient.getStevneById(this.stevneId);

                if (stevne == null)
                {
                    MessageBox.Show("Ingen gyldige stevner er aktivert.");
                    return;
                }

                if (this.infoRadStartLag.Checked)
                {
                    string pelnetiaNr = string.Empty;
                    if (!string.IsNullOrEmpty(stevne.pelnetiaId))
                    {
                        pelnetiaNr = stevne.pelnetiaId;
                        saveResFileDialog.FileName = "StartLagInfo " + stevne.dato.ToString("yyyy") + " " + pelnetiaNr + ".xlsx";
                    }
                    else
                    {
                        saveResFileDialog.FileName = "StartLagInfo " + stevne.dato.ToString("yyyy") + " nn.xlsx";
                    }

                    saveResFileDialog.Filter = "Excel Workbook (*.xlsx)|*.xlsx|Alle filer (*.*)|*.*";
                    if (saveResFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (Util.Filer.IsFileLockedForWrite(new FileInfo(saveResFileDialog.FileName)))
                        {
                            MessageBox.Show("Filen er åpnet i et annet program. Lukk det andre programmet og prøv på nytt.", "Filen er låst", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }

                        Cursor.Current = Cursors.WaitCursor;

                        // The export is keyed by stevne.ArrangementId, not by the meet id; a false
                        // return gives the generic save-error message.
                        if (!this.export.createArrangementStartLagInfo(stevne.ArrangementId, saveResFileDialog.FileName))
                        {
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Det oppsto en feil ved lagring av filen.");
                        }

                        Cursor.Current = Cursors.Default;
                    }
                }
            }
            catch (Exception exc)
            {
                Cursor.Current = Cursors.Default;
                this.sendErrorMsg("SFP.GUI.SfpSaveFile:BtnLagreInfo_Click: " + exc.ToString());
            }
        }

        /// <summary>
        /// Splits an epost field on semicolons and drops empty pieces, but keeps spaces. For
        /// example, "a@b;;c@d" gives two addresses, while "a@b; c@d" gives "a@b" and " c@d" with a
        /// leading space. A null input throws inside and yields an empty list after logging.
        /// </summary>
        private List<string> getEmailAddresses(string emailStr)
        {
            try
            {
                char[] del = { ';' };
                return emailStr.Split(del, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
            catch (Exception e)
            {
                this.sendErrorMsg("SFP.GUI.SfpSaveFile:getEmailAddresses: " + e.ToString());
                return new List<string>();
            }
        }




        /// <summary>
        /// Raises sendInfo only when someone has subscribed. If a subscriber throws, the exception
        /// text is raised through sendError with this method's name in front.
        /// </summary>
        private void sendInfoMsg(string s)
        {
            try
            {
                if (SfpSaveFile.sendInfo != null)
                {
                    SfpSaveFile.sendInfo(s);
                }
            }
            catch (Exception exc)
            {
                SfpSaveFile.sendError("SFP.GUI.SfpSaveFile:sendInfoMsg: " + exc.ToString());
            }
        }

        /// <summary>
        /// Every handler in the form reports through here, prefixing its message with the class and
        /// method name, such as "SFP.GUI.SfpSaveFile:btnResSend_Click: " followed by the exception
        /// text. A throwing subscriber is reported once more through sendError itself.
        /// </summary>
        private void sendErrorMsg(string s)
        {
            try
            {
                if (SfpSaveFile.sendError != null)
                {
                    SfpSaveFile.sendError(s);
                }
            }
            catch (Exception exc)
            {
                SfpSaveFile.sendError("SFP.GUI.SfpSaveFile:sendErrorMsg: " + exc.ToString());
            }
        }

    }
}
