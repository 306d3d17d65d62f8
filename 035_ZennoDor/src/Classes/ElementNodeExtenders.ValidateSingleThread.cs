using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;

namespace ZennoDor.Classes
{
    // The rest of ElementNodeExtenders, written from its caller (ValidateSettings, when its parallel run fails).
    public static partial class ElementNodeExtenders
    {
        // The same check as ValidateSettings, one node after another.
        private static bool validateSettingsSingleThread(
          ElementNode[] nodes,
          GlobalSettings globalSettings,
          InstalledModule[] installedModules,
          GarraTix.ElementType elementType,
          List<CompileValidateResult> recompLog,
          HashSet<Guid> changedElements,
          Action<int> reportProgress)
        {
            bool result = false;
            foreach (ElementNode node in nodes)
            {
                ElementNodeExtenders.ValidateResult validateResult = ElementNodeExtenders.validateSettings(node, installedModules, globalSettings, elementType);
                if (validateResult.changed)
                {
                    changedElements.Add(node.GUID);
                    result = true;
                }
                recompLog.AddRange(validateResult.results);
                reportProgress?.Invoke(1);
            }
            return result;
        }
    }
}
