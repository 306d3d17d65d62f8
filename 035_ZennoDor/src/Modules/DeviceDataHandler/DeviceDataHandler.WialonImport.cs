using System;
using System.Collections.Generic;

using GarraTix;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using DesignerMainSettings = ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler
    {
        /// <summary>
        /// The fuel level a Wialon import builds its tank volume on first: the summary level of all
        /// imported tank sensors (its volume is read from the registry entry "Wialon_Summary").
        /// </summary>
        private static bool IsPreferredLevelParam(DesignerParamExpression param)
        {
            return param?.MainSettings is DesignerMainSettings.LevelMainSettings level && level.IsSummaryLevel;
        }

        /// <summary>
        /// The fuel level a Wialon import builds its tank volume on when there is no summary level: a
        /// single sensor's level that has a tare table (its volume is read from "&lt;tare&gt;_Wialon").
        /// </summary>
        private static bool IsFallbackLevelParam(DesignerParamExpression param)
        {
            return param?.MainSettings is DesignerMainSettings.LevelMainSettings level && !level.IsSummaryLevel &&
                !string.IsNullOrEmpty(level.TareRegistryName);
        }

        // the words by which a Wialon sensor names the engine's (ignition's) work; Wialon's sensor
        // kind is not carried into ElementImportData, only its name (Description) and unit. The words
        // are in no file, so the list stays empty (no imported sensor is taken for the motohours)
        private static readonly string[] motohoursSensorWords = { };

        /// <summary>
        /// An imported sensor that tells whether the engine works, so that the import's engine counts its
        /// motohours by it: a sensor the import made (it has its imported data) whose Wialon name names
        /// the ignition or the engine.
        /// </summary>
        private static bool IsMotohoursSensorParam(Dictionary<DesignerParamExpression, ElementImportData> importedParams,
            DesignerParamExpression param)
        {
            if (param == null || importedParams == null || !importedParams.TryGetValue(param, out var data) || data == null)
                return false;
            string name = data.Description;
            if (string.IsNullOrEmpty(name))
                return false;
            foreach (var word in motohoursSensorWords)
                if (name.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;
            return false;
        }
    }
}
