/*
 * Turns stored track-coloring settings into a TrackColorSettings result with per-point colour
 * values, and reads track display settings from the current map viewer. GetColorSettings finds the
 * device's coloring settings by the compute guid and branches on how colours are defined. Coloring
 * by status copies a parameter's whole column, coloring by one value samples the column at each
 * trip's track points, and any other mode returns only the default colour. DateTimeFinder does the
 * sampling with a forward-only search over the data timestamps, and one instance is shared by all
 * trips.
 */
using GarraTix;
using AutoGRAPH.Extensions.Extenders;
using JallaDex;
using ZennoDor;
using ZennoDor.Modules;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using static AutoGRAPH.Extensions.Extenders.ServiceExtenders;

namespace AutoGRAPH.Extensions.Builders
{

    public class ColoringSettingsConverter
    {
        /// <summary>
        /// Source of the map viewer, data handler and geofence settings that the methods read.
        /// </summary>
        readonly IGlobalSettings currentSettings;
        internal ColoringSettingsConverter(IGlobalSettings currentSettings)
        {
            this.currentSettings = currentSettings;
        }

        public TrackProps GetMapSettings()
        {
            var m = currentSettings.CurrentMapViewer?.ShellProvider.GetMySettings(SettingsType.Track, ElementType.Module)
                .OfType<setModuleIndividual>().FirstOrDefault();

            if(m != null)
            {
                return new TrackProps(m);
            }
            // Fallback when there is no map viewer or it has no individual track module settings.
            return new TrackProps { TrackBorder = true, TrackWidth = 3 };
        }

        public TrackColorSettings GetColorSettings(DataArrays arr, DevPrmInfo[] parms)
        {
            // not enough
            if (arr.tabular == null || arr.tabular.Length == 0)
            {
                // Null means no coloring can be built, both here and when coloring settings are
                // missing.
                return null;
            }

            // no required settings
            var coloring = currentSettings.CurrentDataHandler.ShellProvider.GetMySettings(SettingsType.TrackColoring, ElementType.Device, arr.computeInfo.guid)
                .OfType<TrackColoringSettings>().FirstOrDefault();

            if(coloring is null)
            {
                return null;
            }

            TrackColorSettings result;
            switch (coloring.mainTrackColoring.definedBy)
            {
                case ColorDefinedBy.OnStatus:
                    result = trackColorByStatuses(arr, parms, coloring);
                    break;
                case ColorDefinedBy.OneValue:
                    result = trackColorByOneParameter(arr, parms, coloring);
                    break;
                default:
                    // Modes other than status and one value carry only the default colour,
                    // converted from ARGB to an HTML colour string.
                    result = new TrackColorSettings { DefinedBy = coloring.mainTrackColoring.definedBy, DefaultColor = System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(coloring.mainTrackColoring.defaultColor)) };
                    break;
            }

            return result;
        }

        private TrackColorSettings trackColorByOneParameter(DataArrays arr, DevPrmInfo[] parms, TrackColoringSettings trackColoring)
        {
            var result = new TrackColorSettings { DefinedBy = ColorDefinedBy.OneValue, DefaultColor = System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(trackColoring.mainTrackColoring.defaultColor)) };
            // Matched by name or alias, and the first match wins. An unusable match returns the
            // result with only the default colour set.
            var prm = parms.FirstOrDefault(p => p.name == trackColoring.mainTrackColoring.parameter || p.alias == trackColoring.mainTrackColoring.parameter);

            if (!prm.IsValid())
            {
                return result;
            }

            result.Parameter = new TrackColorParameter(prm, trackColoring);

            if (!(trackColoring.mainTrackColoring.oneColors is null) &&
                trackColoring.mainTrackColoring.oneColors.Length != 0)
            {
                // A single legacy colour gets the default colour at value 0 put in front of it,
                // and this is written back into the settings, so the range starts at 0. Example:
                // one colour at value 50 gives Min 0 and Max 50.
                if (trackColoring.mainTrackColoring.oneColors.Length == 1)
                {
                    // in legacy reports (1024 app) new default color and values are null
                    // we need this default color
                    trackColoring.mainTrackColoring.oneColors = new ColorProps[]{new ColorProps
                    {
                        color = trackColoring.mainTrackColoring.defaultColor,
                        value = 0
                    }, trackColoring.mainTrackColoring.oneColors[0]};
                }

                result.Parameter.Min = trackColoring.mainTrackColoring.oneColors.Min(c => c.value);
                result.Parameter.Max = trackColoring.mainTrackColoring.oneColors.Max(c => c.value);
            }

            var resultValues = new List<object[]>();
            var data = arr.tabular[prm.creationIndex];

            // Only return types whose enum value lies between 0 and Float are sampled. For any
            // other type Values stays unassigned.
            if (prm.returnType >= 0 && prm.returnType <= ReturnType.Float)
            {
                if (!(arr.tripsInfo is null))
                {
                    // One finder serves all trips, so its position carries on from trip to trip,
                    // and points earlier than its current position are not found again.
                    using var dtFinder = new DateTimeFinder(arr.udt);
                    foreach (var trip in arr.tripsInfo)
                    {
                        // One row per trip and one value per track point. A trip without track
                        // points yields an empty row.
                        var row = new object[trip.rangeInfo.trackPoints?.Length ?? 0];
                        if (!(trip.rangeInfo.trackPoints is null))
                        {
                            for (int i = 0; i < row.Length; i++)
                            {
                                var index = dtFinder.Next(trip.rangeInfo.trackPoints[i].udt);

                                // An unmatched point repeats the previous point's value. An
                                // unmatched first point stays null.
                                if (index < 0)
                                {
                                    if(i > 0)
                                    {
                                        row[i] = row[i-1];
                                        continue;
                                    }
                                }
                                else
                                {
                                    row[i] = data.GetValue(index);
                                    continue;
                                }
                            }
                        }

                        resultValues.Add(row);

                    }
                }

                // just push values
                result.Values = resultValues.ToArray();
            }



