/*
 * Holds individual map display settings for a device: cursor look and colour, vehicle following
 * and image rotation, track and text sizes, scale adjustment flags, label toggles, geofence name
 * display, and top and bottom panel visibility. These settings are published through
 * IAutoGRAPHSettings. Each setting lives in a private field behind a get/set property that only
 * stores or returns the value, with no validation and no side effects. The exceptions are two
 * obsolete auto-properties with no field of their own. The parameterless constructor writes the
 * defaults, and the copy constructor takes every field-backed setting from another instance.
 */
using System;
using System.Drawing;

using GeoClasses;
using GarraTix;

using Maler;

using MsgPack;
using MsgPack.Serialization;

using System.Runtime.CompilerServices;
using KML;

namespace JallaDex
{
   /// <summary>
   /// Карты
   /// </summary>
   public sealed class setModuleIndividual : IAutoGRAPHSettings
   {
      /// <summary>
      /// Cursor multiplier, default 1.0f. It is reached only through factorCursor, which the
      /// constructors use as well.
      /// </summary>
      private float factCursor;
      /// <summary>
      /// Cursor colour packed as a 32-bit ARGB int rather than a Color. The default
      /// Color.White.ToArgb() is 0xFFFFFFFF, which reads as -1 as a signed int.
      /// </summary>
      private int colorCursor;
      /// <summary>
      /// Map background colour as an ARGB int. The default is Color.Gray.ToArgb(), which is
      /// 0xFF808080.
      /// </summary>
      private int colorBackMap;
      /// <summary>
      /// Selected cursor index, default 0. Any int is stored without a range check.
      /// </summary>
      private int isSelectC;
      private bool bDir;
      private int timeTrainV;
      private bool bViewMoveV;
      private bool bViewOnlyMoveV;
      private bool bEnableImageRotates;
      private int isSelectInRoteteIm;
      private int cxOffsetIm;
      private int idMoveV;
      /// <summary>
      /// Backing store for indexTrailCursor, default 0. Values other than the 0 and 1 described on
      /// the property are not rejected.
      /// </summary>
      private int isTrailCursorType;
      private int isTextABC;
      private int isThicknessTrack;
      private bool bAdjustScaleDraw;
      private bool bAdjustScaleDrawVehicle;
      private bool bAdjustScaleDrawGeoFence;
      private bool bAdjustScaleDrawGeoFences;
      private bool contour;
      private bool isShowStaus;
      private bool isShowIndex;
      private bool isShowDate;
      private bool isShowDuration;
      private bool isShowSerialNumberCar;
      private bool isDurationFirstRange;
      /// <summary>
      /// Default 255. The property stores whatever int it is given, without clamping.
      /// </summary>
      private int levelTransparency;
      /// <summary>
      /// Default GeoFenceNameStatus.IfPlaced, set through geoFenceNameStatus.
      /// </summary>
      private GeoFenceNameStatus geoFenceStatus;
      /// <summary>
      /// Despite its property-like name, this is a private field. It backs IsChpTextTopMost, and
      /// the copy constructor reads it straight from the source instance.
      /// </summary>
      private bool IsTopMostChpName;
      private bool visibleTopBar;
      private bool visibleBottomBar;
      private bool doNotCenterMultitrackMode;
      private bool disableOptimalDrawingGfLine;
      private int chpFontSize;
      private bool enabledVehicleFlashing;
      private bool previousViewGeoFence;

      /// <summary>
      /// Explicit interface implementation, so these labels are visible only through an
      /// IAutoGRAPHSettings reference. Each read builds a new three-element array, so changing a
      /// returned array does not affect later reads.
      /// </summary>
      string[] IAutoGRAPHSettings.Descriptions
      {
         get { return new string[] { "Устройства-Настройки-Карты-Индивидуальные", "Устройства-Настройки-Карты-Индивидуальные-Контекстное-Машина","Устройства-Настройки-Карты-Индивидуальные-Геозоны" }; }
      }

