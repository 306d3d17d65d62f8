/*
 * Turns device parameter values into display strings and builds the mobile API node for one car.
 * ConvertToStrings sends each parameter's value through toString. toString turns status-typed
 * values into element names and route values into route names. Everything else goes to
 * toStringDefault, which looks up address text through the shell provider while holding a lock, or
 * uses the custom formatters and adds the unit. Convert is separate: it copies a JCarNode and its
 * last point into a JNode, with placeholder values when no position exists.
 */
namespace Map.Extensions.Extenders
{
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Collections.Generic;
    using GarraTix;
    using AutoGRAPH.Extensions;
    using AutoGRAPH.Extensions.Extenders;
    using static AutoGRAPHMonitor.Extenders;
    using DBLayer;
    using Map.Extensions.Models;

    public static class ApiMobileConverterExtenders
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static string[] ConvertToStrings(this Dictionary<DevPrmInfo, string> parms, Array data, InitComputeInfo ici, ConvertToStringParams ctosParms)
        {
            // The value for each parameter is taken from data at the key's creationIndex, so data
            // holds one value per parameter. Keys that fail IsValid give an empty string, which
            // keeps the output the same length and order as the dictionary.
            return parms.Select(parm => parm.Key.IsValid() ? toString(data.GetValue(parm.Key.creationIndex), parm.Key, ici, ctosParms) : "").ToArray();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static string[] ConvertToStrings(this Dictionary<DevPrmInfo, string> parms, Array[] data, int index, InitComputeInfo ici, ConvertToStringParams ctosParms)
        {
            // Here data is column-shaped: one array per parameter, picked by creationIndex, and
            // index selects the row inside that array.
            return parms.Select(parm => parm.Key.IsValid() ? toString(data[parm.Key.creationIndex].GetValue(index), parm.Key, ici, ctosParms) : "").ToArray();
        }

        static string toStringDefault(object o, DevPrmInfo p, InitComputeInfo ici, ConvertToStringParams parms)
        {
            // Address parameters take their own branch; their text is never suffixed with the unit
            // or checked for the "-" placeholder.
            if (p.returnType == ReturnType.Address)
            {
                string res;
                if (o is Location l)
                {
                    // A server-side address lookup runs only when the value is a Location and an
                    // address base is supplied; in every other case the value is formatted like an
                    // ordinary parameter.
                    if (parms.addrBase is object)
                    {
                        // The address base is locked for the whole lookup, so concurrent
                        // conversions that share one ConvertToStringParams use it one at a time.
                        lock (parms.addrBase)
                        {
                            // If the lookup returns null, the result becomes an empty string, so
                            // transliteration and the caller always receive a string.
                            res = parms.settings.CurrentDataHandler.ShellProvider.GetAddressFromLocation(l, ici.initInfo.gfArray, ici.addrDisplayPriority, p.format, ici.addDistanceToAddress, parms.addrBase) ?? "";
                        }
                    }
                    else
                    {
                        res = parms.dataViewerFormatters.ToCustomString(o, p.format);
                    }
                }
                else
                {
                    res = parms.dataViewerFormatters.ToCustomString(o, p.format);
                }
                // Transliteration is applied only to address results.
                if (parms.transliterate) res = GarraTix.Translit.ToTranslit(res);
                return res;
            }
            var val = parms.dataViewerFormatters.ToCustomString(o, p.format);
            // The formatter's "-" placeholder becomes an empty string before the unit is added, so
            // no text like "- km" is shown.
            if (val == "-") return "";
            // Example: a formatted value of "12.5" with unit "km" becomes "12.5 km".
            if (!string.IsNullOrEmpty(p.unit)) val = val + " " + p.unit;
            return val?.Trim() ?? "";
        }
        static string toString(object o, DevPrmInfo p, InitComputeInfo ici, ConvertToStringParams parms)
        {
            // A null value gives an empty string before any status or type checks run.
            if (o == null) return "";
            switch (p.onStatusesDefined)
            {
                case StatusesDefinedType.GeoFence:
                case StatusesDefinedType.DefinedTank:
                case StatusesDefinedType.Driver:
                case StatusesDefinedType.Digital:
                case StatusesDefinedType.SensorStatuses:
                    // A SwitchPrm is unwrapped so the lookup works on its inner value.
                    if (o is SwitchPrm sp) o = sp.value;
                    var id = Guid.Empty;
                    // An id can come from a plain Guid or from the first component of a non-empty
                    // Quadro<Guid>. Any other type is formatted as an ordinary parameter.
                    if (o is Guid gg) id = gg;
                    else if (o is Quadro<Guid> gg2) id = gg2.IsEmpty ? Guid.Empty : gg2.q1;
                    else return toStringDefault(o, p, ici, parms);
                    // Guid.Empty, or an id not found among the elements of the matching type,
                    // gives an empty string rather than the raw Guid.
                    return id != Guid.Empty && parms.settings.GetElements(p.onStatusesDefined.ToElementType(), true).TryGetElement(id, out var elem) ? elem.Name : "";

                case StatusesDefinedType.Route:
                    if (o is SwitchPrm swr) o = swr.value;
                    // A route shows text only when the value is a Guid that is present in
                    // parms.routes. Unlike the status types above, a value of any other type is
                    // not formatted and gives an empty string.
                    if (!(o is Guid _id && parms.routes.TryGetValue(_id, out var routeName))) return "";
                    return routeName;

                default:
                    return toStringDefault(o, p, ici, parms);
            }
        }


        /// <summary>
        /// Builds the node in one step. The state color is null when the car is restricted or has
        /// no last point, and in that case the node shows silver and a semi-transparent silver.
        /// Elapsed time is measured from the last point's UTC time, and the parking state is passed
        /// to Elapse. The dates are shifted by UTCOffset only for display. A waitNode, if given,
        /// becomes the only child.
        /// </summary>
        public static JNode Convert(this JCarNode from,
            AllowedOrgItem org, TimeSpan UTCOffset,
            GarraTix.Localization.CommonFields cf, OutputImageSize imageSize, JNode waitNode = null)
        {
            // When the last point is null, the elapsed text, last state, speed and coordinates are
            // empty or null, and LastDT shows the localized "no data" text.
            var lastPnt = from.LastPoint;

            // расчитываем цвет
            string stateColor = from.restricted || lastPnt is null ? null : org.CarStates.GetColor(from.State);

            // создаем объект
            var res = new JNode(from.Item, org.Name, from.ForceName ?? from.Item.Name,
                                 lastPnt is null ? "" : DateTime.UtcNow.Subtract(lastPnt.DT).Elapse(cf, from.State == CarLAState.Parking))
            {
                State = (int)from.State,
                StateColor = stateColor ?? "silver",
                StateColorTransparent = stateColor ?? "rgba(192,192,192,0.2)",
                ImageName = ImageUrl.CarImage(from.ImageProps, (int)imageSize),
                IsRestricted = from.restricted ? 1 : 0,
                Childs = waitNode is object ? new[] { waitNode } : null,

                Statuses = from.statuses,
                Properties = from.Props ?? new string[0],

                LastState = lastPnt is null ? null : lastPnt.Speed > 1 ?
                    AutoGRAPH.Extensions.Localizer.Common.Speed + ": " + lastPnt.Speed.ToString("F1", System.Globalization.CultureInfo.InvariantCulture) + " " + cf.str_Kilometers :
                    AutoGRAPH.Extensions.Localizer.Common.Stopped,
                LastSpeed = lastPnt is null || lastPnt.Speed < 1 ? "" : ((int)lastPnt.Speed).ToString(),
                LastAddress = from?.LastAddr ?? "",
                LastCoords = lastPnt is object ? new JNodeLastCoords(lastPnt) : null,
                LastDate = lastPnt?.DT.Add(UTCOffset).ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture),
                LastDT = lastPnt?.DT.Add(UTCOffset).ToString(AutoGRAPH.Extensions.Localizer.Common.FMT_DateTime) ?? AutoGRAPH.Extensions.Localizer.Common.NoData,
            };
            // Nothing else is set after construction; the caller receives the initialized node.
            return res;
        }
    }
}
