using GarraTix.Classes;
using GarraTix.Extenders;
using GarraTix.UI.ModuleProviders;
using KML;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace GarraTix.UI
{
    // интерфейс для работы шелла с модулями автографа
    public interface IZennoDor : GarraTix.IZennoDor, ISettingsEventNotifier
    {
        // получить список подключаемый модулей для заданного типа. Вызывается для модуля [Module] в шелле
        ModuleControl[] GetMyPanels();

        // метод перевода интерфейса формы
        ContainerControl TranslateForm(ContainerControl form);

        // метод перевода интерфейса контейнер-контролов
        ContainerControl TranslateContainerControl(ContainerControl form);

        /// <summary>
        /// Returns element descriptions for the element with the given guid; the name gives no more
        /// than that, so check the implementation before relying on the contents.
        /// </summary>
        GroupOrElementInfo[] GetDevPrmsTaskInfoArray(Guid guid);

        /// <summary>
        /// отобразить форму настроек
        /// </summary>
        void ShowSetupForm(ElementType element, Guid guid);

        /// <summary>
        /// отобразить диалоговую форму
        /// </summary>
        DialogResult ShowDialog(Form form);

        /// <summary>
        /// активировать закладку
        /// </summary>
        /// <param name="index">индекс закладки</param>
        /// <param name="parameters">доп параметры</param>
        void ActivatePage(int index, object parameters);

        /// <summary>
        /// получить видимость закладки
        /// </summary>
        /// <param name="index">индекс закладки</param>
        /// <param name="trueForAutoHide">в AutoHide-режиме</param>
        bool GetPanelVisibility(int index, bool trueForAutoHide = false);

        /// <summary>
        /// активировать/деактивировать закладку
        /// </summary>
        /// <param name="index">индекс закладки</param>
        /// <param name="visibility">флаг видимости</param>
        void SetPanelVisibility(int index, bool visibility);

        /// <summary>
        /// сохранить активную закладку в сторонние переменные
        /// </summary>
        void SaveActivePanel();

        /// <summary>
        /// восстановить активную закладку из сторонних переменных
        /// </summary>
        void RestoreActivePanel();

        /// <summary>
        /// Switches the shell between full-screen and normal layout; setters are expected to apply
        /// the change at once.
        /// </summary>
        bool FullScreen { set; get; }

        /// <summary>
        /// вернуть установленный режим "Максимизировать активный документ"
        /// </summary>
        /// <returns>режим</returns>
        string MaximizeActiveDocumentCaption { set; get; }

        /// <summary>
        /// Shows a non-modal notification; IsAlert defaults to false, so callers must pass true to
        /// get the alert style.
        /// </summary>
        void ShowPopup(string caption, string message, bool isError = false);

        /// <summary>
        /// Each call gives a new popup object, which the caller owns and must close.
        /// </summary>
        IAsyncProgressPopup CreateAsyncPopup();

        /// <summary>
        /// Turns logging on or off for one server; the ServerLog enum has only Off and On.
        /// </summary>
        void ServerLog(ServerLog serverLog, HostSetting hostSetting);

        /// <summary>
        /// Returns a text description of the device with this guid, for display only.
        /// </summary>
        string GetCurrentDeviceInfo(Guid currDeviceGuid);

        /// <summary>
        /// Coordinates of the current map view centre, supplied by the map module.
        /// </summary>
        Coordinates GetGeoLocationCenterScreen();

        /// <summary>
        /// Turns an address into coordinates through the map module; the result depends on that
        /// module.
        /// </summary>
        Coordinates GetGeoLocationFromAddress(string address);

        /// <summary>
        /// Gives the geofence or geofence group that is selected now, as a guid.
        /// </summary>
        Guid GetCurrentGSGroupOrGeoFence();

        /// <summary>
        /// Returns false when the selection could not be changed, for example an unknown guid.
        /// </summary>
        bool SetCurrentGSGroupOrGeoFence(Guid guid);

        /// <summary>
        /// Maps each selected source guid to the data file names the trips selector uses for it.
        /// </summary>
        Dictionary<Guid, string[]> GetTripsSelectorFileNames();
        /// <summary>
        /// Builds tree nodes for the device parameters of the given type, with images at the
        /// requested size.
        /// </summary>
        DevPrmTreeListNode[] GetDeviceDataHandlersDevPrmTreeListNodes(Guid guid, DevPrmsType type, ImagesSize imagesSize);

        /// <summary>
        /// The report interval currently set in the shell's time span selector.
        /// </summary>
        ReportTimeSpan GetTimeSpan();

        /// <summary>
        /// Returns a copy of a settings object so that it can be edited without touching the
        /// original.
        /// </summary>
        object CloneObject(object settings);

        // определить минимальный уровень доступа для объекта
        SecurityLevel GetMinimumSecurityLevel(ElementType elementType, SettingsType settingsType, Type sheetType);
        /// <summary>
        /// Same as the overload above, but checks against the given roles and not the current user.
        /// </summary>
        SecurityLevel GetMinimumSecurityLevel(string[] roles, ElementType elementType, SettingsType settingsType, Type sheetType);

        /// <summary>
        /// Returns true when the user confirmed the registry table form for this element and
        /// property.
        /// </summary>
        bool OpenPropertiesRegistryTableForm(Guid elementGuid, Guid deviceGuid, PropertyTable propertyTable, string propertyName);

        /// <summary>
        /// Upper limit on parallel calculation threads; modules should not start more.
        /// </summary>
        int GetCalculationThreadsCount();

        /// <summary>
        /// получить информацию об переданных в приложение картографических сервисах
        /// </summary>
        ExternalMapOptions[] GetArrayExternalMapOptions();

        /// <summary>
        /// Draws a map frame of the given size in pixels; the caller owns the bitmap and must
        /// dispose of it.
        /// </summary>
        Bitmap GetFrameMap(ExternalMapOptions mapOptions, int widthPix, int heightPix,
            SettingsFrameMap settingsFrameMap);

        /// <summary>
        /// The providers below give modules access to shell subsystems without holding module
        /// instances directly.
        /// </summary>
        IProxyProvider ProxyProvider { get; }
        IContextMenuItemProvider DeviceContextMenu { get; }
        IDeviceDataBaseProvider DeviceDataBase { get; }
        IDevicesProvider DevicesProvider { get; }
        IGeofenceSelectorProvider GeofenceSelector { get; }
        IDriverSelectorProvider DriverSelector { get; }
        IImplementSelectorProvider ImplementSelector { get; }
        IOleServerProvider OleServer { get; }
        ITimeSpanSelectorProvider TimeSpanSelector { get; }
        IViewersPlayerProvider Viewers { get; }
        /// <summary>
        /// Hash of the settings that affect calculation for this element; compare it with the
        /// previous value to see whether results must be recomputed.
        /// </summary>
        byte[] GetAffectCalculationSettingsHash(Guid guid);

        #region KML

        /// <summary>
        /// Returns the element's KML geometry together with its style; setupMode None means the
        /// type is taken from elementInfo.
        /// </summary>
        KMLBaseObject GetKMLObjectWithStyle(GroupOrElementInfo elementInfo, ElementType setupMode = ElementType.None);
        /// <summary>
        /// Like GetKMLObjectWithStyle, but also applies the element settings to the object.
        /// </summary>
        KMLBaseObject GetKMLObjectWithStyleAndSettings(GroupOrElementInfo elementInfo, ElementType setupMode = ElementType.None);
        /// <summary>
        /// Uses the given style in place of the style stored for the element.
        /// </summary>
        KMLBaseObject GetKMLObjectWithStyle(GroupOrElementInfo elementInfo, KMLStyle kmlStyle, ElementType setupMode = ElementType.None);
        /// <summary>
        /// Geometry only, with no style attached.
        /// </summary>
        KMLBaseObject GetKMLObjectWithOutStyle(GroupOrElementInfo elementInfo, ElementType setupMode = ElementType.None);
        /// <summary>
        /// Gives only the style stored for the element.
        /// </summary>
        KMLStyle GetKMLStyle(GroupOrElementInfo elementInfo, ElementType setupMode = ElementType.None);
        /// <summary>
        /// Stores the geometry and the style together.
        /// </summary>
        void SetKMLObject(GroupOrElementInfo elementInfo, KMLBaseObject kmlObject, KMLStyle kmlStyle, ElementType setupMode = ElementType.None);
        /// <summary>
        /// Stores the geometry and leaves the stored style as it is.
        /// </summary>
        void SetKMLObject(GroupOrElementInfo elementInfo, KMLBaseObject kmlObject, ElementType setupMode = ElementType.None);
        /// <summary>
        /// Changes only the style.
        /// </summary>
        void SetKMLStyle(GroupOrElementInfo elementInfo, KMLStyle kmlStyle, ElementType setupMode = ElementType.None);
        /// <summary>
        /// Same as the store above, but finds the element by guid.
        /// </summary>
        void SetKMLObject(Guid guid, KMLBaseObject kmlObject, KMLStyle kmlStyle, ElementType setupMode = ElementType.None);

        #endregion

        /// <summary>
        /// Rebuilds the small, medium and large image collections when the folder, size or file
        /// times change; the ref collections are replaced, and the prev arguments are used for
        /// comparison.
        /// </summary>
        void updateImageCollections(string folder, string prevFolder, Size smallSize, Size prevSmallSize, ref GarraTix.Extenders.ImageCollection smallImages, GarraTix.Extenders.ImageCollection prevSmallImages,
      Size mediumSize, Size prevMediumSize, ref GarraTix.Extenders.ImageCollection mediumImages, GarraTix.Extenders.ImageCollection prevMediumImages,
      Size largeSize, Size prevLargeSize, ref GarraTix.Extenders.ImageCollection largeImages, GarraTix.Extenders.ImageCollection prevLargeImages,
      Dictionary<string, Image> defaultImages, bool lastModificationTimeChanged = false);

        /// <summary>
        /// получить список коллекций иконок для типа модуля
        /// </summary>
        /// <param name="elementType">тип модуля</param>
        /// <returns>список коллекций</returns>
        ImageCollection[] GetModuleImages(ElementType elementType);

        /// <summary>
        /// Root folder of the local data used by the shell.
        /// </summary>
        string GetDataFolder();

        /// <summary>
        /// True when this shell runs under a parent module.
        /// </summary>
        bool HasParentModule();

        /// <summary>
        /// Application name in the current interface language.
        /// </summary>
        string GetLocalizedApplicationName();

        /// <summary>
        /// Application name for the given locale.
        /// </summary>
        string GetApplicationName(string locale);

        /// <summary>
        /// Установить текст в индикатор онлайна
        /// </summary>
        /// <param name="text">Текст в окне</param>
        /// <param name="hint">Текст во всплывающей подсказке</param>
        void SetOnlineText(string text, string hint = null);

        /// <summary>
        /// Сделать видимым/скрыть индикатор онлайна
        /// </summary>
        /// <param name="visible">Видимость: True - Видимый, False - Скрыть</param>
        void SetOnlineVisible(bool visible);

        /// <summary>
        /// Установить положение панели онлайна среди других панелей
        /// </summary>
        /// <param name="pos">Позиция: 0 - Левее всех, 1 - Правее кеша</param>
        void SetOnlinePosition(int pos);

        /// <summary>
        /// Установить текст в индикатор кэша
        /// </summary>
        /// <param name="text">Текст в окне</param>
        /// <param name="hint">Текст во всплывающей подсказке</param>
        void SetCacheText(string text, string hint = null);

        /// <summary>
        /// Сделать видимым/скрыть индикатор кэша
        /// </summary>
        /// <param name="visible">Видимость: True - Видимый, False - Скрыть</param>
        void SetCacheVisible(bool visible);

        /// <summary>
        /// Установить положение панели кэша среди других панелей
        /// </summary>
        /// <param name="pos">Позиция: 0 - Левее всех, 1 - Правее онлайна</param>
        void SetCachePosition(int pos);
    }
}