      public setModuleIndividual()
      {
         // Some defaults go through properties and some go straight into fields. Each setter only
         // assigns its field, so both routes store the same value and the order of these lines
         // does not matter.
         this.factorCursor     = 1.0f;
         // Colours are stored as ints, so they are converted here with ToArgb and can be turned
         // back with Color.FromArgb.
         this.colorCursor      = Color.White.ToArgb();
         this.colorBackMap     = Color.Gray.ToArgb();
         this.isSelectC        = 0;
         this.bDir = true;
         this.timeTrainV = 0;
         this.bViewMoveV = false;
         // By default the view does not follow the vehicle, and images rotate, using vector cursor
         // index 1.
         this.bViewOnlyMoveV   = true;
         this.bEnableImageRotates = true;
         this.isSelectInRoteteIm = 1;
         this.cxOffsetIm           = 0;
         // Default cursor behaviour value is 10 and trail type is 0. The text size is 8 and the
         // track line thickness is 3.
         this.idMoveV = 10;
         this.isTrailCursorType   = 0;
         this.isTextABC         = 8;
         this.isThicknessTrack  = 3;
         // All four scale adjustment flags start off.
         this.bAdjustScaleDraw        = false;
         this.bAdjustScaleDrawVehicle = false;
         this.bAdjustScaleDrawGeoFence = false;
         this.bAdjustScaleDrawGeoFences= false;
         // Labels start with an outline, with the index and serial number shown and the status,
         // date and duration hidden.
         this.contour               = true;
         this.isShowStaus           = false;
         this.isShowIndex           = true;
         this.isShowDate            = false;
         this.isShowDuration        = false;
         this.isShowSerialNumberCar = true;
         this.isDurationFirstRange  = false;
         this.levelTransparency     = 255;
         // Set through the property; this gives the same result as assigning geoFenceStatus
         // directly.
         this.geoFenceNameStatus    = GeoFenceNameStatus.IfPlaced;
         // Geofence names are not drawn on top by default, and their font size is 8.
         this.IsTopMostChpName      = false;
         this.chpSizeFontName       = 8;
         this.IsEnabledVehicleFlashing = false;
         this.IsPreviousViewGeoFence = false;

         // Both panels start visible. The two "Do not" and "Disable" flags are false, so
         // multitrack centering and optimised geofence line drawing stay in effect.
         this.IsVisibleTopBar = true;
         this.IsVisibleBottomBar = true;
         this.IsDoNotCenterMultitrackMode = false;
         this.IsDisableOptimalDrawingGfLine = false;
      }

      /// <summary>
      /// Copies every field-backed setting from inclass. The obsolete auto-properties iDisplayIndex
      /// and indexSelectPointTrack are not copied and keep their default 0. A null argument throws
      /// NullReferenceException on the first read.
      /// </summary>
      public setModuleIndividual(setModuleIndividual inclass)
      {
         // Private fields of another instance are readable inside the class, so reading a property
         // or its field gives the same stored value.
         this.factorCursor = inclass.factorCursor;
         this.colorCursor  = inclass.colorCursor;
         this.colorBackMap = inclass.colorBackMap;
         this.isSelectC    = inclass.isSelectC;
         this.bDir         = inclass.bDir;
         this.timeTrainV   = inclass.timeTrainV;
         this.bViewMoveV   = inclass.bViewMoveV;
         this.bViewOnlyMoveV    = inclass.bViewOnlyMoveV;
         this.bEnableImageRotates = inclass.bEnableImageRotates;
         this.isSelectInRoteteIm  = inclass.isSelectInRoteteIm;
         this.cxOffsetIm            = inclass.cxOffsetIm;
         this.idMoveV       = inclass.idMoveV;
         this.isTrailCursorType   = inclass.isTrailCursorType;
         this.isTextABC = inclass.isTextABC;
         this.isThicknessTrack = inclass.isThicknessTrack;
         this.bAdjustScaleDraw  = inclass.bAdjustScaleDraw;
         this.bAdjustScaleDrawVehicle = inclass.bAdjustScaleDrawVehicle;
         this.bAdjustScaleDrawGeoFence = inclass.bAdjustScaleDrawGeoFence;
         this.bAdjustScaleDrawGeoFences = inclass.bAdjustScaleDrawGeoFences;
         this.contour       = inclass.contour;
         this.isShowStaus  = inclass.isShowStaus;
         this.isShowIndex = inclass.isShowIndex;
         this.isShowDate = inclass.isShowDate;
         this.isShowDuration = inclass.isShowDuration;
         this.isShowSerialNumberCar = inclass.isShowSerialNumberCar;
         this.isDurationFirstRange = inclass.isDurationFirstRange;
         this.levelTransparency = inclass.levelTransparency;
         // Copies the enum setting through the property, which reads inclass.geoFenceStatus.
         this.geoFenceNameStatus = inclass.geoFenceNameStatus;
         this.IsTopMostChpName = inclass.IsTopMostChpName;
         this.chpSizeFontName = inclass.chpSizeFontName;
         this.IsEnabledVehicleFlashing = inclass.IsEnabledVehicleFlashing;
         this.IsPreviousViewGeoFence = inclass.IsPreviousViewGeoFence;

         // Panel and drawing flags are copied last. Because setters have no side effects, this
         // order has no effect on the result.
         this.IsVisibleTopBar = inclass.IsVisibleTopBar;
         this.IsVisibleBottomBar = inclass.IsVisibleBottomBar;
         this.IsDoNotCenterMultitrackMode = inclass.IsDoNotCenterMultitrackMode;
         this.IsDisableOptimalDrawingGfLine = inclass.IsDisableOptimalDrawingGfLine;
      }
      #region Факт курсора
      /// <summary>
      /// Факт. курсора
      /// </summary>
      public float factorCursor
      {
         // Plain pass-through with no range check, so zero or negative multipliers are stored as
         // given.
         get { return (factCursor); }
         set { factCursor = value; }
      }
      #endregion

