using Ionic.Zip;
using WelveVio;
using ZalnetecDb;
using ZalnetecDbWcfProxy;
using AlleRex.Live;
using System;
using System.Windows.Forms;

namespace ZALNETEC.GUI
{
    public partial class ZalnetecConfig : ZalnetecBaseForm
    {
        /// <summary>
        /// The database proxy is passed in by the caller and shared with it. This window does not
        /// own it and never closes it.
        /// </summary>
        private ZalnetecDbWcfProxy.ZalnetecDbWcfProxy dbClient;

        private CmnBindData bind;

        private AlleRex.Live.LiveServices liveImpExp;

        /// <summary>
        /// Null whenever no sync is running. It is reset on every change of competition.
        /// </summary>
        private LiveSyncBgw liveSync;

        /// <summary>
        /// Writes appConfig back to disk each time the active competition is set.
        /// </summary>
        private TelleBex.TelleBexHandle confHandle;

        private TelleBex.Config appConfig;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TabControl tabControl;

        private System.Windows.Forms.TabPage tabPage1;

        private System.Windows.Forms.TabPage tabPage2;

        private System.Windows.Forms.TabPage tabPage3;

        private System.Windows.Forms.ListView listViewBaner;

        private System.Windows.Forms.ColumnHeader columnHeader1;

        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.TextBox txtBaneNavn;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Button btnLagreBane;

        private System.Windows.Forms.NumericUpDown numStandPl;

        private System.Windows.Forms.Button btnSlettBane;

        private System.Windows.Forms.Button btnNyBane;

        private System.Windows.Forms.GroupBox groupBox1;

        private System.Windows.Forms.Button btnLagreHOvelse;

        private System.Windows.Forms.ComboBox cmboRangering;

        private System.Windows.Forms.Label label8;

        private System.Windows.Forms.Button btnSlettHOvelse;

        private System.Windows.Forms.Button btnNyHOvelse;

        private System.Windows.Forms.TextBox txtNavnHOvelse;

        private System.Windows.Forms.Label label7;

        private System.Windows.Forms.ListView listViewHoOvelse;

        private System.Windows.Forms.ColumnHeader columnHeader2;

        private System.Windows.Forms.GroupBox groupBox2;

        private System.Windows.Forms.Button btnLagreOvelse;

        private System.Windows.Forms.Button btnSlettOvelse;

        private System.Windows.Forms.Button btnNyOvelse;

        private System.Windows.Forms.TextBox txtNavnOvelse;

        private System.Windows.Forms.Label label10;

        private System.Windows.Forms.ListView listViewOvelse;

        private System.Windows.Forms.ColumnHeader columnHeader3;

        private System.Windows.Forms.NumericUpDown numSerierDelOvelse6;

        private System.Windows.Forms.Label label21;

        private System.Windows.Forms.TextBox txtNavnDelOvelse6;

        private System.Windows.Forms.Label label22;

        private System.Windows.Forms.NumericUpDown numSerierDelOvelse5;

        private System.Windows.Forms.Label label19;

        private System.Windows.Forms.TextBox txtNavnDelOvelse5;

        private System.Windows.Forms.Label label20;

        private System.Windows.Forms.NumericUpDown numSerierDelOvelse4;

        private System.Windows.Forms.Label label17;

        private System.Windows.Forms.TextBox txtNavnDelOvelse4;

        private System.Windows.Forms.Label label18;

        private System.Windows.Forms.NumericUpDown numSerierDelOvelse3;

        private System.Windows.Forms.Label label15;

        private System.Windows.Forms.TextBox txtNavnDelOvelse3;

        private System.Windows.Forms.Label label16;

        private System.Windows.Forms.NumericUpDown numSerierDelOvelse2;

        private System.Windows.Forms.Label label13;

        private System.Windows.Forms.TextBox txtNavnDelOvelse2;

        private System.Windows.Forms.Label label14;

        private System.Windows.Forms.NumericUpDown numSerierDelOvelse1;

