using System;
using System.IO;
using GardaBex.Account.Entities;
using ServiceStandIn;
using Xunit;

namespace ServicesTests
{
    [CollectionDefinition("Services")]
    public class ServicesCollection : ICollectionFixture<StandIn> { }

    /// <summary>
    /// Starts the web-service stand-in for the whole collection, with the settings that point the
    /// development services of WelveVio.Globals at it, before any test reads Globals.
    /// </summary>
    public class StandIn : IDisposable
    {
        public const int PortOffset = 9400;
        public readonly Server Server;
        public readonly string Store = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "received");

        public StandIn()
        {
            Environment.SetEnvironmentVariable("SFP_API_ENV", "Development");
            Environment.SetEnvironmentVariable("SFP_DEV_HOST", "127.0.0.1");
            Environment.SetEnvironmentVariable("SFP_DEV_PORT_OFFSET", PortOffset.ToString());
            if (Directory.Exists(Store))
                Directory.Delete(Store, true);
            Server = new Server("127.0.0.1", PortOffset, Store, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pelnetia.json"));
            Server.Start();
        }

        /// <summary>
        /// Registers an account, gives it the service level (0: unpaid) and signs in as it.
        /// </summary>
        public void SignIn(string id, string password, ServiceLevel level)
        {
            string msg;
            Assert.True(new GardaBex.Account.Client().RegisterAccount(id, password, "", "", "Konto " + id, id + "@example.no", out msg), msg);
            if (level != ServiceLevel.None)
                Server.SetSubscription(id, (int)level, 40, 40, DateTime.Now.AddYears(1));
            Assert.True(GardaBex.Connect.Client.GetToken(id, password, out msg), msg);
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }
}
