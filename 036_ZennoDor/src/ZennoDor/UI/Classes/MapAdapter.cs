/*
 * Looks up the first installed module whose Module implements ISignalModuleMap and asks it for
 * street vector maps, returning each map's HandleVectorMap as IVectorMap. All three methods follow
 * the same path: cast the incoming provider to ShellProvider, run the lookup inside its
 * InCrossWorking call tagged with IDeviceDataHandler, give the module a provider built by
 * CreateShellProvider, and unwrap the result. When no such module is installed, or the module
 * returns null, the method returns null.
 */
using System.Linq;
using System.Threading;
using GarraTix;
using GarraTix.UI;
using ISignalModuleMap = GarraTix.UI.ISignalModuleMap;
using IDeviceDataHandler = GarraTix.IDeviceDataHandler;
using Maler;

namespace ZennoDor.UI.Classes;

public class MapAdapter : IMapAdapter
{
    #region IMapAdapter Members

    public IVectorMap GetVectorMapPlaton(GarraTix.IZennoDor shellProvider, CancellationToken cancellationToken)
    {
        // Captured by the lambda and read after InCrossWorking returns; stays null when no map
        // module is found.
        VectorMapStreets vectorMap = null;
        ((ShellProvider)shellProvider).InCrossWorking(() =>
        {
            var sm =
                ((ShellProvider)shellProvider).settings.installedModules.FirstOrDefault(e => e.Module is ISignalModuleMap);
            if (sm != null)
                vectorMap = ((ISignalModuleMap)sm.Module).GetVectorMapStreetsPlaton((GarraTix.UI.IZennoDor)sm.CreateShellProvider((ShellProvider)shellProvider), cancellationToken);
        }, typeof(IDeviceDataHandler));

        // The as cast yields null rather than throwing when HandleVectorMap is not an IVectorMap.
        return vectorMap?.HandleVectorMap as IVectorMap;
    }

    public IVectorMap[] GetVectorMaps(GarraTix.IZennoDor shellProvider, CancellationToken cancellationToken)
    {
        VectorMapStreets[] vectorMaps = null;
        ((ShellProvider)shellProvider).InCrossWorking(() =>
        {
            var sm =
                ((ShellProvider)shellProvider).settings.installedModules.FirstOrDefault(e => e.Module is ISignalModuleMap);
            if (sm != null)
                vectorMaps = ((ISignalModuleMap)sm.Module).GetVectorMapsStreets((GarraTix.UI.IZennoDor)sm.CreateShellProvider((ShellProvider)shellProvider), cancellationToken);
        }, typeof(IDeviceDataHandler));

        // Null entries and handles that are not IVectorMap become null elements, so the array
        // keeps the length the module returned.
        return vectorMaps?.Select(e => e?.HandleVectorMap as IVectorMap).ToArray();
    }

    public IVectorMap GetVectorMap(GarraTix.IZennoDor shellProvider, string fileName, CancellationToken cancellationToken)
    {
        VectorMapStreets vectorMap = null;
        ((ShellProvider)shellProvider).InCrossWorking(() =>
        {
            var sm =
                ((ShellProvider)shellProvider).settings.installedModules.FirstOrDefault(e => e.Module is ISignalModuleMap);
            if (sm != null)
                vectorMap = ((ISignalModuleMap)sm.Module).GetVectorMapStreets((GarraTix.UI.IZennoDor)sm.CreateShellProvider((ShellProvider)shellProvider), fileName, cancellationToken);
        }, typeof(IDeviceDataHandler));

        return vectorMap?.HandleVectorMap as IVectorMap;
    }

    #endregion
}
