/*
 * Provides inert implementations of DataRequester and IDeviceLoader, where every member does
 * nothing, ignores the value it is given or returns a fixed empty result. The two types hand out
 * each other: the loader's Requester getter and the requester's device-id indexer each build a new
 * instance on every read. Callers therefore never get null, and no state carries over between
 * reads.
 */
using GarraTix;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Modules.OnlineDeviceProvider;
using System;
using System.Collections.Generic;

sealed class DefaultDataRequester : DataRequester {
    bool DataRequester.InAuthenticate { get => false; set { } }
    /// <summary>
    /// Echoes the requested serial but ignores host. The item has no ID, name or group, and its
    /// LastFileName is null because an empty file name is never stored.
    /// </summary>
    PDeviceItem DataRequester.this[string host, int serial] {
        get => new(serial, null, "", 0);
    }
    IDeviceLoader DataRequester.this[string deviceId] =>
       new NullServerGroup();
    void DataRequester.SetItems(string id, PDeviceItem[] items) {
    }
    void DataRequester.Attach(ZennoDor.UI.Modules.OnlineDeviceProvider.OnlineDeviceProvider app, ViewMode mode) {
    }
    void DataRequester.Stop() { }
    void DataRequester.UpdateState() { }
    TimeSpan DataRequester.Time { set { } }
    void DataRequester.ClearPanels() { }
    void DataRequester.UpdateItem(string host, PDeviceItem item) {
    }

    public void RequestDataForElements(GroupOrElementInfo[] elements) {
    }

    void DataRequester.ServerDelete(string host) {
    }
}
sealed class NullServerGroup : IDeviceLoader {
    public void FileDataRecv(string infoFile, string dataFile) { }
    string IDeviceLoader.Host { get => ""; set { } }
    LoaderState IDeviceLoader.State { get => default; set { } }
    int IDeviceLoader.Progress { get => 0; set { } }
    bool IDeviceLoader.ShowCaption { get => false; set { } }
    PDeviceItem IDeviceLoader.this[int serial] => new(0, null, "", 0);
    PDeviceItem[] IDeviceLoader.GetItems() => Array.Empty<PDeviceItem>();
    void IDeviceLoader.SetItems(Dictionary<int, PDeviceItem> items) { }
    void IDeviceLoader.RefreshItem(PDeviceItem? item) { }
    DataRequester IDeviceLoader.Requester { get => new DefaultDataRequester(); set { } }
    void IDeviceLoader.AddMessage(string message, string color) { }
}
