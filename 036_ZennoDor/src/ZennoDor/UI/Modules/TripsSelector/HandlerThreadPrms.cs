using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using System;
using System.Runtime.InteropServices;

namespace ZennoDor.UI.Modules.TripsSelector
{

    /// <summary>
    /// Параметры потока обработчика модуля выбора рейса.
    /// </summary>
    public class HandlerThreadPrms
    {
        /// <summary>
        /// Менеджер объектов автоматизированного рабочего места.
        /// </summary>
        public IZennoDor shellProvider;

        /// <summary>
        /// Идентификатор основного модуля выбора рейса.
        /// </summary>
        public Guid mainSelectorModuleGuid;

        /// <summary>
        /// Идентификаторы ведомых модулей выбора рейса.
        /// </summary>
        public Guid[] slaveGuidsArray;

        /// <summary>
        /// Идентификаторы модулей выбора рейса, являющихся областями просмотра разбиений.
        /// </summary>
        public Guid[] areaGuidsArray;

        /// <summary>
        /// Массивы данных для обработки.
        /// </summary>
        public DataArrays arrays = new DataArrays();

        /// <summary>
        /// Информация о текущем рейсе.
        /// </summary>
        public MultiTripInfo currMultiTripInfo;

        /// <summary>
        /// Флаг изменения настроек вида.
        /// </summary>
        public bool viewSettingsChanged;

        /// <summary>
        /// Счётчик изменений списка устройств.
        /// </summary>
        public int updateDevicesChangedCounter;

        /// <summary>
        /// Счётчик изменения настроек вычислений.
        /// </summary>
        public int computeSettingsChangedCounter;

        /// <summary>
        /// Счётчик разрешения запуска воспроизведения.
        /// </summary>
        public int canStartPlayingCounter;

        /// <summary>
        /// Идентификатор устройства.
        /// </summary>
        public Guid deviceGuid;

        /// <summary>
        /// Информация об источнике.
        /// </summary>
        public SourceInfo sourceInfo;

        /// <summary>
        /// Отчётный интервал времени.
        /// </summary>
        public ReportTimeSpan reportTimeSpan;

        /// <summary>
        /// Индекс разбиений.
        /// </summary>
        public int splittersIndex;

        /// <summary>
        /// Массив разбиений.
        /// </summary>
        public bool[] splitTripsArray;

        /// <summary>
        /// Признак режима областей.
        /// </summary>
        public bool areaMode;

        /// <summary>
        /// Neither constructor sets this flag, so it starts false whichever constructor is used.
        /// </summary>
        public bool modified;

        /// <summary>
        /// Leaves every field at its default: Guid.Empty for the identifiers, null for references
        /// and arrays, zero for the counters and indexes, and false for the flags. Only arrays is
        /// non-null, through its field initializer.
        /// </summary>
        public HandlerThreadPrms()
        {
            
        }

        /// <summary>
        /// Sets every field except modified, which stays false, and arrays, which always gets a
        /// fresh DataArrays from its field initializer. The three counters are stored exactly as
        /// given; they are not reset or incremented here.
        /// </summary>
        public HandlerThreadPrms(IZennoDor shellProvider, Guid mainSelectorModuleGuid,
            MultiTripInfo currMultiTripInfo, 
            int updateDevicesChangedCounter, int computeSettingsChangedCounter, int canStartPlayingCounter, 
            Guid deviceGuid, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan,
            int splittersIndex, bool[] splitTripsArray, Guid[] slaveGuids, Guid[] areaGuids, bool areaMode)
        {
            this.shellProvider = shellProvider;
            // The arrays are stored by reference, not copied, so later changes the caller makes to
            // splitTripsArray, slaveGuids or areaGuids show up here too. Null is accepted without
            // a check.
            this.splitTripsArray = splitTripsArray;
            this.areaGuidsArray = areaGuids;
            this.updateDevicesChangedCounter = updateDevicesChangedCounter;
            this.mainSelectorModuleGuid = mainSelectorModuleGuid;
            this.areaMode = areaMode;
            this.deviceGuid = deviceGuid;
            this.reportTimeSpan = reportTimeSpan;
            this.slaveGuidsArray = slaveGuids;
            this.canStartPlayingCounter = canStartPlayingCounter;
            this.splittersIndex = splittersIndex;
            this.computeSettingsChangedCounter = computeSettingsChangedCounter;
            // A new parameter set always starts with no pending view-settings change, whatever the
            // caller had before.
            this.viewSettingsChanged = false;
            this.currMultiTripInfo = currMultiTripInfo;
            this.sourceInfo = sourceInfo;
        }

        /// <summary>
        /// Copies what a computation was asked for and what it gave (the shell, the selector, the device and its source,
        /// the period, the sharers, the slave devices, the areas, the arrays and the trips) from one set to another; the
        /// counters and the flags stay (the callers set them).
        /// </summary>
        public static void CopyPrms(HandlerThreadPrms from, HandlerThreadPrms to)
        {
            to.shellProvider = from.shellProvider;
            to.mainSelectorModuleGuid = from.mainSelectorModuleGuid;
            to.currMultiTripInfo = from.currMultiTripInfo;
            to.deviceGuid = from.deviceGuid;
            to.sourceInfo = from.sourceInfo;
            to.reportTimeSpan = from.reportTimeSpan;
            to.splittersIndex = from.splittersIndex;
            to.splitTripsArray = from.splitTripsArray;
            to.slaveGuidsArray = from.slaveGuidsArray;
            to.areaGuidsArray = from.areaGuidsArray;
            to.areaMode = from.areaMode;
            to.arrays = from.arrays;
        }
    }
}
