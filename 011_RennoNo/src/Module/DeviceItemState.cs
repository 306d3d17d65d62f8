namespace RennoNo.Module
{
    /// <summary>
    /// The loading state of a device item; zero means nothing has been requested yet (the states of the
    /// desktop program's online device provider).
    /// </summary>
    public enum DeviceItemState
    {
        None = 0,
        Waiting = 1,
        BillingDisabled = 2,
        Failed = 3,
        OK = 4
    }
}
