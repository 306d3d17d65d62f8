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
        /// <summary>The key the host gives for this organisation.</summary>
        public string Token { get; set; }
        /// <summary>How often to synchronise (066's settings model keeps it at least 1).</summary>
        public int Period { get; set; }
        public OrgSyncType Type { get; set; }

        /// <summary>
        /// Sync off, no host, not taken from the group.
        /// </summary>
        public static OrgSyncSettings Default() => new OrgSyncSettings { Host = "" };
    }
}
