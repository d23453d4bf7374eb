namespace DravoNex
{
    /// <summary>
    /// Serializable is required because DravoNexHandle persists the whole Config graph with
    /// BinaryFormatter.
    /// </summary>
    [System.Serializable]
    public class Application
    {
        public string SharedPath { get; set; }


        public Application()
        {
            SharedPath = string.Empty;
        }
    }


    [System.Serializable]
    public class Config
    {
        public Application Application { get; set; }
        public SrvClientCom SrvClientCom { get; set; }

        public Config()
        {
            // Both sections are created so a fresh Config, the fallback on any load failure, never
            // has null members.
            Application = new Application();
            SrvClientCom = new SrvClientCom();
        }
    }
}
