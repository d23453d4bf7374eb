/*
 * Loads and saves a settings object as a binary-serialized file at a path held in Globals. The
 * object has a client/server connection section and an application section. getConfig and
 * saveConfig are the entry points and hand off to readConfigData and writeConfigData. Failures are
 * not thrown; each catch block sends a message, prefixed with the failing method, through the
 * static sendError event. Reading falls back to a default-constructed Config when the file is
 * missing or cannot be read, and a nested binder limits deserialization to the three settings
 * classes.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using WelveVio;

namespace SfpMlConfig
{
    public class SfpMlConfigHandle
    {
        /// <summary>
        /// The event is static, so all instances share one subscriber list; with no subscribers,
        /// the null-conditional calls drop the message.
        /// </summary>
        public static event message sendError;

        public Config getConfig()
        {
            try
            {
                return readConfigData(Globals.FileMlConfigPath);
            }
            catch (Exception ex)
            {
                sendError?.Invoke("SfpMlConfig.SfpMlConfigHandle:getConfig: " + ex.ToString());
                return new Config();
            }
        }
        public bool saveConfig(Config config)
        {
            try
            {
                return writeConfigData(config, Globals.FileMlConfigPath);
            }
            catch (Exception ex)
            {
                sendError?.Invoke("SfpMlConfig.SfpMlConfigHandle:saveConfig: " + ex.ToString());
                return false;
            }
        }
        Config readConfigData(string filename)
        {
            // Defaults are built first so that a missing file or a failed read still returns a
            // populated object.
            Config config = new Config();

            try
            {
                if (System.IO.File.Exists(filename))
                {
                    FileStream fileStream = System.IO.File.OpenRead(filename);
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    // The binder is asked about each type name in the stream; any unlisted name
                    // throws SerializationException, which the catch below turns into the
                    // defaults.
                    binaryFormatter.Binder = new ConfigBinder();
                    config = (Config)binaryFormatter.Deserialize(fileStream);
                    fileStream.Close();
                    return config;
                }
                else
                    return config;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("SfpMlConfig.SfpMlConfigHandle:readConfigData: " + ex.ToString());
                return config;
            }
        }
        public bool writeConfigData(Config conf, string filename)
        {
            try
            {
                // File.Create truncates an existing file, so the previous settings are replaced
                // entirely.
                FileStream fs = System.IO.File.Create(filename);
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(fs, conf);
                fs.Close();
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("SfpMlConfig.SfpMlConfigHandle:writeConfigData: " + ex.ToString());
                return false;
            }
        }

        sealed class ConfigBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Matching uses only the full type name and ignores assemblyName.
                if (typeName == typeof(Config).FullName)
                    return typeof(Config);
                if (typeName == typeof(Application).FullName)
                    return typeof(Application);
                if (typeName == typeof(SrvClientCom).FullName)
                    return typeof(SrvClientCom);
                throw new SerializationException("Unexpected type in config file: " + typeName);
            }
        }
    }
    [Serializable]
    public class Config
    {
        public SrvClientCom SrvClientCom { get; set; }
        public Application Application { get; set; }

        /// <summary>
        /// Both sections are created up front so a new Config has no null members.
        /// </summary>
        public Config()
        {
            this.Application = new Application();
            this.SrvClientCom = new SrvClientCom();
        }
    }
    [Serializable]
    public class SrvClientCom
    {
        public string ServerIp { get; set; }
        public string ClientIp { get; set; }
        public int ServerPort { get; set; }
        public int ClientPort { get; set; }
        public string Password { get; set; }
        
        /// <summary>
        /// Defaults point both ends at the loopback address with an empty password.
        /// </summary>
        public SrvClientCom()
        {
            ServerIp = "127.0.0.1";
            ClientIp = "127.0.0.1";
            ServerPort = 8023;
            ClientPort = 8103;
            Password = string.Empty;
        }
    }
    [Serializable]
    public class Application
    {
        public string MlFilePath { get; set; }
        
        public Application ()
        {
            MlFilePath = string.Empty;
        }
    }
}
