namespace NGitVxqkVKg0xRcUx8
{
    // The string table under its obfuscated name: Protection.StringTable holds it.
    internal static class Ds6nMVoJOVU8YH6eNX
    {
        internal static string zWstyJlj49(int id)
        {
            return Protection.StringTable.Get(id);
        }
    }
}
