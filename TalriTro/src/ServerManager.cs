/*
 * Starts the hosted service, first on the requested port and then on random ports from a
 * configured range, up to a fixed number of attempts.
 */
namespace TalriTro
{
    public class ServerManager
    {
        public static bool startServer(ref WcfHostLib dbServer, int port, int maxBkpFiles, int bkpInterval, out int newPort)
        {
            newPort = 0;
            for (int attempt = 0; attempt < WelveVio.Globals.WcfServerMaxStartAttempts; attempt++)
            {
                // Each attempt builds a new host, because start() opens only a host still in the
                // Created state; newPort stays 0 if every attempt fails.
                dbServer = new WcfHostLib(port, maxBkpFiles, bkpInterval);
                if (dbServer.start())
                {
                    newPort = port;
                    return true;
                }
                port = Util.Util.getRandInt(WelveVio.Globals.WcfServerRandPortStart, WelveVio.Globals.WcfServerRandPortStop);
            }
            return false;
        }
    }
}
