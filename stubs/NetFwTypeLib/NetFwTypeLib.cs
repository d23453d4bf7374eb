// Stand-in for the Windows Firewall COM library NetFwTypeLib (HNetCfg.FwPolicy2 / HNetCfg.FWRule),
// which does not exist under Mono. It keeps the rules it is given in this process, so they can be
// read back; no operating-system firewall is touched.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NetFwTypeLib
{
    public enum NET_FW_IP_PROTOCOL_ { NET_FW_IP_PROTOCOL_TCP = 6, NET_FW_IP_PROTOCOL_UDP = 17, NET_FW_IP_PROTOCOL_ANY = 256 }
    public enum NET_FW_ACTION_ { NET_FW_ACTION_BLOCK = 0, NET_FW_ACTION_ALLOW = 1 }
    public enum NET_FW_RULE_DIRECTION_ { NET_FW_RULE_DIR_IN = 1, NET_FW_RULE_DIR_OUT = 2 }

    public interface INetFwRule
    {
        string Name { get; set; }
        NET_FW_ACTION_ Action { get; set; }
        NET_FW_RULE_DIRECTION_ Direction { get; set; }
        bool Enabled { get; set; }
        string InterfaceTypes { get; set; }
        int Profiles { get; set; }
        int Protocol { get; set; }
        string LocalPorts { get; set; }
    }

    public interface INetFwRule2 : INetFwRule { }

    public interface INetFwRules : IEnumerable
    {
        int Count { get; }
        void Add(INetFwRule rule);
        void Remove(string name);
    }

    public interface INetFwPolicy2
    {
        INetFwRules Rules { get; }
    }

    public class FwRule : INetFwRule2
    {
        public string Name { get; set; }
        public NET_FW_ACTION_ Action { get; set; }
        public NET_FW_RULE_DIRECTION_ Direction { get; set; }
        public bool Enabled { get; set; }
        public string InterfaceTypes { get; set; }
        public int Profiles { get; set; }
        public int Protocol { get; set; }
        public string LocalPorts { get; set; }
    }

    /// <summary>
    /// One rule list per process, like the one system firewall. Enumeration runs over a copy, as
    /// the COM collection allows removing while enumerating.
    /// </summary>
    public class FwPolicy2 : INetFwPolicy2, INetFwRules
    {
        private static readonly List<INetFwRule> rules = new List<INetFwRule>();

        public INetFwRules Rules { get { return this; } }

        public int Count { get { lock (rules) return rules.Count; } }

        public void Add(INetFwRule rule)
        {
            lock (rules) rules.Add(rule);
        }

        public void Remove(string name)
        {
            lock (rules) rules.RemoveAll(p => p.Name == name);
        }

        public IEnumerator GetEnumerator()
        {
            lock (rules) return rules.ToList().GetEnumerator();
        }
    }

    /// <summary>
    /// Takes the place of System.Type's ProgID lookup (Type.GetTypeFromProgID throws under Mono)
    /// for the two firewall ProgIDs.
    /// </summary>
    public sealed class ComType
    {
        private readonly Type type;

        private ComType(Type type)
        {
            this.type = type;
        }

        public static ComType GetTypeFromProgID(string progID)
        {
            if (progID == "HNetCfg.FwPolicy2")
                return new ComType(typeof(FwPolicy2));
            if (progID == "HNetCfg.FWRule")
                return new ComType(typeof(FwRule));
            throw new ArgumentException("Ukjent ProgID: " + progID);
        }

        public static implicit operator Type(ComType comType)
        {
            return comType.type;
        }
    }
}
