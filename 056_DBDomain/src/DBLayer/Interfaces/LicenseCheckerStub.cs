/*
 * Returns license info with no host headers, empty texts and zero ID.
 */
using System;

namespace DBLayer.Interfaces
{
    public class LicenseCheckerStub: ILicenseChecker
    {
        public LicenseInformation GetInfo() => new LicenseInformation(new string[0], "", "", DateTime.UtcNow,0 ,null);
    }
}
