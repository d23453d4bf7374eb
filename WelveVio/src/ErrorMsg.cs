/*
 * Holds the program's shared fixed values: user-facing texts, base URLs for five remote services,
 * file and folder paths, network port ranges and timeouts, and numeric ids for a remote registry.
 * Each service URL getter picks a branch from its own Environment field. All five fields are
 * seeded once from SFP_API_ENV when Globals initializes. The development host and port offset are
 * read from environment settings on every call instead. Every property whose name ends in Path
 * builds on AppPath. Apart from those environment reads, members are static getters with no setup,
 * so they can be read in any order.
 */
using System;
using System.Collections.Generic;

namespace WelveVio
{
    /// <summary>
    /// Shared error texts in Norwegian; the fields are public static and assignable, so code
    /// anywhere can replace a text at run time and every later reader sees the new one.
    /// </summary>
    public class ErrorMsg
    {
        /// <summary>
        /// Text for an unreachable service endpoint; it tells the user to check that the program
        /// can reach the Internet.
        /// </summary>
        public static string svcEndpNotFoundEx = "Kan ikke koble til tjenesten. Kontroller at programmet har tilgang til Internett.";
        /// <summary>
        /// Text telling the user the operation could not be completed and to wait a few seconds
        /// before retrying.
        /// </summary>
        public static string svcComObjFaultEx  = "Operasjonen kunne ikke gjennomføres. Vent noen sekunder og prøv på nytt.";
    }

    /// <summary>
    /// Its public environment fields are set once during type initialization. Every URL getter
    /// reads them, so assigning one of them later redirects only that service.
    /// </summary>
    public class Globals
    {
        /// <summary>
        /// apiEnvSetting parses SFP_API_ENV against these member names, so renaming a member
        /// changes which setting values are accepted. Reordering members changes what a numeric
        /// setting such as 1 selects.
        /// </summary>
        public enum Environment
        {
            Development,
            Staging,
            Test,
            Production
        }

        /// <summary>
        /// All five fields take the same apiEnvSetting value at initialization, but each URL getter
        /// reads only its own field. Assigning, say, env_api_Live = Environment.Staging moves Live
        /// to the stage host on its next call while the other services stay put.
        /// </summary>
        public static Environment env_api_Account = apiEnvSetting;
        public static Environment env_api_Connect = apiEnvSetting;
        public static Environment env_api_PELNETIA     = apiEnvSetting;
        public static Environment env_api_Support = apiEnvSetting;
        public static Environment env_api_Live    = apiEnvSetting;

        /// <summary>
        /// When true, UrlAutoUpdate returns the test update feed instead of the production feed; it
        /// is checked on every read of that property.
        /// </summary>
        public static bool testmode_SwUpdate = false;

        public static bool testmode_DropCertVer = false;
        public static string testmode_DropCertVerIdentity = @"www.service.example";

        public static bool DebugTrace  = false;

        /// <summary>
        /// Host used by the development branches of Connect, PELNETIA, Support and Live; Account
        /// uses localhost instead. SFP_DEV_HOST replaces the built-in host, and it is read on each
        /// call, so changing it takes effect without a restart.
        /// </summary>
        private static string devCompIpAddr
        {
            get { return System.Environment.GetEnvironmentVariable("SFP_DEV_HOST") ?? "192.168.123.122"; }
        }

        /// <summary>
        /// Settings for a run against services on this machine: SFP_API_ENV names the environment of
        /// every service (unset: Production), SFP_DEV_HOST the development host and
        /// SFP_DEV_PORT_OFFSET is added to the development ports.
        /// </summary>
        private static Environment apiEnvSetting
        {
            // Enum.Parse is case-sensitive here: SFP_API_ENV=Staging works, but staging or an
            // unknown name throws ArgumentException, and during static initialization that
            // surfaces as TypeInitializationException on first use of Globals. A numeric string
            // also parses. For example, 7 yields an undefined value that every URL getter sends to
            // its final branch, the test host.
            get { return (Environment)Enum.Parse(typeof(Environment), System.Environment.GetEnvironmentVariable("SFP_API_ENV") ?? "Production"); }
        }

        /// <summary>
        /// Returns a new one-item list on each read, so a caller may change it without affecting
        /// later reads. The only version it accepts is this assembly's own version from
        /// CurrentVersion.
        /// </summary>
        public static List<string> ValidDbVersions
        {
            get
            {
                return new List<string>() { CurrentVersion };
            }
        }

        private static string urlSSL(string host, int port)
        {
            return string.Format("https://{0}:{1}/", host, port);
        }

        private static string urlHttp(string host, int port)
        {
            return string.Format("http://{0}:{1}/", host, port + int.Parse(System.Environment.GetEnvironmentVariable("SFP_DEV_PORT_OFFSET") ?? "0"));
        }

        /// <summary>
        /// Suffix shared by all hosts. Production names one host per service, while staging and
        /// test put every service on a single stage or test host and tell them apart only by port.
        /// </summary>
        private static string urlDomainEnv { get { return ".service.example"; } }
        private static string urlTestEnv { get { return "test" + urlDomainEnv; } }
        private static string urlStageEnv { get { return "stage" + urlDomainEnv; } }

        /// <summary>
        /// Production and staging or test differ only in host and all use port 9672. Development is
        /// plain http on localhost, port 9252 plus the offset, not on devCompIpAddr. Any
        /// environment value not matched above, Test included, falls through to the test host.
        /// </summary>
        public static string urlAccountBase
        {
            get
            {
                if (env_api_Account == Environment.Production)
                    return urlSSL("account" + urlDomainEnv, 9672);
                else if (env_api_Account == Environment.Development)
                    return urlHttp("localhost", 9252);
                else if (env_api_Account == Environment.Staging)
                    return urlSSL(urlStageEnv, 9672);
                else
                    return urlSSL(urlTestEnv, 9672);
            }
        }

