using System;
using System.Collections.Generic;
using GarraTix;
using ZennoDor.Extenders;

namespace ZennoDor.UI.Modules.TripsSelector
{
    // The parameters' values and statuses at a moment and over a span of the current trips' data (written from the
    // module's ITripsSelector members that call them; keys as _GetParams makes them: the name, then the added value).
    public partial class TripsSelector
    {
        private object _GetParamValue(GarraTix.UI.IZennoDor shellProvider, AddressDisplayPriority addrDisplayPriority, bool addDistanceToAddress, IDisposable aga2Obj,
            DevPrmInfo devPrmInfo, DeviceParameterKind prmKind, Array[] values, SortedDictionary<string, DevSwitchPrmStatusInfo[]> valArrays, DevSwitchPrmStatusInfo[] gfArray,
            int indexFirst, int indexLast, DateTime[] udts, DateTime udt, ref bool isStatus, ref DevSwitchPrmStatusInfo[] statuses)
        {
            if (devPrmInfo.creationIndex < 0 || devPrmInfo.creationIndex >= values.Length || values[devPrmInfo.creationIndex] == null)
                return null;

            if (devPrmInfo.hasStatuses)
            {
                isStatus = true;
                statuses = _GetStatusInfos(devPrmInfo, valArrays, gfArray);
            }

            Array prmValues = values[devPrmInfo.creationIndex];
            int returnType = (int)devPrmInfo.returnType;
            switch (prmKind)
            {
                case DeviceParameterKind.Standard:
                case DeviceParameterKind.StandardOptional:
                case DeviceParameterKind.Optional:
                    return ArrayOperations.smootherInProp[returnType](prmValues, indexFirst, indexLast, udts, udt);
                case DeviceParameterKind.Second:
                case DeviceParameterKind.LatitudeInSecond:
                    return ArrayOperations.get[returnType](prmValues, indexLast);
                default:
                    return ArrayOperations.get[returnType](prmValues, indexFirst);
            }
        }

        // the statuses a parameter's status indexes point into (as the stage arrays find them)
        private static DevSwitchPrmStatusInfo[] _GetStatusInfos(DevPrmInfo devPrmInfo, SortedDictionary<string, DevSwitchPrmStatusInfo[]> valArrays, DevSwitchPrmStatusInfo[] gfArray)
        {
            DevSwitchPrmStatusInfo[] infos = null;
            if (devPrmInfo.onStatusesDefined == StatusesDefinedType.Condition)
                infos = devPrmInfo.onStatusesInfo;
            else if (devPrmInfo.onStatusesDefined == StatusesDefinedType.GeoFence)
                infos = gfArray;
            else if (valArrays != null)
                valArrays.TryGetValue(devPrmInfo.name, out infos);
            return infos;
        }

        private IEnumerable<DevPrmInfo> _TabularPrms()
        {
            foreach (var prmsGroup in currArrays.tabularPrmsGroupInfoArray)
            {
                if (prmsGroup is DevPrmInfo devPrmInfo)
                    yield return devPrmInfo;
                else if (prmsGroup.devPrmInfoArray != null)
                    foreach (DevPrmInfo prmInfo in prmsGroup.devPrmInfoArray)
                        yield return prmInfo;
            }
        }

        // each status parameter's status at the sample at or before the moment
        private SortedDictionary<string, DevSwitchPrmStatusInfo> _GetStatuses(GarraTix.UI.IZennoDor shellProvider, DateTime udt, bool forFilter, IDisposable aga2Obj)
        {
            if (currArrays == null || currArrays.tabularPrmsGroupInfoArray == null || currArrays.udt == null || currArrays.udt.Length == 0 || currArrays.tabular == null)
                return null;

            int index = OtherExtenders.getIndexByDateTime(currArrays.udt, udt);
            return _StatusesAt(index);
        }

        private SortedDictionary<string, DevSwitchPrmStatusInfo> _StatusesAt(int index)
        {
            var result = new SortedDictionary<string, DevSwitchPrmStatusInfo>();
            Array[] tabular = currArrays.tabular;
            foreach (DevPrmInfo prmInfo in _TabularPrms())
            {
                if (!prmInfo.hasStatuses || prmInfo.creationIndex + 5 >= tabular.Length)
                    continue;
                int[] statusIndexes = tabular[prmInfo.creationIndex + 5] as int[];
                DevSwitchPrmStatusInfo[] infos = _GetStatusInfos(prmInfo, currArrays.valArrays, currArrays.computeInfo?.initInfo?.gfArray);
                if (statusIndexes == null || infos == null || index < 0 || index >= statusIndexes.Length)
                    continue;
                int status = statusIndexes[index];
                if (status >= 0 && status < infos.Length)
                    result[prmInfo.name + "" + prmInfo.addValueType.ToString()] = infos[status];
            }
            return result;
        }

        // the parameters at the span's end and the statuses of its last sample
        private Tuple<SortedDictionary<string, object>, SortedDictionary<string, DevSwitchPrmStatusInfo>> _GetParamsInRange(GarraTix.UI.IZennoDor shellProvider, DateTime startUdt, DateTime endUdt, bool forFilter, IDisposable aga2Obj)
        {
            if (currArrays == null || currArrays.udt == null || currArrays.udt.Length == 0 || startUdt > endUdt)
                return null;

            SortedDictionary<string, object> values = _GetParams(shellProvider, endUdt, forFilter, aga2Obj);
            int last = OtherExtenders.getIndexByDateTime(currArrays.udt, endUdt);
            if (currArrays.udt[last] < startUdt)
                return Tuple.Create(values, new SortedDictionary<string, DevSwitchPrmStatusInfo>());
            return Tuple.Create(values, _StatusesAt(last));
        }
    }
}
