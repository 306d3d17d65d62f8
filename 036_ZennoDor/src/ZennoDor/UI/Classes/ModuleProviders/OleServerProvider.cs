/*
 * Relays server-side notifications and data requests for the UI. Each On… notification puts one
 * AppBootstrap event in the pending queue and raises the queue at once. The three data methods run
 * inside Shell.InCrossWorking, tagged with the IOLEServer type. They pass the request to the
 * Module of the first installed module whose type implements IDeviceDataHandler.
 */
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Classes.ModuleProviders;
using System;
using System.Linq;
using IDeviceDataHandler = GarraTix.IDeviceDataHandler;

namespace ZennoDor.UI.Classes.ModuleProviders;

public class OleServerProvider : ModuleProvider, IOleServerProvider
{
    protected internal OleServerProvider(ShellProvider shell, InstalledModule installedModule)
        : base(shell, installedModule)
    {
    }

    /// <summary>
    /// Raising straight after enqueueing means the event, and anything queued before it, fires
    /// inside this call rather than later.
    /// </summary>
    public void OnChangeCarsLists()
    {
        // The event queued here is LayoutChanged; the other notifications map to differently named
        // events, so check this mapping before relying on a name.
        AppBootstrap.PendingEvents.Enqueue(AppBootstrap.LayoutChanged);
        AppBootstrap.RaiseQueuedEvents();
    }

    public void OnReceiveOnlineData()
    {
        AppBootstrap.PendingEvents.Enqueue(AppBootstrap.SchemeSaved);
        AppBootstrap.RaiseQueuedEvents();
    }

    public void OnChangeParameters()
    {
        AppBootstrap.PendingEvents.Enqueue(AppBootstrap.SchemeOpened);
        AppBootstrap.RaiseQueuedEvents();
    }

    public void OnEndComputing()
    {
        AppBootstrap.PendingEvents.Enqueue(AppBootstrap.SettingsChanged);
        AppBootstrap.RaiseQueuedEvents();
    }

    public void OnEndFieldsComputing()
    {
        AppBootstrap.PendingEvents.Enqueue(AppBootstrap.StateChanged);
        AppBootstrap.RaiseQueuedEvents();
    }

    /// <summary>
    /// If no installed module implements IDeviceDataHandler, the call does nothing.
    /// </summary>
    public void AddClassicDataEntries(object? table, DevPrmsType type, DataArrays arrays, StageArrays stArr, int filterByStatus)
    {
        base.Shell.InCrossWorking(delegate
        {
            // The `as InstalledModule` cast also yields null when the first match is a different
            // subtype, which skips the call just as no match does.
            InstalledModule? installedModule = (from e in AppBootstrap.AppSettings.installedModules
                                                where typeof(IDeviceDataHandler).IsAssignableFrom(e.ModuleInfo.Type)
                                                select e).FirstOrDefault() as InstalledModule;
            if (installedModule != null)
            {
                ((IDeviceDataHandler)installedModule.Module).AddClassicDataEntries2(installedModule.CreateShellProvider(base.Shell), table, type, arrays, stArr, filterByStatus);
            }
        }, typeof(IOLEServer));
    }

    /// <summary>
    /// The online information of a device, from the device data handler.
    /// </summary>
    public OnlineInfo[] GetOnlineInfoArray(Guid guid)
    {
        // Returns null rather than an empty array when no data handler is installed, so callers
        // must check for null.
        return Shell.InCrossWorking(() =>
        {
            var handler = AppBootstrap.AppSettings.installedModules.FirstOrDefault(m => typeof(IDeviceDataHandler).IsAssignableFrom(m.ModuleInfo.Type));
            return handler != null ? ((IDeviceDataHandler)handler.Module).GetOnlineInfoArray(handler.CreateShellProvider(Shell), guid) : null;
        }, typeof(GarraTix.UI.IOLEServer));
    }

    /// <summary>
    /// The name of a parameter given by its alias, from the device data handler.
    /// </summary>
    public string GetParameterNameByAlias(DataArrays arrays, string alias)
    {
        return Shell.InCrossWorking(() =>
        {
            var handler = AppBootstrap.AppSettings.installedModules.FirstOrDefault(m => typeof(IDeviceDataHandler).IsAssignableFrom(m.ModuleInfo.Type));
            // Unlike the other forwarding methods, this one passes no shell provider to the
            // handler; it returns null when no handler exists.
            return handler != null ? ((IDeviceDataHandler)handler.Module).GetParameterNameByAlias(arrays, alias) : null;
        }, typeof(GarraTix.UI.IOLEServer));
    }
}