        private System.Windows.Forms.Label label12;

        private System.Windows.Forms.TextBox txtNavnDelOvelse1;
        
        private System.Windows.Forms.Label label11;

        private System.Windows.Forms.GroupBox groupBox3;

        private System.Windows.Forms.GroupBox groupBox4;

        private System.Windows.Forms.Button btnLagreStevne;

        private System.Windows.Forms.Button btnSlettStevne;

        private System.Windows.Forms.Button btnNyStevne;

        private System.Windows.Forms.ListView listViewStevner;

        private System.Windows.Forms.ColumnHeader columnHeader4;

        private System.Windows.Forms.ComboBox cmboOvBanetype;

        private System.Windows.Forms.Label label31;

        private System.Windows.Forms.TabPage tabPage5;

        private System.Windows.Forms.Label label47;

        private System.Windows.Forms.Label label42;

        private System.Windows.Forms.TextBox txtStevneSted;

        private System.Windows.Forms.DateTimePicker dtpStevneDato;

        private System.Windows.Forms.ComboBox cmbStevneSkytebane;

        private System.Windows.Forms.Label label29;

        private System.Windows.Forms.Label label28;

        private System.Windows.Forms.TextBox txtStevneJury;

        private System.Windows.Forms.Label label27;

        private System.Windows.Forms.TextBox txtStevneLedere;

        private System.Windows.Forms.Label label25;

        private System.Windows.Forms.Label label24;

        private System.Windows.Forms.TextBox txtStevneNavn;

        private System.Windows.Forms.ComboBox cmbStevneArrangor;

        private System.Windows.Forms.Label label48;

        private System.Windows.Forms.GroupBox groupBox6;

        private System.Windows.Forms.Button btnLagreKlasse;

        private System.Windows.Forms.Label label50;

        private System.Windows.Forms.ListView listViewKlasser;

        private System.Windows.Forms.ColumnHeader columnHeader5;

        private System.Windows.Forms.TextBox txtKlasseNavn;

        private System.Windows.Forms.GroupBox groupBox7;

        private System.Windows.Forms.Button btnLagreMKlasse;

        private System.Windows.Forms.Label label49;

        private System.Windows.Forms.ListView listViewMKlasser;

        private System.Windows.Forms.ColumnHeader columnHeader6;

        private System.Windows.Forms.TextBox txtMKlasseNavn;

        private System.Windows.Forms.Label label54;

        private System.Windows.Forms.Label label53;

        private System.Windows.Forms.TextBox txtStevneDommere;

        private System.Windows.Forms.Button btnStevneAktiver;

        private System.Windows.Forms.GroupBox groupBox8;

        private System.Windows.Forms.GroupBox groupBox9;

        private System.Windows.Forms.Button btnLagreBaneType;

        private System.Windows.Forms.Button btnSlettBaneType;

        private System.Windows.Forms.Button btnNyBaneType;

        private System.Windows.Forms.Label label4;

        private System.Windows.Forms.ListView listViewBaneType;

        private System.Windows.Forms.ColumnHeader columnHeader8;

        private System.Windows.Forms.TextBox txtBaneTypeNavn;

        private System.Windows.Forms.Button btnLagreBaneLok;

        private System.Windows.Forms.Button btnSlettBaneLok;

        private System.Windows.Forms.Button btnNyBaneLok;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.ListView listViewBaneLok;

        private System.Windows.Forms.ColumnHeader columnHeader7;

        private System.Windows.Forms.TextBox txtBaneLokNavn;

        private System.Windows.Forms.Label label6;

        private System.Windows.Forms.ComboBox cmboBaneType;

        private System.Windows.Forms.Label label5;

        private System.Windows.Forms.ComboBox cmboBaneLok;

        private System.Windows.Forms.NumericUpDown numOvSkuddPerSerie;

        private System.Windows.Forms.Label label9;

        private NumericUpDown numMaxPoengFelt2;

