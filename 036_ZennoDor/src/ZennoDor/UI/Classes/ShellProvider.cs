/*
 * Acts as the host-side service object handed to each installed module of the desktop shell. It
 * routes module requests to the main window, the progress bar, the docking panels and the shared
 * geofence and element settings. Many queries follow one pattern: inside InCrossWorking, find the
 * first installed module implementing a given interface, build a shell provider for it with this
 * one as caller, call it, and fall back to a fixed value when no such module is installed. Calls
 * that change settings go through applyChanges and then refresh the main form and reset the
 * progress bar. Module providers exist only after InitializeModuleProviders has run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GarraTix;
using GarraTix.Classes;
using GarraTix.Extenders;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Classes;
using ZennoDor.Classes.ModuleProviders;
using ZennoDor.Extenders;
using ZennoDor.Modules;
using ZennoDor.Modules.ProcessedAreaCalculation;
using ZennoDor.UI.Classes.ModuleProviders;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.MainImageSelector;
using ZennoDor.UI.Modules.PropertiesRegistry;
using ZennoDor.UI.StartForm;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DryIoc;
using KML;
using Polenter.Serialization;
using IProxyProvider = GarraTix.UI.IProxyProvider;
using ViewerProvider = ZennoDor.UI.Classes.ModuleProviders.ViewerProvider;
using TechControlProvider = ZennoDor.UI.Classes.ModuleProviders.TechControlProvider;
using DeviceSelectorProvider = ZennoDor.UI.Classes.ModuleProviders.DeviceSelectorProvider;
using PropertiesRegistryProvider = ZennoDor.UI.Classes.ModuleProviders.PropertiesRegistryProvider;
using DeviceDataHandlerProvider = ZennoDor.UI.Classes.ModuleProviders.DeviceDataHandlerProvider;
using TripsSelectorProvider = ZennoDor.UI.Classes.ModuleProviders.TripsSelectorProvider;
using ISignalModuleMap = GarraTix.UI.ISignalModuleMap;
using IDeviceDataHandler = GarraTix.IDeviceDataHandler;
using IViewer = GarraTix.IViewer;
using ITimeSpanSelector = GarraTix.UI.ITimeSpanSelector;
using IGeoFenceSelector = GarraTix.UI.IGeoFenceSelector;
using ITripsSelector = GarraTix.UI.ITripsSelector;

namespace ZennoDor.UI.Classes
{
    /// <summary>
    /// Extends the base shell provider with UI behaviour and implements both the UI and non-UI
    /// module-facing interfaces, plus the settings event notifier and raiser pair, so one object
    /// serves a module in every role.
    /// </summary>
    public sealed class ShellProvider : ZennoDor.ShellProvider, GarraTix.UI.IZennoDor, GarraTix.IZennoDor, ISettingsEventNotifier, ISettingsEventRaiser
    {
        /// <summary>
        /// Created in every constructor from the logger after the base constructor has run, so it
        /// is never null once construction finishes.
        /// </summary>
        private readonly IProxyProvider proxyProvider;
        public IProxyProvider ProxyProvider => proxyProvider;
        private IContextMenuItemProvider deviceContextMenu;
        public IContextMenuItemProvider DeviceContextMenu { get => deviceContextMenu; set => deviceContextMenu = value; }
        private IDeviceDataBaseProvider deviceDataBase;
        public IDeviceDataBaseProvider DeviceDataBase { get => deviceDataBase; set => deviceDataBase = value; }
        private IDevicesProvider devicesProvider;
        public IDevicesProvider DevicesProvider { get => devicesProvider; set => devicesProvider = value; }
        private IGeofenceSelectorProvider geofenceSelector;
        public IGeofenceSelectorProvider GeofenceSelector { get => geofenceSelector; set => geofenceSelector = value; }
        private IDriverSelectorProvider driverSelector;
        public IDriverSelectorProvider DriverSelector { get => driverSelector; set => driverSelector = value; }
        private IImplementSelectorProvider implementSelector;
        public IImplementSelectorProvider ImplementSelector { get => implementSelector; set => implementSelector = value; }
        private IOleServerProvider oleServer;
        public IOleServerProvider OleServer { get => oleServer; set => oleServer = value; }
        private ITimeSpanSelectorProvider timeSpanSelector;
        public ITimeSpanSelectorProvider TimeSpanSelector { get => timeSpanSelector; set => timeSpanSelector = value; }
        private IViewersPlayerProvider viewers;
        public IViewersPlayerProvider Viewers { get => viewers; set => viewers = value; }
        /// <summary>
        /// Docking panel captured by SaveActivePanel; it is not cleared on restore, so
        /// RestoreActivePanel can be called repeatedly and reactivates the same panel each time.
        /// </summary>
        private DockPanel savedActivePanel;
        public event EventHandler SettingsApplied;
        public event EventHandler SettingsSaved;
        /// <summary>
        /// Falls back to Guid.Empty, and SchemeFileName to an empty string, when no scheme is
        /// currently loaded.
        /// </summary>
        public override Guid SchemeGuid => AppBootstrap.AppSettings.CurrentScheme != null ? AppBootstrap.AppSettings.CurrentScheme.GUID : Guid.Empty;
        public override string SchemeFileName => AppBootstrap.AppSettings.CurrentScheme != null ? AppBootstrap.AppSettings.CurrentScheme.Name : string.Empty;
        public ShellProvider()
        {
            // All four constructors build the proxy provider the same way; only the base
            // constructor they chain to differs.
            proxyProvider = new ProxyProvider(Logger);
        }
        public ShellProvider(ZennoDor.InstalledModule iModule) : base(iModule)
        {
            proxyProvider = new ProxyProvider(Logger);
        }
        public ShellProvider(ZennoDor.InstalledModule iModule, ElementType setupMode) : base(iModule, setupMode)
        {
            proxyProvider = new ProxyProvider(Logger);
        }
        public ShellProvider(ZennoDor.InstalledModule iModule, ZennoDor.ShellProvider parent) : base(iModule, parent)
        {
            proxyProvider = new ProxyProvider(Logger);
        }

        /// <summary>
        /// Reads and writes the main window's full-screen state directly, with no local copy, so
        /// the window is the single source of truth.
        /// </summary>
        public bool FullScreen
        {
            get
            {
                return AppBootstrap.MainWindow.FullScreen;
            }
            set
            {
                AppBootstrap.MainWindow.FullScreen = value;
            }
        }
        
        /// <summary>
        /// Stored on the main window, so every shell provider sees and changes the same caption.
        /// </summary>
        public string MaximizeActiveDocumentCaption
        {
            get
            {
                return AppBootstrap.MainWindow.SavedPanelText;
            }
            set
            {
                AppBootstrap.MainWindow.SavedPanelText = value;
            }
        }

        /// <summary>
        /// Does nothing when no main window exists. The message always gets a new line and the
        /// literal text "(ID)" appended, and the alert flag picks the warning or the info popup
        /// style.
        /// </summary>
        public void ShowPopup(string caption, string message, bool IsAlert)
        {
            if (AppBootstrap.MainWindow != null)
                AppBootstrap.MainWindow.ShowPopup(caption, message + Environment.NewLine + "(ID)", IsAlert ? PopupType.WarnMessageBox : PopupType.InfoMessageBox, null);
        }

        public ContainerControl TranslateForm(ContainerControl form)
        {
            form.TranslateForm();
            return form;
        }

        /// <summary>
        /// Looks up the child XML node named after the form's runtime type name inside the module's
        /// info XML and translates the form's contents from it. When the module has no info or no
        /// XML, the form comes back unchanged. When there is no matching node, a null set is still
        /// passed on.
        /// </summary>
        public ContainerControl TranslateContainerControl(ContainerControl form)
        {
            var mdic = iModule.ModuleInfo;
            if (mdic is null)
                return form;
            XmlElement srcTranslateSet = mdic.xmlElement;
            if (srcTranslateSet is null)
                return form;
            var translateSet = srcTranslateSet.SelectSingleNode(form.GetType().Name) as XmlElement;
            TranslateExtendersUi.TranslateFormContents(form, translateSet, false);
            return form;
        }

        /// <summary>
        /// Runs the delegate synchronously on the main window's thread through Control.Invoke. It
        /// returns null when the window is being disposed or already is, and also when the call
        /// throws; the exception message is only logged through the container's NLog logger. A
        /// caller therefore cannot tell a null result from a failure.
        /// </summary>
        public override object InvokeMethod(Delegate method)
        {
            try
            {
                if (AppBootstrap.MainWindow.Disposing || AppBootstrap.MainWindow.IsDisposed)
                {
                    return null;
                }

                return AppBootstrap.MainWindow.Invoke(method);
            }
            catch (Exception e)
            {
                GlobalSettings.Container.Resolve<NLog.ILogger>().Error(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Same as the overload above, with the arguments forwarded to the delegate.
        /// </summary>
        public override object InvokeMethod(Delegate method, params object[] args)
        {
            try
            {
                if (AppBootstrap.MainWindow.Disposing || AppBootstrap.MainWindow.IsDisposed)
                {
                    return null;
                }

                return AppBootstrap.MainWindow.Invoke(method, args);
            }
            catch (Exception e)
            {
                GlobalSettings.Container.Resolve<NLog.ILogger>().Error(e.Message);
                return null;
            }
        }
        /// <summary>
        /// Shows the form modally with the main window as its owner, so it stays in front of it.
        /// </summary>
        public DialogResult ShowDialog(Form form)
        {
            return form.ShowDialog(AppBootstrap.MainWindow);
        }

        /// <summary>
        /// A null hint leaves the previous hint in place; only the text is always replaced.
        /// SetCacheText follows the same rule.
        /// </summary>
        public void SetOnlineText(string text, string hint)
        {
            AppBootstrap.AppSettings.progressBar.OnlineText = text;
            if (hint != null)
                AppBootstrap.AppSettings.progressBar.OnlineHint = hint;
        }

        public void SetOnlineVisible(bool visible)
        {
            AppBootstrap.AppSettings.progressBar.OnlineVisible = visible;
        }

        public void SetOnlinePosition(int pos)
        {
            AppBootstrap.AppSettings.progressBar.OnlinePosition = pos;
        }

        public void SetCacheText(string text, string hint)
        {
            AppBootstrap.AppSettings.progressBar.CacheText = text;
            if (hint != null)
                AppBootstrap.AppSettings.progressBar.CacheHint = hint;
        }

        public void SetCacheVisible(bool visible)
        {
            AppBootstrap.AppSettings.progressBar.CacheVisible = visible;
        }

        public void SetCachePosition(int pos)
        {
            AppBootstrap.AppSettings.progressBar.CachePosition = pos;
        }

        /// <summary>
        /// Uses only the first installed device data handler and returns null when there is none.
        /// Unlike GetDeviceDataHandlersDevPrmInfo, it builds the handler's shell provider with
        /// CreateShellProvider(this) rather than GetShellProvider for the current element type.
        /// </summary>
        public GroupOrElementInfo[] GetDevPrmsTaskInfoArray(Guid guid)
        {
            return InCrossWorking(() =>
            {
                var iDHM = settings.installedModules.FirstOrDefault(e => e.Module is IDeviceDataHandler) as InstalledModule;
                if (iDHM is null)
                    return null;
                GarraTix.IZennoDor crossShell = iDHM.CreateShellProvider(this);
                return (iDHM.Module as IDeviceDataHandler).GetDevPrmsTaskInfoArray(crossShell, guid);
            });
        }

        /// <summary>
        /// Opens the element setup form on the main window only when no custom setup window is
        /// active; otherwise the call is ignored.
        /// </summary>
        public void ShowSetupForm(ElementType element, Guid guid)
        {
            if (AppBootstrap.CustomSetupWindow == null)
                AppBootstrap.MainWindow.ShowElementForm(AppBootstrap.MainWindow, element, guid, null);
        }

        public ModuleControl[] GetMyPanels()
        {
            return ((GlobalSettings)settings).GetMyPanels((InstalledModule)iModule);
        }

        /// <summary>
        /// Brackets the base call with progress bar text: "applying" before, "ready" after. It
        /// refreshes the main form and sets Max to 0 in between, so the bar is reset once the
        /// settings are in effect.
        /// </summary>
        public override void FireSetSettings(SettingsType type, ElementType element, IAutoGRAPHSettings[] prevCommonSettings, IAutoGRAPHSettings[] prevIndividualSettings)
        {
            AppBootstrap.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;
            base.FireSetSettings(type, element, prevCommonSettings, prevIndividualSettings);
            AppBootstrap.RefreshMainFormState();
            AppBootstrap.AppSettings.progressBar.Max = 0;
            AppBootstrap.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
        }

        /// <summary>
        /// Asks every installed device data handler for parameter groups and drops handlers that
        /// answer null. Each dictionary key is a new ModuleInfo built from this shell's own module,
        /// not from the handler. The method returns null both when this module has no ModuleInfo
        /// and when no handler returned groups.
        /// </summary>
        public override Dictionary<ModuleInfo, DevPrmsGroupInfo[]> GetDeviceDataHandlersDevPrmInfo(Guid guid, DevPrmsType type, ImagesSize imagesSize)
        {
            if (iModule.ModuleInfo is null)
                return null;
            var res = InCrossWorking(() =>
            {
                return settings.installedModules.Where(e => e.Module is IDeviceDataHandler).Select(e => (e.Module as IDeviceDataHandler).GetDevPrmsGroupInfoArray(((InstalledModule)e).GetShellProvider(AppBootstrap.CurrentElementType), guid, type, imagesSize)).Where(e => e != null).ToDictionary(e => new ModuleInfo()
                {
                    ModuleName = iModule.ModuleInfo.ModuleName,
                    GroupName = iModule.ModuleInfo.GroupName,
                    Description = iModule.ModuleInfo.Description,
                    Name = iModule.Name,
                    Caption = iModule.Caption,
                    shellProvider = iModule.ShellProvider,
                }, e => e);
            });
            if (!res.Any())
                return null;
            return res;
        }

        /// <summary>
        /// Only the first device data handler is queried. The method returns null when none is
        /// installed.
        /// </summary>
        public DevPrmTreeListNode[] GetDeviceDataHandlersDevPrmTreeListNodes(Guid guid, DevPrmsType type, ImagesSize imagesSize)
        {
            return InCrossWorking(() =>
            {
                InstalledModule iDHM = settings.installedModules.Where(e => e.Module is IDeviceDataHandler).FirstOrDefault() as InstalledModule;
                if (iDHM is null)
                    return null;
                return (iDHM.Module as IDeviceDataHandler).GetDevPrmsGroupInfoTreeListNodes(iDHM.GetShellProvider(AppBootstrap.CurrentElementType), guid, type, imagesSize);
            });
        }

        /// <summary>
        /// Index selects one of this module's caption items. A negative or too-large index, a null
        /// caption list or a null entry all yield false. For example, index 2 with three captions
        /// checks the third panel, and index 3 returns false.
        /// </summary>
        public bool GetPanelVisibility(int index, bool trueForAutoHide)
        {
            ModuleCaption[] captions = ((InstalledModule)iModule).CaptionItems;
            if (captions == null)
                return false;
            if (0 <= index && index < captions.Length && captions[index] != null)
                return AppBootstrap.MainWindow.IsModuleVisible(captions[index], trueForAutoHide);
            return false;
        }

        /// <summary>
        /// Same index rules as GetPanelVisibility; an invalid index is silently ignored.
        /// </summary>
        public void SetPanelVisibility(int index, bool visibility)
        {
            ModuleCaption[] captions = ((InstalledModule)iModule).CaptionItems;
            if (captions == null)
                return;
            if (0 <= index && index < captions.Length && captions[index] != null)
                AppBootstrap.MainWindow.SetPanelVisible(captions[index], visibility);
        }

        public void SaveActivePanel()
        {
            savedActivePanel = AppBootstrap.MainWindow.dockManager.ActivePanel;
        }

        public void RestoreActivePanel()
        {
            if (savedActivePanel != null)
                AppBootstrap.MainWindow.dockManager.ActivePanel = savedActivePanel;
        }

        /// <summary>
        /// A custom setup window, when open, takes the request and the caption panels are not
        /// touched. Otherwise the indexed panel is only made visible. The parameters are passed on
        /// only in the custom setup window case.
        /// </summary>
        public void ActivatePage(int index, object parameters)
        {
            if (AppBootstrap.CustomSetupWindow != null)
            {
                AppBootstrap.CustomSetupWindow.activatePage(index, parameters);
                return;
            }
            ModuleCaption[] captions = ((InstalledModule)iModule).CaptionItems;
            if (captions == null)
                return;
            if (0 <= index && index < captions.Length && captions[index] != null)
                AppBootstrap.MainWindow.SetPanelVisible(captions[index], true);
        }

        /// <summary>
        /// Returns a new popup on each call; nothing is cached here.
        /// </summary>
        public GarraTix.IAsyncProgressPopup CreateAsyncPopup()
        {
            return new AlertProgressPopup();
        }

        /// <summary>
        /// Copies the new nodes to an array and rebuilds their child links with FillChildrens
        /// before applyChanges runs the closure, so the stored tree never points into the caller's
        /// list. When GetElements returns null for the element type, nothing is set, but the
        /// progress bar is still reset. Errors collected per module are shown together afterwards,
        /// one line each in the form "caption: message".
        /// </summary>
        public override void applyMethod(ElementType elementType, SettingsType modifiedTypes, List<ElementNode> newNodes)
        {
            var dicExceptions = new Dictionary<ZennoDor.InstalledModule, string>();
            var arrNewNodes = newNodes.ToArray();
            arrNewNodes.FillChildrens();
            AppBootstrap.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;
            applyChanges(elementType, modifiedTypes, () =>
            {
                var arrNodes = settings.GetElements(elementType, false);
                if (arrNodes == null)
                    return;
                arrNodes.Set(arrNewNodes);
            }, dicExceptions);
            AppBootstrap.RefreshMainFormState();
            AppBootstrap.AppSettings.progressBar.Max = 0;
            AppBootstrap.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
            if (dicExceptions.Count > 0)
            {
                string commonEx = GlobalSettings.CommonFields.str_ThereAreExceptions;
                foreach (var pair in dicExceptions)
                    commonEx += Environment.NewLine + pair.Key.Caption + ": " + pair.Value;
                XtraMessageBox.Show(commonEx, iModule.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps the whole apply on the UI thread: from a worker thread it marshals applyMethod
        /// through InvokeMethod and returns without waiting for anything else. If the window is
        /// disposing, the apply is silently skipped.
        /// </summary>
        public override void apply(ElementType elementType, SettingsType modifiedTypes, List<ElementNode> newNodes)
        {
            if (AppBootstrap.MainWindow.InvokeRequired)
            {
                InvokeMethod(new Action(() => applyMethod(elementType, modifiedTypes, newNodes)));
                return;
            }
            applyMethod(elementType, modifiedTypes, newNodes);
        }

        /// <summary>
        /// Merges edited KML objects into the geofence group identified by parentGuid. The merge
        /// works on a full copy of the geofence nodes, and only that copy is written back inside
        /// applyChanges. Nothing beyond the base call happens in setup mode, for an empty
        /// parentGuid, or when the group is not found. Viewer must already be set by
        /// InitializeModuleProviders, because its installed module supplies the GUID and the error
        /// caption.
        /// </summary>
        public override void ApplyNodeChanges(Guid parentGuid, List<KMLBaseObject> kmlObjects, Dictionary<string, KMLStyle> kmlStyles)
        {
            base.ApplyNodeChanges(parentGuid, kmlObjects, kmlStyles);
            if (setupMode != ElementType.None || parentGuid == Guid.Empty)
                return;

            var fenceList = CreateFullCopyList(settings.GeoFences.Nodes);
            GroupOrElementInfo parent = fenceList.FirstOrDefault(e => e.GUID == parentGuid);
            var addedNodes = new List<ElementNode>();
            if (parent == null)
                return;

            // These three flags decide both whether settings are re-applied at all and which
            // SettingsType bits are sent. For example, a rename alone yields Element | Name.
            bool bResizeNodes = false, bRename = false, bFenceChange = false;
            if (parent.Children != null)
            {
                // A matching KML object updates the child's name, geometry or style. A child with
                // no KML object of the same ID falls through to the removal below, so an element
                // missing from kmlObjects is deleted from the group.
                foreach (var child in parent.Children.Where(e => e.Type == GroupNodeType.Element))
                {
                    var kmlObject = kmlObjects.FirstOrDefault(e => e.ID == child.GUID);
                    if (kmlObject != null)
                    {
                        if (child.Name != kmlObject.Name)
                        {
                            child.Name = kmlObject.Name;
                            bRename = true;
                        }
                        if (child is not ElementNode elem)
                            continue;
                        var kmlStyle = kmlStyles.ContainsKey(((KMLGeoObject)kmlObject).StyleID) ? kmlStyles[((KMLGeoObject)kmlObject).StyleID] : null;
                        // Changed geometry also recomputes area and perimeter. These are stored
                        // only when at least one is non-zero, and the style check is skipped for
                        // this child.
                        if (!elem.geoCache.GeoFence.IsEquals(kmlObject))
                        {
                            var res = ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(kmlObject);
                            if (res.Item1 != 0d || res.Item2 != 0d)
                            {
                                AppBootstrap.AppSettings.SetAreaProps(ElementType.GeoFences, child.GUID, ElementType.None, res, true);
                            }
                            elem.SetKMLObject(kmlObject, kmlStyle, settings, ElementType.None);
                            bResizeNodes = true;
                            if (bResizeNodes)
                                continue;
                        }
                        // Equal styles leave the child untouched; a different style is applied and
                        // counted as a resize.
                        var prevstyle = elem.GetKMLStyle((GlobalSettings)settings, ElementType.None);
                        if (prevstyle.IsEqual(kmlStyle))
                            continue;
                        {
                            elem.SetKMLStyle(kmlStyle, settings, ElementType.None);
                            bResizeNodes = true;
                            if (bResizeNodes)
                                continue;
                        }
                    }
                    fenceList.Remove(child as ElementNode);
                    bFenceChange = true;
                }
            }
            List<ModuleClassInfo> availableModules = GlobalSettingsConstructor.availableModules;
            InstalledModule[] modulesNodes = settings.GetModulesIncludesAutoAdded().Cast<InstalledModule>().ToArray();
            var installedModules = settings.installedModules;
            System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // KML objects whose ID is not yet a known geofence become new element nodes under the
            // parent.
            foreach (var index in kmlObjects.Where(e => !settings.GeoFences.ElementGuids.ContainsKey(e.ID)))
            {
                GroupSettingsStore settingsClone = null;
                if (index.AgSettings != null)
                {
                    try
                    {
                        // A failed settings clone is only traced, and the node is then created
                        // with null settings.
                        settingsClone = (GroupSettingsStore)GlobalSettingsExtenders.CloneObject<object>(index.AgSettings);
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine("Ошибка при клонировании настроек объекта: " + e.Message, "proxyProvider");
                    }
                }
                var style = kmlStyles.ContainsKey(((KMLGeoObject)index).StyleID) ? kmlStyles[((KMLGeoObject)index).StyleID] : null;
                var item = new ElementNode(index, style, ElementType.Group, settingsClone, parent, availableModules, modulesNodes, installedModules, executingAssembly);
                item.SetKMLObject(index, style, settings, ElementType.None);
                AddMissingSettingsElement(item);
                fenceList.Add(item);
                addedNodes.Add(item);
                bFenceChange = true;
            }
            var exc = new Dictionary<ZennoDor.InstalledModule, string>();
            ZennoDor.InstalledModule viewerModule = ((ZennoDor.Classes.ModuleProviders.ModuleProvider)Viewer).InstalledModule;
            // Non-short-circuit | evaluates all three flags. Any change re-applies the settings;
            // otherwise viewers are only told to treat their sources as renamed.
            if (bFenceChange | bResizeNodes | bRename)
            {
                if (bFenceChange)
                {
                    // The parent's children are rebuilt from the copy list, and set to null rather
                    // than an empty array when no child remains.
                    var children = fenceList.Where(e => e.Parent == parent);
                    parent.Children = children.Any() ? children.ToArray<GroupOrElementInfo>() : null;
                }
                AppBootstrap.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;
                SettingsType dataSettingsType = SettingsType.Element
                    | (bRename ? SettingsType.Name : SettingsType.None)
                    | (bResizeNodes ? SettingsType.ElementResized : SettingsType.None)
                    | (bFenceChange ? SettingsType.ElementAdded : SettingsType.None);
                applyChanges(ElementType.Group, dataSettingsType, () =>
                {
                    settings.GeoFences.Set(fenceList.ToArray());
                    foreach (var node in addedNodes)
                    {
                        // Area and perimeter for added nodes are computed inside the apply
                        // closure, after the geofence list has been replaced, so the nodes are
                        // already registered when their area properties are stored.
                        var res = ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(node.GetKMLObjectWithOutStyle(ElementType.None));
                        if (res.Item1 != 0d || res.Item2 != 0d)
                            AppBootstrap.AppSettings.SetAreaProps(ElementType.GeoFences, node.GUID, ElementType.None, res, true);
                    }
                }, exc);
                AppBootstrap.RefreshMainFormState();
                AppBootstrap.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
            }
            else
            {
                // Each viewer is notified separately; a failing viewer is logged and recorded, and
                // the rest are still called.
                foreach (InstalledModule dev in settings.GetModulesIncludesAutoAdded().Where(e => e.Module is IViewer))
                {
                    try
                    {
                        (dev.Module as IViewer).InvalidSources(dev.ShellProvider, SourceChangeType.Rename, viewerModule.GUID);
                    }
                    catch (Exception devEx)
                    {
                        GlobalSettings.LogFatal("SourceChangeType.Rename для модуля:\n", devEx, dev);
                        exc.Add(dev, devEx.getExMessage());
                    }
                }
                AppBootstrap.RefreshMainFormState();
            }
            if (exc.Count > 0)
            {
                string commonEx = GlobalSettings.CommonFields.str_ThereAreExceptions;
                foreach (var pair in exc)
                    commonEx += Environment.NewLine + pair.Key.Caption + ": " + pair.Value;
                XtraMessageBox.Show(commonEx, viewerModule.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns ReportTimeSpan.Empty when no time span selector module is installed.
        /// </summary>
        public ReportTimeSpan GetTimeSpan()
        {
            return InCrossWorking(() =>
            {
                var tsm = settings.installedModules.FirstOrDefault(e => e.Module is ITimeSpanSelector);
                if (tsm == null)
                    return ReportTimeSpan.Empty;
                return (tsm.Module as ITimeSpanSelector).GetTimeSpan((GarraTix.UI.IZennoDor)tsm.CreateShellProvider(this));
            });
        }

        /// <summary>
        /// Finds the module through the UI database interface but calls it through the non-UI one.
        /// It returns null when no such module is installed.
        /// </summary>
        public string GetDataFolder()
        {
            return InCrossWorking(() =>
            {
                var tsm = settings.installedModules.FirstOrDefault(e => e.Module is GarraTix.UI.IDeviceDataBase);
                if (tsm == null)
                    return null;
                return (tsm.Module as GarraTix.IDeviceDataBase).GetDataFolder(tsm.CreateShellProvider(this));
            });
        }

        public bool HasParentModule()
        {
            return iModule.parentModule != null;
        }

        public object CloneObject(object settings)
        {
            return settings.CloneObject();
        }

        public SecurityLevel GetMinimumSecurityLevel(ElementType elementType, SettingsType settingsType, Type sheetType)
        {
            return ((InstalledModule)iModule).GetMinimumSecurityLevel(elementType, settingsType, sheetType);
        }

        public SecurityLevel GetMinimumSecurityLevel(string[] roles, ElementType elementType, SettingsType settingsType, Type sheetType)
        {
            return ((InstalledModule)iModule).GetMinimumSecurityLevel(roles, elementType, settingsType, sheetType);
        }

        /// <summary>
        /// Restores the last saved form size, when there is one, from the properties registry
        /// module's UI settings. An empty size keeps the form's default. After the modal dialog
        /// closes, the final size is written back into the view settings object. The result is true
        /// only for DialogResult.OK.
        /// </summary>
        public bool OpenPropertiesRegistryTableForm(Guid elementGuid, Guid deviceGuid, PropertyTable propertyTable, string propertyName)
        {
            PropertiesRegistryTableForm form = new PropertiesRegistryTableForm(this, elementGuid, deviceGuid, propertyTable, propertyName);
            var propertyTableFormSettings = AppBootstrap.AppSettings.propertiesRegistryModule.ShellProvider.GetMySettings(SettingsType.UI, ElementType.Common, Guid.Empty, InheritType.Current);
            // Only the first settings entry is used, and only if it is a ViewSettings; anything
            // else falls back to a new default instance.
            var viewSettings = propertyTableFormSettings is not null && propertyTableFormSettings.Length >= 1 ? propertyTableFormSettings[0] as ZennoDor.Modules.PropertiesRegistry.ViewSettings : null;
            viewSettings ??= new ZennoDor.Modules.PropertiesRegistry.ViewSettings();
            if (viewSettings.propertyTableFormSize != Size.Empty)
                form.Size = viewSettings.propertyTableFormSize;

            form.TranslateForm();
            DialogResult res = form.ShowDialog();
            viewSettings.propertyTableFormSize = form.Size;
            return res == DialogResult.OK;
        }

        /// <summary>
        /// The base providers are created first. Each provider below is then built with this shell
        /// and its module, replacing any earlier instance. Viewer, TechControl, DeviceSelector,
        /// PropertiesRegistry, DeviceDataHandler and TripsSelector are set here but declared in the
        /// base class.
        /// </summary>
        public override void InitializeModuleProviders()
        {
            base.InitializeModuleProviders();
            var iModule = (InstalledModule)this.iModule;
            Viewers = new ViewersPlayerProvider(this, iModule);
            DevicesProvider = new DevicesProvider(this, iModule);
            Viewer = new ViewerProvider(this, iModule);
            GeofenceSelector = new GeofenceSelectorProvider(this, iModule);
            TechControl = new TechControlProvider(this, iModule);
            DeviceSelector = new DeviceSelectorProvider(this, iModule);
            PropertiesRegistry = new PropertiesRegistryProvider(this, iModule);
            DriverSelector = new DriverSelectorProvider(this, iModule);
            DeviceDataBase = new DeviceDataBaseProvider(this, iModule);
            DeviceDataHandler = new DeviceDataHandlerProvider(this, iModule);
            DeviceContextMenu = new DeviceContextMenuItemProvider(this, iModule);
            TripsSelector = new TripsSelectorProvider(this, iModule);
            ImplementSelector = new ImplementSelectorProvider(this, iModule);
            TimeSpanSelector = new TimeSpanSelectorProvider(this, iModule);
            OleServer = new OleServerProvider(this, iModule);
        }

        /// <summary>
        /// Every image is resized to the collection's ImageSize. Default images go in first: either
        /// the single built-in image under an empty key, or each supplied image under its own key.
        /// Then come PNG files from the folder, keyed by file name, and from its first-level
        /// subfolders, keyed as "subfolder - file". For example, a.png plus cars/b.png give keys
        /// "a.png" and "cars - b.png". A blank or missing folder leaves only the defaults.
        /// </summary>
        public void addImages(ImageCollection images, string imagesFolder, Dictionary<string, Image> defaultImages = null)
        {
            int h, w;
            w = images.ImageSize.Width;
            h = images.ImageSize.Height;
            if (defaultImages == null)
                images.AddImage(MainImageSelectorResource.SecondImage.Resize(w, h), "");
            else
                foreach (var defImagePair in defaultImages)
                    images.AddImage(defImagePair.Value.Resize(w, h), defImagePair.Key);
            if (string.IsNullOrWhiteSpace(imagesFolder))
                return;
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(imagesFolder);
                if (!dirInfo.Exists)
                    return;
                var fileNameComparer = new FileNamesComparer();
                foreach (FileInfo fileInfo in dirInfo.GetFiles("*.png").OrderBy(e => e.FullName, fileNameComparer))
                {
                    try
                    {
                        // A file that fails to load is traced and skipped, so one bad image does
                        // not stop the rest.
                        images.AddImage((new Bitmap(fileInfo.FullName)).Resize(w, h), fileInfo.Name);
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine("Ошибка при добавлении графического файла:" + fileInfo.FullName + " в коллекцию изображений: " + e.Message, "proxyProvider");
                    }
                }
                foreach (DirectoryInfo subDirInfo in dirInfo.GetDirectories().OrderBy(e => e.FullName, fileNameComparer))
                {
                    foreach (FileInfo fileInfo in subDirInfo.GetFiles("*.png").OrderBy(e => e.FullName, fileNameComparer))
                    {
                        try
                        {
                            images.AddImage((new Bitmap(fileInfo.FullName)).Resize(w, h), subDirInfo.Name + " - " + fileInfo.Name);
                        }
                        catch (Exception e)
                        {
                            Trace.WriteLine("Ошибка при добавлении графического файла:" + fileInfo.FullName + " в коллекцию изображений: " + e.Message, "proxyProvider");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message, "proxyProvider");
            }
        }

        /// <summary>
        /// Builds a detached copy of a node forest. Each node is copied, then each copy's Parent is
        /// pointed at the copy at the same index as the original's parent, found with
        /// Array.IndexOf. Every parent is therefore expected to be inside srcNodes. FillChildrens
        /// finally rebuilds the child arrays. For example, [A, B with parent A] becomes [A', B'
        /// with parent A'].
        /// </summary>
        public override List<ElementNode> CreateFullCopyList(ElementNode[] srcNodes)
        {
            if (srcNodes == null)
                return null;
            List<ElementNode> newNodes = new List<ElementNode>(srcNodes.Length);
            for (int i = 0; i < srcNodes.Length; i++)
                newNodes.Add(new ElementNode(srcNodes[i]));
            for (int i = 0; i < srcNodes.Length; i++)
                if (srcNodes[i].Parent != null)
                    newNodes[i].Parent = newNodes[Array.IndexOf(srcNodes, srcNodes[i].Parent)];
            newNodes.FillChildrens();
            return newNodes;
        }

        /// <summary>
        /// Rejects a null host setting before any module is contacted. Then every installed module
        /// that implements the module interface receives the log, tagged with this module's GUID. A
        /// failing module is logged and skipped.
        /// </summary>
        public void ServerLog(GarraTix.ServerLog serverLog, HostSetting hostSetting)
        {
            if (hostSetting == null)
                throw new ArgumentNullException("hostSetting");
            InCrossWorking(() =>
            {
                foreach (InstalledModule iModule in settings.installedModules)
                    try
                    {
                        (iModule.Module as GarraTix.UI.IAutoGRAPHModule)?.ServerLog((GarraTix.UI.IZennoDor)iModule.CreateShellProvider(this), serverLog, hostSetting, this.iModule.GUID);
                    }
                    catch (Exception e)
                    {
                        Logger.LogError("Проблемы при получении настроек от модуля " + iModule.Name, e);
                        Logger.LogDebug("Проблемы при получении настроек от модуля " + e.StackTrace);
                    }
            });
        }

        /// <summary>
        /// Returns null for an unknown device. Otherwise it returns the serial number, or a fixed
        /// placeholder when the serial is missing or zero, followed by a space and the driver text.
        /// The driver text is taken from the registry property passed into GetProps.
        /// </summary>
        public string GetCurrentDeviceInfo(Guid currDeviceGuid)
        {
            var info = ((GarraTix.IZennoDor)this).GetElementNodeInfo(ElementType.Element, currDeviceGuid);
            if (info == null)
                return null;
            var regProp = new RegistryProperty("Установленный драйвер");
            this.PropertiesRegistry.GetProps(ElementType.Element, currDeviceGuid, false, new RegistryProperty[] { regProp });
            var devSn = ((GarraTix.IZennoDor)this).GetSerialNumber(currDeviceGuid);
            string replaced = (devSn.GetValueOrDefault() == 0 ? "(нет в регистре)" : devSn.Value.ToString());
            string driver = string.Format("Текущий драйвер для устройства {0}: {1}", info.Name, regProp.value?.ToString());
            return replaced + " " + driver;
        }

        /// <summary>
        /// When no map module is installed, the result is a coordinate with all three components
        /// set to -777; GetGeoLocationFromAddress does the same.
        /// </summary>
        public Coordinates GetGeoLocationCenterScreen()
        {
            return InCrossWorking(() =>
            {
                var isMap = settings.installedModules.FirstOrDefault(e => e.Module is ISignalModuleMap);
                if (isMap == null)
                    return new Coordinates(-777, -777, -777);
                return (isMap.Module as ISignalModuleMap).GetGeoLocationCenterScreen((GarraTix.UI.IZennoDor)isMap.CreateShellProvider(this));
            });
        }

        public Coordinates GetGeoLocationFromAddress(string address)
        {
            return InCrossWorking(() =>
            {
                var isMap = settings.installedModules.FirstOrDefault(e => e.Module is ISignalModuleMap);
                if (isMap == null)
                    return new Coordinates(-777, -777, -777);
                return (isMap.Module as ISignalModuleMap).GetGeoLocationFromAddress((GarraTix.UI.IZennoDor)isMap.CreateShellProvider(this), address);
            });
        }

        /// <summary>
        /// Returns Guid.Empty when no geofence selector is installed; the setter returns false in
        /// that case.
        /// </summary>
        public Guid GetCurrentGSGroupOrGeoFence()
        {
            return InCrossWorking(() =>
            {
                var isGF = settings.installedModules.FirstOrDefault(e => e.Module is IGeoFenceSelector);
                if (isGF == null)
                    return Guid.Empty;
                return (isGF.Module as IGeoFenceSelector).GetCurrentGroupOrGeoFence((GarraTix.UI.IZennoDor)isGF.CreateShellProvider(this));
            });
        }
        public bool SetCurrentGSGroupOrGeoFence(Guid guid)
        {
            return InCrossWorking(() =>
            {
                var isGF = settings.installedModules.FirstOrDefault(e => e.Module is IGeoFenceSelector);
                if (isGF == null)
                    return false;
                return (isGF.Module as IGeoFenceSelector).SetCurrentGroupOrGeoFence((GarraTix.UI.IZennoDor)isGF.CreateShellProvider(this), guid);
            });
        }
        /// <summary>
        /// Only the source info array is used; the second element of the returned tuple is
        /// discarded.
        /// </summary>
        private string[] getSourceFilePaths(ZennoDor.InstalledModule iModule)
        {
            SourceInfo[] arrSourceInfo;
            (arrSourceInfo, _) = (iModule.Module as ITripsSelector).GetSourceInfoArray((GarraTix.UI.IZennoDor)iModule.CreateShellProvider(this));
            return arrSourceInfo.Select(e => e.fullFileName).ToArray();
        }

        /// <summary>
        /// Maps each trips selector module's GUID to its source file paths. ToDictionary throws if
        /// two modules share a GUID.
        /// </summary>
        public Dictionary<Guid, string[]> GetTripsSelectorFileNames()
        {
            return InCrossWorking(() =>
            {
                return settings.installedModules.Where(e => e.Module is ITripsSelector).ToDictionary(e => e.GUID, getSourceFilePaths);
            });
        }
        
        /// <summary>
        /// Renders through the first map module and returns null when there is none. The external
        /// map options query below follows the same rule.
        /// </summary>
        System.Drawing.Bitmap GarraTix.UI.IZennoDor.GetFrameMap(ExternalMapOptions mapOptions, int widthPix, int heightPix, SettingsFrameMap settingsFrameMap)
        {
            return InCrossWorking(() =>
            {
                var iM = settings.installedModules.FirstOrDefault(e => e.Module is ISignalModuleMap);
                if (iM == null)
                    return null;
                return (iM.Module as ISignalModuleMap).GetFrameMap((GarraTix.UI.IZennoDor)iM.CreateShellProvider(this), mapOptions, widthPix, heightPix, settingsFrameMap);
            });
        }

        ExternalMapOptions[] GarraTix.UI.IZennoDor.GetArrayExternalMapOptions()
        {
            return InCrossWorking(() =>
            {
                var iM = settings.installedModules.FirstOrDefault(e => e.Module is ISignalModuleMap);
                if (iM == null)
                    return null;
                return (iM.Module as ISignalModuleMap).GetArrayExternalMapOptions((GarraTix.UI.IZennoDor)iM.CreateShellProvider(this));
            });
        }

        /// <summary>
        /// These KML helpers act only on element nodes. Any other GroupOrElementInfo, such as a
        /// group, gives null from the getters and makes the setters do nothing.
        /// </summary>
        public KMLBaseObject GetKMLObjectWithStyle(GroupOrElementInfo elementInfo, ElementType setupMode = ElementType.None)
        {
            if (elementInfo is not ElementNode elem)
                return null;
            return elem.GetKMLObjectWithStyle(settings, null, setupMode);
        }

        public KMLBaseObject GetKMLObjectWithStyleAndSettings(GroupOrElementInfo elementInfo, ElementType setupMode = ElementType.None)
        {
            if (elementInfo is not ElementNode elem)
                return null;
            return elem.GetKMLObjectWithStyleAndSettings(settings, null, setupMode);
        }

        public KMLBaseObject GetKMLObjectWithStyle(GroupOrElementInfo elementInfo, KMLStyle kmlStyle, ElementType setupMode = ElementType.None)
        {
            if (elementInfo is not ElementNode elem)
                return null;
            return elem.GetKMLObjectWithStyle((GlobalSettings)settings, kmlStyle, setupMode);
        }

        public KMLBaseObject GetKMLObjectWithOutStyle(GroupOrElementInfo elementInfo, ElementType setupMode = ElementType.None)
        {
            if (elementInfo is not ElementNode elem)
                return null;
            return elem.GetKMLObjectWithOutStyle(setupMode);
        }

        public KMLStyle GetKMLStyle(GroupOrElementInfo elementInfo, ElementType setupMode = ElementType.None)
        {
            if (elementInfo is not ElementNode elem)
                return null;
            return elem.GetKMLStyle((GlobalSettings)settings, setupMode);
        }

        public void SetKMLObject(GroupOrElementInfo elementInfo, KMLBaseObject kmlObject, KMLStyle kmlStyle, ElementType setupMode = ElementType.None)
        {
            if (elementInfo is not ElementNode elem)
                return;
            elem.SetKMLObject(kmlObject, kmlStyle, settings, setupMode);
        }

        /// <summary>
        /// Looks the node up by GUID among the geofences. Unknown GUIDs and entries that are not
        /// element nodes are ignored.
        /// </summary>
        public void SetKMLObject(Guid guid, KMLBaseObject kmlObject, KMLStyle kmlStyle, ElementType setupMode = ElementType.None)
        {
            if (!settings.GeoFences.ElementGuids.ContainsKey(guid))
                return;
            if (!(settings.GeoFences.ElementGuids[guid] is ElementNode elem))
                return;
            elem.SetKMLObject(kmlObject, kmlStyle, settings, setupMode);
        }

        /// <summary>
        /// Sets the geometry with a null style.
        /// </summary>
        public void SetKMLObject(GroupOrElementInfo elementInfo, KMLBaseObject kmlObject, ElementType setupMode = ElementType.None)
        {
            if (elementInfo is not ElementNode elem)
                return;
            elem.SetKMLObject(kmlObject, null, settings, setupMode);
        }

        public void SetKMLStyle(GroupOrElementInfo elementInfo, KMLStyle kmlStyle, ElementType setupMode = ElementType.None)
        {
            if (elementInfo is not ElementNode elem)
                return;
            elem.SetKMLStyle(kmlStyle, settings, setupMode);
        }

        /// <summary>
        /// Each of the three collections is rebuilt when the folder changed, its own size changed,
        /// or lastModificationTimeChanged is set. Otherwise the previous collection is reused
        /// unchanged through the ref parameter. The absolute folder path is resolved at most once
        /// thanks to ??=.
        /// </summary>
        public void updateImageCollections(string folder, string prevFolder, Size smallSize, Size prevSmallSize, ref ImageCollection smallImages, ImageCollection prevSmallImages, Size mediumSize, Size prevMediumSize, ref ImageCollection mediumImages, ImageCollection prevMediumImages, Size largeSize, Size prevLargeSize, ref ImageCollection largeImages, ImageCollection prevLargeImages, Dictionary<string, Image> defaultImages, bool lastModificationTimeChanged = false)
        {
            string absImageFolder = null;
            if (folder != prevFolder || (smallSize != prevSmallSize | lastModificationTimeChanged))
            {
                smallImages = new ImageCollection(false) { ImageSize = smallSize };
                absImageFolder ??= GetAbsoluteFileName(ShellFolder, folder, true);
                addImages(smallImages, absImageFolder, defaultImages);
            }
            else
                smallImages = prevSmallImages;
            if (folder != prevFolder || (mediumSize != prevMediumSize | lastModificationTimeChanged))
            {
                mediumImages = new ImageCollection(false) { ImageSize = mediumSize };
                absImageFolder ??= GetAbsoluteFileName(ShellFolder, folder, true);
                addImages(mediumImages, absImageFolder, defaultImages);
            }
            else
                mediumImages = prevMediumImages;
            if (folder != prevFolder || (largeSize != prevLargeSize || lastModificationTimeChanged))
            {
                largeImages = new ImageCollection(false) { ImageSize = largeSize };
                absImageFolder ??= GetAbsoluteFileName(ShellFolder, folder, true);
                addImages(largeImages, absImageFolder, defaultImages);
            }
            else
                largeImages = prevLargeImages;
        }

        ImageCollection[] GarraTix.UI.IZennoDor.GetModuleImages(ElementType e)
        {
            return ((GlobalSettings)settings).GetModuleImages(e);
        }

        /// <summary>
        /// Gathers the calculation-affecting settings of every installed module, skipping null
        /// answers, and flattens them in module order. These are serialized in binary form and
        /// hashed with SHA-1, giving 20 bytes. The stream is rewound first because serialization
        /// leaves its position at the end, and hashing from there would cover no data. A change in
        /// any setting, or in module order, changes the hash.
        /// </summary>
        byte[] GarraTix.UI.IZennoDor.GetAffectCalculationSettingsHash(Guid e)
        {
            byte[] hash;
            IAutoGRAPHSettings[] sets = settings.installedModules.Select(moduleNode => moduleNode.Module.GetAffectCalculationSettings(moduleNode.CreateShellProvider(this), e)).Where(objects => objects != null).SelectMany(objects => objects).ToArray();
            using MemoryStream ms = new MemoryStream();
            var ss = new SharpSerializer(GlobalSettings.getSerializerBinarySettings());
            ss.Serialize(sets, ms);
            ms.Seek(0, SeekOrigin.Begin);
            hash = System.Security.Cryptography.SHA1.Create().ComputeHash(ms);
            return hash;
        }

        public override GroupOrElementInfo[] GetAccessibleDeviceNodes()
        {
            return ((GlobalSettings)settings).GetAccessibleDeviceNodes(this, iModule, setupMode);
        }


        public string GetLocalizedApplicationName()
        {
            return ((GlobalSettings)settings).GetLocalizedApplicationName();
        }


        public string GetApplicationName(string locale)
        {
            return ((GlobalSettings)settings).GetApplicationName(locale);
        }

        /// <summary>
        /// Both raise methods fire their event synchronously on the caller's thread, and do nothing
        /// when no handler is attached.
        /// </summary>
        public void RaiseSettingsApplied()
        {
            OnSettingsApplied();
        }

        public void RaiseSettingsSaved()
        {
            OnSettingsSaved();
        }

        private void OnSettingsApplied()
        {
            SettingsApplied?.Invoke(this, EventArgs.Empty);
        }

        private void OnSettingsSaved()
        {
            SettingsSaved?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Exposes the base class's thread count through the explicit UI interface member.
        /// </summary>
        int GarraTix.UI.IZennoDor.GetCalculationThreadsCount()
        {
            return base.GetCalculationThreadsCount();
        }
    }
}
