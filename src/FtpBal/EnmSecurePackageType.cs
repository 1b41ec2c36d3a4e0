/*
 * Names a secure package kind; Ftp, numbered 3, is its only member.
 */
namespace FtpBal
{
    public enum EnmSecurePackageType
    {
        Ftp = 3
    }
}
