using System;
using System.Collections.Generic;

using GarraTix;

namespace ZennoDor.Classes
{
    public class StageHintRenderer : IStageHintRenderer
    {
        IDataViewerFormatters dvf;
        private List<TemplateItemMapHint> _HintList = new List<TemplateItemMapHint>();
        private Dictionary<string, object> _TemplateSettings = new Dictionary<string, object>();
        private DataArrays arrays;

        public StageHintRenderer(IDataViewerFormatters dvf)
        {
            this.dvf = dvf;
        }

        private object getValue(IZennoDor templates, AddressDisplayPriority addressDisplayPriority, bool useExternalProvider, IDisposable externalProvider, DevPrmInfo prmInfo, Array[] data, SortedDictionary<string, DevSwitchPrmStatusInfo[]> extSwitchStatusesDict, DevSwitchPrmStatusInfo[] prmSwitchStatuses, int sampleNum)
        {
            object retObj = null;
            if (prmInfo.creationIndex < 0) return null;

            retObj = data[prmInfo.creationIndex].GetValue(sampleNum);
            if (prmInfo.returnType == ReturnType.Location)
                retObj = templates.GetAddressFromLocation((Location)retObj, prmSwitchStatuses, addressDisplayPriority, prmInfo.format, useExternalProvider, externalProvider);
            if (prmInfo.type != DeviceParameterType.Switch)
                return retObj;

            int[] indexes = data[prmInfo.creationIndex + 2] as int[];
            int curStatus = (data[prmInfo.creationIndex + 5] as int[])[sampleNum];
            if (prmInfo.hasDynamicStatuses)
            {
                if (curStatus == 0)
                    retObj = string.Empty;
                else
                {
                    DevSwitchPrmStatusInfo[] devExtStatuses = null;
                    switch (prmInfo.onStatusesDefined)
                    {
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
                                extSwitchStatusesDict.TryGetValue(((DevPrmsGroupInfo)prmInfo).name, out devExtStatuses);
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
