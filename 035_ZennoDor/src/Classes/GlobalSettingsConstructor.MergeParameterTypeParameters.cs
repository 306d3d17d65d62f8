using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZennoDor.Classes
{
    public partial class GlobalSettingsConstructor
    {
        /// <summary>
        /// The step LoadSchemeModulesAsync takes after the scheme's modules are installed (its warnings go to the same
        /// dictionary): createDefaultSettingsAsync, which installs each default module (image selector, data handler...)
        /// the scheme lacks.
        /// </summary>
        private Task MergeParameterTypeParameters(GlobalSettings settings, Dictionary<InstalledModule, string> warnings)
        {
            return createDefaultSettingsAsync(settings, warnings);
        }
    }
}
