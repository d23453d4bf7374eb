/*
 * Plain data holder for one remote client's endpoint and type, with a flag marking it current.
 */
using WelveVio;
using System.Runtime.InteropServices.ComTypes;

namespace SyraDor
{
    public class RemClientConnection
    {
        public clientType client { get; set; }
        public string ipAddress { get; set; }
        public string port { get; set; }
        public bool current { get; set; }
    }
}
