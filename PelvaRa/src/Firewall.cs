using NetFwTypeLib;
using Type = NetFwTypeLib.ComType;
using System;
using WelveVio;

namespace PelvaRa {
  // This class creates and removes inbound firewall rules for the application's ports.
  public class Firewall {
    #region -- Events --
    public static event message sendError;
    #endregion

    #region -- Methods --
    public bool addTcpPortRule(int port, string name) {
      try {
        return addPortRule(port, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP, name);
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.Firewall:addTcpPortRule" + ex.ToString());
        return false;
       }
     }

    public bool addUdpPortRule(int port, string name) {
      try {
        return addPortRule(port, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP, name);
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.Firewall:addUdpPortRule" + ex.ToString());
        return false;
       }
     }


    private bool addPortRule(int port, NET_FW_IP_PROTOCOL_ protocol, string name) {
      try {
        // Create the firewall policy type
        Type tcpType = Type.GetTypeFromProgID("HNetCfg.FwPolicy2");

        // Create an INetFwPolicy2 object and add rules
        INetFwPolicy2 firewallPolicy = (INetFwPolicy2)Activator.CreateInstance(tcpType);
        bool exist = false;
        // Does rule already exist?
        foreach (INetFwRule2 currentRule in firewallPolicy.Rules) {
          if (currentRule.Name.Equals(name)) {
            exist = true;
            break;
           }
         }

        // No? Go too it.
        if (exist == false) {
          // Create an instance of the FirewallRule object from the instance created above.
          Type tcpRuleType = Type.GetTypeFromProgID("HNetCfg.FWRule");

          // Delcare an instance of our Firwall rule.
          INetFwRule2 firewallRule = (INetFwRule2)Activator.CreateInstance(tcpRuleType);

          // Set the properties of our firewall rule
          firewallRule.Name = name;
          firewallRule.Action = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
          firewallRule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
          firewallRule.Enabled = true;
          firewallRule.InterfaceTypes = "All";
          // Int32.MaxValue sets every profile bit, so the rule applies to the domain, private and
          // public profiles.
          firewallRule.Profiles = Int32.MaxValue; // NET_FW_PROFILE2_.NET_FW_PROFILE2_ALL
          firewallRule.Protocol = (int)protocol;
          // Only one port is set per rule, and all remote addresses and ports stay allowed.
          firewallRule.LocalPorts = port.ToString();

          // Add our rule to our policy collection.
          firewallPolicy.Rules.Add(firewallRule);
          return true;
         } else {
          // Rule already exist
          return false;
         }
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.Firewall:addPortRule" + ex.ToString());
        return false;
       }
     }

    public bool removeRule(string name) {
      try {
        // Create the firewall policy type
        Type fwType = Type.GetTypeFromProgID("HNetCfg.FwPolicy2");

        // Create an INetFwPolicy2 object
        INetFwPolicy2 firewallPolicy = (INetFwPolicy2)Activator.CreateInstance(fwType);
        // Rules.Remove deletes every rule that has this name, and does nothing if none exists.
        firewallPolicy.Rules.Remove(name);
        return true;
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.Firewall:removeRule" + ex.ToString());
        return false;
       }
     }

    public bool removeAppRules() {
      try {
        // Create the firewall policy type
        Type fwType = Type.GetTypeFromProgID("HNetCfg.FwPolicy2");

        // Create an INetFwPolicy2 object
        INetFwPolicy2 firewallPolicy = (INetFwPolicy2)Activator.CreateInstance(fwType);
        foreach (INetFwRule2 currentRule in firewallPolicy.Rules) {
          // Only the three fixed application rule names are removed. Other rules that share the
          // prefix stay in place.
          if (currentRule.Name.Equals(Globals.FwRuleNameClient) || currentRule.Name.Equals(Globals.FwRuleNameServer) || currentRule.Name.Equals(Globals.FwRuleNameBcast)) {
            firewallPolicy.Rules.Remove(currentRule.Name);
           }
         }
        return true;
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.Firewall:removeAppRules" + ex.ToString());
        return false;
       }
     }

    public bool removeAllRules() {
      try {
        // Create the firewall policy type
        Type fwType = Type.GetTypeFromProgID("HNetCfg.FwPolicy2");

        // Create an INetFwPolicy2 object
        INetFwPolicy2 firewallPolicy = (INetFwPolicy2)Activator.CreateInstance(fwType);
        foreach (INetFwRule2 currentRule in firewallPolicy.Rules) {
          // StartsWith is ordinal and case-sensitive here, so rules that differ in letter case
          // from the prefix are kept.
          if (currentRule.Name.StartsWith(Globals.FwRulePrefix)) {
            firewallPolicy.Rules.Remove(currentRule.Name);
           }
         }
        return true;
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.Firewall:removeAllRules" + ex.ToString());
        return false;
       }
     }

    #endregion
  }
}