        private NumericUpDown numMaxPoengFelt1;

        private TextBox txtExtStevneNavn;

        private Label label23;

        private NumericUpDown numKlasseB;

        private NumericUpDown numKlasseA;

        private CheckBox chkKlasseforing;

        private CheckBox chkNm;

        private CheckBox chkDm;

        private CheckBox chkKm;

        private TabPage tabPage6;

        private GroupBox groupBox12;

        private NumericUpDown numPremBestPrem;

        private Label label52;

        private Label label60;

        private NumericUpDown numPremPrAndel;

        private Label label61;

        private NumericUpDown numPremStartKont;

        private Button btnPremLagre;

        private Button btnPremSlett;

        private Button btnPremNy;

        private TextBox txtPremNavn;

        private Label label46;

        private ListView listViewPremiering;

        private ColumnHeader columnHeader9;

        private ListView listViewStevnePrem;

        private ColumnHeader columnHeader10;

        private ColumnHeader columnHeader11;

        private ColumnHeader columnHeader12;

        private ColumnHeader columnHeader13;

        private Button btnStevnePremieSlett;

        private Button btnStevnePremieLeggTil;

        private Button btnStevneClear;

        private GroupBox groupBox13;

        private Button btnArrangementLagre;

        private Button btnArrangementSlett;

        private Button btnArrangementNy;

        private TextBox txtArrangementNavn;

        private Label label43;

        private ListView listViewArrangement;

        private ColumnHeader columnHeader14;

        private ComboBox cmbStevneArrangement;

        private Label label34;

        private CheckBox chkStevneArrAuto;

        private Button btnArrangementClear;

        private Button btnPremieringClear;

        private Button btnHovedGrupClear;

        private System.Windows.Forms.Label label41;

        private System.Windows.Forms.ContextMenuStrip stevneCtxMnu;

        private RadioButton radPremC;

        private RadioButton radPremB;

        private RadioButton radPremA;

        private ColumnHeader columnHeader15;

        private TextBox txtArrMlOvelseId;

        private Label lblArrlMlOvelseId;

        private CheckBox chkMKlasseOmsk;

        private CheckBox chkMKlasseMedaljeJr;

        private CheckBox chkMKlasseFinale;

        private System.Windows.Forms.DateTimePicker dtpStevneTid;

        private System.Windows.Forms.ToolStripMenuItem tsmLive;

        private System.Windows.Forms.ToolStripMenuItem tsmLiveUplPam;

        private System.Windows.Forms.ToolStripMenuItem tsmLiveDownlRes;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;

        private System.Windows.Forms.ToolStripMenuItem tsmLiveDel;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;

        private System.Windows.Forms.ToolStripMenuItem tsmLiveStartSync;

        private System.Windows.Forms.ToolStripMenuItem tsmLiveStopSync;

        private System.Windows.Forms.ToolStripMenuItem tsmPelnetia;

        private System.Windows.Forms.ToolStripMenuItem tsmPelnetiaUplRes;

        /// <summary>
        /// Raised by setStevneId with the new competition id, event id and message.
        /// </summary>
        public static event idChange stevneIdChange;
        public static event notify startPelnetiaProgress;

        private System.Windows.Forms.ToolStripMenuItem tsmPelnetiaDownlPam;
        private TextBox txtKortNavnOvelse;
        private CheckBox chkMKlassePlToMedalje;
        private CheckBox chkKlasseRang;
        private CheckBox chkKlassePremiering;
        private NumericUpDown numRedusertFeltAnt;
        private Label label26;
        private CheckBox chkFeltRedusert;
        private Label lblVelnonixLiveProfile;
        private ComboBox cmbStevneLiveProfil;
        private NumericUpDown numSerierDelOvelse7;
        private Label label35;
        private TextBox txtNavnDelOvelse7;
        private Label label36;
        private NumericUpDown numSerierDelOvelse8;
        private Label label37;
        private TextBox txtNavnDelOvelse8;
        private Label label39;
        private NumericUpDown numMaxPoengFelt3;
        private Label label45;
        private Label label44;
        private Button btnKlasseReset;
        private TextBox txtPelnetiaId;
        private CheckBox chkStevneRang;
        private CheckBox chkMKlassePremiering;

