using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZennoDor.Classes
{
    public partial class GlobalSettingsConstructor
    {
        /// <summary>
        /// The step LoadSchemeModulesAsync takes after the scheme's modules are installed (its warnings go to the same
        /// dictionary). What it merges is in no file (createDefaultSettingsAsync has the same signature but installs the
        /// default modules, whose classes are in no file): the modules keep the parameters they were loaded with.
        /// </summary>
        private Task MergeParameterTypeParameters(GlobalSettings settings, Dictionary<InstalledModule, string> warnings)
        {
            return Task.CompletedTask;
        }
    }
}
