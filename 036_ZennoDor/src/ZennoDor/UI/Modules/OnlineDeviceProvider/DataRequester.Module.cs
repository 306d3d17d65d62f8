using GarraTix;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Modules.OnlineDeviceProvider;

/// <summary>
/// The rest of the module's view (written from its two implementations, OnlineDeviceProviderPanel and
/// DefaultDataRequester, and the module's calls): the module it shows and how, each server's loader view by its
/// name, the devices' rows, the servers taken away, the log-on under way, a request for the elements' data, Stop.
/// </summary>
internal partial interface DataRequester
{
    bool InAuthenticate { get; set; }

    IDeviceLoader this[string host] { get; }

    PDeviceItem this[string host, int serial] { get; }

    void Attach(ZennoDor.UI.Modules.OnlineDeviceProvider.OnlineDeviceProvider provider, ViewMode viewMode);

    void SetItems(string host, PDeviceItem[] items);

    void UpdateItem(string host, PDeviceItem item);

    void ServerDelete(string host);

    void ClearPanels();

    void RequestDataForElements(GroupOrElementInfo[] elements);

    void Stop();
}
