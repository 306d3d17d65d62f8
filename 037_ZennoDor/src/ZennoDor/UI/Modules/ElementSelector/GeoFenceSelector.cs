/*
 * Supplies the image sets, selection access and per-element display properties for the geofence
 * element selector panel. FireChanges reacts to settings notifications. It rebuilds the shared
 * image container through UpdateImages, refreshes the panel's element tree with that container,
 * and rebuilds its properties menu. The public getters reach the panel through the shell's first
 * module panel. GetViewProperties combines the layered image list from getImagePropertiesList with
 * a colour picked from the element's cursor-colouring settings and any live parameter values.
 * getImagePropertiesList reads the large background and foreground collections, so UpdateImages
 * must have filled the container before it runs.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.Modules.ElementSelector.STdevExpress;
using System.Collections;
using static ZennoDor.UI.Extenders.ImageExtenders;


namespace ZennoDor.UI.Modules.ElementSelector {
    /// <summary>
    /// Module class that the shell calls through the IAutoGRAPHModule interfaces and
    /// IGeoFenceSelector; every panel lookup here treats element 0 of GetMyPanels as the selector
    /// panel.
    /// </summary>
    public sealed class GeoFenceSelector : ZennoDor.Modules.ElementSelector.GeoFenceSelector, IGeoFenceSelector, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule {

        /// <summary>
        /// Image container shared across calls. UpdateImages replaces its collections, FireChanges
        /// hands it to the tree refresh, and getImagePropertiesList reads its large back and fore
        /// sets. The two folder fields are set only here; UpdateImages reads them and passes them
        /// by value.
        /// </summary>
        private ImagesContainer imagesContainer = new ImagesContainer() { backFolder = ResourceStrings.Decrypt("MHIZHFI`", 62522), foreFolder = ResourceStrings.Decrypt("MHIYHFIX", 62913) };

        /// <summary>
        /// Explicit interface implementation with an empty body, so server log entries reach this
        /// module and have no effect.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.UI.ServerLog log, HostSetting setting, Guid senderGuid) { }


        //Изменение настроек
        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid) {
            // Images are rebuilt only for a module-common change on the undefined element type, or
            // for any theme change. This check runs before the tree refresh below, so the tree is
            // drawn with the new images.
            if ((element == ElementType.UNDEFINED && types.HasFlag(SettingsType.MODULE_COMM)) || types.HasFlag(SettingsType.THEME)) {
                //Обновление изображений;
                ModComSettings prevComSettings = previousSettings.getMyPrevSettings(SettingsType.MODULE_COMM, ElementType.UNDEFINED, Guid.Empty, InheritType.INHERIT) is var array && array != null && array.Length >= 1
                    ? array[0] as ModComSettings
                    : null;
                // The previous module-common settings come from the first entry of the
                // previous-settings array. They are null when the array is null or empty or holds
                // another type, and UpdateImages then treats every size as new.
                UpdateImages(shellProvider, ElementType.GRAPH, prevComSettings);
            }

            // The panel array is fetched once and reused by the tree refresh and the menu rebuild
            // below.
            ModuleControl[] panels = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            // The tree is refreshed on every notification, whatever the flags are, whenever the
            // first panel is the selector panel.
            if (panels != null && panels.Length != 0 && panels[0] is ElementSelectorPanel) {
                (panels[0] as ElementSelectorPanel).RefreshElementTree(types, element, shellProvider, imagesContainer, false, false, senderGuid, false);
            }

            // Received-data changes invalidate the selector's sources and pass along the GUID of
            // the sender that caused them.
            if (types.HasFlag(SettingsType.RECEIVED))
                ((GarraTix.UI.IZennoDor)shellProvider).GeofenceSelector.InvalidSources(SourceChangeType.RECEIVED, senderGuid);

            // A Shortcut or PROPERTIES change means the panel's properties menu must be rebuilt
            // from the shell.
            if (types.HasFlag(SettingsType.Shortcut) || types.HasFlag(SettingsType.PROPERTIES)) {

                // The "as" cast yields null when panels is null or element 0 is another control
                // type, so the rebuild is then skipped.
                ElementSelectorPanel selectorPanel = (panels != null ? panels[0] : null) as ElementSelectorPanel;
                if (selectorPanel != null) {
                    selectorPanel.RebuildPropertiesMenu(shellProvider);
                }
            }
        }
        /// <summary>
        /// Rebuilds the container's collections to match the shell's current small, medium and
        /// large sizes. The old sizes and collections are handed to the shell so it can compare
        /// them with the new ones.
        /// </summary>
        public void UpdateImages(GarraTix.IZennoDor shellProvider, ElementType elementType, ModComSettings prevComSettings) {
            // Index 0 is small, 1 is medium and 2 is large in the shell's collections. Nothing
            // changes when the shell returns null.
            ImageCollection[] images = ((GarraTix.UI.IZennoDor)shellProvider).GetModuleImages(elementType);
            if (images == null)
                return;

            // These locals hold a snapshot of the container taken before any field is overwritten.
            // They stay null or Size.Empty when there are no previous settings.
            ImageCollection mediumStateImages = null;
            ImageCollection mediumAddStateImages = null;
            string backFolder = null;
            string foreFolder = null;
            ImageCollection smallBackImages = null;
            ImageCollection smallForeImages = null;
            ImageCollection mediumBackImages = null;
            ImageCollection mediumForeImages = null;
            ImageCollection largeBackImages = null;
            ImageCollection largeForeImages = null;
            Size prevSmallSize = Size.Empty;
            Size prevMediumSize = Size.Empty;
            Size prevLargeSize = Size.Empty;
            // The snapshot has to be taken here, because the two updateImageCollections calls at
            // the end write the new back and fore collections into the container fields by ref.
            // The previous sizes come from the back collections only, not from the fore or state
            // sets.
            if (prevComSettings != null) {
                //Запоминаем текущие коллекции изображений;
                mediumStateImages = imagesContainer.mediumStateImages;
                mediumAddStateImages = imagesContainer.mediumAddStateImages;
                backFolder = imagesContainer.backFolder;
                smallBackImages = imagesContainer.smallBackImages;
                mediumBackImages = imagesContainer.mediumBackImages;
                largeBackImages = imagesContainer.largeBackImages;
                foreFolder = imagesContainer.foreFolder;
                smallForeImages = imagesContainer.smallForeImages;
                mediumForeImages = imagesContainer.mediumForeImages;
                largeForeImages = imagesContainer.largeForeImages;
                // A missing collection leaves its previous size at Size.Empty, which never equals
                // a real size, so that tier is treated as changed.
                if (smallBackImages != null) {
                    prevSmallSize = smallBackImages.ImageSize;
                }
                if (mediumBackImages != null) {
                    prevMediumSize = mediumBackImages.ImageSize;
                }
                if (largeBackImages != null) {
                    prevLargeSize = largeBackImages.ImageSize;
                }
            }
            // With no previous settings every previous size is Size.Empty, so the medium state
            // images below are built for any nonzero medium size.
            Size smallSize = images[0].ImageSize;
            Size mediumSize = images[1].ImageSize;
            Size largeSize = images[2].ImageSize;
            // The state images depend only on the medium height. They are rebuilt only when the
            // medium size differs from the remembered medium back-image size.
            if (mediumSize != prevMediumSize) {
                // State icons are half as wide as they are tall. For example, a 24x24 medium size
                // gives 12x24 state images and 24x24 add-state images.
                imagesContainer.mediumStateImages = new ImageCollection(false) {
                    ImageSize = new Size(mediumSize.Height / 2, mediumSize.Height)
                };
                imagesContainer.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.SixthBitmap, imagesContainer.mediumStateImages.ImageSize.Width, imagesContainer.mediumStateImages.ImageSize.Height), ResourceStrings.Decrypt("", 58145));
                imagesContainer.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.SeventhBitmap, imagesContainer.mediumStateImages.ImageSize.Width, imagesContainer.mediumStateImages.ImageSize.Height), ResourceStrings.Decrypt("", 61163));
                imagesContainer.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.FifthBitmap, imagesContainer.mediumStateImages.ImageSize.Width, imagesContainer.mediumStateImages.ImageSize.Height), ResourceStrings.Decrypt("", 58084));
                // Add-state icons are square, with a side equal to the medium height, and hold two
                // bitmaps against the three state bitmaps above.
                imagesContainer.mediumAddStateImages = new ImageCollection(false) {
                    ImageSize = new Size(mediumSize.Height, mediumSize.Height)
                };
                imagesContainer.mediumAddStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.FourthBitmap, imagesContainer.mediumAddStateImages.ImageSize.Width, imagesContainer.mediumAddStateImages.ImageSize.Height), ResourceStrings.Decrypt("", 59620));
                imagesContainer.mediumAddStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.SecondBitmap, imagesContainer.mediumAddStateImages.ImageSize.Width, imagesContainer.mediumAddStateImages.ImageSize.Height), ResourceStrings.Decrypt("", 63462));
            }
            else {
                // The size is unchanged, so the snapshot collections are put back. These are the
                // same objects that were read above, or null when there were no previous settings.
                imagesContainer.mediumStateImages = mediumStateImages;
                imagesContainer.mediumAddStateImages = mediumAddStateImages;
            }
            ((GarraTix.UI.IZennoDor)shellProvider).updateImageCollections(imagesContainer.backFolder, backFolder, smallSize, prevSmallSize, ref imagesContainer.smallBackImages, smallBackImages, mediumSize, prevMediumSize, ref imagesContainer.mediumBackImages, mediumBackImages, largeSize, prevLargeSize, ref imagesContainer.largeBackImages, largeBackImages, new Dictionary<string, Image>() { { ResourceStrings.Decrypt("", 61301), ElementSelectorResource.FirstBitmap } }, false);
            ((GarraTix.UI.IZennoDor)shellProvider).updateImageCollections(imagesContainer.foreFolder, foreFolder, smallSize, prevSmallSize, ref imagesContainer.smallForeImages, smallForeImages, mediumSize, prevMediumSize, ref imagesContainer.mediumForeImages, mediumForeImages, largeSize, prevLargeSize, ref imagesContainer.largeForeImages, largeForeImages, new Dictionary<string, Image>(), false);
        }

        //Подготовка к закрытию модуля
        public override void Close(GarraTix.IZennoDor shellProvider) {
            // Panels are read fresh at close time rather than cached.
            ModuleControl[] controls = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            ElementSelectorPanel selectorPanel = (controls != null ? controls[0] : null) as ElementSelectorPanel;
            if (selectorPanel != null) {
                // The edit form is hidden before the column, group and tree editors it may use are
                // disposed.
                selectorPanel.HideEditForm();
                selectorPanel.ColumnsEditForm.Dispose();
                selectorPanel.GroupEditor.Dispose();
                selectorPanel.TreeEditor.Dispose();
            }
            // The base close runs last, after the panel's editors are released.
            base.Close(shellProvider);
        }

        /// <summary>
        /// Returns Guid.Empty when the first panel is not the selector panel. Otherwise it returns
        /// whatever GUID the panel reports as selected.
        /// </summary>
        public Guid GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellProvider) {
            Guid retID = Guid.Empty;
            ModuleControl[] controls = shellProvider.GetMyPanels();
            // The array is indexed without a length check, so the shell must return at least one
            // panel.
            if (controls[0] is ElementSelectorPanel)
                retID = (controls[0] as ElementSelectorPanel).GetSelectedGuid();
            return retID;
        }

        /// <summary>
        /// The returned order comes from the panel, and the alphabetic flag is passed straight
        /// through to it.
        /// </summary>
        public IEnumerable<Guid> GetSelectedGeoFences(GarraTix.UI.IZennoDor shellProvider, bool alphabetic) {

            ModuleControl[] controls = shellProvider.GetMyPanels();
            if (controls[0] is ElementSelectorPanel)
                return ((ElementSelectorPanel)controls[0]).GetOrderedElementPelrimex(alphabetic);

            // Callers get null, not an empty sequence, when no selector panel is present.
            return null;
        }

        /// <summary>
        /// Returns false without selecting anything unless the first panel is the selector panel.
        /// Otherwise it returns the panel's TrySelectNode result for the default SourceType.
        /// </summary>
        public bool SetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellProvider, Guid guid) {
            ModuleControl[] controls = shellProvider.GetMyPanels();
            return controls[0] is ElementSelectorPanel && ((ElementSelectorPanel)controls[0]).TrySelectNode(guid, default(SourceType));
        }

        /// <summary>
        /// No online info is passed, so the colour is always the settings' default colour and image
        /// effects stay allowed.
        /// </summary>
        public ViewProperties GetGroupOrGeoFenceProps(GarraTix.UI.IZennoDor shellProvider, Guid guid) {
            return GetViewProperties(shellProvider, guid, null, getImagePropertiesList);
        }


        /// <summary>Получить словарь свойств элементов группы, только ГФ</summary>
        /// <param name="shellProvider">Провайдер Серверной Части</param>
        /// <param name="guid">Идентификатор у группы, для которой набираем свойства элементов</param>
        /// <returns>Словарь где ключ Гуид элемента (только ГФ), значение ViewProperties свойств этого элемента</returns>
        public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(GarraTix.UI.IZennoDor shellProvider, Guid guid) {
            // Children are read from the GRAPH element tree. A missing group, or a group without
            // children, yields null.
            GroupOrElementInfo group = shellProvider.GetElementNodeInfo(ElementType.GRAPH, guid);
            if(group == null || group.Children == null || group.Children.Length <= 0)
                return null;

            Dictionary<Guid, ViewProperties> retDic = new Dictionary<Guid, ViewProperties>();
            // Only ELEMENT children are included and subgroups are skipped. Dictionary.Add raises
            // an exception if two children share a GUID.
            foreach (var item in group.Children.Where(e => e.Type == GroupNodeType.ELEMENT)) {
                // onlineInfo is always null here, so each child gets its default colour and no
                // live-parameter colouring.
                OnlineInfo onlineInfo = null;
                retDic.Add(item.GUID, GetViewProperties(shellProvider, item.GUID, onlineInfo, getImagePropertiesList));
            }

            // Returns null rather than an empty dictionary. A group that has children but no
            // ELEMENT children ends here.
            return retDic.Count > 0 ? retDic : null;
        }

        /// <summary>
        /// Получить список imageProperties, соответствующих состояниям метки
        /// </summary>
        public List<GarraTix.ImageProperties> getImagePropertiesList(GarraTix.IZennoDor shellProvider, IAutoGRAPHSettings[] grpComSettings, OnlineInfo onlineInfo, MainImageProps mainImage) {
            // Index 0 of the settings array must be the back/fore image settings;
            // GetViewProperties has already checked that the array has at least two entries.
            BackForeImagesSettings grpBFSettings = (BackForeImagesSettings)grpComSettings[0];
            // images[2] is the large collection and supplies the main image and the fallback
            // below.
            ImageCollection[] images = ((GarraTix.UI.IZennoDor)shellProvider).GetModuleImages(ElementType.GRAPH);

            List<GarraTix.ImageProperties> retList = new List<GarraTix.ImageProperties>();

            // Online info provides the animation parameters and also decides whether effects may
            // apply to the back and fore layers.
            SortedDictionary<string, object> animationParams = onlineInfo != null ? onlineInfo.finalParams : null;
            // Effects are allowed on the back and fore layers only when there is no online info.
            // The main image is always passed true.
            bool effectsAllowed = onlineInfo == null;

            //Добавляем противоположные изображения если явно указано для текущего состояния;
            if (grpBFSettings.backgroundImages != null) {
                // Background layers are added first, so they sit below the main image in the list.
                // They come from the container's large background set, which UpdateImages must
                // have built.
                foreach (ElementImageProps imgPropss in grpBFSettings.backgroundImages) {
                    addImageProperties(retList, imgPropss, animationParams, effectsAllowed, imagesContainer.largeBackImages.Images);
                }
            }

            //Добавляем основное изображение;
            addImageProperties(retList, mainImage, animationParams, true, images[2].Images);

            // Foreground layers are added after the main image, so the order is background, main
            // image, foreground.
            if (grpBFSettings.foregroundImages != null) {
                //Добавляем противоположные изображения если явно указано для текущего состояния;
                foreach (ElementImageProps imgPropss in grpBFSettings.foregroundImages) {
                    addImageProperties(retList, imgPropss, animationParams, effectsAllowed, imagesContainer.largeForeImages.Images);
                }
            }

            // When addImageProperties added nothing, the list falls back to the entry keyed by an
            // empty string in the large collection. That key must exist in it.
            if (retList.Count == 0) {
                retList.Add(new GarraTix.UI.ImageProperties(images[2].Images[string.Empty], string.Empty, false, 100, Color.FromArgb(0)));
            }

            return retList;
        }

        /// <summary>
        /// Builds the display properties for one element from its inherited module settings, its
        /// main image properties, optional online data and the shell's registry. The image-list
        /// builder is passed in as a delegate.
        /// </summary>
        private ViewProperties GetViewProperties(GarraTix.UI.IZennoDor shellProvider, Guid guid, OnlineInfo onlineInfo, Func<GarraTix.IZennoDor, IAutoGRAPHSettings[], OnlineInfo, MainImageProps, List<GarraTix.ImageProperties>> getImagePropertiesList) {
            // Index 0 must be BackForeImagesSettings and index 1 CursorColouringSettings. An array
            // shorter than two entries returns null before either cast.
            IAutoGRAPHSettings[] grpComSettings = shellProvider.GetMySettings(SettingsType.MODULE_SETTINGS, ElementType.GRAPH, guid, InheritType.INHERIT);
            if (grpComSettings == null || grpComSettings.Length < 2)
                return null;

            // A missing main image also returns null, so callers receive null for any element that
            // lacks these prerequisites.
            var mainImage = shellProvider.GetImageProps(ElementType.GRAPH, guid);
            if (mainImage == null)
                return null;

            var grpBFSettings = (BackForeImagesSettings)grpComSettings[0];
            var grpCCSettings = (CursorColouringSettings)grpComSettings[1];
            // A null onlineInfo gives null parameters, and the whole conditional colouring block
            // is then skipped.
            SortedDictionary<string, object> animationParams = (onlineInfo != null) ? onlineInfo.finalParams : null;
            // The image list is built before the colour is worked out, and it does not depend on
            // that colour.
            System.Collections.Generic.List<GarraTix.ImageProperties> retList = getImagePropertiesList(shellProvider, grpComSettings, onlineInfo, mainImage);

            ColoringSettings colorSettings = grpCCSettings.cursorColoring;
            // The default colour is used when there are no parameters or when no rule below
            // matches.
            Color targetColor = Color.FromArgb(colorSettings.defaultColor);

            //Цвет по условиям рассчитываем только при наличии параметров;
            if (animationParams != null) {

                // Each case leaves targetColor at its default whenever a lookup, a type check or a
                // condition fails.
                switch (colorSettings.definedBy) {

                    // Conditions are checked in array order and the first one that matches sets
                    // the colour. Null conditions, blank parameter IDs, missing parameters and
                    // DateTime or Image values are skipped.
                    case ColorDefinedBy.CONDITION:
                        //Проверяем есть ли условия;
                        if (colorSettings.fewColors == null)
                            break;

                        //Расшифровка условий проверки параметра относительно значения;
                        ColorConditionProps[] conditions = colorSettings.fewColors;

                        // For example, if conditions 0 and 2 would both match, the loop breaks at
                        // 0 and condition 2 is never tested.
                        int index = 0;
                        for (; index < conditions.Length; ++index) {
                            var cond = conditions[index];
                            if (cond == null)
                                continue;

                            //Пропускаем если ID параметра отсутствует;
                            if (string.IsNullOrWhiteSpace(cond.parameter))
                                continue;

                            object parValue;
                            // Keys are the parameter ID, the separator |/\| and the value-type
                            // name. The string-typed key is tried first and the numeric key
                            // second.
                            if (!animationParams.TryGetValue(cond.parameter + "|/\\|" + AddValueType.STRING_PARAMETER,
                            out parValue)
                                && !animationParams.TryGetValue(cond.parameter + "|/\\|" + AddValueType.NUMERIC_PARAMETER,
                                out parValue))
                                continue;

                            //Пропускаем если параметр не может быть представлен в числовом виде;
                            if (parValue is DateTime)
                                continue;
                            // The value is converted to double and tested with the comparison
                            // function indexed by the condition's operator.
                            if (parValue is System.Drawing.Image)
                                continue;

                            //Проверяем выполняется ли условие параметра и указанного значения;
                            if (!CompareOperations.compare[(int)cond.oper](ArrayOperations.convertValueToDouble(parValue), cond.value))
                                continue;

                            //Берем цвет из текущего условия;
                            targetColor = Color.FromArgb(cond.color);
                            // This break leaves the for loop, and the break after the loop leaves
                            // the switch.
                            break;
                        }
                        break;

                    // Takes the colour straight from a status entry. This needs online info with
                    // final statuses and a parameter name.
                    case ColorDefinedBy.STATE_PARAM:
                        //Проверяем наличие указания статуса из которого берем цвет;
                        if (onlineInfo == null || onlineInfo.finalStatuses == null || colorSettings.parameter == null)
                            break;

                        DevSwitchPrmStatusInfo statusInfo;
                        // The status lookup uses the same key format and string-then-numeric order
                        // as the parameter lookups.
                        if (!onlineInfo.finalStatuses.TryGetValue(colorSettings.parameter + "|/\\|" + AddValueType.STRING_PARAMETER,
                            out statusInfo)
                            && !onlineInfo.finalStatuses.TryGetValue(colorSettings.parameter + "|/\\|" + AddValueType.NUMERIC_PARAMETER,
                            out statusInfo)) {
                            break;
                        }

                        //Берем цвет из указанного статуса;
                        targetColor = Color.FromArgb(statusInfo.color);
                        break;

                    // Interpolates the colour from the parameter's numeric value. A missing
                    // parameter, a DateTime or Image value, NaN or infinity leaves the default
                    // colour.
                    case ColorDefinedBy.PARAM_VALUE:
                        //Проверяем указан ли параметр и сколько у нас условий;
                        if (colorSettings.oneColors == null || colorSettings.oneColors.Length == 0)
                            break;

                        // The lookup order is the same as in the CONDITION case: the string-typed
                        // key first, then the numeric one.
                        object parValua;
                        if (!animationParams.TryGetValue(colorSettings.parameter + "|/\\|" + AddValueType.STRING_PARAMETER,
                            out parValua)
                            && !animationParams.TryGetValue(colorSettings.parameter + "|/\\|" + AddValueType.NUMERIC_PARAMETER,
                            out parValua))
                            break;

                        //Пропускаем если параметр не может быть представлен в числовом виде;
                        if (parValua is DateTime || parValua is System.Drawing.Image)
                            break;

                        //Приводим к числу;
                        double parameterValue = ArrayOperations.convertValueToDouble(parValua);

                        //Пропускаем цвета если у нас невалидное значение параметра;
                        if (double.IsNaN(parameterValue) || double.IsInfinity(parameterValue))
                            break;

                        //Рассчитываем цвет в зависимости от указанных условий;
                        targetColor = ArrayOperations.gradient(parameterValue,
                        colorSettings.oneColors.OrderBy(e => e.value).ToArray());
                        // The colour stops are sorted ascending by value before they are passed to
                        // gradient. For example, stop values 50, 0 and 100 are passed as 0, 50 and
                        // 100.
                        break;
                }
            }

            //Запрашиваем параметры необходимые для переключения состояния цвета гц;
            var internalProp = new RegistryProperty("UI.Module.ElementSelector.GraphState");
            // The property object is passed to the registry for this element's GRAPH entry with a
            // default DateTime. Its value field is then read into the result.
            shellProvider.PropertiesRegistry.GetProps(ElementType.GRAPH, guid, false, new RegistryProperty[] { internalProp }, default(DateTime));

            // The result carries the local time zone, the registry value, the chosen colour and
            // the image layers in their built order.
            return new ViewProperties(TimeZoneInfo.Local, internalProp.value, null, 0, false,
                targetColor, retList.ToArray());
        }


    }
}
