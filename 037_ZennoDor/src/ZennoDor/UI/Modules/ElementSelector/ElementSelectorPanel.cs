/*
 * Declares the element selector panel's state: the shell and callback it reports to, the data
 * sources and three parallel sets of source descriptors. It also holds tree display options, node
 * and column lists, skin-derived brushes and age thresholds, the toolbar and tree controls, and
 * the translatable captions and messages. The brushes and ages are filled by ApplySkinColors, and
 * the typed constructor picks one of the caption strings by element type. Formatters and
 * CurrentLocale are computed on each read rather than stored.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using DryIoc;

using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.ElementSelector;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;

#nullable enable

namespace ZennoDor.UI.Modules.ElementSelector;

public partial class ElementSelectorPanel : ModuleControl
{
    #region Fields

    /// <summary>
    /// Typed as the UI shell interface. Members that need settings or formatters cast it to
    /// GarraTix.IZennoDor, which throws InvalidCastException if the instance does not implement
    /// that interface too.
    /// </summary>
    internal GarraTix.UI.IZennoDor Shell;
    internal Action<GarraTix.UI.IZennoDor, Guid> ShellSelectedCallback;

    internal SourceInfo PrimarySource;
    internal SourceInfo SecondarySource;
    
    /// <summary>
    /// Set only by the typed constructor; the parameterless constructor leaves it at the enum's
    /// default value.
    /// </summary>
    private ElementType elementType;

    /// <summary>
    /// GetSelectedGuid returns this whenever it is not Guid.Empty.
    /// </summary>
    private Guid deviceGuid;
    /// <summary>
    /// Current source descriptor: group path, file path, timestamp, source type, binary format and
    /// checked Guids. The Saved and Loaded groups below hold the same kinds of values.
    /// </summary>
    private string GroupPath = null!;
    private string FilePath = null!;
    private DateTime DateTimeStamp;
    private SourceType PrimarySourceType;
    private BinFormatType BinaryFormat;
    private HashSet<Guid> CheckedGuids = null!;
    
    private Guid ActiveGuid;
    private string SavedGroupPath = null!;
    private string SavedFilePath = null!;
    private DateTime SavedDateTimeStamp;
    private SourceType SavedSourceKind;
    private BinFormatType SavedBinaryFormat;
    private HashSet<Guid> SavedCheckedGuids = null!;
    
    /// <summary>
    /// Unlike the two groups above, this Loaded group has no checked-Guid set.
    /// </summary>
    private Guid SavedGuid;
    private string LoadedGroupPath = null!;
    private string LoadedFilePath = null!;
    private DateTime LoadedDateTimeStamp;
    private SourceType LoadedSourceKind;
    private BinFormatType LoadedBinaryFormat;

    private bool ShowGroups;
    private bool IncludeGroups;
    private bool IncludeElements;
    private int MaxDepth;
    private ZennoDor.Modules.ElementSelector.Sort SortMode;
    private bool IsFiltered;
    private string FilterText = null!;
    private string ExportPath;
    private SourceParams[] SourceParameters;
    private string ActiveFilter;
    internal ESColumnsEditForm ColumnsEditForm;
    internal GroupListEditorControl GroupEditor;
    internal VirtualTreeEditForm TreeEditor;
    
    private bool IsEnabledState = true;

    private int DefaultDepth = 5;

    private const int DefaultState = 0;
    
    /// <summary>
    /// Casts Shell on every read, so it throws whenever Shell does not implement
    /// GarraTix.IZennoDor.
    /// </summary>
    private IDataViewerFormatters Formatters => ((GarraTix.IZennoDor)this.Shell).GetFormatters();

    /// <summary>
    /// Resolves ILocale from the DryIoc container's current scope on every read. IfUnresolved.Throw
    /// makes a missing registration raise an exception instead of yielding null.
    /// </summary>
    private string CurrentLocale => ((IResolverContext)GlobalSettings.Container).WithCurrentScope(((IResolverContext)GlobalSettings.Container).CurrentScope).Resolve<ILocale>(IfUnresolved.Throw).Locale;

    /// <summary>
    /// Translatable texts are public fields with default values as initializers, so they can be
    /// reassigned per instance.
    /// </summary>
    [Translatable]
    public string str_NoSources = "дАнные не предоставлены";

    [Translatable]
    public string str_Unknown = "Unknown";

    /// <summary>
    /// These collections are readonly, so each reference stays the same for the panel's lifetime.
    /// </summary>
    private readonly List<ElementTreeListNode> TreeNodes = new();
    private readonly List<NodeSnapshot> PendingEntries = new();
    private readonly RepositoryItem DefaultEditor = new();
    
    internal List<AGStatusColumnInfo> AvailableStatusColumns = new();
    private List<AGStatusColumnInfo> StatusColumns = null!;
    private int VisibleColumnIndex;
    internal List<GroupItem> GroupItems = new();
    private readonly List<GroupingInfo> GroupingInfos = new();
    private List<VirtualTree> VirtualTrees = null!;
    private Guid LastGroupingGuid = Guid.Empty;
    /// <summary>
    /// IsFilterActive treats any non-empty value as an active filter. GetSelectedGuid falls back to
    /// DefaultGuid when this is set and deviceGuid is empty.
    /// </summary>
    private Guid ActiveGuid2;
    private bool IsRebuilding;
    private Guid SelectedGuid = Guid.Empty;
    private readonly List<BarCheckItem> CheckItems = new();

    /// <summary>
    /// Set by ApplySkinColors from the skin's disabled-text color.
    /// </summary>
    private Color DisabledTextColor;
    private Brush LightBrush = null!;
    private Brush DarkBrush = null!;
    /// <summary>
    /// Coordinate and data age thresholds, converted from minutes in the module settings by
    /// ApplySkinColors.
    /// </summary>
    private TimeSpan CoordsAncientAge;
    private TimeSpan CoordsOutdatedAge;
    /// <summary>
    /// These six status brushes are disposed before each replacement in ApplySkinColors. Until its
    /// first successful run they stay null despite the null! initializers.
    /// </summary>
    private Brush BackgroundBrush = null!;
    private Brush CoordsOutdatedBrush = null!;
    private Brush CoordsNormalBrush = null!;
    private TimeSpan DataAncientAge;
    private TimeSpan DataOutdatedAge;
    private Brush BorderBrush = null!;
    private Brush DataOutdatedBrush = null!;
    private Brush AccentBrush = null!;
    private string LastAction = null!;
    private List<Guid> SelectedGuids = null!;
    /// <summary>
    /// Returned by GetSelectedGuid when deviceGuid is empty and grouping is checked or ActiveGuid2
    /// is set.
    /// </summary>
    private Guid DefaultGuid;
    private ImagesContainer images = null!;
    private ImageCollection IconList = null!;
    private bool IsBuilt;
    private TreeListColumn NameColumn = null!;
    /// <summary>
    /// Created once with the panel and never reassigned, since the field is readonly.
    /// </summary>
    private readonly System.Drawing.Imaging.ImageAttributes ImageFilter = new();
    /// <summary>
    /// Starts at -1, outside any valid zero-based index.
    /// </summary>
    private int SelectedIndex = -1;
    private int RowHeight;
    private int ColumnWidth;
    private int InitialLevel = 1;
    private bool IsExpanded;
    private BarItemLink[] MenuLinks = null!;

    /// <summary>
    /// Control fields use null! so nullable analysis accepts them before they are assigned.
    /// </summary>
    private System.ComponentModel.IContainer Components = null!;
    private BarManager barManager = null!;
    private Bar MainBar = null!;
    private BarDockControl TopDock = null!;
    private BarDockControl BottomDock = null!;
    private BarDockControl LeftDock = null!;
    private BarDockControl RightDock = null!;
    private BarStaticItem StatusItem = null!;
    /// <summary>
    /// For tracks its links are inserted into contextMenu, and its caption shows the last chosen
    /// mode item.
    /// </summary>
    private BarSubItem ModeMenu = null!;
    private BarButtonItem RefreshButton = null!;
    private BarCheckItem ShowGroupsCheck = null!;
    private BarCheckItem ShowHiddenCheck = null!;
    private BarCheckItem ShowAllCheck = null!;
    /// <summary>
    /// Its LookAndFeel is the skin source that ApplyLookAndFeel passes to ApplySkinColors.
    /// </summary>
    private TreeList elementTree = null!;
    private TreeListColumn IdColumn = null!;
    private TreeListColumn NumberColumn = null!;
    private TreeListColumn SerialNoColumn = null!;
    /// <summary>
    /// Must hold at least five links before the Track constructor inserts the mode links at
    /// position 5.
    /// </summary>
    private PopupMenu contextMenu = null!;
    private RepositoryItemSpinEdit SpinEditor = null!;
    private Bar ContextBar = null!;
    private BarEditItem SearchEditItem = null!;
    private BarButtonItem AddButton = null!;
    private BarButtonItem DeleteButton = null!;
    private BarCheckItem ActiveFilterItem = null!;
    private RepositoryItemButtonEdit ButtonEditor = null!;
    private TreeListColumn ReceivingColumn = null!;
    private TreeListColumn MessageColumn = null!;
    private System.Windows.Forms.Timer RefreshTimer = null!;
    private BarCheckItem AutoRefreshCheck = null!;
    private BarCheckItem EditFormToggle = null!;
    private BarButtonItem ExportButton = null!;
    private PopupMenu GroupMenu = null!;
    private BarButtonItem ClearButton = null!;
    private RepositoryItemProgressBar ProgressEditor = null!;
    private ImageCollection ImageList = null!;
    private ToolTipController ToolTips = null!;
    private TreeListColumn ActionColumn = null!;
    private BarButtonItem CopyButton = null!;
    /// <summary>
    /// Its Checked state drives IsChildrenShown, IsFilterActive and GetSelectedGuid. It is hidden
    /// for every element type except Track.
    /// </summary>
    private BarCheckItem GroupingItem = null!;
    private BarButtonItem PasteButton = null!;
    private BarSubItem ViewMenu = null!;
    private BarSubItem FilterMenu = null!;
    private BarButtonItem MoveUpButton = null!;
    private BarButtonItem SelectAllButton = null!;
    private BarButtonItem SelectNoneButton = null!;
    private BarButtonItem InvertButton = null!;
    private BarButtonItem SortAscendingButton = null!;
    private BarButtonItem SortDescendingButton = null!;
    private BarButtonItem ResetButton = null!;
    private TreeListColumn SquareColumn = null!;
    private TreeListColumn PerimeterColumn = null!;
    private BarButtonItem PrintButton = null!;
    private BarEditItem LookupItem = null!;
    private RepositoryItemLookUpEdit LookupEditor = null!;
    private TreeListColumn DataActualityColumn = null!;
    private TreeListColumn ChildColumn = null!;
    private BarSubItem ToolsMenu = null!;
    
    [Translatable]
    public string str_Error = "Ошибка";

    /// <summary>
    /// The typed constructor assigns one of these four captions to Text, chosen by element type.
    /// </summary>
    [Translatable]
    public string str_CaptionMonitoringObjects = "Выбор объектов мониторинга";

    [Translatable]
    public string str_CaptionGeoFences = "Выбор геозон";

    [Translatable]
    public string str_CaptionDrivers = "Выбор водителей";

    [Translatable]
    public string str_CaptionImplements = "Выбор видов навесного оборудования";

    [Translatable]
    public string str_Groups = "Группы";

    [Translatable]
    public string str_MonitoringObjects = "Все ОМ";

    [Translatable]
    public string str_GeoFences = "Все геозоны";

    [Translatable]
    public string str_Drivers = "Все водители";

    [Translatable]
    public string str_Implements = "Все ВНО";

    [Translatable]
    public string str_Group = "Группа";

    [Translatable]
    public string str_MonitoringObject = "ОМ";

    [Translatable]
    public string str_GeoFence = "Геозона";

    [Translatable]
    public string str_Driver = "Водитель";

    [Translatable]
    public string str_Implement = "ВНО";

    [Translatable]
    public string str_of = "из";

    [Translatable]
    public string str_Found = "найдено";

    [Translatable]
    public string str_curr = "выбран";

    /// <summary>
    /// A single long translatable text containing escaped quotes, so any edit must keep the
    /// backslash escapes intact.
    /// </summary>
    [Translatable]
    public string str_ElementsNotFoundWarning = "Стандарт \"GR2020\" предусматривает, что пакет данных должен включать в свой состав, в том числе, всю необходимую информацию об объекте мониторинга (уникальный идентификатор, профиль, модификацию). Выбранный Вами в качестве источника данных файл содержит один или более объектов мониторинга, отдельный профиль соответствующей модификации которых либо не был обнаружен, либо не является корректным. В этих условиях AutoGRAPH 5 формирует для каждого соответствующего \"отсутствующего\" профиля его \"псевдоанализ\" на основе информации об объекте мониторинга из присутствующего в файле соответствующего пакета данных и отображает результат анализа в дереве иерархии. В большинстве случаев доступная в этом случае информация позволяет провести адекватную и корректную идентификацию объекта мониторинга.";

    /// <summary>
    /// Four entries, the first empty and the last ending with a colon and a space, so any text
    /// appended to it follows directly.
    /// </summary>
    [Translatable]
    public string[] arr_columnNameAdd = { string.Empty, "В группе", "Анализ", "Адрес: " };
    
    /// <summary>
    /// Two confirmation prompts, one for a whole group and one for a single device.
    /// </summary>
    [Translatable]
    public string str_RequestDataForGroup = "Запрос данных для всей группы?";

    [Translatable]
    public string str_RequestDataForDevice = "Запрос данных?";
    
    [Translatable]
    public string MergingFileCaptionStr = "Файл объединяется";

    [Translatable]
    public string MergeFileCaptionStr = "Объединение файла";
    
    /// <summary>
    /// {0} and {1} are composite format items, so string.Format must receive at least two arguments
    /// or it throws FormatException.
    /// </summary>
    [Translatable]
    public string MergeWarningMessageStr = "В текущих настройках объединение файлов является недоступным. Объединение доступно в случае одинаковых источников файлов ({0} / {1})";

    [Translatable]
    public string DeletingStr = "Выполняется удаление";

    [Translatable]
    public string DeleteFileStr = "Удаление файла";

    #endregion
}
