using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Classes.Storage;
using ErrorHandling;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    /// <summary>
    /// Device context menu provider.
    /// </summary>
    public class DeviceContextMenuItemProvider : ContextMenuItemProviderBase<IDeviceContextMenuItemProvider>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        internal DeviceContextMenuItemProvider(ShellProvider provider, InstalledModule installedModule) : base(provider, installedModule)
        {
        }
    }
}
