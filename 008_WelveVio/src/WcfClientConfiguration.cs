using System;
using System.ServiceModel;

namespace WelveVio
{
    public class WcfClientConfiguration
    {

        public static WSDualHttpBinding getBinding( string clientIp, string clientPort, string clientUrl)
        {
            WSDualHttpBinding myNetTcpBinding = new WSDualHttpBinding();
            myNetTcpBinding.ClientBaseAddress = new Uri("http://" + clientIp + ":" + clientPort + "/" + clientUrl);
            myNetTcpBinding.CloseTimeout = System.TimeSpan.FromSeconds(Globals.WcfCloseTimeout);
            myNetTcpBinding.OpenTimeout = System.TimeSpan.FromSeconds(Globals.WcfOpenTimeout);
            myNetTcpBinding.ReceiveTimeout = System.TimeSpan.FromSeconds(Globals.WcfReceiveTimeout);
            myNetTcpBinding.SendTimeout = System.TimeSpan.FromSeconds(Globals.WcfSendTimeout);

            myNetTcpBinding.MaxBufferPoolSize = 0x7fffffff;
            myNetTcpBinding.MaxReceivedMessageSize = 0x7fffffff;

            myNetTcpBinding.Security.Mode = WSDualHttpSecurityMode.None;
            myNetTcpBinding.Security.Message.ClientCredentialType = MessageCredentialType.None;
            myNetTcpBinding.Security.Message.AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default;

            return( myNetTcpBinding );
        }

        public static EndpointAddress getEndpointAddress( string serverIp, string serverPort )
        {
            return new EndpointAddress("http://" + serverIp + ":" + serverPort + "/" + Globals.WcfServerUrl + "/" + Globals.WcfServerEndPoint);
        }

    }
}
