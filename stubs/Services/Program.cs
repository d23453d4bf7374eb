// Stand-in for the GardaBex web services: starts Server (see Server.cs) until Enter or end of input.
using System;
using System.IO;
using System.Threading;

namespace ServiceStandIn
{
    static class Program
    {
        /// <summary>
        /// Arguments: [data.json] [store folder]. SFP_DEV_HOST (default 127.0.0.1) and
        /// SFP_DEV_PORT_OFFSET (default 0) are the same settings WelveVio.Globals reads.
        /// </summary>
        static void Main(string[] args)
        {
            string host = Environment.GetEnvironmentVariable("SFP_DEV_HOST") ?? "127.0.0.1";
            int offset = int.Parse(Environment.GetEnvironmentVariable("SFP_DEV_PORT_OFFSET") ?? "0");
            string store = args.Length > 1 ? args[1] : Path.Combine(Directory.GetCurrentDirectory(), "received");
            using (Server server = new Server(host, offset, store, args.Length > 0 ? args[0] : null))
            {
                server.Start();
                Console.WriteLine("Lytter på {0}, portene {1} (+{2}); mottatte filer i {3}.", host, string.Join(", ", Server.Ports), offset, store);
                if (Console.ReadLine() == null)
                    Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
