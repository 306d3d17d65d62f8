/*
 * Declares a device item's state, with explicit values 0 to 4, and where a photo is or loads from.
 */
namespace ZennoDor.Modules.OnlineDeviceProvider
{
    public enum DeviceItemState 
    { 
        None = 0, 
        Waiting = 1, 
        BillingDisabled = 2, 
        Failed = 3, 
        OK = 4 
    }

    public enum PhotoStatuses
    {
        OnServer,
        OnDevice,
        LoadingFromServer,
        LoadingFromDevice,
        Loaded
    }
}
