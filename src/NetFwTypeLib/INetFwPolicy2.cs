/*
 * Exposes the firewall policy object: the active profiles, an on/off switch for each profile, and
 * the rule collection.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
    [ComImport, Guid("98325047-C671-4174-8D81-DEFCD3F03186"), TypeIdentifier]
    public interface INetFwPolicy2
    {
        /// <summary>
        /// Returns the active profiles as a bit mask of NET_FW_PROFILE_TYPE2_ values.
        /// </summary>
        int CurrentProfileTypes { [DispId(1)] get; }
        /// <summary>
        /// In C# this is read or set as policy[profile]; COM callers see the indexer under the name
        /// FirewallEnabled.
        /// </summary>
        [IndexerName("FirewallEnabled")]
        bool this[[In] NET_FW_PROFILE_TYPE2_ profileType] { [DispId(2)] get; [DispId(2)] [param: In] set; }
        INetFwRules Rules { [DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

}
