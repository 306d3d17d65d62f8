/*
 * Defines result and settings types that flatten device parameter descriptions, track colouring,
 * trip splitters, stage modules and report files into plain objects for serialization. Most have a
 * public parameterless constructor kept for deserialization and an internal constructor that
 * copies fields from a source object. CarTrackResult collects track data, columns, notes and
 * settings around the time zone passed to its constructor. GetReportResult is created with its
 * file data, then completed by With, and PackToZIP merges several results into one zip result.
 * LastOnlineItem builds a tree from a parameter group: it recurses into child parameters,
 * optionally keeping only those matched by hint items. For a leaf it looks up the value by name
 * and add-value type and formats it with a resolver chosen by how the parameter's statuses are
 * defined.
 */
using GarraTix;
using GarraTix.Classes;
using ZennoDor;
using ZennoDor.Modules.StagesViewer;
using BINParser;
using DBLayer;
using DeviceCommands;
using Ionic.Zip;
using Newtonsoft.Json;
using Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reactive.Disposables;
using System.Text;
using BrariNo;
using DevPrmInfo = GarraTix.DevPrmInfo;
using DevPrmsGroupInfo = GarraTix.DevPrmsGroupInfo;
using TripsSelector = ZennoDor.Modules.TripsSelector;


namespace AutoGRAPH.Extensions
{
    /// <summary>
    /// A flat copy of one device parameter description, plus the status lists used when its value
    /// is off and on.
    /// </summary>
    public class CarParameterItem: CarParameterItemBase
    {
        public string id { get; set; }
        public AddValueType addValueType { get; set; }          //DevPrmInfo.addValueType
        public int index { get; set; }                          //DevPrmInfo.creationIndex
        public string description { get; set; }                 //DevPrmInfo.caption
        public string format { get; set; }                      //DevPrmInfo.format
        public int color { get; set; }                          //DevPrmInfo.graphColor
        public double min { get; set; }                         //DevPrmInfo.min
        public double max { get; set; }                         //DevPrmInfo.max
        public ReturnType returntype { get; set; }              //DevPrmInfo.returnType
        public DeviceParameterType type { get; set; }           //DevPrmInfo.type
        public string unit { get; set; }                        //DevPrmInfo.unit
        public string group { get; set; }                       //DevPrmInfo.parentGroup.name ?? ""
        public string groupName { get; set; }                   //DevPrmInfo.parentGroup.caption ?? DevPrmInfo.parentGroup.description.ToString() ?? ""
        public CarParameterStatus[] statuses { get; set; }
        public CarParameterStatus[] statusoff { get; set; }

        public CarParameterItem() { }

        /// <summary>
        /// A null source leaves every descriptive field at its default, but Name and both status
        /// lists are still set. statusoff is never null: it holds one element or none. statuses
        /// keeps the caller's array as given, including null.
        /// </summary>
        internal CarParameterItem(DevPrmInfo from, string name, CarParameterStatus statusOFF, CarParameterStatus[] statusesON)
        {
            this.Name = name;
            if (from != null)
            {
                index = from.creationIndex;
                description = from.caption;
                format = from.format;
                color = from.graphColor;
                min = from.min;
                max = from.max;
                returntype = from.returnType;
                type = from.type;
                unit = from.unit;
                Alias = from.alias;
                addValueType = from.addValueType;
                group = from.parentGroup?.name ?? "";
                // The group caption falls back to the description's string and then to ""; a
                // parameter with no parent group gets "" for both group and groupName.
                groupName = from.parentGroup?.caption ?? from.parentGroup?.description?.ToString() ?? "";
            }
            statusoff = statusOFF != null ? new CarParameterStatus[] { statusOFF } : new CarParameterStatus[] { };
            statuses = statusesON;
        }
    }

    /// <summary>
    /// Marks a named entry as a property rather than a parameter. Only the internal constructor
    /// sets isProperty to true; the parameterless one leaves it false unless deserialized data sets
    /// it.
    /// </summary>
    public class CarPropertyItem: CarParameterItemBase
    {
        public bool isProperty { get; set; }

        public CarPropertyItem() { }

        internal CarPropertyItem(string name)
        {
            this.Name = name;
            isProperty = true;
        }
    }
    public class CarParameterStatus
    {
        [JsonProperty("value")]
        public int Value { get; set; }

