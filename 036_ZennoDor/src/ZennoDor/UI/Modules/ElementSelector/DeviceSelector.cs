/*
 * Connects the shared element-selector module to a device tree in the UI shell. It hands out
 * panels and settings sheets for each settings type, builds the toolbar buttons and the status
 * menu, and reacts to settings and source changes. Nearly every call looks up the shell's first
 * panel through GetMyPanels and forwards to it only when that panel is an ElementSelectorPanel. An
 * ImagesContainer owned by the instance holds the back and fore image sets: UpdateImages rebuilds
 * them, the panel and settings sheets receive them, and GetCursorImaging and
 * getImagePropertiesList read them. InvalidSources starts a one-minute timer that asks the device
 * data handler modules to refresh their online parameters. The data exchange calls pass straight
 * through to the shell's DeviceSelector provider.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.ElementSelector;
using DevExpress.Utils.Svg;
using IZennoDor = GarraTix.UI.IZennoDor;
using IDeviceSelectorProvider = GarraTix.UI.ModuleProviders.IDeviceSelectorProvider;
using ImageCollection = GarraTix.Extenders.ImageCollection;
using ImageExtenders = ZennoDor.UI.Extenders.ImageExtenders;
using ImageProperties = GarraTix.ImageProperties;
using Resources = ZennoDor.UI.Properties.Resources;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public sealed partial class DeviceSelector : global::ZennoDor.Modules.ElementSelector.DeviceSelector, GarraTix.UI.IDeviceSelector, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule, GarraTix.UI.IBarItems
    {
        /// <summary>
        /// Set only once, by the first GetModuleControls call that finds it null. The timer tick
        /// and the HasParentModule check in InvalidSources use this stored provider, not the
        /// provider of the current call.
        /// </summary>
        protected GarraTix.IZennoDor baseShellProvider;

        /// <summary>
        /// The two folder keys stay fixed for the instance's life and are the first argument of the
        /// back and fore updateImageCollections calls. The image collections stay null until
        /// UpdateImages fills them.
        /// </summary>
        ImagesContainer imagesContainer = new ImagesContainer { backFolder = ("KFDWrJEraVlhvb/FJm9rRL00jZaErBbYHTxk"), foreFolder = ("awcOfNLzDug9Ut1lmzP0bvf2xozb8cZG") };

        public DeviceSelector()
        {

        }

        #region IModule

        /// <summary>
        /// Server log notifications are accepted and ignored by this module.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(IZennoDor shellProvider, GarraTix.ServerLog log, HostSetting hostSetting, Guid moduleGuid) { }

        #region Controls

        /// <summary>
        /// Picks controls from the settings type and the element, and returns null for any
        /// combination it does not handle. For example, ModuleSettingsIndividual with Module gives
        /// two sheets, while the same type with Group gives null.
        /// </summary>
        public ModuleControl[] GetModuleControls(IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            // Later calls with a different provider do not replace the stored one.
            if (this.baseShellProvider == null)
                this.baseShellProvider = baseShellProvider;
            switch (type)
            {
                case SettingsType.ModuleUserLevel:
                    {
                        // The panel is built for Device elements. Its focus callback is
                        // focusedNodeChangedAction, so the status menu's enabled state follows the
                        // focused node.
                        ElementSelectorPanel elementSelectorPanel = new ElementSelectorPanel(ElementType.Device)
                        {
                            Shell = baseShellProvider,
                            ShellSelectedCallback = focusedNodeChangedAction
                        };
                        // The settings arrive as plain objects. The first array element is
                        // type-checked before its bands or group list is copied, so settings of
                        // another type leave the panel's defaults in place.
                        if (modIndSettingsObject is IAutoGRAPHSettings[] && (modIndSettingsObject as IAutoGRAPHSettings[])[0] is ModDevIndSettings)
                        {
                            elementSelectorPanel.AllStatusColumns = ((ModDevIndSettings)(modIndSettingsObject as IAutoGRAPHSettings[])[0]).bands;
                        }
                        if (modComSettingsObject is IAutoGRAPHSettings[] && (modComSettingsObject as IAutoGRAPHSettings[])[0] is ModDevComSettings)
                        {
                            elementSelectorPanel.GroupItems = ((ModDevComSettings)(modComSettingsObject as IAutoGRAPHSettings[])[0]).groupsList;
                        }
                        // The "as" cast passes null when the first element is not a
                        // ModIndSettings, as well as when no individual settings were given.
                        elementSelectorPanel.ApplyIndicatorSettings(modIndSettingsObject != null ? ((IAutoGRAPHSettings[])modIndSettingsObject)[0] as ModIndSettings : null);

                        return new ModuleControl[] { elementSelectorPanel };
                    }
                // Group settings at module level offer only the format sheet. Every other element
                // gets no control.
                case SettingsType.ModuleSettingsGroup:
                    switch (element)
                    {
                        case ElementType.Module:
                            return new ModuleControl[] { new ElementSelectorModComOptFrmtSheet() };
                        default:
                            return null;
                    }
                case SettingsType.ModuleSettingsIndividual:
                    if (element == ElementType.Module)
                    {
                        // The first sheet is built for ElementType.Group even though the request
                        // is for the module.
                        return new ModuleControl[] { new ElementSelectorModIndOptSheet(ElementType.Group), new ElementSelectorModIndActualOptSheet() };
                    }
                    return null;
                case SettingsType.ElementSettingsGroup:
                    switch (element)
                    {
                        case ElementType.Group:
                            // The images sheet is filled from the shared container, so it shows
                            // whatever UpdateImages last built. Before the first build those
                            // collections are null.
                            ElementSelectorGrpComOptImagesSheet c = new ElementSelectorGrpComOptImagesSheet();
                            c.UpdateImgFormControls(imagesContainer);
                            return new ModuleControl[] { c, new ElementSelectorGrpComOptCursorColorsSheet() };
                        default:
                            return null;
                    }
                default:
                    return null;
            }
        }

        public event EventHandler BarItemsChanged;

        /// <summary>
        /// These fields are replaced on each GetModuleBarItems call. barItems holds the status
        /// submenu buttons that updateSetStatusMenu creates, so their click handlers can be
        /// detached later.
        /// </summary>
        internal AGBarButton PrimaryBarButton;
        internal List<AGBarItem> barItems = new List<AGBarItem>();
        internal AGBarButton SecondaryBarButton;
        internal AGBarButton TertiaryBarButton;
        internal AGBarButton QuaternaryBarButton;
        internal AGBarMenu StatusMenu;
        internal AGBarMenu OptionsMenu;

        /// <summary>
        /// Each call builds new button objects and wires the handlers again. All four buttons share
        /// one click handler, and the panel tells them apart by sender. Only the large button, the
        /// options menu and the status menu are returned, so the three small buttons appear only
        /// inside the options menu. The status menu starts with no items until updateSetStatusMenu
        /// fills it.
        /// </summary>
        public AGBarItem[] GetModuleBarItems(IZennoDor baseShellProvider, ModuleControlsFlags flags, int maxGroupIndex)
        {
            PrimaryBarButton = new AGBarButton("qBUV3UA0pTMgkrO31GhC", Resources.cup32, new Size(32, 32), true, true, false);
            SecondaryBarButton = new AGBarButton("sOsxpbQMqUBsrKq7pMwr", Resources.cup16, new Size(16, 16), true, true, false);
            TertiaryBarButton = new AGBarButton("NeB6cwGYksj4fEEFqde3", Resources.plusGreen16, new Size(16, 16), true, false, false);
            QuaternaryBarButton = new AGBarButton("sIkZaaLvJ1cwKuxXuA6Q", Resources.jump16, new Size(16, 16), true, false, false);
            OptionsMenu = new AGBarMenu(null, (SvgImage)null, Size.Empty, new AGBarButton[] { SecondaryBarButton, TertiaryBarButton, QuaternaryBarButton }, true, true, false);
            StatusMenu = new AGBarMenu("WIa9G1StMwwRbwtKN1Vr", Resources.setStatus32, new Size(32, 32), null, true, false, true);

            PrimaryBarButton.ItemClick += barButtonItem_ItemClick;
            SecondaryBarButton.ItemClick += barButtonItem_ItemClick;
            TertiaryBarButton.ItemClick += barButtonItem_ItemClick;
            QuaternaryBarButton.ItemClick += barButtonItem_ItemClick;

            // The popup handler lets the panel set which entries are enabled just before the menu
            // opens.
            OptionsMenu.Popup += optionsMenu_Popup;

            return new AGBarItem[] { PrimaryBarButton, OptionsMenu, StatusMenu };
        }

        /// <summary>
        /// The panel is taken from e.ShellProvider, so a click goes to the panel of the shell that
        /// raised it, not the one stored in baseShellProvider.
        /// </summary>
        private void barButtonItem_ItemClick(object sender, AGBarEventArgs e)
        {
            ModuleControl[] panels = e.ShellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
            {
                ((ElementSelectorPanel)panels[0]).RequestSelectedElementData(sender, e);
            }
        }

        private void optionsMenu_Popup(object sender, AGBarEventArgs e)
        {
            ModuleControl[] panels = e.ShellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
            {
                ((ElementSelectorPanel)panels[0]).UpdateItemEnabledState(sender, e);
            }
        }

        /// <summary>
        /// Attached to each status submenu button. The sender is that button, whose Tag holds its
        /// route type value.
        /// </summary>
        private void BarSubItemSetStatus_ItemClick(object sender, AGBarEventArgs e)
        {
            ModuleControl[] panels = e.ShellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
            {
                ((ElementSelectorPanel)panels[0]).HandleRouteBarItemClick(sender, e);
            }
        }

        #endregion
        #region Fire Changes

        /// <summary>
        /// The steps run in a fixed order. Images are rebuilt first so the panel's own FireChanges
        /// below sees the new collections. The panel then applies the changes, variable changes
        /// invalidate units and rebuild the status menu, group settings resync grouping, and
        /// element property changes rebuild the property menu last.
        /// </summary>
        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            if (element == ElementType.Module)
            {
                // the host announces the module's common settings as commonSettings at Module (a scheme's load, 035 LoadModuleAsync)
                if (types.HasFlag(SettingsType.ModuleSettingsGroup) || types.HasFlag(SettingsType.commonSettings) || types.HasFlag(SettingsType.UnitRoutes) || types.HasFlag(SettingsType.ElementSettings))
                {
                    // The previous module group settings are read before images are rebuilt. A
                    // missing or differently typed entry gives null, and with null every medium
                    // state image is rebuilt because the saved sizes stay empty.
                    var prevSettings = previousSettings.getMyPrevSettings(SettingsType.ModuleSettingsGroup, ElementType.Module, Guid.Empty, InheritType.Reset);
                    var prevComSettings = prevSettings != null && prevSettings.Length >= 1 ? prevSettings[0] as ModDevComSettings : null;
                    UpdateImages(shellProvider, ElementType.Device, prevComSettings); // the devices' images (Group has none: 037's twin asks Device)
                }
            }

            // Fetched once and reused by every later step. A null or empty result skips all panel
            // work, but the shell-level invalidation below still runs.
            var panels = ((IZennoDor)shellProvider).GetMyPanels();
            if (panels?.Length >= 1)
            {
                // Look and feel is applied before the panel's FireChanges so the refresh that
                // follows uses it.
                if (element == ElementType.Module && types.HasFlag(SettingsType.ModuleSettingsIndividual))
                {
                    ((ElementSelectorPanel)panels[0]).ApplyLookAndFeel();
                }
                ((ElementSelectorPanel)panels[0]).FireChanges(types, element, shellProvider, imagesContainer, false, false, senderGuid, false);
            }

            // A variable change marks units as changed on the shell's DeviceSelector. It then
            // rebuilds the status menu, because the route descriptions can depend on those
            // variables.
            if (types.HasFlag(SettingsType.MSexchangeVariables))
            {
                shellProvider.DeviceSelector.InvalidSources(SourceChangeType.Units, senderGuid);
                updateSetStatusMenu((IZennoDor)shellProvider);
            }

            // The grouping items are synced first, then both virtual tree combo boxes are
            // refreshed so they list the new groups.
            if (panels != null && panels.Length != 0 && panels[0] is ElementSelectorPanel panel && types.HasFlag(SettingsType.ModuleSettingsGroup))
            {
                panel.SyncGroupingItems();
                panel.RefreshListVirtualTreeComboBox();
                panel.RefreshCurrentVirtualTreeComboBox();
            }

            // The early return when no panel exists skips nothing else, since this is the last
            // step.
            if (types.HasFlag(SettingsType.ElementProperties))
            {
                ElementSelectorPanel propertyPanel = panels != null && panels.Length != 0 ? panels[0] as ElementSelectorPanel : null;
                if (propertyPanel == null)
                    return;
                propertyPanel.BuildPropertyMenu((IZennoDor)shellProvider);
            }
        }

        /// <summary>
        /// The shell's Device images must give at least three collections: index 0 supplies the
        /// folder size, index 1 the medium background state size, and index 2 the medium foreground
        /// size. When previous settings exist, the container's current sets and their sizes are
        /// first saved as the "previous" values. The medium state sets are then rebuilt only if
        /// their size changed. Finally two updateImageCollections calls, one for back and one for
        /// fore, replace the small, medium and large sets by ref, comparing new sizes against the
        /// saved ones.
        /// </summary>
        public void UpdateImages(GarraTix.IZennoDor shellProvider, ElementType elementType, ModDevComSettings prevComSettings)
        {
            var elementsCollections = ((IZennoDor)shellProvider).GetModuleImages(elementType);
            if (elementsCollections != null)
            {
                ImageCollection folders = null;
                ImageCollection medium = null;
                ImageCollection standart = null;
                ImageCollection larg = null;
                string fBackGroundBlank = null;
                string fForeGroundBlank = null;
                ImageCollection mBackGroundBlank = null;
                ImageCollection mForeGroundBlank = null;
                ImageCollection sBackGroundBlank = null;
                ImageCollection sForeGroundBlank = null;
                Size sOriginalBackGroundSize = Size.Empty;
                Size mOriginalBackGroundSize = Size.Empty;
                Size lOriginalBackGroundSize = Size.Empty;

                // The saved values must be read before the ref calls below overwrite the container
                // fields.
                if (prevComSettings != null)
                {
                    folders = imagesContainer.mediumStateImages;
                    standart = imagesContainer.smallBackImages;
                    medium = imagesContainer.mediumAddStateImages;
                    larg = imagesContainer.largeBackImages;
                    // The local names do not follow the fields they hold. In the fore call,
                    // mBackGroundBlank is the previous small fore set, sForeGroundBlank the
                    // previous medium fore set, and sBackGroundBlank the previous large fore set.
                    // standart, mForeGroundBlank and larg are the previous small, medium and large
                    // back sets used by the back call.
                    mBackGroundBlank = imagesContainer.smallForeImages;
                    mForeGroundBlank = imagesContainer.mediumBackImages;
                    sBackGroundBlank = imagesContainer.largeForeImages;
                    fBackGroundBlank = imagesContainer.backFolder;
                    sForeGroundBlank = imagesContainer.mediumForeImages;
                    fForeGroundBlank = imagesContainer.foreFolder;

                    if (standart != null)
                    {
                        // Only back set sizes are saved. The fore call reuses these same three
                        // sizes as its previous sizes.
                        sOriginalBackGroundSize = standart.ImageSize;
                    }
                    if (mForeGroundBlank != null)
                    {
                        mOriginalBackGroundSize = mForeGroundBlank.ImageSize;
                    }
                    if (larg != null)
                    {
                        lOriginalBackGroundSize = larg.ImageSize;
                    }
                }

                Size folderOriginalSize = elementsCollections[0].ImageSize;
                Size mediumBackgroundStateOriginalSize = elementsCollections[1].ImageSize;
                Size mediumForegroundOriginalSize = elementsCollections[2].ImageSize;

                // The medium back size that was saved stands in for the state images' old size.
                // For example, a 24x24 medium image with a saved 24x24 set keeps the old state
                // sets, while a 32x32 image rebuilds them. Without previous settings the saved
                // size is Size.Empty, so any non-empty size triggers a rebuild.
                if (mediumBackgroundStateOriginalSize != mOriginalBackGroundSize)
                {
                    // State images are half as wide as they are high: a height of 24 gives 12x24
                    // cells. Add-state images are square, 24x24.
                    imagesContainer.mediumStateImages = new ImageCollection(false)
                    {
                        ImageSize = new Size(mediumBackgroundStateOriginalSize.Height / 2, mediumBackgroundStateOriginalSize.Height)
                    };
                    imagesContainer.mediumAddStateImages = new ImageCollection(false)
                    {
                        ImageSize = new Size(mediumBackgroundStateOriginalSize.Height, mediumBackgroundStateOriginalSize.Height)
                    };
                    // Each bitmap is resized to its collection's cell size before it is added, so
                    // mismatched source bitmaps still fit the cells.
                    imagesContainer.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.SixthBitmap, imagesContainer.mediumStateImages.ImageSize.Width, imagesContainer.mediumStateImages.ImageSize.Height), ("WNCmxTSgKydNOAptm2cw"));
                    imagesContainer.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.SeventhBitmap, imagesContainer.mediumStateImages.ImageSize.Width, imagesContainer.mediumStateImages.ImageSize.Height), ("xDn15Yp24trwVKrrCAAF"));
                    imagesContainer.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.FifthBitmap, imagesContainer.mediumStateImages.ImageSize.Width, imagesContainer.mediumStateImages.ImageSize.Height), global::ResourceStrings.DecryptString("", 61703));
                    imagesContainer.mediumAddStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.FourthBitmap, imagesContainer.mediumAddStateImages.ImageSize.Width, imagesContainer.mediumAddStateImages.ImageSize.Height), ("xscV0PqumBLNg13M7eVk"));
                    imagesContainer.mediumAddStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.SecondBitmap, imagesContainer.mediumAddStateImages.ImageSize.Width, imagesContainer.mediumAddStateImages.ImageSize.Height), ("EL888Aw17d43qc0Rrhf8"));
                }
                else
                {
                    // Puts the saved sets back. When previous settings were given, these are the
                    // sets the container already held.
                    imagesContainer.mediumStateImages = folders;
                    imagesContainer.mediumAddStateImages = medium;
                }

                ((IZennoDor)shellProvider).updateImageCollections(
                    imagesContainer.backFolder,
                    fBackGroundBlank,
                    folderOriginalSize,
                    sOriginalBackGroundSize,
                    ref imagesContainer.smallBackImages,
                    standart,
                    mediumBackgroundStateOriginalSize,
                    mOriginalBackGroundSize,
                    ref imagesContainer.mediumBackImages,
                    mForeGroundBlank,
                    mediumForegroundOriginalSize,
                    lOriginalBackGroundSize,
                    ref imagesContainer.largeBackImages,
                    larg,
                    new Dictionary<string, Image>
                    {
                        {
                            "NCX2ujrsAjFZuM3g3KFS",
                            ElementSelectorResource.FirstBitmap
                        }
                    },
                    false);
                ((IZennoDor)shellProvider).updateImageCollections(
                    imagesContainer.foreFolder,
                    fForeGroundBlank,
                    folderOriginalSize,
                    sOriginalBackGroundSize,
                    ref imagesContainer.smallForeImages,
                    mBackGroundBlank,
                    mediumBackgroundStateOriginalSize,
                    mOriginalBackGroundSize,
                    ref imagesContainer.mediumForeImages,
                    sForeGroundBlank,
                    mediumForegroundOriginalSize,
                    lOriginalBackGroundSize,
                    ref imagesContainer.largeForeImages,
                    sBackGroundBlank,
                    new Dictionary<string, Image>(),
                    false);
            }
        }

        /// <summary>
        /// A WinForms timer, so Tick runs on the UI thread. The field is null while no timer is
        /// running.
        /// </summary>
        System.Windows.Forms.Timer elapsedStatusUpdate;
        /// <summary>
        /// Each call stops a running timer and starts it again, so the first tick comes a full
        /// minute after the latest call. Repeated InvalidSources calls within a minute keep
        /// postponing the refresh.
        /// </summary>
        private void startStatusUpdateTimer()
        {
            if (elapsedStatusUpdate != null)
            {
                elapsedStatusUpdate.Stop();
            }
            else
            {
                elapsedStatusUpdate = new System.Windows.Forms.Timer();
                elapsedStatusUpdate.Tick += elapsedStatusUpdate_Elapsed;
                elapsedStatusUpdate.Interval = 60000;// 1 Min
            }
            elapsedStatusUpdate.Start();
        }

        /// <summary>
        /// Detaches the handler and drops the timer, so the next start creates a fresh one.
        /// </summary>
        private void stopStatusUpdateTimer()
        {
            if (elapsedStatusUpdate != null)
            {
                elapsedStatusUpdate.Stop();
                elapsedStatusUpdate.Tick -= elapsedStatusUpdate_Elapsed;
                elapsedStatusUpdate = null;
            }
        }

        /// <summary>
        /// Each module the stored shell reports as a device data handler is reached through its own
        /// provider via ExecuteByAnotherProvider. The lambda returns null because no result is
        /// needed.
        /// </summary>
        private void elapsedStatusUpdate_Elapsed(object sender, EventArgs e)
        {
            var _drillers = baseShellProvider.GetModulesGuidArray(_module => _module is GarraTix.IDeviceDataHandler);
            for (int i = 0; i < _drillers.Length; i++)
            {
                baseShellProvider.ExecuteByAnotherProvider(_shellProvider =>
                {
                    ((GarraTix.UI.IDeviceDataHandler)_shellProvider.module).RefreshOnlineParams((IZennoDor)_shellProvider);
                    return null;
                }, _drillers[i]);
            }
        }
        #endregion

        /// <summary>
        /// The base close runs first, then the timer stops so no refresh fires after close. The
        /// panel's edit form is hidden before its editor forms are disposed.
        /// </summary>
        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            base.Close(shellProvider);
            stopStatusUpdateTimer();
            ModuleControl[] panels = ((IZennoDor)shellProvider).GetMyPanels();
            ModuleControl panel = panels?[0];
            if (panel is ElementSelectorPanel)
            {
                ElementSelectorPanel elmPanel = (ElementSelectorPanel)panel;

                elmPanel.HideEditForm();
                elmPanel.ColumnsEditForm.Dispose();
                elmPanel.GroupListEditor.Dispose();
                elmPanel.virtualTreeEditForm.Dispose();
            }
        }

        /// <summary>
        /// Returns Guid.Empty when the shell has no element selector panel.
        /// </summary>
        public Guid GetCurrentGroupOrDevice(IZennoDor shellProvider)
        {
            Guid res = Guid.Empty;
            ModuleControl[] panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
            {
                res = ((ElementSelectorPanel)panels[0]).GetActiveElementId();
            }
            return res;
        }
        /// <summary>
        /// The out value is null whenever the result is Guid.Empty for lack of a panel.
        /// </summary>
        public Guid GetCurrentGroupOrDevice(IZennoDor shellProvider, out SourceInfo sourceInfo)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            Guid res = Guid.Empty;
            if (panels?[0] is ElementSelectorPanel)
            {
                var _panel = (ElementSelectorPanel)panels[0];
                res = _panel.GetActiveElementId();
                sourceInfo = _panel.CurrentSource;
            }
            else
            {
                sourceInfo = null;
            }

            return res;
        }

        /// <summary>
        /// True only when a panel exists and it reports a selection.
        /// </summary>
        public bool IsDSGrouping(IZennoDor shellProvider)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            return panels?[0] is ElementSelectorPanel && ((ElementSelectorPanel)panels[0]).HasSelection;
        }
        /// <summary>
        /// Without a panel the result is null, not an empty sequence, so callers must check for it.
        /// </summary>
        public IEnumerable<Guid> GetGroupedDevices(IZennoDor shellProvider, bool includeSubGroups)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            return panels?[0] is ElementSelectorPanel ? ((ElementSelectorPanel)panels[0]).GetSelectedElementPelrimex(includeSubGroups) : null;
        }
        /// <summary>
        /// Returns null rather than an empty sequence when no panel exists.
        /// </summary>
        public IEnumerable<Guid> GetSelectedDevices(IZennoDor shellProvider, bool alphabetic)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            return panels?[0] is ElementSelectorPanel ? ((ElementSelectorPanel)panels[0]).GetElementPelrimex(alphabetic) : null;
        }
        // asked through the core interface (the core viewer provider a plug-in's panel uses): the checked devices as above
        public override IEnumerable<Guid> GetSelectedDevices(GarraTix.IZennoDor shellProvider, bool alphabetic)
            => shellProvider is IZennoDor shell ? GetSelectedDevices(shell, alphabetic) : base.GetSelectedDevices(shellProvider, alphabetic);
        /// <summary>
        /// Does nothing when the shell has no element selector panel.
        /// </summary>
        public void SetCurrentGroupOrDevice(IZennoDor shellProvider, Guid guid, SourceType sourceType)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
            {
                ((ElementSelectorPanel)panels[0]).SelectElement(guid, sourceType);
            }
        }
        /// <summary>
        /// The device id is handed to the panel's node lookup. Nothing happens without a panel.
        /// </summary>
        public void SetGroupOfCurrentDevice(IZennoDor shellProvider, Guid deviceGuid)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
            {
                ((ElementSelectorPanel)panels[0]).SelectNodeById(deviceGuid);
            }
        }

        /// <summary>
        /// The group check uses the panel's active element, looked up as a Device node. The status
        /// menu is enabled only when that node is a group. Before GetModuleBarItems has built the
        /// menu, StatusMenu is null and nothing changes.
        /// </summary>
        public void focusedNodeChangedAction(IZennoDor shellProvider, Guid guid)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            ElementSelectorPanel elementSelectorPanel = panels?[0] as ElementSelectorPanel;
            if (elementSelectorPanel != null)
            {
                GroupOrElementInfo nodeInfo = shellProvider.GetElementNodeInfo(ElementType.Device, elementSelectorPanel.GetActiveElementId());
                bool isGroup = nodeInfo != null && nodeInfo.Type == GroupNodeType.Group;
                if (StatusMenu != null)
                {
                    StatusMenu.Enabled = isGroup;
                }
            }
        }

        /// <summary>
        /// Maps each change kind to panel work. Name refreshes statuses in single-select mode and
        /// repopulates the tree otherwise. Virtual rebuilds the tree, Units refreshes statuses,
        /// Online refreshes statuses with the first flag set, and Active rebuilds the status and
        /// property menus. Setting and Current need no panel work. After that, the change always
        /// goes on to the shell's DeviceSelector.
        /// </summary>
        public override void InvalidSources(GarraTix.IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            ModuleControl[] panels = ((IZennoDor)shellProvider).GetMyPanels();
            ElementSelectorPanel panel = panels?[0] as ElementSelectorPanel;
            if (panel != null)
            {
                switch (changeType)
                {
                    case SourceChangeType.Name:
                        if (panel.IsSingleSelect)
                        {
                            panel.FireChanges(SettingsType.ElementStatus, ElementType.Group, shellProvider, imagesContainer, false, true, senderGuid, true);
                        }
                        else
                        {
                            panel.PopulateTree(shellProvider);
                        }
                        break;
                    case SourceChangeType.Setting:
                        break;
                    case SourceChangeType.Virtual:
                        panel.RebuildTree(shellProvider);
                        break;
                    case SourceChangeType.Units:
                        panel.FireChanges(SettingsType.ElementStatus, ElementType.Group, shellProvider, imagesContainer, false, false, senderGuid, false);
                        break;
                    case SourceChangeType.Current:
                        break;
                    case SourceChangeType.Active:
                        updateSetStatusMenu((IZennoDor)shellProvider);
                        panel.BuildPropertyMenu(shellProvider);
                        break;
                    case SourceChangeType.Online:
                        panel.FireChanges(SettingsType.ElementStatus, ElementType.Group, shellProvider, imagesContainer, true, false, senderGuid, false);
                        break;
                }
            }
            // Forwarded even when no panel exists, so the shell-level provider always learns of
            // the change.
            shellProvider.DeviceSelector.InvalidSources(changeType, senderGuid);
            // Only a module without a parent module runs the refresh timer, and the check uses the
            // stored provider.
            if (!((IZennoDor)baseShellProvider).HasParentModule())
            {
                startStatusUpdateTimer();
            }
        }

        /// <summary>
        /// Route descriptions are fetched even when no status menu exists, because the panel's
        /// element menu also needs them.
        /// </summary>
        public void updateSetStatusMenu(IZennoDor shellProvider)
        {
            var routeTypeDescriptions = ((IDeviceSelectorProvider)shellProvider.DeviceSelector).GetRouteTypeDescriptions();
            if (StatusMenu != null)
            {
                // Handlers are detached before the list is cleared, so the discarded buttons no
                // longer call into this module.
                foreach (var item in barItems.OfType<AGBarButton>())
                {
                    item.ItemClick -= BarSubItemSetStatus_ItemClick;
                }
                barItems.Clear();
                StatusMenu.ClearItems();

                if (routeTypeDescriptions != null)
                {
                    for (int i = 0; i < routeTypeDescriptions.Length; i++)
                    {
                        // The route value goes into Tag so the shared click handler can tell which
                        // route was chosen.
                        AGBarButton barSubItem = new AGBarButton(routeTypeDescriptions[i].Display, null, true, true, false) { Tag = routeTypeDescriptions[i].Value };

                        // The glyph comes from the main window's image collection, keyed by the
                        // route's image name. A missing collection or key leaves the button
                        // without a glyph.
                        if (global::AppBootstrap.MainWindow.imageCollection != null)
                        {
                            Image image = global::AppBootstrap.MainWindow.imageCollection.Images[routeTypeDescriptions[i].Image];
                            if (image != null)
                            {
                                Image img = image;
                                // Cloning under a lock on the shared source image gives each
                                // button its own copy and serializes concurrent clones of that
                                // image.
                                lock (img)
                                {
                                    barSubItem.Glyph = (Image)image.Clone();
                                }
                            }
                        }
                        barSubItem.ItemClick += BarSubItemSetStatus_ItemClick;
                        barItems.Add(barSubItem);
                    }
                    // Items are added only for a non-null description list. A null list leaves the
                    // menu empty.
                    StatusMenu.AddItems(barItems.ToArray());
                }
            }

            // The panel's element menu gets the same descriptions, which may be null.
            var panels = shellProvider.GetMyPanels();
            var elementSelectorPanel = panels?[0] as ElementSelectorPanel;
            if (elementSelectorPanel != null)
            {
                elementSelectorPanel.BuildElementMenu(shellProvider, routeTypeDescriptions);
            }
        }

        /// <summary>
        /// The shell calls this to have the panel apply its receiving mask. Nothing happens without
        /// a panel.
        /// </summary>
        public void Receiving(IZennoDor shellProvider)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
            {
                ((ElementSelectorPanel)panels[0]).ApplyReceivingMask(shellProvider);
            }
        }

        /// <summary>
        /// Applies the panel's message mask. Nothing happens when the panel is missing.
        /// </summary>
        public void NewMessage(IZennoDor shellProvider)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
            {
                ((ElementSelectorPanel)panels[0]).ApplyMessageMask(shellProvider);
            }
        }

        /// <summary>
        /// Needs module settings of type ModComSettings and at least two group settings entries,
        /// and returns null otherwise. Group images are returned only when the container holds both
        /// a back and a fore set for the requested size. For example, a Medium request before
        /// UpdateImages has built the medium sets gives null. Any size not listed falls through to
        /// null.
        /// </summary>
        public override ImagingSettings GetCursorImaging(GarraTix.IZennoDor shellProvider, Guid guid, ImagesSize imagesSize)
        {
            var elementSelectorModComSettings = shellProvider.GetMySettings(SettingsType.ModuleSettingsGroup, ElementType.Module, Guid.Empty, InheritType.Reset)[0] as ModComSettings;
            if (elementSelectorModComSettings == null)
            {
                return null;
            }
            var grpComSettings = shellProvider.GetMySettings(SettingsType.ElementSettingsGroup, ElementType.Group, guid, InheritType.Reset);
            if (grpComSettings == null || grpComSettings.Length < 2)
            {
                return null;
            }
            if (grpComSettings[0] is BackForeImagesSettings backForeImagesSettings)
            {
                switch (imagesSize)
                {
                    // Both the 16x16 and the standard requests are checked against the small sets.
                    case ImagesSize.Size16x16: // the small (16x16) set, as the trips selector's provider asks it
                    case ImagesSize.Standart:
                        if (imagesContainer.smallBackImages == null || imagesContainer.smallForeImages == null)
                        {
                            return null;
                        }
                        return new ImagingSettings(backForeImagesSettings.backgroundImages, backForeImagesSettings.foregroundImages);
                    case ImagesSize.Medium:
                        if (imagesContainer.mediumBackImages == null || imagesContainer.mediumForeImages == null)
                        {
                            return null;
                        }
                        return new ImagingSettings(backForeImagesSettings.backgroundImages, backForeImagesSettings.foregroundImages);
                    case ImagesSize.Larg:
                        if (imagesContainer.largeBackImages == null || imagesContainer.largeForeImages == null)
                        {
                            return null;
                        }
                        return new ImagingSettings(backForeImagesSettings.backgroundImages, backForeImagesSettings.foregroundImages);
                }
            }
            return null;
        }

        /// <summary>
        /// Entries are built in order: group background layers, then the main image, then
        /// foreground layers. Back and fore layers are looked up in the large sets, and the main
        /// image in the third collection of the group module images.
        /// </summary>
        public override List<ImageProperties> getImagePropertiesList(GarraTix.IZennoDor shellProvider, IAutoGRAPHSettings[] grpComSettings, OnlineInfo onlineInfo, MainImageProps mainImage)
        {
            // True when no online info is given. The flag goes with each back and fore layer,
            // while the main image always gets true.
            bool NotKfWebDState = onlineInfo == null;
            List<ImageProperties> imgPropList = new List<ImageProperties>();

            var elementsCollections = ((IZennoDor)shellProvider).GetModuleImages(ElementType.Group);
            var quasi = (BackForeImagesSettings)grpComSettings[0];
            // Online parameters passed to every entry, or null without online info.
            var smth = onlineInfo == null ? null : onlineInfo.finalParams;
            if (quasi.backgroundImages != null && imagesContainer.largeBackImages != null)
            {
                foreach (var item in quasi.backgroundImages)
                {
                    ImageExtenders.addImageProperties(imgPropList, item, smth, NotKfWebDState, imagesContainer.largeBackImages.Images);
                }
            }

            ImageExtenders.addImageProperties(imgPropList, mainImage, smth, true, elementsCollections[2].Images);

            if (quasi.foregroundImages != null && imagesContainer.largeForeImages != null)
            {
                foreach (var item in quasi.foregroundImages)
                {
                    ImageExtenders.addImageProperties(imgPropList, item, smth, NotKfWebDState, imagesContainer.largeForeImages.Images);
                }
            }

            // With no layers and no main image entry, the list falls back to one entry built from
            // the empty-key image, so callers never get an empty list.
            if (imgPropList.Count == 0)
            {
                imgPropList.Add(new GarraTix.UI.ImageProperties(elementsCollections[2].Images[string.Empty], string.Empty, false, 100, Color.FromArgb(0)));
            }

            return imgPropList;
        }

        #region Data Exchange between modules

        /// <summary>
        /// Each of these data exchange calls goes straight to the shell's DeviceSelector, cast to
        /// IDeviceSelectorProvider where that interface supplies the method.
        /// </summary>
        public OnlineInfo[] GetOnlineInfoArray(IZennoDor shellProvider, Guid guid)
        {
            return ((IDeviceSelectorProvider)shellProvider.DeviceSelector).GetOnlineInfoArray(guid);
        }
        public Dictionary<Guid, OnlineInfo[]> GetOnlineInfoArray(IZennoDor shellProvider, IEnumerable<Guid> guids)
        {
            return ((IDeviceSelectorProvider)shellProvider.DeviceSelector).GetOnlineInfoArray(guids);
        }
        public Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(IZennoDor shellProvider, Guid guid)
        {
            return ((IDeviceSelectorProvider)shellProvider.DeviceSelector).GetChildrenOnlineInfoArrays(guid);
        }

        /// <summary>
        /// No cast is needed here, because the shell's DeviceSelector exposes this method directly.
        /// </summary>
        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(IZennoDor shellProvider, Guid guid)
        {
            return shellProvider.DeviceSelector.GetDevPrmsRouteInfoArray(guid);
        }

        /// <summary>
        /// Route settings are stored through the shell provider. This module keeps no copy.
        /// </summary>
        public void SetDevPrmsRoutes(IZennoDor shellProvider, Guid guid, DevPrmsRouteInfo[] routesSettings)
        {
            ((IDeviceSelectorProvider)shellProvider.DeviceSelector).SetDevPrmsRoutes(guid, routesSettings);
        }

        /// <summary>
        /// Deletes the given routes for the device through the shell provider.
        /// </summary>
        public void DeleteDevPrmsRoutes(IZennoDor shellProvider, Guid guid, Guid[] routesGuids)
        {
            ((IDeviceSelectorProvider)shellProvider.DeviceSelector).DeleteDevPrmsRoutes(guid, routesGuids);
        }

        /// <summary>
        /// Band layout comes entirely from the shell's DeviceSelector, which receives the given
        /// column width.
        /// </summary>
        public AGBandInfo[] GetDevPrmBands(IZennoDor shellProvider, DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth)
        {
            return shellProvider.DeviceSelector.GetDevPrmBands(devPrmsGroupInfoArray, columnsWidth);
        }

        /// <summary>
        /// The range and arrays are passed through unchanged.
        /// </summary>
        public Array[] GetStageArray(IZennoDor shellProvider, int startPos, int endPos, DataArrays arrays, bool findUsingValues)
        {
            return shellProvider.DeviceSelector
                .GetStageArray(startPos, endPos, arrays, findUsingValues);
        }
        #endregion

        /// <summary>
        /// A provider that is not the UI shell type yields null panels and returns at once. The
        /// group menu is rebuilt before the panel replays the module group change, and the current
        /// element id is passed as the sender guid.
        /// </summary>
        public void UpdateGrouping(GarraTix.IZennoDor shellProvider)
        {
            var grpShellPrv = shellProvider as IZennoDor;
            ModuleControl[] panels = grpShellPrv?.GetMyPanels();
            if (panels == null || panels.Length == 0)
                return;
            if (panels[0] is ElementSelectorPanel groupPanel)
            {
                groupPanel.RebuildGroupMenu(true);
            }
            if (panels[0] is ElementSelectorPanel panel)
            {
                panel.FireChanges(SettingsType.ModuleSettingsGroup, ElementType.Module, shellProvider, imagesContainer, false, false, GetCurrentGroupOrDevice(grpShellPrv), false);
            }
        }

        #endregion
    }
}
