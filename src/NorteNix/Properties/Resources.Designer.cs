namespace NorteNix.Properties
{
    using System.IO;

    /// <summary>
    /// The mail templates, kept as HTML files embedded in the assembly.
    /// </summary>
    internal class Resources
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetTemplate(string Name)
        {
            using (StreamReader reader = new StreamReader(typeof(Resources).Assembly.GetManifestResourceStream(Name + ".html")))
            {
                return reader.ReadToEnd();
            }
        }

        internal static string IPBlockedReport { get { return GetTemplate("IPBlockedReport"); } }

        internal static string DailyReport { get { return GetTemplate("DailyReport"); } }

        internal static string ServiceStoppedReport { get { return GetTemplate("ServiceStoppedReport"); } }

        internal static string TrialWillBeExpiredReport { get { return GetTemplate("TrialWillBeExpiredReport"); } }

        internal static string TrialExpireReport { get { return GetTemplate("TrialExpireReport"); } }

        internal static string TestMail { get { return GetTemplate("TestMail"); } }

        /// <summary>
        /// The maker's RSA public key (XML) that licence signatures are verified with. It is not ours to have:
        /// blank, so verification refuses.
        /// </summary>
        internal static string Public { get { return string.Empty; } }
    }
}