      #region Цвет курсора
      /// <summary>
      /// Цвет курсора
      /// </summary>
      public int cursorColorInt
      {
         get { return (colorCursor); }
         // Takes any int. Color.FromArgb(-1) turns the default back into opaque white.
         set { colorCursor = value; }
      }
      #endregion

      #region Цвет фона карты
      /// <summary>
      /// Цвет фона карты
      /// </summary>
      public int backgroundColorInt
      {
         get { return (colorBackMap); }
         // Same ARGB packing as cursorColorInt; the default unpacks to gray.
         set { colorBackMap = value; }
      }
      #endregion

      #region Номер выбранного курсора
      /// <summary>
      /// Номер выбранного курсора
      /// </summary>
      public int indexSelectCursor
      {
         get { return (isSelectC); }
         // Stored as given; no list of valid cursor indices is checked here.
         set { isSelectC = value; }
      }
      #endregion

      #region Либо на направлении
      /// <summary>
      /// Либо на направлении
      /// </summary>
      public bool bDirectionVehicle
      {
         // Default true.
         get { return (bDir); }
         set { bDir = value; }
      }
      #endregion

      #region Индекс в трека
      /// <summary>
      /// Auto-property with no backing field. Neither constructor sets it, so it is 0 on a new
      /// object and 0 on a copy.
      /// </summary>
      [Obsolete]
      public int iDisplayIndex { get; set; }
      #endregion

      /// <summary>
      /// Время отображения поезда.
      /// </summary>
      public int timeTrainVehide
      {
         // Default 0 from the constructor.
         get { return timeTrainV; }
         set { this.timeTrainV = value; }
      }
      #region Либо мгновенно
      /// <summary>
      /// Либо на направлении
      /// </summary>
      public bool bViewMoveVehicle
      {
         // Default false.
         get { return (bViewMoveV); }
         set { bViewMoveV = value; }
      }
      #endregion

      #region  Если флаг установлен, то не следовать за машиной
      /// <summary>
      /// Если флаг установлен, то не следовать за машиной
      /// </summary>
      public bool bViewOnlyMoveVehicle
      {
         // Default true.
         get { return (bViewOnlyMoveV); }
         set { bViewOnlyMoveV = value; }
      }
      #endregion

      #region Элементы поворачиваются
      /// <summary>
      /// Элементы поворачиваются
      /// </summary>
      public bool bEnableImageRotation
      {
         // Default true.
         get { return (bEnableImageRotates); }
         set { bEnableImageRotates = value; }
      }
      #endregion

      #region Индекс векторного курсора
      /// <summary>
      /// Индекс векторного курсора
      /// </summary>
      public int indexSelectCrIm
      {
         // Default 1, unlike indexSelectCursor, which defaults to 0.
         get { return (isSelectInRoteteIm); }
         set { isSelectInRoteteIm = value; }
      }
      #endregion

