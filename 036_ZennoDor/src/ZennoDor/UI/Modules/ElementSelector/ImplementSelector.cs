/*
 * Serves as the user-interface element selector for implement elements: it hands the host a
 * selector panel or an options sheet, reacts to settings changes, and answers queries about the
 * current or selected implement. The imagesContainer field is the shared state. UpdateImages fills
 * it, FireChanges passes it to the panel, and getImagePropertiesList reads its large back and fore
 * collections, so images must be updated before property lists are built. BuildViewProperties
 * combines an implement's common settings, its main image properties and any online parameters
 * into a ViewProperties. Its colour comes from the configured cursor colouring rule.
 */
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
using IImplementSelector = GarraTix.UI.IImplementSelector;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public sealed class ImplementSelector: ZennoDor.Modules.ElementSelector.ImplementSelector, IImplementSelector
    {
        /// <summary>
        /// Image cache shared by UpdateImages, the panel's FireChanges and getImagePropertiesList;
        /// its collections are swapped individually rather than the container being replaced.
        /// </summary>
        ImagesContainer imagesContainer = new ImagesContainer();
        /// <summary>
        /// Explicit interface member with an empty body, so server log notifications have no effect
        /// here.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor m, GarraTix.ServerLog o, HostSetting p, Guid q) { }

        /// <summary>
        /// Chooses the control to return by settings type. The independent and ModuleMain cases
        /// (the latter only for non-module elements) get one selector panel. The view case for the
        /// module element gets one options sheet. Every other combination yields null.
        /// </summary>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags,
            object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            switch (type)
            {
                case SettingsType.independent:
                // the panel, where the host asks for it (AGDocument at Device, as the other selectors answer ModuleMain)
                case SettingsType.ModuleMain when element != ElementType.module:
                    ElementSelectorPanel v = new ElementSelectorPanel(ElementType.impl);
                    v.Shell = baseShellProvider;
                    // The indicator settings object is cast to an IAutoGRAPHSettings array and
                    // only its first entry is used; a non-ModIndSettings entry or a null object
                    // gives null settings to the panel.
                    v.ApplyIndicatorSettings(modIndSettingsObject == null ? null : ((IAutoGRAPHSettings[])modIndSettingsObject)[0] as ModIndSettings);
                    return new ElementSelectorPanel[] { v };
                case SettingsType.view:
                    if (element == ElementType.module)
                    {
                        return new ElementSelectorModIndOptSheet[] { new ElementSelectorModIndOptSheet(ElementType.impl) };
                    }
                    // A view request for any element other than the module falls out of the switch
                    // and returns null.
                    break;
            }
            return null;
        }

        /// <summary>
        /// The steps run in a fixed order. Images are rebuilt first so the panel receives an
        /// up-to-date imagesContainer. The panel is notified next, then sources are invalidated
        /// when values changed. The property menu is rebuilt last and only for own or shared
        /// settings changes.
        /// </summary>
        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            if ((element == ElementType.module && types.HasFlag(SettingsType.modComSets)) || types.HasFlag(SettingsType.images))
            {
                // Previous module common settings come from the delegate; a null or empty result
                // leaves prevModCom null, which makes UpdateImages treat every collection as new.
                IAutoGRAPHSettings[] prevModComOLD = previousSettings.getMyPrevSettings(SettingsType.modComSets, ElementType.module, Guid.Empty, InheritType.own);
                ModComSettings prevModCom = prevModComOLD == null || (prevModComOLD.Length < 1) ? null : prevModComOLD[0] as ModComSettings;
                UpdateImages(shellProvider, ElementType.impl, prevModCom);
            }
            // Only the first module control is examined, and only when it is an
            // ElementSelectorPanel.
            ModuleControl[] mc1 = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            if (mc1 != null && mc1.Length > 0 && mc1[0] is ElementSelectorPanel)
            {
                ((ElementSelectorPanel)mc1[0]).FireChanges(types, element, shellProvider, imagesContainer, false, false, senderGuid, false);
            }
            if (types.HasFlag(SettingsType.values))
            {
                ((GarraTix.UI.IZennoDor)shellProvider).ImplementSelector.InvalidSources(SourceChangeType.both, senderGuid);
            }
            // Changes touching neither own nor shared settings need no property menu rebuild, so
            // handling ends here.
            if (!types.HasFlag(SettingsType.ownSets) && !types.HasFlag(SettingsType.sharedSets))
            {
                return;
            }
            ElementSelectorPanel elementSelectorPanel = mc1 != null ? mc1[0] as ElementSelectorPanel : null;
            if (elementSelectorPanel != null)
            {
                elementSelectorPanel.BuildPropertyMenu(shellProvider);
            }
        }
        /// <summary>
        /// Rebuilds the state-image collections only when the medium size changes. It then hands
        /// the back and fore collections to the shell together with the old collections, old sizes
        /// and old folders, so the shell can compare them.
        /// </summary>
        public void UpdateImages(GarraTix.IZennoDor shellProvider, ElementType elementType, ModComSettings prevComSettings)
        {
            GarraTix.UI.IZennoDor shell = (GarraTix.UI.IZennoDor)shellProvider;
            ImageCollection[] newImages = shell.GetModuleImages(elementType);
            // Without module images there is nothing to size against, so the container is left as
            // it was.
            if (newImages == null)
            {
                return;
            }
            ImageCollection mss1 = null, mas1 = null,
                sba = null, mba = null, lba = null, sfa = null, mfa = null, lfa = null;
            string backFolder = null, foreFolder = null;
            Size smm, mmm, lmm, smb = Size.Empty, mmb = Size.Empty, lmb = Size.Empty;
            // Only with previous settings are the current collections and their sizes snapshotted.
            // Otherwise the old references stay null and the old sizes stay Size.Empty, so any
            // real new size counts as changed.
            if (prevComSettings != null)
            {
                mss1 = imagesContainer.mediumStateImages;
                mas1 = imagesContainer.mediumAddStateImages;
                sba = imagesContainer.smallBackImages;
                mba = imagesContainer.mediumBackImages;
                lba = imagesContainer.largeBackImages;
                sfa = imagesContainer.smallForeImages;
                mfa = imagesContainer.mediumForeImages;
                lfa = imagesContainer.largeForeImages;
                backFolder = imagesContainer.backFolder;
                foreFolder = imagesContainer.foreFolder;
                smb = sba != null ? sba.ImageSize : smb;
                mmb = mba != null ? mba.ImageSize : mmb;
                lmb = lba != null ? lba.ImageSize : lmb;
            }
            // Indexes 0, 1 and 2 of the module images feed the sizes passed alongside the small,
            // medium and large collections below; at least three collections are expected.
            smm = newImages[0].ImageSize;
            mmm = newImages[1].ImageSize;
            lmm = newImages[2].ImageSize;
            // The new medium size is compared with the old medium back-image size, not with the
            // old state-image size.
            if (mmm != mmb)
            {
                // State images are half as wide as the medium height. For example, a 32x32 medium
                // size gives 16x32 state images and 32x32 add-state images.
                imagesContainer.mediumStateImages = new ImageCollection(false) { ImageSize = new Size(mmm.Height / 2, mmm.Height) };
                imagesContainer.mediumStateImages.AddImage(ElementSelectorResource.SixthBitmap.Resize(imagesContainer.mediumStateImages.ImageSize.Width, imagesContainer.mediumStateImages.ImageSize.Height), "StandardBackgroundState_Selected");
                imagesContainer.mediumStateImages.AddImage(ElementSelectorResource.SeventhBitmap.Resize(imagesContainer.mediumStateImages.ImageSize.Width, imagesContainer.mediumStateImages.ImageSize.Height), "checked");
                imagesContainer.mediumStateImages.AddImage(ElementSelectorResource.FifthBitmap.Resize(imagesContainer.mediumStateImages.ImageSize.Width, imagesContainer.mediumStateImages.ImageSize.Height), "StandardBackgroundState_EditActive");

                imagesContainer.mediumAddStateImages = new ImageCollection(false) { ImageSize = new Size(mmm.Height, mmm.Height) };
                imagesContainer.mediumAddStateImages.AddImage(ElementSelectorResource.FourthBitmap.Resize(imagesContainer.mediumAddStateImages.ImageSize.Width, imagesContainer.mediumAddStateImages.ImageSize.Height), "ChangeAddSelected");
                imagesContainer.mediumAddStateImages.AddImage(ElementSelectorResource.SecondBitmap.Resize(imagesContainer.mediumAddStateImages.ImageSize.Width, imagesContainer.mediumAddStateImages.ImageSize.Height), "ChangeAdd");
            }
            else
            {
                // When the size is unchanged, the snapshot references are restored, so the
                // existing state collections are kept as they were.
                imagesContainer.mediumStateImages = mss1;
                imagesContainer.mediumAddStateImages = mas1;
            }

            // The container fields are passed by ref so the shell can replace them. Only the
            // background set gets an extra named image; the foreground set gets an empty
            // dictionary.
            shell.updateImageCollections(imagesContainer.backFolder, backFolder, smm, smb, ref imagesContainer.smallBackImages, sba,
                mmm, mmb, ref imagesContainer.mediumBackImages, mba, lmm, lmb, ref imagesContainer.largeBackImages, lba,
                new Dictionary<string, Image>() { { "BackgroundEditing1", ElementSelectorResource.FirstBitmap } });

            shell.updateImageCollections(imagesContainer.foreFolder, foreFolder, smm, smb, ref imagesContainer.smallForeImages, sfa,
                mmm, mmb, ref imagesContainer.mediumForeImages, mfa, lmm, lmb, ref imagesContainer.largeForeImages, lfa,
                new Dictionary<string, Image>());
        }
        /// <summary>
        /// The base close runs first; then the panel's edit form is hidden and its three editor
        /// forms are disposed.
        /// </summary>
        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            base.Close(shellProvider);
            ElementSelectorPanel panel = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels()[0] as ElementSelectorPanel;
            if (panel != null)
            {
                panel.HideEditForm();
                panel.GroupListEditor.Dispose();
                panel.ColumnsEditForm.Dispose();
                panel.virtualTreeEditForm.Dispose();
            }
        }

        #region ImplementSelector

        /// <summary>
        /// Returns Guid.Empty when the first module control is not an ElementSelectorPanel.
        /// </summary>
        public System.Guid GetCurrentGroupOrImplement(GarraTix.UI.IZennoDor shellProvider)
        {
            System.Guid g = Guid.Empty;
            ModuleControl[] m = shellProvider.GetMyPanels();
            if (m[0] is ElementSelectorPanel)
            {
                g = ((ElementSelectorPanel)m[0]).GetActiveElementId();
            }
            return g;
        }

        /// <summary>
        /// Returns null rather than an empty sequence when the selector panel is not present.
        /// </summary>
        public System.Collections.Generic.IEnumerable<System.Guid> GetSelectedImplements(GarraTix.UI.IZennoDor shellProvider, bool alphabetic)
        {
            ModuleControl[] m = shellProvider.GetMyPanels();
            if (m[0] is ElementSelectorPanel)
            {
                return ((ElementSelectorPanel)m[0]).GetElementPelrimex(alphabetic);
            }
            return null;
        }

        /// <summary>
        /// False when the panel is absent; otherwise the result of selecting the element, with the
        /// source marked as invalidated.
        /// </summary>
        public bool SetCurrentGroupOrImplement(GarraTix.UI.IZennoDor shellProvider, System.Guid guid)
        {
            ModuleControl[] m = shellProvider.GetMyPanels();
            return m[0] is ElementSelectorPanel && ((ElementSelectorPanel)m[0]).SelectElement(guid, SourceType.invalidated);
        }

        #endregion

        #region GroupsAndImplementsMapSelector

        /// <summary>
        /// Passes no online info, so the colour stays the default colour and the image lists are
        /// built in offline mode.
        /// </summary>
        public ViewProperties GetGroupOrImplementProps(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            return BuildViewProperties(shellProvider, guid, null, getImagePropertiesList);
        }
        /// <summary>
        /// Returns null unless the implement's common settings have at least two entries and main
        /// image properties exist. Entry 0 is read as back and fore image settings and entry 1 as
        /// cursor colouring settings.
        /// </summary>
        private ViewProperties BuildViewProperties(GarraTix.UI.IZennoDor shellProvider, Guid guid, OnlineInfo onlineInfo, Func<GarraTix.IZennoDor, IAutoGRAPHSettings[], OnlineInfo, MainImageProps, List<GarraTix.ImageProperties>> getImagePropertiesList)
        {
            IAutoGRAPHSettings[] allComSettings = shellProvider.GetMySettings(SettingsType.elmComSets, ElementType.impl, guid, InheritType.own);
            if (allComSettings == null || allComSettings.Length < 2)
            {
                return null;
            }
            MainImageProps mip = shellProvider.GetImageProps(ElementType.impl, guid);
            if (mip == null)
            {
                return null;
            }
            BackForeImagesSettings modComSettings = (BackForeImagesSettings)allComSettings[0];
            CursorColouringSettings cursorColouringSettings = (CursorColouringSettings)allComSettings[1];

            // Without online parameters the colouring switch is skipped and the default colour
            // from the settings is used.
            var finalParams = onlineInfo != null ? onlineInfo.finalParams : null;
            var imagePropsList = getImagePropertiesList(shellProvider, allComSettings, onlineInfo, mip);
            var coloring = cursorColouringSettings.cursorColoring;
            Color color = Color.FromArgb(coloring.defaultColor);

            if (finalParams != null)
            {
                // Parameter lookups try the key built as parameter, field separator and
                // uniqueValue first, then the same key with elementParameterValueHistory.
                switch (coloring.definedBy)
                {
                    case ColorDefinedBy.conditions:
                        if (coloring.fewColors == null)
                        {
                            break;
                        }
                        // Conditions are checked in array order and the first match sets the
                        // colour. Entries with a blank parameter, no value, or a DateTime or Image
                        // value are skipped.
                        ColorConditionProps[] ccp = coloring.fewColors;
                        for (int i = 0; i < ccp.Length; i++)
                        {
                            ColorConditionProps ccpi = ccp[i];
                            object val;
                            if (
                                    (string.IsNullOrWhiteSpace(ccpi.parameter)) ||
                                    (!finalParams.TryGetValue(ccpi.parameter + GarraTix.Constants.Controls.fieldSeparator + AddValueType.uniqueValue.ToString(), out val) &&
                                    !finalParams.TryGetValue(ccpi.parameter + GarraTix.Constants.Controls.fieldSeparator + AddValueType.elementParameterValueHistory.ToString(), out val)) ||
                                    (val is DateTime) ||
                                    (val is Image)
                                )
                            {
                                continue;
                            }
                            // The comparison function is chosen by the operator's integer value,
                            // and the found value is converted to double before being compared
                            // with the condition's threshold.
                            if (CompareOperations.compare[(int)ccpi.oper](ArrayOperations.convertValueToDouble(val), ccpi.value))
                            {
                                color = Color.FromArgb(ccpi.color);
                                break;
                            }
                        }
                        break;
                    case ColorDefinedBy.statuses:
                        // Status colouring needs online info with final statuses and a parameter
                        // name; otherwise the default colour remains.
                        if (onlineInfo == null || onlineInfo.finalStatuses == null || coloring.parameter == null)
                        {
                            break;
                        }
                        DevSwitchPrmStatusInfo dpsi;
                        if (!onlineInfo.finalStatuses.TryGetValue(coloring.parameter + GarraTix.Constants.Controls.fieldSeparator + AddValueType.uniqueValue.ToString(), out dpsi) &&
                            !onlineInfo.finalStatuses.TryGetValue(coloring.parameter + GarraTix.Constants.Controls.fieldSeparator + AddValueType.elementParameterValueHistory.ToString(), out dpsi))
                        {
                            break;
                        }
                        color = Color.FromArgb(dpsi.color);
                        break;
                    case ColorDefinedBy.value:
                        // Value colouring needs at least one colour stop; DateTime, Image,
                        // missing, NaN and infinite values keep the default colour.
                        if (coloring.oneColors == null || coloring.oneColors.Length <= 0)
                        {
                            break;
                        }
                        object value;
                        if ((!finalParams.TryGetValue(coloring.parameter + GarraTix.Constants.Controls.fieldSeparator + AddValueType.uniqueValue.ToString(), out value) &&
                            !finalParams.TryGetValue(coloring.parameter + GarraTix.Constants.Controls.fieldSeparator + AddValueType.elementParameterValueHistory.ToString(), out value)) ||
                            (value is DateTime) ||
                            (value is Image)
                            )
                        {
                            break;
                        }
                        double vald = ArrayOperations.convertValueToDouble(value);
                        if (double.IsNaN(vald) || double.IsInfinity(vald))
                        {
                            break;
                        }
                        // The stops are sorted ascending by value before the gradient is computed,
                        // so their stored order does not matter.
                        color = ArrayOperations.gradient(vald, coloring.oneColors.OrderBy(e => e.value).ToArray());
                        break;
                }
            }

            // The name is read from nameProp after GetProps has been given it to fill.
            RegistryProperty nameProp = new RegistryProperty("Name");
            shellProvider.PropertiesRegistry.GetProps(ElementType.impl, guid, false, new RegistryProperty[] { nameProp });
            return new ViewProperties(TimeZoneInfo.Local, nameProp.value, null, 0, false, color, imagePropsList.ToArray());
        }
        /// <summary>
        /// Builds properties only for direct children of type element, so subgroups are left out.
        /// Each child is built without online info. Null is returned when the node has no children
        /// or none of them are elements.
        /// </summary>
        public System.Collections.Generic.Dictionary<System.Guid, ViewProperties> GetGroupChildrenProps(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            GroupOrElementInfo goei = shellProvider.GetElementNodeInfo(ElementType.impl, guid);
            if (goei == null || goei.Children == null || goei.Children.Length <= 0)
            {
                return null;
            }
            Dictionary<Guid, ViewProperties> res = new Dictionary<Guid, ViewProperties>();
            foreach (var v in goei.Children.Where(e => e.Type == GroupNodeType.element))
            {
                OnlineInfo oi = null;
                // Dictionary.Add throws if the same GUID appears twice among the children.
                res.Add(v.GUID, BuildViewProperties(shellProvider, v.GUID, oi, getImagePropertiesList));
            }
            return res.Count > 0 ? res : null;
        }

        /// <summary>
        /// Layers are added in drawing order: every background image set, then the main image, then
        /// every foreground image set. Background and foreground sets use the large cached
        /// collections, and the main image uses the third module image collection.
        /// </summary>
        public List<GarraTix.ImageProperties> getImagePropertiesList(GarraTix.IZennoDor shellProvider, IAutoGRAPHSettings[] grpComSettings, OnlineInfo onlineInfo, MainImageProps mainImage)
        {
            ImageCollection[] newImages = ((GarraTix.UI.IZennoDor)shellProvider).GetModuleImages(ElementType.impl);
            BackForeImagesSettings grpComSettingsFinal = (BackForeImagesSettings)grpComSettings[0];

            var finalParams = onlineInfo != null ? onlineInfo.finalParams : null;
            bool isOffline = onlineInfo == null;
            var res = new List<GarraTix.ImageProperties>();
            if (grpComSettingsFinal.backgroundImages != null)
            {
                var arr = grpComSettingsFinal.backgroundImages;
                for (int i = 0; i < arr.Length; i++)
                {
                    var imgSet = arr[i];
                    ImageExtenders.addImageProperties(res, imgSet, finalParams, isOffline, imagesContainer.largeBackImages.Images);
                }
            }
            // The main image is always added in offline mode, whatever online info was given.
            ImageExtenders.addImageProperties(res, mainImage, finalParams, true, newImages[2].Images);
            if (grpComSettingsFinal.foregroundImages != null)
            {
                var arr = grpComSettingsFinal.foregroundImages;
                for (int i = 0; i < arr.Length; i++)
                {
                    var imgSet = arr[i];
                    ImageExtenders.addImageProperties(res, imgSet, finalParams, isOffline, imagesContainer.largeForeImages.Images);
                }
            }

            // When no layer produced an entry, a single entry from the third module collection is
            // added, so callers never receive an empty list.
            if (res.Count == 0)
            {
                res.Add(new GarraTix.UI.ImageProperties(newImages[2].Images[string.Empty], string.Empty, false, 100, Color.FromArgb(0)));
            }

            return res;
        }
        #endregion
    }
}
