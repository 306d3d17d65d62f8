using GarraTix;

using MsgPack.Serialization;

using System.Drawing;

namespace JallaDex
{
  /// <summary>
  /// Класс настроек для любого компонента IsesMap
  /// </summary>
  public class setModulMap : IAutoGRAPHSettings
  {
    /// <summary>
    /// Конструктор класса настроек
    /// </summary>
    public setModulMap()
    {
      // An empty string, not null, so a new instance can be compared with a file name without a
      // null check.
      LastMapFileName = "";
      EnableDiseble3D = false;
      SetGrid = false;
      bInfoMap = false;
      // Layer settings start null, and a new instance starts with no layer configured; readers
      // must check for null before use.
      settingsVectorMapLayer = null;
      settingsInternetMapLayer = null;
      settingsRasterMapLayer = null;
      array3dtypeIndex = 0;
      arraylevelIndex = 0;
      showTrackPoint = false;
      showTrackDirection = false;
      // The stop radius is the only track overlay enabled by default; points and direction start
      // off.
      showTrackStopRadius = true;
      bHideTrack = false;
      bDrawRuler = true;
      // NoOpenMap is the initial map type, before any map has been chosen.
      AgMapType = AGMapType.NoOpenMap;
      // Null, not an empty array, until the used map types are set.
      arrayUseTypeMaps = null;
      routeMode = RouteMode.Vectror;
      // By default, address search uses the YandexAddress mode.
      addressMode = AddressMode.YandexAddress;
      modeViewGeoFence = ModeViewGeoFence.Group;
      modeViewVehicle = ModeViewVehicle.GroupAndInsides;
      // Null until track info visibility is set.
      arrayPointsTrackInfo = null;
      IsShowTaskGroupVehicle = false;
      enableDrawTrackStatuses = false;
      hideVmPOI = false;
      levelOfDetailsMap = 0;
      IsVehicleAlwaysCenter = false;
      IsHideVehicleCaption = false;
      // 255 is the highest 8-bit alpha, so the vector map starts fully opaque.
      alphaExternalVectorMap = 255;
      IsColorMultiTrack = false;
      IsDrawPhotoInfo = true;
      UseSystemTrackColor = true;
      // The default custom track colour is opaque (alpha 0xFF) with R=0xE2, G=0x00, B=0x7F.
      Color t_color = Color.FromArgb(0xFF, 0xE2, 0x00, 0x7F);
      // Stored as the packed ARGB int, so it survives serialization without System.Drawing. Here
      // 0xFFE2007F reads back as the negative int -1965953 because the alpha byte sets the sign
      // bit; Color.FromArgb(ValueExtTrackColor) restores it.
      ValueExtTrackColor = t_color.ToArgb();
      // Both object-typed layer settings start null and are filled in with concrete types later.
      settingsChpLayer = null;
      settingsRouteLayer = null;
      visibleChp = true;
      IsTrackLayerTransparency = false;
      // 1.0 is fully opaque; the value is only set here while IsTrackLayerTransparency stays false
      // by default.
      TrackLayerOpacity = 1.0f;
      OnOffSelectionMaps = false;
      IsEnabledImageChp = true;
      // Dialog offsets start at 0 on both axes for a new settings object.
      xConvertVectorMapForm = 0;
      yConvertVectorMapForm = 0;
      xDownloadMapForm = 0;
      yDownloadMapForm = 0;
      // -1 is the default size of the download dialog, distinct from any real width or height.
      WidthDownloadMapForm = -1;
      HeightDownloadMapForm = -1;
      // -1 is the default when no download tab has been remembered yet.
      LastTabPageIdxDownload = -1;
    }


    /// <summary>
    /// Получить или установить свойства для картографической библиотеки IsesMap
    /// </summary>
    public string[] Descriptions
    {
      // Returns null, unlike setModuleCommon, which returns localized texts.
      get { return null; }
    }
    /// <summary>
    /// Картиночное сопровождение для настроек функционального элемента
    /// </summary>
    public Image Image
    {
      // No image is supplied for these settings.
      get { return null; }
    }

    /// <summary>
    /// Последний открытый файл векторной карты
    /// </summary>
    public string LastMapFileName
    {
      get;
      set;
    }

    /// <summary>
    /// Режим 3d
    /// </summary>
    public bool EnableDiseble3D
    {
      get;
      set;
    }

    /// <summary>
    /// Координатная сетка
    /// </summary>
    public bool SetGrid
    {
      get;
      set;
    }

    /// <summary>
    /// Информация о векторной карте
    /// </summary>
    public bool bInfoMap
    {
      get;
      set;
    }

    /// <summary>
    /// Установить свойства для слоя векторной карты
    /// </summary>
    public SettingsVectorMapLayer settingsVectorMapLayer
    {
      get;
      set;
    }

    /// <summary>
    /// Установить свойства для слоя онлайн карты
    /// </summary>
    public SettingsInternetMapLayer settingsInternetMapLayer
    {
      get;
      set;
    }

    /// <summary>
    /// Установить свойства для слоя растровой карты
    /// </summary>
    public SettingsRasterMapLayer settingsRasterMapLayer
    {
      get;
      set;
    }

    /// <summary>
    /// Масштаб трёхмерного отображения
    /// </summary>
    public int array3dtypeIndex
    {
      get;
      set;
    }