        [JsonProperty("color")]
        public int Color { get; set; }
        [JsonProperty("image")]
        public string Image { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        /// <summary>
        /// Derived from the integer Color on every read. ColorTranslator.ToHtml writes only the RGB
        /// part of a colour built with FromArgb, so alpha is dropped: 0xFFFF0000 gives "#FF0000".
        /// The JSON name "Color" differs from "color", which carries the raw integer.
        /// </summary>
        [JsonProperty("Color")]
        public string ColorHTML { get { return System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(Color)); } }


        public CarParameterStatus() { }

        /// <summary>
        /// Value is the caller's index, not anything read from p. Only the first image name is
        /// kept, and Image is null when the status has no image names.
        /// </summary>
        internal CarParameterStatus(int index,DevSwitchPrmStatusInfo p)
        {
            this.Value = index;
            Color = p.color;
            Description = p.description;
            Image = p.imageNames?.FirstOrDefault();
        }
    }
    public class TrackColorSettings
    {
        public ColorDefinedBy DefinedBy { get; set; }
        public TrackColorParameter Parameter { get; set; }
        public string DefaultColor { get; set; }
        public object Values { get; set; }

    }
    public class TrackColorParameter
    {
        public string Name { get; }
        public TrackColorItem[] Colors { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public TrackColorParameter() { }

        /// <summary>
        /// Min and Max are not assigned here, so they stay 0.
        /// </summary>
        internal TrackColorParameter(GarraTix.DevPrmInfo parm, ZennoDor.Modules.DeviceDataHandler.TrackColoringSettings trackColoring)
        {
            this.Name = parm.name;
            // One item is built per one-colour entry, with that entry's colour and value. When
            // oneColors is null, a single item with the default colour and value 0 stands in, so
            // Colors is never null after this constructor.
            this.Colors = trackColoring.mainTrackColoring.oneColors?.Select(p => new TrackColorItem(p.color, p.value)).ToArray()
                ?? new TrackColorItem[] { new TrackColorItem(trackColoring.mainTrackColoring.defaultColor,0) };
        }
    }
    public class TrackColorItem
    {
        public string Color { get; }
        public object Value { get; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public TrackColorItem()
        {           
        }

        /// <summary>
        /// The ARGB integer is turned into an HTML colour string once, at construction; like
        /// ColorHTML above, the alpha channel is lost.
        /// </summary>
        internal TrackColorItem(int colorARGB, object value)
        {
            Color = System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(colorARGB));
            Value = value;
        }
    }


    public class TrackProps
    {
        public bool TrackBorder { get; set; }
        public int TrackWidth { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE")]
        public TrackProps() { }

        /// <summary>
        /// The border is always switched on; only the width comes from the module setting.
        /// </summary>
        internal TrackProps(JallaDex.setModuleIndividual from)
        {
            TrackBorder = true;
            TrackWidth = from.iThicknessTrack;
        }
    }

    /// <summary>
    /// Aggregates everything returned for one car's track. The constructor sets only the
    /// settings-derived members, the trip splitters, the UTC offset, the time zone and an empty
    /// DataArrays; callers fill the remaining public fields.
    /// </summary>
    [Serializable]
    public class CarTrackResult
    {
        public Dictionary<string, string> Props = new Dictionary<string, string>();

        public Dictionary<string, string> PropsTable = new Dictionary<string, string>();

        public DataArrays Data;

        public OnlineInfo OnlineInfo;
        public readonly JVisualSettings VisualSettings;
        public Dictionary<string, MobileColumnItems> StageColumns = new Dictionary<string, MobileColumnItems>();

        public GridColumns StageColumnWidths = new GridColumns() { Items = new Dictionary<string, GridColumnItem[]>() };

        public DevPrmsGroupInfo[] Parms;

        public StageModuleInfo[] Modules;

        public readonly int TripSplitterIndex;
        public readonly JTripSplitter[] TripSplitters;

        public Dictionary<string, DBNote[]> Notes = new Dictionary<string, DBNote[]>();

        public MainImageProps ImageProps;

        public JUserColumns TripColumns;

        public TimeSpan UTCOffset;

        public TimeSpan CarUTCOffset;

        public TrackColorSettings ColorSettings;
        public TrackProps TrackProps;

        public JCarTrackStage[] Stages;

        public DBCar Car;
        public Guid[] AssignedGeofences;
        public IGlobalSettings Settings;

