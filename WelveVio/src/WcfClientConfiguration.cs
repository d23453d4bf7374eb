/*
 * Builds the WCF client side: a NetTcp binding from the Globals timeouts with maximum size limits,
 * and the server endpoint address assembled from host and port.
 */
using System;
using System.ServiceModel;

namespace WelveVio
{
    public class WcfClientConfiguration
    {

        // Callbacks travel on the client's own connection, so the client address is not used.
        public static System.ServiceModel.Channels.Binding getBinding( string clientIp, string clientPort, string clientUrl)
        {
            // SecurityMode.None turns off both transport and message security on this binding.
            NetTcpBinding myNetTcpBinding = new NetTcpBinding(SecurityMode.None);
            myNetTcpBinding.CloseTimeout = System.TimeSpan.FromSeconds(Globals.WcfCloseTimeout);
            myNetTcpBinding.OpenTimeout = System.TimeSpan.FromSeconds(Globals.WcfOpenTimeout);
            myNetTcpBinding.ReceiveTimeout = System.TimeSpan.FromSeconds(Globals.WcfReceiveTimeout);
            myNetTcpBinding.SendTimeout = System.TimeSpan.FromSeconds(Globals.WcfSendTimeout);

            // 0x7fffffff is int.MaxValue, which raises the size limits to their ceiling.
            // MaxBufferSize may not exceed MaxReceivedMessageSize, and that holds because both are
            // set equal.
            myNetTcpBinding.MaxBufferPoolSize = 0x7fffffff;
            myNetTcpBinding.MaxReceivedMessageSize = 0x7fffffff;

            myNetTcpBinding.MaxBufferSize = 0x7fffffff;
            myNetTcpBinding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;

            return( CallbackReplyBindingElement.wrap(myNetTcpBinding) );
        }

        public static EndpointAddress getEndpointAddress( string serverIp, string serverPort )
        {
            return new EndpointAddress("net.tcp://" + serverIp + ":" + serverPort + "/" + Globals.WcfServerUrl + "/" + Globals.WcfServerEndPoint);
        }

    }
}