      #region Смещение картинки по выбору типа
      /// <summary>
      /// Смещение картинки по выбору типа
      /// </summary>
      public int indexOffsetImage
      {
         // Default 0.
         get { return (cxOffsetIm); }
         set { cxOffsetIm = value; }
      }
      #endregion

      #region возможность вида ТС
      /// <summary>
      /// поведение курсора
      /// </summary>
      public int tViewMoveVehicle
      {
         // Default 10. Any int is accepted.
         get { return (idMoveV); }
         set { idMoveV = value; }
      }
      #endregion

      #region Тип курсора
      /// <summary>
      /// тип курсора: 0 - непрерывный след, все предыдущие точки, 1 - дискретный, через определенные точки
      /// </summary>
      public int indexTrailCursor
      {
         get { return isTrailCursorType; }
         set { isTrailCursorType = value; }
      }
      #endregion

      #region Размер текста, в котором выводятся буквы
      /// <summary>
      /// Размер текста в к-ром выводятся буквы
      /// </summary>
      public int iTextSizeVehicle
      {
         // Default 8.
         get { return (isTextABC); }
         set { isTextABC = value; }
      }
      #endregion

      #region Размер линии трека
      /// <summary>
      /// Размер линии трека
      /// </summary>
      public int iThicknessTrack
      {
         // Default 3. Zero or negative values are stored unchanged.
         get { return (isThicknessTrack); }
         set { isThicknessTrack = value; }
      }
      #endregion

      #region Использовать для изменения масштаба
      /// <summary>
      /// Использовать для изменения масштаба
      /// </summary>
      public bool EnableAdjustScale
      {
         // Default false. This flag is independent of the vehicle, geofence and geofences flags
         // that follow; setting one does not change the others.
         get { return (bAdjustScaleDraw); }
         set { bAdjustScaleDraw = value; }
      }
      #endregion

      #region Масштаб для курсора
      /// <summary>
      /// Масштаб для курсора
      /// </summary>
      public bool EnableAdjustScaleVehicle
      {
         // Default false.
         get { return (bAdjustScaleDrawVehicle); }
         set { bAdjustScaleDrawVehicle = value; }
      }
      #endregion

      #region Масштаб для геозоны
      /// <summary>
      /// Масштаб для геозоны
      /// </summary>
      public bool EnableAdjustScaleGeoFence
      {
         // Default false.
         get { return (bAdjustScaleDrawGeoFence); }
         set { bAdjustScaleDrawGeoFence = value; }
      }
      #endregion

      #region Масштаб для геозон
      /// <summary>
      /// Масштаб для геозон
      /// </summary>
      public bool EnableAdjustScaleGeoFences
      {
         // Default false. It has its own field, separate from the single-geofence flag above.
         get { return (bAdjustScaleDrawGeoFences); }
         set { bAdjustScaleDrawGeoFences = value; }
      }
      #endregion

      #region Обводка
      /// <summary>
      /// Обводка надписей
      /// </summary>
      public bool DrawContour
      {
         // Default true, the only label-style flag that starts on besides the index and serial
         // number.
         get { return (contour); }
         set { contour = value; }
      }
      #endregion

      #region Надписи
      #region Положение подсвеченного сегмента трека
      /// <summary>
      /// Положение подсвеченного сегмента трека
      /// </summary>
      [Obsolete]
      public int indexSelectPointTrack { get; set;}
      #endregion

      #region Подсказка о статусе
      /// <summary>
      /// Подсказка о статусе
      /// </summary>
      public bool enabledStatuses
      {
         // Default false.
         get { return (isShowStaus); }
         set { isShowStaus = value; }
      }
      #endregion

      #region Подсказка об индексе
      /// <summary>
      /// Надпись об индексе
      /// </summary>
      public bool enableIndex
      {
         // Default true.
         get { return (isShowIndex); }
         set { isShowIndex = value; }
      }
      #endregion

      #region Подсказка о дате
      /// <summary>
      /// Надпись о дате
      /// </summary>
      public bool enableDate
      {
         // Default false.
         get { return (isShowDate); }
         set { isShowDate = value; }
      }
      #endregion

