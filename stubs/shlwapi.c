/* Stand-in for Windows' shlwapi.dll IsOS (ordinal #437), the one entry LicMan.IsServerOS calls with
   OS_ANYSERVER. Mono's <dllmap>/<dllentry> in NorteNix.exe.config points the entry here.
   The answer is Windows Server's: this program is the server edition, made to guard servers (RDP, SQL
   Server, IIS FTP/SMTP), and the machine it runs on here is a server; so OS_ANYSERVER is true, which also
   keeps LocalLicControl's "Personal licence on a server" refusal in force. Any other question: false. */
#define OS_ANYSERVER 29

int IsOS(int os)
{
    return os == OS_ANYSERVER;
}
