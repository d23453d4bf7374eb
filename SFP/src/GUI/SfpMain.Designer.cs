namespace SFP.GUI {
    partial class SfpMain {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
                pingTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SfpMain));
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.filToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lagreResultatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.importPremietabellTSM = new System.Windows.Forms.ToolStripMenuItem();
            this.nIFInformasjonForKlubberOgDeltakereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.klubberOgDeltakereToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.eksporterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ekspKlubberOgDeltakereTSM = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.databaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseSynkroniserTSM = new System.Windows.Forms.ToolStripMenuItem();
            this.gjennopprettSikkerhetskopiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.slettAlleBrukerdataFraDatabasenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.lukkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resultatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resultatÅpneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resultatLukkToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.startlagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startlagÅpneToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.startlagLukkToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.konfigurasjonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pameldingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resultatRegistreringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.klubberOgDeltakereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.velgVisningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resultatlisteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nIFPersonsøkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.preferanserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verktøyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redigerPåmeldingerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.påmeldingerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pamTsmExport = new System.Windows.Forms.ToolStripMenuItem();
            this.pamTsmImport = new System.Windows.Forms.ToolStripMenuItem();
            this.omToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visKlienterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.dokumentasjonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lagreSupportfilToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OppdateringerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.omToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.tsLiveSync = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tsLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.mainMenu.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filToolStripMenuItem,
            this.visToolStripMenuItem,
            this.verktøyToolStripMenuItem,
            this.omToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(1784, 24);
            this.mainMenu.TabIndex = 1;
            this.mainMenu.Text = "menuStrip1";
            // 
            // filToolStripMenuItem
            // 
            this.filToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lagreResultatToolStripMenuItem,
            this.toolStripSeparator5,
            this.importPremietabellTSM,
            this.eksporterToolStripMenuItem,
            this.toolStripSeparator3,
            this.databaseToolStripMenuItem,
            this.toolStripSeparator4,
            this.lukkToolStripMenuItem});
            this.filToolStripMenuItem.Name = "filToolStripMenuItem";
            this.filToolStripMenuItem.Size = new System.Drawing.Size(31, 20);
            this.filToolStripMenuItem.Text = "Fil";
            this.filToolStripMenuItem.DropDownOpening += new System.EventHandler(this.filToolStripMenuItem_DropDownOpening);
            // 
            // lagreResultatToolStripMenuItem
            // 
            this.lagreResultatToolStripMenuItem.Name = "lagreResultatToolStripMenuItem";
            this.lagreResultatToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.lagreResultatToolStripMenuItem.Text = "Lagre ...";
            this.lagreResultatToolStripMenuItem.Click += new System.EventHandler(this.lagreResultatToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(120, 6);
            // 
            // importPremietabellTSM
            // 
            this.importPremietabellTSM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nIFInformasjonForKlubberOgDeltakereToolStripMenuItem,
            this.klubberOgDeltakereToolStripMenuItem1});
            this.importPremietabellTSM.Name = "importPremietabellTSM";
            this.importPremietabellTSM.Size = new System.Drawing.Size(123, 22);
            this.importPremietabellTSM.Text = "Importer";
            // 
            // nIFInformasjonForKlubberOgDeltakereToolStripMenuItem
            // 
            this.nIFInformasjonForKlubberOgDeltakereToolStripMenuItem.Image = global::SFP.Properties.Resources.nifDownloadPersianRed16;
            this.nIFInformasjonForKlubberOgDeltakereToolStripMenuItem.Name = "nIFInformasjonForKlubberOgDeltakereToolStripMenuItem";
            this.nIFInformasjonForKlubberOgDeltakereToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.nIFInformasjonForKlubberOgDeltakereToolStripMenuItem.Text = "Oppdater Kretser, Klubber og Personer";
            this.nIFInformasjonForKlubberOgDeltakereToolStripMenuItem.Click += new System.EventHandler(this.nIFInformasjonForKlubberOgDeltakereToolStripMenuItem_Click);
            // 
            // klubberOgDeltakereToolStripMenuItem1
            // 
            this.klubberOgDeltakereToolStripMenuItem1.Name = "klubberOgDeltakereToolStripMenuItem1";
            this.klubberOgDeltakereToolStripMenuItem1.Size = new System.Drawing.Size(276, 22);
            this.klubberOgDeltakereToolStripMenuItem1.Text = "Klubber og Personer";
            this.klubberOgDeltakereToolStripMenuItem1.Click += new System.EventHandler(this.klubberOgDeltakereToolStripMenuItem1_Click);
            // 
            // eksporterToolStripMenuItem
            // 
            this.eksporterToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ekspKlubberOgDeltakereTSM});
            this.eksporterToolStripMenuItem.Name = "eksporterToolStripMenuItem";
            this.eksporterToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.eksporterToolStripMenuItem.Text = "Eksporter";
            // 
            // ekspKlubberOgDeltakereTSM
            // 
            this.ekspKlubberOgDeltakereTSM.Name = "ekspKlubberOgDeltakereTSM";
            this.ekspKlubberOgDeltakereTSM.Size = new System.Drawing.Size(181, 22);
            this.ekspKlubberOgDeltakereTSM.Text = "Klubber og Personer";
            this.ekspKlubberOgDeltakereTSM.Click += new System.EventHandler(this.ekspKlubberOgDeltakereTSM_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(120, 6);
            // 
            // databaseToolStripMenuItem
            // 
            this.databaseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.databaseSynkroniserTSM,
            this.gjennopprettSikkerhetskopiToolStripMenuItem,
            this.slettAlleBrukerdataFraDatabasenToolStripMenuItem});
            this.databaseToolStripMenuItem.Name = "databaseToolStripMenuItem";
            this.databaseToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.databaseToolStripMenuItem.Text = "Database";
            // 
            // databaseSynkroniserTSM
            // 
            this.databaseSynkroniserTSM.Name = "databaseSynkroniserTSM";
            this.databaseSynkroniserTSM.Size = new System.Drawing.Size(215, 22);
            this.databaseSynkroniserTSM.Text = "Synkroniser";
            this.databaseSynkroniserTSM.Click += new System.EventHandler(this.databaseSynkroniserTSM_Click);
            // 
            // gjennopprettSikkerhetskopiToolStripMenuItem
            // 
            this.gjennopprettSikkerhetskopiToolStripMenuItem.Name = "gjennopprettSikkerhetskopiToolStripMenuItem";
            this.gjennopprettSikkerhetskopiToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.gjennopprettSikkerhetskopiToolStripMenuItem.Text = "Gjenopprett sikkerhetskopi";
            this.gjennopprettSikkerhetskopiToolStripMenuItem.Click += new System.EventHandler(this.gjennopprettSikkerhetskopiToolStripMenuItem_Click);
            // 
            // slettAlleBrukerdataFraDatabasenToolStripMenuItem
            // 
            this.slettAlleBrukerdataFraDatabasenToolStripMenuItem.Name = "slettAlleBrukerdataFraDatabasenToolStripMenuItem";
            this.slettAlleBrukerdataFraDatabasenToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.slettAlleBrukerdataFraDatabasenToolStripMenuItem.Text = "Tilbakestill databasen";
            this.slettAlleBrukerdataFraDatabasenToolStripMenuItem.Click += new System.EventHandler(this.slettAlleBrukerdataFraDatabasenToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(120, 6);
            // 
            // lukkToolStripMenuItem
            // 
            this.lukkToolStripMenuItem.Name = "lukkToolStripMenuItem";
            this.lukkToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.lukkToolStripMenuItem.Text = "Lukk";
            this.lukkToolStripMenuItem.Click += new System.EventHandler(this.lukkToolStripMenuItem_Click);
            // 
            // visToolStripMenuItem
            // 
            this.visToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resultatToolStripMenuItem,
            this.startlagToolStripMenuItem,
            this.toolStripSeparator2,
            this.konfigurasjonToolStripMenuItem,
            this.pameldingToolStripMenuItem,
            this.resultatRegistreringToolStripMenuItem,
            this.klubberOgDeltakereToolStripMenuItem,
            this.velgVisningToolStripMenuItem,
            this.resultatlisteToolStripMenuItem,
            this.nIFPersonsøkToolStripMenuItem,
            this.toolStripSeparator1,
            this.preferanserToolStripMenuItem});
            this.visToolStripMenuItem.Name = "visToolStripMenuItem";
            this.visToolStripMenuItem.Size = new System.Drawing.Size(34, 20);
            this.visToolStripMenuItem.Text = "Vis";
            this.visToolStripMenuItem.DropDownOpening += new System.EventHandler(this.visToolStripMenuItem_DropDownOpening);
            // 
            // resultatToolStripMenuItem
            // 
            this.resultatToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resultatÅpneToolStripMenuItem,
            this.resultatLukkToolStripMenuItem1});
            this.resultatToolStripMenuItem.Name = "resultatToolStripMenuItem";
            this.resultatToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.resultatToolStripMenuItem.Text = "Resultatliste";
            // 
            // resultatÅpneToolStripMenuItem
            // 
            this.resultatÅpneToolStripMenuItem.Name = "resultatÅpneToolStripMenuItem";
            this.resultatÅpneToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.resultatÅpneToolStripMenuItem.Text = "Åpne";
            this.resultatÅpneToolStripMenuItem.Click += new System.EventHandler(this.resultatÅpneToolStripMenuItem_Click);
            // 
            // resultatLukkToolStripMenuItem1
            // 
            this.resultatLukkToolStripMenuItem1.Name = "resultatLukkToolStripMenuItem1";
            this.resultatLukkToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.resultatLukkToolStripMenuItem1.Text = "Lukk";
            this.resultatLukkToolStripMenuItem1.Click += new System.EventHandler(this.resultatLukkToolStripMenuItem1_Click);
            // 
            // startlagToolStripMenuItem
            // 
            this.startlagToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startlagÅpneToolStripMenuItem1,
            this.startlagLukkToolStripMenuItem2});
            this.startlagToolStripMenuItem.Name = "startlagToolStripMenuItem";
            this.startlagToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.startlagToolStripMenuItem.Text = "Startlagliste";
            // 
            // startlagÅpneToolStripMenuItem1
            // 
            this.startlagÅpneToolStripMenuItem1.Name = "startlagÅpneToolStripMenuItem1";
            this.startlagÅpneToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.startlagÅpneToolStripMenuItem1.Text = "Åpne";
            this.startlagÅpneToolStripMenuItem1.Click += new System.EventHandler(this.startlagÅpneToolStripMenuItem1_Click);
            // 
            // startlagLukkToolStripMenuItem2
            // 
            this.startlagLukkToolStripMenuItem2.Name = "startlagLukkToolStripMenuItem2";
            this.startlagLukkToolStripMenuItem2.Size = new System.Drawing.Size(180, 22);
            this.startlagLukkToolStripMenuItem2.Text = "Lukk";
            this.startlagLukkToolStripMenuItem2.Click += new System.EventHandler(this.startlagLukkToolStripMenuItem2_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(179, 6);
            // 
            // konfigurasjonToolStripMenuItem
            // 
            this.konfigurasjonToolStripMenuItem.Name = "konfigurasjonToolStripMenuItem";
            this.konfigurasjonToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.konfigurasjonToolStripMenuItem.Text = "Stevnekonfigurasjon";
            this.konfigurasjonToolStripMenuItem.Click += new System.EventHandler(this.konfigurasjonToolStripMenuItem_Click);
            // 
            // pameldingToolStripMenuItem
            // 
            this.pameldingToolStripMenuItem.Name = "pameldingToolStripMenuItem";
            this.pameldingToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.pameldingToolStripMenuItem.Text = "Påmelding";
            this.pameldingToolStripMenuItem.Click += new System.EventHandler(this.pameldingToolStripMenuItem_Click);
            // 
            // resultatRegistreringToolStripMenuItem
            // 
            this.resultatRegistreringToolStripMenuItem.Name = "resultatRegistreringToolStripMenuItem";
            this.resultatRegistreringToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.resultatRegistreringToolStripMenuItem.Text = "Resultatregistrering";
            this.resultatRegistreringToolStripMenuItem.Click += new System.EventHandler(this.resultatRegistreringToolStripMenuItem_Click);
            // 
            // klubberOgDeltakereToolStripMenuItem
            // 
            this.klubberOgDeltakereToolStripMenuItem.Name = "klubberOgDeltakereToolStripMenuItem";
            this.klubberOgDeltakereToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.klubberOgDeltakereToolStripMenuItem.Text = "Klubber og Personer";
            this.klubberOgDeltakereToolStripMenuItem.Click += new System.EventHandler(this.klubberOgDeltakereToolStripMenuItem_Click);
            // 
            // velgVisningToolStripMenuItem
            // 
            this.velgVisningToolStripMenuItem.Name = "velgVisningToolStripMenuItem";
            this.velgVisningToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.velgVisningToolStripMenuItem.Text = "Velg visning";
            this.velgVisningToolStripMenuItem.Click += new System.EventHandler(this.velgVisningToolStripMenuItem_Click);
            // 
            // resultatlisteToolStripMenuItem
            // 
            this.resultatlisteToolStripMenuItem.Name = "resultatlisteToolStripMenuItem";
            this.resultatlisteToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.resultatlisteToolStripMenuItem.Text = "Visningsvindu";
            this.resultatlisteToolStripMenuItem.Click += new System.EventHandler(this.resultatlisteToolStripMenuItem_Click);
            // 
            // nIFPersonsøkToolStripMenuItem
            // 
            this.nIFPersonsøkToolStripMenuItem.Name = "nIFPersonsøkToolStripMenuItem";
            this.nIFPersonsøkToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.nIFPersonsøkToolStripMenuItem.Text = "PELNETIA personsøk";
            this.nIFPersonsøkToolStripMenuItem.Click += new System.EventHandler(this.nIFPersonsøkToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(179, 6);
            // 
            // preferanserToolStripMenuItem
            // 
            this.preferanserToolStripMenuItem.Name = "preferanserToolStripMenuItem";
            this.preferanserToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.preferanserToolStripMenuItem.Text = "Preferanser";
            this.preferanserToolStripMenuItem.Click += new System.EventHandler(this.preferanserToolStripMenuItem_Click);
            // 
            // verktøyToolStripMenuItem
            // 
            this.verktøyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.redigerPåmeldingerToolStripMenuItem,
            this.påmeldingerToolStripMenuItem});
            this.verktøyToolStripMenuItem.Name = "verktøyToolStripMenuItem";
            this.verktøyToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.verktøyToolStripMenuItem.Text = "Verktøy";
            // 
            // redigerPåmeldingerToolStripMenuItem
            // 
            this.redigerPåmeldingerToolStripMenuItem.Name = "redigerPåmeldingerToolStripMenuItem";
            this.redigerPåmeldingerToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.redigerPåmeldingerToolStripMenuItem.Text = "Vis påmeldinger";
            this.redigerPåmeldingerToolStripMenuItem.Click += new System.EventHandler(this.redigerPåmeldingerToolStripMenuItem_Click);
            // 
            // påmeldingerToolStripMenuItem
            // 
            this.påmeldingerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pamTsmExport,
            this.pamTsmImport});
            this.påmeldingerToolStripMenuItem.Name = "påmeldingerToolStripMenuItem";
            this.påmeldingerToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.påmeldingerToolStripMenuItem.Text = "Påmeldinger";
            this.påmeldingerToolStripMenuItem.Visible = false;
            // 
            // pamTsmExport
            // 
            this.pamTsmExport.Name = "pamTsmExport";
            this.pamTsmExport.Size = new System.Drawing.Size(123, 22);
            this.pamTsmExport.Text = "Eksporter";
            this.pamTsmExport.Click += new System.EventHandler(this.pamTsmExport_Click);
            // 
            // pamTsmImport
            // 
            this.pamTsmImport.Name = "pamTsmImport";
            this.pamTsmImport.Size = new System.Drawing.Size(123, 22);
            this.pamTsmImport.Text = "Importer";
            this.pamTsmImport.Click += new System.EventHandler(this.pamTsmImport_Click);
            // 
            // omToolStripMenuItem
            // 
            this.omToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.visKlienterToolStripMenuItem,
            this.toolStripSeparator6,
            this.dokumentasjonToolStripMenuItem,
            this.lagreSupportfilToolStripMenuItem,
            this.OppdateringerToolStripMenuItem,
            this.omToolStripMenuItem1});
            this.omToolStripMenuItem.Name = "omToolStripMenuItem";
            this.omToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.omToolStripMenuItem.Text = "Hjelp";
            this.omToolStripMenuItem.DropDownOpening += new System.EventHandler(this.omToolStripMenuItem_DropDownOpening);
            // 
            // visKlienterToolStripMenuItem
            // 
            this.visKlienterToolStripMenuItem.Name = "visKlienterToolStripMenuItem";
            this.visKlienterToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.visKlienterToolStripMenuItem.Text = "Vis klienter";
            this.visKlienterToolStripMenuItem.Click += new System.EventHandler(this.visKlienterToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(188, 6);
            // 
            // dokumentasjonToolStripMenuItem
            // 
            this.dokumentasjonToolStripMenuItem.Name = "dokumentasjonToolStripMenuItem";
            this.dokumentasjonToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.dokumentasjonToolStripMenuItem.Text = "Dokumentasjon";
            this.dokumentasjonToolStripMenuItem.Click += new System.EventHandler(this.dokumentasjonToolStripMenuItem_Click);
            // 
            // lagreSupportfilToolStripMenuItem
            // 
            this.lagreSupportfilToolStripMenuItem.Name = "lagreSupportfilToolStripMenuItem";
            this.lagreSupportfilToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.lagreSupportfilToolStripMenuItem.Text = "Send supportfil";
            this.lagreSupportfilToolStripMenuItem.Click += new System.EventHandler(this.lagreSupportfilToolStripMenuItem_Click);
            // 
            // OppdateringerToolStripMenuItem
            // 
            this.OppdateringerToolStripMenuItem.Name = "OppdateringerToolStripMenuItem";
            this.OppdateringerToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.OppdateringerToolStripMenuItem.Text = "Se etter oppdateringer";
            this.OppdateringerToolStripMenuItem.Click += new System.EventHandler(this.OppdateringerToolStripMenuItem_Click);
            // 
            // omToolStripMenuItem1
            // 
            this.omToolStripMenuItem1.Name = "omToolStripMenuItem1";
            this.omToolStripMenuItem1.Size = new System.Drawing.Size(191, 22);
            this.omToolStripMenuItem1.Text = "Om";
            this.omToolStripMenuItem1.Click += new System.EventHandler(this.omToolStripMenuItem1_Click);
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLiveSync,
            this.tsBar,
            this.tsLabel});
            this.statusBar.Location = new System.Drawing.Point(0, 939);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(1784, 22);
            this.statusBar.TabIndex = 3;
            this.statusBar.Text = "statusStrip1";
            // 
            // tsLiveSync
            // 
            this.tsLiveSync.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsLiveSync.Image = global::SFP.Properties.Resources.liveSyncStatus;
            this.tsLiveSync.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.tsLiveSync.Name = "tsLiveSync";
            this.tsLiveSync.Size = new System.Drawing.Size(16, 17);
            this.tsLiveSync.Text = "toolStripStatusLabel1";
            this.tsLiveSync.ToolTipText = "inrX :: Live synkronisering";
            this.tsLiveSync.Visible = false;
            // 
            // tsBar
            // 
            this.tsBar.Margin = new System.Windows.Forms.Padding(2, 3, 1, 3);
            this.tsBar.Name = "tsBar";
            this.tsBar.Size = new System.Drawing.Size(100, 16);
            this.tsBar.Visible = false;
            // 
            // tsLabel
            // 
            this.tsLabel.Margin = new System.Windows.Forms.Padding(2, 3, 0, 2);
            this.tsLabel.Name = "tsLabel";
            this.tsLabel.Size = new System.Drawing.Size(118, 17);
            this.tsLabel.Text = "toolStripStatusLabel1";
            this.tsLabel.Visible = false;
            // 
            // dockPanel
            // 
            this.dockPanel.AutoScroll = true;
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DockBackColor = System.Drawing.SystemColors.AppWorkspace;
            this.dockPanel.Location = new System.Drawing.Point(0, 24);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.RightToLeftLayout = true;
            this.dockPanel.Size = new System.Drawing.Size(1784, 915);
            this.dockPanel.TabIndex = 4;
            // 
            // toolStrip
            // 
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(658, 25);
            this.toolStrip.TabIndex = 7;
            this.toolStrip.Text = "toolStrip1";
            this.toolStrip.Visible = false;
            // 
            // SfpMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1784, 961);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.mainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            // No MDI client: Mono draws it over the dock panel, which holds the documents.
            this.IsMdiContainer = false;
            this.MainMenuStrip = this.mainMenu;
            this.MinimumSize = new System.Drawing.Size(1100, 850);
            this.Name = "SfpMain";
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SfpMain_FormClosing);
            this.Load += new System.EventHandler(this.SfpMain_Load);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.StatusStrip statusBar;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        private System.Windows.Forms.ToolStripMenuItem filToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem klubberOgDeltakereToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem konfigurasjonToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pameldingToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem importPremietabellTSM;
        private System.Windows.Forms.ToolStripMenuItem resultatRegistreringToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resultatlisteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem velgVisningToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lagreResultatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem omToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripMenuItem klubberOgDeltakereToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem databaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gjennopprettSikkerhetskopiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem slettAlleBrukerdataFraDatabasenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem lukkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eksporterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ekspKlubberOgDeltakereTSM;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem dokumentasjonToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem omToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem lagreSupportfilToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nIFPersonsøkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nIFInformasjonForKlubberOgDeltakereToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visKlienterToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem preferanserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseSynkroniserTSM;
        private System.Windows.Forms.ToolStripMenuItem OppdateringerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verktøyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redigerPåmeldingerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resultatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resultatÅpneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resultatLukkToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem startlagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startlagÅpneToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem startlagLukkToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem påmeldingerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pamTsmExport;
        private System.Windows.Forms.ToolStripMenuItem pamTsmImport;
        private System.Windows.Forms.ToolStripProgressBar tsBar;
        private System.Windows.Forms.ToolStripStatusLabel tsLabel;
        private System.Windows.Forms.ToolStripStatusLabel tsLiveSync;
    }
}
