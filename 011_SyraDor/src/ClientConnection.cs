using System.ServiceModel;
using System.ServiceModel.Channels;

namespace SyraDor
{
    public class ClientConnection
    {
        private OperationContext context;
        private string ipAddress;
        private string port;
        private MessageProperties messageProperties;
        public ClientConnection(OperationContext context, int stevneId, int arrId, WelveVio.clientType client)
        {
            this.context = context;
            this.stevneId = stevneId;
            this.arrId = arrId;
            this.client = client;

            // The context must belong to the current incoming call, so this object is created
            // inside a service operation.
            messageProperties = context.IncomingMessageProperties;
            connection = context.GetCallbackChannel<iSyraDorCallback>();
            // The endpoint property is present only on transports that record the remote address;
            // without it the cast yields null and the constructor throws.
            var endpointProperty = messageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
            ipAddress = endpointProperty.Address;
            // Port is kept as text.
            port = endpointProperty.Port.ToString();
        }

        public iSyraDorCallback connection { get; set; }
        public int stevneId { get; set; }
        public int arrId { get; set; }
        public WelveVio.clientType client { get; set; }
        public string IpAddress { get { return ipAddress; } }
        public string Port { get { return port; } }
    }
}
