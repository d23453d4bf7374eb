/*
 * Holds the server and client addresses, ports and password that Config carries and DravoNexHandle
 * persists; the constructor sets loopback defaults, which a freshly created Config, or one
 * returned after a failed read, keeps.
 */
namespace DravoNex
{
    [System.Serializable]
    public class SrvClientCom
    {

        public SrvClientCom()
        {
            ServerIp = "127.0.0.1";
            ClientIp = "127.0.0.1";
            ServerPort = 8023;
            ClientPort = 8203;
            Password = string.Empty;
        }

        public string ServerIp
        {
            get;
            set;
        }

        public string ClientIp
        {
            get;
            set;
        }

        public int ServerPort
        {
            get;
            set;
        }

        public int ClientPort
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

    }
}
