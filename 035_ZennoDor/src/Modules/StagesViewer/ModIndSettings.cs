/*
 * Holds the Stages module's individual settings, which are the list of tabs shown by the viewer.
 * The default constructor seeds sixteen tabs. Each tab passes "RU", then an English caption and
 * four further captions (Russian, Chinese, Czech and Azerbaijani). After the captions come an
 * image file name, a ParametersFilter kind (Alias, Parameter or Group) and a pattern to match.
 * Several Alias patterns use '*', for example "GeoFence*" or "Temperature*Limits". The internal
 * constructor takes over another instance's list.
 */
using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.Modules.StagesViewer;

public sealed class ModIndSettings : IAutoGRAPHSettings
{
    string[] IAutoGRAPHSettings.Descriptions => new string[] { "|Stages|tabs images" };

    public List<ParamTabStages> listParamTabStages { get; set; }
    /// <summary>
    /// Neither constructor sets this, so it keeps the enum default of First (0).
    /// </summary>
    [System.Obsolete]
    public Position startPosition { get; set; }
    [System.Obsolete]
    public enum Position
    {
        First = 0,
        Last = 1
    }

    public ModIndSettings()
    {
        listParamTabStages = new List<ParamTabStages>();
        // The order of these Add calls is the order of the tabs in the list.
        listParamTabStages.Add(new ParamTabStages("RU", "Geo-fences", "Геозоны", "地理围栏", "Geo-oblasti", "Geozonalar", "Geo zone 2.png", ParametersFilter.Alias, "GeoFence*"));
        listParamTabStages.Add(new ParamTabStages("RU", "Parks", "Остановки", "停靠", "Zastávky", "Dayanma", "Park 1.png", ParametersFilter.Parameter, "Motion"));
        listParamTabStages.Add(new ParamTabStages("RU", "Signal", "Сигнал", "信号等级", "Signál", "Siqnal", "Navigation GPS.png", ParametersFilter.Parameter, "Signal"));
        listParamTabStages.Add(new ParamTabStages("RU", "Power", "Питание", "电源", "Napájení", "Cərəyan", "Supply fail 1.png", ParametersFilter.Parameter, "Power"));
        listParamTabStages.Add(new ParamTabStages("RU", "Speed", "Скорость", "速度", "Rychlost", "Sürət", "Overspeed 1.png", ParametersFilter.Parameter, "Overspeed"));
        listParamTabStages.Add(new ParamTabStages("RU", "Tank", "Бак", "油箱", "Nádrž", "Bak", "Fuel up 1.png", ParametersFilter.Alias, "Tank*"));
        listParamTabStages.Add(new ParamTabStages("RU", "Sensors", "Датчики", "传感器", "Čidla", "Sensorlar", "Sensor.png", ParametersFilter.Group, "Sensors"));
        listParamTabStages.Add(new ParamTabStages("RU", "Rotations", "Обороты", "旋转", "Rotace", "Dövriyyə", "Engine fail 3.png", ParametersFilter.Alias, "Rotation*Limits"));
        listParamTabStages.Add(new ParamTabStages("RU", "Temperatures", "Температуры", "温度", "Teploty", "Temperaturlar", "Temperature high.png", ParametersFilter.Alias, "Temperature*Limits"));
        listParamTabStages.Add(new ParamTabStages("RU", "Pressures", "Давления", "压力", "Tlaky", "Təzyiq", "Engine ok 3.png", ParametersFilter.Alias, "Pressure*Limits"));
        listParamTabStages.Add(new ParamTabStages("RU", "Violations", "Нарушения", "违规", "Přestupky", "Pozuntular", "Alert 1.png", ParametersFilter.Group, "Violations"));
        listParamTabStages.Add(new ParamTabStages("RU", "Identifiers", "Идентификаторы", "身份标识", "Identifikátory", "İndetifikatorlar", "Card ok.png", ParametersFilter.Group, "Identifiers"));
        listParamTabStages.Add(new ParamTabStages("RU", "Drivers", "Водители", "司机", "Řidiči", "Sürücülər", "Driver good 1.png", ParametersFilter.Group, "Drivers"));
        listParamTabStages.Add(new ParamTabStages("RU", "Implements", "Инструменты", "工具", "Nástroje", "Alətlər", "Sleep mode.png", ParametersFilter.Group, "Implements"));
        listParamTabStages.Add(new ParamTabStages("RU", "Mobile checkpoints", "Мобильные КТ", "地理围栏", "Mobilní kontrolní body", "Mobil nəzarət məntəqələri", "Check point 2.png", ParametersFilter.Parameter, "MobileCHP"));
        listParamTabStages.Add(new ParamTabStages("RU", "Streets", "Улицы", "街道", "Ulice", "Küçələr", "Trips.png", ParametersFilter.Parameter, "Street"));
    }

    /// <summary>
    /// Only the list reference is assigned, so both instances share one list: adding or removing a
    /// tab through either one shows in the other.
    /// </summary>
    internal ModIndSettings(ModIndSettings modIndSettings)
    {
        listParamTabStages = modIndSettings.listParamTabStages;
    }
}