        /// <summary>
        /// Kept private and readonly, so after construction the time zone is reachable only through
        /// GetTimeZone.
        /// </summary>
        private readonly TimeZoneInfo tzInfo;


        [Obsolete("ONLY FOR DESERIALIZE")]
        public CarTrackResult()
        {
        }

        /// <summary>
        /// settings must be non-null because VisualSettings is read from it immediately. A null
        /// tzInfo is stored as is.
        /// </summary>
        public CarTrackResult(IGlobalSettings settings, TimeSpan UTCOffset, JTripSplitter[] tripSplitters, int tripSplitterIndex, TimeZoneInfo tzInfo)
        {
            this.UTCOffset = UTCOffset;
            VisualSettings = settings.VisualSettings;
            TripSplitterIndex = tripSplitterIndex;
            TripSplitters = tripSplitters;
            Settings = settings;
            Data = new DataArrays();
            this.tzInfo = tzInfo;

        }

        public TimeZoneInfo GetTimeZone() => tzInfo;

        /// <summary>
        /// Gives "" when Data is null, otherwise ": " followed by Data's own text.
        /// </summary>
        public override string ToString()
        {
            if (Data == null)
            {
                return "";
            }
            return ": " + Data.ToString();
        }

        public DateTime Ret;
    }

    /// <summary>
    /// Holds the column name, group and width of one stage column, copied from a parameter
    /// description. A parameter with no parent group gets "" as its group.
    /// </summary>
    public class JCarTrackStage
    {
        public string Group { get; set; }
        public string Name { get; set; }
        public int Width { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE")]
        public JCarTrackStage() { }

        internal JCarTrackStage(GarraTix.DevPrmInfo from)
        {
            Name = from.name;
            Group = from.parentGroup?.name ?? "";
            Width = from.columnWidth;
        }
    }


    /// <summary>
    /// Chart data keyed by name, together with the abscissa type fixed at construction.
    /// </summary>
    public class CarChartsResult
    {
        public Dictionary<string, GraphArrays> Data;
        public DateTime SDUTC;
        public readonly AbscissType Type;
        public Dictionary<string, GarraTix.DevPrmChartInfo> Parameters;

        internal CarChartsResult(AbscissType type)
        {
            this.Type = type;
        }

        /// <summary>
        /// Prints the start time and the number of series, or "Data=NULL" when no dictionary has
        /// been set.
        /// </summary>
        public override string ToString()
        {
            return $"{SDUTC:dd.MM.yyyy HH:mm}, Data=" + (Data != null ? $"{Data.Count}" : "NULL");
        }
    }


    /// <summary>
    /// Describes a stage module or group. Items allows nesting, and ToParamTabStage converts the
    /// node into a tab-stage setting.
    /// </summary>
    [Serializable]
    public class StageModuleInfo
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public string Parameter { get; set; }
        public bool IsGroup { get; set; }
        public string Caption { get; set; }
        public string Image { get; set; }
        public bool IsMask { get; set; }
        public bool IsTank { get; set; }
        public ParametersFilter Type { get; set; }

        public StageModuleInfo[] Items { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE")]
        public StageModuleInfo()
        { }

        public StageModuleInfo(Guid id, string name, string imageName, string caption)
        {
            ID = id;
            Name = name;
            Image = imageName;
            Caption = caption;
        }

        /// <summary>
        /// The caption is used both as the caption and as the individual caption with
        /// UseIndividualCaption on. An empty ID is replaced by a fresh Guid on each call, so two
        /// calls on such an instance give different stage guids.
        /// </summary>
        public ParamTabStages ToParamTabStage()
        {
            return new ParamTabStages()
            {
                caption = this.Caption,
                description = new StoreMultiCaption() { IndividualCaption = this.Caption, UseIndividualCaption = true },
                filter = this.Type,
                filterName = this.Parameter,
                imageName = this.Image,
                stagesGuid = this.ID == Guid.Empty ? Guid.NewGuid() : this.ID,
                IsMask = IsMask,
                stagesName = ""
            };
        }
    }
    /// <summary>
    /// A compact, short-named copy of StageModuleInfo. Its getter-only properties can be set only
    /// in the copying constructor, apart from IsTank.
    /// </summary>
    [Serializable]
    public class JStageModuleInfo
    {
        public string Name { get; }
        public string Parm { get; }
        public bool Grp { get; }
        public bool Mask { get; }
        public string Cap { get; }
        public string Img { get; }

