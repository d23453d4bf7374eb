using WelveVio;
using PelvaRa;
using SfpDbWcfProxy;

namespace TalsaZo {
  /// <summary>
  /// Registers the Megalink client with the server; the same steps as WelleRel's, with the ML
  /// client's firewall rule, callback address, port range and client type.
  /// </summary>
  public class ClientConfiguration {

    /// <summary>
    /// Creates a new WCF connection to the SfpDbSrv and calls Register()
    /// </summary>
    /// <param name="dbClient">instance target of the WCF client.</param>
    /// <param name="fw">firewall instance</param>
    /// <param name="appConfig">access to the configuration of the app</param>
    /// <returns>Success of regitering the client</returns>
    public static bool registerClient(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, Firewall fw, ref SfpMlConfig.Config appConfig) {
      int attempts = 0;
      while (attempts < Globals.WcfClientMaxStartAttempts) {
        attempts++;
        fw.addTcpPortRule(appConfig.SrvClientCom.ClientPort, Globals.FwRuleNameMlClient);
        dbClient = getClient(appConfig);
        try {
          dbClient.InnerChannel.OperationTimeout = System.TimeSpan.FromSeconds(Globals.WcfAppRegisterTimeout);
        } catch (System.Exception) {
          // Mono's net.tcp connects when the channel is made, so a server that is not running
          // shows here rather than in Register: a failed attempt as well.
          dbClient = null;
        }
        if (dbClient != null && dbClient.Register(WelveVio.clientType.megalink, appConfig.SrvClientCom.Password)) {
          dbClient.InnerChannel.OperationTimeout = System.TimeSpan.FromSeconds(Globals.WcfSendTimeout);
          return true;
        } else {
          fw.removeRule(Globals.FwRuleNameMlClient);
          appConfig.SrvClientCom.ClientPort = Util.Util.getRandInt(Globals.WcfMlClientRandPortStart, Globals.WcfMlClientRandPortStop);
        }
      }
      return false;
    }

    /// <summary>
    /// Creating a client with a new context and handler to get the service hosts
    /// </summary>
    /// <param name="appConfig">access to the configuration of the app</param>
    public static SfpDbWcfProxy.SfpDbWcfProxy getClient(SfpMlConfig.Config appConfig) {
      return new SfpDbWcfProxy.SfpDbWcfProxy(new System.ServiceModel.InstanceContext(new SfpDbWcfCbHandle()),
                                          WelveVio.WcfClientConfiguration.getBinding(appConfig.SrvClientCom.ClientIp, appConfig.SrvClientCom.ClientPort.ToString(), Globals.WcfMlClientUrl),
                                          WelveVio.WcfClientConfiguration.getEndpointAddress(appConfig.SrvClientCom.ServerIp, appConfig.SrvClientCom.ServerPort.ToString()));
    }
  }
}