        /// <summary>
        /// Same branch layout as urlAccountBase on port 9671, except that development goes to
        /// devCompIpAddr on 9251 plus the offset.
        /// </summary>
        public static string urlConnectBase
        {
            get
            {
                if (env_api_Connect == Environment.Production)
                    return urlSSL("connect" + urlDomainEnv, 9671);
                else if (env_api_Connect == Environment.Development)
                    return urlHttp(devCompIpAddr, 9251);
                else if (env_api_Connect == Environment.Staging)
                    return urlSSL(urlStageEnv, 9671);
                else
                    return urlSSL(urlTestEnv, 9671);
            }
        }

        /// <summary>
        /// Fixed non-production bases: stage and test on 9678, development on 9258 plus the offset.
        /// They are getters, so the development host and offset are re-read each time one is used.
        /// </summary>
        private static string urlPelnetiaBase_Test  { get { return urlSSL(urlTestEnv, 9678); } }
        private static string urlPelnetiaBase_Stage { get { return urlSSL(urlStageEnv, 9678); } }
        private static string urlPelnetiaBase_Dev   { get { return urlHttp(devCompIpAddr, 9258); } }

        /// <summary>
        /// Only production uses the caller's host and port. Every other branch ignores both
        /// arguments, so Staging with any host and port gives the stage host on 9678.
        /// </summary>
        public static string urlPelnetiaBase(string host, int port)
        {
            if (env_api_PELNETIA == Environment.Production)
                return urlSSL(host, port );
            else if (env_api_PELNETIA == Environment.Development)
                return urlPelnetiaBase_Dev;
            else if (env_api_PELNETIA == Environment.Staging)
                return urlPelnetiaBase_Stage;
            else
                return urlPelnetiaBase_Test;
        }

        /// <summary>
        /// Same environment rules as urlPelnetiaBase(host, port), but with a fixed production host on
        /// port 9678, for callers that have no host of their own.
        /// </summary>
        public static string urlPelnetiaBaseStatic
        {
            get
            {
                if (env_api_PELNETIA == Environment.Production)
                    return urlSSL("pelnetia" + urlDomainEnv, 9678);
                else if (env_api_PELNETIA == Environment.Development)
                    return urlPelnetiaBase_Dev;
                else if (env_api_PELNETIA == Environment.Staging)
                    return urlPelnetiaBase_Stage;
                else
                    return urlPelnetiaBase_Test;
            }
        }

        /// <summary>
        /// Unlike the PELNETIA variant, staging and test reuse the caller's port and swap only the host.
        /// Development ignores both arguments and uses port 9250.
        /// </summary>
        public static string urlSupportBase(string host, int port)
        {
            if (env_api_Support == Environment.Production)
                return urlSSL(host, port);
            else if (env_api_Support == Environment.Development)
                return urlHttp(devCompIpAddr, 9250);
            else if (env_api_Support == Environment.Staging)
                return urlSSL(urlStageEnv, port);
            else
                return urlSSL(urlTestEnv, port);
        }

        /// <summary>
        /// Same branches as urlSupportBase with development on port 9253. Production keeps both
        /// arguments, staging and test keep the caller's port but swap the host, and development
        /// ignores both.
        /// </summary>
        public static string urlLiveBase(string host, int port)
        {
            if (env_api_Live == Environment.Production)
                return urlSSL(host, port);
            else if (env_api_Live == Environment.Development)
                return urlHttp(devCompIpAddr, 9253);
            else if (env_api_Live == Environment.Staging)
                return urlSSL(urlStageEnv, port);
            else
                return urlSSL(urlTestEnv, port);
        }

        /// <summary>
        /// Passes the assembly that contains this code to Cmn.getVersion and returns its result.
        /// That assembly need not be the started executable. The value is recomputed on every read,
        /// and ValidDbVersions depends on it.
        /// </summary>
        public static string CurrentVersion
        {
            get
            {
                return Cmn.getVersion(System.Reflection.Assembly.GetExecutingAssembly());
            }
        }

        /// <summary>
        /// The feed is chosen from testmode_SwUpdate at the moment of each read, so toggling the
        /// flag at run time switches the feed for later checks.
        /// </summary>
        public static string UrlAutoUpdate
        {
            get
            {
                string url;
                if(testmode_SwUpdate)
                    url = @"https://test.service.example/update/inrxUpdate.xml";
                else
                    url = @"https://service.example/update/inrxUpdate.xml";

                return url;
            }
        }

        public static string AppRelType
        {
            get { return ""; }  //ved release: MÅ stå blank.
        }

        public static bool CreateDemoDb
        {
            get { return false; }       //ved release: MÅ stå false.
        }

        public static string HiQPdfSerial
        {
            get { return @"YOUR_HIQPDF_SERIAL"; }
        }

        public static string GoogleOAuth2_inrxDesktop_ClientId
        {
            get { return "YOUR_GOOGLE_OAUTH2_CLIENT_ID"; }
        }

        public static string GoogleOAuth2_inrxDesktop_Secret
        {
            get { return "YOUR_GOOGLE_OAUTH2_CLIENT_SECRET"; }
        }

        public static string ServiceKey
        {
            get { return "YOUR_SERVICE_KEY"; }
        }

