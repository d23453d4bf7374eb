/*
 * Builds the binding the service host uses: net.tcp with security off and open, close, send and
 * receive timeouts read in seconds from Globals. Every message size, buffer pool and XML reader
 * quota is set to its maximum (2147483647 is int.MaxValue), and the binding is passed through
 * CallbackReplyBindingElement.wrap.
 */
using WelveVio;
using System;
using System.Net.NetworkInformation;
using System.ServiceModel;

namespace TalriTro
{
    public class WcfServerConfiguration
    {
        public static System.ServiceModel.Channels.Binding getBinding()
        {
            return CallbackReplyBindingElement.wrap(new NetTcpBinding(SecurityMode.None)
            {
                CloseTimeout = TimeSpan.FromSeconds(Globals.WcfCloseTimeout),
                OpenTimeout = TimeSpan.FromSeconds(Globals.WcfOpenTimeout),
                ReceiveTimeout = TimeSpan.FromSeconds(Globals.WcfReceiveTimeout),
                SendTimeout = TimeSpan.FromSeconds(Globals.WcfSendTimeout),
                MaxBufferPoolSize = 2147483647,
                MaxReceivedMessageSize = 2147483647,
                MaxBufferSize = 2147483647,
                ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max,
            });
        }
    }

}
