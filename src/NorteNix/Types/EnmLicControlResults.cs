/*
 * Outcomes of a license check: OK is 0, the failures run in order from 1 (TrialExpired) to 16
 * (ServerLicenseRequired), and SystemError 97, NetworkError 98 and None 99 sit apart from them.
 */
namespace NorteNix.Types
{
    public enum EnmLicControlResults
    {
        OK = 0,
        TrialExpired,
        TrialInstalledAndExpiredBefore,
        VerifySignFailed,
        NoProductKey,
        InvalidProductKey,
        InvalidCustomerPassword,
        NoLicenseFound,
        InConsistentLicenseFiles,
        InvalidLicenseFiles,
        MachineKeyDoesNotMatch,
        ActivationRequired,
        CanNotSaveLocalLicense,
        InvalidLicenseData,
        NoMachineKey,
        ProductKeyInUse,
        ServerLicenseRequired,
        SystemError = 97,
        NetworkError = 98,
        None = 99
    }

}
