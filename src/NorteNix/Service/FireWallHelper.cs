/*
 * Keeps one inbound Windows Firewall block rule, known by its name, whose remote addresses are the
 * current block list, and reports whether the firewall protects. RefreshFirewallRule opens the
 * policy through CreateComObject, looks the rule up with FindRule and reads the blocks from
 * ListHelper.GetAllBlock. With no blocks it removes the rule; otherwise it creates the rule or
 * replaces its address list. GetFirewallStatus checks the switch of each active profile, then
 * whether that rule is disabled. Both public methods log any exception and return a failure value
 * instead of throwing.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using NetFwTypeLib;
using NorteNix.Data;

namespace NorteNix.Service
{
    /// <summary>
    /// Keeps the one Windows Firewall rule that blocks the addresses of tbBlockTemp
    /// </summary>
    public class FireWallHelper
    {
        private static string LogSource = "FireWallHelper";
        /// <summary>
        /// Rules are found and removed only by this name, so changing it leaves the old rule in the
        /// firewall, and any other rule with this name is taken for this one.
        /// </summary>
        public static string RuleName = SettingsHelper.ProductNameShort;
        // The config's ProgID-to-type map, read once: on Mono, the first answer of a web service (the sync) replaces
        // the configuration system, after which the config's appSettings read empty.
        private static NameValueCollection ProgIdTypes = new NameValueCollection(ConfigurationManager.AppSettings);

        // COM's ProgID lookup; where the service's config names a .NET type for the ProgID, that type is used.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object CreateComObject(string ProgId)
        {
            string typeName = ProgIdTypes[ProgId];
            // Both lookups are told to throw on failure, so an unknown ProgID or type name ends in
            // the callers' catch blocks.
            return Activator.CreateInstance(string.IsNullOrEmpty(typeName) ? Type.GetTypeFromProgID(ProgId, true) : Type.GetType(typeName, true));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static INetFwRule FindRule(INetFwPolicy2 Policy)
        {
            foreach (INetFwRule rule in Policy.Rules)
            {
                if (rule.Name == RuleName)
                    return rule;
            }
            return null;
        }

        /// <summary>
        /// Synchronized locks the class for each call, so two refreshes at once cannot both find no
        /// rule and each add one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public static bool RefreshFirewallRule()
        {
            try
            {
                INetFwPolicy2 policy = (INetFwPolicy2)CreateComObject("HNetCfg.FwPolicy2");
                INetFwRule rule = FindRule(policy);
                DsList.tbBlockTempDataTable blocks = ListHelper.GetAllBlock();
                if (blocks.Count == 0)
                {
                    if (rule != null)
                        policy.Rules.Remove(RuleName);
                    return true;
                }
                string addresses = string.Join(",", blocks.Select(r => r.IPAddress));
                if (rule == null)
                {
                    rule = (INetFwRule)CreateComObject("HNetCfg.FWRule");
                    rule.Name = RuleName;
                    rule.Description = SettingsHelper.ProductNameFull;
                    rule.Grouping = SettingsHelper.ProductNameFull;
                    rule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
                    rule.Action = NET_FW_ACTION_.NET_FW_ACTION_BLOCK;
                    rule.InterfaceTypes = "All";
                    rule.RemoteAddresses = addresses;
                    rule.Enabled = true;
                    policy.Rules.Add(rule);
                }
                else
                {
                    rule.RemoteAddresses = addresses;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogSource, "RefreshFirewallRule", ex.Message, EventLogEntryType.Error);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static EnmDashItemStatus GetFirewallStatus()
        {
            try
            {
                INetFwPolicy2 policy = (INetFwPolicy2)CreateComObject("HNetCfg.FwPolicy2");
                foreach (NET_FW_PROFILE_TYPE2_ profile in new[] { NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN, NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE, NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC })
                {
                    // Only profiles whose bit is set in CurrentProfileTypes are checked: with just
                    // the public profile active, a switched-off domain profile does not give
                    // NotWorking.
                    if ((policy.CurrentProfileTypes & (int)profile) != 0 && !policy[profile])
                        return EnmDashItemStatus.NotWorking;
                }
                INetFwRule rule = FindRule(policy);
                // A missing rule counts as Working; only a rule that is present but switched off
                // gives ProtectionDisabled.
                return rule != null && !rule.Enabled ? EnmDashItemStatus.ProtectionDisabled : EnmDashItemStatus.Working;
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogSource, "GetFirewallStatus", ex.Message, EventLogEntryType.Error);
                return EnmDashItemStatus.NotWorking;
            }
        }
    }
}
