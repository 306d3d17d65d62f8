/*
 * Abstract base that gives derived module providers the shell provider and the installed module,
 * each fixed once at construction.
 */
namespace ZennoDor.Classes.ModuleProviders {
    public abstract class ModuleProvider {
        protected internal readonly ShellProvider Shell;
        public readonly InstalledModule InstalledModule;

        public ModuleProvider(ShellProvider shell, InstalledModule installedModule) {
            Shell = shell;
            InstalledModule = installedModule;
        }
    }
}
