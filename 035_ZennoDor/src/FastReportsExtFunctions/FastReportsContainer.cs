/*
 * Exposes process-wide static settings and delegates through the instance methods of
 * IFastReportsContainer, so any code holding the interface reads whatever was last assigned to the
 * static fields. Each getter returns its field as it stands, so it gives null until that field is
 * set. GetCheckedCars always returns an empty array.
 */
using System;
using ZennoDor.Classes;
using FastReport;
using FastReport.Utils;
using ZennoDor.Modules.DataViewer;

namespace ZennoDor.FastReportsExtFunctions
{
    public class FastReportsContainer : IFastReportsContainer
    {
        /// <summary>
        /// One value is shared by every instance. It is assigned outside this class and read back
        /// only through GetCurrentSettings.
        /// </summary>
        public static GlobalSettings CurrentSettings;

        public static GetPropsDelegate GetPropsDelegate;
        public static GetPropsTableDelegate GetPropsTableDelegate;
        public static GetMySettingsDelegate GetMySettingsDelegate;
        public static GetSerialNumber GetSerialNumberDelegate;

        public static GetTimeZoneDeviceDelegate GetTimeZoneDeviceDelegate;

        public GlobalSettings GetCurrentSettings()
        {
            return CurrentSettings;
        }

        public GetPropsDelegate GetProps()
        {
            return GetPropsDelegate;
        }

        public GetPropsTableDelegate GetPropsTable()
        {
            return GetPropsTableDelegate;
        }

        public GetMySettingsDelegate GetMySettings()
        {
            return GetMySettingsDelegate;
        }

        public GetSerialNumber GetSerialNo()
        {
            return GetSerialNumberDelegate;
        }

        public GetTimeZoneDeviceDelegate GetTimeZoneDevice()
        {
            return GetTimeZoneDeviceDelegate;
        }

        public Guid[] GetCheckedCars()
        {
            // The same empty array comes back on every call, whatever the current settings hold.
            return Array.Empty<Guid>();
        }
    }
}
