// Stand-in for the Windows Firewall (COM HNetCfg.FwPolicy2 and HNetCfg.FWRule behind the program's NetFwTypeLib
// interfaces): the profiles' on/off switches and the rules live in a text file, one line each as name=value fields,
// rewritten at each change so that what is blocked can be read. The file is NORTENIX_FIREWALL_FILE, else firewall.txt
// beside the program; a missing file is a firewall that is on in every profile and has no rules. It is used where the
// service's config maps the ProgIDs to these types (stubs/NorteNix.Stubs.config, copied beside the program).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NetFwTypeLib;

namespace NorteNix.Stubs.Firewall
{
    public class FwPolicy2 : INetFwPolicy2
    {
        private static readonly NET_FW_PROFILE_TYPE2_[] profiles = { NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN, NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE, NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC };
        private readonly string file;
        private readonly Dictionary<string, string> enabled = new Dictionary<string, string>();
        private readonly FwRules rules;

        public FwPolicy2()
        {
            file = Environment.GetEnvironmentVariable("NORTENIX_FIREWALL_FILE");
            if (string.IsNullOrEmpty(file))
                file = Path.Combine(Path.GetDirectoryName(typeof(FwPolicy2).Assembly.Location), "firewall.txt");
            rules = new FwRules(this);
            foreach (NET_FW_PROFILE_TYPE2_ profile in profiles)
                enabled[profile.ToString()] = bool.TrueString;
            if (!File.Exists(file))
                return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] fields = line.Split('\t');
                Dictionary<string, string> values = fields.Skip(1).Select(f => f.Split(new[] { '=' }, 2)).ToDictionary(kv => kv[0], kv => kv[1]);
                if (fields[0] == "profiles")
                    values.ToList().ForEach(kv => enabled[kv.Key] = kv.Value);
                else if (fields[0] == "rule")
                    rules.Attach(new FwRule(values));
            }
        }

        // every profile counts as a connected network's
        public int CurrentProfileTypes { get { return profiles.Sum(p => (int)p); } }

        public bool this[NET_FW_PROFILE_TYPE2_ profileType]
        {
            get { return bool.Parse(enabled[profileType.ToString()]); }
            set { enabled[profileType.ToString()] = value.ToString(); Save(); }
        }

        public INetFwRules Rules { get { return rules; } }

        internal void Save()
        {
            List<string> lines = new List<string> { "profiles\t" + string.Join("\t", enabled.Select(kv => kv.Key + "=" + kv.Value)) };
            lines.AddRange(rules.Cast<FwRule>().Select(r => "rule\t" + string.Join("\t", r.Values.Select(kv => kv.Key + "=" + kv.Value))));
            File.WriteAllLines(file, lines);
        }
    }

    public class FwRules : INetFwRules
    {
        private readonly FwPolicy2 policy;
        private readonly List<FwRule> rules = new List<FwRule>();

        internal FwRules(FwPolicy2 policy) { this.policy = policy; }

        internal void Attach(FwRule rule)
        {
            rule.Policy = policy;
            rules.Add(rule);
        }

        public void Add(INetFwRule rule)
        {
            Attach((FwRule)rule);
            policy.Save();
        }

        public void Remove(string Name)
        {
            rules.RemoveAll(r => r.Name == Name);
            policy.Save();
        }

        public IEnumerator GetEnumerator() { return rules.GetEnumerator(); }
    }

    public class FwRule : INetFwRule
    {
        internal readonly Dictionary<string, string> Values;
        internal FwPolicy2 Policy;

        public FwRule() : this(new Dictionary<string, string>()) { }

        internal FwRule(Dictionary<string, string> values) { Values = values; }

        private string Get(string key, string empty)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : empty;
        }

        private void Set(string key, object value)
        {
            // Any value is taken, with tabs and line breaks turned into spaces, while the real
            // rule keeps the value as given and rejects malformed ones, such as a bad address,
            // with an error.
            Values[key] = Convert.ToString(value).Replace('\t', ' ').Replace('\n', ' ');
            if (Policy != null)
                Policy.Save();
        }

        public string Name { get { return Get("Name", null); } set { Set("Name", value); } }
        public string Description { get { return Get("Description", null); } set { Set("Description", value); } }
        public int Protocol { get { return int.Parse(Get("Protocol", "256")); } set { Set("Protocol", value); } }
        public string LocalPorts { get { return Get("LocalPorts", "*"); } set { Set("LocalPorts", value); } }
        public string RemoteAddresses { get { return Get("RemoteAddresses", "*"); } set { Set("RemoteAddresses", value); } }
        public NET_FW_RULE_DIRECTION_ Direction { get { return (NET_FW_RULE_DIRECTION_)Enum.Parse(typeof(NET_FW_RULE_DIRECTION_), Get("Direction", "NET_FW_RULE_DIR_IN")); } set { Set("Direction", value); } }
        public string InterfaceTypes { get { return Get("InterfaceTypes", "All"); } set { Set("InterfaceTypes", value); } }
        public bool Enabled { get { return bool.Parse(Get("Enabled", bool.FalseString)); } set { Set("Enabled", value); } }
        public string Grouping { get { return Get("Grouping", null); } set { Set("Grouping", value); } }
        public NET_FW_ACTION_ Action { get { return (NET_FW_ACTION_)Enum.Parse(typeof(NET_FW_ACTION_), Get("Action", "NET_FW_ACTION_ALLOW")); } set { Set("Action", value); } }
    }
}