      #region Подсказка о продолжительности стоянки
      /// <summary>
      /// Надпись о продолжительности стоянки
      /// </summary>
      public bool enableDuration
      {
         // Default false.
         get { return (isShowDuration); }
         set { isShowDuration = value; }
      }
      #endregion

      #region Подсказка о серийном номере курсора
      /// <summary>
      /// Подсказка о серийном номере курсора
      /// </summary>
      public bool enableSerialNumberCar
      {
         // Default true.
         get { return (isShowSerialNumberCar); }
         set { isShowSerialNumberCar = value; }
      }
      #endregion

      #region Разрешить отображать продолжительность стоянки в первой строчке.
      /// <summary>
      /// В подсказках отображать продолжительность стоянки в первой строчке, если дата отображается во второй строчке.
      /// </summary>
      public bool displayDurationIndexOneLine
      {
         // Default false.
         get { return (isDurationFirstRange); }
         set { isDurationFirstRange = value; }
      }
      #endregion
      #endregion

      #region Уровень прозрачности
      /// <summary>
      /// Уровень прозрачности 
      /// </summary>
      public int levelBackgroundTransparence
      {
         // Default 255. Values outside any expected range are not clamped.
         get { return (levelTransparency); }
         set { levelTransparency = value; }
      }
      #endregion

      #region Название
      /// <summary>
      /// Отображать название геозоны
      /// </summary>
      public GeoFenceNameStatus geoFenceNameStatus
      {
         // Backed by geoFenceStatus; default GeoFenceNameStatus.IfPlaced.
         get { return (geoFenceStatus); }
         set { geoFenceStatus = value; }
      }

      #endregion

      #region Режим установки текста в геозоне поверх других геозоны
      /// <summary>
      /// Режим установки текста в геозоне поверх других геозоны
      /// </summary>
      public bool IsChpTextTopMost
      {
         // Backed by the private field IsTopMostChpName; default false.
         get { return (IsTopMostChpName); }
         set { IsTopMostChpName = value; }
      }
      #endregion

      #region Отображать верхнюю панель
      /// <summary>
      /// Отображать верхнюю панель
      /// </summary>
      public bool IsVisibleTopBar
      {
         // Default true.
         get { return (visibleTopBar); }
         set { visibleTopBar = value; }
      }
      #endregion

      #region Отображать нижнюю панель
      /// <summary>
      /// Отображать нижнюю панель
      /// </summary>
      public bool IsVisibleBottomBar
      {
         // Default true.
         get { return (visibleBottomBar); }
         set { visibleBottomBar = value; }
      }
      #endregion

      #region Не центрировать по мультитреку
      /// <summary>
      /// Не центрировать по мультитреку
      /// </summary>
      public bool IsDoNotCenterMultitrackMode
      {
         // Default false, so centering is not suppressed.
         get { return (doNotCenterMultitrackMode); }
         set { doNotCenterMultitrackMode = value; }
      }
      #endregion

      #region Отключить оптимизированное рисование ломаной линии геозон
      /// <summary>
      /// Отключить оптимизированное рисование ломаной линии геозон
      /// </summary>
      public bool IsDisableOptimalDrawingGfLine
      {
         // Default false, so optimised drawing is not disabled.
         get { return (disableOptimalDrawingGfLine); }
         set { disableOptimalDrawingGfLine = value; }
      }
      #endregion

      #region Размер шрифта названия геозоны
      /// <summary>
      /// Размер шрифта названия геозоны
      /// </summary>
      public int chpSizeFontName
      {
         // Default 8. Any int is stored.
         get { return (chpFontSize); }
         set { chpFontSize = value; }
      }
      #endregion

      #region Включить мерцание транспорта
      /// <summary>
      /// Включить мерцание транспорта
      /// </summary>
      public bool IsEnabledVehicleFlashing
      {
         // Default false.
         get { return (enabledVehicleFlashing); }
         set { enabledVehicleFlashing = value; }
      }
      #endregion

      /// <summary>
      /// При переключении по геозонам центрировать и перемещать на предыдущий вид геозоны
      /// </summary>
      public bool IsPreviousViewGeoFence
      {
         // Default false. Set through this property in both constructors.
         get { return (previousViewGeoFence); }
         set { previousViewGeoFence = value; }
      }
   }
}
