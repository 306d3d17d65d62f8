/*
 * Builds a MobileStageResult for one named stage from a preloaded trip. Each trip range containing
 * the stage adds a total row with index -1, followed by one row per stage interval. Each row's
 * required and optional columns are converted to strings with shared conversion settings. Interval
 * rows are numbered by a counter that runs across trips. They also get start and end coordinates,
 * a status icon and description when the stage parameter defines one, and raw values for fuel
 * totals when requested. The conversion settings are disposable, so dispose the builder after
 * building.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using Map.Extensions.Extenders;
using GarraTix;
using DBLayer;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPH.Extensions.Builders;
using System.Globalization;
using BrariNo;
using Map.Extensions.Builders;

namespace Map.Extensions.Models
{
    public class MobileStageResultBuilder : IDisposable
    {
        private readonly DataArrays data;
        private readonly ConvertToStringParams parms;
        private readonly bool imageNameTransliterate;

        public MobileStageResultBuilder(PreloadTripResult r, bool imageNameTransliterate, bool transliterate, IDataViewerFormatters dataViewerFormatters, TimeSpan UTCOffset)
        {
            data = r.Data;
            // Conversion settings take the trip's settings, car UID and UTC offset, and are
            // disposed with the builder.
            parms = new ConvertToStringParams(r.Settings, transliterate, r.Car.UID, dataViewerFormatters, UTCOffset);
            this.imageNameTransliterate = imageNameTransliterate;
        }

        public MobileStageResult Build(string stageName, string stageCaption, DevPrmInfo parmStage, MobileColumnItem[] requiredParms, string[] rawValues = null, string statusName = null)
        {
            // Splits the requested columns into required and optional parameter-to-name
            // dictionaries that feed headers and row values alike.
            var _requiredParms = new SplittedParams(data.tripPrmsGroupInfoArray, requiredParms);
            var items = new List<MobileStageResultItem>();
            // Without coordinates no rows are built, because rows need data.crds for their
            // locations; only the headers and the name are returned.
            if (data.crds == null || data.crds.Length == 0)
            {
                // Uses the caption if given, otherwise the stage parameter's caption, otherwise
                // the empty or null caption itself.
                var name = String.IsNullOrEmpty(stageCaption) ? (parmStage != null ? parmStage.caption : stageCaption) : stageCaption;
                return new MobileStageResult(_requiredParms.Required, _requiredParms.Optional, items, statusName)
                {
                    Name = name,
                    Caption = name
                };
            }
            var k = 0;
            // Trip ranges are flattened, and trips lacking this stage name are skipped.
            foreach (var trip in data.tripRanges.Flatten())
                if (trip.tripStages.TryGetValue(stageName, out var arrays))
                {
                    var total = arrays.GetTotalStage(data.computeInfo);
                    // The total row gets a leading "" when a status column exists, so its values
                    // stay under the right headers.
                    items.Add(new MobileStageResultItem
                    (
                        -1,
                        (!String.IsNullOrEmpty(statusName) ? new[] { "" } : new string[0])
                            .Concat(_requiredParms.Required.ConvertToStrings(total, data.computeInfo, parms))
                            .ToArray(),
                        _requiredParms.Optional.ConvertToStrings(total, data.computeInfo, parms)
                    ));
                    // The row count comes from the first dimension of the first stage array; every
                    // column array is indexed by the same row.
                    var l = arrays.stage[0].GetLength(0);
                    // Without a stage parameter the getter always returns null, so rows get no
                    // icon or name.
                    var statusIconGetter = parmStage == null 
                        ? (Func<ExpressionBaseInitInfo, System.Collections.Generic.SortedDictionary<string, DevSwitchPrmStatusInfo[]>, DevPrmInfo, DevPrmInfo, int, DevSwitchPrmStatusInfo>)((valArrays, ebinfo, _parmStage, _prm, _status) => null) 
                        : getStatusIcon;
                    for (var index = 0; index < l; index++)
                    {
                        var stage = arrays.stagesInfoArray[index];
                        var colorizedResult = new MobileStageResultItem
                        (
                            k++,
                            _requiredParms.Required.ConvertToStrings(arrays.stage, index, data.computeInfo, parms),
                            _requiredParms.Optional.ConvertToStrings(arrays.stage, index, data.computeInfo, parms)
                        )
                        {
                            Status = stage.Status,
                            FirstLocation = new MobileStagePoint(stage.startDateTime, data.crds[stage.startPos]),
                            LastLocation = new MobileStagePoint(stage.endDateTime, data.crds[stage.endPos]),
                            CollectRaw = rawValues != null && rawValues.Any()
                                ? getRawValues(_requiredParms.Optional, arrays.stage, index, rawValues)
                                : null
                        };
                        // The stage parameter is passed both as the stage and as the parameter
                        // whose statuses are read.
                        var statusItem = statusIconGetter(data.computeInfo?.initInfo, data.valArrays, parmStage, parmStage, stage.Status);
                        if (statusItem != null)
                        {
                            colorizedResult.Icon = stripImageName(statusItem.imageNames?.FirstOrDefault(), parmStage?.onStatusesDefined ?? StatusesDefinedType.Condition);
                            colorizedResult.Name = statusItem.description;
                        }
                        // The status column holds the status description, or "" when none was
                        // found.
                        if (!String.IsNullOrEmpty(statusName))
                            colorizedResult.Values = (new[] { colorizedResult.Name ?? "" }).Concat(colorizedResult.Values).ToArray();
                        items.Add(colorizedResult);
                    }
                }
            var result = new MobileStageResult(_requiredParms.Required, _requiredParms.Optional, items, statusName)
            {
                Name = !String.IsNullOrEmpty(stageCaption) ? stageCaption : parmStage?.caption ?? stageCaption
            };
            result.Caption = result.Name;
            return result;
        }

        /// <summary>
        /// Status 0 maps to the first off-status entry. Any other status is 1-based into the
        /// on-statuses, so status 3 reads index 2. Condition and model-algorithm stages use the
        /// stage's own list, or else valArrays looked up by parameter name. Any other kind, or an
        /// index out of range, gives null.
        /// </summary>
        private DevSwitchPrmStatusInfo getStatusIcon(ExpressionBaseInitInfo ebinfo, SortedDictionary<string, DevSwitchPrmStatusInfo[]> valArrays, DevPrmInfo parmStage, DevPrmInfo prm, int status)
        {
            if (status == 0)
            {
                if (prm.offStatusInfo == null || prm.offStatusInfo.Length == 0)
                    return null;
                return prm.offStatusInfo[0];
            }
            status--;
            switch (parmStage.onStatusesDefined)
            {
                case StatusesDefinedType.GeoFence:
                    if (ebinfo.gfArray == null || status >= ebinfo.gfArray.Length)
                        return null;
                    return ebinfo.gfArray[status];
                case StatusesDefinedType.Condition:
                case StatusesDefinedType.byModelAlgorithm:
                    var statusesInfo = parmStage.onStatusesInfo;
                    if (statusesInfo == null)
                        valArrays.TryGetValue(prm.name, out statusesInfo);
                    if (statusesInfo == null || status >= statusesInfo.Length)
                        return null;
                    return statusesInfo[status];
            }
            return null;
        }

        private string stripImageName(string src, StatusesDefinedType definedBy)
        {
            if (String.IsNullOrEmpty(src))
                return null;
            if (src.StartsWith("/"))
                src = src.Substring(1);
            src = src.Replace("@", "/");
            var i = src.IndexOf('?');
            if (i >= 0)
                src = src.Substring(0, i);
            switch (definedBy)
            {
                case StatusesDefinedType.Condition:
                case StatusesDefinedType.byModelAlgorithm:
                    src = "StatusIcons/" + src;
                    break;
                case StatusesDefinedType.GeoFence:
                    var match = rxIMAGE_GF.Match(src);
                    return match.Success
                        ? "GeoFenceIcons/" + match.Groups[1].Value + (match.Groups[1].Value.EndsWith(".png", true, System.Globalization.CultureInfo.InvariantCulture) ? "" : ".png")
                        : src;
                case StatusesDefinedType.Driver:
                    src = "DriverIcons/" + src;
                    break;
                case StatusesDefinedType.Implement:
                    src = "ImplementIcons/" + src;
                    break;
            }
            // When transliterating, apostrophes left by the conversion are removed.
            return imageNameTransliterate ? Translit.ToTranslit(src).Replace("'", "") : src;
        }

        /// <summary>
        /// Maps each filter name to the row's value from the optional parameter whose name or alias
        /// matches, or to null when none matches. A repeated filter name makes ToDictionary throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private Dictionary<string, object> getRawValues(Dictionary<DevPrmInfo, string> parms, Array[] data, int index, string[] filter) => filter.ToDictionary
        (
            p => p,
            rawParm =>
            {
                var parmsInfo = parms.Keys.FirstOrDefault(c => c.name == rawParm || c.alias == rawParm);
                return !parmsInfo.IsValid()
                    ? null
                    : data[parmsInfo.creationIndex].GetValue(index);
            }
        );

        public void Dispose() => parms.Dispose();

        /// <summary>
        /// Captures the non-whitespace text before a "/number/number" tail.
        /// </summary>
        private static readonly Regex rxIMAGE_GF = new Regex(@"(\S+)/\d+/\d+", RegexOptions.None);
    }
}
