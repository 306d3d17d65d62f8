/*
 * Holds combined settings for a group and splits them into per-section settings objects.
 * GrpGFComSettings keeps the fields that several sections share, and createNewSettings copies them
 * into four new section objects. Each section class reports its place in the settings tree through
 * the explicit IAutoGRAPHSettings.Descriptions, as "Section|Subsection" text. Properties marked
 * Obsolete stay readable and writable, but nothing in these classes fills them.
 */
using System;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Объединенные настройки для группы
    /// </summary>
    public sealed class GrpGFComSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// The first three entries match, in order, the Descriptions of the first three objects
        /// that createNewSettings returns.
        /// </summary>
        string[] IAutoGRAPHSettings.Descriptions
            => new[] { "Vehicle control|Arrival fixing", "Vehicle control|Speed control", "Properties|Type and address", "GeoData|Style" };

        public FDayOfWeek checkDays { get; set; }
        public int fixationTime { get; set; }
        public string name { get; set; }

        public GrpGFComSettings()
        {
            // Only checkDays gets a non-default start value. fixationTime starts at 0 and name
            // starts at null.
            checkDays = FDayOfWeek.All;
        }

        /// <summary>
        /// Builds new objects on every call. name goes to both the speed-control and the properties
        /// settings, and GFStyleSettings keeps its own defaults.
        /// </summary>
        public IAutoGRAPHSettings[] createNewSettings()
        {
            return new IAutoGRAPHSettings[]
            {
                new GFFixingSettings
                {
                    // The group's value replaces GFFixingSettings' own default of -666, even when
                    // the group's value is still 0.
                    checkDays = this.checkDays,
                    fixationTime = this.fixationTime,
                },
                new GFSpeedCtrlSettings
                {
                    name = this.name,
                },
                new GFPropsSettings
                {
                    name = this.name,
                },
                new GFStyleSettings()
            };
        }
    }

    public sealed class GFFixingSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => new string[] { "Vehicle control|Arrival fixing" };

        public FDayOfWeek checkDays { get; set; }
        public int fixationTime { get; set; }

        public GFFixingSettings()
        {
            checkDays = FDayOfWeek.All;
            // A GFFixingSettings made through the group's createNewSettings never keeps this
            // value, because it is overwritten there.
            fixationTime = -666;
        }
    }


    public sealed class GFSpeedCtrlSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => new string[] { "Vehicle control|Speed control" };

        public string name { get; set; }

        /// <summary>
        /// These nullable properties read null unless they are set explicitly.
        /// </summary>
        [Obsolete]
        public double? minSpeed { get; set; }
        [Obsolete]
        public double? maxSpeed { get; set; }
        [Obsolete]
        public double? speedMaxPriority { get; set; }
        [Obsolete]
        public double? speedMinPriority { get; set; }
    }



    public sealed class GFPropsSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => new string[] { "Properties|Type and address" };
        /// <summary>
        /// Название ГФ
        /// </summary>
        public string name { get; set; }

        [Obsolete]
        public string address { get; set; }
        [Obsolete]
        public int? type { get; set; }
    }


    /// <summary>
    /// Has the same shape as GFPropsSettings without the address, and is filed under
    /// "Properties|Type".
    /// </summary>
    public sealed class ImplTypeSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => new string[] { "Properties|Type" };
        /// <summary>
        /// Название ГФ
        /// </summary>
        public string name { get; set; }

        [Obsolete]
        public int? type { get; set; }
    }

    public sealed class ImplSpeedCtrlSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => new string[] { "Vehicle control|Speed control" };

        public string name { get; set; }

        [Obsolete]
        public double? minSpeed { get; set; }
        [Obsolete]
        public double? maxSpeed { get; set; }
    }
}
