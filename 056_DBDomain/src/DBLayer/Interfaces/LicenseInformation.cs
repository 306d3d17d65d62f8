/*
 * Holds license data: allowed host headers, organization, contact, creation time, license ID and
 * device IDs.
 */
using System;

namespace DBLayer.Interfaces
{
    public sealed class LicenseInformation
    {
        /// <summary>
        /// Builds a new instance on each access that allows localhost and 127.0.0.1.
        /// </summary>
        public static LicenseInformation Empty =>
            new LicenseInformation(new string[] { "localhost", "127.0.0.1" }, "-", "-", DateTime.UtcNow, 0, null);

        public string[] HostHeaders { get; }
        public string Organization { get; }
        public string Contact { get; }
        public int LicenseID { get; }
        public int[] Devices { get; }
        public DateTime DT { get; }

        /// <summary>
        /// The only settable member; the constructor leaves it null.
        /// </summary>
        public DateTime? ValidTo { get; set; }

        public LicenseInformation(string[] hostHeaders, string organization, string contact, DateTime created, int licenseId = 0, int[] devices = null)
        {
            HostHeaders = hostHeaders;
            Organization = organization;
            Contact = contact;
            DT = created;
            LicenseID = licenseId;
            Devices = devices;
        }
    }
}
