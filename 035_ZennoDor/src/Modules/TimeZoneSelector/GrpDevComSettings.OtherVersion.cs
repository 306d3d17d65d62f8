/*
 * Device-group time-zone setting that either follows the global zone from
 * GlobalSettings.GetTimeZone or pins one system zone found by id. The private baseTimeZoneInfo
 * getter makes that choice on every read from useSystemTimeZone. As a result, timeZoneId and
 * createTimeZoneInfo report the global zone whenever the flag is true, even if another id was
 * stored, and flipping the flag needs no other update.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GarraTix;
using ZennoDor.Classes;
using MsgPack.Serialization;
using Polenter.Serialization;

namespace ZennoDor.Modules.TimeZoneSelector
{
    public sealed class GrpDevComSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions =>
            new string[1] {"Properties|Time zone"};

        /// <summary>
        /// Captured once when the type is initialised; ClearCachedData in the constructor does not
        /// refresh this list.
        /// </summary>
        public static ReadOnlyCollection<TimeZoneInfo> timeZones = TimeZoneInfo.GetSystemTimeZones();

        /// <summary>
        /// Таймзона
        /// <see cref="TimeZoneInfo"/>
        /// </summary>
        private TimeZoneInfo _baseTimeZoneInfo;

        [MessagePackIgnore]
        [ExcludeFromSerialization]
        private TimeZoneInfo baseTimeZoneInfo
        {
            get
            {
                return useSystemTimeZone ? GlobalSettings.GetTimeZone() : _baseTimeZoneInfo;
            }
            set
            {
                _baseTimeZoneInfo = value;
            }
        }

        public bool useSystemTimeZone { get; set; }

        /// <summary>
        /// Идентификатор таймзоны
        /// </summary>
        public string timeZoneId
        {
            get { return baseTimeZoneInfo.Id; }
            set
            {
                // Exact, case-sensitive id match; a null or unknown id falls back to the global
                // zone instead of leaving the field null.
                baseTimeZoneInfo = timeZones.FirstOrDefault(p => p.Id == value)
                                          ?? GlobalSettings.GetTimeZone();
            }
        }

        #region obsolate
        /// <summary>
        /// Признак необходимости учета перехода на летнее время
        /// </summary>
        [Obsolete] public bool daylightSavingTime { get; set; }
        #endregion


        public GrpDevComSettings()
        {
            useSystemTimeZone = true;
            baseTimeZoneInfo = GlobalSettings.GetTimeZone();
            TimeZoneInfo.ClearCachedData();
        }

        /// <summary>
        /// Получить таймзону по умолчанию для локализации
        /// </summary>
        /// <returns></returns>
        public TimeZoneInfo createTimeZoneInfo()
        {
            return baseTimeZoneInfo;
        }
    }
}
