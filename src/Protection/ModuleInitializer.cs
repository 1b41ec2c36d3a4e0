namespace Protection
{
    // The obfuscator's module initializer under its readable name: NorteNix.RuntimeInitializer does the work.
    internal static class ModuleInitializer
    {
        internal static void Initialize()
        {
            NorteNix.RuntimeInitializer.Initialize();
        }
    }
}
