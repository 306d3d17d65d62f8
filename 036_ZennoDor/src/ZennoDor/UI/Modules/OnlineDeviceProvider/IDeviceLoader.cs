using System;
using System.Collections.Generic;
using GarraTix;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Modules.OnlineDeviceProvider;

/// <summary>
/// What a server loader of the online device provider reports to (written from its callers, ServerLoader and its
/// loaders): the rows of the devices it downloads (by serial number), its progress and state, the messages of its log
/// (the text and the colour it is shown in) and the view that shows all loaders.
/// </summary>
internal interface IDeviceLoader
{
    PDeviceItem this[int serial] { get; }

    // the server's name on the view's group, and whether the group shows it (the host view and the empty one)
    string Host { get; set; }

    bool ShowCaption { get; set; }

    int Progress { get; set; }

    LoaderState State { get; set; }

    DataRequester Requester { get; set; }

    void AddMessage(string message, string color);

    PDeviceItem[] GetItems();

    void SetItems(Dictionary<int, PDeviceItem> items);

    void RefreshItem(PDeviceItem item);
}

/// <summary>
/// The view of the online device provider that shows its loaders: their state is shown again when it changes,
/// with the time the last download took.
/// </summary>
internal partial interface DataRequester
{
    void UpdateState();

    TimeSpan Time { set; }
}

/// <summary>
/// Server devices compared by serial number (the same device seen by the server and in the scheme), or, when not
/// by serial, by element.
/// </summary>
internal sealed class ServerDeviceItemEqualityComparer : IEqualityComparer<ServerDeviceItem>
{
    private readonly bool bySerial;

    public ServerDeviceItemEqualityComparer(bool bySerial) => this.bySerial = bySerial;

    public bool Equals(ServerDeviceItem x, ServerDeviceItem y)
        => ReferenceEquals(x, y) || x is not null && y is not null && (bySerial ? x.Serial == y.Serial : x.ID == y.ID);

    public int GetHashCode(ServerDeviceItem item) => bySerial ? item.Serial : item.ID.GetHashCode();
}