            return result;
        }

        private TrackColorSettings trackColorByStatuses(DataArrays arr, DevPrmInfo[] parms, TrackColoringSettings trackColoring)
        {
            var result = new TrackColorSettings { DefinedBy = ColorDefinedBy.OnStatus, DefaultColor = System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(trackColoring.mainTrackColoring.defaultColor)) };
            var prm = parms.FirstOrDefault(p => p.name == trackColoring.mainTrackColoring.parameter || p.alias == trackColoring.mainTrackColoring.parameter);

            if (!prm.IsValid())
            {
                return result;
            }

            result.Parameter = new TrackColorParameter(prm, trackColoring);

            // The parameter's column within tabular, picked by its creation index.
            var data = arr.tabular[prm.creationIndex];
            switch (prm.returnType)
            {
                case ReturnType.Logic:
                    // Each branch copies the column into a typed array of the matching element
                    // type. Return types not listed leave Values unassigned.
                    var bArr = new byte[data.Length];
                    data.CopyTo(bArr, 0);
                    result.Values = bArr;  // standart saving for serialization
                    break;
                case ReturnType.Int:
                    var iArr = new int[data.Length];
                    data.CopyTo(iArr, 0);
                    result.Values = iArr;  // standart saving for serialization
                    break;
                case ReturnType.DateTime:
                    var lArr = new long[data.Length];
                    data.CopyTo(lArr, 0);
                    result.Values = lArr;
                    break;
                case ReturnType.Float:
                    var dArr = new double[data.Length];

                    data.CopyTo(dArr, 0);
                    // Each value is rounded to one decimal, e.g. 12.34 becomes 12.3.
                    for (int i = 0; i < dArr.Length; i++)
                    {
                        dArr[i] = Math.Round(dArr[i], 1);
                    }
                    result.Values = dArr;
                    break;
                case ReturnType.GUID:
                    // Per-geofence statuses replace each GUID with its geofence's status number
                    // and supply a colour table indexed by that number.
                    if (prm.onStatusesDefined == StatusesDefinedType.PerGeoFences)
                    {
                        var values = new int[data.Length];
                        if (!(arr.computeInfo.initInfo.gfStatuses is null))
                        {
                            // Any exception during the mapping is caught and ignored, leaving 0 in
                            // every value not yet mapped.
                            try
                            {
                                var statuses = arr.computeInfo.initInfo.gfStatuses;
                                // Sized Count + 1 so that slot 0 holds the default colour and the
                                // status numbers from 1 up index the rest. gfArray is read at
                                // status - 1.
                                var gfStyles = new TrackColorItem[statuses.Count + 1];

                                foreach (var row in statuses)
                                {
                                    // The geofence's current fill colour is preferred. When the
                                    // geofence is not found or has no style, the colour stored in
                                    // gfArray is used.
                                    var historicGF = (currentSettings.GeoFences.TryGetElement(row.Key.q1, out var item) && item is ZennoDor.ElementNode gFNodeD) ? gFNodeD : null;
                                    var geoItem = historicGF?.GetCurrentGFStyle(currentSettings);
                                    gfStyles[row.Value] = new TrackColorItem(geoItem?.FillColor.ToArgb() ?? arr.computeInfo.initInfo.gfArray[row.Value - 1].color, row.Value);
                                }

                                gfStyles[0] = new TrackColorItem(trackColoring.mainTrackColoring.defaultColor, 0);
                                // geoFenceStyles

                                result.Parameter.Colors = gfStyles;

                                // When several statuses share a geofence GUID, the first entry's
                                // number is kept. GUIDs missing from the map get 0, which is the
                                // default colour.
                                var geoData = statuses.GroupBy(p => p.Key.q1).ToDictionary(p => p.Key, p => p.First().Value);
                                for (int i = 0; i < values.Length; i++)
                                {
                                    values[i] = geoData.TryGetValue((Guid)data.GetValue(i), out int index) ? index : 0;
                                }
                            }
                            catch (Exception)
                            {

                            }
                        }


                        // Set even when gfStatuses is null, in which case every value is 0.
                        result.Values = values;
                    }

                    // Values is still null here only for GUID parameters that are not defined per
                    // geofence, and these get the raw GUIDs.
                    if(result.Values is null)
                    {
                        var arrC = new Guid[data.Length];
                        data.CopyTo(arrC, 0);
                        result.Values = arrC;
                    }
                    break;
            }
            return result;
        }
    }


    /// <summary>
    /// Forward-only cursor over udt: index advances only on a match and never moves back. Dispose
    /// does nothing.
    /// </summary>
    internal class DateTimeFinder : IDisposable
    {
        readonly DateTime[] udt;
        int index;
        internal DateTimeFinder(DateTime[] udt)
        {
            this.udt = udt;
        }



        internal int Next(DateTime dt)
        {
            // The search stops at the first timestamp at or past dt plus one minute, which skips
            // correctly only when udt is ascending. Example: for udt [10:00:00, 10:00:30,
            // 10:01:30] starting at index 0, Next(10:00:30) returns 1. Next(10:01:00) then scans
            // to the end without a match and returns -1, and index stays at 1.
            var bound = dt.AddMinutes(1);
            for (int i = index; i < udt.Length; i++)
            {
                // if bound already reached
                if (udt[i] >= bound)
                {
                    return -1;
                }

                if (udt[i] == dt)
                {
                    return index = i;
                }
            }

            return -1;
        }

        public void Dispose()
        {
        }
    }
}
