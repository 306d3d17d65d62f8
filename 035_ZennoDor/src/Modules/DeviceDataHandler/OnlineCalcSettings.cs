using System;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Which recent data the online calculation takes (the second of DeviceDataHandler's group
    /// settings): the last hours, from a time of day, or all entries up to the limits of the
    /// 12-bit and 16-bit devices.
    /// </summary>
    public sealed class OnlineCalcSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => new[] { "Calculation|Online data|recent data period hours time entries limit" };

        public RecentDataPreviewMode previewMode { get; set; }

        public int fixedPeriodHours { get; set; }

        public TimeSpan fromTime { get; set; }

        public int entriesLimit12bit { get; set; }

        public int entriesLimit16bit { get; set; }
    }
}
