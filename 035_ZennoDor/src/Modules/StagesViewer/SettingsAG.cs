/*
 * Provides settings types for a stages report view. GrpDevComSettings builds, through its static
 * defFixedColumns, the default fixed column bands for a stage picked by its alias. "Motion" and
 * "Overspeed" must match exactly, while "GeoFence", "Tank" and "Sensor" are matched as prefixes,
 * and any other alias falls back to a four-band default. Each band carries its caption in several
 * languages and exactly one column, bound either to a built-in field or to a named parameter.
 * ViewSettings keeps the state of a report's tab pages and of the column-editing window, and it
 * starts with a single page and the first tab selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarraTix;
using Newtonsoft.Json;
using Polenter.Serialization;
using MsgPack.Serialization;

namespace ZennoDor.Modules.StagesViewer
{
    public sealed class GrpDevComSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// Explicit implementation, so it is reachable only through the interface, and it always
        /// returns null.
        /// </summary>
        string[] IAutoGRAPHSettings.Descriptions
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a fresh list on every call, so a caller may change the result without affecting
        /// later calls. Cases are tried top to bottom. A null alias matches neither a constant nor
        /// a string type pattern, so it falls through to default.
        /// </summary>
        public static List<AGFixedBandInfo> defFixedColumns(string stageAlias)
        {
            List<AGFixedBandInfo> fixedColumns = new List<AGFixedBandInfo>();
            switch (stageAlias)
            {
                case "Motion":
                    // In every call, the column's first or second string argument is null and the
                    // other names the source: a built-in field such as "DateTime", or a parameter
                    // such as "Engine1Motohours". The numeric arguments stay the same for a given
                    // caption in every case; Location, for example, always uses 200.
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Start", "Начало", "开始", "Začátek", "İlkin", new AGFixedColumnInfo[] { new AGFixedColumnInfo("DateTime", null, AddValueType.First, 110, 0, 1) }));
                    // Start and End both bind "DateTime" and differ only in AddValueType.First
                    // versus AddValueType.Last.
                    fixedColumns.Add(new AGFixedBandInfo("RU", "End", "Конец", "结束", "Konec", "Son", new AGFixedColumnInfo[] { new AGFixedColumnInfo("DateTime", null, AddValueType.Last, 110, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Duration", "Продолжительность", "持续时间", "Trvání", "Müddət", new AGFixedColumnInfo[] { new AGFixedColumnInfo("TotalDuration", null, AddValueType.Nothing, 120, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Distance", "Пробег", "里程", "Vzdálenost", "Yürüş", new AGFixedColumnInfo[] { new AGFixedColumnInfo("TotalDistance", null, AddValueType.Nothing, 70, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Location", "Местоположение", "位置", "Lokace", "Yer, məkan", new AGFixedColumnInfo[] { new AGFixedColumnInfo("FirstLocation", null, AddValueType.Nothing, 200, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "MH1", "МЧ1", "发动时数1", "MH1", "MS1", new AGFixedColumnInfo[] { new AGFixedColumnInfo(null, "Engine1Motohours", AddValueType.Nothing, 80, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "MH2", "МЧ2", "发动时数2", "MH2", "MS2", new AGFixedColumnInfo[] { new AGFixedColumnInfo(null, "Engine2Motohours", AddValueType.Nothing, 80, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Consum. 1", "Расход 1", "消耗量1", "Spotřeba 1", "Sərfiyyat 1", new AGFixedColumnInfo[] { new AGFixedColumnInfo(null, "Engine1FuelConsum", AddValueType.Nothing, 70, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Consum. 2", "Расход 2", "消耗量2", "Spotřeba 2", "Sərfiyyat 2", new AGFixedColumnInfo[] { new AGFixedColumnInfo(null, "Engine2FuelConsum", AddValueType.Nothing, 70, 0, 1) }));
                    break;
                // Five bands, where Speed binds "MaxSpeed" in place of the motion-only Distance
                // and engine columns.
                case "Overspeed":
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Start", "Начало", "开始", "Začátek", "İlkin", new AGFixedColumnInfo[] { new AGFixedColumnInfo("DateTime", null, AddValueType.First, 110, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "End", "Конец", "结束", "Konec", "Son", new AGFixedColumnInfo[] { new AGFixedColumnInfo("DateTime", null, AddValueType.Last, 110, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Duration", "Продолжительность", "持续时间", "Trvání", "Müddət", new AGFixedColumnInfo[] { new AGFixedColumnInfo("TotalDuration", null, AddValueType.Nothing, 120, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Speed", "Скорость", "速度", "Rychlost", "Sürət", new AGFixedColumnInfo[] { new AGFixedColumnInfo("MaxSpeed", null, AddValueType.Nothing, 70, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Location", "Местоположение", "位置", "Lokace", "Yer, məkan", new AGFixedColumnInfo[] { new AGFixedColumnInfo("FirstLocation", null, AddValueType.Nothing, 200, 0, 1) }));
                    break;
                // Prefix match, so "GeoFence3" lands here. Because this case comes before the Tank
                // and Sensor checks, an alias such as "GeoFenceTank" is also handled here.
                case string geoFenceAlias when geoFenceAlias.StartsWith("GeoFence"):
                    // Only this band depends on the alias: "GeoFence3" gives the parameter name
                    // "GeoFence3FirstAddress". The other eight bands are shared with the Motion
                    // and Sensor layouts.
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Address", "Адрес", "地址", "Adresa", "Ünvan", new AGFixedColumnInfo[] { new AGFixedColumnInfo(null, stageAlias + "FirstAddress", AddValueType.Nothing, 115, 0, 1) }));
                    // Arrival and Departure reuse the "DateTime" First/Last pair that the other
                    // cases caption as Start and End.
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Arrival", "Прибытие", "到达", "Příjezd", "Gəliş", new AGFixedColumnInfo[] { new AGFixedColumnInfo("DateTime", null, AddValueType.First, 110, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Departure", "Отправление", "离开", "Odjezd", "Gediş", new AGFixedColumnInfo[] { new AGFixedColumnInfo("DateTime", null, AddValueType.Last, 110, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Time spent", "Время нахождения", "内部.持续时间", "Trvání přítomnosti", "He wasted time", new AGFixedColumnInfo[] { new AGFixedColumnInfo("TotalDuration", null, AddValueType.Nothing, 120, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Distance", "Пробег", "里程", "Vzdálenost", "Yürüş", new AGFixedColumnInfo[] { new AGFixedColumnInfo("TotalDistance", null, AddValueType.Nothing, 70, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "MH1", "МЧ1", "发动时数1", "MH1", "MS1", new AGFixedColumnInfo[] { new AGFixedColumnInfo(null, "Engine1Motohours", AddValueType.Nothing, 80, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "MH2", "МЧ2", "发动时数2", "MH2", "MS2", new AGFixedColumnInfo[] { new AGFixedColumnInfo(null, "Engine2Motohours", AddValueType.Nothing, 80, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Consum. 1", "Расход 1", "消耗量1", "Spotřeba 1", "Sərfiyyat 1", new AGFixedColumnInfo[] { new AGFixedColumnInfo(null, "Engine1FuelConsum", AddValueType.Nothing, 70, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Consum. 2", "Расход 2", "消耗量2", "Spotřeba 2", "Sərfiyyat 2", new AGFixedColumnInfo[] { new AGFixedColumnInfo(null, "Engine2FuelConsum", AddValueType.Nothing, 70, 0, 1) }));
                    break;
                // "Tank2" lands here, and its Volume band binds the parameter "Tank2FuelUpDnVol".
                case string tankAlias when tankAlias.StartsWith("Tank"):
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Start", "Начало", "开始", "Začátek", "İlkin", new AGFixedColumnInfo[] { new AGFixedColumnInfo("DateTime", null, AddValueType.First, 110, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "End", "Конец", "结束", "Konec", "Son", new AGFixedColumnInfo[] { new AGFixedColumnInfo("DateTime", null, AddValueType.Last, 110, 0, 1) }));
                    // Volume is the only Tank band bound to an alias-derived parameter; the other
                    // three match the default layout.
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Volume", "Объём", "体积", "Objem", "Həcm", new AGFixedColumnInfo[] { new AGFixedColumnInfo(null, stageAlias + "FuelUpDnVol", AddValueType.Nothing, 70, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Location", "Местоположение", "位置", "Lokace", "Yer, məkan", new AGFixedColumnInfo[] { new AGFixedColumnInfo("FirstLocation", null, AddValueType.Nothing, 200, 0, 1) }));
                    break;
                // These eight bands are the Motion list without Distance.
                case string sensorAlias when sensorAlias.StartsWith("Sensor"):
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Start", "Начало", "开始", "Začátek", "İlkin", new AGFixedColumnInfo[] { new AGFixedColumnInfo("DateTime", null, AddValueType.First, 110, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "End", "Конец", "结束", "Konec", "Son", new AGFixedColumnInfo[] { new AGFixedColumnInfo("DateTime", null, AddValueType.Last, 110, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Duration", "Продолжительность", "持续时间", "Trvání", "Müddət", new AGFixedColumnInfo[] { new AGFixedColumnInfo("TotalDuration", null, AddValueType.Nothing, 120, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Location", "Местоположение", "位置", "Lokace", "Yer, məkan", new AGFixedColumnInfo[] { new AGFixedColumnInfo("FirstLocation", null, AddValueType.Nothing, 200, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "MH1", "МЧ1", "发动时数1", "MH1", "MS1", new AGFixedColumnInfo[] { new AGFixedColumnInfo(null, "Engine1Motohours", AddValueType.Nothing, 80, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "MH2", "МЧ2", "发动时数2", "MH2", "MS2", new AGFixedColumnInfo[] { new AGFixedColumnInfo(null, "Engine2Motohours", AddValueType.Nothing, 80, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Consum. 1", "Расход 1", "消耗量1", "Spotřeba 1", "Sərfiyyat 1", new AGFixedColumnInfo[] { new AGFixedColumnInfo(null, "Engine1FuelConsum", AddValueType.Nothing, 70, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Consum. 2", "Расход 2", "消耗量2", "Spotřeba 2", "Sərfiyyat 2", new AGFixedColumnInfo[] { new AGFixedColumnInfo(null, "Engine2FuelConsum", AddValueType.Nothing, 70, 0, 1) }));
                    break;
                // Covers null, empty and unrecognised aliases with the four bands common to most
                // layouts.
                default:
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Start", "Начало", "开始", "Začátek", "İlkin", new AGFixedColumnInfo[] { new AGFixedColumnInfo("DateTime", null, AddValueType.First, 110, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "End", "Конец", "结束", "Konec", "Son", new AGFixedColumnInfo[] { new AGFixedColumnInfo("DateTime", null, AddValueType.Last, 110, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Duration", "Продолжительность", "持续时间", "Trvání", "Müddət", new AGFixedColumnInfo[] { new AGFixedColumnInfo("TotalDuration", null, AddValueType.Nothing, 120, 0, 1) }));
                    fixedColumns.Add(new AGFixedBandInfo("RU", "Location", "Местоположение", "位置", "Lokace", "Yer, məkan", new AGFixedColumnInfo[] { new AGFixedColumnInfo("FirstLocation", null, AddValueType.Nothing, 200, 0, 1) }));
                    break;
            }
                return fixedColumns;
        }
    }

    /// <summary>
    /// Holds the view state that is kept between uses of the report: per-page settings, the
    /// selected tab, and the position and size of the column-editing window.
    /// </summary>
    public sealed class ViewSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// Always returns null, as Image below does.
        /// </summary>
        public string[] Descriptions
        {
            get
            {
                return null;
            }
        }

        public Image Image
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Настройки страниц вкладки отчета
        /// </summary>
        public ItemViewSettings[] arrayItemViewSettings { get; set; }

        /// <summary>
        /// Закладка TabPage отчета, которая была выбрана последней
        /// </summary>
        public int selectedTabPageIndex { get; set; }

        /// <summary>
        /// Позиция окна с настройками колонок
        /// </summary>
        public int columnsEditFormTop { get; set; }

        /// <summary>
        /// Позиция окна с настройками колонок
        /// </summary>
        public int columnsEditFormLeft { get; set; }

        /// <summary>
        /// Ширина окна с настройками колонок
        /// </summary>
        public int columnsEditFormWidth { get; set; }

        /// <summary>
        /// Высота окна с настройками колонок
        /// </summary>
        public int columnsEditFormHeight { get; set; }

        /// <summary>
        /// Класс настроек отображения, конструктор по умолчанию
        /// </summary>
        public ViewSettings() 
        {
            // Starting with exactly one page keeps selectedTabPageIndex 0 pointing at an existing
            // entry. The window position and size fields keep their default of 0.
            arrayItemViewSettings = new ItemViewSettings[] { new ItemViewSettings() };
            selectedTabPageIndex = 0; 
        }
    }
}
