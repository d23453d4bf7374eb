using WelveVio;
using PelvaRa;
using SfpDbWcfProxy;
using DravoNex;
using Util;

namespace WelleRel {
  public class ClientConfiguration {


    /// <summary>
    /// Creates a new WCF connection to the SfpDbSrv and calls Register()
    /// </summary>
    /// <param name="dbClient">instance target of the WCF client.</param>
    /// <param name="fw">firewall instance</param>
    /// <param name="appConfig">access to the configuration of the app</param>
    /// <returns>Success of regitering the client</returns>
    public static bool registerClient(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, Firewall fw, ref DravoNex.Config appConfig) {
      int attempts = 0;
      while (attempts < Globals.WcfClientMaxStartAttempts) {
        attempts++;
        // The rule is added before the client is built so the callback channel's port is open when
        // Register runs. On failure it is removed again by name, so each attempt leaves at most
        // one rule.
        fw.addTcpPortRule(appConfig.SrvClientCom.ClientPort, Globals.FwRuleNameSiusClient);
        dbClient = getClient(appConfig);
        try {
          dbClient.InnerChannel.OperationTimeout = System.TimeSpan.FromSeconds(Globals.WcfAppRegisterTimeout);
        } catch (System.Exception) {
          // Mono's net.tcp connects when the channel is made, so a server that is not running
          // shows here rather than in Register: a failed attempt as well.
          dbClient = null;
        }
        if (dbClient != null && dbClient.Register(WelveVio.clientType.siusRemote, appConfig.SrvClientCom.Password)) {
          // Only registration gets the longer register timeout; later calls use the send timeout.
          dbClient.InnerChannel.OperationTimeout = System.TimeSpan.FromSeconds(Globals.WcfSendTimeout);
          return true;
        } else {
          fw.removeRule(Globals.FwRuleNameSiusClient);
          // The next attempt builds its binding from this new port, and the random port stays in
          // appConfig after the loop, whether or not a later attempt succeeds.
          appConfig.SrvClientCom.ClientPort = Util.Util.getRandInt(Globals.WcfSiusClientRandPortStart, Globals.WcfSiusClientRandPortStop);
        }
      }
      // Reached after WcfClientMaxStartAttempts failed registrations; dbClient then holds the last
      // failed client.
      return false;
    }

    /// <summary>
    /// Creating a client with a new context and handler to get the service hosts
    /// </summary>
    /// <param name="appConfig">access to the configuration of the app</param>
    public static SfpDbWcfProxy.SfpDbWcfProxy getClient(DravoNex.Config appConfig) {
      return new SfpDbWcfProxy.SfpDbWcfProxy(new System.ServiceModel.InstanceContext(new SfpDbWcfCbHandle()),
                                          WelveVio.WcfClientConfiguration.getBinding(appConfig.SrvClientCom.ClientIp, appConfig.SrvClientCom.ClientPort.ToString(), Globals.WcfSiusClientUrl),
                                          WelveVio.WcfClientConfiguration.getEndpointAddress(appConfig.SrvClientCom.ServerIp, appConfig.SrvClientCom.ServerPort.ToString()));
    }
  }
}