        public static int EmailConnectTimeout
        {
            get { return 5000; }
        }

        public static string EnvRestartVarInrX
        {
            get { return "inrX_RESTART"; }
        }

        public static string EnvRestartVarInrXMl
        {
            get { return "inrXMl_RESTART"; }
        }

        public static string EnvRestartVarInrXSius
        {
            get { return "inrXSIUS_RESTART"; }
        }

        public static string UrlAppSite
        {
            get { return "www.service.example"; }
        }

        public static string UrlInrxDocumentation
        {
            get { return "https://service.example/lastned"; }
        }

        public static int NifSearchMinChar
        {
            get { return 3; }
        }

        public static string SupportFile_inrX
        {
            get { return "inrxSupport.zip"; }
        }

        public static string SupportFile_Ml
        {
            get { return "mlSupport.zip"; }
        }

        public static string SupportFile_Sius
        {
            get { return "siusSupport.zip"; }
        }

        /// <summary>
        /// Startup folder of the running Windows Forms application, with no trailing backslash.
        /// That is why the properties below join names to it with an explicit backslash.
        /// </summary>
        public static string AppPath
        {
            get
            {
                return System.Windows.Forms.Application.StartupPath;
            }
        }

        /// <summary>
        /// A relative path not joined to AppPath, so file APIs resolve it against the process's
        /// current directory. DirImportPath instead points to an import folder under AppPath.
        /// </summary>
        public static string FilePremieTabImport
        {
            get
            {
                return @"import\Premietabell.csv";
            }
        }

        /// <summary>
        /// Path.Combine supplies the separator here. The temp paths derived from this one append
        /// with a literal backslash instead.
        /// </summary>
        public static string DirTmpPath
        {
            get
            {
                return System.IO.Path.Combine(AppPath, "tmp");
            }
        }

        /// <summary>
        /// No extension is added: with AppPath C:\App this gives C:\App\tmp\htmlpres.
        /// </summary>
        public static string FileTmpHtmlResultPath
        {
            get
            {
                return DirTmpPath + @"\htmlpres";
            }
        }

