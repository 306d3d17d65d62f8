/*
 * Hands out license information through one read call.
 */
namespace DBLayer.Interfaces
{
    public interface ILicenseChecker
    {
        LicenseInformation GetInfo();
    }
}
