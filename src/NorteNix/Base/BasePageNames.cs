/*
 * Holds three fixed texts as constants: IP Firewall, APPLICATION and IIS.
 */
namespace NorteNix.Base
{
    public class BasePageNames
    {
        public const string lnkBlockLog = "IP Firewall";
        public const string lnkRest = "APPLICATION";
        public const string lnkPro = "IIS";
    }
}
