/*
 * Rule collection taken from the policy: enumerating it yields the rules, Add registers a rule
 * object and Remove deletes a rule by its name.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
    [ComImport, Guid("9C4C6277-5027-441E-AFAE-CA1F542DA009"), TypeIdentifier]
    public interface INetFwRules : IEnumerable
    {
        [DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] INetFwRule rule);
        [DispId(3)]
        void Remove([In, MarshalAs(UnmanagedType.BStr)] string Name);
    }

}
