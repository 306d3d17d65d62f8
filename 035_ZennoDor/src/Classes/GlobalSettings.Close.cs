using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarraTix;

namespace ZennoDor.Classes
{
    public partial class GlobalSettings
    {
        /// <summary>Validates the elements' settings and waits for it; what fails goes to recompLog.</summary>
        public void ValidateSettingsSync(ElementNode[] nodes, ElementType elementType, List<CompileValidateResult> recompLog)
        {
            nodes.ValidateSettings(this, elementType, recompLog, new HashSet<Guid>()).Wait();
        }
    }
}
