/*
 * Forwards context-menu requests from the shell to installed modules that implement
 * TContextMenuItemProvider. DelegateToModule and CallModules run a delegate inside
 * Shell.InCrossWorking against the one module linked to that interface type. The GetBarItems
 * overloads instead ask every installed module that casts to the interface and merge their item
 * arrays into one. GetModules is the shared lookup for that merge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix.UI;
using ZennoDor.Classes.ModuleProviders;
using ZennoDor.Extenders;

namespace ZennoDor.UI.Classes.ModuleProviders;

/// <summary>
/// Auto graph module provider base class for context menu items.
/// </summary>
/// <typeparam name="TContextMenuItemProvider">module interface type</typeparam>
public abstract class ContextMenuItemProviderBase<TContextMenuItemProvider> : ModuleProvider, IContextMenuItemProvider 
    where TContextMenuItemProvider : class, 
    IContextMenuItemProvider
{
    internal ContextMenuItemProviderBase(ShellProvider shellProvider, InstalledModule installedModule)
        : base(shellProvider, installedModule)
    {
        
    }

    private TContextMenuItemProvider ModuleInstance
    {
        // Casting through object converts the module to the generic type; the null-conditional
        // yields null when no module links to the type, so the delegate is then handed null.
        get { return (TContextMenuItemProvider)(object)InstalledModule.GetModuleWhichLinkTo(typeof(TContextMenuItemProvider))?.Module; }
    }

    /// <summary>
    /// Calls method in <typeparamref name="TContextMenuItemProvider"/>.
    /// </summary>
    /// <param name="action">delegate to call in TContextMenuItemProvider</param>
    protected void DelegateToModule(Action<TContextMenuItemProvider> action)
    {
        // The argument is checked before entering InCrossWorking, so a null delegate throws
        // directly to the caller.
        if (action == null)
        {
            throw new ArgumentNullException(nameof(action));
        }

        Shell.InCrossWorking(() =>
        {
            var provider = ModuleInstance;

            action(provider);
        }, typeof(TContextMenuItemProvider));
    }

    /// <summary>
    /// Method get result from the module which realizes <typeparamref name="TContextMenuItemProvider"/>.
    /// </summary>
    /// <typeparam name="T1">expected result</typeparam>
    /// <param name="method">delegate</param>
    protected T1 CallModules<T1>(Func<TContextMenuItemProvider, T1> method)
    {
        if (method == null)
        {
            throw new ArgumentNullException(nameof(method));
        }

        return Shell.InCrossWorking(() =>
        {
            var provider = ModuleInstance;
            var result = method(provider);

            return result;
        }, typeof(TContextMenuItemProvider));
    }

    /// <summary>
    /// Gets installed modules which realize <typeparamref name="TContextMenuItemProvider"/>.
    /// </summary>
    protected IEnumerable<TContextMenuItemProvider> GetModules()
    {
        // The `as` cast turns modules lacking the interface into null, and WhereNotNull drops
        // them.
        return Shell.settings.installedModules.Select(moduleItem => moduleItem.Module as TContextMenuItemProvider).WhereNotNull();
    }

    /// <inheritdoc />
    public AgContextBarItem[] GetBarItems(Guid elementId)
    {
        // Unlike the delegate helpers, this passes null instead of the interface type to
        // InCrossWorking.
        return Shell.InCrossWorking<AgContextBarItem[]>(() =>
        {
            var modules = GetModules();

            // A module returning null is skipped; for example, results [a,b], null and [c] become
            // [a,b,c] in module order.
            var result = modules
                .Select(provider => provider.GetBarItems(elementId))
                .WhereNotNull()
                .SelectMany(items => items)
                .ToArray();

            return result;
        }, null);
    }

    /// <inheritdoc />
    public AgContextBarItem[] GetBarItems(IList<Guid> elementPelrimex)
    {
        // Same merge as the single-id overload, with the whole id list passed to each module.
        return Shell.InCrossWorking<AgContextBarItem[]>(() =>
        {
            var modules = GetModules();

            var result = modules
                .Select(provider => provider.GetBarItems(elementPelrimex))
                .WhereNotNull()
                .SelectMany(items => items)
                .ToArray();

            return result;
        }, null);
    }
}
