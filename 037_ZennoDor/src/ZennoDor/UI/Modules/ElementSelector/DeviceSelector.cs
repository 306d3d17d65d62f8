/*
 * Device selector module for the UI shell. It supplies settings sheets, the element panel and
 * toolbar items, and forwards most queries and commands to the first panel the shell reports for
 * this module, usually an ElementSelectorPanel. Settings changes arrive through FireChanges and
 * source changes through InvalidSources. Both refresh the panel tree with the shared
 * ImagesContainer, which UpdateImages rebuilds when group-level module, size or max-group settings
 * change. Device-data calls (online info, routes, bands, stage arrays) go straight to the shell's
 * own DeviceSelector provider, while a one-minute timer started from InvalidSources and stopped by
 * Close refreshes online parameters.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Properties;
using DevExpress.Utils.Svg;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.ElementSelector
{
    /// <summary>
    /// Most panel-facing members quietly do nothing, or return Guid.Empty or null, when the shell
    /// gives back no panel array or a first panel of another type.
    /// </summary>
    public sealed class DeviceSelector : ZennoDor.Modules.ElementSelector.DeviceSelector, GarraTix.UI.IDeviceSelector, GarraTix.UI.IAutoGRAPHModule, GarraTix.UI.IBarItems
    {
        /// <summary>
        /// The original base shell provider is stored.
        /// </summary>
        protected GarraTix.IZennoDor baseShellProvider;

        /// <summary>
        /// Shared image state: folder names, small/medium/large background and foreground
        /// collections, and medium state images. The same instance goes to the images sheet and to
        /// every tree refresh. UpdateImages replaces its collections in place, partly through ref
        /// arguments to the shell.
        /// </summary>
        private ImagesContainer imagesContainer = new ImagesContainer()
        {
            backFolder = ResourceStrings.Decrypt("", 62752),
            foreFolder = ResourceStrings.Decrypt("", 57736),
        };
        /// <summary>
        /// These bar items stay null until GetModuleBarItems creates them, and each call replaces
        /// them with new instances, which is why updateSetStatusMenu and focusedNodeChangedAction
        /// check SetStatusBarMenu for null.
        /// </summary>
        internal AGBarButton PrimaryBarButton;
        internal AGBarButton GroupBarButton;
        internal AGBarButton ImageBarButton;
        internal AGBarButton CursorBarButton;
        internal AGBarMenu OptionsBarMenu;
        internal AGBarMenu SetStatusBarMenu;
        /// <summary>
        /// Buttons currently shown in SetStatusBarMenu, kept so their click handlers can be
        /// detached before the menu is rebuilt.
        /// </summary>
        internal List<AGBarItem> statusMenuItems = new List<AGBarItem>();

        /// <summary>
        /// Null while no refresh is scheduled; StartRefreshTimer creates it lazily and
        /// StopRefreshTimer drops it.
        /// </summary>
        private System.Windows.Forms.Timer refreshTimer;

        #region ModuleProvider Members

        /// <summary>
        /// Server log notifications are accepted and ignored.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.UI.ServerLog serverLog, HostSetting hostSetting, Guid guid)
        {
        }

        /// <summary>
        /// Picks controls by settings type and element; only the pairs below produce controls and
        /// everything else returns null. Module+Group gives the format sheet, Group+Device gives
        /// the images and cursor-colour sheets, ElementMenu gives the panel for any element,
        /// Individual+Group gives the two individual sheets.
        /// </summary>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            {
                // Only the first shell provider is kept; later calls never overwrite it, so the
                // refresh timer and the parent-module check in InvalidSources keep using that
                // first provider.
                if (this.baseShellProvider == null)
                    this.baseShellProvider = baseShellProvider;//сохраняем базовый шеллпровайдер в поле.

                switch (type)
                {
                    case SettingsType.Module:
                        if (element == ElementType.Group)
                            return new ModuleControl[]
                            {new ElementSelectorModComOptFrmtSheet() };
                        break;
                    case SettingsType.Group:
                        if (element == ElementType.Device)
                        {
                            // The images sheet receives the shared container so it works on the
                            // same folders and collections the tree draws from.
                            ElementSelectorGrpComOptImagesSheet c = new ElementSelectorGrpComOptImagesSheet();
                            c.imageFolderElement(imagesContainer);
                            return new GarraTix.UI.ModuleControl[]
                            { c, new ElementSelectorGrpComOptCursorColorsSheet()};
                        }
                        break;
                    case SettingsType.ElementMenu:
                        // The panel shows devices, and its selection callback is
                        // focusedNodeChangedAction, so every focus change re-evaluates whether the
                        // status menu is enabled.
                        ElementSelectorPanel esp = new ElementSelectorPanel(ElementType.Device)
                        {
                            Shell = baseShellProvider,
                            ShellSelectedCallback = focusedNodeChangedAction
                        };

                        // Only the first settings entry is inspected; if it is not
                        // ModDevIndSettings the panel keeps its default status columns.
                        if (modIndSettingsObject is GarraTix.IAutoGRAPHSettings[] && ((GarraTix.IAutoGRAPHSettings[])modIndSettingsObject)[0] is ModDevIndSettings)
                            esp.AvailableStatusColumns = ((ModDevIndSettings)(((GarraTix.IAutoGRAPHSettings[])modIndSettingsObject)[0])).bands;

                        // Same rule for groups: the group list is taken only when the first common
                        // settings entry is ModDevComSettings.
                        if (modComSettingsObject is GarraTix.IAutoGRAPHSettings[] && ((GarraTix.IAutoGRAPHSettings[])modComSettingsObject)[0] is ModDevComSettings)
                            esp.GroupItems = ((ModDevComSettings)(((GarraTix.IAutoGRAPHSettings[])modComSettingsObject)[0])).groupsList;
                        // ApplySettings receives null both when no individual settings were passed
                        // and when the first entry is not ModIndSettings, because of the "as"
                        // cast.
                        esp.ApplySettings(modIndSettingsObject != null ? ((GarraTix.IAutoGRAPHSettings[])modIndSettingsObject)[0] as ModIndSettings : null);
                        return new ElementSelectorPanel[] { esp };

                    case SettingsType.Individual:
                        if (element == ElementType.Group)
                        {
                            return new ModuleControl[]{
                                    new ElementSelectorModIndOptSheet(ElementType.Device),
                                    new ElementSelectorModIndActualOptSheet(),
                            };
                        }
                        break;
                }

                return null;
            }
        }

        public event EventHandler BarItemsChanged;

        /// <summary>
        /// Returns only three top-level items. The group, image and cursor buttons reach the
        /// toolbar as the contents of OptionsBarMenu, and SetStatusBarMenu starts empty until
        /// updateSetStatusMenu fills it.
        /// </summary>
        public AGBarItem[] GetModuleBarItems(GarraTix.UI.IZennoDor baseShellProvider, ModuleControlsFlags flags, Int32 maxGroupIndex)
        {
            PrimaryBarButton = new AGBarButton(ResourceStrings.Decrypt("", 60828), global::ZennoDor.UI.Properties.Resources.xez, new Size(32, 32), true, true, false);

            GroupBarButton = new AGBarButton(ResourceStrings.Decrypt("", 62479), global::ZennoDor.UI.Properties.Resources.xew, new Size(16, 16), true, true, false);
            ImageBarButton = new AGBarButton(ResourceStrings.Decrypt("", 63518), global::ZennoDor.UI.Properties.Resources.xey, new Size(16, 16), true, false, false);
            CursorBarButton = new AGBarButton(ResourceStrings.Decrypt("", 62146), global::ZennoDor.UI.Properties.Resources.xex, new Size(16, 16), true, false, false);

            OptionsBarMenu = new AGBarMenu((string)null, (SvgImage)null, Size.Empty, new AGBarButton[] { GroupBarButton, ImageBarButton, CursorBarButton }, true, true, false);

            SetStatusBarMenu = new AGBarMenu(ResourceStrings.Decrypt("", 61235), global::ZennoDor.UI.Properties.Resources.xgt, new Size(32, 32), (AGBarItem[])null, true, false, true);

            // All four buttons share one handler; the panel tells them apart by the sender it
            // receives. Status menu buttons get their handler later, in updateSetStatusMenu.
            PrimaryBarButton.ItemClick += OnBarButtonClick;
            OptionsBarMenu.Popup += OnOptionsMenuPopup;
            GroupBarButton.ItemClick += OnBarButtonClick;
            ImageBarButton.ItemClick += OnBarButtonClick;
            CursorBarButton.ItemClick += OnBarButtonClick;

            return new AGBarItem[] { PrimaryBarButton, OptionsBarMenu, SetStatusBarMenu };
        }

        /// <summary>
        /// The panel is looked up through the event's own shell provider, not the stored one, so
        /// the click acts on the panel of the shell that raised it.
        /// </summary>
        private void OnBarButtonClick(object sender, AGBarEventArgs args)
        {
            if (args.ShellProvider.GetMyPanels() is ModuleControl[] panels && panels[0] is ElementSelectorPanel)
                (panels[0] as ElementSelectorPanel).HandleRouteBarClick(sender, args);
        }
        /// <summary>
        /// Before the options menu opens, the panel sets the checked and enabled states of its
        /// buttons.
        /// </summary>
        private void OnOptionsMenuPopup(object sender, AGBarEventArgs args)
        {
            if (args.ShellProvider.GetMyPanels() is ModuleControl[] panels && panels[0] is ElementSelectorPanel)
                (panels[0] as ElementSelectorPanel).UpdateBarItemStates(sender, args);
        }
        /// <summary>
        /// A status button click hands the button (its Tag holds the route type value) to the
        /// panel.
        /// </summary>
        private void OnStatusMenuItemClick(object sender, AGBarEventArgs args)
        {
            if (args.ShellProvider.GetMyPanels() is ModuleControl[] panels && panels[0] is ElementSelectorPanel)
                (panels[0] as ElementSelectorPanel).OnRouteStatusClick(sender, args);
        }
        #endregion ModuleProvider Members

        /// <summary>
        /// Steps run in a fixed order: images are rebuilt first so the following tree refresh draws
        /// with the updated container. Format changes then invalidate sources and rebuild the
        /// status menu, module changes reset group selection and the combo boxes, and
        /// graphics-level changes rebuild the properties menu. For example, types = Module|Format
        /// on Group runs UpdateImages, RefreshElementTree, InvalidSources(byFormat) with a status
        /// menu rebuild, then the reset.
        /// </summary>
        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            if (element == ElementType.Group && (types.HasFlag(SettingsType.Module) || types.HasFlag(SettingsType.Sizes) || types.HasFlag(SettingsType.MaxGroup)))
            {
                // Previous inherited group module settings; pcs stays null when there are none,
                // which makes UpdateImages treat every previous size as empty.
                GarraTix.IAutoGRAPHSettings[] grpComSpArr = previousSettings.getMyPrevSettings(SettingsType.Module, ElementType.Group, Guid.Empty, InheritType.Inherited);

                ModDevComSettings pcs = (grpComSpArr != null && grpComSpArr.Length >= 1) ? grpComSpArr[0] as ModDevComSettings : null;

                UpdateImages(shellProvider, ElementType.Device, pcs);
            }

            ModuleControl[] panels = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            if (panels != null && panels.Length > 0)
            {
                // Look and feel is applied before the tree refresh, so the redraw uses the new
                // individual settings.
                if (element == ElementType.Group && types.HasFlag(SettingsType.Individual))
                    ((ElementSelectorPanel)panels[0]).ApplyLookAndFeel();
                ((ElementSelectorPanel)panels[0]).RefreshElementTree(types, element, shellProvider, imagesContainer, false, false, senderGuid, false);
            }

            if (types.HasFlag(SettingsType.Format))
            {
                // The format change is passed to the shell's device selector with this sender's
                // guid, then the route type list is fetched again.
                shellProvider.DeviceSelector.InvalidSources(SourceChangeType.byFormat, senderGuid);
                // и устанавливаем статус при смене формата
                updateSetStatusMenu((GarraTix.UI.IZennoDor)shellProvider);
            }

            // Pattern match here, unlike the direct casts above, so a panel of another type skips
            // only this step.
            if (panels != null && panels.Length > 0 && panels[0] is ElementSelectorPanel selectorPanel && types.HasFlag(SettingsType.Module))
            {
                selectorPanel.ResetGroupSelection();
                selectorPanel.RefreshListVirtualTreeComboBox();
                selectorPanel.RefreshCurrentVirtualTreeComboBox();
            }

            if (types.HasFlag(SettingsType.GraphicsLevel) && panels != null && panels.Length > 0)
            {
                (panels[0] as ElementSelectorPanel)?.RebuildPropertiesMenu((GarraTix.UI.IZennoDor)shellProvider);
            }
        }

        /// <summary>
        /// Compares the module image sizes the shell now reports with the sizes remembered in the
        /// container. It rebuilds the medium state images when the medium size changed, then lets
        /// the shell update the background and foreground collections from the old and new folders
        /// and sizes.
        /// </summary>
        public void UpdateImages(GarraTix.IZennoDor shellProvider, ElementType elementType, ModDevComSettings prevComSettings)
        {
            // The shell returns collections in small, medium, large order, hence indexes 0, 1 and
            // 2 below; with no collections nothing is updated.
            ImageCollection[] oldImageCollArray = ((GarraTix.UI.IZennoDor)shellProvider).GetModuleImages(elementType);

            if (oldImageCollArray == null)
                return;

            ImageCollection prevStateImages = null;
            ImageCollection prevAddStateImages = null;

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

            // The old state is captured before any field changes, so the shell can compare
            // previous folders, sizes and collections with the new ones. With no previous settings
            // all previous values stay null or Size.Empty.
            if (prevComSettings != null)
            {
                prevStateImages = imagesContainer.mediumStateImages;
                prevAddStateImages = imagesContainer.mediumAddStateImages;

                prevBackFolder = imagesContainer.backFolder;
                prevSmallBackImages = imagesContainer.smallBackImages;
                prevMediumBackImages = imagesContainer.mediumBackImages;
                prevLargeBackImages = imagesContainer.largeBackImages;

                prevForeFolder = imagesContainer.foreFolder;
                prevSmallForeImages = imagesContainer.smallForeImages;
                prevMediumForeImages = imagesContainer.mediumForeImages;
                prevLargeForeImages = imagesContainer.largeForeImages;

                if (prevSmallBackImages != null)
                    prevSmallSize = prevSmallBackImages.ImageSize;

                if (prevMediumBackImages != null)
                    prevMediumSize = prevMediumBackImages.ImageSize;

                if (prevLargeBackImages != null)
                    prevLargeSize = prevLargeBackImages.ImageSize;
            }

            Size smallSize = oldImageCollArray[0].ImageSize;
            Size mediumSize = oldImageCollArray[1].ImageSize;
            Size largeSize = oldImageCollArray[2].ImageSize;

            // Example: medium size goes from 24x24 to 32x32. State images become 16x32 (half the
            // height wide, full height tall), and add-state images become 32x32. Each image is
            // resized from a resource bitmap and stored under a name key.
            if (mediumSize != prevMediumSize)
            {
                imagesContainer.mediumStateImages = new ImageCollection(false)
                {
                    ImageSize = new Size(mediumSize.Height / 2, mediumSize.Height)
                };

                imagesContainer.mediumAddStateImages = new ImageCollection(false)
                {
                    ImageSize = new Size(mediumSize.Height, mediumSize.Height)
                };

                Size stateSize = imagesContainer.mediumStateImages.ImageSize;
                imagesContainer.mediumStateImages.AddImage(ZennoDor.UI.Extenders.ImageExtenders.Resize(ElementSelectorResource.SixthBitmap, stateSize.Width, stateSize.Height), ResourceStrings.Decrypt("", 61408));
                imagesContainer.mediumStateImages.AddImage(ZennoDor.UI.Extenders.ImageExtenders.Resize(ElementSelectorResource.SeventhBitmap, stateSize.Width, stateSize.Height), ResourceStrings.Decrypt("", 60035));
                imagesContainer.mediumStateImages.AddImage(ZennoDor.UI.Extenders.ImageExtenders.Resize(ElementSelectorResource.FifthBitmap, stateSize.Width, stateSize.Height), ResourceStrings.Decrypt("", 61669));

                Size addStateSize = imagesContainer.mediumAddStateImages.ImageSize;
                imagesContainer.mediumAddStateImages.AddImage(ZennoDor.UI.Extenders.ImageExtenders.Resize(ElementSelectorResource.FourthBitmap, addStateSize.Width, addStateSize.Height), ResourceStrings.Decrypt("", 62241));
                imagesContainer.mediumAddStateImages.AddImage(ZennoDor.UI.Extenders.ImageExtenders.Resize(ElementSelectorResource.SecondBitmap, addStateSize.Width, addStateSize.Height), ResourceStrings.Decrypt("", 59575));
            }
            else
            {
                // Same medium size: the previous collections are kept. When no previous settings
                // were given this branch is reached only if the medium size is itself empty.
                imagesContainer.mediumStateImages = prevStateImages;
                imagesContainer.mediumAddStateImages = prevAddStateImages;
            }

            ((GarraTix.UI.IZennoDor)shellProvider).updateImageCollections(imagesContainer.backFolder, prevBackFolder,
                smallSize, prevSmallSize, ref imagesContainer.smallBackImages, prevSmallBackImages,
                mediumSize, prevMediumSize, ref imagesContainer.mediumBackImages, prevMediumBackImages,
                largeSize, prevLargeSize, ref imagesContainer.largeBackImages, prevLargeBackImages,
                new Dictionary<string, Image>() { { ResourceStrings.Decrypt("", 60303), ElementSelectorResource.FirstBitmap } }, false);

            ((GarraTix.UI.IZennoDor)shellProvider).updateImageCollections(imagesContainer.foreFolder, prevForeFolder,
                smallSize, prevSmallSize, ref imagesContainer.smallForeImages, prevSmallForeImages,
                mediumSize, prevMediumSize, ref imagesContainer.mediumForeImages, prevMediumForeImages,
                largeSize, prevLargeSize, ref imagesContainer.largeForeImages, prevLargeForeImages,
                new Dictionary<string, Image>(), false);
        }

        /// <summary>
        /// Either restarts the existing timer, which resets its countdown, or creates one with a
        /// 60000 ms (one minute) interval. The Tick handler is attached only on creation, so
        /// repeated calls never stack handlers, and ticks come one minute after the latest call.
        /// </summary>
        private void StartRefreshTimer()
        {
            if (refreshTimer != null)
            {
                refreshTimer.Stop();
            }
            else
            {
                refreshTimer = new System.Windows.Forms.Timer();
                refreshTimer.Interval = 60000;
                refreshTimer.Tick += OnRefreshTimerTick;
            }
            refreshTimer.Start();
        }

        /// <summary>
        /// Detaches the handler and drops the reference, so the next StartRefreshTimer builds a
        /// fresh timer.
        /// </summary>
        private void StopRefreshTimer()
        {
            if (refreshTimer != null)
            {
                refreshTimer.Stop();
                refreshTimer.Tick -= OnRefreshTimerTick;
                refreshTimer = null;
            }
        }

        /// <summary>
        /// Collects the guids of modules that pass the device-data-handler test, then runs
        /// RefreshOnlineParams on each module inside that module's own provider; the delegate
        /// returns null because no result is used.
        /// </summary>
        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            Guid[] moduleGuids = baseShellProvider.GetModulesGuidArray((j) => j is GarraTix.IDeviceDataHandler);
            for (Int32 i = 0; i < moduleGuids.Length; i++)
                baseShellProvider.ExecuteByAnotherProvider((j) => { ((GarraTix.UI.IDeviceDataHandler)j.module).RefreshOnlineParams((GarraTix.UI.IZennoDor)j); return null; }, moduleGuids[i]);
        }

        /// <summary>
        /// Base close runs first and the timer stops before the panel's editors are torn down. The
        /// edit form is hidden before the editors are disposed, and nothing more happens when there
        /// is no ElementSelectorPanel.
        /// </summary>
        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            base.Close(shellProvider);
            StopRefreshTimer();

            ModuleControl[] panel = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            ElementSelectorPanel thisPanel = ((panel?.Length ?? 0) == 0 ? null : panel[0]) as ElementSelectorPanel;
            if (thisPanel is null)
                return;
            thisPanel.HideEditForm();
            thisPanel.ColumnsEditForm.Dispose();
            thisPanel.GroupEditor.Dispose();
            thisPanel.TreeEditor.Dispose();
        }

        /// <summary>
        /// Guid.Empty means no panel was found.
        /// </summary>
        public Guid GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider)
        {
            Guid guid = Guid.Empty;

            if (shellProvider.GetMyPanels() is ModuleControl[] panel &&
                panel[0] is ElementSelectorPanel)
                guid = ((ElementSelectorPanel)panel[0]).GetSelectedGuid();

            return guid;
        }

        /// <summary>
        /// The out value is assigned on both paths; sourceInfo is null whenever no
        /// ElementSelectorPanel is present.
        /// </summary>
        public Guid GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider, out SourceInfo sourceInfo)
        {
            ElementSelectorPanel panel;
            Guid guid = Guid.Empty;

            if (shellProvider.GetMyPanels() is ModuleControl[] panels &&
                panels[0] is ElementSelectorPanel)
            {
                panel = (ElementSelectorPanel)panels[0];
                guid = panel.GetSelectedGuid();
                sourceInfo = panel.PrimarySource;
            }
            else
                sourceInfo = null;
            return guid;
        }

        /// <summary>
        /// True only when a panel exists and its filter is active.
        /// </summary>
        public bool IsDSGrouping(GarraTix.UI.IZennoDor shellProvider) =>
            shellProvider.GetMyPanels() is ModuleControl[] panels &&
            panels[0] is ElementSelectorPanel && ((ElementSelectorPanel)panels[0]).IsFilterActive;

        /// <summary>
        /// Null when there is no panel; includeSubGroups is passed on to the panel.
        /// </summary>
        public IEnumerable<Guid> GetGroupedDevices(GarraTix.UI.IZennoDor shellProvider, bool includeSubGroups)
        {
            return (shellProvider.GetMyPanels() is ModuleControl[] panels &&
                panels[0] is ElementSelectorPanel) ? ((ElementSelectorPanel)panels[0]).GetSelectedGuids(includeSubGroups) : null;
        }

        /// <summary>
        /// Null when there is no panel; otherwise the panel orders its elements, alphabetically
        /// when requested.
        /// </summary>
        public IEnumerable<Guid> GetSelectedDevices(GarraTix.UI.IZennoDor shellProvider, Boolean alphabetic)
        {
            return (shellProvider.GetMyPanels() is ModuleControl[] panels &&
                panels[0] is ElementSelectorPanel) ? ((ElementSelectorPanel)panels[0]).GetOrderedElementPelrimex(alphabetic) : null;
        }

        /// <summary>
        /// Selection by guid and source type; does nothing without a panel.
        /// </summary>
        public void SetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider, Guid guid, SourceType sourceType)
        {
            if (shellProvider.GetMyPanels() is ModuleControl[] panel &&
                panel[0] is ElementSelectorPanel)
                ((ElementSelectorPanel)panel[0]).TrySelectNode(guid, sourceType);
        }

        /// <summary>
        /// Moves focus to the parent node of the given device in the panel.
        /// </summary>
        public void SetGroupOfCurrentDevice(GarraTix.UI.IZennoDor shellProvider, Guid deviceGuid)
        {
            if (shellProvider.GetMyPanels() is ModuleControl[] panel &&
                panel[0] is ElementSelectorPanel)
                ((ElementSelectorPanel)panel[0]).FocusParentOfNode(deviceGuid);
        }

        /// <summary>
        /// The guid argument is not used; the panel's current selection is read instead. The status
        /// menu is enabled only when that element is a leaf Node; when node info is null the
        /// comparison is false and the menu is disabled.
        /// </summary>
        public void focusedNodeChangedAction(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            if (shellProvider.GetMyPanels() is ModuleControl[] panel &&
                       panel[0] is ElementSelectorPanel)
            {
                bool b = ((GarraTix.IZennoDor)shellProvider).GetElementNodeInfo(ElementType.Device, ((ElementSelectorPanel)panel[0]).GetSelectedGuid())?.Type == GroupNodeType.Node;

                if (SetStatusBarMenu != null)
                    SetStatusBarMenu.Enabled = b;
            }
        }

        /// <summary>
        /// Refreshes the panel according to the kind of change, then always forwards the change to
        /// the shell's device selector and, for a top-level shell, restarts the online refresh
        /// timer.
        /// </summary>
        public override void InvalidSources(GarraTix.IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            if (((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels() is ModuleControl[] panel &&
                panel[0] is ElementSelectorPanel)
            {
                var panel1 = (ElementSelectorPanel)panel[0];

                switch (changeType)
                {
                    case SourceChangeType.wasNotLoaded:
                        panel1.ReloadTree(shellProvider); break;
                    // When children are shown a full tree refresh is needed; otherwise only the
                    // existing nodes are refreshed.
                    case SourceChangeType.addedOrUpdated:
                        if (panel1.IsChildrenShown)
                        {
                            panel1.RefreshElementTree(SettingsType.BackForeImage, ElementType.Device, shellProvider, imagesContainer, false, true, senderGuid, true);
                            break;
                        }
                        panel1.RefreshNodes(shellProvider); break;
                    // byFormat and byOnlineSelection differ only in the fifth refresh argument.
                    case SourceChangeType.byFormat:
                        panel1.RefreshElementTree(SettingsType.BackForeImage, ElementType.Device, shellProvider, imagesContainer, false, false, senderGuid, false); break;
                    case SourceChangeType.byOnlineSelection:
                        panel1.RefreshElementTree(SettingsType.BackForeImage, ElementType.Device, shellProvider, imagesContainer, true, false, senderGuid, false); break;
                    // New data only rebuilds the route type menus and the properties menu, not the
                    // tree.
                    case SourceChangeType.byUpdateDataEvent:
                        updateSetStatusMenu((GarraTix.UI.IZennoDor)shellProvider);
                        panel1.RebuildPropertiesMenu((GarraTix.UI.IZennoDor)shellProvider);
                        break;
                }
            }

            // Forwarded even when this shell has no panel.
            shellProvider.DeviceSelector.InvalidSources(changeType, senderGuid);

            // Checks the stored provider, not the argument, so each call restarts the timer's
            // one-minute countdown.
            if (!((GarraTix.UI.IZennoDor)baseShellProvider).HasParentModule())
            {
                StartRefreshTimer();
            }
        }

        /// <summary>
        /// Fetches route type descriptions from the shell's device selector and rebuilds the status
        /// menu from them, one button per description with the description's Value in Tag. The
        /// panel's device menu is rebuilt from the same list, even while the status menu does not
        /// exist yet. With a null list the status menu is left empty.
        /// </summary>
        public void updateSetStatusMenu(GarraTix.UI.IZennoDor shellProvider)
        {
            var cp = ((IDeviceSelectorProvider)((GarraTix.IZennoDor)shellProvider).DeviceSelector).GetRouteTypeDescriptions();

            if (SetStatusBarMenu != null)
            {
                // Handlers are detached before the list is cleared so the discarded buttons stop
                // calling OnStatusMenuItemClick.
                foreach (var sgd in statusMenuItems.OfType<AGBarButton>())
                    sgd.ItemClick -= OnStatusMenuItemClick;

                statusMenuItems.Clear();
                SetStatusBarMenu.ClearItems();

                if (cp != null)
                {
                    foreach (LookUpEditItem lookUpItem in cp)
                    {
                        var a = new AGBarButton(lookUpItem.Display, (Image)null, true, true, false) { Tag = lookUpItem.Value };
                        if (AppBootstrap.MainWindow.RouteTypeImages != null)
                        {
                            // The image is found by the description's Image key and cloned under a
                            // lock on the shared image, so each button owns its own copy.
                            Image i = AppBootstrap.MainWindow.RouteTypeImages.Images[lookUpItem.Image];
                            if (i != null)
                                lock (i)
                                    a.ImageOptions.Image = (Image)i.Clone();
                        }

                        a.ItemClick += OnStatusMenuItemClick;
                        statusMenuItems.Add(a);
                    }
                    // All buttons are added to the menu in one call after the loop.
                    SetStatusBarMenu.AddItems(statusMenuItems.ToArray());
                }
            }

            ModuleControl[] panel = shellProvider.GetMyPanels();
            ElementSelectorPanel thisPanel = ((panel?.Length ?? 0) == 0 ? null : panel[0]) as ElementSelectorPanel;
            if (thisPanel != null)
                thisPanel.RebuildDeviceMenu(shellProvider, cp);
        }

        /// <summary>
        /// Lets the panel show receiving states; no-op without a panel.
        /// </summary>
        public void Receiving(GarraTix.UI.IZennoDor shellProvider)
        {
            if (shellProvider.GetMyPanels() is ModuleControl[] panel &&
                panel[0] is ElementSelectorPanel)
                ((ElementSelectorPanel)panel[0]).ApplyReceivingStates(shellProvider);
        }

        /// <summary>
        /// Lets the panel show new-message states; no-op without a panel.
        /// </summary>
        public void NewMessage(GarraTix.UI.IZennoDor shellProvider)
        {
            if (shellProvider.GetMyPanels() is ModuleControl[] panel &&
                panel[0] is ElementSelectorPanel)
                ((ElementSelectorPanel)panel[0]).ApplyMessageStates(shellProvider);
        }

        /// <summary>
        /// Returns null unless the inherited group module settings are ModComSettings and the
        /// device's group settings have at least two entries, the first being
        /// BackForeImagesSettings. The requested size only decides whether both matching
        /// collections are loaded; the returned lists are the same for every size.
        /// </summary>
        public override ImagingSettings GetCursorImaging(GarraTix.IZennoDor shellProvider, Guid guid, ImagesSize imagesSize)
        {
            ModComSettings modComSettings = shellProvider.GetMySettings(SettingsType.Module, ElementType.Group, Guid.Empty, InheritType.Inherited)[0] as ModComSettings;

            if (modComSettings == null)
                return null;

            // Group settings for this device guid, inherited from parent levels.
            var mySettings = shellProvider.GetMySettings(SettingsType.Group, ElementType.Device, guid, InheritType.Inherited);

            if (mySettings == null || mySettings.Length < 2)
                return null;

            BackForeImagesSettings backForeImagesSettings = mySettings[0] as BackForeImagesSettings;
            if (backForeImagesSettings == null)
                return null;

            switch (imagesSize)
            {
                case ImagesSize.Small:
                    if (imagesContainer.smallBackImages == null || imagesContainer.smallForeImages == null)
                        return null;
                    return new ImagingSettings(backForeImagesSettings.backgroundImages, backForeImagesSettings.foregroundImages);
                case ImagesSize.Medium:
                    if (imagesContainer.mediumBackImages == null || imagesContainer.mediumForeImages == null)
                        return null;
                    return new ImagingSettings(backForeImagesSettings.backgroundImages, backForeImagesSettings.foregroundImages);
                case ImagesSize.Large:
                    if (imagesContainer.largeBackImages == null || imagesContainer.largeForeImages == null)
                        return null;
                    return new ImagingSettings(backForeImagesSettings.backgroundImages, backForeImagesSettings.foregroundImages);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds image layers in drawing order: background images, then the main image, then
        /// foreground images, all taken from the large collections. grpComSettings[0] must be
        /// BackForeImagesSettings or the cast throws.
        /// </summary>
        public override List<GarraTix.ImageProperties> getImagePropertiesList(GarraTix.IZennoDor shellProvider, GarraTix.IAutoGRAPHSettings[] grpComSettings, OnlineInfo onlineInfo, MainImageProps mainImage)
        {
            ImageCollection[] imageCollectionArray = ((GarraTix.UI.IZennoDor)shellProvider).GetModuleImages(ElementType.Device);
            BackForeImagesSettings backForeImagesSettings = (BackForeImagesSettings)grpComSettings[0];

            // Online parameters are read as a sorted dictionary; without online info they are null
            // and the background and foreground layers are added unfiltered.
            SortedDictionary<string, object> finalParams = (onlineInfo != null) ? (SortedDictionary<string, object>)onlineInfo.finalParams : null;

            List<GarraTix.ImageProperties> retVal = new List<GarraTix.ImageProperties>();

            Boolean noFilterOnlineInfo = (onlineInfo == null);

            if (backForeImagesSettings.backgroundImages != null && imagesContainer.largeBackImages != null)
                foreach (ElementImageProps e in backForeImagesSettings.backgroundImages)
                    ImageExtenders.addImageProperties(retVal, e, finalParams, noFilterOnlineInfo, imagesContainer.largeBackImages.Images);

            // The main image always gets the unfiltered flag and uses the large module image
            // collection (index 2).
            ImageExtenders.addImageProperties(retVal, mainImage, finalParams, true, imageCollectionArray[2].Images);

            if (backForeImagesSettings.foregroundImages != null && imagesContainer.largeForeImages != null)
                foreach (ElementImageProps e in backForeImagesSettings.foregroundImages)
                    ImageExtenders.addImageProperties(retVal, e, finalParams, noFilterOnlineInfo, imagesContainer.largeForeImages.Images);

            // Fallback so the result is never empty: one entry from the large module image stored
            // under the empty key, with a fully transparent colour.
            if (retVal.Count == 0)
                retVal.Add(new GarraTix.UI.ImageProperties(imageCollectionArray[2].Images[String.Empty], String.Empty, false, 100, Color.FromArgb(0)));
            return retVal;
        }

        #region IDeviceSelector Members

        /// <summary>
        /// Each IDeviceSelector member below passes the call straight to the shell's
        /// DeviceSelector, cast to the provider interface where needed.
        /// </summary>
        public OnlineInfo[] GetOnlineInfoArray(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            return ((IDeviceSelectorProvider)((GarraTix.IZennoDor)shellProvider).DeviceSelector).GetOnlineInfoArray(guid);
        }

        public Dictionary<Guid, OnlineInfo[]> GetOnlineInfoArray(GarraTix.UI.IZennoDor shellProvider, IEnumerable<Guid> guids)
        {
            return ((IDeviceSelectorProvider)((GarraTix.IZennoDor)shellProvider).DeviceSelector).GetOnlineInfoArray(guids);
        }

        public Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            return ((IDeviceSelectorProvider)((GarraTix.IZennoDor)shellProvider).DeviceSelector).GetChildrenOnlineInfoArrays(guid);
        }

        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(GarraTix.UI.IZennoDor shellProvider, Guid guid)
        {
            return ((GarraTix.IZennoDor)shellProvider).DeviceSelector.GetDevPrmsRouteInfoArray(guid);
        }

        public void SetDevPrmsRoutes(GarraTix.UI.IZennoDor shellProvider, Guid guid, DevPrmsRouteInfo[] routesSettings)
        {
            ((IDeviceSelectorProvider)((GarraTix.IZennoDor)shellProvider).DeviceSelector).SetDevPrmsRoutes(guid, routesSettings);
        }

        public void DeleteDevPrmsRoutes(GarraTix.UI.IZennoDor shellProvider, Guid guid, Guid[] routesGuids)
        {
            ((IDeviceSelectorProvider)((GarraTix.IZennoDor)shellProvider).DeviceSelector).DeleteDevPrmsRoutes(guid, routesGuids);
        }

        public AGBandInfo[] GetDevPrmBands(GarraTix.UI.IZennoDor shellProvider, DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth)
        {
            return ((GarraTix.ModuleProviders.IDeviceSelectorProvider)((GarraTix.IZennoDor)shellProvider).DeviceSelector).GetDevPrmBands(devPrmsGroupInfoArray, columnsWidth);
        }

        /// <summary>
        /// startPos, endPos and the search flag are passed through unchanged.
        /// </summary>
        public Array[] GetStageArray(GarraTix.UI.IZennoDor shellProvider, int startPos, int endPos, DataArrays arrays, bool findUsingValues)
        {
            return ((GarraTix.IZennoDor)shellProvider).DeviceSelector.GetStageArray(startPos, endPos, arrays, findUsingValues);
        }

        /// <summary>
        /// Returns early when the shell is not a UI shell or has no panels. Otherwise the group
        /// menu is rebuilt and the group tree refreshed, using the current selection's guid as the
        /// sender guid.
        /// </summary>
        public void UpdateGrouping(GarraTix.IZennoDor shellProvider)
        {
            GarraTix.UI.IZennoDor uiShellProvider = shellProvider as GarraTix.UI.IZennoDor;
            ModuleControl[] panels = uiShellProvider?.GetMyPanels();

            if (panels == null || panels.Length == 0)
                return;

            (panels[0] as ElementSelectorPanel)?.RebuildGroupMenu(true);

            if (panels[0] is ElementSelectorPanel panel)
                panel.RefreshElementTree(SettingsType.Module, ElementType.Group, shellProvider, imagesContainer, false, false, GetCurrentGroupOrDevice(uiShellProvider), false);
        }

        #endregion IDeviceSelector Members
    }
}
