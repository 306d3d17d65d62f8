using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using Component = System.ComponentModel.Component;
using IZennoDor = GarraTix.IZennoDor;
using ImageCollection = GarraTix.Extenders.ImageCollection;
using ImageProperties = GarraTix.ImageProperties;

namespace ZennoDor.UI.Modules.ElementSelector
{
    /// <summary>
    /// Модуль выбора элементов (групп и устройств) в элементном дереве
    /// ------------------------------------------------------------------------------------
    /// Module for selecting groups and devices in the element tree
    /// </summary>
    public sealed class DriverSelector : global::ZennoDor.Modules.ElementSelector.DriverSelector
                                       , GarraTix.UI.IDriverSelector
                                       , GarraTix.UI.IAutoGRAPHModule
    {
        // Хранилище коллекций картинок модуля
        // -----------------------------------
        // Storage of the module image collections
        private ImagesContainer imagesContainer = new ImagesContainer();

        #region void IAutoGRAPHModule.ServerLog(IZennoDor shellProvider, ServerLog log, HostSetting host, Guid driverGuid)

        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog log, HostSetting host, Guid driverGuid)
        {
        }

        #endregion

        #region ModuleControl[] GetModuleControls(IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)

        /// <summary>
        /// Вернуть контрол(ы) модуля выбора групп и устройств
        /// </summary>
        /// <returns>
        /// Возможные контролы:<br />
        /// - основная панель выбора групп и устройств,<br />
        /// - страница индивидуальных настроек модуля
        /// </returns>
        /// <param name="baseShellProvider">
        /// Поставщик функциональности «ядра» AutoGRAPH<br />
        /// ---<br />
        /// Functionality provider of the AutoGRAPH "kernel"
        /// </param>
        /// <param name="type">
        /// Тип запрашиваемых контролов
        /// </param>
        /// <param name="element">
        /// Тип элемента, для настроек которого запрашиваются контролы
        /// </param>
        /// <param name="flags">
        /// Флаги для создания контролов
        /// </param>
        /// <param name="modComSettingsObject">
        /// Массив объектов долговременных общих настроек модуля
        /// </param>
        /// <param name="modIndSettingsObject">
        /// Массив объектов долговременных индивидуальных настроек модуля
        /// </param>
        /// <param name="grpComSettingsObject">
        /// Массив объектов долговременных универсальных настроек групп
        /// </param>
        /// <param name="elmComSettingsObject">
        /// Массив объектов долговременных универсальных настроек устройстов
        /// </param>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            switch (type)
            {
                case SettingsType.ModuleMain:
                    // Основная панель модуля
                    // ----------------------
                    // Main panel of module
                    var ret1 = new ElementSelectorPanel(ElementType.Driver);
                    ret1.Shell = baseShellProvider;
                    ret1.ApplyIndicatorSettings(modIndSettingsObject is { } ? ((IAutoGRAPHSettings[])modIndSettingsObject)[0] as ModIndSettings : null);

                    return new ModuleControl[]
                           {
                               ret1
                           };

                case SettingsType.ModuleIndividual:
                    if (element == ElementType.Module)
                    {
                        // Индивидуальная страница настроек данного модуля
                        // -----------------------------------------------
                        // Individual settings page of current module
                        return new ModuleControl[]
                               {
                                   new ElementSelectorModIndOptSheet(ElementType.Driver)
                               };
                    }
                    break;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Обработать изменение настроек
        /// </summary>
        /// <param name="shellProvider">
        /// Поставщик функциональности для «ядра» программы<br />
        /// ---<br />
        /// Functionality provider for the application "kernel"
        /// </param>
        /// <param name="types">
        /// Тип(ы) изменённых настроек<br />
        /// ---<br />
        /// Type(s) of the changed settings
        /// </param>
        /// <param name="element">
        /// Тип элемента, для настроек которого вызывается событие изменения настроек<br />
        /// ---<br />
        /// Type of element for which settings change event is called
        /// </param>
        /// <param name="previousSettings">
        /// Интерфейс, позволяющий получить предыдущие настройки
        /// </param>
        /// <param name="senderGuid">
        /// Идентификатор источника события
        /// </param>
        public override void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            if ((element == ElementType.Module && types.HasFlag(SettingsType.ModuleCommon)) || types.HasFlag(SettingsType.ModuleImages))
            {
                // Обновление коллекций картинок
                // -----------------------------
                // The updating of images collections
                var prevSettings = previousSettings.getMyPrevSettings(SettingsType.ModuleCommon, ElementType.Module, Guid.Empty, InheritType.Inherit);
                var prevComSettings = prevSettings is { } && prevSettings.Length >= 1 ? prevSettings[0] as ModComSettings : null;
                UpdateImages(shellProvider, ElementType.Driver, prevComSettings);
            }

            var uiShell = (GarraTix.UI.IZennoDor)shellProvider;
            var panels = uiShell.GetMyPanels();
            if (panels is { } && panels.Length != 0 && panels[0] is ElementSelectorPanel)
            {
                // Обновление панели модуля
                // ------------------------
                // Updating the module panel
                ((ElementSelectorPanel)panels[0]).FireChanges(types, element, shellProvider, this.imagesContainer, false, false, senderGuid, false);
            }
            if (types.HasFlag(SettingsType.ElementFilter))
            {
                // Обновление списка источников
                // ----------------------------
                // The updating of the sources list
                uiShell.DriverSelector.InvalidSources(SourceChangeType.AddMemoryFilter, senderGuid);
            }
            if (types.HasFlag(SettingsType.PropertiesCommon) || types.HasFlag(SettingsType.PropertiesIndividual))
            {
                // Обновление меню свойств
                // -----------------------
                // The updating of the properties menu
                if ((panels != null ? panels[0] : null) is ElementSelectorPanel panel)
                {
                    panel.BuildPropertyMenu(shellProvider);
                }
            }
        }

