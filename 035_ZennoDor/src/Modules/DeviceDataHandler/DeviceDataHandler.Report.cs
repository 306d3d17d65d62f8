using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.ReportDynamicData;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler
    {
        /// <summary>
        /// The device's calculation settings cut down to what a report needs: the parameters it
        /// names and those they depend on, together with the parameters that the track alignment
        /// and movement registration, the correction by parameters, the track colouring, the cursor
        /// colouring and the online info read. Groups are kept.
        /// </summary>
        private static CalcPrmsSettings CreateCalcPrmSettings(IAutoGRAPHSettings[] calcSettings, IAutoGRAPHSettings[] moduleSettings,
            ColoringSettings cursorColoring, ImagingSettings cursorImaging, NeedParamsForReport needParamsForReport)
        {
            var source = (CalcPrmsSettings)calcSettings[0];
            var names = new HashSet<string>(needParamsForReport.NeededPrmsNameForReport ?? new HashSet<string>());
            names.UnionWith(source.GetAlineTrackRegisterMovementParams());
            names.UnionWith(source.GetNameParamsForOnlineInfo());
            if (calcSettings.Length > 3 && calcSettings[3] is CorrByPrmsSettings corrByPrms)
                names.UnionWith(corrByPrms.GetUsedPrmsName());
            if (moduleSettings.Length > 1 && moduleSettings[1] is TrackColoringSettings trackColoring)
                names.UnionWith(trackColoring.GetUsedPrmsName());
            if (cursorColoring != null)
                names.UnionWith(cursorColoring.GetUsedPrmsName());

            var needed = source.GetAllNamesDependentPrmsFast(names, needParamsForReport.NeededPrmsAliasForReport);
            return new CalcPrmsSettings(source)
            {
                parameters = source.parameters.Where(p => !(p is DeviceParameter prm) || needed.Contains(prm.name)).ToArray()
            };
        }
    }
}
