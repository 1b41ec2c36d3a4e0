/*
 * Declares an internal class whose Initialize method, instance constructor and static constructor
 * have empty bodies, each marked NoInlining so it stays a separate call.
 */
using System.Runtime.CompilerServices;

namespace NorteNix
{
	internal class RuntimeInitializer
	{
		private static bool initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RuntimeInitializer()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static RuntimeInitializer()
		{
		}
	}
}
