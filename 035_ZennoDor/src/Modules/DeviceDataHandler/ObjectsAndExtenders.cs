/*
 * Holds data carriers and settings objects for a device-data module. Small holder classes bundle a
 * parameter, switch, element or task item with the options that go with it. Settings classes
 * implement IAutoGRAPHSettings and expose pipe-separated Descriptions strings. GFTypeDescription
 * keeps a type id, an icon name and a multi-language caption, and it resolves the current locale
 * from the global DryIoc container on every caption access. ModComSettings fills in module
 * defaults, including three tables of type descriptions. Its helpers turn address-base settings
 * into paths of files that exist, and turn task or route lists into dictionaries keyed by GUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using System.Windows.Forms;
using KML;
using System.Drawing;
using System.IO;
using ZennoDor;
using System.ComponentModel;
using ZennoDor.Classes;
using Newtonsoft.Json;
using MsgPack.Serialization;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;

/// <summary>
/// Bundles a device parameter with how it should be added. The two constructors fill different
/// fields, so a caller sets either addFilter and addValueType or chartType, and whatever a
/// constructor does not assign keeps its type's default.
/// </summary>
internal sealed class ParameterAddInfo
{
    public DeviceParameter parameter;
    public ParametersAddFilter addFilter;
    public AddValueType addValueType;
    public ChartType chartType;

    public ParameterAddInfo(DeviceParameter parameter, ParametersAddFilter addFilter = ParametersAddFilter.AllButUsing, AddValueType addValueType = default(AddValueType))
    {
        this.parameter = parameter;
        this.addFilter = addFilter;
        this.addValueType = addValueType;
    }

    /// <summary>
    /// The AllButUsing default belongs only to the other constructor, so an instance built here has
    /// addFilter and addValueType at their enums' zero values.
    /// </summary>
    public ParameterAddInfo(DeviceParameter parameter, ChartType chartType)
    {
        this.parameter = parameter;
        this.chartType = chartType;
    }
}

/// <summary>
/// Carries the settings of one switch parameter as public fields. The onStates and offStates arrays
/// are kept as the references passed in, so the caller and this object share them.
/// </summary>
internal class SwitchParameterInfo
{
    public string name;
    public bool enabled;
    public bool inverted;
    public int index;
    public ArrayGetter getter;
    public string format;
    public DevSwitchPrmStatusInfo[] onStates;
    public DevSwitchPrmStatusInfo[] offStates;
    public DevSwitchPrmStatusInfo defaultState;

    public SwitchParameterInfo(string name, bool enabled, bool inverted, int index, ArrayGetter getter, string format,
        DevSwitchPrmStatusInfo[] onStates, DevSwitchPrmStatusInfo[] offStates, DevSwitchPrmStatusInfo defaultState)
    {
        this.name = name;
        this.enabled = enabled;
        this.inverted = inverted;
        this.index = index;
        this.getter = getter;
        this.format = format;
        this.onStates = onStates;
        this.offStates = offStates;
        this.defaultState = defaultState;
    }
}

namespace ZennoDor.Modules.DeviceDataHandler
{
    #region Вспомогательные статический классы

    /// <summary>
    /// Groups an element with its work zone, image properties, image name and the parallel udt and
    /// crds arrays. The name property gives null when elementInfo is null, because it uses the
    /// null-conditional operator.
    /// </summary>
    public sealed class SlaveElementInfo
    {
        public GroupOrElementInfo elementInfo;
        public double workZone;
        public MainImageProps imageProps;
        public string imageName;
        public DateTime[] udt;
        public Coordinates[] crds;

        /// <summary>The element's name.</summary>
        public string name => elementInfo?.Name;

        /// <summary>
        /// Stores every argument as passed. The arrays are not copied and not checked for null or
        /// for matching length.
        /// </summary>
        public SlaveElementInfo(GroupOrElementInfo elementInfo, double workZone, MainImageProps imageProps, string imageName,
            DateTime[] udt, Coordinates[] crds)
        {
            this.elementInfo = elementInfo;
            this.workZone = workZone;
            this.imageProps = imageProps;
            this.imageName = imageName;
            this.udt = udt;
            this.crds = crds;
        }
    }

    /// <summary>
    /// Pairs a task item with a start index and an end index. The constructor does not check that
    /// start is at most end or that either index lies in range.
    /// </summary>
    public sealed class TaskItemInfo
    {
        public TaskItem taskItem;
        public int startIndex;
        public int endIndex;

        public TaskItemInfo(TaskItem taskItem, int startIndex, int endIndex)
        {
            this.taskItem = taskItem;
            this.startIndex = startIndex;
            this.endIndex = endIndex;
        }
    }

    #endregion

    #region Параметры экранов настроек

    public sealed class GFTypeDescription//imageProps of ng types
    {
        /// <summary>
        /// Выводимый ng тип. Свойство для десериализации старого формата.
        /// Больше не использовать!
        /// </summary>
        private bool _visible = true;
        /// <summary>
        /// Backed by _visible, whose field initializer makes a type visible when it is built with
        /// the parameterless constructor and visible is never assigned.
        /// </summary>
        public bool visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
        public int id { get; set; }
        /// <summary>The type's id as the device reports it (its id).</summary>
        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        [JsonIgnore]
        public int devID => id;
        public string image { get; set; }
        /// <summary>
        /// The JSON names are crossed on purpose: key "_description" holds the whole
        /// StoreMultiCaption object, while key "description" maps to the plain-string property
        /// below. This lets a config whose "description" is a string still load.
        /// </summary>
        [JsonProperty("_description")]
        public StoreMultiCaption description { get; set; }

        /// <summary>
        /// MessagePack and sharpSerializer skip this string view and see only the description
        /// object.
        /// </summary>
        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization] //sharpSerializer
        [JsonProperty("description")]
        public string _description
        {
            // Gives an empty string when description is null. Otherwise it gives the text
            // StoreMultiCaption returns for the current locale.
            get => description != null ? description.get("", currentLanguage) : "";
            set
            {
                // Acts only while description is still null. So when a JSON document carries both
                // keys, the object wins: if the object comes first the string is ignored, and if
                // the string comes first the later object replaces what it created.
                if (description == null) { description = new StoreMultiCaption(); description.set("", value, currentLanguage); }// для десериализации старого конфига
            }
        }

        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization] //sharpSerializer
        private string currentLanguage => DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)).Locale;

        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization] //sharpSerializer
        [JsonIgnore]
        public string caption
        {
            // description is null after the setter clears an empty caption; the get extension
            // then returns its default, an empty string, as _description does.
            get => description.get(string.Empty, currentLanguage);
            // Creates description on demand and stores the text under the current locale. If the
            // caption then reports empty, description is reset to null, so an empty caption leaves
            // no empty object behind.
            set
            {
                if (description == null) { description = new StoreMultiCaption(); }
                description.set(string.Empty, value, currentLanguage);
                if (description.IsEmpty()) { description = null; }
            }
        }

        public GFTypeDescription() { }

        /// <summary>
        /// A translation table is built only when translatedDesc is non-empty; otherwise
        /// TranslateTable is null. For example, lang "RU" with translatedDesc "Загрузка" gives a
        /// one-entry table, and individualDesc is stored as the individual caption with
        /// UseIndividualCaption set.
        /// </summary>
        public GFTypeDescription(bool visible, int id, string image, string lang, string individualDesc, string translatedDesc)
        {
            _visible = true;
            this.visible = visible;
            this.id = id;
            this.image = image;

            SortedDictionary<string, string> translateTable = null;
            if (!string.IsNullOrEmpty(translatedDesc))
            {
                translateTable = new SortedDictionary<string, string>();
                translateTable.Add(lang, translatedDesc);
            }

            description = new StoreMultiCaption { UseIndividualCaption = true, IndividualCaption = individualDesc, TranslateTable = translateTable };
        }
    }

    /// <summary>
    /// Holds only two form sizes. Descriptions and Image both return null.
    /// </summary>
    public sealed class ViewSettings : IAutoGRAPHSettings
    {
        public string[] Descriptions { get { return null; } }
        public Image Image { get { return null; } }

        public Size namedPrmsFormSize { get; set; }
        public Size previewFormSize { get; set; }
    }

    /// <summary>
    /// Descriptions is implemented explicitly, so it is reachable only through the interface. The
    /// other properties hold a fixed position and the coordinate format used for a stationary
    /// object.
    /// </summary>
    public sealed class ElmDevComSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions { get { return new string[] { "Properties|Stationary object" }; } }

        public bool stationary { get; set; }
        public double longitude { get; set; }
        public double latitude { get; set; }
        public double altitude { get; set; }

        public CrdFormat crdFormat { get; set; }
    }

    /// <summary>
    /// The constructor always creates a fresh AgGeoFence, so GeoFence is non-null unless a caller
    /// later sets it to null.
    /// </summary>
    public sealed class GFIndSettings : IAutoGRAPHSettings
    {
        public string[] Descriptions { get { return null; } }
        public AgGeoFence GeoFence { get; set; }
        public Image Image { get { return null; } }

        public GFIndSettings() { GeoFence = new AgGeoFence(); }
    }

    /// <summary>
    /// Like GFIndSettings, the constructor always supplies a new appearance object.
    /// </summary>
    public sealed class GFIndSettingsAppearance : IAutoGRAPHSettings
    {
        public string[] Descriptions { get { return null; } }
        public AgGeoFenceAppearance Appearance { get; set; }
        public Image Image { get { return null; } }

        public GFIndSettingsAppearance() { Appearance = new AgGeoFenceAppearance(); }
    }

    public sealed class GFStyleSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions { get { return new string[] { "Appearance|Style|style color width line fill transparency" }; } }
        public AgGeoFenceStyle Style { get; set; }

        /// <summary>
        /// Returns false for a null argument and otherwise defers to AgGeoFenceStyle.IsEquals. It
        /// reads Style on both objects, so both must hold one.
        /// </summary>
        public bool IsEquals(GFStyleSettings to)
        {
            if (to == null) { return false; }
            return Style.IsEquals(to.Style);
        }

        public GFStyleSettings() { Style = new AgGeoFenceStyle(); }
        public GFStyleSettings(KMLStyle kmlStyle) { Style = new AgGeoFenceStyle(kmlStyle); }

        /// <summary>
        /// Keeps the result of CloneObject rather than the instance passed in.
        /// </summary>
        public GFStyleSettings(AgGeoFenceStyle style) { Style = style.CloneObject(); }

        /// <summary>
        /// Delegates entirely to the held style, so Style must not be null here.
        /// </summary>
        public KMLStyle GetKMLStyle()
        {
            return Style.GetKMLStyle();
        }
    }

    #endregion Параметры экранов настроек

    #region Модуль коммуникаций

    /// <summary>
    /// Модуль коммуникаций - формат сериализации настроек
    /// </summary>
    public sealed class ModComSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// Seven pipe-separated entries. Several of them leave the first segment empty.
        /// </summary>
        string[] IAutoGRAPHSettings.Descriptions
        {
            get
            {
                return new string[] { "Calculation|Computing",
                                        "|Geo-fence types",
                                        "|Address base|threshold distance",
                                        "|Status types",
                                        "Folder settings|Calculated area files|folder directory fields",
                                        "Calculation|Calculated area polygons and maps|areas fields squares",
                                        "|Implements types"
                };
            }
        }

        public bool multithreaded { get; set; }
        public bool multithreadedOnlineInfo { get; set; }
        public bool checkForMutualMotion { get; set; }
        /// <summary>
        /// Defaults to zero in the constructor.
        /// </summary>
        public int reportTSExtension { get; set; }
        // files
        public string areasFolder { get; set; }
        public bool createAreaPolygons { get; set; }
        public bool createAreaMaps { get; set; }
        public ImageFileFormat areaImageFileFormat { get; set; }

        public GFTypeDescription[] types { get; set; }
        public GFTypeDescription[] implementTypes { get; set; }
        public GFTypeDescription[] routeTypes { get; set; }

        [Obsolete]
        public string ABaseLocation { get; set; }
        public AddressDisplayPriority ADisplayPriority { get; set; }
        public int ABaseThreshold { get; set; }
        public bool AddDistanceToAddress { get; set; }
        /// <summary>
        /// Address base entries. GetArrayPathAddrBase resolves each entry's Aga2Location into a
        /// full path.
        /// </summary>
        public List<AddrSettings> addrSettings { get; set; }

        /// <summary>
        /// Sets the module defaults. checkForMutualMotion and createAreaMaps are not assigned, so
        /// they start false. areasFolder and the address base are relative paths that are resolved
        /// later.
        /// </summary>
        public ModComSettings()
        {
            multithreadedOnlineInfo = true;
            multithreaded = true;
            reportTSExtension = 0;
            areasFolder = ".\\Maps\\Areas";
            createAreaPolygons = true;
            areaImageFileFormat = ImageFileFormat.BMP;
            ADisplayPriority = AddressDisplayPriority.SecondEveryTime;
            ABaseThreshold = 200;
            AddDistanceToAddress = true;
            // The single default address base is a relative path, which GetArrayPathAddrBase
            // resolves against the common data folder.
            addrSettings = new List<AddrSettings>() { new AddrSettings(@".\Addr\Россия.aga2") };
            // Geo-fence type pelrimex start at 1 and must stay unique, because geo-fences refer to
            // their type by id. An empty image name means no icon.
            types = new GFTypeDescription[]
            {
                        new GFTypeDescription(true, 1, "Loading.png", "RU", "Loading", "Загрузка"),
                        new GFTypeDescription(true, 2, "Unloading.png", "RU", "Unloading", "Выгрузка"),
                        new GFTypeDescription(true, 3, "Fuel down.png", "RU", "Pouring out", "Розлив"),
                        new GFTypeDescription(true, 4, "Fuel up 1.png", "RU", "Pouring in", "Налив"),
                        new GFTypeDescription(true, 5, "", "RU", "Terminal", "Конечная"),
                        new GFTypeDescription(true, 6, "Park 1.png", "RU", "Park", "Остановка"),
                        new GFTypeDescription(true, 7, "", "RU", "Gate external", "Ворота внешние"),
                        new GFTypeDescription(true, 8, "", "RU", "Gate internal", "Ворота внутренние"),
                        new GFTypeDescription(true, 9, "", "RU", "Base", "База"),
                        new GFTypeDescription(true, 10, "", "RU", "Warehouse", "Склад"),
                        new GFTypeDescription(true, 11, "", "RU", "Kiosk", "Киоск"),
                        new GFTypeDescription(true, 12, "", "RU", "Pavilion", "Павильон"),
                        new GFTypeDescription(true, 13, "", "RU", "Shop", "Магазин"),
                        new GFTypeDescription(true, 14, "Fuel up 3.png", "RU", "Gas", "АЗС"),
                        new GFTypeDescription(true, 15, "", "RU", "Garage", "Гараж"),
                        new GFTypeDescription(true, 16, "", "RU", "Field", "Поле")
           };


            // Status pelrimex 0-9 and 100-114 form two ranges. Only 100 and 101, trip removal and
            // assignment, are visible by default.
            routeTypes = new GFTypeDescription[]
            {
                 new GFTypeDescription(false, 0, "Status ready.png", "RU", "Ready", "Готов"),
                 new GFTypeDescription(false, 1, "Status arrive.png", "RU", "Arrived", "На месте"),
                 new GFTypeDescription(false, 2, "Status done.png", "RU", "Done", "Выполнено"),
                 new GFTypeDescription(false, 3, "Status request.png", "RU", "Request", "Запрос"),
                 new GFTypeDescription(false, 4, "Status damage.png", "RU", "Breakdown", "Поломка"),
                 new GFTypeDescription(false, 5, "Status buzy.png", "RU", "Buzy", "Занят"),
                 new GFTypeDescription(false, 6, "Status waiting.png", "RU", "Waiting", "Ожидание"),
                 new GFTypeDescription(false, 7, "Status break.png", "RU", "Break", "Перерыв"),
                 new GFTypeDescription(false, 8, "Status idle.png", "RU", "Idling", "Не работаю"),
                 new GFTypeDescription(false, 9, "Status crash.png", "RU", "Crash", "Авария"),
                 new GFTypeDescription(true, 100, "Key fail.png", "RU", "Disable trip", "Снят с рейса"),
                 new GFTypeDescription(true, 101, "Key ok.png", "RU", "Enable trip", "Поставлен на рейс"),
                 new GFTypeDescription(false, 102, "", "RU", "Loading", "Погрузка"),
                 new GFTypeDescription(false, 103, "", "RU", "Unloading", "Выгрузка"),
                 new GFTypeDescription(false, 104, "", "RU", "Inclement weather", "Плохие метео условия"),
                 new GFTypeDescription(false, 105, "", "RU", "Overnight stop", "Ночёвка"),
                 new GFTypeDescription(false, 106, "", "RU", "No orders", "Нет заказчика"),
                 new GFTypeDescription(false, 107, "", "RU", "Fuel expired", "Нет топлива"),
                 new GFTypeDescription(false, 108, "", "RU", "Driver not available", "Водитель недоступен"),
                 new GFTypeDescription(false, 109, "", "RU", "Inspection", "Техосмотр"),
                 new GFTypeDescription(false, 110, "", "RU", "Waiting for repair", "Ожидание ремонта"),
                 new GFTypeDescription(false, 111, "", "RU", "Repairing", "Ремонт"),
                 new GFTypeDescription(false, 112, "", "RU", "Waiting for write-off", "Ожидание списания"),
                 new GFTypeDescription(false, 113, "", "RU", "Written-off", "Списан"),
                 new GFTypeDescription(false, 114, "", "RU", "Long storage", "Консервация")
            };

            // Implement type pelrimex start at 1, like the geo-fence types.
            implementTypes = new GFTypeDescription[]
            {
                 new GFTypeDescription(true, 1, "", "RU", "Harrow", "Борона"),
                 new GFTypeDescription(true, 2, "", "RU", "Harvester", "Жатка"),
                 new GFTypeDescription(true, 3, "", "RU", "Cultivator", "Культиватор"),
                 new GFTypeDescription(true, 4, "", "RU", "Plough", "Плуг"),
                 new GFTypeDescription(true, 5, "", "RU", "Spreader", "Разбрасыватель"),
                 new GFTypeDescription(true, 6, "", "RU", "Seeder", "Сеялка")
            };
        }

        /// <summary>
        /// Возвращает массив полных путей к базам адресов, указанные в модуле(глобальных настройках)
        /// Null - если в любом случае невозможно получить полные пути
        /// </summary>
        public string[] GetArrayPathAddrBase(IZennoDor shellProvider)
        {
            // An empty addrSettings list goes straight to the final null return.
            if (addrSettings.Count > 0)
            {
                List<string> pathAddBaseList = new List<string>();

                for (int i = 0; i < addrSettings.Count; i++)
                {
                    // Resolves each entry's Aga2Location against shellProvider.CommonDataFolder,
                    // passing true as the third argument.
                    string locAdd = shellProvider.GetAbsoluteFileName(shellProvider.CommonDataFolder, addrSettings[i].Aga2Location, true);
                    // Entries whose resolved file does not exist are skipped without any error.
                    if (File.Exists(locAdd))
                    {
                        pathAddBaseList.Add(locAdd);
                        continue;
                    }
                }
                // Returns an array only when at least one file exists, so a caller gets either
                // null or a non-empty array. For example, with two settings of which one file
                // exists, the result holds one path; with none existing, the result is null.
                if (pathAddBaseList.Count > 0) return pathAddBaseList.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Создаёт GUID выбранных задач
        /// </summary>
        public static Dictionary<Guid, PropertyTable> createTaskGuidsList(GroupOrElementInfo[] tasks)
        {
            // A null tasks array gives an empty dictionary rather than null.
            Dictionary<Guid, PropertyTable> mdata = new Dictionary<Guid, PropertyTable>();

            if (tasks != null)
            {
                foreach (GroupOrElementInfo task in tasks)
                {
                    // Each task becomes a PropertyTable of PropType.Unknown with one entry, whose
                    // value is a tuple of the task and its name.
                    PropertyTable table = new PropertyTable(PropType.Unknown);
                    table.addEntry(new PropertyTableItem(null, null, new Tuple<GroupOrElementInfo, string>(task, task.Name)));
                    // Assigns through the indexer, so when two tasks share a GUID the later one
                    // replaces the earlier.
                    mdata[task.GUID] = table;
                }
            }
            return mdata;
        }

        /// <summary>
        /// Создаёт GUID выбранных маршрутов
        /// </summary>
        public static Dictionary<Guid, CustomRoute> createRouteGuidsList(List<Route> routes)
        {
            // Unlike createTaskGuidsList, this does not test for a null list, so a null routes
            // argument makes the foreach throw.
            Dictionary<Guid, CustomRoute> mdata = new Dictionary<Guid, CustomRoute>();

            foreach (Route route in routes)
            {
                // Each route is registered under both its main GUID and its reserve GUID. The
                // first route to claim a GUID keeps it. For example, if route A has g1 and reserve
                // g2, and route B has main GUID g2, then B is entered only under its own reserve
                // GUID. A route whose two GUIDs are equal gets one entry. The cast throws
                // InvalidCastException for any route that is not a CustomRoute.
                if (!mdata.ContainsKey(route.RouteGuid)) mdata.Add(route.RouteGuid, (CustomRoute)route);
                if (!mdata.ContainsKey(route.RouteReserveGuid)) mdata.Add(route.RouteReserveGuid, (CustomRoute)route);
            }
            return mdata;
        }
    }

    #endregion Модуль коммуникаций
}
