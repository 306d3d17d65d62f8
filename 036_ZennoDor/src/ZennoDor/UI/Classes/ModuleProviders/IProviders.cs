/*
 * Base class for module providers that gather context bar items from every installed module
 * implementing TContextMenuItemProvider, or pass an action to the one module linked to that type.
 * Each entry point runs its work through Shell.InCrossWorking, and DelegateToModule also passes
 * the provider type. DeviceContextMenuItemProvider only fixes the type parameter to the device
 * interface.
 */
using ZennoDor.Extenders;
using GarraTix.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using ZennoDor.Classes.ModuleProviders;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    public abstract class ContextMenuItemProviderBase<TContextMenuItemProvider> : ModuleProvider, IContextMenuItemProvider
        where TContextMenuItemProvider : class, IContextMenuItemProvider
    {
        internal ContextMenuItemProviderBase(ShellProvider parent, InstalledModule module)
            : base(parent, module) { }

        private TContextMenuItemProvider GetModuleWhichLinkTo()
        {
            // When no linked module is found, the ?. gives null and casting null succeeds, so the
            // action can be handed null.
            return (TContextMenuItemProvider)InstalledModule.GetModuleWhichLinkTo(typeof(TContextMenuItemProvider))?.Module;
        }

        protected void DelegateToModule(Action<TContextMenuItemProvider> action)
        {
            // The null check runs before wrapping, so the error surfaces at the call rather than
            // inside InCrossWorking.
            if (action == null) throw new ArgumentNullException(nameof(action));
            void FinalAction()
            {
                // The lookup sits inside FinalAction, so the linked module is resolved when
                // InCrossWorking invokes it, not when DelegateToModule is called.
                var module = GetModuleWhichLinkTo();
                action(module);
            }
            Shell.InCrossWorking(FinalAction, typeof(TContextMenuItemProvider));
        }

        protected IEnumerable<TContextMenuItemProvider> GetModules()
        {
            // Modules whose Module is not a TContextMenuItemProvider become null under the as cast
            // and are filtered out.
            return Shell.settings.installedModules
                .Select(m => m.Module as TContextMenuItemProvider)
                .WhereNotNull();
        }

        public AgContextBarItem[] GetBarItems(Guid elementId)
        {
            // Modules returning null are skipped and the remaining arrays are joined in
            // installed-module order; with no matching modules the result is an empty array.
            return Shell.InCrossWorking(() =>
                GetModules()
                    .Select(m => m.GetBarItems(elementId))
                    .WhereNotNull()
                    .SelectMany(e => e).ToArray());
        }

        public AgContextBarItem[] GetBarItems(IList<Guid> elementsId)
        {
            return Shell.InCrossWorking(() =>
                GetModules()
                    .Select(m => m.GetBarItems(elementsId))
                    .WhereNotNull()
                    .SelectMany(e => e).ToArray());
        }
    }

    public class DeviceContextMenuItemProvider : ContextMenuItemProviderBase<IDeviceContextMenuItemProvider>
    {
        internal DeviceContextMenuItemProvider(ShellProvider parent, InstalledModule module)
            : base(parent, module) { }
    }
}
