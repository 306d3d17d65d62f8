/*
 * Fetches vector maps from the first installed module that implements ISignalModuleMap. All three
 * methods follow the same path: they cast the IZennoDor argument to ShellProvider, run the module
 * lookup in a delegate passed to InCrossWorking with typeof(IDeviceDataHandler), and call the
 * module with a shell provider made by that module's CreateShellProvider. They then turn each
 * VectorMapStreets result into an IVectorMap through its HandleVectorMap value. The result is null
 * when no map module is installed or the handle is not an IVectorMap. A shell provider that is not
 * a ShellProvider makes the casts throw InvalidCastException.
 */
using System.Linq;
using System.Threading;
using GarraTix;
using ZennoDor.UI;
using ZennoDor.UI.Schemes;
using Maler;
using ISignalModuleMap = GarraTix.UI.ISignalModuleMap;

namespace ZennoDor.UI.Classes
{    
    public class MapAdapter : IMapAdapter
    {
        #region Interface implementation
    
        public IVectorMap GetVectorMapPlaton(IZennoDor shellProvider, CancellationToken cancellationToken)
        {
            // Set only inside the delegate, so if no map module is found it stays null and the
            // method returns null.
            VectorMapStreets vectorMapStreets = null;
            ((ShellProvider)shellProvider).InCrossWorking(() =>
            {
                // Only the first matching module is used, even when several map modules are
                // installed.
                InstalledModule module = ((ShellProvider) shellProvider).settings.installedModules.FirstOrDefault(e => e.Module is ISignalModuleMap);
                if (module != null)
                    vectorMapStreets = ((ISignalModuleMap)module.Module)
                        .GetVectorMapStreetsPlaton(module.CreateShellProvider((ShellProvider) shellProvider), cancellationToken);
            }, typeof(IDeviceDataHandler));

            // The "as" cast gives null instead of throwing when the handle is some other type.
            return vectorMapStreets?.HandleVectorMap as IVectorMap;
        }

        public IVectorMap[] GetVectorMaps(IZennoDor shellProvider, CancellationToken cancellationToken)
        {
            VectorMapStreets[] vectorMapsStreets = null;
            ((ShellProvider)shellProvider).InCrossWorking(() =>
            {
                InstalledModule module = ((ShellProvider) shellProvider).settings.installedModules.FirstOrDefault(e => e.Module is ISignalModuleMap);
                if (module != null)
                    vectorMapsStreets = ((ISignalModuleMap)module.Module)
                        .GetVectorMapsStreets(module.CreateShellProvider((ShellProvider) shellProvider), cancellationToken);
            }, typeof(IDeviceDataHandler));

            // The array keeps its length, and null entries or handles of another type become null
            // elements rather than being dropped.
            return vectorMapsStreets?.Select(e => e?.HandleVectorMap as IVectorMap).ToArray();
        }

        public IVectorMap GetVectorMap(IZennoDor shellProvider, string fileName, CancellationToken cancellationToken)
        {
            VectorMapStreets vectorMapStreets = null;
            ((ShellProvider)shellProvider).InCrossWorking(() =>
            {
                InstalledModule module = ((ShellProvider) shellProvider).settings.installedModules.FirstOrDefault(e => e.Module is ISignalModuleMap);
                if (module != null)
                    vectorMapStreets = ((ISignalModuleMap)module.Module)
                        .GetVectorMapStreets(module.CreateShellProvider((ShellProvider) shellProvider), fileName, cancellationToken);
            }, typeof(IDeviceDataHandler));

            return vectorMapStreets?.HandleVectorMap as IVectorMap;
        }

        #endregion
    }
}
