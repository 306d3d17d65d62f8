namespace ServerProtocol
{
    /// <summary>
    /// Billing state of a device. The underlying type is byte, so it fits a single byte on the
    /// wire.
    /// </summary>
    public enum BillingState : byte
    {
        Off = 0,

        On = 1,
    }
}
