/*
 * Declares the firewall rule COM interface, giving a rule's name, protocol, ports, remote
 * addresses, direction, interface types, enabled flag, group and allow-or-block action, with text
 * values passed as BSTR strings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
    [ComImport, TypeIdentifier, Guid("AF230D27-BABA-4E42-ACED-F524F22CFCE2")]
    public interface INetFwRule
    {
        string Name { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)]
        get; [DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)]
        set; }
        string Description { [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)]
        get; [DispId(2)] [param: In, MarshalAs(UnmanagedType.BStr)]
        set; }
        /// <summary>
        /// Holds the protocol number as used in the IP header, for example 6 for TCP and 17 for
        /// UDP.
        /// </summary>
        int Protocol { [DispId(5)]
        get; [DispId(5)] [param: In]
        set; }
        /// <summary>
        /// Holds the ports as text; the firewall accepts ports only once Protocol is TCP or UDP, so
        /// Protocol must be set first.
        /// </summary>
        string LocalPorts { [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)]
        get; [DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)]
        set; }
        string RemoteAddresses { [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)]
        get; [DispId(9)] [param: In, MarshalAs(UnmanagedType.BStr)]
        set; }
        NET_FW_RULE_DIRECTION_ Direction { [DispId(11)]
        get; [DispId(11)] [param: In]
        set; }
        string InterfaceTypes { [DispId(13)] [return: MarshalAs(UnmanagedType.BStr)]
        get; [DispId(13)] [param: In, MarshalAs(UnmanagedType.BStr)]
        set; }
        bool Enabled { [DispId(14)]
        get; [DispId(14)] [param: In]
        set; }
        string Grouping { [DispId(15)] [return: MarshalAs(UnmanagedType.BStr)]
        get; [DispId(15)] [param: In, MarshalAs(UnmanagedType.BStr)]
        set; }
        /// <summary>
        /// Uses NET_FW_ACTION_, so 0 blocks matching traffic and 1 allows it.
        /// </summary>
        NET_FW_ACTION_ Action { [DispId(18)]
        get; [DispId(18)] [param: In]
        set; }
    }

}
