namespace DBLayer
{
    /// <summary>
    /// Export (sync) settings of an organisation or group, stored as JSON; FromGroup hands the
    /// choice over to the group.
    /// </summary>
    public class OrgSyncSettings
    {
        public bool State { get; set; }
        public string Host { get; set; }
        public bool FromGroup { get; set; }

        /// <summary>
        /// Sync off, no host, not taken from the group.
        /// </summary>
        public static OrgSyncSettings Default() => new OrgSyncSettings { Host = "" };
    }
}
