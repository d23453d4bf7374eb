using WelveVio;
using System;
using System.Net.NetworkInformation;
using System.ServiceModel;

namespace TalriTro
{
    public class WcfServerConfiguration
    {
        public static WSDualHttpBinding getBinding()
        {
            WSDualHttpSecurity wsd = new WSDualHttpSecurity();
            MessageSecurityOverHttp mso = new MessageSecurityOverHttp();
            mso.ClientCredentialType = System.ServiceModel.MessageCredentialType.None;
            wsd.Mode = WSDualHttpSecurityMode.None;
            wsd.Message = mso;
            return new WSDualHttpBinding()
            {
                Security = wsd,
                CloseTimeout = TimeSpan.FromSeconds(Globals.WcfCloseTimeout),
                OpenTimeout = TimeSpan.FromSeconds(Globals.WcfOpenTimeout),
                ReceiveTimeout = TimeSpan.FromSeconds(Globals.WcfReceiveTimeout),
                SendTimeout = TimeSpan.FromSeconds(Globals.WcfSendTimeout),
                MaxBufferPoolSize = 2147483647,
                MaxReceivedMessageSize = 2147483647,
            };
        }
    }

}