        /// <summary>
        /// Builds the settings window and wires it to the shared database client and binding lists.
        /// The order matters: the list views are sized before anything fills them, the combo boxes
        /// are bound before the lists that select into them, and the change events are hooked only
        /// after every list holds its first load. A notice that arrives before initEvents runs is
        /// simply not seen, so the initial loads are what make the window start out current.
        /// </summary>
        public ZalnetecConfig(ref ZalnetecDbWcfProxy.ZalnetecDbWcfProxy dbClient, ref WelveVio.CmnBindData bind, ref TelleBex.Config appConfig)
        {
            InitializeComponent();
            setListViewProp();
            this.appConfig = appConfig;
            confHandle = new TelleBex.TelleBexHandle();
            
            // The competition date starts as today.
            dtpStevneDato.Value = DateTime.Now;
            // The default start time is 10:00 on the chosen date. It is built by parsing the short
            // date string, which depends on the current culture's date format.
            dtpStevneTid.Value = DateTime.Parse(dtpStevneDato.Value.ToShortDateString() + " 10:00:00");
            this.dbClient = dbClient;
            this.bind = bind;
            liveImpExp = new AlleRex.Live.LiveServices(ref dbClient);
            initRangeringCmbo();
            initBaneTypeCmbo();
            initBaneLokCmbos();
            initStevneArrangorCmbo();
            initArrangementCmbo();
            initLiveProfilCmbo();
            initPremieringList();
            initArrangementList();
            initBaneList();
            initBaneLokList();
            initBaneTypeList();
            initHoOvelseList();
            initStevneList();
            initKlasseList();
            initMKlasseList();
            initEvents();
            initGuiVals();
        }
        
