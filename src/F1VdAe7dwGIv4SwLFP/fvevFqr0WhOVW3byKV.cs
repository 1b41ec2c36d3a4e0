namespace F1VdAe7dwGIv4SwLFP
{
    // The module initializer under its obfuscated name: NorteNix.RuntimeInitializer does the work.
    internal static class fvevFqr0WhOVW3byKV
    {
        internal static void aML3l59zy1tbS()
        {
            NorteNix.RuntimeInitializer.Initialize();
        }
    }
}
