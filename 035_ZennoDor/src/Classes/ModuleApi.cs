using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using GarraTix;

namespace ZennoDor.Classes
{
    /// <summary>
    /// A module that holds panels of its own and modules inside them: installModuleAsync installs a module for each
    /// entry of InnerModuleTypesList (on the panel of the same index) and hands them to RunInnerModule.
    /// </summary>
    public interface IComposityWindow
    {
        object[] SubPanels { get; }

        ModuleIndividual[] InnerModuleTypesList { get; }

        void RunInnerModule(InstalledModule[] innerModules);
    }

    /// <summary>A module object inside a composite module.</summary>
    public class ModuleIndividual
    {
        public IAutoGRAPHModule Module;

        public ModuleIndividual(IAutoGRAPHModule module)
        {
            Module = module;
        }
    }

    /// <summary>What a module's start gave: IsShutdown when it failed (Exception) and is left unused.</summary>
    public class ModuleNotificationInfoArgs : EventArgs
    {
        public bool IsShutdown;
        public Exception Exception;

        public override string ToString() => IsShutdown ? "shutdown: " + Exception?.Message : "started";
    }

    /// <summary>
    /// Starts a module that ModuleConstructor.Create installed: Initialize with the shell provider of its
    /// installed module.
    /// </summary>
    public static class ModuleInitializing
    {
        private static readonly ConditionalWeakTable<IAutoGRAPHModule, InstalledModule> installed = new ConditionalWeakTable<IAutoGRAPHModule, InstalledModule>();

        internal static void Register(InstalledModule module)
        {
            installed.Remove(module.Module);
            installed.Add(module.Module, module);
        }

        public static Task<ModuleNotificationInfoArgs> InitializeModuleAsync(this IAutoGRAPHModule module)
        {
            var result = new ModuleNotificationInfoArgs();
            try
            {
                installed.TryGetValue(module, out InstalledModule iModule);
                module.Initialize(iModule?.ShellProvider);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError("Module start failed", ex);
                result.IsShutdown = true;
                result.Exception = ex;
            }
            return Task.FromResult(result);
        }
    }
}