        public JStageModuleInfo[] Items { get; }
        public bool IsTank { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE")]
        public JStageModuleInfo()
        { }

        public JStageModuleInfo(StageModuleInfo from)
        {
            this.Name = from.Name;
            this.Parm = from.Parameter;
            this.Grp = from.IsGroup;
            this.Mask = from.IsMask;
            this.Cap = from.Caption;
            this.Img = from.Image;
            this.IsTank = from.IsTank;

            // Children are copied recursively; a null Items stays null rather than becoming an
            // empty array.
            if (from.Items != null)
            {
                Items = from.Items.Select(p => new JStageModuleInfo(p)).ToArray();
            }
        }
    }

    public class JTripSplitter : INameItem
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public string Description { get; set; }
        public JTripSplitterDetail[] Info { get; set; }

        [Obsolete("ONLY FOR SERIALIZATION")]
        public JTripSplitter() { }

        /// <summary>
        /// id is stored as given, whatever the splitter data contains.
        /// </summary>
        internal JTripSplitter(int id, TripsSelector.TripSplitters item, ILocale locale)
        {
            ID = id;
            // When no splitters are defined, a placeholder named "?" in white with an empty Info
            // is returned early.
            if (item.Splitters == null)
            {
                Name = "?";
                Color = System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.White);
                Info = new JTripSplitterDetail[0];
                return;
            }
            // An empty caption is replaced by the first splitter's description, fetched through
            // its get call with "-" and the locale. If the caption is null and the list is empty,
            // the final ?? gives "".
            Name = (string.IsNullOrEmpty(item.caption) && item.Splitters.Any() ? (item.Splitters[0].description).get("-", locale.Locale) : item.caption) ?? "";
            // Only the first splitter's colour is used; an empty splitter list gives "".
            Color = item.Splitters.Any() ? System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(item.Splitters[0].color)) : "";
            Info = item.Splitters.Select(s => new JTripSplitterDetail(s)).ToArray();
        }
    }
    public class JTripSplitterDetail
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public TripsSelector.TripSharerType SharerType { get; set; }

        [Obsolete("ONLY FOR SERIALIZATION")]
        public JTripSplitterDetail() { }

        /// <summary>
        /// The name falls back from caption to the description's string and then to "". Type is a
        /// localized label for each listed sharer type, and any other type falls back to the enum
        /// name.
        /// </summary>
        internal JTripSplitterDetail(TripsSelector.TripSharer s)
        {
            Name = s.caption ?? s.description?.ToString() ?? "";
            SharerType = s.type;
            switch (s.type)
            {
                case TripsSelector.TripSharerType.DayOfMonth: Type = Localizer.Settings.TSByDayOfMonth; break;
                case TripsSelector.TripSharerType.DayOfWeek: Type = Localizer.Settings.TSByDayOfWeek; break;
                case TripsSelector.TripSharerType.DayOfYear: Type = Localizer.Settings.TSByDayOfYear; break;
                case TripsSelector.TripSharerType.TimeOfDay: Type = Localizer.Settings.TSByTimeOfDay; break;
                case TripsSelector.TripSharerType.OnCondition: Type = Localizer.Settings.TSByCondition; break;
                case TripsSelector.TripSharerType.OnBothEdges: Type = Localizer.Settings.TSByChangeYesNo; break;
                case TripsSelector.TripSharerType.OnChangeStatus: Type = Localizer.Settings.TSByChangeStatus; break;
                case TripsSelector.TripSharerType.OnGeofence: Type = Localizer.Settings.TSByGeoFence; break;
                case TripsSelector.TripSharerType.DateTim: Type = Localizer.Settings.TSByDateTime; break;
                case TripsSelector.TripSharerType.GeoAreaSensor: Type = Localizer.Settings.TSByAreas; break;
                case TripsSelector.TripSharerType.ImplementSensor: Type = Localizer.Settings.TSByImplement; break;
                default: Type = s.type.ToString(); break;
            }
        }
    }

    public class FileNameModifier
    {
        public readonly string Postfix;
        public readonly string Prefix;
        public readonly string Suffix;

        public FileNameModifier(string postfix, string prefix = null, string suffix = null)
        {
            Postfix = postfix;
            Prefix = prefix;
            Suffix = suffix;
        }
    }