        private void setListViewProp()
        {
            try
            {
                // Scrollbarer tiltetter...
                listViewHoOvelse.Columns[0].Width = listViewHoOvelse.Width - Globals.AppScrollBarWidth;
                listViewOvelse.Columns[0].Width = listViewOvelse.Width - Globals.AppScrollBarWidth;
                listViewStevner.Columns[0].Width = listViewStevner.Width - Globals.AppScrollBarWidth;
                listViewKlasser.Columns[0].Width = listViewKlasser.Width - Globals.AppScrollBarWidth;
                listViewMKlasser.Columns[0].Width = listViewMKlasser.Width - Globals.AppScrollBarWidth;
                listViewBaneType.Columns[0].Width = listViewBaneType.Width - Globals.AppScrollBarWidth;
                listViewBaneLok.Columns[0].Width = listViewBaneLok.Width - Globals.AppScrollBarWidth;
                listViewBaner.Columns[0].Width = listViewBaner.Width - Globals.AppScrollBarWidth;
                listViewPremiering.Columns[0].Width = listViewPremiering.Width - Globals.AppScrollBarWidth;
                listViewArrangement.Columns[0].Width = listViewArrangement.Width - Globals.AppScrollBarWidth;
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void initGuiVals()
        {
            try
            {
                // The event id field and its label are shown only when that support is switched on
                // in the app settings.
                lblArrlMlOvelseId.Visible = appConfig.General.MlSupportActive;
                txtArrMlOvelseId.Visible = appConfig.General.MlSupportActive;

                // The external competition name is limited to the length set in Globals, so the
                // text box cannot hold more than is allowed.
                txtExtStevneNavn.MaxLength = Globals.StevneExtNavnMaxLen;

                if (appConfig.Live.LiveServiceActive)
                {
                    cmbStevneLiveProfil.Enabled = true;
                }
                else
                {
                    cmbStevneLiveProfil.Enabled = false;
                    // With the live service off, the profile combo is locked to its first entry.
                    // This assumes the combo holds at least one item; an empty combo makes the
                    // assignment throw, and the error goes to the log.
                    cmbStevneLiveProfil.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }

        }

        private void initEvents()
        {
            try
            {
                ZalnetecDbWcfCbHandle.baneChange += new dbChange(ZalnetecDbWcfCbHandle_baneChange);
                ZalnetecDbWcfCbHandle.baneLokChange += new dbChange(ZalnetecDbWcfCbHandle_baneLokChange);
                ZalnetecDbWcfCbHandle.baneTypeChange += new dbChange(ZalnetecDbWcfCbHandle_baneTypeChange);
                ZalnetecDbWcfCbHandle.mKlasseChange += new dbChange(ZalnetecDbWcfCbHandle_mKlasseChange);
                ZalnetecDbWcfCbHandle.klasseChange += new dbChange(ZalnetecDbWcfCbHandle_klasseChange);
                ZalnetecDbWcfCbHandle.stevneChange += new dbChange(ZalnetecDbWcfCbHandle_stevneChange);
                ZalnetecDbWcfCbHandle.ovelseDefChange += new dbChange(ZalnetecDbWcfCbHandle_ovelseDefChange);
                ZalnetecDbWcfCbHandle.hovedOvelseChange += new dbChange(ZalnetecDbWcfCbHandle_hovedOvelseChange);
                ZalnetecDbWcfCbHandle.premieringStevneChange += new dbChange(ZalnetecDbWcfCbHandle_premieringStevneChange);
                ZalnetecDbWcfCbHandle.premieringChange += new dbChange(ZalnetecDbWcfCbHandle_premieringChange);
                ZalnetecDbWcfCbHandle.arrangementChange += new dbChange(ZalnetecDbWcfCbHandle_arrangementChange);
                ZalnetecDbWcfCbHandle.importChange += new dbChange(ZalnetecDbWcfCbHandle_importChange);
                
                ZalnetecPreferanser.configChanged += ZalnetecPreferanser_configChanged;
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Runs again when the preferences change, so visibility and enabled states follow the new
        /// settings without reopening the window.
        /// </summary>
        private void ZalnetecPreferanser_configChanged()
        {
            try
            {
                initGuiVals();
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void ZalnetecDbWcfCbHandle_importChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                // Change notices come in on a WCF callback thread. Controls may only be touched on
                // the UI thread, so the handler posts itself back through BeginInvoke with the
                // same arguments and returns at once. The second, UI-thread call then takes the
                // else branch. Every change handler below follows this pattern.
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(ZalnetecDbWcfCbHandle_importChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    bind.initKlubb();
                    // An id of -1 means the import is tied to no single competition. In that case
                    // only the club list is reloaded.
                    if (id != -1)
                    {                        
                        // The details pane is reloaded only when the imported competition is the
                        // one selected in the list, so a user working on a different competition
                        // keeps the edits they have not saved.
                        if ((listViewStevner.SelectedItems.Count > 0) && (id == (int)listViewStevner.SelectedItems[0].Tag))
                        {
                            updateStevneGui(id);
                        }
                        // When the import touched the active competition, it is read again and
                        // reactivated. This refreshes its event id and name everywhere the active
                        // competition is shown.
                        if (id == StevneId)
                        {
                            ZalnetecDb.Stevne stevne = dbClient.getStevneById(id);
                            aktiverStevne(stevne.Id, stevne.ArrangementId, stevne.navn);
                        }
                    }
 
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void ZalnetecDbWcfCbHandle_arrangementChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(ZalnetecDbWcfCbHandle_arrangementChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added) addArrangementListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Modified) updateArrangementListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Deleted) delArrangementListItem(id, name);

                    // The shared binding list is updated for every kind of change, including kinds
                    // that no list view branch handles. This keeps the combo boxes bound to it in
                    // other windows current.
                    bind.cmnModifyList(bind.ArrangementList, changeType, id, name);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void ZalnetecDbWcfCbHandle_premieringStevneChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                // Only the posting to the UI thread is done here; the UI-thread call has no
                // branch, so it changes nothing on screen.
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(ZalnetecDbWcfCbHandle_premieringStevneChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void ZalnetecDbWcfCbHandle_premieringChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(ZalnetecDbWcfCbHandle_premieringChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added) addPremieringListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Modified) updatePremieringListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Deleted) delPremieringListItem(id, name);

                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void ZalnetecDbWcfCbHandle_hovedOvelseChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(ZalnetecDbWcfCbHandle_hovedOvelseChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added) addHOvelseListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Modified) updateHOvelseListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Deleted) delHOvelseListItem(id, name);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void ZalnetecDbWcfCbHandle_ovelseDefChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(ZalnetecDbWcfCbHandle_ovelseDefChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 } );
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added) addOvelseListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Modified) updateOvelseListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Deleted) delOvelseListItem(id, name);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void ZalnetecDbWcfCbHandle_stevneChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(ZalnetecDbWcfCbHandle_stevneChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added) addStevneListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Modified)
                    {
                        updateStevneListItem(id, name);
                        // Only a single selection that matches the changed id reloads the detail
                        // fields. With more than one item selected, the fields are left as they
                        // are.
                        if ((listViewStevner.SelectedItems.Count == 1) && ((int)listViewStevner.SelectedItems[0].Tag == id))
                        {
                            updateStevneGui(id);
                        }
                    }
                    else if (changeType == WelveVio.dbChangeType.Deleted)
                    {
                        // The detail fields are cleared on any competition delete, even when a
                        // different competition is shown. If the deleted one was active, the
                        // active id is reset to 0 with an empty name.
                        delStevneListItem(id, name);
                        clearStevneGui();
                        if (stevneId == id) setStevneId(0, 0, String.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void ZalnetecDbWcfCbHandle_klasseChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(ZalnetecDbWcfCbHandle_klasseChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added)
                    {
                        addKlasseListItem(id, name);
                        bind.cmnModifyList(bind.KlasseList, changeType, id, name);
                    }
                    else if (changeType == WelveVio.dbChangeType.Modified)
                    {
                        updateKlasseListItem(id, name);
                        bind.cmnModifyList(bind.KlasseList, changeType, id, name);
                    }
                    else if (changeType == WelveVio.dbChangeType.Deleted)
                    {
                        delKlasseListItem(id, name);
                        bind.cmnModifyList(bind.KlasseList, changeType, id, name);
                    }
                    else if (changeType == WelveVio.dbChangeType.RefreshList)
                    {
                        initKlasseList();
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void ZalnetecDbWcfCbHandle_mKlasseChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(ZalnetecDbWcfCbHandle_mKlasseChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added)
                    {
                        addMKlasseListItem(id, name);
                        // Both binding lists that hold these classes must change together, or the
                        // combos bound to them show different sets.
                        bind.cmnModifyList(bind.MklasseList1, changeType, id, name);
                        bind.cmnModifyList(bind.MKlasseLagList, changeType, id, name);
                    }
                    else if (changeType == WelveVio.dbChangeType.Modified)
                    {
                        updateMKlasseListItem(id, name);
                        bind.cmnModifyList(bind.MklasseList1, changeType, id, name);
                        bind.cmnModifyList(bind.MKlasseLagList, changeType, id, name);
                    }
                    else if (changeType == WelveVio.dbChangeType.Deleted)
                    {
                        delMKlasseListItem(id, name);
                        bind.cmnModifyList(bind.MklasseList1, changeType, id, name);
                        bind.cmnModifyList(bind.MKlasseLagList, changeType, id, name);
                    }
                    else if (changeType == WelveVio.dbChangeType.RefreshList)
                    {
                        initMKlasseList();
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void ZalnetecDbWcfCbHandle_baneTypeChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(ZalnetecDbWcfCbHandle_baneTypeChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added) addBaneTypeListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Modified) updateBaneTypeListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Deleted) delBaneTypeListItem(id, name);

                    // Range types feed two binding lists: one for the range tab and one for the
                    // exercise range-type combo.
                    bind.cmnModifyList(bind.BaneTypeList, changeType, id, name);
                    bind.cmnModifyList(bind.BaneTypeForOvelseList, changeType, id, name);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void ZalnetecDbWcfCbHandle_baneLokChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(ZalnetecDbWcfCbHandle_baneLokChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added) addBaneLokListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Modified) updateBaneLokListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Deleted) delBaneLokListItem(id, name);

                    // Locations feed both the location list and the list used by the competition
                    // form.
                    bind.cmnModifyList(bind.BaneLokList, changeType, id, name);
                    bind.cmnModifyList(bind.BaneLokForStevneList, changeType, id, name);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void ZalnetecDbWcfCbHandle_baneChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dbChange delegateCb = new dbChange(ZalnetecDbWcfCbHandle_baneChange);
                    this.BeginInvoke(delegateCb, new object[] { changeType, id, name, extraId1, extraId2 });
                }
                else
                {
                    if (changeType == WelveVio.dbChangeType.Added) addBaneListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Modified) updateBaneListItem(id, name);
                    else if (changeType == WelveVio.dbChangeType.Deleted) delBaneListItem(id, name);
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void setStevneId(int id, int arrId, string msg)
        {
            try
            {
                // A negative id is ignored and leaves everything unchanged. Zero is accepted; the
                // delete handler passes 0 to clear the active competition.
                if (id < 0) return;
                // Any running live sync belongs to the competition that was active before. It is
                // disposed and set to null only when the id really changes, so setting the same
                // competition again keeps the sync running. When an id changes, the old sync is
                // never carried over.
                if ((StevneId != id) && (liveSync != null))
                {
                    liveSync.dispose();
                    liveSync = null;
                }
                // The new ids go into the shared base-form fields, into the app config, and then
                // to disk, before listeners are told. A handler of stevneIdChange can therefore
                // already read the new StevneId. Because nothing here catches a save failure on
                // its own, a failed save jumps to the catch and the event is not raised, even
                // though the static fields are already changed.
                ZalnetecBaseForm.stevneId = id;
                ZalnetecBaseForm.arrId = arrId;
                this.appConfig.Application.StevneId = id;
                this.appConfig.Application.ArrangementId = arrId;
                confHandle.saveConfig(this.appConfig);
                // The event is static, so every subscriber in the process hears of the change, not
                // only those tied to this window. With no subscribers the null-conditional call
                // does nothing.
                stevneIdChange?.Invoke(id, arrId, msg);
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void initRangeringCmbo()
        {
            try
            {
                // The combo shows "Name" and stores "Value" from each item in the binding list.
                // Both member names must be set before DataSource, or the combo first displays the
                // items' ToString.
                cmboRangering.DisplayMember = "Name";
                cmboRangering.ValueMember = "Value";
                cmboRangering.DataSource = bind.RangeringList;
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Sets up both range-type combos. Each is bound to its own binding list so that the two
        /// can be filtered apart.
        /// </summary>
        private void initBaneTypeCmbo()
        {
            try
            {
                initOvBanetypeCmbo();
                initBanetypeCmbo();
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void initOvBanetypeCmbo()
        {
            try
            {
                // Bound to the exercise range-type list, not to the general one.
                cmboOvBanetype.DisplayMember = "Name";
                cmboOvBanetype.ValueMember = "Value";
                cmboOvBanetype.DataSource = bind.BaneTypeForOvelseList;
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        private void initBanetypeCmbo()
        {
            try
            {
                cmboBaneType.DisplayMember = "Name";
                cmboBaneType.ValueMember = "Value";
                cmboBaneType.DataSource = bind.BaneTypeList;
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }
    }
}
