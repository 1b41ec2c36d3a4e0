/*
 * Fills static delegate fields through reflection: it resolves a type from a metadata token in
 * this assembly's manifest module, then binds each of that type's public fields to a method found
 * by adjusting the field's own token.
 */
using System.Reflection;

namespace ProxyRuntime
{
    using System;
    using System.Runtime.CompilerServices;

    internal class DelegateFieldBinder
    {
        internal static Module manifestModule;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BindFields(int typemdt)
        {
            // Adds the TypeDef table prefix, so typemdt 5 gives token 0x02000005.
            Type type = manifestModule.ResolveType(0x2000000 + typemdt);
            foreach (FieldInfo field in type.GetFields())
            {
                // A field token 0x04000003 plus 0x06000000 gives 0x0A000003, a MemberRef token.
                object method = manifestModule.ResolveMethod(field.MetadataToken + 0x6000000);
                field.SetValue(null, (MulticastDelegate)Delegate.CreateDelegate(type, (MethodInfo)method));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegateFieldBinder()
        {
            NorteNix.RuntimeInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateFieldBinder()
        {
            NorteNix.RuntimeInitializer.Initialize();
            // Set here so it is ready before any BindFields call.
            manifestModule = typeof(DelegateFieldBinder).Assembly.ManifestModule;
        }

        internal delegate void ObjectCallback(object o);
    }
}
