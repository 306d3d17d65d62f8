/*
 * Holds the shared check for the track exporters. Validate returns the trip range at tripIndex and
 * the device info. It returns a pair of nulls when any data array is empty, when the device GUID
 * is unknown, or when the index is past the end of the flattened trip ranges.
 */
using GarraTix;
using GarraTix.Classes;
using AutoGRAPH.Extensions.Extenders;
using ImportExport.SourceConverters;

namespace ImportExport.TrackExporters
{
    public class TrackExporterBase
    {
        protected (TripRange, GroupOrElementInfo) Validate(DataArrays data, int tripIndex)
        {
            //проверка на пустоту
            if (data.tripRanges == null || data.tripRanges.Length == 0
                || data.crds == null || data.crds.Length == 0
                || data.udt == null || data.udt.Length == 0
                || !data.computeInfo.initInfo.Devices.ElementGuids.TryGetValue(data.computeInfo.guid, out var gei))
                return (null, null);

            var trs = data.tripRanges.Flatten();
            if (tripIndex >= trs.Length) return (null, null);

            return (trs[tripIndex], gei);
        }

    }

}
