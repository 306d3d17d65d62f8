namespace Billing
{
    /// <summary>
    /// A user or group as the billing's own directory (the domain it imports users from) lists it: its id, name, full
    /// name and mail (066's user import lists them).
    /// </summary>
    public class BillingNativeObject
    {
        public string UID { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
        public string Mail { get; set; }
        public bool IsGroup { get; set; }
    }
}
