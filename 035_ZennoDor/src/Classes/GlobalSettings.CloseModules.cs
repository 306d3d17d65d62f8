using System.Threading.Tasks;

namespace ZennoDor.Classes
{
    public partial class GlobalSettings
    {
        /// <summary>
        /// Closes each installed module with its shell provider, as the program ends (036's override first
        /// unhooks the tech-control module).
        /// </summary>
        public virtual Task CloseInstalledModules()
        {
            foreach (InstalledModule module in installedModules?.ToArray() ?? new InstalledModule[0])
                module.Module?.Close(module.ShellProvider);
            return Task.CompletedTask;
        }
    }
}
