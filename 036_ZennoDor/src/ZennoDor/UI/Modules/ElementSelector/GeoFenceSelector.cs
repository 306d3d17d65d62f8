/*
 * Supplies the geofence selector's user interface: it hands the shell a selector panel and a
 * settings sheet, rebuilds the image lists used to draw geofence nodes when host or operator
 * settings change, passes change notices on to its panel, and answers shell queries about the
 * current or checked geofences by asking the first panel the shell reports for it. View properties
 * for a geofence combine background, main and foreground images with a color chosen from its
 * cursor colouring settings. The imageCollections field is shared state: UpdateImages fills it,
 * FireChanges passes it to the panel, and getImagePropertiesList reads its large background and
 * foreground lists.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Extenders;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Extenders;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public sealed class GeoFenceSelector : global::ZennoDor.Modules.ElementSelector.GeoFenceSelector, GarraTix.UI.IGeoFenceSelector, GarraTix.UI.IAutoGRAPHModule
    {
        /// <summary>
        /// The two folder names are passed to updateImageCollections as the image sources; the
        /// collection members start unset and are filled by UpdateImages.
        /// </summary>
        ImagesContainer imageCollections = new ImagesContainer() { backFolder = "VehicleSelector_Back_SmallIcons_16_20", foreFolder = "VehicleSelector_ForeColor_SmallIcons_16_20" };

        public GeoFenceSelector() : base() 
        { 
        }

        /// <summary>
        /// Server log events are accepted and ignored by this module.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shell, GarraTix.ServerLog serverLog, HostSetting host, Guid senderGuid)
        {
        }

        // the selector's panel listing the geofences, and its own settings page (as its sibling selectors give theirs)
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            // Only the main and module-individual settings types produce controls; any other type,
            // or individual settings for an element other than the module, falls through to return
            // null.
            switch (type)
            {
                case SettingsType.ModuleMain:
                    var panel = new ElementSelectorPanel(ElementType.GeoFence);
                    panel.Shell = baseShellProvider;
                    // The indicator settings arrive as an IAutoGRAPHSettings array whose first
                    // entry is cast with "as", so a null object or an entry of another type
                    // applies null settings.
                    panel.ApplyIndicatorSettings(modIndSettingsObject is { } ? ((IAutoGRAPHSettings[])modIndSettingsObject)[0] as ModIndSettings : null);
                    return new ModuleControl[] { panel };
                case SettingsType.ModuleIndividual:
                    if (element == ElementType.Module)
                        return new ModuleControl[] { new ElementSelectorModIndOptSheet(ElementType.GeoFence) };
                    break;
            }
            return null;
        }

        #region ZennoDor.Modules.ElementSelector.GeoFenceSelector
        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // Images are rebuilt when host settings change at application level, or when operator
            // settings change for any element.
            if ((element == ElementType.Aplication && types.HasFlag(SettingsType.Host)) || types.HasFlag(SettingsType.TelecomOperators))
            {
                // Only whether the previous host settings exist matters to UpdateImages: non-null
                // makes it compare against the current collections, null makes it treat every size
                // as changed.
                IAutoGRAPHSettings[] comSettingsArray = previousSettings.getMyPrevSettings(SettingsType.Host, ElementType.Aplication, Guid.Empty, InheritType.Full);
                ModComSettings comSettings = comSettingsArray != null && comSettingsArray.Length >= 1 ? comSettingsArray[0] as ModComSettings : null;
                UpdateImages(shellProvider, ElementType.GeoFence, comSettings);
            }
            // Images are updated before this so the panel's FireChanges receives the rebuilt
            // imageCollections; only the first panel is notified, and only when it is an
            // ElementSelectorPanel.
            ModuleControl[] myPanels = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            if (myPanels != null && myPanels.Length != 0 && myPanels[0] is ElementSelectorPanel)
            {
                ((ElementSelectorPanel)myPanels[0]).FireChanges
                    (types, element, shellProvider, imageCollections, false, false, senderGuid, false);
            }
            // An inherit order change invalidates the sources through the shell's geofence
            // selector.
            if (types.HasFlag(SettingsType.InheritOrder))
                ((GarraTix.UI.IZennoDor)shellProvider).GeofenceSelector.InvalidSources(SourceChangeType.INHERIT_ORDER, senderGuid);
            // Opinion expressions and blocked conditions both feed the property menu, so a change
            // to either rebuilds it on the first panel.
            if (types.HasFlag(SettingsType.OpinionsExpression) || types.HasFlag(SettingsType.NonStandardBlockedConditions))
            {
                if (myPanels != null && myPanels.Length > 0)
                {
                    if (myPanels[0] is ElementSelectorPanel elementSelector)
                        elementSelector.BuildPropertyMenu(shellProvider);
                }
            }
        }
        /// <summary>
        /// Rebuilds the medium state image lists itself and has the shell refresh the small, medium
        /// and large background and foreground lists, each compared against the previous collection
        /// and size so unchanged sizes can keep existing images.
        /// </summary>
        public void UpdateImages(GarraTix.IZennoDor shellProvider, ElementType elementType, ModComSettings prevComSettings)
        {
            // The module image array is indexed 0, 1 and 2 below for the small, medium and large
            // sizes, so it is expected to hold at least three collections.
            ImageCollection[] modImages = ((GarraTix.UI.IZennoDor)shellProvider).GetModuleImages(elementType);
            if (modImages == null) return;
            ImageCollection[] images = modImages;
            ImageCollection stateImages = null, stateAddImages = null;
            ImageCollection smallBackImages = null, mediumBackImages = null, largeBackImages = null,
                smallForeImages = null, mediumForeImages = null, largeForeImages = null;
            string backFolder = null;
            string foreFolder = null;
            Size smallSize = Size.Empty, mediumSize = Size.Empty, largeSize = Size.Empty;
            // With previous settings, the current collections and their sizes become the
            // "previous" values; without them every previous value stays null or Size.Empty (0 by
            // 0), so any real size differs from it.
            if (prevComSettings != null)
            {
                stateImages = imageCollections.mediumStateImages;
                stateAddImages = imageCollections.mediumAddStateImages;
                backFolder = imageCollections.backFolder;
                smallBackImages = imageCollections.smallBackImages;
                mediumBackImages = imageCollections.mediumBackImages;
                largeBackImages = imageCollections.largeBackImages;
                foreFolder = imageCollections.foreFolder;
                smallForeImages = imageCollections.smallForeImages;
                mediumForeImages = imageCollections.mediumForeImages;
                largeForeImages = imageCollections.largeForeImages;
                if (smallBackImages != null)
                    smallSize = smallBackImages.ImageSize;
                if (mediumBackImages != null)
                    mediumSize = mediumBackImages.ImageSize;
                if (largeBackImages != null)
                    largeSize = largeBackImages.ImageSize;
            }
            var size16x16 = images[0].ImageSize;
            var size16x20 = images[1].ImageSize;
            var size20x20 = images[2].ImageSize;
            // State images are rebuilt only when the medium size differs from the previous medium
            // background size.
            if (size16x20 != mediumSize)
            {
                // State images are half as wide as the medium height and add-state images are
                // square: a medium height of 20 gives 10 by 20 state images and 20 by 20 add-state
                // images.
                imageCollections.mediumStateImages = new ImageCollection(false)
                { ImageSize = new Size(size16x20.Height / 2, size16x20.Height) };
                imageCollections.mediumAddStateImages = new ImageCollection(false)
                { ImageSize = new Size(size16x20.Height, size16x20.Height) };

                // Each bitmap is resized to the collection's size and stored under a key by which
                // the panel can look it up.
                imageCollections.mediumStateImages.AddImage(global::ZennoDor.UI.Extenders.ImageExtenders.Resize
                    (ElementSelectorResource.SixthBitmap, imageCollections.mediumStateImages.ImageSize.Width,
                    imageCollections.mediumStateImages.ImageSize.Height), "Location_Map");
                imageCollections.mediumStateImages.AddImage(global::ZennoDor.UI.Extenders.ImageExtenders.Resize
                    (ElementSelectorResource.SeventhBitmap, imageCollections.mediumStateImages.ImageSize.Width,
                    imageCollections.mediumStateImages.ImageSize.Height), "Location_Polygon");
                imageCollections.mediumStateImages.AddImage(global::ZennoDor.UI.Extenders.ImageExtenders.Resize
                    (ElementSelectorResource.FifthBitmap, imageCollections.mediumStateImages.ImageSize.Width,
                    imageCollections.mediumStateImages.ImageSize.Height), "Location_Polyline");

                // The add-state list gets two square images, sized from the same medium height.
                imageCollections.mediumAddStateImages.AddImage(global::ZennoDor.UI.Extenders.ImageExtenders.Resize
                    (ElementSelectorResource.FourthBitmap, imageCollections.mediumAddStateImages.ImageSize.Width,
                    imageCollections.mediumAddStateImages.ImageSize.Height), "Loc_Settings");
                imageCollections.mediumAddStateImages.AddImage(global::ZennoDor.UI.Extenders.ImageExtenders.Resize
                    (ElementSelectorResource.SecondBitmap, imageCollections.mediumAddStateImages.ImageSize.Width,
                    imageCollections.mediumAddStateImages.ImageSize.Height), "Location_AddPolygon");
            }
            else
            {
                // Sizes match, so the lists captured above are kept as they are.
                imageCollections.mediumStateImages = stateImages;
                imageCollections.mediumAddStateImages = stateAddImages;
            }
            ((GarraTix.UI.IZennoDor)shellProvider).updateImageCollections
                (imageCollections.backFolder, backFolder, size16x16, smallSize, ref imageCollections.smallBackImages,
                smallBackImages, size16x20, mediumSize, ref imageCollections.mediumBackImages, mediumBackImages,
                size20x20, largeSize, ref imageCollections.largeBackImages, largeBackImages, new Dictionary<string, Image>() { { "museum", ElementSelectorResource.FirstBitmap } }, false);
            ((GarraTix.UI.IZennoDor)shellProvider).updateImageCollections
                (imageCollections.foreFolder, foreFolder, size16x16, smallSize, ref imageCollections.smallForeImages,
                smallForeImages, size16x20, mediumSize, ref imageCollections.mediumForeImages, mediumForeImages,
                size20x20, largeSize, ref imageCollections.largeForeImages, largeForeImages, new Dictionary<string, Image>(), false);
        }
        /// <summary>
        /// Closes the module and then disposes the editor forms held by the first panel.
        /// </summary>
        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            // The base close runs before the panel's forms are hidden and disposed.
            base.Close(shellProvider);
            // Only the first panel is inspected, and the forms are disposed only when it is an
            // ElementSelectorPanel.
            if (((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels()[0] is ElementSelectorPanel panel)
            {
                panel.HideEditForm();
                panel.ColumnsEditForm.Dispose();
                panel.GroupListEditor.Dispose();
                panel.virtualTreeEditForm.Dispose();
            }
        }
        #region IGeoFenceSelector
        /// <summary>
        /// Returns the panel's active element id, or Guid.Empty when there is no panel list or its
        /// first entry is not an ElementSelectorPanel.
        /// </summary>
        public Guid GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellProvider)
        {
            var guid = Guid.Empty;
            ModuleControl[] modules = shellProvider.GetMyPanels();
            // As in the other queries, only the first panel entry is used.
            if (modules != null && modules[0] is ElementSelectorPanel selProvider) 
                guid = selProvider.GetActiveElementId();
            return guid;
        }
        /// <summary>
        /// Yields the panel's checked geofences, optionally in alphabetic order, or null when there
        /// is no usable panel.
        /// </summary>
        public IEnumerable<Guid> GetSelectedGeoFences(GarraTix.UI.IZennoDor shellProvider, bool alphabetic)
        {
            ModuleControl[] modules = shellProvider.GetMyPanels();
            if (modules != null && modules[0] is ElementSelectorPanel selProvider)
                return selProvider.GetElementPelrimex(alphabetic);
            return null;
        }
        // asked through the core interface (the core viewer provider a plug-in's panel uses): the checked geofences as above
        public override IEnumerable<Guid> GetSelectedGeoFences(GarraTix.IZennoDor shellProvider, bool alphabetic)
            => shellProvider is GarraTix.UI.IZennoDor shell ? GetSelectedGeoFences(shell, alphabetic) : base.GetSelectedGeoFences(shellProvider, alphabetic);
        /// <summary>
        /// Selects the given element in the panel as a normal-source selection; returns false when
        /// there is no usable panel.
        /// </summary>
        public bool SetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            ModuleControl[] modules = shellProvider.GetMyPanels();
            if (modules != null && modules[0] is ElementSelectorPanel selProvider)
                return selProvider.SelectElement(guid, SourceType.Normal);
            return false;
        }

        /// <summary>
        /// No online info is given, so getViewProperties has no parameters and the color stays the
        /// default from the colouring settings.
        /// </summary>
        public ViewProperties GetGroupOrGeoFenceProps(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            return getViewProperties(shellProvider, guid, null, getImagePropertiesList);
        }
        /// <summary>
        /// Builds view properties for the direct children of a group that are geofences; groups
        /// among the children are skipped.
        /// </summary>
        public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            GroupOrElementInfo groupOrElementInfo = shellProvider.GetElementNodeInfo(ElementType.GeoFence, guid);
            // A missing node, or one with no children, gives null rather than an empty dictionary.
            if (groupOrElementInfo == null || groupOrElementInfo.Children == null || groupOrElementInfo.Children.Length == 0)
                return null;
            var viewPropsDictionary = new Dictionary<Guid, ViewProperties>();
            // Each child's GUID becomes a key, paired with properties built the same way as for a
            // single geofence.
            foreach (var geoFenceInfo in groupOrElementInfo.Children.Where(e => e.Type == GroupNodeType.GeoFence))
                viewPropsDictionary.Add(geoFenceInfo.GUID, getViewProperties(shellProvider, geoFenceInfo.GUID, null, getImagePropertiesList));
            // Null is also returned when no child is a geofence.
            return viewPropsDictionary.Count > 0 ? viewPropsDictionary : null;
        }
        /// <summary>
        /// Layers the images in order: all background images first, then the main image, then all
        /// foreground images.
        /// </summary>
        public List<GarraTix.ImageProperties> getImagePropertiesList(GarraTix.IZennoDor shellProvider, IAutoGRAPHSettings[] grpComSettings, OnlineInfo onlineInfo, MainImageProps mainImage)
        {
            ImageCollection[] modImages = ((GarraTix.UI.IZennoDor)shellProvider).GetModuleImages(ElementType.GeoFence);
            // The first settings entry must be a BackForeImagesSettings, because the cast here is
            // direct.
            BackForeImagesSettings images = (BackForeImagesSettings)grpComSettings[0];
            // Without online info, supUser is true and parameters are null, so each image is added
            // without live parameter values.
            bool supUser = onlineInfo == null;
            SortedDictionary<string, object> parameters = onlineInfo != null ? onlineInfo.finalParams : null;

            var imagePropertyList = new List<GarraTix.ImageProperties>();
            if (images.backgroundImages != null)
            {
                foreach (var backImage in images.backgroundImages)
                    imagePropertyList.addImageProperties(backImage, parameters, supUser, imageCollections.largeBackImages.Images);
            }

            // The main image always uses the module's large image collection and always passes
            // true where the others pass supUser.
            imagePropertyList.addImageProperties(mainImage, parameters, true, modImages[2].Images);

            if (images.foregroundImages != null)
            {
                foreach (var foreImage in images.foregroundImages)
                    imagePropertyList.addImageProperties(foreImage, parameters, supUser, imageCollections.largeForeImages.Images);
            }
            // When nothing was added, a single entry is built from the large collection's image
            // keyed by the empty string, with a color of Color.FromArgb(0), which is fully
            // transparent.
            if (imagePropertyList.Count == 0)
                imagePropertyList.Add(new GarraTix.UI.ImageProperties(modImages[2].Images[string.Empty], string.Empty, false, 100, Color.FromArgb(0)));
            return imagePropertyList;
        }
        #endregion
        #region ZennoDor.Modules.ElementSelector.ElementSelectorPanel
        /// <summary>
        /// Combines the image layers from the given delegate with a color picked by the colouring
        /// mode, and returns null when settings or main image props are missing.
        /// </summary>
        private ViewProperties getViewProperties(GarraTix.UI.IZennoDor shellProvider, Guid guid, OnlineInfo onlineInfo, 
            Func<GarraTix.IZennoDor, IAutoGRAPHSettings[], OnlineInfo, MainImageProps, List<GarraTix.ImageProperties>> getImagePropertiesFunc)
        {
            IAutoGRAPHSettings[] comSettingsArray = shellProvider.GetMySettings(SettingsType.CursorColouring, ElementType.GeoFence, guid, InheritType.Full);
            // Two settings entries are needed: index 0 holds the images and index 1 the cursor
            // colouring.
            if (comSettingsArray == null || comSettingsArray.Length < 2)
                return null;
            MainImageProps mainImage = shellProvider.GetImageProps(ElementType.GeoFence, guid);
            if (mainImage == null)
                return null;
            var images = (BackForeImagesSettings)comSettingsArray[0];
            var colors = (CursorColouringSettings)comSettingsArray[1];
            SortedDictionary<string, object> parameters = onlineInfo != null ? onlineInfo.finalParams : null;
            // The delegate gets the whole settings array; getImagePropertiesList reads only its
            // first entry.
            var imagePropertyList = getImagePropertiesFunc(shellProvider, comSettingsArray, onlineInfo, mainImage);

            var colorSettings = colors.cursorColoring;
            // The default color stays unless a mode below finds a match.
            var color = Color.FromArgb(colorSettings.defaultColor);
            // Without online parameters every mode is skipped and the default color is used.
            if (parameters != null)
            {
                switch (colorSettings.definedBy)
                {
                    // Conditions are tried in array order and the first one that matches sets the
                    // color; the break leaves the loop, so later conditions are never checked.
                    case ColorDefinedBy.Few:
                        if (colorSettings.fewColors == null)
                            break;
                        ColorConditionProps[] fewColors = colorSettings.fewColors;
                        for (int i = 0; i < fewColors.Length; i++)
                        {
                            ColorConditionProps conditionProps = fewColors[i];
                            // A parameter is looked up under its OnlyIn key, then under its
                            // Original key; DateTime and Image values are skipped, and the
                            // operator code indexes the comparison table that tests the value as a
                            // double against the condition's value.
                            if (conditionProps != null
                                && !string.IsNullOrWhiteSpace(conditionProps.parameter)
                                && ((parameters.TryGetValue(conditionProps.parameter + GarraTix.Constants.Controls.fieldSeparator + AddValueType.OnlyIn, out object value)
                                    || parameters.TryGetValue(conditionProps.parameter + GarraTix.Constants.Controls.fieldSeparator + AddValueType.Original, out value))
                                        && value is DateTime == false && value is Image == false
                                        && CompareOperations.compare[(short)conditionProps.oper](value.convertValueToDouble(), conditionProps.value)))
                            {
                                color = Color.FromArgb(conditionProps.color);
                                break;
                            }
                        }
                        break;
                    // Table mode takes the color from the status for the parameter, tried under
                    // the OnlyIn key and then the Original key; it needs online statuses and a
                    // parameter name.
                    case ColorDefinedBy.Table:
                        if (onlineInfo == null || onlineInfo.finalStatuses == null || colorSettings.parameter == null)
                            break;
                        DevSwitchPrmStatusInfo statusInfo = null;
                        if ((onlineInfo.finalStatuses.TryGetValue(colorSettings.parameter + GarraTix.Constants.Controls.fieldSeparator + AddValueType.OnlyIn, out statusInfo)
                             || onlineInfo.finalStatuses.TryGetValue(colorSettings.parameter + GarraTix.Constants.Controls.fieldSeparator + AddValueType.Original, out statusInfo)))
                        {
                            color = Color.FromArgb(statusInfo.color);
                        }
                        break;
                    // One-color mode needs at least one gradient stop.
                    case ColorDefinedBy.OneColor:
                        if (colorSettings.oneColors == null)
                            break;
                        if (colorSettings.oneColors.Length == 0)
                            break;
                        if ((parameters.TryGetValue(colorSettings.parameter + GarraTix.Constants.Controls.fieldSeparator + AddValueType.OnlyIn, out object o)
                            || parameters.TryGetValue(colorSettings.parameter + GarraTix.Constants.Controls.fieldSeparator + AddValueType.Original, out o))
                            && o is DateTime == false && o is Image == false)
                        {
                            // NaN and infinite values leave the default color in place.
                            double value = o.convertValueToDouble();
                            if (!double.IsNaN(value) && !double.IsInfinity(value))
                                color = value.gradient(colorSettings.oneColors.OrderBy(e => e.value).ToArray());
                        }
                        break;
                }
            }
            // The registry is filled for this geofence, and the resulting value is passed with the
            // local time zone into the view properties.
            var prop = new RegistryProperty("AGT_MC_LastPointGPSTime_S");
            shellProvider.PropertiesRegistry.GetProps(ElementType.GeoFence, guid, false, new RegistryProperty[] { prop });
            return new ViewProperties(TimeZoneInfo.Local, prop.value, null, 0, false, color, imagePropertyList.ToArray());
        }
        #endregion
        #endregion
    }
}
