/*
 * Adds the user-interface side of the element driver selector. It gives the shell an element
 * selector panel or a module edit sheet, and keeps its own cache of state, back and fore icon
 * collections in cimages. When settings change, FireChanges rebuilds that cache through
 * UpdateImages, refreshes the panel tree and rebuilds the properties menu. The selection and query
 * methods work through the first control returned by GetMyPanels. The view-property methods
 * combine condition-coloring settings, the main image and the cached large back and fore
 * collections, which UpdateImages fills through updateImageCollections.
 */
using System;
using ZennoDor.Modules.ElementSelector;
using GarraTix;
using System.Collections.Generic;
using GarraTix.UI;
using GarraTix.Extenders;
using ZennoDor.UI.Modules.ElementSelector;
using ZennoDor.UI.Extenders;
using System.Drawing;
using System.Linq;
using ZennoDor.UI.Modules.OnlineDeviceProvider;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public sealed class DriverSelector : ZennoDor.Modules.ElementSelector.DriverSelector, IDriverSelector, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule
    {
        /// <summary>
        /// Image cache shared by the whole instance. UpdateImages replaces its collections,
        /// FireChanges passes it to the panel's tree refresh, and getImagePropertiesList reads its
        /// large back and fore collections to resolve layered images.
        /// </summary>
        private ImagesContainer cimages = new ImagesContainer();

        #region IAutoGRAPHModule Members

        /// <summary>
        /// Server log entries are ignored by this module because the body is empty.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.UI.ServerLog log, HostSetting hostSetting, Guid senderGuid)
        {
        }

        /// <summary>
        /// Returns this modules controls for the asked parameters.
        /// Clients: Element selector panel and edit form;
        /// </summary>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element,
               ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject,
               object grpComSettingsObject, object elmComSettingsObject)
        {
            // A Panel request yields one selector panel, and an EditForm request yields a sheet
            // only at module level. Any other settings type returns null.
            switch (type)
            {
                case SettingsType.Panel:

                    ElementSelectorPanel es = new ElementSelectorPanel(ElementType.Element);
                    es.Shell = baseShellProvider;

                    // modIndSettingsObject is cast directly to an IAutoGRAPHSettings array, and
                    // only its first entry is used. The `as` cast means a first entry of another
                    // type is applied as null, the same as passing no settings object.
                    es.ApplySettings((modIndSettingsObject != null ? ((IAutoGRAPHSettings[])modIndSettingsObject)[0] : null) as ModIndSettings);

                    return new ElementSelectorPanel[] { es };

                case SettingsType.EditForm:

                    // Edit sheets exist only for the module level, so an edit form for any other
                    // element type returns null.
                    if (element == ElementType.Module)
                    {
                        return new ElementSelectorModIndOptSheet[] { new ElementSelectorModIndOptSheet(ElementType.Element) };
                    }

					return null;

			}

			return null;
        }

        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            #region images

            // Images are rebuilt either when module-common settings change at module level or when
            // the module-images flag is set, whatever the element type.
            if ((element == ElementType.Module && types.HasFlag(SettingsType.ModuleCommon)) || types.HasFlag(SettingsType.ModuleImages))
            {
                // Fetches the previous module-common settings. An empty result or an entry of
                // another type gives null, and UpdateImages then treats every icon size as
                // changed.
                IAutoGRAPHSettings[] tmp = previousSettings.getMyPrevSettings(SettingsType.ModuleCommon,
                    ElementType.Module, default(Guid), GarraTix.InheritType.None);

                ModComSettings mcs = (tmp != null) && (tmp.Length >= 1) ? tmp[0] as ModComSettings : null;

                UpdateImages(shellProvider, ElementType.Element, mcs);
            }
            #endregion

            // The tree refresh runs on every change notification and receives cimages after the
            // image update above, so the panel draws the freshly rebuilt collections. It only runs
            // when the first panel is a selector panel.
            ModuleControl[] mclist = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            if (mclist != null && mclist.Length > 0 && mclist[0] is ElementSelectorPanel)
                ((ElementSelectorPanel)mclist[0]).RefreshElementTree(types, element, shellProvider, cimages, false, false, senderGuid, false);

            // A change of value types tells the shell's driver selector to invalidate its sources
            // as a replacement, tagged with the sender.
            if (types.HasFlag(SettingsType.ValueTypes))
                ((GarraTix.UI.IZennoDor)shellProvider).DriverSelector.InvalidSources(SourceChangeType.Replacement, senderGuid);

            // The properties menu depends on image properties and the properties registry, so it
            // is rebuilt only when one of those flags is set.
            if (types.HasFlag(SettingsType.ImageProps) || types.HasFlag(SettingsType.PropertiesRegistry))
                    if (mclist != null)
                    {
                        ElementSelectorPanel es = mclist[0] as ElementSelectorPanel;

                        if (es != null)
                            es.RebuildPropertiesMenu(shellProvider);
                    }
        }

        /// <summary>
        /// Rebuilds the state, back and fore image collections for the module icon sizes.
        /// When previous module common settings are given, the current collections are passed on as the previous ones.
        /// </summary>
        /// <param name="shellProvider"></param>
        /// <param name="elementType"></param>
        /// <param name="prevComSettings"></param>
        public void UpdateImages(GarraTix.IZennoDor shellProvider, ElementType elementType, ModComSettings prevComSettings)
        {
            // The returned array is read as small, medium and large icon collections at indices 0,
            // 1 and 2. A null result leaves cimages unchanged.
            ImageCollection[] moduleIcons = ((GarraTix.UI.IZennoDor)shellProvider).GetModuleImages(elementType);

            if (moduleIcons == null) return;

            ImageCollection mediumImages = null;
            ImageCollection mediumAddImages = null;

            string prevBackFolder = null;
            string prevForeFolder = null;
            ImageCollection prevSmallBackImages = null;
            ImageCollection prevMediumBackImages = null;
            ImageCollection prevLargeBackImages = null;
            ImageCollection prevSmallForeImages = null;
            ImageCollection prevMediumForeImages = null;
            ImageCollection prevLargeForeImages = null;
            Size prevSmallSize = Size.Empty;
            Size prevMediumSize = Size.Empty;
            Size prevLargeSize = Size.Empty;

            ImageCollection[] icons = moduleIcons;

            // With previous settings, the current cimages contents are captured as the "previous"
            // folders, collections and sizes before they are replaced. Without them, the previous
            // sizes stay Size.Empty, so any non-empty icon size counts as changed and is rebuilt.
            if (prevComSettings != null)
            {
                mediumImages = cimages.mediumStateImages;
                mediumAddImages = cimages.mediumAddStateImages;

                prevBackFolder = cimages.backFolder;
                prevForeFolder = cimages.foreFolder;
                prevSmallBackImages = cimages.smallBackImages;
                prevMediumBackImages = cimages.mediumBackImages;
                prevLargeBackImages = cimages.largeBackImages;
                prevSmallForeImages = cimages.smallForeImages;
                prevMediumForeImages = cimages.mediumForeImages;
                prevLargeForeImages = cimages.largeForeImages;

                if (prevSmallBackImages != null)
                    prevSmallSize = prevSmallBackImages.ImageSize;

                if (prevMediumBackImages != null)
                    prevMediumSize = prevMediumBackImages.ImageSize;

                if (prevLargeBackImages != null)
                    prevLargeSize = prevLargeBackImages.ImageSize;
            }

            // These three sizes drive both the state-image rebuild below and the two
            // updateImageCollections calls. Those calls receive the current and previous folder,
            // size and collection for each size and write the results back into cimages by ref.
            // The back call supplies one default image keyed by Resources.backFolder_name, and the
            // fore call supplies none.
            Size smallSize = icons[0].ImageSize;
            Size mediumSize2 = icons[1].ImageSize;
            Size largeSize = icons[2].ImageSize;

            // State images depend only on the medium height. For example, medium icons 32 pixels
            // high give state images of 16×32 and add-state images of 32×32. Three bitmaps go into
            // the state collection and two into the add-state collection, each resized to fit and
            // keyed by its resource name.
            if (mediumSize2 != prevMediumSize)
            {
                cimages.mediumStateImages = new ImageCollection(false)
                {
					ImageSize = new Size(mediumSize2.Height / 2, mediumSize2.Height)
				};

                cimages.mediumAddStateImages = new ImageCollection(false)
                {
					ImageSize = new Size(mediumSize2.Height, mediumSize2.Height)
				};

                cimages.mediumStateImages.AddImage(ElementSelectorResource.SixthBitmap.Resize(cimages.mediumStateImages.ImageSize.Width, cimages.mediumStateImages.ImageSize.Height), ElementSelectorResource.unknown_name);

                cimages.mediumStateImages.AddImage(ElementSelectorResource.SeventhBitmap.Resize(cimages.mediumStateImages.ImageSize.Width, cimages.mediumStateImages.ImageSize.Height), ElementSelectorResource.unknownDevice_name);

                cimages.mediumStateImages.AddImage(ElementSelectorResource.FifthBitmap.Resize(cimages.mediumStateImages.ImageSize.Width, cimages.mediumStateImages.ImageSize.Height), ElementSelectorResource.FifthBitmap_name);

                cimages.mediumAddStateImages.AddImage(ElementSelectorResource.FourthBitmap.Resize(cimages.mediumAddStateImages.ImageSize.Width, cimages.mediumAddStateImages.ImageSize.Height), ElementSelectorResource.errorAnim_name);

                cimages.mediumAddStateImages.AddImage(ElementSelectorResource.SecondBitmap.Resize(cimages.mediumAddStateImages.ImageSize.Width, cimages.mediumAddStateImages.ImageSize.Height), ElementSelectorResource.SecondBitmap_name);
            }
            else
            {
                // When the medium size is unchanged, the collections captured from cimages are put
                // back. If there are no previous settings and the medium size is Size.Empty, this
                // assigns null.
                cimages.mediumStateImages = mediumImages;

                cimages.mediumAddStateImages = mediumAddImages;
            }


            ((GarraTix.UI.IZennoDor)shellProvider).updateImageCollections(cimages.backFolder, prevBackFolder, smallSize, prevSmallSize, ref cimages.smallBackImages, prevSmallBackImages, mediumSize2,
                prevMediumSize, ref cimages.mediumBackImages,
                prevMediumBackImages, largeSize, prevLargeSize, ref cimages.largeBackImages, prevLargeBackImages, new Dictionary<string, Image>()
                {{ Resources.backFolder_name, ElementSelectorResource.FirstBitmap } }, false);

            ((GarraTix.UI.IZennoDor)shellProvider).updateImageCollections(cimages.foreFolder, prevForeFolder, smallSize, prevSmallSize, ref cimages.smallForeImages, prevSmallForeImages, mediumSize2,
                prevMediumSize, ref cimages.mediumForeImages,
                prevMediumForeImages, largeSize, prevLargeSize, ref cimages.largeForeImages, prevLargeForeImages, new Dictionary<string, Image>(), false);

        }

        /// <summary>
        /// Before the base close runs, the panel's edit form is hidden and its columns, group and
        /// tree editors are disposed, each only when present.
        /// </summary>
        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            ModuleControl[] mcs = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            ElementSelectorPanel es = mcs != null ? mcs[0] as ElementSelectorPanel : null;

            if (es != null)
            {
                es.HideEditForm();

                if (es.ColumnsEditForm != null)
                {
                    es.ColumnsEditForm.Dispose();
                }

                if (es.GroupEditor != null)
                {
                    es.GroupEditor.Dispose();
                }

                if (es.TreeEditor != null)
                {
                    es.TreeEditor.Dispose();
                }
            }

            base.Close(shellProvider);
        }

        /// <summary>
        /// Only the first panel is consulted. When it is some other control, Guid.Empty is returned
        /// instead of a selection.
        /// </summary>
        public Guid GetCurrentGroupOrDriver(GarraTix.UI.IZennoDor shellProvider)
        {
            ModuleControl[] mcs = shellProvider.GetMyPanels();
          
            if (mcs[0] is ElementSelectorPanel)
            {
                return ((ElementSelectorPanel)mcs[0]).GetSelectedGuid();
            }

            return Guid.Empty;
        }

        /// <summary>
        /// The alphabetic flag is passed through to the panel's ordering. The method returns null
        /// when the first panel is not a selector panel.
        /// </summary>
        public IEnumerable<Guid> GetSelectedDrivers(GarraTix.UI.IZennoDor shellProvider, bool alphabetic)
        {
            ModuleControl[] mcs = shellProvider.GetMyPanels();

            if (mcs[0] is ElementSelectorPanel)
            {
                return ((ElementSelectorPanel)mcs[0]).GetOrderedElementPelrimex(alphabetic);
            }

            return null;
        }


        /// <summary>
        /// Returns false either when the first panel is not a selector panel or when the panel
        /// cannot select the node. A successful selection is recorded as user-sourced.
        /// </summary>
        public bool SetCurrentGroupOrDriver(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            ModuleControl[] mcs = shellProvider.GetMyPanels();

            return mcs[0] is ElementSelectorPanel && ((ElementSelectorPanel)mcs[0]).TrySelectNode(guid, SourceType.User);
        }

        /// <summary>
        /// Returns back image, fore image, text and its color of the given element guid.
        /// </summary>
        public ViewProperties GetGroupOrDriverProps(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            // No online info is passed, so the font color stays at its default and the back and
            // fore images are built in offline mode.
            return getImageProps(shellProvider, guid, null, getImagePropertiesList);
        }

        public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            // A missing node, a missing child array and an empty child array all return null.
            GroupOrElementInfo info = ((GarraTix.IZennoDor)shellProvider).GetElementNodeInfo(ElementType.Element, guid);

            if (info == null || info.Children == null || info.Children.Length <= 0)
            {
                return null; //no children
            }

            Dictionary<Guid, ViewProperties> rval = new Dictionary<Guid, ViewProperties>();

            // Group children are skipped, and only element nodes get view properties. A dictionary
            // value can be null when getImageProps finds no usable settings for that child, and a
            // repeated GUID makes Add throw.
            foreach (GroupOrElementInfo item in info.Children.Where(e => e.Type == GroupNodeType.Element))
            {
                rval.Add(item.GUID, getImageProps(shellProvider, item.GUID, null, getImagePropertiesList));
            }

            // Groups that have only group children also return null, so callers never receive an
            // empty dictionary.
            if (rval.Count <= 0)
            {
                return null; //no children
            }

            return rval;
        }

        /// <summary>
        /// The first settings entry must be a BackForeImagesSettings, otherwise the cast throws.
        /// </summary>
        public List<GarraTix.ImageProperties> getImagePropertiesList(GarraTix.IZennoDor shellProvider, IAutoGRAPHSettings[] grpComSettings, OnlineInfo onlineInfo, MainImageProps mainImage)
        {
            ImageCollection[] moduleIcons = ((GarraTix.UI.IZennoDor)shellProvider).GetModuleImages(ElementType.Element);

            BackForeImagesSettings backForeSettings = (BackForeImagesSettings)grpComSettings[0];

            // Without online info, no parameter values are available and the back and fore images
            // are resolved in offline mode.
            bool isOffline = onlineInfo == null;
            SortedDictionary<string, object> prmVals = onlineInfo != null ? onlineInfo.finalParams : null;

            // List order is layer order: back images first, then the main image taken from the
            // large module icons and always marked offline, then fore images.
            List<GarraTix.ImageProperties> rval = new List<GarraTix.ImageProperties>();

            //back images
            if (backForeSettings.backgroundImages != null)
            {
                foreach (ElementImageProps back in backForeSettings.backgroundImages)
                {
                    // Back images are resolved against the cached large back collection, whatever
                    // icon size is shown.
                    rval.addImageProperties(back, prmVals, isOffline, cimages.largeBackImages.Images);
                }
            }

            //main image
            rval.addImageProperties(mainImage, prmVals, true, moduleIcons[2].Images);

            //fore images
            if (backForeSettings.foregroundImages != null)
            {
                foreach (ElementImageProps fore in backForeSettings.foregroundImages)
                {
                    rval.addImageProperties(fore, prmVals, isOffline, cimages.largeForeImages.Images);
                }
            }

            // When no layer was added, the large module icon stored under the empty-string key is
            // used so the list holds at least one image.
            if (rval.Count == 0) //there should be at least one picture!
            {
                rval.Add(new GarraTix.UI.ImageProperties(moduleIcons[2].Images[System.String.Empty],
                    System.String.Empty, false, 100, System.Drawing.Color.FromArgb(0)));
            }

            return rval;
        }

        /// <summary>
        /// Requires at least two condition-coloring settings: entry 0 holds the back and fore
        /// images and entry 1 holds the cursor coloring. The delegate lets the caller choose how
        /// the image list is built from them. The method returns null when either the settings or
        /// the main image are missing.
        /// </summary>
        private ViewProperties getImageProps(GarraTix.UI.IZennoDor shellProvider, Guid guid, OnlineInfo onlineInfo,
                                                        Func<GarraTix.IZennoDor, IAutoGRAPHSettings[], OnlineInfo, MainImageProps, List<GarraTix.ImageProperties>> getImagePropertiesList)
        {
            IAutoGRAPHSettings[] sets = shellProvider.GetMySettings(SettingsType.ConditionColoring, ElementType.Element, guid, GarraTix.InheritType.None);

            if (sets == null || sets.Length <= 1)
            {
                return null;
            }

            MainImageProps mainImage = shellProvider.GetImageProps(ElementType.Element, guid);

            if (mainImage == null)
            {
                return null;
            }

            BackForeImagesSettings backForeSettings = (BackForeImagesSettings)sets[0];
            CursorColouringSettings colorSettings = (CursorColouringSettings)sets[1];

            var finalParams = onlineInfo != null ? onlineInfo.finalParams : null;
            List<GarraTix.ImageProperties> imgProps = getImagePropertiesList(shellProvider, sets, onlineInfo, mainImage);

            //font color
            ColoringSettings fc = colorSettings.cursorColoring;
            // Starts from the default color, which is kept when there are no online parameters or
            // no rule produces a color.
            Color fontColor = Color.FromArgb(fc.defaultColor);

            if (finalParams != null)
            {
                switch (fc.definedBy)
                {
                    // Entries are checked in order and the first one that passes its comparison
                    // sets the color. For example, if entries one and two fail and entry three
                    // passes, entry three's color is used and later entries are not checked. Each
                    // lookup tries the ValidStatus key before the Value key, and DateTime or Image
                    // values are skipped.
                    case ColorDefinedBy.Few:
                        if (fc.fewColors == null)
                            break;//invalid
                        ColorConditionProps[] ccol = fc.fewColors;
                        for (int i = 0; i < ccol.Length; i++)
                        {
                            ColorConditionProps e = ccol[i];

                            if (e == null || string.IsNullOrWhiteSpace(e.parameter))
                                continue;//invalid

                            object prmValue;

                            if ((!finalParams.TryGetValue(e.parameter + PropertiesRegistryXml.propsSeperator + AddValueType.ValidStatus, out prmValue) &&
                                !finalParams.TryGetValue(e.parameter + PropertiesRegistryXml.propsSeperator + AddValueType.Value, out prmValue)) || prmValue is DateTime || prmValue is Image)
                                continue;//no value

                            // The comparison delegate is picked by the operator's integer value,
                            // and the parameter value is converted to double before comparing.
                            if (!CompareOperations.compare[(int)e.oper](prmValue.convertValueToDouble(), e.value))
                                continue;//comparison value


                            fontColor = Color.FromArgb(e.color);
                            break;
                        }
                        break;
                    // Takes the color straight from the status entry for the single parameter,
                    // again preferring the ValidStatus key, with no comparison. It needs online
                    // statuses and a parameter name.
                    case ColorDefinedBy.Single:
                        {
                            if (onlineInfo == null || onlineInfo.finalStatuses == null || fc.parameter == null)
                                break;//invalid

                            DevSwitchPrmStatusInfo val;

                            if (!onlineInfo.finalStatuses.TryGetValue(fc.parameter + PropertiesRegistryXml.propsSeperator + AddValueType.ValidStatus, out val) &&
                                !onlineInfo.finalStatuses.TryGetValue(fc.parameter + PropertiesRegistryXml.propsSeperator + AddValueType.Value, out val))
                                break;//no value

                            fontColor = Color.FromArgb(val.color);
                        }
                        break;
                    // The parameter value is converted to double and skipped if it is NaN or
                    // infinite. The color stops are sorted by value before interpolation, so their
                    // stored order does not matter.
                    case ColorDefinedBy.Gradient:
                        {
                            if (fc.oneColors == null || fc.oneColors.Length == 0)
                                break;//invalid
                            object prmValue;

                            if ((!finalParams.TryGetValue(fc.parameter + PropertiesRegistryXml.propsSeperator + AddValueType.ValidStatus, out prmValue) &&
                                !finalParams.TryGetValue(fc.parameter + PropertiesRegistryXml.propsSeperator + AddValueType.Value, out prmValue)) ||
                                prmValue is DateTime || prmValue is Image)
                                break;//no value

                            double value = prmValue.convertValueToDouble();

                            if (double.IsNaN(value) ||
                                double.IsInfinity(value))
                                break;//no value

                            fontColor = value.gradient(fc.oneColors.OrderBy(e => e.value).ToArray());

                        }
                        break;
                }
            }

            #region is my guid back fore-reg node available
            // GetProps fills this registry property in place, and its value is passed to the view
            // properties below.
            RegistryProperty bfRegProp = new RegistryProperty(Resources.backForeProps);

            shellProvider.PropertiesRegistry.GetProps(ElementType.Element, guid, false, new RegistryProperty[] { bfRegProp });
            #endregion
            
            // Combines the local time zone, the registry value, the chosen font color and the
            // layered images into the result.
            return new ViewProperties(TimeZoneInfo.Local, bfRegProp.value, null, 0, false, fontColor, imgProps.ToArray());
        }

        #endregion
    }
}
