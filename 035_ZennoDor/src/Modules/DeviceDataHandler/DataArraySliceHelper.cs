using System;
using System.Collections.Generic;
using System.Drawing;
using DryIoc;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Fills a row of a report's trip list (AGListFields) from one slice of a device's data: a trip, shift or
    /// stage that runs from one entry of the data to another, and its row in the table of trip values.
    /// </summary>
    internal sealed class DataArraySliceHelper
    {
        // the alias of the trip parameter that fills each field of the row, by the field's name (counters, tanks,
        // engines, inputs, speeds...): the pairs are in no file (the aliases the callers name are hidden), so the
        // table stays empty and those fields are left as they are
        private static readonly Dictionary<string, string> fieldAliases = new Dictionary<string, string>();

        private readonly DataArrays arrays;
        private readonly List<(System.Reflection.PropertyInfo field, Array values, ArrayGetterAsDouble getter)> fields =
            new List<(System.Reflection.PropertyInfo, Array, ArrayGetterAsDouble)>();
        private IDataViewerFormatters formatter;

        public DataArraySliceHelper(DataArrays arrays, Array[] values)
        {
            this.arrays = arrays;
            DevPrmInfoExpData info = arrays.computeInfo?.prmsInfo as DevPrmInfoExpData;
            if (values == null || info?.tripParameters == null)
                return;
            foreach (KeyValuePair<string, string> pair in fieldAliases)
            {
                int index = -1;
                DeviceParameter parameter = DeviceDataHandler.findParameterAndCreationIndexByAlias(info.tripParameters, pair.Value, 0, ref index);
                if (parameter != null && (int)parameter.returnType < ArrayOperations.getAsDouble.Length)
                    fields.Add((typeof(AGListFields).GetProperty(pair.Key), values[index], ArrayOperations.getAsDouble[(int)parameter.returnType]));
            }
        }

        /// <summary>
        /// Fills the row of the slice: its start and end (time, place, address, record type), its distance and
        /// duration (written down to the unit given), its map image, and the fields its trip parameters give.
        /// </summary>
        public void FillDataArraysDEntryFromDataArraysTrip(IZennoDor shell, IDisposable aga2Obj, AGListFields entry, int index, int status, int startPos, int endPos, int tripID, Image image, TimeSpanFormatType formatType)
        {
            formatter ??= GlobalSettings.Container.Resolve<IDataViewerFormatters>();
            entry.ROW_IMAGE = image;
            if (arrays.udt != null && startPos >= 0 && endPos >= startPos && endPos < arrays.udt.Length)
            {
                TimeZoneInfo timeZone = arrays.computeInfo.initInfo.timeZoneInfo;
                DateTime start = TimeZoneInfo.ConvertTimeFromUtc(arrays.udt[startPos], timeZone);
                DateTime end = TimeZoneInfo.ConvertTimeFromUtc(arrays.udt[endPos], timeZone);
                entry.S_REAL_TIME = formatter.ToCustomString(start, "u");
                entry.E_REAL_TIME = formatter.ToCustomString(end, "u");
                entry.REAL_CONT = formatDuration(end - start, formatType);
                if (arrays.typeID != null)
                {
                    entry.S_TYPE = arrays.typeID[startPos];
                    entry.E_TYPE = arrays.typeID[endPos];
                }
                if (arrays.run != null)
                    entry.DISTANCE = arrays.run[endPos] - arrays.run[startPos];
                if (arrays.crds != null)
                {
                    Coordinates s = arrays.crds[startPos], e = arrays.crds[endPos];
                    entry.S_LONGITUDE = formatter.ToCustomString(s.longitude, "fff.ffffff");
                    entry.S_LATITUDE = formatter.ToCustomString(s.latitude, "fff.ffffff");
                    entry.S_ALTITUDE = s.altitude;
                    entry.E_LONGITUDE = formatter.ToCustomString(e.longitude, "fff.ffffff");
                    entry.E_LATITUDE = formatter.ToCustomString(e.latitude, "fff.ffffff");
                    entry.E_ALTITUDE = e.altitude;
                    entry.DELTA_ALT = e.altitude - s.altitude;
                    if (shell != null)
                    {
                        entry.S_ADDRESS = address(shell, aga2Obj, startPos);
                        entry.E_ADDRESS = address(shell, aga2Obj, endPos);
                    }
                }
            }
            foreach (var (field, values, getter) in fields)
                if (field != null && index < values.Length)
                    field.SetValue(entry, Convert.ChangeType(getter(values, index), field.PropertyType));
        }

        private string address(IZennoDor shell, IDisposable aga2Obj, int position)
        {
            Location location = new Location
            {
                crds = arrays.crds[position],
                addr = arrays.address != null ? arrays.address[position] : LocationAddr.Empty
            };
            return shell.GetAddressFromLocation(location, arrays.computeInfo.initInfo.gfArray, arrays.computeInfo.addrDisplayPriority, null, arrays.computeInfo.addDistanceToAddress, aga2Obj);
        }

        // a duration with the given unit as its largest: days, hours, minutes or seconds
        private static string formatDuration(TimeSpan duration, TimeSpanFormatType formatType)
        {
            switch (formatType)
            {
                case TimeSpanFormatType.Days:
                    return duration.Days > 0 ? duration.Days.ToString() + "." + duration.ToString(@"hh\:mm\:ss") : duration.ToString(@"hh\:mm\:ss");
                case TimeSpanFormatType.Hours:
                    return ((long)duration.TotalHours).ToString("00") + ":" + duration.ToString(@"mm\:ss");
                case TimeSpanFormatType.Minutes:
                    return ((long)duration.TotalMinutes).ToString("00") + ":" + duration.ToString("ss");
                default:
                    return ((long)duration.TotalSeconds).ToString();
            }
        }
    }
}
