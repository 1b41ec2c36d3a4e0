/*
 * Service kinds; implicit numbering gives MSSQLSERVER 2, MSFTP 3 and IIS 4.
 */
namespace NorteNix.Service
{
    public enum EnmServiceTypes
    {
        RDP = 1,
        MSSQLSERVER,
        MSFTP,
        IIS,
        APPLICATION = 99
    }
}
