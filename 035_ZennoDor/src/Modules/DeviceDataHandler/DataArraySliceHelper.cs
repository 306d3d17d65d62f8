using System;
using System.Drawing;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// The filler of a report's trip-list row (ClassicTripReadingInfo) under the name the report lists call it:
    /// one slice of a device's data (a trip, shift or stage from one entry to another, and its row in the table
    /// of trip values), its duration written with the largest unit the list asks for.
    /// </summary>
    internal sealed class DataArraySliceHelper : ClassicTripReadingInfo
    {
        private readonly DataArrays arrays;

        public DataArraySliceHelper(DataArrays arrays, Array[] values) : base(arrays, values)
        {
            this.arrays = arrays;
        }

        public void FillDataArraysDEntryFromDataArraysTrip(IZennoDor shell, IDisposable aga2Obj, AGListFields entry, int index, int status, int startPos, int endPos, int tripID, Image image, TimeSpanFormatType formatType)
        {
            setValues(shell, aga2Obj, entry, index, status, startPos, endPos, tripID, image);
            // days are the formatter's own form of a duration; a list that asks for a smaller largest unit gets it
            if (formatType != TimeSpanFormatType.Days && arrays.udt != null)
                entry.REAL_CONT = formatDuration(arrays.udt[endPos] - arrays.udt[startPos], formatType);
        }

        private static string formatDuration(TimeSpan duration, TimeSpanFormatType formatType)
        {
            switch (formatType)
            {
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
