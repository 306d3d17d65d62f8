/*
 * Describes one photo on a device and builds the relative path it is stored under.
 */
using System;

namespace DataLoader
{
    public sealed class PhotoListEntry
    {
        public Int32 Serial;
        public Byte Camera;
        public DateTime DT;
        public Int32 Id;
        public Int32 Size;
        public Boolean Loaded;

        /// <summary>
        /// Path parts: the seven-digit device serial, then year, month and day folders from DT,
        /// then a name made of Serial, the two-digit Camera, the date and time from DT, and Id; the
        /// backslashes are fixed in the format.
        /// </summary>
        public string AggregateFullFileName(int deviceSerial)
        {
            // "0028888\\Year_2017\\Mon_11\\Date_04\\AGDS_17110420240704_00080014A294_00_170402_165247_0.jpg";
            return string.Format(@"{0:D7}\Year_{1:yyyy}\Mon_{1:MM}\Date_{1:dd}\AGDS_{2}_{3:D2}_{1:yyMMdd}_{1:HHmmss}_{4}.jpg", deviceSerial, DT, Serial, Camera, Id);
        }

        public override string ToString()
        {
            return string.Format("Serial:{0:D7}, Camera:{1}, DT:{2}, Id:{3}, Size:{4}, Loaded:{5},", Serial, Camera, DT, Id, Size, Loaded);
        }
    }
}
