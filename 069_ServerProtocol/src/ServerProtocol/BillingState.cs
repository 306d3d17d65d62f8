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

        // the names 011's online server view gives them
        Enabled = On,

        DisabledByBillingSystem = Off,

        // 012's provider keeps a device's billed copy over another of the same serial
        Active = On,
    
        // 012's unfinished tasks' snapshot: a restored device is billed
        Ok = On,
    }
}
