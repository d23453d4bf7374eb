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
            // Mono's net.tcp gives a new callback object on every call: the first one of the
            // session is kept, so the same client is found again by its connection.
            connection = callbacks.GetOrAdd(context.SessionId, s => context.GetCallbackChannel<iSyraDorCallback>());
            // Mono gives the callback a minute to answer, not the binding's send timeout.
            ((IContextChannel)connection).OperationTimeout = System.TimeSpan.FromSeconds(WelveVio.Globals.WcfSendTimeout);
            // The endpoint property is present only on transports that record the remote address;
            // Mono's net.tcp records none, and the channel's remote address stands in for it.
            var endpointProperty = (messageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty) ?? new RemoteEndpointMessageProperty(context.Channel.RemoteAddress.Uri.Host, context.Channel.RemoteAddress.Uri.Port);
            ipAddress = endpointProperty.Address;
            // Port is kept as text.
            port = endpointProperty.Port.ToString();
        }

        private static System.Collections.Concurrent.ConcurrentDictionary<string, iSyraDorCallback> callbacks = new System.Collections.Concurrent.ConcurrentDictionary<string, iSyraDorCallback>();

        public iSyraDorCallback connection { get; set; }
        public int stevneId { get; set; }
        public int arrId { get; set; }
        public WelveVio.clientType client { get; set; }
        public string IpAddress { get { return ipAddress; } }
        public string Port { get { return port; } }
    }
}