        /// <summary>
        /// The same path with every backslash replaced by a forward slash, as C:/App/tmp/htmlpres.
        /// No file: scheme is prepended, so a caller needing a URI must add one.
        /// </summary>
        public static string FileTmpHtmlResultUrl
        {
            get
            {
                return FileTmpHtmlResultPath.Replace(@"\", "/");
            }
        }

        public static string FileTmpHtmlStartlagPath
        {
            get
            {
                return DirTmpPath + @"\htmlStartlag";
            }
        }

        public static string FileTmpHtmlStartlagUrl
        {
            get
            {
                return FileTmpHtmlStartlagPath.Replace(@"\", "/");
            }
        }

        /// <summary>
        /// The only directory property here that ends in a backslash, so a file name can be
        /// appended directly. The other Dir*Path values need a separator added.
        /// </summary>
        public static string DirImportPath
        {
            get
            {
                return AppPath + @"\import\";
            }
        }

        /// <summary>
        /// A bare folder name, not combined with AppPath anywhere in this class.
        /// </summary>
        public static string DirProfilering
        {
            get
            {
                return "profilering";
            }
        }

        public static string FileLogoPath
        {
            get
            {
                return DirLogoPath + @"\logo.png";
            }
        }

        public static string DirLogoPath
        {
            get 
            { 
                return AppPath + @"\logo"; 
            }
        }

        /// <summary>
        /// The database file in the startup folder. The file name comes from FileDatabase, so
        /// renaming it there moves this path too.
        /// </summary>
        public static string FileDatabasePath
        {
            get
            {
                return System.IO.Path.Combine(AppPath, FileDatabase);
            }
        }

        public static string FileDatabase
        {
            get
            {
                return "storage.db3";
            }
        }

        /// <summary>
        /// These three config paths join AppPath with bare names that carry no extension. The
        /// ConfigFile* names further down all end in .exe.config.
        /// </summary>
        public static string FileAppConfigPath
        {
            get
            {
                return AppPath + @"\" + FileAppConfig;
            }
        }

        public static string FileAppConfig
        {
            get
            {
                return "inrxApp";
            }
        }

        public static string FileMlConfigPath
        {
            get
            {
                return AppPath + @"\" + FileMlConfig;
            }
        }

        public static string FileMlConfig
        {
            get
            {
                return "inrxMl";
            }
        }

        public static string FileSiusConfigPath
        {
            get
            {
                return AppPath + @"\" + FileSiusConfig;
            }
        }

        public static string FileSiusConfig
        {
            get
            {
                return "inrxSius";
            }
        }

        /// <summary>
        /// AppMlFilePath and AppFilePath give full executable paths in the startup folder. AppFile
        /// shares its base name with ConfigFileApp, inrX.exe.config.
        /// </summary>
        public static string AppMlFilePath
        {
            get
            {
                return AppPath + @"\" + AppMlFile;
            }
        }

        public static string AppMlFile
        {
            get
            {
                return "inrX-ML.exe";
            }
        }

        public static string AppFilePath
        {
            get
            {
                return AppPath + @"\" + AppFile;
            }
        }

        public static string AppFile
        {
            get
            {
                return "inrX.exe";
            }
        }

        /// <summary>
        /// Each ConfigFile*Path joins AppPath with the matching ConfigFile* name, so changing a
        /// name here is enough to move its path.
        /// </summary>
        public static string ConfigFileAppPath
        {
            get
            {
                return AppPath + @"\" + ConfigFileApp;
            }
        }

        public static string ConfigFileDockPanelPath
        {
            get
            {
                return AppPath + @"\" + ConfigFileDockPanel;
            }
        }

        public static string ConfigFileDbPatchPath
        {
            get
            {
                return AppPath + @"\" + ConfigFileDbPatch;
            }
        }

        public static string ConfigFileMlPath
        {
            get
            {
                return AppPath + @"\" + ConfigFileMl;
            }
        }

        public static string ConfigFileApp
        {
            get 
            {
                return "inrX.exe.config"; 
            }
        }

        public static string ConfigFileDockPanel
        {
            get
            {
                return "DockPanel.config";
            }
        }

        public static string ConfigFileDbPatch
        {
            get
            {
                return "inrXDbPatch.exe.config";
            }
        }

        public static string ConfigFileMl
        {
            get
            {
                return "inrX-ML.exe.config";
            }
        }

        /// <summary>
        /// These return bare folder names. Nothing in this class joins them with AppPath or with
        /// each other, so where the backup and archive folders sit is left to the caller.
        /// </summary>
        public static string DirBkp
        {
            get
            {
                return "backup";
            }
        }

        public static string DirBkpDb
        {
            get
            {
                return "database";
            }
        }

        public static string DirBkpConf
        {
            get
            {
                return "config";
            }
        }

        public static string DirArchiveDb
        {
            get
            {
                return "dbArkiv";
            }
        }

        /// <summary>
        /// Log paths sit directly in the startup folder, so writing a log there needs write access
        /// to that folder.
        /// </summary>
        public static string LogFileErrorPath
        {
            get
            {
                return AppPath + @"\" + LogFileError;
            }
        }

        public static string LogFileSrvErrorPath
        {
            get
            {
                return AppPath + @"\" + LogFileSrvError;
            }
        }

        public static string LogFileDebugPath
        {
            get
            {
                return AppPath + @"\" + LogFileDebug;
            }
        }

        public static string LogFileUpgradePath
        {
            get
            {
                return AppPath + @"\" + LogFileUpgrade;
            }
        }

        public static string LogFileError
        {
            get
            {
                return "ErrorLog.txt";
            }
        }

        public static string LogFileSrvError
        {
            get
            {
                return "SrvErrorLog.txt";
            }
        }

        public static string LogFileDebug
        {
            get
            {
                return "debug.txt";
            }
        }

        public static string LogFileUpgrade
        {
            get
            {
                return "UpgradeLog.txt";
            }
        }

        /// <summary>
        /// The ML log pair follows the same AppPath-plus-name pattern as the main logs, with
        /// ml-prefixed file names.
        /// </summary>
        public static string MlLogFileErrorPath
        {
            get
            {
                return AppPath + @"\" + MlLogFileError;
            }
        }

        public static string MlLogFileError
        {
            get
            {
                return "mlErrorLog.txt";
            }
        }

        public static string MlLogFilePath
        {
            get
            {
                return AppPath + @"\" + MlLogFile;
            }
        }

        public static string MlLogFile
        {
            get
            {
                return "mlLog.txt";
            }
        }

        /// <summary>
        /// Combined under DirTmpPath. The file name keeps the literal token &lt;index&gt;, which
        /// has to be replaced before the path reaches the file system, because &lt; and &gt; are
        /// not allowed in Windows file names.
        /// </summary>
        public static string MlTargetFileBaseNamePath
        {
            get
            {
                return System.IO.Path.Combine(DirTmpPath, MlTargetFileBaseName);
            }
        }

        public static string MlTargetFileBaseName
        {
            get
            {
                return "mltarget_<index>.png";
            }
        }

        /// <summary>
        /// Exchange folder under the startup folder, joined with a literal backslash from
        /// MlFileExchDir.
        /// </summary>
        public static string MlFileExchDirPath
        {
            get { return AppPath + @"\" + MlFileExchDir; }
        }

        public static string MlFileExchDir
        {
            get { return "ML"; }
        }

        /// <summary>
        /// The SIUS log pair mirrors the ML pair: AppPath joined with siusErrorLog.txt or
        /// siusLog.txt.
        /// </summary>
        public static string SiusLogFileErrorPath
        {
            get
            {
                return AppPath + @"\" + SiusLogFileError;
            }
        }

        public static string SiusLogFileError
        {
            get
            {
                return "siusErrorLog.txt";
            }
        }

        public static string SiusLogFilePath
        {
            get
            {
                return AppPath + @"\" + SiusLogFile;
            }
        }

        public static string SiusLogFile
        {
            get
            {
                return "siusLog.txt";
            }
        }

        public static string ConfigFileSiusPath
        {
            get
            {
                return AppPath + @"\" + ConfigFileSius;
            }
        }

        public static string ConfigFileSius
        {
            get
            {
                return "inrX-SIUS.exe.config";
            }
        }

        public static string SandnesConversionFileName
        {
            get
            {
                return "datExport.nif";
            }
        }

        public static string AppTitle
        {
            get
            {
                return "inrX";
            }
        }

        // Må samsvare med global.css, fordi wpf cref viewportwidth
        // samsvarer ikke med browserwidth, fordi nav liste 
        // starter nedenfor banner i stedet for til høyre
        public static string HtmlTopHeaderColor
        {
            get { return "#539686"; }
        }

        /// <summary>
        /// HtmlTopHeaderColor and HtmlInfoLineColor return the same hex value. Changing one does
        /// not change the other, so both may need editing to keep them in step with global.css.
        /// </summary>
        public static string HtmlHeaderColor
        {
            get { return "#EAEAEA"; }
        }

        public static string HtmlInfoLineColor
        {
            get { return "#539686"; }
        }

        /// <summary>
        /// WPF counterparts of the three HTML colors. They return the shared frozen instances from
        /// Brushes, which can be used across threads but not modified. Top header and info line
        /// share LightSteelBlue, just as the HTML pair share one hex value.
        /// </summary>
        public static System.Windows.Media.SolidColorBrush FlowTopHeaderColor
        {
            get { return System.Windows.Media.Brushes.LightSteelBlue; }
        }

        public static System.Windows.Media.SolidColorBrush FlowHeaderColor
        {
            get { return System.Windows.Media.Brushes.WhiteSmoke; }
        }

        public static System.Windows.Media.SolidColorBrush FlowInfoLineColor
        {
            get { return System.Windows.Media.Brushes.LightSteelBlue; }
        }

        public static int FlowPageSizeRtf
        {
            get { return 660 /*21cm - margin's*/; }
        }

        public static int AppScrollBarWidth
        {
            get { return 21; }
        }

        public static int LogoImgHeight
        {
            get { return 115; }
        }

        public static int LogoImgWidth
        {
            get { return 125; }
        }

        public static int MlImgHeight
        {
            get { return 500; }
        }

        public static int MlImgWidth
        {
            get { return 500; }
        }

        /// <summary>
        /// DateTime.MinValue means no update and yields an empty string. Otherwise the result is
        /// 24-hour time, then zero-padded day, month and four-digit year, two spaces, then the
        /// client text. The format uses the current culture, and the ':' in it is the culture's
        /// time separator.
        /// </summary>
        public static string formatUpdateString(DateTime date, string client)
        {
            if (date != DateTime.MinValue)
                return "Oppdatert: " + date.ToString("HH:mm dd.MM.yyyy") + "  " + client;

            return String.Empty;
        }

        public static string clientNameinrX
        {
            get { return "inrX"; }
        }

        public static string clientNameSius
        {
            get { return "SIUS"; }
        }

        public static string clientNameMl
        {
            get { return "Megalink"; }
        }

        public static string clientNameLive
        {
            get { return "Live"; }
        }

        public static string clientNameLiveAdm
        {
            get { return "LiveAdm"; }
        }

        public static string supportZipPassword
        {
            get { return "YOUR_SUPPORT_ZIP_PASSWORD"; }
        }

        public static int OvelseDefDefaultMaxTotalt
        {
            get { return 1000; }
        }

        public static int OvelseDefDefaultMaxPerSerie
        {
            get { return 300; }
        }

        public static int MaxRangSeriesCount
        {
            get { return 16; }
        }

        public static int StevneExtNavnMaxLen
        {
            get { return 38; }
        }

        public static int DbRecordInstanceIdLen
        {
            get { return 20; }
        }

        public static int MaxPremieDeltPerKlasse
        {
            get { return 350; }
        }

        public static int DefRedusertFeltAnt
        {
            get { return 8; }
        }

        /// <summary>
        /// A fraction, not a percentage: multiplying it by a count gives a double such as 0.3 × 17
        /// = 5.1, which needs rounding before use as a count.
        /// </summary>
        public static double APremieringDel
        {
            get { return 0.3; }
        }

        public static int MedalMaxCount
        {
            get { return 3; }
        }

        public static int DmKmOmskMaxCount
        {
            get { return 3; }
        }

        public static int LuftOmskMaxCount
        {
            get { return 3; }
        }

        public static int RangeringBaneId
        {
            get { return 1; }
        }

        public static int RangeringFeltId
        {
            get { return 2; }
        }

        public static int RangeringLuftId
        {
            get { return 3; }
        }

        public static int MaxLagDelt
        {
            get { return 3; }
        }

        public static int MaxLagDeltMix
        {
            get { return 2; }
        }

        public static int MinFeltPoengForKlasseVurd
        {
            get { return 85; }
        }

        //inrX webview start

        public static char InnerTreff
        {
            get { return 'O'; }
        }

        public static char TiTreff
        {
            get { return 'X'; }
        }

        public static char Bom
        {
            get { return '-'; }
        }

        public static string KlasseNone
        {
            get { return "-"; }
        }

        public static string KlasseA
        {
            get { return "A"; }
        }

        public static int MaxDeltPageStartLag
        {
            get { return 10; }
        }

        public static int MaxDeltPageOmskyting
        {
            get { return 15; }
        }

        public static int MaxAntOmskytingPage
        {
            get { return 10; }
        }

        public static int PelnetiaImportStartLagAddMinutes
        {
            get { return 15; }
        }

        //inrX webview end

        public static int WcfClientRandPortStart
        {
            get { return 10100; }
        }

        public static int WcfClientRandPortStop
        {
            get { return 10199; }
        }

        public static int WcfMlClientRandPortStart
        {
            get { return 10000; }
        }

        public static int WcfMlClientRandPortStop
        {
            get { return 10099; }
        }

        public static int WcfSiusClientRandPortStart
        {
            get { return 10400; }
        }

        public static int WcfSiusClientRandPortStop
        {
            get { return 10499; }
        }

        public static int WcfServerRandPortStart
        {
            get { return 10200; }
        }

        public static int WcfServerRandPortStop
        {
            get { return 10299; }
        }

        /// <summary>
        /// Client and server each get the same number of start attempts, 3.
        /// </summary>
        public static int WcfClientMaxStartAttempts
        {
            get { return 3; }
        }

        public static int WcfServerMaxStartAttempts
        {
            get { return 3; }
        }

        /// <summary>
        /// These timeouts are bare ints with no unit attached. WcfPingConTestTimeout is 1000 while
        /// the others range from 3 to 120, so check how each caller converts a value before
        /// changing it.
        /// </summary>
        public static int WcfPingConTestTimeout
        {
            get { return 1000; }
        }

        public static int WcfPingTimeInterval
        {
            get { return 15; }
        }

        public static int WcfReceiveTimeout
        {
            get { return 120; }
        }

        public static int WcfSendTimeout
        {
            get { return 15; }
        }

        public static int WcfOpenTimeout
        {
            get { return 5; }
        }

        public static int WcfCloseTimeout
        {
            get { return 5; }
        }

        public static int WcfAppRegisterTimeout
        {
            get { return 3; }
        }

        /// <summary>
        /// Path segments for the client, ML client, SIUS client and server endpoints. They carry no
        /// slash, host or port, so they are meant to be appended to a base address.
        /// </summary>
        public static string WcfClientUrl
        {
            get { return "client"; }
        }

        public static string WcfMlClientUrl
        {
            get { return "mlClient"; }
        }

        public static string WcfSiusClientUrl
        {
            get { return "siusClient"; }
        }

        public static string WcfServerUrl
        {
            get { return "srv"; }
        }

        public static string WcfServerEndPoint
        {
            get { return "dbService"; }
        }

        public static string WcfCipherKey
        {
            get { return "YOUR_WCF_CIPHER_KEY"; }
        }

        public static string WcfDefaultPassword
        {
            get { return "YOUR_WCF_DEFAULT_PASSWORD"; }
        }

        public static string BcastCont
        {
            get { return "inrXServer-"; }
        }

        /// <summary>
        /// A limited broadcast, which routers do not forward, so server discovery only reaches the
        /// local subnet. The environment setting SFP_BCAST_ADDRESS (e.g. 127.0.0.1) sends it elsewhere.
        /// </summary>
        public static string BcastDstAddress
        {
            get { return System.Environment.GetEnvironmentVariable("SFP_BCAST_ADDRESS") ?? "255.255.255.255"; }
        }

        /// <summary>
        /// Destination port 8901 lies outside every Wcf port range above and differs from
        /// defaultAppSrvPort 8586.
        /// </summary>
        public static int BcastInterval
        {
            get { return 3; }
        }

        public static int BcastDstPort
        {
            get { return 8901; }
        }

        /// <summary>
        /// Each firewall rule name is FwRulePrefix plus a suffix, so FwRuleNameServer is "inrX -
        /// Server". Changing the prefix renames all five rules at once.
        /// </summary>
        public static string FwRulePrefix
        {
            get { return "inrX - "; }
        }

        public static string FwRuleNameServer
        {
            get { return FwRulePrefix + "Server"; }
        }

        public static string FwRuleNameClient
        {
            get { return FwRulePrefix + "Klient"; }
        }

        public static string FwRuleNameBcast
        {
            get { return FwRulePrefix + "Bcast"; }
        }

        public static string FwRuleNameMlClient
        {
            get { return FwRulePrefix + "ML-Klient"; }
        }

        public static string FwRuleNameSiusClient
        {
            get { return FwRulePrefix + "SIUS-Klient"; }
        }

        /// <summary>
        /// This is the IPv4 link-local block, which a host gives itself when it gets no assigned
        /// address. It is stored as text ending in a dot, so it suits a string prefix comparison
        /// rather than a subnet test.
        /// </summary>
        public static string ComPrefExcludeIpRange
        {
            get { return "169.254."; }
        }

        public static int InstanceIdLength
        {
            get { return 256; }
        }

        //AccountServices: SupportServices
        public static string regUser
        {
            get { return "YOUR_SUPPORT_SERVICE_USER"; }
        }

        public static string regPwd
        {
            get { return "YOUR_SUPPORT_SERVICE_PASSWORD"; }
        }

        //AccountServices: LiveServices
        public static string liveUser
        {
            get { return "YOUR_LIVE_SERVICE_USER"; }
        }

        public static string livePwd
        {
            get { return "YOUR_LIVE_SERVICE_PASSWORD"; }
        }

        //AccountServices: PelnetiaServices
        public static string nifUser
        {
            get { return "YOUR_PELNETIA_SERVICE_USER"; }
        }

        public static string nifPwd
        {
            get { return "YOUR_PELNETIA_SERVICE_PASSWORD"; }
        }

        /// <summary>
        /// Same text as clientNameinrX and AppTitle. These are separate properties, so changing one
        /// leaves the others unchanged.
        /// </summary>
        public static string inrxClientName
        {
            get { return "inrX"; }
        }

        public static string inrxMgrClientName
        {
            get { return "inrXMgr"; }
        }

        public static int tokenValidateSkewMinutes
        {
            get { return 5; }
        }

        public static int liveSyncInterval
        {
            get { return 3; }
        }

        public static int defaultAppSrvPort
        {
            get { return 8586; }
        }
    }

    /// <summary>
    /// A single prompt shown before a support file is sent. The \r\n\r\n leaves a blank line before
    /// the closing question.
    /// </summary>
    public class InfoMsg
    {
        /// <summary>
        /// The text asks the user to send an email after the file is sent and to attach
        /// screenshots, then asks whether to send a support file.
        /// </summary>
        public static string supportFileInfo = "Supportfil benyttes om du ønsker support og hjelp til feilsøking. Send en E-post til support@service.example etter filen er sendt, og forklar hva som er problemet. Legg gjerne ved skjermbilder om det illustrerer problemstillingen.\r\n\r\nØnsker du å sende en supportfil?";
    }

    /// <summary>
    /// Fixed numeric ids. Several values appear under two names, for example Klasse_Apen and
    /// Mklasse_Apen are both 23234776, and TypeId_SearchSfOrg equals TypeId_TotSumInrXResVal at 2.
    /// A comparison by value alone cannot tell such names apart.
    /// </summary>
    public class NifId
    {
        public static int PelnetiaOrgId
        {
            get { return 382; }
        }

        /// <summary>
        /// TypeId_District and TypeId_RankPeriodResVal are both 4. Code that switches on these
        /// values needs to know which group it is handling.
        /// </summary>
        public static int TypeId_SearchClubOrg
        {
            get { return 6; }
        }

        public static int TypeId_SearchSfOrg
        {
            get { return 2; }
        }

        public static int TypeId_District
        {
            get { return 4; }
        }

        public static int TypeId_TotSumInrXResVal
        {
            get { return 2; }
        }

        public static int TypeId_RankPeriodResVal
        {
            get { return 4; }
        }

        public static int TypeId_DelsumResVal
        {
            get { return 11; }
        }

        public static int Ranking_ActivityId
        {
            get { return 137; }
        }

        public static int Ranking_FeltFinId
        {
            get { return 437; }
        }

        public static int Ranking_FeltGrovId
        {
            get { return 465; }
        }

        public static int Ranking_FeltMilId
        {
            get { return 466; }
        }

        public static int Ranking_FeltRevId
        {
            get { return 467; }
        }

        /// <summary>
        /// The three award levels are consecutive, 68 to 70, in A, B, C order.
        /// </summary>
        public static int PremieringStevne_A
        {
            get { return 68; }
        }

        public static int PremieringStevne_B
        {
            get { return 69; }
        }

        public static int PremieringStevne_C
        {
            get { return 70; }
        }

        /// <summary>
        /// District ids are not declared in ascending order and fall into two numeric clusters,
        /// 701–712 and 873–965. Look them up by name rather than by range.
        /// </summary>
        public static int Krets_Ostfold
        {
            get { return 929; }
        }

        public static int Krets_Akershus
        {
            get { return 701; }
        }

        public static int Krets_Oslo
        {
            get { return 873; }
        }

        public static int Krets_Glamdal
        {
            get { return 876; }
        }

        public static int Krets_Hedmark
        {
            get { return 702; }
        }

        public static int Krets_Oppland
        {
            get { return 964; }
        }

        public static int Krets_Buskerud
        {
            get { return 703; }
        }

        public static int Krets_Vestfold
        {
            get { return 704; }
        }

        public static int Krets_Telemark
        {
            get { return 705; }
        }

        public static int Krets_AustAgder
        {
            get { return 706; }
        }

        public static int Krets_VestAgder
        {
            get { return 707; }
        }

        public static int Krets_Rogaland
        {
            get { return 708; }
        }

        public static int Krets_Hordaland
        {
            get { return 874; }
        }

        public static int Krets_SognOgFjordane
        {
            get { return 709; }
        }

        public static int Krets_MoreOgRomsdal
        {
            get { return 930; }
        }

        public static int Krets_SorTrondelag
        {
            get { return 710; }
        }

        public static int Krets_NordTrondelag
        {
            get { return 875; }
        }

        public static int Krets_Nordland
        {
            get { return 711; }
        }

        public static int Krets_Troms
        {
            get { return 965; }
        }

        public static int Krets_Finnmark
        {
            get { return 712; }
        }

        /// <summary>
        /// -1 marks no class here, and Mklasse_None and OvelseDef_None use -1 the same way. Every
        /// other id in NifId is positive, so -1 cannot clash with a real id.
        /// </summary>
        public static int Klasse_None
        {
            get { return -1; }
        }

        public static int Klasse_A
        {
            // Klasse_A through Klasse_U12 and Klasse_AR run consecutively from 23234764 to
            // 23234771, and SH1_P1 to P4 continue at 23234772–23234775. Apen_Sr, SH1_P5 and the _J
            // pair lie elsewhere, so a numeric range does not cover all classes.
            get { return 23234764; }
        }

        public static int Klasse_B
        {
            get { return 23234765; }
        }

        public static int Klasse_C
        {
            get { return 23234766; }
        }

        public static int Klasse_D
        {
            get { return 23234767; }
        }

        public static int Klasse_U16
        {
            get { return 23234768; }
        }

        public static int Klasse_U14
        {
            get { return 23234769; }
        }

        public static int Klasse_U12
        {
            get { return 23234770; }
        }

        public static int Klasse_AR
        {
            get { return 23234771; }
        }

        public static int Klasse_Apen_Sr
        {
            get { return 23252687; }
        }

        public static int Klasse_Apen
        {
            get { return 23234776; }
        }

        public static int Klasse_Jr
        {
            get { return 23234779; }
        }

        public static int Klasse_SH1_P1
        {
            get { return 23234772; }
        }

        public static int Klasse_SH1_P2
        {
            get { return 23234773; }
        }

        public static int Klasse_SH1_P3
        {
            get { return 23234774; }
        }

        public static int Klasse_SH1_P4
        {
            get { return 23234775; }
        }

        public static int Klasse_SH1_P5
        {
            get { return 23237193; }
        }

        public static int Klasse_SH1_P1_J
        {
            get { return 23252653; }
        }

        public static int Klasse_SH1_P3_J
        {
            get { return 23252654; }
        }

        public static int Mklasse_None
        {
            get { return -1; }
        }

        public static int Mklasse_Apen
        {
            get { return 23234776; }
        }

        /// <summary>
        /// M, K, Jr, Jm, Jk, U, V50, V60 and V70 run from 23234777 to 23234785. V55, V65 and V73
        /// sit at 23251258–23251260 and V at 23234866, so age classes are not in numeric order.
        /// </summary>
        public static int Mklasse_M
        {
            get { return 23234777; }
        }

        public static int Mklasse_K
        {
            get { return 23234778; }
        }

        public static int Mklasse_V50
        {
            get { return 23234783; }
        }

        public static int Mklasse_V55
        {
            get { return 23251258; }
        }

        public static int Mklasse_V60
        {
            get { return 23234784; }
        }

        public static int Mklasse_V65
        {
            get { return 23251259; }
        }

        public static int Mklasse_V70
        {
            get { return 23234785; }
        }

        public static int Mklasse_V73
        {
            get { return 23251260; }
        }

        public static int Mklasse_V
        {
            get { return 23234866; }
        }

        public static int Mklasse_Jr
        {
            get { return 23234779; }
        }

        public static int Mklasse_Jm
        {
            get { return 23234780; }
        }

        public static int Mklasse_Jk
        {
            get { return 23234781; }
        }

        public static int Mklasse_U
        {
            get { return 23234782; }
        }

        /// <summary>
        /// These SH1 ids repeat the Klasse_SH1 values one for one, so such a value can be read as
        /// either a Klasse or an Mklasse id.
        /// </summary>
        public static int Mklasse_SH1_P1
        {
            get { return 23234772; }
        }

        public static int Mklasse_SH1_P2
        {
            get { return 23234773; }
        }

        public static int Mklasse_SH1_P3
        {
            get { return 23234774; }
        }

        public static int Mklasse_SH1_P4
        {
            get { return 23234775; }
        }

        public static int Mklasse_SH1_P5
        {
            get { return 23237193; }
        }

        public static int Mklasse_SH1_P1_J
        {
            get { return 23252653; }
        }

        public static int Mklasse_SH1_P3_J
        {
            get { return 23252654; }
        }

        public static int OvelseDef_None
        {
            get { return -1; }
        }

        /// <summary>
        /// The Felt ids are not in name order: FeltRev is 300318 and FeltMil 300319, and SpPist and
        /// the Mag pair jump to 302644–302646. A numeric range cannot stand for this group of
        /// exercises.
        /// </summary>
        public static int OvelseDef_FeltFin
        {
            get { return 300316; }
        }

        public static int OvelseDef_FeltGrov
        {
            get { return 300317; }
        }

        public static int OvelseDef_FeltMil
        {
            get { return 300319; }
        }

        public static int OvelseDef_FeltRev
        {
            get { return 300318; }
        }

        public static int OvelseDef_FeltSpPist
        {
            get { return 302644; }
        }

        public static int OvelseDef_FeltSpRev
        {
            get { return 300320; }
        }

        public static int OvelseDef_FeltMag1
        {
            get { return 302645; }
        }

        public static int OvelseDef_FeltMag2
        {
            get { return 302646; }
        }

        public static int OvelseDef_FriA
        {
            get { return 300310; }
        }

        public static int OvelseDef_FriB
        {
            get { return 300311; }
        }

        public static int OvelseDef_LuftA40
        {
            get { return 300305; }
        }

        public static int OvelseDef_LuftA60
        {
            get { return 300304; }
        }

        public static int OvelseDef_LuftB
        {
            get { return 300306; }
        }

        public static int OvelseDef_LuftC
        {
            get { return 300308; }
        }

        public static int OvelseDef_LuftD
        {
            get { return 302637; }
        }

        public static int OvelseDef_Silhuett
        {
            get { return 300315; }
        }

        public static int OvelseDef_Standard
        {
            get { return 300312; }
        }

        public static int OvelseDef_Finpistol
        {
            get { return 300302; }
        }

        public static int OvelseDef_Grovpistol
        {
            get { return 300303; }
        }

        public static int OvelseDef_HurtigFin
        {
            get { return 300313; }
        }

        public static int OvelseDef_HurtigGrov
        {
            get { return 300314; }
        }

        public static int OvelseDef_HurtigMil
        {
            get { return 302638; }
        }

        public static int OvelseDef_HurtigRev
        {
            get { return 302639; }
        }

        public static int OvelseDef_HurtigSpPist
        {
            get { return 302640; }
        }

        public static int OvelseDef_HurtigSpRev
        {
            get { return 302641; }
        }

        public static int OvelseDef_NaisFin
        {
            get { return 302642; }
        }

        public static int OvelseDef_NaisGrov
        {
            get { return 302643; }
        }

        /// <summary>
        /// The T96 ids, unlike the Felt ones, run consecutively from 303003 to 303010 in
        /// declaration order: Fin, Grov, Mil, Rev, SpPist, SpRev, Mag1, Mag2.
        /// </summary>
        public static int OvelseDef_T96Fin
        {
            get { return 303003; }
        }

        public static int OvelseDef_T96Grov
        {
            get { return 303004; }
        }

        public static int OvelseDef_T96Mil
        {
            get { return 303005; }
        }

        public static int OvelseDef_T96Rev
        {
            get { return 303006; }
        }

        public static int OvelseDef_T96SpPist
        {
            get { return 303007; }
        }

        public static int OvelseDef_T96SpRev
        {
            get { return 303008; }
        }

        public static int OvelseDef_T96Mag1
        {
            get { return 303009; }
        }

        public static int OvelseDef_T96Mag2
        {
            get { return 303010; }
        }
    }
}