    /// <summary>
    /// CursorColor and Blink read through ViewProperties and fall back to Transparent and false
    /// when it is null.
    /// </summary>
    public sealed class GetLastOnlineResult
    {

        public readonly LastOnlineItem[] Items;
        public readonly OnlineInfo OnlineInfo;
        public readonly ViewProperties ViewProperties;
        public Color CursorColor => ViewProperties?.cursorColor ?? Color.Transparent;
        public bool Blink => ViewProperties?.blinking ?? false;

        public GetLastOnlineResult(OnlineInfo oi, LastOnlineItem[] finalItems, ViewProperties viewProperties)
        {
            this.OnlineInfo = oi;
            this.Items = finalItems;
            this.ViewProperties = viewProperties;
        }
    }

    /// <summary>
    /// FileName, Data, MimeType, Extension and Period are fixed at construction. With fills the
    /// rest on the same instance and returns it, so calling it again overwrites the earlier values.
    /// </summary>
    public sealed class GetReportResult
    {
        #region Properties
        public string FileName { get; }
        public byte[] Data { get; }
        public string MimeType { get; }
        public string Extension { get; }
        public string FormattedFileName { get; private set; }
        public Guid[] Cars { get; private set; }
        public Guid[] Geofences { get; private set; }
        public Guid[] MobileCheckpoints { get; private set; }
        public TimeSpan Elapsed { get; private set; }
        public TimeParm Period { get; }
        #endregion


        public GetReportResult(string fileName, byte[] data, string mimeType, TimeParm period)
        {
            this.FileName = fileName;
            // Path.GetExtension keeps the leading dot, so "report.pdf" gives ".pdf"; a name
            // without an extension gives "".
            this.Extension = Path.GetExtension(FileName);
            this.MimeType = mimeType;
            this.Period = period;
            this.Data = data;
        }

        public GetReportResult With(TimeSpan executionTime, Guid[] cars, Guid[] geofences, Guid[] mobileCheckpoints)
        {
            this.Elapsed = executionTime;
            this.Cars = cars;
            this.Geofences = geofences;
            this.MobileCheckpoints = mobileCheckpoints;
            // Period must be non-null here because SD and ED are read from it. For example,
            // "Trips.pdf" becomes "Trips (start - end).pdf", with both dates written as
            // dd.MM.yyyy.
            this.FormattedFileName = string.Format("{0} ({1:dd.MM.yyyy} - {2:dd.MM.yyyy}){3}", Path.GetFileNameWithoutExtension(FileName), Period.SD, Period.ED, Extension);
            return this;
        }

        /// <summary>
        /// Zips every report's bytes into one new result. reports must contain at least one
        /// element, because First below throws InvalidOperationException on an empty array.
        /// </summary>
        public static GetReportResult PackToZIP(GetReportResult[] reports,string filePostfix, string password = null)
        {
            MemoryStream ms = new MemoryStream();
            DateTime sd = DateTime.UtcNow;
            using (ZipFile zip = new ZipFile(Encoding.GetEncoding(866)))
            {
                zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                // The password is set before any entry is added, so each entry added in the loop
                // below is encrypted with it; a null or empty password leaves the archive
                // unencrypted.
                if (!string.IsNullOrEmpty(password))
                {
                    zip.Password = password;
                }
                foreach (GetReportResult r in reports)
                {
                    // Each report becomes an entry named by its FileName, which has no date range
                    // in it.
                    zip.AddEntry(r.FileName, new MemoryStream(r.Data));
                }
                // The archive is written into ms before the ZipFile is disposed, so ms holds the
                // complete zip when ToArray is called.
                zip.Save(ms);
            }
            var f = reports.First();
            // A single report keeps its base name, so "Trips.pdf" becomes "Trips.zip". Several
            // reports become "Reports (postfix).zip".
            string zipFileName = (reports.Length == 1 ? Path.GetFileNameWithoutExtension(f.FileName) : $"Reports ({filePostfix})") + ".zip";

            // Elapsed measures only the zipping time. Cars, geofences, mobile checkpoints and the
            // period are all taken from the first report only.
            var result = new GetReportResult(zipFileName, ms.ToArray(), "application/zip", f.Period)
                .With(executionTime: DateTime.UtcNow.Subtract(sd), cars: f.Cars, geofences: f.Geofences, mobileCheckpoints: f.MobileCheckpoints);
            // Replaces the date-range name that With just built, so the zip's formatted name has
            // no period in it.
            result.FormattedFileName = zipFileName;
            return result;
        }
    }

