using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarraTix;

namespace ZennoDor.Classes
{
    public partial class GlobalSettings
    {
        /// <summary>
        /// Closes the scheme's modules, each with its own shell (036 closes its own handlers first, 004's settings
        /// container when it drops an organisation's settings).
        /// </summary>
        public virtual Task CloseInstalledModules()
        {
            return Task.Run(() =>
            {
                foreach (var module in installedModules?.ToArray() ?? new InstalledModule[0])
                    module.Module?.Close(module.ShellProvider);
            });
        }

        /// <summary>Validates the elements' settings and waits for it; what fails goes to recompLog.</summary>
        public void ValidateSettingsSync(ElementNode[] nodes, ElementType elementType, List<CompileValidateResult> recompLog)
        {
            nodes.ValidateSettings(this, elementType, recompLog, new HashSet<Guid>()).Wait();
        }
    }
}
