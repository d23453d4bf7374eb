/*
 * Keeps the program's settings as a tree of serializable section classes under Config, and
 * TelleBexHandle loads and saves that tree as one binary file at
 * WelveVio.Globals.FileAppConfigPath. Loading goes getConfig, then readConfigData (deserialize
 * through ConfigBinder), then verifyConfig, which swaps null sections for defaults. Saving goes
 * saveConfig, then saveLogo, then writeConfigData. Errors are not thrown to callers; each method
 * catches them, reports the text through the static sendError event and returns a default Config
 * or false.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace TelleBex
{
    /// <summary>
    /// STARTTLS and SSL_TLS are aliases with the same numeric values as TLS and SSL, so the
    /// serialized file stores only the number and either name reads back as the same value.
    /// </summary>
    public enum EmailSmtpSecurity { Auto, TLS, SSL, None, STARTTLS = TLS, SSL_TLS = SSL }
    /// <summary>
    /// OAuth is an alias of OAuth2_Gmail, so both compare equal and serialize to one value.
    /// </summary>
    public enum EmailSmtpAuth { UserPass, OAuth2_Gmail, OAuth = OAuth2_Gmail }

    /// <summary>
    /// BinaryFormatter refuses types without [Serializable], so every section class in the Config
    /// graph must keep this attribute or writeConfigData returns false.
    /// </summary>
    [Serializable]
    public class Application
    {
        public int ArrangementId { set; get; }
        public int StevneId { set; get; }

        public Application()
        {
            ArrangementId = 0;
            StevneId = 0;
        }
    }
    [Serializable]
    public class General
    {
        public bool MlSupportActive { set; get; }
        public bool SiusSupportActive { set; get; }
        public string LogoImgPath { set; get; }
        /// <summary>
        /// The image is serialized into the config file with the other properties; ConfigBinder
        /// only lets a Bitmap or a Metafile back in, so a logo of any other Image subtype makes the
        /// whole file unreadable.
        /// </summary>
        public System.Drawing.Image logo { set; get; }
        public bool AutoUpdateCheck { set; get; }
        /// <summary>
        /// logo is left null here, so saving a default General makes saveLogo delete any existing
        /// logo file.
        /// </summary>
        public General()
        {
            MlSupportActive = false;
            SiusSupportActive = false;
            LogoImgPath = string.Empty;
            AutoUpdateCheck = true;
        }
    }
    [Serializable]
    public class SrvClientCom
    {
        public string ExtServerIp { set; get; }
        public string LocServerIp { set; get; }
        public string ExtClientIp { set; get; }
        public int LocServerPort { set; get; }
        public int LocClientPort { set; get; }
        public int ExtServerPort { set; get; }
        public int ExtClientPort { set; get; }
        public bool UseLocalServer { set; get; }
        public bool AllowExtConnections { set; get; }
        public string Password { set; get; }
        public SrvClientCom()
        {
            // Server and client addresses default to loopback, and local and external ports share
            // the same defaults: 8023 for the server, 8003 for the client.
            ExtServerIp = "127.0.0.1";
            LocServerIp = "127.0.0.1";
            ExtClientIp = "127.0.0.1";
            LocServerPort = 8023;
            LocClientPort = 8003;
            ExtServerPort = 8023;
            ExtClientPort = 8003;
            UseLocalServer = true;
            AllowExtConnections = false;
            Password = string.Empty;
        }
    }
    [Serializable]
    public class Database
    {
        public bool ResetDatabase { set; get; }
        public string RestoreDbFileName { set; get; }
        public Database()
        {
            ResetDatabase = false;
            RestoreDbFileName = string.Empty;
        }
    }
    [Serializable]
    public class DbDrive
    {
        public bool Active { set; get; }
        public string Parent { set; get; }
        public string Id { set; get; }
        public string Path { set; get; }
        public string Version { set; get; }
        public DbDrive()
        {
            Active = false;
            Parent = string.Empty;
            Id = string.Empty;
            Path = string.Empty;
            Version = string.Empty;
        }
    }
    [Serializable]
    public class Live
    {
        public string NifId { set; get; }
        public string Password { set; get; }
        public string TermPassword { set; get; }
        public string TermAdminPassword { set; get; }
        public string Email { set; get; }
        public string Name { set; get; }
        public bool RegisterStatus { set; get; }
        public bool LiveServiceActive { set; get; }
        public bool SyncPriInrx { set; get; }
        public string ValidThrough { set; get; }
        public bool HideStevneChkWarning { set; get; }
        public bool HideDlWarning { set; get; }
        public int BaneSize { set; get; }
        public int FeltSize { set; get; }
        /// <summary>
        /// DateTime.MinValue is the default; DateTime is one of the core types ConfigBinder admits
        /// explicitly, since it is not a primitive.
        /// </summary>
        public DateTime Expires { set; get; }
        public int ServiceLevel { set; get; }
        public string Sa2Id { set; get; }
        public string PelnetiaId { set; get; }
        public Live()
        {
            NifId = string.Empty;
            Password = string.Empty;
            TermPassword = string.Empty;
            Email = string.Empty;
            Name = string.Empty;
            RegisterStatus = false;
            LiveServiceActive = false;
            SyncPriInrx = false;
            ValidThrough = string.Empty;
            HideStevneChkWarning = false;
            HideDlWarning = false;
            BaneSize = 0;
            FeltSize = 0;
            TermAdminPassword = string.Empty;
            Expires = DateTime.MinValue;
            ServiceLevel = 0;
            Sa2Id = string.Empty;
            PelnetiaId = string.Empty;
        }
    }
    [Serializable]
    public class Email
    {
        public bool Active { set; get; }
        public string Server { set; get; }
        public int Port { set; get; }
        public string Name { set; get; }
        public string FromEmail { set; get; }
        public string AccountUser { set; get; }
        public string AccountPassword { set; get; }
        public bool SSL { set; get; }
        public EmailSmtpSecurity SmtpSecurity { set; get; }
        public EmailSmtpAuth AuthMethod { set; get; }
        public Email()
        {
            Active = false;
            Server = string.Empty;
            // 587 is the default port, paired with Auto security and user/password authentication.
            Port = 587;
            Name = string.Empty;
            FromEmail = string.Empty;
            AccountUser = string.Empty;
            AccountPassword = string.Empty;
            SSL = true;
            SmtpSecurity = EmailSmtpSecurity.Auto;
            AuthMethod = EmailSmtpAuth.UserPass;
        }
    }
    [Serializable]
    public class PamManager
    {
        /// <summary>
        /// decimal is not a primitive type to reflection, which is why ConfigBinder names decimal
        /// explicitly; without that, this field would block loading.
        /// </summary>
        public decimal slInterval { set; get; }
        public bool autoEnabled { set; get; }
        public PamManager()
        {
            // new decimal(60) is the value 60.
            slInterval = new decimal(60);
            autoEnabled = true;
        }
    }
    [Serializable]
    public class Backup
    {
        public int MaxFiles { set; get; }
        public int Interval { set; get; }
        public Backup()
        {
            MaxFiles = 100;
            Interval = 30;
        }
    }
    [Serializable]
    public class Presentation
    {
        public int DataRefreshInterval { set; get; }
        public int PageScrollInterval { set; get; }
        public bool IncludeApen { set; get; }
        public bool IncludeMest { set; get; }
        public bool IncludeLag { set; get; }
        public bool IncludeStevneInfo { set; get; }
        public bool IncludeFNameFirst { set; get; }
        public bool IncludeProfImg { set; get; }
        public bool IncludeArrangement { set; get; }
        public int StartLagAge { set; get; }
        public int PageRollSpeed { set; get; }
        public bool PageScroll { set; get; }
        public Presentation()
        {
            DataRefreshInterval = 180;
            PageScrollInterval = 18;
            IncludeApen = true;
            IncludeMest = true;
            IncludeLag = true;
            IncludeStevneInfo = true;
            IncludeFNameFirst = true;
            IncludeProfImg = true;
            IncludeArrangement = true;
            StartLagAge = 15;
            PageRollSpeed = 10;
            PageScroll = true;
        }
    }

    /// <summary>
    /// A deserialized Config is created without running this constructor, so verifyConfig checks
    /// each section again after loading.
    /// </summary>
    [Serializable]
    public class Config
    {
        public Application Application { set; get; }
        public General General { set; get; }
        public SrvClientCom SrvClientCom { set; get; }
        public Database Database { set; get; }
        public DbDrive DbDrive { set; get; }
        public Live Live { set; get; }
        public Backup Backup { set; get; }
        public Presentation Presentation { set; get; }
        public Email Email { set; get; }
        public PamManager PamManager { set; get; }
        public Config()
        {
            Application = new Application();
            General = new General();
            SrvClientCom = new SrvClientCom();
            Database = new Database();
            DbDrive = new DbDrive();
            Live = new Live();
            Backup = new Backup();
            Presentation = new Presentation();
            Email = new Email();
            PamManager = new PamManager();
        }
    }
    /// <summary>
    /// Holds no instance state, so separate instances behave the same; only the static sendError
    /// event is shared.
    /// </summary>
    public class TelleBexHandle
    {
        /// <summary>
        /// Static, so a subscriber stays attached for the life of the process; with no subscriber,
        /// the ?. calls drop error messages silently. Each message starts with the class and method
        /// name.
        /// </summary>
        public static event WelveVio.message sendError;
        /// <summary>
        /// readConfigData handles its own errors, so this catch only sees failures outside that
        /// handler; either way the caller gets a usable Config.
        /// </summary>
        public Config getConfig()
        {
            try
            {
                return readConfigData(WelveVio.Globals.FileAppConfigPath);
            }
            catch (Exception err)
            {
                sendError?.Invoke("TelleBex.TelleBexHandle:getConfig: " + err.ToString());
                return new Config();
            }
        }
        /// <summary>
        /// saveLogo must run first, because it sets General.LogoImgPath, which writeConfigData then
        /// stores. saveLogo swallows its own errors, so a failed logo write does not stop the
        /// config from being saved.
        /// </summary>
        public bool saveConfig(Config config)
        {
            try
            {
                saveLogo(config);
                return writeConfigData(config, WelveVio.Globals.FileAppConfigPath);
            }
            catch (Exception err)
            {
                sendError?.Invoke("TelleBex.TelleBexHandle:saveConfig: " + err.ToString());
                return false;
            }
        }
        /// <summary>
        /// With a logo, it creates the logo directory if needed, writes the image to FileLogoPath
        /// and points LogoImgPath there. Without one, it deletes that file if present and leaves
        /// LogoImgPath unchanged.
        /// </summary>
        private void saveLogo(Config config)
        {
            try
            {
                if (config.General.logo != null)
                {
                    if (!Directory.Exists(WelveVio.Globals.DirLogoPath))
                    {
                        Directory.CreateDirectory(WelveVio.Globals.DirLogoPath);
                    }
                    config.General.logo.Save(WelveVio.Globals.FileLogoPath);
                    config.General.LogoImgPath = WelveVio.Globals.FileLogoPath;
                }
                else
                {
                    if(File.Exists(WelveVio.Globals.FileLogoPath))
                    {
                        File.Delete(WelveVio.Globals.FileLogoPath);
                    }
                }
            }
            catch (Exception err)
            {
                sendError?.Invoke("TelleBex.TelleBexHandle:saveLogo: " + err.ToString());
            }
        }
        /// <summary>
        /// A missing file yields a default Config without calling verifyConfig. conf is only
        /// replaced once Deserialize returns, so a rejected type or corrupt data also yields the
        /// default Config made on the first line.
        /// </summary>
        private Config readConfigData(string filename)
        {
            Config conf = new Config();
            try
            {
                if (File.Exists(filename))
                {
                    using (FileStream f = File.OpenRead(filename))
                    {
                        BinaryFormatter b = new BinaryFormatter();
                        b.Binder = new ConfigBinder();
                        // If the root object is not a Config, the cast throws and the catch below
                        // returns the default Config.
                        conf = (Config)b.Deserialize(f);
                    }
                    return verifyConfig(conf);
                }
                return conf;
            }
            catch (Exception err)
            {
                sendError?.Invoke("TelleBex.TelleBexHandle:readConfigData: " + err.ToString());
                return conf;
            }
        }
        /// <summary>
        /// File.Create truncates any existing file. No binder is set here, so a property of a type
        /// ConfigBinder rejects is written without error but makes the next read fail.
        /// </summary>
        public bool writeConfigData(Config conf, string filename)
        {
            try
            {
                using (FileStream f = File.Create(filename))
                {
                    BinaryFormatter b = new BinaryFormatter();
                    b.Serialize(f, conf);
                }
                return true;
            }
            catch (Exception err)
            {
                sendError?.Invoke("TelleBex.TelleBexHandle:writeConfigData: " + err.ToString());
                return false;
            }
        }
        /// <summary>
        /// Replaces each of the ten sections that is null with a new default instance and keeps
        /// every non-null section unchanged. It does not check values inside a section.
        /// </summary>
        private Config verifyConfig(Config conf)
        {
            try
            {
                if (conf.Application == null)
                {
                    conf.Application = new TelleBex.Application();
                }
                if (conf.Backup == null)
                {
                    conf.Backup = new TelleBex.Backup();
                }
                if (conf.Database == null)
                {
                    conf.Database = new TelleBex.Database();
                }
                if (conf.DbDrive == null)
                {
                    conf.DbDrive = new TelleBex.DbDrive();
                }
                if (conf.Email == null)
                {
                    conf.Email = new TelleBex.Email();
                }
                if (conf.General == null)
                {
                    conf.General = new TelleBex.General();
                }
                if (conf.Live == null)
                {
                    conf.Live = new TelleBex.Live();
                }
                if (conf.PamManager == null)
                {
                    conf.PamManager = new TelleBex.PamManager();
                }
                if (conf.Presentation == null)
                {
                    conf.Presentation = new TelleBex.Presentation();
                }
                if (conf.SrvClientCom == null)
                {
                    conf.SrvClientCom = new TelleBex.SrvClientCom();
                }
                return conf;
            }
            catch (Exception err)
            {
                sendError?.Invoke("TelleBex.TelleBexHandle:verifyConfig: " + err.ToString());
                // Reached only on an unexpected error, and it discards everything that was loaded.
                return new Config();
            }
        }

        /// <summary>
        /// Limits deserialization of the config file to the config classes,
        /// the image types a logo may have and plain value types.
        /// </summary>
        private sealed class ConfigBinder : SerializationBinder
        {
            /// <summary>
            /// Assemblies are matched by simple name through AssemblyName, so version, culture and
            /// key differences in the stored names are ignored. From the config assembly, any type
            /// GetType can find is allowed. From System.Drawing, only Bitmap and Metafile are
            /// allowed. From the core library, only primitives, enums, string, DateTime and decimal
            /// are allowed. For example, "System.Decimal" passes through the explicit decimal
            /// check, while "System.Collections.Hashtable" is not primitive, enum or listed and is
            /// rejected.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = null;
                string name = new AssemblyName(assemblyName).Name;
                if (name == typeof(Config).Assembly.GetName().Name)
                {
                    type = typeof(Config).Assembly.GetType(typeName);
                }
                else if (name == typeof(System.Drawing.Image).Assembly.GetName().Name)
                {
                    if (typeName == typeof(System.Drawing.Bitmap).FullName)
                    {
                        type = typeof(System.Drawing.Bitmap);
                    }
                    else if (typeName == typeof(System.Drawing.Imaging.Metafile).FullName)
                    {
                        type = typeof(System.Drawing.Imaging.Metafile);
                    }
                }
                else if (name == typeof(object).Assembly.GetName().Name)
                {
                    Type candidate = typeof(object).Assembly.GetType(typeName);
                    // Enums defined in the config assembly, such as EmailSmtpSecurity, bind
                    // through the first branch; IsEnum here only admits enums of the core library.
                    if (candidate != null && (candidate.IsPrimitive || candidate.IsEnum || candidate == typeof(string) || candidate == typeof(DateTime) || candidate == typeof(decimal)))
                    {
                        type = candidate;
                    }
                }
                if (type == null)
                {
                    // This exception aborts the whole Deserialize call, so readConfigData falls
                    // back to a default Config; one rejected type discards every stored setting.
                    throw new SerializationException("Type not allowed in config file: " + typeName);
                }
                return type;
            }
        }
    }
}
