/*
 * Creates a duplex WCF proxy to the database server and registers it, retrying on failure.
 * registerClient repeats a cycle: when not using a local server it opens a firewall TCP rule for
 * the external client port, then it builds a proxy through getClient and calls Register. After
 * each failed Register it picks a new random client port. getClient reads that port from the same
 * config, so the next attempt binds to the new port.
 */
using System;
using System.ServiceModel;

namespace SFP
{
    public class ClientConfiguration
    {
        public static bool registerClient(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, PelvaRa.Firewall fw, ref TelleBex.Config appConfig)
        {
            int attempt = 0;
            // If WcfClientMaxStartAttempts is zero or less the loop never runs, dbClient is left
            // as passed in, and false is returned.
            while (attempt < WelveVio.Globals.WcfClientMaxStartAttempts)
            {
                attempt++;
                if (!appConfig.SrvClientCom.UseLocalServer)
                {
                    fw.addTcpPortRule(appConfig.SrvClientCom.ExtClientPort, WelveVio.Globals.FwRuleNameClient);
                }
                dbClient = getClient(appConfig);
                try {
                    dbClient.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(WelveVio.Globals.WcfAppRegisterTimeout);
                } catch (System.Net.Sockets.SocketException) {
                    // Mono's net.tcp connects when the channel is made, so a server that is not
                    // running shows here; Register then fails to connect as well and returns false.
                }
                if (dbClient.Register((WelveVio.clientType)WelveVio.clientType.sfp, appConfig.SrvClientCom.Password))
                {
                    dbClient.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(WelveVio.Globals.WcfSendTimeout);
                    return true;
                } else {
	                // The new port is written into appConfig, which the caller holds by ref and
	                // saves after this returns. In external mode the old rule is removed first,
	                // and the next attempt adds a rule for the new port.
	                if (appConfig.SrvClientCom.UseLocalServer) {
		                appConfig.SrvClientCom.LocClientPort = Util.Util.getRandInt(WelveVio.Globals.WcfClientRandPortStart, WelveVio.Globals.WcfClientRandPortStop);
	                } else {
		                fw.removeRule(WelveVio.Globals.FwRuleNameClient);
		                appConfig.SrvClientCom.ExtClientPort = Util.Util.getRandInt(WelveVio.Globals.WcfClientRandPortStart, WelveVio.Globals.WcfClientRandPortStop);
	                }
                }
            }
            // After the last failed attempt, dbClient still holds that attempt's unregistered
            // proxy.
            return false;
        }

        public static SfpDbWcfProxy.SfpDbWcfProxy getClient(TelleBex.Config appConfig)
        {
            return new SfpDbWcfProxy.SfpDbWcfProxy(
            new InstanceContext(new SfpDbWcfProxy.SfpDbWcfCbHandle()),
            WelveVio.WcfClientConfiguration.getBinding(
                appConfig.SrvClientCom.UseLocalServer ? "127.0.0.1" : appConfig.SrvClientCom.ExtClientIp,
                appConfig.SrvClientCom.UseLocalServer ?
                    appConfig.SrvClientCom.LocClientPort.ToString() : appConfig.SrvClientCom.ExtClientPort.ToString(),
                WelveVio.Globals.WcfClientUrl),
                WelveVio.WcfClientConfiguration.getEndpointAddress(
                    appConfig.SrvClientCom.UseLocalServer ? "127.0.0.1" : appConfig.SrvClientCom.ExtServerIp,
                    appConfig.SrvClientCom.UseLocalServer ?
                        appConfig.SrvClientCom.LocServerPort.ToString() : appConfig.SrvClientCom.ExtServerPort.ToString())
                    );
        }
    }
}
