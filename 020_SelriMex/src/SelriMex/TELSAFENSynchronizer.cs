/*
 * A host module for TELSAFEN synchronization: its settings object is a ModComSettings, handed out
 * only for the Common/Module request, and validation keeps SyncPeriod between the first and last
 * entries of requestPeriods. The class also carries Russian message texts for each stage of
 * syncing routes, segments, stops, check points and vehicles, including the delete and update
 * checks. The remaining lifecycle and import members of the host interfaces are empty bodies or
 * return null. The only state that validation shares is the static requestPeriods table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;

namespace SelriMex;

[ModuleInfo("TELSAFEN synchronizer", "Integration", "Synchronizing data with TELSAFEN database", "TELSAFENSynchronizer", true)]
public partial class TELSAFENSynchronizer : IViewer, IAutoGRAPHModule
{
    /// <summary>
    /// Thirteen ascending values, 0 through 3600. SettingsObjectValidate reads only the first and
    /// last of them, as the lower and upper bounds for SyncPeriod; the entries in between play no
    /// part in validation.
    /// </summary>
    public static readonly int[] requestPeriods = new int[13]
    {
        0, 5, 10, 20, 30, 60, 120, 180, 300, 600,
        1200, 1800, 3600
    };

    /// <summary>
    /// Message texts are public instance fields rather than constants, so each module instance has
    /// its own copy that can be reassigned. The ones ending in ": " read as prefixes for a count,
    /// name or ID appended after them.
    /// </summary>
    [Translatable]
    public string str_SyncStart = "Синхронизация с сервером TELSAFEN запущена";

    [Translatable]
    public string str_Exception = "Исключение: ";

    [Translatable]
    public string str_SyncCanceled = "Синхронизация с сервером TELSAFEN прервана";

    [Translatable]
    public string str_SyncFinished = "Синхронизация с сервером TELSAFEN завершена";

    [Translatable]
    public string str_GetRoutesListFromTELSAFEN = "Получение списка маршрутов из TELSAFEN";

    [Translatable]
    public string str_GetRoutesListFromAG = "Получение списка маршрутов из AutoGRAPH";

    [Translatable]
    public string str_RouteNameExists = "Маршрут с таким названием уже есть:";

    [Translatable]
    public string str_RouteIDExists = "Маршрут с таким ID уже есть:";

    [Translatable]
    public string str_RoutesReceived = "Получено маршрутов TELSAFEN: ";

    [Translatable]
    public string str_AllRoutes = "Всего маршрутов: ";

    [Translatable]
    public string str_GetSegmentsAndStopsFromTELSAFEN = "Просматриваем маршруты на наличие отрезков и остановок";

    [Translatable]
    public string str_PointsReceived = "Получено точек TELSAFEN: ";

    [Translatable]
    public string str_RouteIDDontExists = "Не найден ID маршрута TELSAFEN: ";

    [Translatable]
    public string str_IncorrectForwardSequence = "Последовательность точек прямого направления некорректна";

    [Translatable]
    public string str_IncorrectBackwardSequence = "Последовательность точек обратного направления некорректна";

    [Translatable]
    public string str_Stop = "Остановка";

    [Translatable]
    public string str_SegmentsStopsInRoutes = "Отрезков и остановок в маршрутах: ";

    [Translatable]
    public string str_RouteHasntSegmentsAndStops = "База данных не содержит маршрутов с отрезками и остановками";

    [Translatable]
    public string str_GetCheckPointsFromTELSAFEN = "Получение контрольных пунктов из TELSAFEN";

    [Translatable]
    public string str_GetCheckPointsFromAG = "Получение контрольных пунктов из AutoGRAPH";

    [Translatable]
    public string str_CheckPointContainsPoints = "Контрольный пункт, содержащий точки: ";

    [Translatable]
    public string str_CheckPointNameExists = "КП с таким названием уже есть: ";

    [Translatable]
    public string str_CheckPointIDExists = "КП с таким ID уже есть: ";

    [Translatable]
    public string str_PointsGroupedInCheckPoints = "Точек, сгруппированных в контрольные пункты: ";

    [Translatable]
    public string str_GetVehiclesFromTELSAFEN = "Получение списка объектов телеметрии из TELSAFEN";

    [Translatable]
    public string str_GetVehiclesFromAG = "Получение списка объектов телеметрии из AutoGRAPH";

    [Translatable]
    public string str_VehicleNameExists = "ТС с таким названием уже есть: ";

    [Translatable]
    public string str_VehicleIDExists = "ТС с таким ID уже есть: ";

    [Translatable]
    public string str_VehiclesReceived = "Получено объектов телеметрии: ";

    [Translatable]
    public string str_AllVehicles = "Всего ТС: ";

    [Translatable]
    public string str_GetVehicleRoutesFromTELSAFEN = "Получение назначенных на ТС маршрутов из TELSAFEN";

    [Translatable]
    public string str_VehicleRoutesReceived = "Всего получено назначений маршрутов на ТС: ";

    [Translatable]
    public string str_VehicleIDDontExists = "Не найден ID объекта телеметрии TELSAFEN: ";

    [Translatable]
    public string str_VehicleRoutesAssignedToVehicles = "Маршрутов, назначенных на ТС: ";

    [Translatable]
    public string str_CheckForDeleteRoutes = "Проверка на удаление маршрутов";

    [Translatable]
    public string str_CheckForDeleteCheckPoints = "Проверка на удаление контрольных пунктов";

    [Translatable]
    public string str_CheckForDeleteVehicles = "Проверка на удаление групп ТС";

    [Translatable]
    public string str_CheckForUpdateRoutes = "Проверка на обновление и добавление маршрутов";

    [Translatable]
    public string str_CheckForUpdateCheckPoints = "Проверка на обновление и добавление контрольных пунктов";

    [Translatable]
    public string str_CheckForUpdateVehicles = "Проверка на обновление и добавление групп ТС";

    [Translatable]
    public string str_NodesDeleted = "Количество удаленных узлов: ";

    [Translatable]
    public string str_RoutesUpdatedAdded = "Маршрутов обновлено и добавлено: ";

    [Translatable]
    public string str_CheckPointsUpdatedAdded = "Точек сгруппированных в КП обновлено и добавлено: ";

    [Translatable]
    public string str_VehiclesUpdatedAdded = "Групп ТС обновлено и добавлено: ";

    [Translatable]
    public string str_PropertiesUpdated = "Свойства обновлены: ";

    [Translatable]
    public string str_PropertyTablesUpdated = "Таблицы свойств обновлены (деревья продублированы): ";

    [Translatable]
    public string str_SerialNumbersUpdated = "Заводские номера обновлены: ";

    [Translatable]
    public string str_ImagesUpdated = "Изображения обновлены: ";

    [Translatable]
    public string str_UpdateCanceled = "Обновление прервано";

    /// <summary>
    /// Empty and virtual: a subclass can override it to run startup work with the host shell.
    /// </summary>
    public virtual void Initialize(IZennoDor shellProvider)
    {
    }

    /// <summary>
    /// Returns null for every type, so the module offers no recommended class name.
    /// </summary>
    Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type to_set)
    {
        return null;
    }

    /// <summary>
    /// Returns settings only for the module's own settings, where the host asks for them (Common at Module; the module's
    /// sheets read them as ModuleSettings at Global, which the host answers with the same); every other settings or
    /// element type gets null.
    /// </summary>
    IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor as_shell, SettingsType st, ElementType et)
    {
        // Only the combination of SettingsType.Common and ElementType.Module reaches a return with
        // a value. Every other pair breaks out of the switch or skips it, and ends at the final
        // return null.
        switch (st)
        {
            case SettingsType.Common:
                switch (et)
                {
                    case ElementType.Module:
                        // A new ModComSettings with constructor defaults is created on each call,
                        // so this method never returns values edited on an earlier instance.
                        return new IAutoGRAPHSettings[1] { new ModComSettings() };
                }
                break;
        }

        return null;
    }

    SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor as_shell, object settingsObj, List<string> callers, Guid Sender)
    {
        // The incoming object is read as the array this module handed out, and the first
        // ModComSettings in it is taken. If there is none, nothing is changed.
        var modComSettings = (settingsObj as IAutoGRAPHSettings[]).OfType<ModComSettings>().FirstOrDefault();
        // Clamping works in place on that array element: SyncPeriod -5 becomes 0, and 7200 becomes
        // 3600. A value of 45 stays 45 even though it is not in requestPeriods, because values in
        // range are not snapped to table entries. The else belongs to the inner if, so both bounds
        // are checked only when a ModComSettings was found.
        if (modComSettings != null)
            if (modComSettings.SyncPeriod < requestPeriods.First())
                modComSettings.SyncPeriod = requestPeriods.First();
            else if (modComSettings.SyncPeriod > requestPeriods.Last())
                modComSettings.SyncPeriod = requestPeriods.Last();
        // The same settingsObj reference goes back to the host, carrying any clamped SyncPeriod,
        // whatever the first argument signals.
        return new SettingsValidateResult(false, settingsObj);
    }

    /// <summary>
    /// Empty and virtual, so closing the module releases nothing unless a subclass overrides this.
    /// </summary>
    public virtual void Close(IZennoDor shellProvider)
    {
    }

    /// <summary>
    /// Returns null, so the module reports no settings that affect calculation.
    /// </summary>
    IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor as_shell, Guid Sender)
    {
        return null;
    }

    /// <summary>
    /// A no-op: changes to sources trigger nothing in this module.
    /// </summary>
    void IViewer.InvalidSources(IZennoDor as_shell, SourceChangeType sourceChangeType, Guid Sender)
    {
    }

    /// <summary>
    /// Empty and virtual, so settings changes are ignored unless a subclass overrides this.
    /// </summary>
    public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
    {
    }

    /// <summary>
    /// Empty body, so every ref settings object is left as the caller passed it and imported values
    /// are dropped.
    /// </summary>
    void IAutoGRAPHModule.ImportSettings(ElementType et, string exp_path, Dictionary<string, string> values, object globalSettings, object projectSettings, ref object ModuleSettingsObjectGlobal, ref object ModuleSettingsObjectProject, ref object LayerSettingsObject, ref object ElementSettingsObject, int release_value)
    {
    }

    /// <summary>
    /// Same as the overload above: dependant import data is ignored and the ref arguments stay
    /// unchanged.
    /// </summary>
    void IAutoGRAPHModule.ImportSettings(ElementType et, string exp_path, Dictionary<string, Dictionary<string, ElementImportData>> DependantValues, object globalSettings, object projectSettings, ref object ModuleSettingsObjectGlobal, ref object ModuleSettingsObjectProject, ref object LayerSettingsObject, ref object ElementSettingsObject, int release_value)
    {
    }
}