        public void UpdateImages(IZennoDor shellProvider, ElementType elementType, ModComSettings prevComSettings)
        {
            var uiShell = (GarraTix.UI.IZennoDor)shellProvider;

            // Новые коллекции картинок для модуля
            // -----------------------------------
            // New collections of module images
            var collectionImages = uiShell.GetModuleImages(elementType);
            if (collectionImages == null)
                return;

            // Прежние коллекции картинок модуля
            // ---------------------------------
            // Previous collections of module images
            ImageCollection prevMediumStateImages = null, prevMediumAddStateImages = null;
            string prevBackFolder = null, prevForeFolder = null;
            ImageCollection prevSmallBackImages = null, prevMediumBackImages = null, prevLargeBackImages = null;
            ImageCollection prevSmallForeImages = null, prevMediumForeImages = null, prevLargeForeImages = null;
            Size prevSmallSize = Size.Empty, prevMediumSize = Size.Empty, prevLargeSize = Size.Empty;

            if (prevComSettings is { })
            {
                prevMediumStateImages = imagesContainer.mediumStateImages;
                prevMediumAddStateImages = imagesContainer.mediumAddStateImages;
                prevBackFolder = imagesContainer.backFolder;
                prevSmallBackImages = imagesContainer.smallBackImages;
                prevMediumBackImages = imagesContainer.mediumBackImages;
                prevLargeBackImages = imagesContainer.largeBackImages;
                prevForeFolder = imagesContainer.foreFolder;
                prevSmallForeImages = imagesContainer.smallForeImages;
                prevMediumForeImages = imagesContainer.mediumForeImages;
                prevLargeForeImages = imagesContainer.largeForeImages;

                if (prevSmallBackImages is { })
                    prevSmallSize = prevSmallBackImages.ImageSize;
                if (prevMediumBackImages is { })
                    prevMediumSize = prevMediumBackImages.ImageSize;
                if (prevLargeBackImages is { })
                    prevLargeSize = prevLargeBackImages.ImageSize;
            }

            var smallSize = collectionImages[0].ImageSize;
            var mediumSize = collectionImages[1].ImageSize;
            var largeSize = collectionImages[2].ImageSize;

            if (mediumSize != prevMediumSize)
            {
                // Создание коллекций картинок состояний для нового медиум-размера
                // ---------------------------------------------------------------
                // The creation of the state image collections for the new medium size
                imagesContainer.mediumStateImages = new ImageCollection(false) { ImageSize = new Size(mediumSize.Height / 2, mediumSize.Height) };
                imagesContainer.mediumAddStateImages = new ImageCollection(false) { ImageSize = new Size(mediumSize.Height, mediumSize.Height) };

                imagesContainer.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.SixthBitmap, imagesContainer.mediumStateImages.ImageSize.Width, imagesContainer.mediumStateImages.ImageSize.Height), "isFault");
                imagesContainer.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.SeventhBitmap, imagesContainer.mediumStateImages.ImageSize.Width, imagesContainer.mediumStateImages.ImageSize.Height), "isStop");
                imagesContainer.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.FifthBitmap, imagesContainer.mediumStateImages.ImageSize.Width, imagesContainer.mediumStateImages.ImageSize.Height), "isMessage");
                imagesContainer.mediumAddStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.FourthBitmap, imagesContainer.mediumAddStateImages.ImageSize.Width, imagesContainer.mediumAddStateImages.ImageSize.Height), "AddStateImg2");
                imagesContainer.mediumAddStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.SecondBitmap, imagesContainer.mediumAddStateImages.ImageSize.Width, imagesContainer.mediumAddStateImages.ImageSize.Height), "AddStateImg1");
            }
            else
            {
                imagesContainer.mediumStateImages = prevMediumStateImages;
                imagesContainer.mediumAddStateImages = prevMediumAddStateImages;
            }

            // Обновление коллекций фоновых картинок и картинок переднего плана
            // ----------------------------------------------------------------
            // Updating of the background and foreground image collections
            uiShell.updateImageCollections(imagesContainer.backFolder, prevBackFolder, smallSize, prevSmallSize, ref imagesContainer.smallBackImages, prevSmallBackImages, mediumSize, prevMediumSize, ref imagesContainer.mediumBackImages, prevMediumBackImages, largeSize, prevLargeSize, ref imagesContainer.largeBackImages, prevLargeBackImages
                                         , new Dictionary<string, Image>() { { "noimg", ElementSelectorResource.FirstBitmap } }, false);
            uiShell.updateImageCollections(imagesContainer.foreFolder, prevForeFolder, smallSize, prevSmallSize, ref imagesContainer.smallForeImages, prevSmallForeImages, mediumSize, prevMediumSize, ref imagesContainer.mediumForeImages, prevMediumForeImages, largeSize, prevLargeSize, ref imagesContainer.largeForeImages, prevLargeForeImages
                                         , new Dictionary<string, Image>(), false);
        }

        public override void Close(IZennoDor shellProvider)
        {
            base.Close(shellProvider);

            if (((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels()[0] is ElementSelectorPanel panel)
            {
                // Закрытие форм редактирования
                // ----------------------------
                // Closing edit forms
                panel.HideEditForm();
                panel.ColumnsEditForm.Dispose();
                panel.GroupListEditor.Dispose();
                panel.virtualTreeEditForm.Dispose();
            }
        }

        public Guid GetCurrentGroupOrDriver(GarraTix.UI.IZennoDor shellProvider)
        {
            var guid = Guid.Empty;

            if (shellProvider.GetMyPanels()[0] is ElementSelectorPanel panel)
            {
                guid = panel.GetActiveElementId();
            }

            return guid;
        }

        /// <summary>
        /// Получить список идентификаторов выбранных устройств
        /// </summary>
        /// <returns>
        /// Список идентификаторов выбранных устройств или <c>null</c>,
        /// если панель модуля не найдена
        /// </returns>
        /// <param name="alphabetic">
        /// Сортировать список в алфавитном порядке/в порядке нумерации
        /// </param>
        public IEnumerable<Guid> GetSelectedDrivers(GarraTix.UI.IZennoDor shellProvider, bool alphabetic)
        {
            if (shellProvider.GetMyPanels()[0] is ElementSelectorPanel panel)
            {
                return panel.GetElementPelrimex(alphabetic);
            }

            return null;
        }

        public bool SetCurrentGroupOrDriver(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            return shellProvider.GetMyPanels()[0] is ElementSelectorPanel panel && panel.SelectElement(guid, SourceType.None);
        }

        public ViewProperties GetGroupOrDriverProps(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            return getProps(shellProvider, guid, null, getImagePropertiesList);
        }

        /// <summary>
        /// Получить свойства для дочерних элементов на панели окна просмотра
        /// </summary>
        /// <param name="shellProvider">
        /// Поставщик функциональности «ядра» AutoGRAPH<br />
        /// ---<br />
        /// Functionality provider of the AutoGRAPH "kernel"
        /// </param>
        /// <param name="guid">
        /// Идентификатор элемента, для дочерних которого запрашиваются свойства
        /// </param>
        /// <returns>
        /// Коллекция свойств дочерних устройств или <c>null</c>, если у элемента
        /// нет дочерних устройств
        /// </returns>
        public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            var groupInfo = shellProvider.GetElementNodeInfo(ElementType.Driver, guid);
            if (groupInfo is null || groupInfo.Children is null || groupInfo.Children.Length is 0)
                return null;

            var dict = new Dictionary<Guid, ViewProperties>();
            foreach (var a in groupInfo.Children.Where(e => e.Type == GroupNodeType.Element))
                dict.Add(a.GUID, getProps(shellProvider, a.GUID, null, getImagePropertiesList));

            if (dict.Count <= 0)
                return null;
            
            return dict;
        }

        public List<ImageProperties> getImagePropertiesList(IZennoDor shellProvider,
                                                            IAutoGRAPHSettings[] grpComSettings,
                                                            OnlineInfo onlineInfo, MainImageProps mainImage)
        {
            // Коллекции картинок модуля
            // -------------------------
            // Image collections of the module
            var imagesCollections = ((GarraTix.UI.IZennoDor)shellProvider).GetModuleImages(ElementType.Driver);

            var settings = (BackForeImagesSettings)grpComSettings[0];
            var onlineParams = onlineInfo is { } ? onlineInfo.finalParams : null;
            var noOnlineInfo = onlineInfo == null;
            var imagePropertiesCollection = new List<ImageProperties>();

            // Добавление фоновых картинок
            // ---------------------------
            // Adding of the background images
            if (settings.backgroundImages is { })
            {
                foreach (var backImage in settings.backgroundImages)
                {
                    ImageExtenders.addImageProperties(imagePropertiesCollection, backImage, onlineParams, noOnlineInfo, imagesContainer.largeBackImages.Images);
                }
            }

            // Добавление главной картинки
            // ---------------------------
            // Adding of the main image
            ImageExtenders.addImageProperties(imagePropertiesCollection, mainImage, onlineParams, true, imagesCollections[2].Images);

            // Добавление картинок переднего плана
            // -----------------------------------
            // Adding of the foreground images
            if (settings.foregroundImages is { })
            {
                foreach (var foreImage in settings.foregroundImages)
                {
                    ImageExtenders.addImageProperties(imagePropertiesCollection, foreImage, onlineParams, noOnlineInfo, imagesContainer.largeForeImages.Images);
                }
            }

            if (imagePropertiesCollection.Count == 0)
            {
                imagePropertiesCollection.Add(new GarraTix.UI.ImageProperties(imagesCollections[2].Images[string.Empty], string.Empty, false, 100, Color.FromArgb(0)));
            }
            return imagePropertiesCollection;
        }

        /// <summary>
        /// Сформировать свойства устройства для окна просмотра
        /// ---------------------------------------------------
        /// Build the device properties for the viewing window
        /// </summary>
        private ViewProperties getProps(GarraTix.UI.IZennoDor shellProvider, Guid guid, OnlineInfo onlineInfo,
                                        Func<IZennoDor, IAutoGRAPHSettings[], OnlineInfo, MainImageProps, List<ImageProperties>> getImages)
        {
            var baseShell = (IZennoDor)shellProvider;

            var settings = baseShell.GetMySettings(SettingsType.GroupCommon, ElementType.Driver, guid, InheritType.Inherit);
            if (settings == null || settings.Length < 2)
                return null;

            var mainImage = baseShell.GetImageProps(ElementType.Driver, guid);
            if (mainImage == null)
                return null;

            var colouringSettings = (CursorColouringSettings)settings[1];
            var onlineParams = onlineInfo is { } ? onlineInfo.finalParams : null;
            var images = getImages(baseShell, settings, onlineInfo, mainImage);
            var coloring = colouringSettings.cursorColoring;
            var color = Color.FromArgb(coloring.defaultColor);

            // Вычисление цвета по онлайн-параметрам
            // -------------------------------------
            // Calculating of the color by the online parameters
            if (onlineParams is { })
            {
                var separator = ResourceStrings.DecryptString("", 59733);

                switch (coloring.definedBy)
                {
                    case ColorDefinedBy.Conditions:
                        if (coloring.fewColors is { })
                        {
                            foreach (var condition in coloring.fewColors)
                            {
                                if (condition is null || string.IsNullOrWhiteSpace(condition.parameter))
                                    continue;

                                if (!onlineParams.TryGetValue(condition.parameter + separator + AddValueType.Calculated.ToString(), out var conditionValue)
                                    && !onlineParams.TryGetValue(condition.parameter + separator + AddValueType.Value.ToString(), out conditionValue))
                                    continue;

                                if (conditionValue is DateTime || conditionValue is Image)
                                    continue;

                                if (CompareOperations.compare[(int)condition.oper](ArrayOperations.convertValueToDouble(conditionValue), condition.value))
                                {
                                    color = Color.FromArgb(condition.color);
                                    break;
                                }
                            }
                        }
                        break;

                    case ColorDefinedBy.Status:
                        if (onlineInfo is { } && onlineInfo.finalStatuses is { } && coloring.parameter is { })
                        {
                            if (onlineInfo.finalStatuses.TryGetValue(coloring.parameter + separator + AddValueType.Calculated.ToString(), out var status)
                                || onlineInfo.finalStatuses.TryGetValue(coloring.parameter + separator + AddValueType.Value.ToString(), out status))
                            {
                                color = Color.FromArgb(status.color);
                            }
                        }
                        break;

                    case ColorDefinedBy.Gradient:
                        if (coloring.oneColors is { } && coloring.oneColors.Length != 0)
                        {
                            if (onlineParams.TryGetValue(coloring.parameter + separator + AddValueType.Calculated.ToString(), out var gradientValue)
                                || onlineParams.TryGetValue(coloring.parameter + separator + AddValueType.Value.ToString(), out gradientValue))
                            {
                                if (!(gradientValue is DateTime) && !(gradientValue is Image))
                                {
                                    var doubleValue = ArrayOperations.convertValueToDouble(gradientValue);
                                    if (!double.IsNaN(doubleValue) && !double.IsInfinity(doubleValue))
                                    {
                                        color = ArrayOperations.gradient(doubleValue, coloring.oneColors.OrderBy(c => c.value).ToArray());
                                    }
                                }
                            }
                        }
                        break;
                }
            }

            var property = new RegistryProperty(ResourceStrings.DecryptString("", 63580));
            baseShell.PropertiesRegistry.GetProps(ElementType.Driver, guid, false, new RegistryProperty[] { property }, default(DateTime));

            return new ViewProperties(TimeZoneInfo.Local, property.value, null, 0d, false, color, images.ToArray());
        }
    }
}
