/*
 * Loads and stores the Config graph as a binary file at WelveVio.Globals.FileSiusConfigPath using
 * BinaryFormatter. getConfig and saveConfig wrap the read and write helpers, and failures are
 * reported as text through the static sendError event and turned into a default Config or false
 * rather than thrown. On read, ConfigBinder limits which type names the formatter will resolve.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace DravoNex
{
    public class DravoNexHandle
    {
        /// <summary>
        /// Static, so every attached handler receives errors from all instances; each message is
        /// prefixed with the class and method name and carries the full exception text.
        /// </summary>
        public static event WelveVio.message sendError;

        public Config getConfig()
        {
            try
            {
                return readConfigData(WelveVio.Globals.FileSiusConfigPath);
            }
            catch (Exception ex)
            {
                sendError?.Invoke("DravoNex.DravoNexHandle:getConfig: " + ex.ToString());
                return new Config();
            }
        }

        public bool saveConfig(Config config)
        {
            try
            {
                return writeConfigData(config, WelveVio.Globals.FileSiusConfigPath);
            }
            catch (Exception ex)
            {
                sendError?.Invoke("DravoNex.DravoNexHandle:saveConfig: " + ex.ToString());
                return false;
            }
        }

        private Config readConfigData(string filename)
        {
            Config configOut = new Config();

            try
            {
                // A missing file is not an error: the caller gets a fresh Config with the
                // constructor defaults.
                if (File.Exists(filename))
                {
                    FileStream stream = File.OpenRead(filename);
                    BinaryFormatter formatter = new BinaryFormatter();
                    // The binder makes deserialization throw on a type name other than Config,
                    // Application or SrvClientCom; that exception is caught below and the defaults
                    // are returned instead.
                    formatter.Binder = new ConfigBinder();
                    configOut = (Config)formatter.Deserialize(stream);
                    stream.Close();
                    return configOut;
                }
                else
                    return configOut;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("DravoNex.DravoNexHandle:readConfigData: " + ex.ToString());
                return configOut;
            }
        }

        public bool writeConfigData(Config conf, string filename)
        {
            try
            {
                // File.Create truncates an existing file, so the previous configuration is
                // replaced whole.
                FileStream Stream = File.Create(filename);
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(Stream, conf);
                Stream.Close();
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("DravoNex.DravoNexHandle:writeConfigData: " + ex.ToString());
                return false;
            }
        }

        private sealed class ConfigBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(Config).FullName)
                    return typeof(Config);
                if (typeName == typeof(Application).FullName)
                    return typeof(Application);
                if (typeName == typeof(SrvClientCom).FullName)
                    return typeof(SrvClientCom);

                throw new SerializationException("Unexpected type in configuration file: " + typeName);
            }
        }
    }
}
