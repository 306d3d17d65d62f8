/*
 * Device with a fixed serial number and billing state and a settable password.
 */
namespace ServerProtocol.Structure
{
    public interface IDevice
    {
        int SerialNumber { get; }
        string Password { get; set; }
        BillingState BillingState { get; }
    }
}