    /// <summary>
    /// Уровень отображения
    /// </summary>
    public int arraylevelIndex
    {
      get;
      set;
    }


    public bool showTrackPoint
    {
      get;
      set;
    }
    public bool showTrackDirection
    {
      get;
      set;
    }
    public bool showTrackStopRadius
    {
      get;
      set;
    }
    public bool bHideTrack
    {
      get;
      set;
    }
    /// <summary>
    /// Линейка
    /// </summary>
    public bool bDrawRuler
    {
      get;
      set;
    }
    /// <summary>
    /// Тип карты
    /// </summary>
    public AGMapType AgMapType
    {
      get;
      set;
    }
    public VisibilityInfo[] arrayPointsTrackInfo
    {
      get;
      set;
    }
    /// <summary>
    /// Используемый тип карт (слои): аэрофотнимки, векторные и т.д.
    /// </summary>
    public AGMapType[] arrayUseTypeMaps
    {
      get;
      set;
    }
    /// <summary>
    /// Способ отображения расчётного маршрута
    /// </summary>
    public RouteMode routeMode
    {
      get;
      set;
    }
    /// <summary>
    /// Варианты поиска по адресу
    /// </summary>
    public AddressMode addressMode
    {
      get;
      set;
    }
    /// <summary>
    /// Способ отображения геозон
    /// </summary>
    public ModeViewGeoFence modeViewGeoFence
    {
      get;
      set;
    }
    public ModeViewVehicle modeViewVehicle
    {
      get;
      set;
    }

    /// <summary>
    /// Признак того, что информация по маршруту редактируется в диспетчерской аналитике
    /// </summary>
    public bool IsShowTaskGroupVehicle
    {
      get;
      set;
    }

    public bool enableDrawTrackStatuses
    {
      get; set;
    }

    /// <summary>
    /// Спрятать пользовательские Poi точки карты
    /// </summary>
    public bool hideVmPOI
    {
      get; set;
    }

    public int levelOfDetailsMap
    { get; set; }

    public bool OnOffSelectionMaps { get; set; }

    /// <summary>
    /// The field is typed as object, so the attribute makes MsgPack record the runtime type of the
    /// value and restore that type on read.
    /// </summary>
    [MessagePackRuntimeType]
    public object settingsChpLayer { get; set; }

    /// <summary>
    /// Same as settingsChpLayer: the concrete type is saved with the value so it comes back as the
    /// same class.
    /// </summary>
    [MessagePackRuntimeType]
    public object settingsRouteLayer { get; set; }

    public bool visibleChp { get; set; }

    public bool IsEnabledImageChp { get; set; }

    /// <summary>
    /// Получить или установить смещение диалога преобразования векторных карт по оси X
    /// </summary>
    public int xConvertVectorMapForm
    { get; set; }

    /// <summary>
    /// Получить или установить смещение диалога преобразования векторных карт по оси Y
    /// </summary>
    public int yConvertVectorMapForm
    { get; set; }

    /// <summary>
    /// Получить или установить смещение диалога скачивания карт по оси X
    /// </summary>
    public int xDownloadMapForm
    { get; set; }

    /// <summary>
    /// Получить или установить смещение диалога скачивания карт по оси Y
    /// </summary>
    public int yDownloadMapForm
    { get; set; }

    /// <summary>
    /// Получить или установить ширину диалога скачивания карт
    /// </summary>
    public int WidthDownloadMapForm
    { get; set; }

    /// <summary>
    /// Получить или установить высоту диалога скачивания карт
    /// </summary>
    public int HeightDownloadMapForm
    { get; set; }

    /// <summary>
    /// Получить или установить индекс последней отображаемой вкладки формы скачивания картографических данных
    /// </summary>
    public int LastTabPageIdxDownload
    { get; set; }

    /// <summary>
    /// Признак того, что объект за которым следим всегда отображается в центре карты
    /// </summary>
    public bool IsVehicleAlwaysCenter
    { get; set; }

    /// <summary>
    /// Получить или установить признак того, что буду скрыты надписи под трекерами
    /// </summary>
    public bool IsHideVehicleCaption
    { get; set; }

    /// <summary>
    /// Получить или установить прозрачность (альфа) векторной карты
    /// </summary>
    public int alphaExternalVectorMap
    { get; set; }

    /// <summary>
    /// Получить или установить признак того, что линия маршрута отображается несколькими цветами (параметр метода IsesMaps.doInvalidEx)
    /// </summary>
    public bool IsColorMultiTrack
    { get; set; }
    /// <summary>
    /// Получить или установить признак того, что рисовать информацию POI точки на карте 
    /// </summary>
    public bool IsDrawPhotoInfo
    { get; set; }

    /// <summary>
    /// Получить или установить признак того, что трек будет рисовать через сервис с любыми цветами или через дополнительные библиотеки (для WinForms)
    /// </summary>
    public bool UseSystemTrackColor
    { get; set; }

    /// <summary>
    /// Получить или установить пользовательский цвет слоя маршрута
    /// </summary>
    public int ValueExtTrackColor
    { get; set; }

    /// <summary>
    /// Получить или установить признак того, что слой маршрута нужно отображать полупрозрачным
    /// </summary>
    public bool IsTrackLayerTransparency
    { get; set; }

    /// <summary>
    /// Получить или установить значение прозрачности слоя маршрута
    /// </summary>
    public float TrackLayerOpacity
    { get; set; }
  }
}
