namespace DBLayer
{
    /// <summary>
    /// Addresses, contact and registration numbers of an organisation, stored as JSON in the
    /// Details column (moved there from their own columns by migration 20200714).
    /// </summary>
    public class OrgDetails
    {
        public string AddrLoc { get; set; }
        public string AddrLaw { get; set; }
        public string Country { get; set; }
        public string ZIP { get; set; }
        public string City { get; set; }
        public string Street { get; set; }
        public string ContactName { get; set; }
        public string ContactPhone { get; set; }
        public string INN { get; set; }
        public string KPP { get; set; }
        public string OGRN { get; set; }

        /// <summary>
        /// Like DBOrg.Validate: null strings become "", so nothing null is sent to the client.
        /// </summary>
        public OrgDetails Validate()
        {
            AddrLoc = AddrLoc ?? "";
            AddrLaw = AddrLaw ?? "";
            Country = Country ?? "";
            ZIP = ZIP ?? "";
            City = City ?? "";
            Street = Street ?? "";
            ContactName = ContactName ?? "";
            ContactPhone = ContactPhone ?? "";
            INN = INN ?? "";
            KPP = KPP ?? "";
            OGRN = OGRN ?? "";
            return this;
        }
    }
}
