/*
 * Serves as the UI half of the implement selector. It builds the element-selector panel and option
 * sheet for the shell, and it reacts to settings changes by rebuilding the state and
 * background/foreground image collections kept in a private ImagesContainer, then refreshing that
 * panel. Queries about the selected group or implement are answered by reading the first control
 * returned by GetMyPanels. View properties flow through GetGroupOrElementProps, which reads two
 * settings objects, delegates the image list to getImagePropertiesList and picks a cursor color
 * from live parameters. The large back/fore collections that getImagePropertiesList reads are only
 * assigned inside UpdateImages, so that method has to have run first.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Extenders;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.ElementSelector
{
    /// <summary>
    /// Adds the shell-facing UI contracts on top of the non-UI selector base, whose FireChanges and
    /// Close it overrides.
    /// </summary>
    public sealed class ImplementSelector : global::ZennoDor.Modules.ElementSelector.ImplementSelector, GarraTix.UI.IImplementSelector, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule
    {
        /// <summary>
        /// Shared state: UpdateImages writes it, FireChanges hands it to the panel, and
        /// getImagePropertiesList reads its large collections; it also keeps the previous
        /// collections so the next update can compare sizes.
        /// </summary>
        private ImagesContainer imagesContainer = new ImagesContainer();

        /// <summary>
        /// Server log notifications are accepted and ignored by this module.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, global::GarraTix.UI.ServerLog serverLog, HostSetting host, Guid id) { }

        /// <summary>
        /// Returns a single panel for Panel settings and a single option sheet for ModIndOpt when
        /// the element is Module; every other combination yields null.
        /// </summary>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            switch (type)
            {
                case SettingsType.Panel:
                    ElementSelectorPanel elementSelectorPanel = new ElementSelectorPanel(ElementType.Implement);
                    elementSelectorPanel.Shell = baseShellProvider;
                    // modIndSettingsObject is expected to be an IAutoGRAPHSettings array whose
                    // first entry is ModIndSettings; an entry of another type becomes null through
                    // the as cast, while a non-array object throws at the explicit cast.
                    elementSelectorPanel.ApplySettings(modIndSettingsObject != null ? ((IAutoGRAPHSettings[])modIndSettingsObject)[0] as ModIndSettings : null);
                    return new ElementSelectorPanel[] { elementSelectorPanel };
                case SettingsType.ModIndOpt:
                    if (element != ElementType.Module)
                        return null;
                    return new ElementSelectorModIndOptSheet[] { new ElementSelectorModIndOptSheet(ElementType.Implement) };
            }
            return null;
        }

        /// <summary>
        /// The order matters: images are rebuilt first so the tree refresh receives the updated
        /// imagesContainer, then sources are invalidated for Cashier changes, and the properties
        /// menu is rebuilt last only for ComOptAdd or Label changes.
        /// </summary>
        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // ModCom triggers the image rebuild only for module-level changes, while ModComAdd
            // triggers it for any element type.
            bool isComSettings = element == ElementType.Module && ((Enum)types).HasFlag(SettingsType.ModCom);
            if (isComSettings || ((Enum)types).HasFlag(SettingsType.ModComAdd))
            {
                IAutoGRAPHSettings[] prevComSettings = previousSettings.getMyPrevSettings(SettingsType.ModCom, ElementType.Module, default, InheritType.All);
                // When prevComSettings is null, the lifted comparison null >= 1 is false, so
                // prevComSetting becomes null and UpdateImages skips its snapshot of old
                // collections.
                ModComSettings prevComSetting = prevComSettings?.Length >= 1 ? prevComSettings[0] as ModComSettings : null;
                UpdateImages(shellProvider, ElementType.Implement, prevComSetting);
            }
            ModuleControl[] moduleControls = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            // The refresh runs only when the first control really is an ElementSelectorPanel,
            // since GetMyPanels may return nothing.
            if (moduleControls != null && moduleControls.Length != 0 && moduleControls[0] is ElementSelectorPanel)
                ((ElementSelectorPanel)moduleControls[0]).RefreshElementTree(types, element, shellProvider, imagesContainer, false, false, senderGuid, false);

            if (((Enum)types).HasFlag(SettingsType.Cashier))
                ((GarraTix.UI.IZennoDor)shellProvider).ImplementSelector.InvalidSources(SourceChangeType.NameFilter, senderGuid);
            // Without ComOptAdd or Label in the flags nothing more is done.
            if (!((Enum)types).HasFlag(SettingsType.ComOptAdd) && !((Enum)types).HasFlag(SettingsType.Label))
                return;
            // Uses the same first control as the tree refresh and rebuilds its properties menu
            // when it is an ElementSelectorPanel.
            ElementSelectorPanel modIndOptSheet = moduleControls?[0] as ElementSelectorPanel;
            if (modIndOptSheet != null)
                modIndOptSheet.RebuildPropertiesMenu(shellProvider);
        }

        /// <summary>
        /// Snapshots the current container, rebuilds the medium state images only when the medium
        /// size changed, and hands the background and foreground collections to the shell's
        /// updateImageCollections, which receives the container fields by ref so it can replace
        /// them.
        /// </summary>
        public void UpdateImages(GarraTix.IZennoDor shellProvider, ElementType elementType, ModComSettings prevComSettings)
        {
            GarraTix.Extenders.ImageCollection[] oldImages = ((GarraTix.UI.IZennoDor)shellProvider).GetModuleImages(elementType);
            // Without module images for this element type, the container is left untouched.
            if (oldImages == null)
                return;
            GarraTix.Extenders.ImageCollection oldMediumStateImages = null, oldMediumAddStateImages = null;
            string oldBackImgFolder = null, oldForeImgFolder = null;
            GarraTix.Extenders.ImageCollection oldSmallBackImages = null, oldMediumBackImages = null, oldLargeBackImages = null;
            GarraTix.Extenders.ImageCollection oldSmallForeImages = null, oldMediumForeImages = null, oldLargeForeImages = null;
            Size oldSmallBack = Size.Empty, oldMediumBack = Size.Empty, oldLargeBack = Size.Empty;
            // With no previous settings, all old values stay null or Size.Empty, so any nonzero
            // medium size counts as changed; for example, a 32x32 medium size differs from
            // Size.Empty and forces a full rebuild.
            if (prevComSettings != null)
            {
                oldMediumStateImages = imagesContainer.mediumStateImages;
                oldMediumAddStateImages = imagesContainer.mediumAddStateImages;
                oldBackImgFolder = imagesContainer.backFolder;
                oldForeImgFolder = imagesContainer.foreFolder;
                oldSmallBackImages = imagesContainer.smallBackImages;
                oldMediumBackImages = imagesContainer.mediumBackImages;
                oldLargeBackImages = imagesContainer.largeBackImages;
                oldSmallForeImages = imagesContainer.smallForeImages;
                oldMediumForeImages = imagesContainer.mediumForeImages;
                oldLargeForeImages = imagesContainer.largeForeImages;
                if (oldSmallBackImages != null)
                    oldSmallBack = oldSmallBackImages.ImageSize;
                if (oldMediumBackImages != null)
                    oldMediumBack = oldMediumBackImages.ImageSize;
                if (oldLargeBackImages != null)
                    oldLargeBack = oldLargeBackImages.ImageSize;
            }
            // Despite the old prefixes, these are the current small, medium and large module image
            // sizes, read from indices 0, 1 and 2, so at least three collections are required.
            Size size = oldImages[0].ImageSize, oldMediumImageSize = oldImages[1].ImageSize, oldLargeImageSize = oldImages[2].ImageSize;
            // The medium module size is compared with the previous medium background size, not
            // with the previous state image size.
            if (oldMediumImageSize != oldMediumBack)
            {
                // State images are half as wide as they are tall, while add-state images are
                // square; a medium height of 32 gives 16x32 and 32x32, and the medium width is
                // ignored.
                imagesContainer.mediumStateImages = new GarraTix.Extenders.ImageCollection(false)
                { ImageSize = new Size(oldMediumImageSize.Height / 2, oldMediumImageSize.Height) };
                imagesContainer.mediumAddStateImages = new GarraTix.Extenders.ImageCollection(false)
                { ImageSize = new Size(oldMediumImageSize.Height, oldMediumImageSize.Height) };
                // Three bitmaps go into the state collection and two into the add-state
                // collection, each resized to its collection's image size and stored under a key
                // taken from the resource strings.
                imagesContainer.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.SixthBitmap, imagesContainer.mediumStateImages.ImageSize.Width, imagesContainer.mediumStateImages.ImageSize.Height), global::ResourceStrings.Decrypt("", 59722));
                imagesContainer.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.SeventhBitmap, imagesContainer.mediumStateImages.ImageSize.Width, imagesContainer.mediumStateImages.ImageSize.Height), global::ResourceStrings.Decrypt("", 59289));
                imagesContainer.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.FifthBitmap, imagesContainer.mediumStateImages.ImageSize.Width, imagesContainer.mediumStateImages.ImageSize.Height), global::ResourceStrings.Decrypt("", 60165));
                imagesContainer.mediumAddStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.FourthBitmap, imagesContainer.mediumAddStateImages.ImageSize.Width, imagesContainer.mediumAddStateImages.ImageSize.Height), global::ResourceStrings.Decrypt("", 59396));
                imagesContainer.mediumAddStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.SecondBitmap, imagesContainer.mediumAddStateImages.ImageSize.Width, imagesContainer.mediumAddStateImages.ImageSize.Height), global::ResourceStrings.Decrypt("", 61117));
            }
            else
            {
                // When the size is unchanged, the snapshot is restored; both values are null if no
                // previous settings were given.
                imagesContainer.mediumStateImages = oldMediumStateImages;
                imagesContainer.mediumAddStateImages = oldMediumAddStateImages;
            }
            ((GarraTix.UI.IZennoDor)shellProvider).updateImageCollections(imagesContainer.backFolder, oldBackImgFolder, size, oldSmallBack, ref imagesContainer.smallBackImages, oldSmallBackImages, oldMediumImageSize, oldMediumBack, ref imagesContainer.mediumBackImages, oldMediumBackImages, oldLargeImageSize, oldLargeBack, ref imagesContainer.largeBackImages, oldLargeBackImages, new Dictionary<string, Image> { { global::ResourceStrings.Decrypt("", 58210), ElementSelectorResource.FirstBitmap } }, false);
            ((GarraTix.UI.IZennoDor)shellProvider).updateImageCollections(imagesContainer.foreFolder, oldForeImgFolder, size, oldSmallBack, ref imagesContainer.smallForeImages, oldSmallForeImages, oldMediumImageSize, oldMediumBack, ref imagesContainer.mediumForeImages, oldMediumForeImages, oldLargeImageSize, oldLargeBack, ref imagesContainer.largeForeImages, oldLargeForeImages, new Dictionary<string, Image>(), false);
        }

        /// <summary>
        /// Runs the base close first, then hides the edit form and disposes the panel's column,
        /// group and tree editors.
        /// </summary>
        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            base.Close(shellProvider);
            ElementSelectorPanel panel = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels()[0] as ElementSelectorPanel;
            if (panel == null)
                return;
            panel.HideEditForm();
            panel.ColumnsEditForm.Dispose();
            panel.GroupEditor.Dispose();
            panel.TreeEditor.Dispose();
        }

        /// <summary>
        /// Returns Guid.Empty when the first control is not an ElementSelectorPanel.
        /// </summary>
        public Guid GetCurrentGroupOrImplement(GarraTix.UI.IZennoDor shellProvider)
        {
            Guid guid = Guid.Empty;
            ModuleControl[] moduleControls = shellProvider.GetMyPanels();
            if (moduleControls[0] is ElementSelectorPanel)
                guid = ((ElementSelectorPanel)moduleControls[0]).GetSelectedGuid();
            return guid;
        }

        /// <summary>
        /// Passes the alphabetic flag to the panel's ordering method and returns null when the
        /// first control is not an ElementSelectorPanel.
        /// </summary>
        public IEnumerable<Guid> GetSelectedImplements(GarraTix.UI.IZennoDor shellProvider, bool alphabetic)
        {
            ModuleControl[] moduleControls = shellProvider.GetMyPanels();
            if (moduleControls[0] is ElementSelectorPanel)
                return ((ElementSelectorPanel)moduleControls[0]).GetOrderedElementPelrimex(alphabetic);
            return null;
        }

        /// <summary>
        /// Returns false when there is no ElementSelectorPanel or when the panel cannot select the
        /// node in the main implement tree.
        /// </summary>
        public bool SetCurrentGroupOrImplement(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            ModuleControl[] moduleControls = shellProvider.GetMyPanels();
            return moduleControls[0] is ElementSelectorPanel && ((ElementSelectorPanel)moduleControls[0]).TrySelectNode(guid, SourceType.MainImplementTree);
        }

        /// <summary>
        /// No online info is passed, so the cursor keeps its default color and the background and
        /// foreground images are built with onlyMain set.
        /// </summary>
        public ViewProperties GetGroupOrImplementProps(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            return GetGroupOrElementProps(shellProvider, guid, null, getImagePropertiesList);
        }

        /// <summary>
        /// Only Category children are included, and null is returned rather than an empty
        /// dictionary when there are no such children; duplicate child GUIDs would make Add throw.
        /// </summary>
        public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            GroupOrElementInfo node = ((GarraTix.IZennoDor)shellProvider).GetElementNodeInfo(ElementType.Implement, guid);
            if (node == null || node.Children == null || node.Children.Length == 0)
                return null;
            Dictionary<Guid, ViewProperties> guidProps = new Dictionary<Guid, ViewProperties>();
            foreach (var child in node.Children.Where(e => e.Type == GroupNodeType.Category))
            {
                // Each child is evaluated with null online info, so every entry gets the default
                // cursor color and main-only images.
                OnlineInfo OnlineInfo = null;
                guidProps.Add(child.GUID, GetGroupOrElementProps(shellProvider, child.GUID, OnlineInfo, getImagePropertiesList));
            }
            if (guidProps.Count <= 0)
                return null;
            return guidProps;
        }

        /// <summary>
        /// Builds the image layers in the order background, main, foreground, all drawn from large
        /// collections; grpComSettings[0] must be a BackForeImagesSettings or the cast throws.
        /// </summary>
        public List<GarraTix.ImageProperties> getImagePropertiesList(GarraTix.IZennoDor shellProvider, IAutoGRAPHSettings[] grpComSettings, OnlineInfo onlineInfo, MainImageProps mainImage)
        {
            bool onlyMain;
            List<GarraTix.ImageProperties> imgs;
            GarraTix.Extenders.ImageCollection[] imagesArray = ((GarraTix.UI.IZennoDor)shellProvider).GetModuleImages(ElementType.Implement);
            BackForeImagesSettings backForeImagesSetting = (BackForeImagesSettings)grpComSettings[0];
            // onlyMain is true exactly when no live data is available; it is handed to
            // addImageProperties for the background and foreground entries.
            onlyMain = onlineInfo == null;
            SortedDictionary<string, object> getSortDict = onlineInfo != null ? (SortedDictionary<string, object>)onlineInfo.finalParams : null;
            imgs = new List<GarraTix.ImageProperties>();

            if (backForeImagesSetting.backgroundImages != null)
            {
                ElementImageProps[] backImages = backForeImagesSetting.backgroundImages;
                for (int i = 0; i < backImages.Length; i++)
                {
                    ElementImageProps curBackImage = backImages[i];
                    imgs.addImageProperties(curBackImage, getSortDict, onlyMain, imagesContainer.largeBackImages.Images);
                }
            }
            // The main image is always added with onlyMain true and looked up in the module's
            // large collection at index 2.
            imgs.addImageProperties(mainImage, getSortDict, true, imagesArray[2].Images);
            if (backForeImagesSetting.foregroundImages != null)
            {
                ElementImageProps[] foreImages = backForeImagesSetting.foregroundImages;
                for (int i = 0; i < foreImages.Length; i++)
                {
                    ElementImageProps curForeImage = foreImages[i];
                    imgs.addImageProperties(curForeImage, getSortDict, onlyMain, imagesContainer.largeForeImages.Images);
                }
            }
            // If nothing was added, the fallback is the large-collection entry keyed by the empty
            // string, with 100 and a fully transparent Color.FromArgb(0).
            if (imgs.Count == 0)
                imgs.Add(new GarraTix.UI.ImageProperties(imagesArray[2].Images[String.Empty], String.Empty, false, 100, Color.FromArgb(0)));
            return imgs;
        }

        /// <summary>
        /// Requires at least two ModInfoTitle settings, where [0] is the back/fore settings and [1]
        /// the cursor colouring, plus a main image; otherwise it returns null. The cursor color
        /// starts at the default and changes only when online parameters exist.
        /// </summary>
        private ViewProperties GetGroupOrElementProps(GarraTix.UI.IZennoDor shellProvider, Guid guid, OnlineInfo onlineInfo, Func<GarraTix.IZennoDor, IAutoGRAPHSettings[], OnlineInfo, MainImageProps, List<GarraTix.ImageProperties>> getImgProps)
        {
            IAutoGRAPHSettings[] moduleSettings = shellProvider.GetMySettings(SettingsType.ModInfoTitle, ElementType.Implement, guid, InheritType.All);
            if (moduleSettings == null || moduleSettings.Length < 2)
                return null;
            MainImageProps mainImage = shellProvider.GetImageProps(ElementType.Implement, guid);
            if (mainImage == null)
                return null;
            var backForeSetting = (BackForeImagesSettings)moduleSettings[0];
            var cursorColouringSettings = (CursorColouringSettings)moduleSettings[1];
            SortedDictionary<string, object> getSortDict = onlineInfo != null ? (SortedDictionary<string, object>)onlineInfo.finalParams : null;
            List<GarraTix.ImageProperties> imgs = getImgProps(shellProvider, moduleSettings, onlineInfo, mainImage);
            var coloring = cursorColouringSettings.cursorColoring;
            Color cursorColor = Color.FromArgb(coloring.defaultColor);
            if (getSortDict != null)
            {
                switch (coloring.definedBy)
                {
                    // DevParams: the conditions are checked in array order, and the first one
                    // whose value exists, is neither DateTime nor Image, and passes its comparison
                    // sets the color; the inner break stops the loop there.
                    case ColorDefinedBy.DevParams:
                        if (coloring.fewColors == null)
                            break;
                        ColorConditionProps[] cfg = coloring.fewColors;
                        for (int idx = 0; idx < cfg.Length; idx++)
                        {
                            var curCursoredParam = cfg[idx];
                            if (curCursoredParam != null && !string.IsNullOrWhiteSpace(curCursoredParam.parameter))
                            {
                                // The lookup key is the parameter name, a separator and the value
                                // type name, with the String variant tried before Double; the
                                // operator enum value indexes into CompareOperations.compare.
                                if ((getSortDict.TryGetValue(curCursoredParam.parameter + global::ResourceStrings.Decrypt("", 57787) + AddValueType.String.ToString(), out object prevValue) || getSortDict.TryGetValue(curCursoredParam.parameter + global::ResourceStrings.Decrypt("", 57787) + AddValueType.Double.ToString(), out prevValue)) && !(prevValue is DateTime) && !(prevValue is Image) && CompareOperations.compare[(int)curCursoredParam.oper](prevValue.convertValueToDouble(), curCursoredParam.value))
                                {
                                    cursorColor = Color.FromArgb(curCursoredParam.color);
                                    break;
                                }
                            }
                        }
                        break;
                    // States: the color comes from the status map rather than from the parameter
                    // values, and it needs both finalStatuses and a parameter name.
                    case ColorDefinedBy.States:
                        if (onlineInfo == null || onlineInfo.finalStatuses == null || coloring.parameter == null)
                            break;
                        DevSwitchPrmStatusInfo statusInfo = null;
                        if ((onlineInfo.finalStatuses.TryGetValue(coloring.parameter + global::ResourceStrings.Decrypt("", 57787) + AddValueType.String.ToString(), out statusInfo) || onlineInfo.finalStatuses.TryGetValue(coloring.parameter + global::ResourceStrings.Decrypt("", 57787) + AddValueType.Double.ToString(), out statusInfo)))
                        {
                            cursorColor = Color.FromArgb(statusInfo.color);
                        }
                        break;
                    // Range: the value is mapped onto a gradient of color points, and a NaN or
                    // infinite value leaves the default color.
                    case ColorDefinedBy.Range:
                        if (coloring.oneColors == null || coloring.oneColors.Length == 0)
                            break;
                        object value = null;
                        if ((getSortDict.TryGetValue(coloring.parameter + global::ResourceStrings.Decrypt("", 57787) + AddValueType.String.ToString(), out value) || getSortDict.TryGetValue(coloring.parameter + global::ResourceStrings.Decrypt("", 57787) + AddValueType.Double.ToString(), out value)) && !(value is DateTime) && !(value is Image))
                        {
                            double val = value.convertValueToDouble();
                            if (!double.IsNaN(val) && !double.IsInfinity(val))
                                cursorColor = ArrayOperations.gradient(val, coloring.oneColors.OrderBy(e => e.value).ToArray());
                        }
                        break;
                }
            }
            // Reads one registry property for this guid; its value becomes the second
            // ViewProperties argument, together with the local time zone, the chosen cursor color
            // and the images.
            var tpm = new RegistryProperty(global::ResourceStrings.Decrypt("", 62418));
            shellProvider.PropertiesRegistry.GetProps(ElementType.Implement, guid, false, new RegistryProperty[] { tpm });
            return new ViewProperties(TimeZoneInfo.Local, tpm.value, null, 0, false, cursorColor, imgs.ToArray());
        }
    }
}