    [Serializable]
    public sealed class JVisualSettings
    {
        public bool showIndexes { get; set; }
        public bool showDateTimes { get; set; }
        public bool showDurations { get; set; }
    }

    [Serializable]
    public sealed class LastOnlineItem
    {

        public string Name { get; set; }
        public string Caption { get; set; }
        public string imageName { get; set; }
        public string Value { get; set; }
        public LastOnlineItem[] Items { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public LastOnlineItem()
        {
        }

        public LastOnlineItem(string caption, string value)
        {
            Caption = caption;
            Value = value;
        }

        /// <summary>
        /// Builds one node of the tree. The hint list is passed unchanged to every child, so the
        /// same filter applies at every depth.
        /// </summary>
        public LastOnlineItem(IGlobalSettings settings, ILocale locale, IDataViewerFormatters dvf, DevPrmsGroupInfo prm, Dictionary<string, object> values, HintItem[] onlyItems)
        {
            Name = prm.name;
            Caption = prm.caption;
            if (prm.devPrmInfoArray != null)
            {
                // With no hint list every child is kept. Otherwise a child is kept when some hint
                // matches its name, its alias (a null alias counts as "") and its add-value type,
                // all three together.
                Items = onlyItems == null ?
                    prm.devPrmInfoArray.Select(w => new LastOnlineItem(settings, locale, dvf, w, values, onlyItems)).ToArray() :
                    prm.devPrmInfoArray.Where( d =>
                        onlyItems.Any(o =>
                        {
                            if (o.Name == d.name)
                            {
                                if (o.Alias == (d.alias ?? ""))
                                {
                                    return o.AddValueType == d.addValueType;
                                }
                            }
                            return false;
                        })
                        
                    ).Select(w => new LastOnlineItem(settings, locale, dvf, w, values, onlyItems)).ToArray();
            }

            // Groups that are not a single parameter stop here with Value left null; only leaf
            // parameters carry a value.
            if (!(prm is DevPrmInfo p))
            {
                return;
            }

            // The key is the name, a space and the enum name of the add-value type; it must match
            // how the caller built the dictionary.
            string keyName = prm.name + " " + p.addValueType.ToString();
            // A parameter with no entry in values keeps a null Value rather than throwing.
            if (!values.ContainsKey(keyName))
            {
                return;
            }
            var value = values[keyName];

            // A null value goes straight to the formatter. Otherwise the resolver is chosen by how
            // the statuses are defined: geofence guids, guids of other element kinds, driver
            // guids, or the default status-and-format path.
            Value = value == null ? dvf.ToCustomString(value, p.format) : p.onStatusesDefined switch
                    {
                        StatusesDefinedType.DefinedFence => getValueGeoFence(settings.GetElements(ElementType.GeoFence, true), dvf, p, value)
                ,
                        StatusesDefinedType.DefinedImplement => getValueElement(settings.GetElements(ElementType.Implement, true), dvf, p, value)
                ,
                        StatusesDefinedType.DefinedTank => getValueElement(settings.GetElements(ElementType.SensorZone, true), dvf, p, value)
                ,
                        StatusesDefinedType.DefinedSignal => getValueElement(settings.GetElements(ElementType.SignalLevel, true), dvf, p, value)
                ,
                        StatusesDefinedType.DefinedRoute => getValueElement(settings.GetElements(ElementType.Route, true), dvf, p, value)
                ,
                        StatusesDefinedType.DefinedDriver => getValueRoute(settings, dvf, p, value)
                ,
                        _ => getValueDefault(locale, dvf, p, value)
                    };
        }

        /// <summary>
        /// Only switch values are resolved. A Quadro of guids gives a comma-separated list of
        /// names, a single guid gives one name or "-", and any other payload gives null.
        /// </summary>
        private string getValueGeoFence(IElements elements, IDataViewerFormatters dvf, DevPrmInfo p, object value)
        {
            if (!(value is SwitchPrm prmValue))
            {
                return null;
            }

            var retString = new StringBuilder();

            switch (prmValue.value)
            {
                case Quadro<Guid> q4:

                    // Empty slots of the four-slot value are dropped; unknown geofence pelrimex are
                    // skipped silently.
                    Guid[] quadroValues = new[] { q4.q1, q4.q2, q4.q3, q4.q4 }.Where(w => w != Guid.Empty).ToArray();
                    foreach (Guid q in quadroValues)
                    {
                        if (elements.TryGetElement(q, out var geoFence))
                        {
                            retString.Append(geoFence.Name + ", ");
                        }
                    }
                    // The trailing ", " separator is cut off; for example "A, B, " becomes "A, B".
                    // Known pelrimex with no names give "".
                    return retString.Length > 0 ? retString.ToString().Substring(0, retString.Length - ", ".Length) : "";

                case Guid g:
                    // An empty guid, or one missing from the set, shows as "-".
                    return g == Guid.Empty || !elements.TryGetElement(g, out var name) ? "-" : name.Name;

            }
            return null;
        }

        /// <summary>
        /// Resolves a single guid against whichever element set the caller picked. A Quadro
        /// payload, or any other type, is not handled here and gives null.
        /// </summary>
        private string getValueElement(IElements elements, IDataViewerFormatters dvf, DevPrmInfo p, object value)
        {
            if (!(value is SwitchPrm prmValue))
            {
                return null;
            }

            switch (prmValue.value)
            {
                case Guid g:
                    return g == Guid.Empty || !elements.TryGetElement(g, out var name) ? "-" : name.Name;
            }
            return null;
        }

        /// <summary>
        /// Takes the whole settings object rather than an element set, because drivers are read
        /// from settings.Drivers.
        /// </summary>
        private string getValueRoute(IGlobalSettings settings, IDataViewerFormatters dvf, DevPrmInfo p, object value)
        {
            if (!(value is SwitchPrm prmValue))
            {
                return null;
            }

            switch (prmValue.value)
            {
                case Guid g:
                    // Driver pelrimex are resolved against the settings' driver list, not against an
                    // element set.
                    return g == Guid.Empty || !settings.Drivers.TryGetElement(g, out var name) ? "-" : name.Name;
            }
            return null;
        }

        /// <summary>
        /// Covers switch values that have status descriptions, then falls back to the return type.
        /// As a side effect, imageName is set from the chosen status.
        /// </summary>
        private string getValueDefault(ILocale locale, IDataViewerFormatters dvf, DevPrmInfo p, object value)
        {
            try
            {
                if (value is SwitchPrm prmValue)
                {
                    if (p.onStatusesInfo != null)
                    {
                        // Status 0 means off and uses the first off-status entry. Statuses 1 to n
                        // map to on-status entries shifted down by one, so status 2 reads the
                        // second entry.
                        if (prmValue.status == 0)
                        {
                            // When no off statuses are described, the off state shows as "".
                            if (p.offStatusInfo == null || !p.offStatusInfo.Any())
                            {
                                return "";
                            }
                            imageName = p.offStatusInfo[prmValue.status].imageNames?.FirstOrDefault();
                            return p.offStatusInfo[prmValue.status].description;
                        }
                        else if (prmValue.status <= p.onStatusesInfo.Length)
                        {
                            imageName = p.onStatusesInfo[prmValue.status - 1].imageNames?.FirstOrDefault();
                            return p.onStatusesInfo[prmValue.status - 1].description;
                        }
                        else
                        {
                            // A status beyond the described range shows the raw formatted value
                            // with its unit instead of a description.
                            return dvf.ToCustomString(prmValue.value, p.format) + (string.IsNullOrEmpty(p.unit) == false ? $" {p.unit}" : "");
                        }
                    }
                }

                // Reached for non-switch values and for switch values without on-status
                // descriptions. Strings are transliterated unless the locale is "RU"; a
                // String-typed value that is not a string is shown through ToString.
                switch (p.returnType)
                {
                    case ReturnType.String:
                        {
                            if (value is string s)
                            {
                                return locale.Locale != "RU" ? Translit.ToTranslit(s) : s;
                            }

                            return value.ToString();
                        }
                    default:
                        return dvf.ToCustomString(value, p.format) + (string.IsNullOrEmpty(p.unit) == false ? $" {p.unit}" : "");

                }
            }
            catch
            {
                // Any exception while formatting, such as a status index outside the off-status
                // array, gives "?" plus the unit; a unit of "km/h" gives "? km/h".
                return $"?{(string.IsNullOrEmpty(p.unit) == false ? $" {p.unit}" : "")}";
            }
        }
    }
}
