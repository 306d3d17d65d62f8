using System.Collections.Generic;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Софрмированные заранее настройки
    /// </summary>
    public class FieldsSettings : BasicSettings
    {
        /// <summary>
        /// Включен ли расчёт полей
        /// </summary>
        private bool bEnableFN = false;

        /// <summary>
        /// Включен ли расчёт полей
        /// </summary>
        public bool EnableFieldsComputing { get => bEnableFN; set => bEnableFN = value; }

        /// <summary>
        /// Сколько ехали чтобы комплекс был проигнорирован, м
        /// </summary>
        private int IgnArrWithDist = 1000;

        /// <summary>
        /// Сколько ехали чтобы комплекс был проигнорирован, м
        /// </summary>
        public int IgnoreArrivalsWithDistance { get { return IgnArrWithDist; } set { IgnArrWithDist = value; } }

        /// <summary>
        /// Сколько ехали чтобы комплекс был проигнорирован, с
        /// </summary>
        int iIgnoreArrivalsWithDuration = 180;

        /// <summary>
        /// Сколько ехали чтобы комплекс был проигнорирован, с
        /// </summary>
        public int IgnoreArrivalsWithDuration { get { return iIgnoreArrivalsWithDuration; } set { iIgnoreArrivalsWithDuration = value; } }

        /// <summary>
        /// Сколько ехали чтобы комплекс был проигнорирован, м
        /// </summary>
        private int iIgnoreDeparturesWithDistance = 1000;

        /// <summary>
        /// Сколько ехали чтобы комплекс был проигнорирован, м
        /// </summary>
        public int IgnoreDeparturesWithDistance { get { return iIgnoreDeparturesWithDistance; } set { iIgnoreDeparturesWithDistance = value; } }

        /// <summary>
        /// Сколько ехали чтобы комплекс был проигнорирован, с
        /// </summary>
        private int iIgnoreDeparturesWithDuration = 1800;

        /// <summary>
        /// Сколько ехали чтобы комплекс был проигнорирован, с
        /// </summary>
        public int IgnoreDeparturesWithDuration { get { return iIgnoreDeparturesWithDuration; } set { iIgnoreDeparturesWithDuration = value; } }

        /// <summary>
        /// Включать ли позапрошлые статусные блоки в полигоны расчёта полей
        /// </summary>
        private bool bAccountPrevTOverlaps = false;

        /// <summary>
        /// Включать ли позапрошлые статусные блоки в полигоны расчёта полей
        /// </summary>
        public bool AccountPrevTripsOverlaps { get { return bAccountPrevTOverlaps; } set { bAccountPrevTOverlaps = value; } }

        /// <summary>
        /// Сколько секунд на захват фотографии
        /// </summary>
        private int iCaptureTimeout = 7;

        /// <summary>
        /// Сколько секунд на захват фотографии
        /// </summary>
        public int CaptureTimeout { get { return iCaptureTimeout; } set { iCaptureTimeout = value; } }

        /// <summary>
        /// Минимальное время сигнала МХП комлпекса, c
        /// </summary>
        private int iMinimalDurationOfSignal = 3;

        /// <summary>
        /// Минимальное время сигнала МХП комлпекса, c
        /// </summary>
        public int MinimalDurationOfSignal { get { return iMinimalDurationOfSignal; } set { iMinimalDurationOfSignal = value; } }

        /// <summary>
        /// Таймаут смены комплекта, c
        /// </summary>
        private int iTimeoutForKitChange = 7;

        /// <summary>
        /// Таймаут смены комплекта, c
        /// </summary>
        public int TimeoutForKitChange { get { return iTimeoutForKitChange; } set { iTimeoutForKitChange = value; } }

        /// <summary>
        /// Required override of BasicSettings. Field-work settings only hold stored values, so none
        /// of the arguments is read and the result is always an empty string.
        /// </summary>
        public override string GetExpression(List<DesignerParam> paramsList, DesignerWizards.DesignerMainSettings.BasicMainSettings mainSettings, DesignerParamExpression param, GarraTix.IZennoDor baseShellProvider)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Контроль времени работы экипажа
    /// </summary>
    public class WorkingTimeControlSettings : BasicSettings
    {
        /// <summary>
        /// Включён ли контроль выполнения задания
        /// </summary>
        private bool bTaskControlEnabled;

        /// <summary>
        /// Включён ли контроль выполнения задания
        /// </summary>
        public bool TaskControlEnabled { get { return bTaskControlEnabled; } set { bTaskControlEnabled = value; } }

        /// <summary>
        /// Превышение рабочего дня
        /// </summary>
        private bool bOvertimeControl;

        /// <summary>
        /// Превышение рабочего дня
        /// </summary>
        public bool OvertimeControlEnabled { get { return bOvertimeControl; } set { bOvertimeControl = value; } }

        /// <summary>
        /// Время максимальной непрерывной езды
        /// </summary>
        private decimal MaxDrTime;

        /// <summary>
        /// Время максимальной непрерывной езды
        /// </summary>
        public decimal MaximumDrivingTime { get { return MaxDrTime; } set { MaxDrTime = value; } }

        /// <summary>
        /// Минимальное время перерыва
        /// </summary>
        private decimal MinParkT;

        /// <summary>
        /// Минимальное время перерыва
        /// </summary>
        public decimal MinimumParkTime { get { return MinParkT; } set { MinParkT = value; } }

        /// <summary>
        /// Включён ли контроль простоя
        /// </summary>
        private bool bIdletimeControl;

        /// <summary>
        /// Включён ли контроль простоя
        /// </summary>
        public bool IdletimeControlEnabled { get { return bIdletimeControl; } set { bIdletimeControl = value; } }

        /// <summary>
        /// Максимальное время отдыха
        /// </summary>
        private decimal maximum_rest_time;

        /// <summary>
        /// Максимальное время отдыха
        /// </summary>
        public decimal MaximumRestTime { get { return maximum_rest_time; } set { maximum_rest_time = value; } }

        /// <summary>
        /// Same as the other settings classes: no expression is built from the working-time limits,
        /// and every argument is ignored. Because these fields have no initializers, the decimal
        /// limits start at zero and the flags start at false until they are assigned.
        /// </summary>
        public override string GetExpression(List<DesignerParam> paramsList, DesignerWizards.DesignerMainSettings.BasicMainSettings mainSettings, DesignerParamExpression param, GarraTix.IZennoDor baseShellProvider)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Софрмированные заранее настройки
    /// </summary>
    public class TableParamsSettings : BasicSettings
    {
        /// <summary>
        /// Нужны ли флаги
        /// </summary>
        private bool bNeedFlags;

        /// <summary>
        /// Нужны ли флаги
        /// </summary>
        public bool NeedFlags { get { return bNeedFlags; } set { bNeedFlags = value; } }

        /// <summary>
        /// Нужны ли входы
        /// </summary>
        private bool bNeedInps;

        /// <summary>
        /// Нужны ли входы
        /// </summary>
        public bool NeedInputs { get { return bNeedInps; } set { bNeedInps = value; } }

        /// <summary>
        /// Обнаруживать ли МХП комплексов
        /// </summary>
        private bool bDetMCHP;

        /// <summary>
        /// Обнаруживать ли МХП комплексов
        /// </summary>
        public bool DetectMCHP { get { return bDetMCHP; } set { bDetMCHP = value; } }


        /// <summary>
        /// Включена ли фотовидеофиксация
        /// </summary>
        private bool ephoto = false;

        /// <summary>
        /// Включена ли фотовидеофиксация
        /// </summary>
        public bool EnablePhoto { get { return ephoto; } set { ephoto = value; } }

        /// <summary>
        /// Список камер для формирования степренчатой таблицы фроточёта
        /// </summary>
        private CamerasSettingsCollection coll;

        /// <summary>
        /// Список камер для формирования степренчатой таблицы фроточёта
        /// </summary>
        public CamerasSettingsCollection CamerasSettingsList { get { return coll; } set { coll = value; } }

        /// <summary>
        /// Включена ли привязка к улицам
        /// </summary>
        private bool bEnableSts = false;

        /// <summary>
        /// Включена ли привязка к улицам
        /// </summary>
        public bool EnableStreets { get { return bEnableSts; } set { bEnableSts = value; } }

        /// <summary>
        /// Включить вычисление переодических платонов
        /// </summary>
        private bool bEnablePlaton = false;

        /// <summary>
        /// Включить вычисление переодических платонов
        /// </summary>
        public bool EnablePlaton { get { return bEnablePlaton; } set { bEnablePlaton = value; } }

        /// <summary>
        /// Status flag for the report table. Like the other optional table features, it is off by
        /// default.
        /// </summary>
        private bool bEnableStatus = false;

        public bool EnableStatus { get { return bEnableStatus; } set { bEnableStatus = value; } }

        /// <summary>
        /// No expression is produced for table options, whatever the parameter list, main settings,
        /// parameter or shell passed in. CamerasSettingsList has no initializer, so it stays null
        /// until it is assigned, even when EnablePhoto is true.
        /// </summary>
        public override string GetExpression(List<DesignerParam> paramsList, DesignerWizards.DesignerMainSettings.BasicMainSettings mainSettings, DesignerParamExpression param, GarraTix.IZennoDor baseShellProvider)
        {
            return string.Empty;
        }
    }
}
