/*
 * Renders map hint captions for track stages through a DotLiquid template. Init must run first: it
 * keeps the data arrays and, for each requested column name matching a device parameter, creates a
 * TemplateItemMapHint and registers it as a template variable under that name. Render then fills
 * every hint's Value from sample i of the stage, formats it with the viewer formatters and renders
 * the template against those variables, returning the caller's fallback text on any exception.
 * getValue reads one parameter value, converting locations to addresses and wrapping switch
 * parameters with their index and status.
 */
using System;
using System.Collections.Generic;

using GarraTix;

namespace ZennoDor.Classes
{
    public class StageHintRenderer : IStageHintRenderer
    {
        IDataViewerFormatters dvf;
        /// <summary>
        /// Kept index-aligned with _PrmInfos: hint k shows the value of parameter k, which Render
        /// relies on.
        /// </summary>
        private List<TemplateItemMapHint> _HintList = new List<TemplateItemMapHint>();
        /// <summary>
        /// Maps each parameter name to its hint; this dictionary is the variable set handed to
        /// DotLiquid.
        /// </summary>
        private Dictionary<string, object> _TemplateSettings = new Dictionary<string, object>();
        private DataArrays arrays;

        public StageHintRenderer(IDataViewerFormatters dvf)
        {
            this.dvf = dvf;
        }

        // The parameters the captions show (found by name among the device's parameters), each a template variable.
        private readonly List<DevPrmInfo> _PrmInfos = new List<DevPrmInfo>();

        /// <summary>
        /// All earlier state is cleared first, so a second Init replaces the hints instead of
        /// adding to them; with a null arr or name list the renderer stays empty and Render renders
        /// the template with no variables.
        /// </summary>
        public void Init(DataArrays arr, string[] arr_columnNameAdd, string trackStatusesInfo)
        {
            arrays = arr;
            _HintList.Clear();
            _TemplateSettings.Clear();
            _PrmInfos.Clear();
            if (arr == null || arr_columnNameAdd == null)
                return;
            var prmInfos = new List<DevPrmInfo>();
            if (arr.finalPrmsGroupInfoArray != null)
                prmInfos.AddRange(arr.finalPrmsGroupInfoArray.Flatten());
            if (arr.tabularPrmsGroupInfoArray != null)
                prmInfos.AddRange(arr.tabularPrmsGroupInfoArray.Flatten());
            foreach (var name in arr_columnNameAdd)
            {
                // Final group parameters are searched before tabular ones, so on a shared name the
                // final one wins.
                var prmInfo = prmInfos.Find(p => p.name == name);
                // Unknown names are skipped and repeated names keep their first hint:
                // ["speed","speed","x"] with only speed known gives one hint.
                if (prmInfo == null || _TemplateSettings.ContainsKey(name))
                    continue;
                // trackStatusesInfo becomes the group caption of every hint.
                var hint = new TemplateItemMapHint(trackStatusesInfo, prmInfo.caption, prmInfo.unit);
                _HintList.Add(hint);
                _PrmInfos.Add(prmInfo);
                _TemplateSettings.Add(name, hint);
            }
        }

        // The caption of stage i: the template rendered with the parameters' values of the stage.
        public string Render(IZennoDor shellProvider, IDisposable aga2Obj, Array[] stage, int i, string textTemplate, string incorrectFormat)
        {
            try
            {
                for (int k = 0; k < _PrmInfos.Count; k++)
                {
                    var prmInfo = _PrmInfos[k];
                    // The data arrays' valArrays act as the external switch-status dictionary and
                    // no per-parameter statuses are passed, so InSwitch statuses fall back to the
                    // raw status value; the external address provider is used only when aga2Obj is
                    // non-null.
                    object value = getValue(shellProvider, AddressDisplayPriority.None, aga2Obj != null, aga2Obj, prmInfo, stage, arrays?.valArrays, null, i);
                    // A null value, or no formatters, leaves the raw object in the hint
                    // unformatted.
                    _HintList[k].Value = value == null || dvf == null ? value : dvf.ToCustomString(value, prmInfo.format);
                }
                // The template is parsed anew on every call.
                return DotLiquid.Template.Parse(textTemplate).Render(DotLiquid.Hash.FromDictionary(_TemplateSettings));
            }
            catch (Exception)
            {
                // Any failure, such as bad template syntax or a sample index beyond the arrays,
                // ends here.
                return incorrectFormat;
            }
        }

        private object getValue(IZennoDor templates, AddressDisplayPriority addressDisplayPriority, bool useExternalProvider, IDisposable externalProvider, DevPrmInfo prmInfo, Array[] data, SortedDictionary<string, DevSwitchPrmStatusInfo[]> extSwitchStatusesDict, DevSwitchPrmStatusInfo[] prmSwitchStatuses, int sampleNum)
        {
            object retObj = null;
            // A negative creation index marks a parameter with no data column, which yields null.
            if (prmInfo.creationIndex < 0) return null;

            retObj = data[prmInfo.creationIndex].GetValue(sampleNum);
            if (prmInfo.returnType == ReturnType.Location)
                retObj = templates.GetAddressFromLocation((Location)retObj, prmSwitchStatuses, addressDisplayPriority, prmInfo.format, useExternalProvider, externalProvider);
            if (prmInfo.type != DeviceParameterType.Switch)
                return retObj;

            // A switch parameter owns several columns after its value column: offset 2 holds
            // per-sample indexes and offset 5 per-sample status numbers.
            int[] indexes = data[prmInfo.creationIndex + 2] as int[];
            int curStatus = (data[prmInfo.creationIndex + 5] as int[])[sampleNum];
            if (prmInfo.hasDynamicStatuses)
            {
                // With dynamic statuses, status 0 shows as empty text; the index and status are
                // still wrapped below.
                if (curStatus == 0)
                    retObj = string.Empty;
                else
                {
                    // Status numbers are 1-based against the status array: status 3 reads element
                    // 2, and a status above the array length keeps the raw value.
                    DevSwitchPrmStatusInfo[] devExtStatuses = null;
                    switch (prmInfo.onStatusesDefined)
                    {
                        // These kinds look their statuses up by parameter name in the external
                        // dictionary; kinds not listed leave devExtStatuses null.
                        case StatusesDefinedType.InsideDevicePrm:
                        case StatusesDefinedType.InsideDevice:
                        case StatusesDefinedType.InFile:
                        case StatusesDefinedType.InRegPrm:
                        case StatusesDefinedType.InRegPrmValue:
                        case StatusesDefinedType.InRegPrmFlag:
                        case StatusesDefinedType.InRegPrmIdent:
                        case StatusesDefinedType.InRegPrmIdentValue:
                        case StatusesDefinedType.InRegPrmIdentFlag:
                        case StatusesDefinedType.InException:
                        {
                            if (extSwitchStatusesDict != null)
                                extSwitchStatusesDict.TryGetValue(prmInfo.name, out devExtStatuses);
                            break;
                        }
                        case StatusesDefinedType.InSwitch:
                        {
                            devExtStatuses = prmSwitchStatuses;
                            break;
                        }
                    }

                    //Если заданы внешние статусы, используем описание статуса, а не индекс
                    if (devExtStatuses != null && curStatus <= devExtStatuses.Length)
                        retObj = devExtStatuses[curStatus - 1].description;
                }
            }
            return new SwitchPrm(retObj, indexes[sampleNum], curStatus);
        }
    }
}
