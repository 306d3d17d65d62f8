/*
 * Connects the shared loading code in the base GlobalSettingsConstructor to the desktop UI. It
 * finds module classes in assemblies by reflection, creates module instances, asks UI modules for
 * their panel controls and places each one on a given form, a classic host panel or a docking
 * panel, and builds a toolbar for each top-level module. During scheme loading,
 * ExtraPartLoadScheme sends update notifications to every module in two passes and then runs steps
 * that move settings between modules and element nodes. Failures in module code are logged and
 * collected in a shared exceptions dictionary keyed by installed module. When a module already has
 * an entry, each new message is appended on a new line.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.Modules.ProcessedAreaCalculation;
using ZennoDor.UI.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using IGeoFenceSelector = GarraTix.IGeoFenceSelector;
using IDeviceDataHandler = GarraTix.IDeviceDataHandler;

namespace ZennoDor.UI.Classes
{
    public partial class GlobalSettingsConstructor : ZennoDor.Classes.GlobalSettingsConstructor
    {
        /// <summary>
        /// Because this override is compiled into the UI assembly, GetExecutingAssembly here yields
        /// that assembly and not the one holding the base class.
        /// </summary>
        public override Assembly GetCurrentExecutingAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }
        public GlobalSettingsConstructor() : base()
        {
        }
        #region Методы для статических списков Интерфейса
        /// <summary>
        /// Only non-abstract types that implement IAutoGRAPHModule are considered. The returned
        /// list holds only the entries accepted in this call. As a side effect, the static
        /// availableModules list can lose base-class entries that a new subclass replaces. The try
        /// block covers only the work done for each type, so an exception from GetTypes itself
        /// reaches the caller without this log entry.
        /// </summary>
        public override List<ModuleClassInfo> GetAvailableModulesFromAssembly(Assembly assembly)
        {
            List<ModuleClassInfo> moduleInfoList = new List<ModuleClassInfo>();
            GlobalSettings.LogDebug("Заполнение из ассамблеи: " + assembly.FullName);
            foreach (var classType in assembly.GetTypes().Where(e => !e.IsAbstract && typeof(GarraTix.IAutoGRAPHModule).IsAssignableFrom(e)))
            {
                try
                {
                    // A module class with no ModuleInfoAttribute is logged and skipped rather than
                    // rejected with an exception.
                    if (!(Attribute.GetCustomAttribute(classType, typeof(GarraTix.ModuleInfoAttribute)) is GarraTix.ModuleInfoAttribute createInfo))
                    {
                        GlobalSettings.LogError(classType.FullName + ": Отсутствует или недоступен атрибут класса ");
                        continue;
                    }
                    // ModuleName must hold visible text, while GroupName and Description only need
                    // to be non-null here. An empty GroupName is therefore allowed for classes in
                    // this assembly.
                    if (string.IsNullOrWhiteSpace(createInfo.ModuleName)
                        || createInfo.GroupName is null
                        || createInfo.Description is null)
                    {
                        GlobalSettings.LogError(classType.FullName + ": Атрибут класса заполнен НЕ верно: пустое значение атрибута элемента или группа обяз. или описание обяз.");
                        continue;
                    }
                    // Classes from any other assembly also need a non-blank GroupName. For
                    // example, a plug-in class whose GroupName is "" is skipped, while the same
                    // attribute on a class in this assembly is accepted.
                    if (assembly != Assembly.GetExecutingAssembly())
                    {
                        if (string.IsNullOrWhiteSpace(createInfo.GroupName))
                        {
                            GlobalSettings.LogError(classType.FullName + ": Элемент, добавленный дополнительно, должен иметь имя группы");
                            continue;
                        }
                    }
                    // The flags start empty. Each test is exact type equality, so a subclass of a
                    // listed type gets no flag, and any unlisted module keeps the value 0. The
                    // compared types are distinct, so at most one flag is ever set.
                    ModuleType moduleType = 0;
                    if (classType == typeof(ZennoDor.UI.Modules.MainImageSelector.MainImageSelector))
                        moduleType |= ModuleType.MainImageSelector;
                    if (classType == typeof(ZennoDor.UI.Modules.SerialNumberSelector.SerialNumberSelector))
                        moduleType |= ModuleType.SerialNumberSelector;
                    if (classType == typeof(ZennoDor.UI.Modules.TimeZoneSelector.TimeZoneSelector))
                        moduleType |= ModuleType.TimeZoneSelector;
                    if (classType == typeof(ZennoDor.UI.Modules.PropertiesRegistry.PropertiesRegistry))
                        moduleType |= ModuleType.PropertiesRegistry;
                    if (classType == typeof(ZennoDor.UI.Modules.SettingsLogger.SettingsLogger))
                        moduleType |= ModuleType.SettingsLogger;
                    if (classType == typeof(ZennoDor.UI.Modules.OLEServer.OLEServer))
                        moduleType |= ModuleType.OLEServer;
                    if (classType == typeof(ZennoDor.UI.Modules.ProcessedAreaCalculation.ProcessedAreaCalculationModule))
                        moduleType |= ModuleType.ProcessedAreaCalculationModule;
                    if (classType == typeof(ZennoDor.UI.Modules.Informer.InformerModule))
                        moduleType |= ModuleType.InformerModule;
                    if (classType == typeof(ZennoDor.UI.Modules.TechControl.TechControlModule))
                        moduleType |= ModuleType.TechControlModule;
                    if (classType == typeof(ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler))
                        moduleType |= ModuleType.DeviceDataHandler;
                    if (classType == typeof(ZennoDor.Modules.ParametersMapping.ParametersMapping))
                    {
                        moduleType |= ModuleType.ParameterMapping;
                    }

                    // A module class yields to a subclass of it (a plug-in's UI module over its core one), whichever comes first.
                    if (moduleInfoList.Concat(availableModules).Any(m => classType.IsAssignableFrom(m.Type)))
                        continue;
                    // Because IsAssignableFrom is also true for a type and itself, the check above
                    // also skips a class that is already listed. Here every base class of the new
                    // type is dropped from both lists. Example: if core type X is already in
                    // availableModules and UI type Y derived from X arrives, X is removed and Y is
                    // added.
                    moduleInfoList.RemoveAll(m => m.Type.IsAssignableFrom(classType));
                    availableModules.RemoveAll(m => m.Type.IsAssignableFrom(classType));
                    // The entry records both the assembly that declares the class and this UI
                    // assembly.
                    moduleInfoList.Add(new ModuleClassInfo(createInfo, moduleType, classType, assembly, Assembly.GetExecutingAssembly()));
                }
                catch (Exception exc)
                {
                    // The error is logged and then rethrown, so one faulty type ends the whole
                    // scan and the caller gets no list from this assembly.
                    GlobalSettings.LogError("Заполнение из ассамблеи: " + classType.FullName + " - (" + assembly.FullName + "): " + exc.Message, exc, null);
                    throw;
                }
            }
            return moduleInfoList;
        }
        #endregion
        #region Методы для модулей API интерфейса
        protected override ZennoDor.InstalledModule CreateInstanceModule(string name, System.Guid moduleGuid, ModuleClassInfo moduleInfo, ZennoDor.InstalledModule parentModule, CustomSecurityStoreModule securityStore, ZennoDor.Classes.GlobalSettings globalSettings)
        {
            // Activator.CreateInstance needs a public parameterless constructor on the module type
            // and throws if there is none. The new module is wrapped in the UI flavour of
            // InstalledModule.
            GarraTix.IAutoGRAPHModule module = (GarraTix.IAutoGRAPHModule)Activator.CreateInstance(moduleInfo.Type);
            return new InstalledModule(name, moduleGuid, module, moduleInfo, parentModule, securityStore, globalSettings);
        }
        #endregion
        /// <summary>
        /// Создаёт панели модуля
        /// <param name="exceptions">Cодержит список исключений созданных при загрузке панелей (не сериализуется)</param>
        /// </summary>
        protected override object[] GetPanels(ZennoDor.InstalledModule iModule, Dictionary<ZennoDor.InstalledModule, string> exceptions)
        {
            ZennoDor.InstalledModule exceptionIModule = iModule;
            ModuleControl[] mcs = null;
            try
            {
                // A module that does not implement the UI interface yields null through the
                // null-conditional call, and that null is returned. The shell provider is cast to
                // the UI shell interface, and the panels are requested for the AGDocument settings
                // type and the Device element type.
                mcs = (iModule.Module as GarraTix.UI.IAutoGRAPHModule)?.GetModuleControls((GarraTix.UI.IZennoDor)iModule.ShellProvider, SettingsType.AGDocument, ElementType.Device, GlobalSettings.moduleControlsFlags, iModule.CommonSettings, iModule.IndividualSettings, null, null);
            }
            catch (Exception exc)
            {
                // On failure mcs stays null, so the caller receives null after the error has been
                // recorded.
                GlobalSettings.LogFatal(":Загрузка панелей", exc, iModule);
                // A first error for a module creates its entry. A later error is appended after a
                // line break, so no message is lost when a module fails at several stages.
                if (!exceptions.ContainsKey(iModule)) exceptions.Add(iModule, exc.getExMessage());
                else exceptions[exceptionIModule] = exceptions[exceptionIModule] + Environment.NewLine + exc.getExMessage();
            }
            return mcs;
        }

        /// <summary>
        /// Общие методы после создания панелей модуля
        /// <param name="exceptions">Cодержит список исключений созданных при инсталляции (не сериализуется)</param>
        /// </summary>
        protected override async Task SomeAction_Panels(ZennoDor.Classes.GlobalSettings globalSettings, Dictionary<ZennoDor.InstalledModule, string> exceptions, SchemeStoreModule schemeStoreModule, CustomStoreModuleClass[] schemeSchemeStoreClasses, CustomStoreModule[] desktopDesktopIDStore, CustomStoreModule[] desktopDesktopViewStore, object parentControl, CustomStoreModule[] schemeStoreModulesForAutoAdded, ZennoDor.InstalledModule iModuleCore, object[] panelsObj, CustomStoreModule desktopModuleIDStore, GarraTix.IAutoGRAPHSettings[] prevCommonSettings, SchemeLoadingResult loadingResult)
        {
            // Runs after GetPanels. It reads view settings into each panel, places the panels and
            // stores their captions, fires the Prev settings change, and then can auto-install a
            // device selector and a geofence selector that are bound to containers inside this
            // module's panels.
            InstalledModule exceptionIModule = (InstalledModule)iModuleCore;
            // Entries that are not ModuleControl become null but keep their positions. This keeps
            // CaptionItems index-aligned with the panels, and the slot for a missing panel stays
            // null.
            ModuleControl[] mcs = panelsObj.Select(e => e as ModuleControl).ToArray();
            // Only the first view-settings element is used, and the same object is given to every
            // panel. With no view settings, null is passed.
            IAutoGRAPHSettings viwSettings = (exceptionIModule.ViewSettings != null && exceptionIModule.ViewSettings.Length >= 1) ? exceptionIModule.ViewSettings[0] : null;
            exceptionIModule.CaptionItems = new ModuleCaption[mcs.Length];
            // Each panel reads its settings for the Scheme element type before it is placed on a
            // container.
            foreach (var mc in mcs.Where(e => e != null)) mc.GetSettings(exceptionIModule.ShellProvider, viwSettings, ElementType.Scheme, Guid.Empty, null);
            var captionsMulti = schemeStoreModule != null ? schemeStoreModule.ModuleControlsCaption : null;
            var moduleControlsID = desktopModuleIDStore != null ? desktopModuleIDStore.ModuleControlsID : null;
            var moduleControlsFSID = desktopModuleIDStore != null ? desktopModuleIDStore.FSModuleControlsID : null;
            // Saved dock panel IDs are recorded in the main window maps only when a classic
            // control host exists.
            if (AppBootstrap.MainWindow.ClassicControlHost != null)
            {
                if (moduleControlsID != null) AppBootstrap.MainWindow.ModuleSchemeMap.Add(exceptionIModule, moduleControlsID);
                if (moduleControlsFSID != null) AppBootstrap.MainWindow.ModuleSchemeBackup.Add(exceptionIModule, moduleControlsFSID);
            }
            for (int ii = 0; ii < mcs.Length; ii++)
            {
                ModuleControl mc = mcs[ii];
                if (mc != null)
                {
                    mc.bs.DataSource = viwSettings;
                    GlobalSettingsConstructor gsc = this;
                    // The caption returned for panel ii is stored in the same slot, so each
                    // caption lines up with its panel.
                    exceptionIModule.CaptionItems[ii] = gsc.AddControlToForm(ii, parentControl as Control, exceptionIModule, mc, moduleControlsID, moduleControlsFSID, captionsMulti, loadingResult);
                }
            }
            try
            {
                // The Prev change is sent after all panels are placed and carries the previous
                // common settings. A failure here is recorded but not rethrown, so selector
                // installation below still runs.
                PrevSettingsDelegatesShell prevSettingsDelegates = new PrevSettingsDelegatesShell(exceptionIModule, prevCommonSettings, null, globalSettings);
                exceptionIModule.Module.FireChanges(exceptionIModule.ShellProvider, SettingsType.Prev, ElementType.Device, prevSettingsDelegates, Guid.Empty);
            }
            catch (Exception exc)
            {
                GlobalSettings.LogFatal(":Изменение настроек модуля во время его создания", exc, exceptionIModule);
                if (!exceptions.ContainsKey(exceptionIModule)) exceptions.Add(exceptionIModule, exc.getExMessage());
                else exceptions[exceptionIModule] = exceptions[exceptionIModule] + Environment.NewLine + exc.getExMessage();
            }
            // A child DeviceSelector is installed only when three things hold: this module can
            // link to IDeviceSelector, one of its panels contains a DeviceSelectorControl, and
            // DeviceSelector is among the available modules. Only the first such control found is
            // used.
            if (exceptionIModule.CanLinkTo(typeof(GarraTix.IDeviceSelector)))
            {
                var deviceSelectorControls = ZennoDor.UI.Extenders.OtherExtenders.getModuleContainers<DeviceSelectorControl>(exceptionIModule);
                DeviceSelectorControl deviceSelectorControl = (deviceSelectorControls == null || deviceSelectorControls.Length == 0) ? null : deviceSelectorControls[0] as DeviceSelectorControl;
                if (deviceSelectorControl != null
                    && ZennoDor.Classes.GlobalSettingsConstructor.availableModules.FirstOrDefault(e => e.Type == typeof(UI.Modules.ElementSelector.DeviceSelector)) is ModuleClassInfo info)
                {
                    // Stored settings for the child are looked up under two key forms: the parent
                    // name, "::" and the type name, or the parent name, "::" and the keyed module
                    // name. Example: for a parent named "Map1" the first form is "Map1::" followed
                    // by info.TypeName.
                    var storeModule = schemeStoreModulesForAutoAdded is null ? null : schemeStoreModulesForAutoAdded.FirstOrDefault(e => e.ModuleName == exceptionIModule.Name + "::" + info.TypeName || e.ModuleName == exceptionIModule.Name + "::" + GarraTix.ModuleInfoAttribute.ToKey(info.Attribute.ModuleName));
                    var defIndSetts = storeModule == null ? null : storeModule.NewSettings?.Select(i => i.Settings).ToArray();
                    // When nothing was stored, the settings are built from the control's current
                    // view options.
                    if (defIndSetts == null) defIndSetts = new IAutoGRAPHSettings[] { new ModDevIndSettings(deviceSelectorControl.ViewOptions.Root, deviceSelectorControl.ViewOptions.CheckBoxes, deviceSelectorControl.ViewOptions.Number, deviceSelectorControl.ViewOptions.SerialNo, deviceSelectorControl.ViewOptions.Receiving, deviceSelectorControl.ViewOptions.Message, deviceSelectorControl.ViewOptions.OnlineIndicator, deviceSelectorControl.ViewOptions.InaccessibleDevices, deviceSelectorControl.ViewOptions.DataSources, deviceSelectorControl.ViewOptions.Identifier, deviceSelectorControl.ViewOptions.DataActuality, deviceSelectorControl.ViewOptions.CoordsActuality) };
                    // The control's view options are written again into the first element even
                    // when stored settings were found. Those twelve fields therefore always follow
                    // the control, while other stored content is kept.
                    if (defIndSetts.Length >= 1) if (defIndSetts[0] is ModDevIndSettings defIndSet) defIndSet.applyViewOptions(deviceSelectorControl.ViewOptions.Root, deviceSelectorControl.ViewOptions.CheckBoxes, deviceSelectorControl.ViewOptions.Number, deviceSelectorControl.ViewOptions.SerialNo, deviceSelectorControl.ViewOptions.Receiving, deviceSelectorControl.ViewOptions.Message, deviceSelectorControl.ViewOptions.OnlineIndicator, deviceSelectorControl.ViewOptions.InaccessibleDevices, deviceSelectorControl.ViewOptions.DataSources, deviceSelectorControl.ViewOptions.Identifier, deviceSelectorControl.ViewOptions.DataActuality, deviceSelectorControl.ViewOptions.CoordsActuality);
                    // The child is installed with this module as its parent and the control as its
                    // host. A null result means nothing is linked.
                    var groupSelectorInstalledModule = (InstalledModule)await installModuleAsync(globalSettings, info, exceptions, schemeSchemeStoreClasses, desktopDesktopIDStore, desktopDesktopViewStore, null, exceptionIModule, deviceSelectorControl, defIndSetts);
                    if (groupSelectorInstalledModule != null) exceptionIModule.AddAutoLink(groupSelectorInstalledModule);
                }

            }
            // The geofence selector follows the same rule as the device selector. Its settings are
            // always built fresh from the control's view options, with no lookup in stored
            // settings.
            if (exceptionIModule.CanLinkTo(typeof(IGeoFenceSelector)))
            {
                var geoFenceSelectorControls = ZennoDor.UI.Extenders.OtherExtenders.getModuleContainers<GeoFenceSelectorControl>(exceptionIModule);
                GeoFenceSelectorControl geoFenceSelectorControl = (geoFenceSelectorControls == null || geoFenceSelectorControls.Length == 0) ? null : geoFenceSelectorControls[0] as GeoFenceSelectorControl;
                if (geoFenceSelectorControl != null
                    && ZennoDor.Classes.GlobalSettingsConstructor.availableModules.FirstOrDefault(e => e.Type == typeof(UI.Modules.ElementSelector.GeoFenceSelector)) is ModuleClassInfo info)
                {
                    var groupSelectorInstalledModule = (InstalledModule)await installModuleAsync(globalSettings, info, exceptions, schemeSchemeStoreClasses, desktopDesktopIDStore, desktopDesktopViewStore, null, exceptionIModule, geoFenceSelectorControl, new IAutoGRAPHSettings[] { new ModIndSettings(geoFenceSelectorControl.ViewOptions.Root, geoFenceSelectorControl.ViewOptions.CheckBoxes, geoFenceSelectorControl.ViewOptions.Identifier, geoFenceSelectorControl.ViewOptions.Square, geoFenceSelectorControl.ViewOptions.Perimeter, geoFenceSelectorControl.ViewOptions.AutoheightHeaders) });
                    if (groupSelectorInstalledModule != null) exceptionIModule.AddAutoLink(groupSelectorInstalledModule);
                }
            }
            // This runs after both possible AddAutoLink calls, so the built array includes any
            // selector installed above.
            exceptionIModule.CreateAutoLinkedModulesArray();
        }
        #region Методы для Панелей
        /// <summary>
        /// Размещает панель модуля на форме
        /// </summary>
        /// <param name="index">Позиция элемента в массиве панелей модуля</param>
        /// <param name="form">Относится к элементу UI представляющему конструируемую форму</param>
        /// <param name="iModule">Модуль хранитель массива панелей</param>
        /// <param name="uiPanel">Элемент управления панели</param>
        /// <param name="dockPanelId">Guid DockPanel для панелей модуля</param>
        /// <param name="dockPanelFSId">Guid DockPanel полноэкранного режима для панелей модуля</param>
        /// <param name="captions">Multi-Caption для панелей модуля</param>
        /// <returns>Прицепленный объект</returns>
        private ModuleCaption AddControlToForm(int index, Control form, InstalledModule iModule, GarraTix.ModuleControl uiPanel, System.Guid[] dockPanelId, System.Guid[] dockPanelFSId, StoreMultiCaption[] captions, SchemeLoadingResult loadingResult)
        {
            // Saved dock IDs are index-aligned with the panels. A missing or too short ID array
            // gives Guid.Empty, which leads to a new floating panel unless a form or classic host
            // supplies the container.
            Control dockPanel = get_dockPanel(form, iModule, uiPanel, dockPanelId != null && index < dockPanelId.Length ? dockPanelId[index] : Guid.Empty, loadingResult);
            // The full-screen container is only looked up by saved ID in the full-screen window
            // and is never created. An empty ID gives null.
            Control fsDockPanel = get_dockPanel(dockPanelFSId != null && index < dockPanelFSId.Length ? dockPanelFSId[index] : Guid.Empty);
            ModuleCaption sp = new ModuleCaption(iModule, uiPanel, dockPanel, fsDockPanel, index);
            // Stored captions are matched to panels by index. A StorePanel entry also carries the
            // full-screen visibility flag.
            if (captions != null && index < captions.Length)
            {
                sp.LoadMultiCaption(captions[index]);
                if (captions[index] is GarraTix.StorePanel storePanel)
                {
                    sp.ModuleView.ShowInFullScreen = storePanel.ShowInFullScreen;
                }
            }
            // With no container, which happens when a new dock panel could not be created, the
            // panel is not attached and the caption is returned without one.
            if (dockPanel != null)
            {
                uiPanel.Dock = DockStyle.Fill;
                uiPanel.RightToLeft = AppBootstrap.MainWindow.RightToLeft;
                if (dockPanel is DockPanel panel)
                {
                    if (panel.Dock == DockingStyle.Float && !panel.DockedAsTabbedDocument)
                    {
                        dockPanel.Enabled = false;
                    }
                    // Docking panels get a title of the form caption, " - " and module name. For
                    // example, caption "Map" on module "Main" gives "Map - Main".
                    dockPanel.Text = AppBootstrap.MainWindow != null ? sp.Caption + " - " + iModule.Name : sp.Caption;
                }
                dockPanel.Controls.Add(uiPanel);
                // WinForms lays out docked children from back to front. Bringing the Fill control
                // to the front makes it take only the space left by the container's other docked
                // children.
                uiPanel.BringToFront();
                uiPanel.Refresh();
                if (dockPanel is DockPanel newDock)
                {
                    newDock.Options.FloatOnDblClick = false;
                    newDock.Options.ShowMaximizeButton = false;
                    newDock.TabsPosition = TabsPosition.Top;
                    // A menu item and the custom paint handler are added only for docking panels.
                    // A form or classic host container gets neither.
                    sp.ComponentHolder = AppBootstrap.MainWindow.CreatePanelMenuItem(sp, 0);
                    dockPanel.Paint += AppBootstrap.PaintDockPanel;
                }
            }
            return sp;
        }
        /// <summary>
        /// Возвращает контейнер для панели модуля
        /// </summary>
        /// <param name="form">Форма, если панель размещается на ней</param>
        /// <param name="iModule">Модуль хранитель массива панелей</param>
        /// <param name="moduleControl">UserControl хранимый панелью</param>
        /// <param name="id">Guid хранимой панели</param>
        /// <returns>Контейнер панели</returns>
        private static Control get_dockPanel(Control form, InstalledModule iModule, GarraTix.ModuleControl moduleControl, System.Guid id, SchemeLoadingResult loadingResult)
        {
            // The container is chosen in a fixed order: the given form, then the classic host's
            // panel for the module, then an existing docking panel with the saved ID, and last a
            // newly added floating panel.
            Control dockPanel = null;
            if (form != null) return form;
            if (AppBootstrap.MainWindow.ClassicControlHost != null) return AppBootstrap.MainWindow.ClassicControlHost.GetModulePanel(iModule);
            if (id != Guid.Empty)
            {
                // A saved panel is reused only when it has the matching ID and a Count of 0. A
                // missing panel is only logged as a warning, and the code goes on to create a new
                // one.
                DockPanel foundPanel = AppBootstrap.MainWindow.dockManager.Panels.FirstOrDefault(e => e.Count == 0 && e.ID == id);
                if (foundPanel != null) dockPanel = foundPanel;
                else GlobalSettings.LogWarn("Panel not found modID=\"" + iModule.Name + "\" panel=\"" + moduleControl.GetType().Name + "\" panelID=\"" + id + "\"");
            }
            if (dockPanel != null) return dockPanel;
            GlobalSettings.LogInfo("Add panel modID=\"" + iModule.Name + "\" panel=\"" + moduleControl.GetType().Name + "\"");
            dockPanel = AppBootstrap.MainWindow.dockManager.AddPanel(DockingStyle.Float);
            if (dockPanel != null)
            {
                DockPanel newDockPanel = (DockPanel)dockPanel;
                if (id != Guid.Empty) newDockPanel.ID = id;
                // The floating size is the control size plus the panel's frame overhead. Example:
                // control 400x300, panel 200x200 and container 192x176 give 400+8 by 300+24, that
                // is 408x324.
                newDockPanel.FloatSize = moduleControl.Size + dockPanel.Size - newDockPanel.ControlContainer.Size;
                newDockPanel.FloatLocation = DockingExtenders.GetFloatingLocation(newDockPanel);
                newDockPanel.Visible = moduleControl.DefaultVisible;
                // These flags report the outcome to the caller. AnyPanelAdded is set when a new
                // panel was created, and OpeningAborted is set when AddPanel returned null.
                loadingResult.AnyPanelAdded = true;
            }
            else loadingResult.OpeningAborted = true;
            return dockPanel;
        }
        private static Control get_dockPanel(Guid dockPanelId)
        {
            // Full-screen panels are matched under the same Count of 0 rule as normal docking
            // panels.
            if (dockPanelId == Guid.Empty) return null;
            return AppBootstrap.FullScreenWindow.dockManager.Panels.FirstOrDefault(e => e.Count == 0 && e.ID == dockPanelId);
        }
        /// <summary>
        /// Переводит панели модуля из XmlElement
        /// </summary>
        protected override void TranslatePanels(XmlElement xmlElement, object[] panels)
        {
            // A missing translation element, or a null or empty panel array, leaves the panels
            // untranslated.
            if (xmlElement == null) return;
            if (panels is null) return;
            else { if (!panels.Any()) return; }
            foreach (ModuleControl moduleContainer in panels.Where(e => e != null && e is GarraTix.ModuleControl))
            {
                string moduleName = moduleContainer.GetType().Name;
                // Each panel is translated from the child element named after its class. When no
                // such child exists, null is passed to the translator.
                TranslateExtendersUi.TranslateFormContents(moduleContainer, xmlElement.SelectSingleNode(moduleName) as XmlElement, false);
            }
        }
        /// <summary>
        /// Переводит поля модуля из XmlElement
        /// </summary>
        /// <param name="xmlElement">XmlElement с переводом</param>
        /// <param name="module">Модуль</param>
        protected override void TranslateFields(XmlElement xmlElement, GarraTix.IAutoGRAPHModule module)
        {
            // Field values are translated only when a translation element exists.
            if (xmlElement != null) TranslateExtendersUi.TranslateFieldValues(xmlElement, module, ResourceStrings.DecryptString("", 57682));
        }

        #endregion

        #region Методы для Элементов База-форм
        /// <summary>
        /// Создание панели агрегатных кнопок модуля
        /// </summary>
        /// <param name="iModuleCore">Модуль данных</param>
        /// <param name="exceptions">Cодержит список исключений</param>
        protected override void CreateBarItems(ZennoDor.InstalledModule iModuleCore, ref Dictionary<ZennoDor.InstalledModule, string> exceptions, CustomStoreModule moduleDesktopStore)
        {
            // Only top-level modules get a toolbar. Child modules, such as auto-installed
            // selectors, and modules that do not implement IBarItems return at once.
            InstalledModule iModule = (InstalledModule)iModuleCore;
            if (iModule.parentModule != null)
            {
                return;
            }
            if (!(iModule.Module is IBarItems barItems))
            {
                return;
            }
            BarManager barManager = AppBootstrap.MainWindow.barManager;
            AGBarItem[] barItemArray0 = null;
            try
            {
                // The largest GroupIndex among the existing button items is passed on, so the
                // module can place its own button groups after it. The change handler is
                // subscribed only when GetModuleBarItems returned without throwing.
                barItemArray0 = barItems.GetModuleBarItems((GarraTix.UI.IZennoDor)iModule.ShellProvider, GlobalSettings.moduleControlsFlags, barManager.Items.OfType<BarBaseButtonItem>().Max(e => e.GroupIndex));
                barItems.BarItemsChanged += new EventHandler(this.BarItemsChanged);
            }
            catch (Exception exc)
            {
                GlobalSettings.LogFatal(":Создание элементов управления модуля", exc, iModule);
                if (!exceptions.ContainsKey(iModule))
                    exceptions.Add(iModule, exc.getExMessage());
                else
                {
                    exceptions[iModule] = exceptions[iModule] + Environment.NewLine + exc.getExMessage();
                }
            }
            // When the module supplies no items, because of an error or a null result, no bar is
            // built.
            if (barItemArray0 == null)
            {
                return;
            }
            Bar bar0 = AppBootstrap.MainWindow.controlBar;
            BarStore barStore0 = moduleDesktopStore?.Bar ?? null;
            // When no layout was stored for this module, the main control bar's layout is used and
            // the shared control bar's DockCol is incremented.
            if (barStore0 == null)
            {
                barStore0 = AppBootstrap.MainWindow.ControlBarLayout;
                bar0.DockCol++;
            }
            // The bar is created and added between BeginUpdate and EndUpdate, so the bar manager
            // redraws once. The Tag holds the module so the bar can be traced back to it.
            barManager.BeginUpdate();
            iModule.ModuleBar = new DevExpress.XtraBars.Bar()
            {
                BarName = iModule.Name,
                Text = iModule.Caption,
                CanDockStyle = bar0.CanDockStyle,
                DockStyle = barStore0.DockStyle,
                DockCol = barStore0.DockCol,
                DockRow = barStore0.DockRow,
                Offset = barStore0.Offset,
                Visible = AppBootstrap.MainWindow.PanelSettings.showControlBars,
                Tag = iModule
            };
            iModule.ModuleBar.OptionsBar.AllowQuickCustomization = false;
            iModule.ModuleBar.OptionsBar.DrawDragBorder = AppBootstrap.MainWindow.PanelSettings.dragControlBars;
            // Items are translated before BuildMenuItems, so the menu is built with the translated
            // texts.
            if (iModule.ModuleInfo.xmlElement != null) TranslateExtendersUi.TranslateBarItemArray(iModule.ModuleInfo.xmlElement, barItemArray0);
            AppBootstrap.MainWindow.BuildMenuItems(iModule, barItemArray0, null, null);
            barManager.Bars.Add(iModule.ModuleBar);
            barManager.EndUpdate();
        }

        #endregion

        #region Методы для загрузки настроек
        /// <summary>
        /// Применяет изменения элементов после загрузки схемы
        /// </summary>
        /// <param name="globalSettings">Объект GlobalSettings</param>
        /// <param name="eChanging">Список элементов подвергнувшихся изменениям при установке новых настроек</param>
        private void GlobalSettings_DeviceChanging(GlobalSettings globalSettings, ChangedElementsContainer eChanging)
        {
            // These steps run in a fixed order after a scheme loads. The two HashSets in eChanging
            // are filled with the GUIDs of geofences and devices whose data these steps changed.
            GlobalSettings_DeviceChanging_LoadID(globalSettings);
            GlobalSettings_DeviceChanging_LoadID(globalSettings, eChanging.ChangedGeoFences);
            GlobalSettings_DeviceChanging_IndividualSettings(globalSettings, eChanging.ChangedDevices);
            GlobalSettings_DeviceChanging_groups(globalSettings);
        }
        /// <summary>
        /// Переносит группы из индивидуальных настроек модулей выбора устройств в их общие настройки
        /// </summary>
        private void GlobalSettings_DeviceChanging_groups(GlobalSettings globalSettings)
        {
            // All installed DeviceSelector modules are collected, and the first one supplies the
            // common settings that receive the merged groups. With no selectors, or when the first
            // one's common settings are not ModDevComSettings, nothing happens.
            List<ZennoDor.InstalledModule> defiends = globalSettings.installedModules.Where(e => e.Module is UI.Modules.ElementSelector.DeviceSelector).ToList();
            if (defiends.Count == 0) return;
            ModDevComSettings defCtrlComSetts = defiends[0].CommonSettings[0] as ModDevComSettings;
            if (defCtrlComSetts == null) return;
            //Формируем список новых групп для всех модулей
            List<GroupItem> newGroupsList = new List<GroupItem>();
            bool _clear = false;
            foreach (var definedObj in defiends)
            {
                var modDevIndSettingsArray = definedObj.IndividualSettings;
                var modDevIndSettings = (modDevIndSettingsArray == null) ? null : modDevIndSettingsArray[0];
                if (modDevIndSettings is ModDevIndSettings modDevSett && modDevSett.groupsList != null)
                {
                    // The groups are appended without removing duplicates. For example, selectors
                    // holding 2 and 3 groups give a list of 5. Each source list is set to null so
                    // the move happens only once.
                    newGroupsList.AddRange(modDevSett.groupsList);
                    modDevSett.groupsList = null;
                    _clear = true;
                }
            }
            // When no selector held groups, nothing is changed and the scheme is not marked
            // modified.
            if (!_clear)
            {
                return;
            }
            //Отправляем сформированный список всем модулям
            defCtrlComSetts.groupsList = newGroupsList;
            foreach (var iModule in defiends)
            {
                UI.Modules.ElementSelector.DeviceSelector cntrl = iModule.Module as UI.Modules.ElementSelector.DeviceSelector;
                // Each selector regroups after the merged list is placed in the common settings.
                cntrl.UpdateGrouping(iModule.ShellProvider);
            }
            globalSettings.CurrentScheme.WasModified = true;
        }
        /// <summary>
        /// Переносит индивидуальные настройки модуля в корневой узел устройств
        /// </summary>
        /// <param name="globalSettings">Объект GlobalSettings</param>
        /// <param name="devicePelrimexWithDetailsChanged">Список Гуидов устройств, свойства которых изменились</param>
        private void GlobalSettings_DeviceChanging_IndividualSettings(GlobalSettings globalSettings, HashSet<Guid> devicePelrimexWithDetailsChanged)
        {
            // The modules selected are those whose Name equals a resource string. For each one
            // that has individual settings, those settings are moved into the group settings of
            // the first node with no parent. If the node already has an entry for the module it is
            // updated, otherwise one is added with -1.
            foreach (var OISM in globalSettings.installedModules.Where(e => e.Name == ResourceStrings.DecryptString("", 60313)))
            {
                if (OISM.IndividualSettings == null) continue;
                var oismIndividualSettings = OISM.IndividualSettings;
                ElementNode rootNode = globalSettings.Devices.Nodes.FirstOrDefault(e => e.Parent == null);
                if (rootNode == null) continue;
                try
                {
                    var individualSettings = rootNode.GrpIndSettings.Settings;
                    if (individualSettings != null && individualSettings.ContainsKey(OISM))
                        rootNode.GrpIndSettings.updateSettings(OISM, oismIndividualSettings);
                    else rootNode.GrpIndSettings.addSettings(OISM, oismIndividualSettings, -1);
                    // The module's own copy is cleared after the move, so a later load does not
                    // move it again. The root GUID is added to the changed-devices set.
                    OISM.IndividualSettings = null;
                    globalSettings.CurrentScheme.WasModified = true;
                    devicePelrimexWithDetailsChanged.Add(rootNode.GUID);
                    GlobalSettings.LogInfo("globalSettings.elementsContainer.GeoFences.Nodes.IndividualSettings.Settings = OISM.IndividualSettings QuickFix");
                }
                catch (Exception exc)
                {
                    // An error is logged and the loop goes on to the next module.
                    GlobalSettings.LogError("Error SelectGeoFenceToTreeNewList_XtraTreeList_DataSourceChanged", exc, null);
                }
            }
        }
        /// <summary>
        /// Переносит единицы измерения из модуля обработки полей в модуль расчёта обработанной площади
        /// </summary>
        /// <param name="globalSettings">Объект GlobalSettings</param>
        private void GlobalSettings_DeviceChanging_LoadID(GlobalSettings globalSettings)
        {
            // The first module implementing IFieldsProcessing is the source, and the processed
            // area calculation module is the target. Without either one, nothing is moved.
            if (!(globalSettings.installedModules.Select(e => e.Module).FirstOrDefault(e => e is IFieldsProcessing) is IFieldsProcessing fieldsProcessingModule))
                return;
            if (!(globalSettings.processedAreaCalculationModule.Module is IProcessedAreaCalculation paCalculationModule))
                return;
            foreach (var deviceId in globalSettings.Implements.ElementGuids)
            {
                var units = fieldsProcessingModule.GetUnits(deviceId.Key);
                if (units != null && units.Any())
                {
                    // Non-empty units are copied to the target for each element key and then
                    // cleared in the source by setting them to null, so each element's units are
                    // moved once.
                    paCalculationModule.SetUnits(deviceId.Key, units);
                    fieldsProcessingModule.SetUnits(deviceId.Key, null);
                }
            }
        }
        /// <summary>
        /// Устанавливает для геозон свойства фиксации, а также площадь и периметр
        /// </summary>
        /// <param name="globalSettings">Объект GlobalSettings</param>
        /// <param name="geoFencePelrimexWithDetailsChanged">Список Гуидов геозон, свойства которых изменились</param>
        private void GlobalSettings_DeviceChanging_LoadID(GlobalSettings globalSettings, HashSet<Guid> geoFencePelrimexWithDetailsChanged)
        {
            // The data handler and properties registry modules are taken from
            // AppBootstrap.AppSettings, and the properties are written through it too. Without a
            // data handler module, no geofence is processed.
            InstalledModule deviceDataHandlerModule = (InstalledModule)AppBootstrap.AppSettings.installedModules.FirstOrDefault(e => e.Module is IDeviceDataHandler);
            InstalledModule propertiesRegistryModule = (InstalledModule)AppBootstrap.AppSettings.propertiesRegistryModule;
            bool fixingLogged = false;
            bool areaLogged = false;
            if (deviceDataHandlerModule == null) return;
            foreach (ElementNode elementNode in globalSettings.GeoFences.Nodes)
            {
                IAutoGRAPHSettings[] individualSettings = (IAutoGRAPHSettings[])elementNode.GrpComSettings.getSettings(deviceDataHandlerModule);
                if (individualSettings != null)
                {
                    GFFixingSettings fixingSettings = individualSettings.FirstOrDefault(e => e is GFFixingSettings) as GFFixingSettings;
                    // After the two properties are written, fixationTime is set to -666, and
                    // entries that already hold -666 are skipped. Each fence's fixing settings are
                    // therefore moved at most once.
                    if (fixingSettings != null && fixingSettings.fixationTime != -666)
                    {
                        RegistryProperty prop1 = new RegistryProperty("CheckErrorDays") { value = fixingSettings.checkDays };
                        prop1.type = PropType.DateTime;
                        // checkDays is stored as a DateTime property named "CheckErrorDays", and
                        // fixationTime as an Int property named "FixingErrorTime". Both are
                        // written at Scheme level for the fence GUID.
                        AppBootstrap.AppSettings.SetProps(ElementType.GeoFence, elementNode.GUID, ElementType.Scheme, prop1, true, new DateTime());
                        RegistryProperty prop = new RegistryProperty("FixingErrorTime") { value = fixingSettings.fixationTime };
                        prop.type = PropType.Int;
                        AppBootstrap.AppSettings.SetProps(ElementType.GeoFence, elementNode.GUID, ElementType.Scheme, prop, true, new DateTime());
                        fixingSettings.fixationTime = -666;
                        globalSettings.CurrentScheme.WasModified = true;
                        geoFencePelrimexWithDetailsChanged.Add(elementNode.GUID);
                        // The warning is logged only once per call, however many fences are moved.
                        if (!fixingLogged)
                        {
                            fixingLogged = true;
                            GlobalSettings.LogWarn("Fortunately that's OK");
                        }
                    }
                }
                if (elementNode.geoCache != null)
                {
                    IAutoGRAPHSettings[] registrySettings = (IAutoGRAPHSettings[])elementNode.GrpComSettings.getSettings(propertiesRegistryModule);
                    // Area and perimeter are computed from the fence's KML only when the registry
                    // settings lack them, as checked by plus_or_minus.
                    if (!(registrySettings != null && registrySettings.Length >= 1 && plus_or_minus(registrySettings)))
                    {
                        var perimeterSquare = ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(elementNode.geoCache.GetKMLObject(elementNode.Name, null, elementNode.GUID));
                        // When both computed values are zero, nothing is stored and the fence is
                        // not marked as changed.
                        if (perimeterSquare.Item1 != 0 || perimeterSquare.Item2 != 0)
                        {
                            AppBootstrap.AppSettings.SetAreaProps(ElementType.GeoFence, elementNode.GUID, ElementType.Scheme, perimeterSquare, true, new DateTime());
                            globalSettings.CurrentScheme.WasModified = true;
                            geoFencePelrimexWithDetailsChanged.Add(elementNode.GUID);
                            if (!areaLogged)
                            {
                                areaLogged = true;
                                GlobalSettings.LogWarn("Посчитали площадь и периметр");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Проверяет, что в настройках реестра свойств геозоны заданы площадь и периметр
        /// </summary>
        /// <param name="settings">Настройки реестра свойств геозоны</param>
        private bool plus_or_minus(IAutoGRAPHSettings[] settings)
        {
            // The caller guarantees at least one element. The first element is cast directly, so
            // an element of another type throws, while a null element returns false.
            ZennoDor.Modules.PropertiesRegistry.GrpComSettings grpComSettings = (ZennoDor.Modules.PropertiesRegistry.GrpComSettings)settings[0];
            RegistryProperty[] properties = grpComSettings?.properties;
            if (properties == null) return false;
            // Returns true only when a read-only directory property named "AutoSquare" exists and
            // exactly two read-only properties named "ConvexAngels" or "fence_dimension" have its
            // ID as their ParentID.
            RegistryProperty parentProperty = properties.FirstOrDefault(e => e.name == "AutoSquare" && e.IsReadOnly && e.IsDirectory);
            if (parentProperty == null) return false;
            return properties.Count(e => (e.name == "ConvexAngels" || e.name == "fence_dimension") && e.IsReadOnly && e.ParentID == parentProperty.ID) == 2;
        }

        protected override void LoadViewSettings(ZennoDor.InstalledModule iModule, string name, SchemeLoadingResult loadingResult, CustomStoreModule moduleDesktopViewStore, Dictionary<ZennoDor.InstalledModule, string> exceptions, bool outToLog)
        {
            var exceptionIModule = iModule;
            // The view settings come from the desktop view store. When no store or no stored
            // settings exist they become null, and the module's defaults are used below.
            iModule.ViewSettings = (moduleDesktopViewStore == null || moduleDesktopViewStore.NewSettings == null) ? null : moduleDesktopViewStore.NewSettings.Select(e => e.Settings).ToArray();
            if (iModule.ViewSettings != null && iModule.ViewSettings.GetType() != typeof(System.Object))
            {
                try
                {
                    var loadErrorsList = outToLog ? new List<string>() : null;
                    // The module validates the stored settings. Error texts are collected and
                    // logged as warnings only when outToLog is set.
                    var settsValidateResult = iModule.Module.SettingsObjectValidate(iModule.ShellProvider, iModule.ViewSettings, loadErrorsList, Guid.Empty);
                    if (loadErrorsList != null)
                    {
                        foreach (var strErr in loadErrorsList)
                        {
                            GlobalSettings.LogWarn(strErr);
                        }
                    }
                    // The validated array replaces the stored one. When the module asks for
                    // recompilation, the loading result is flagged.
                    iModule.ViewSettings = (IAutoGRAPHSettings[])settsValidateResult.settingsArray;
                    if (settsValidateResult.needRecompile)
                    {
                        loadingResult.Recompiling = true;
                        GlobalSettings.LogWarn("Перекомпилций модуля " + name + " ВидНастроек");
                    }

                }
                catch (Exception exc)
                {
                    GlobalSettings.LogFatal(":Чтение настроек модуля из локальной базы", exc, iModule);
                    if (!exceptions.ContainsKey(iModule)) exceptions.Add(iModule, exc.getExMessage());
                    else exceptions[exceptionIModule] = exceptions[exceptionIModule] + Environment.NewLine + exc.getExMessage();
                }
            }
            else
            {
                try
                {
                    // With no stored view settings, the module supplies a default settings object
                    // for the AGDocument settings type and the Device element type.
                    iModule.ViewSettings = iModule.Module.GetSettingsObject(iModule.ShellProvider, SettingsType.AGDocument, ElementType.Device);
                }
                catch (Exception exc)
                {
                    GlobalSettings.LogFatal(":Изменение настроек модуля во время его инициализации", exc, iModule);
                    if (!exceptions.ContainsKey(iModule)) exceptions.Add(iModule, exc.getExMessage());
                    else exceptions[exceptionIModule] = exceptions[exceptionIModule] + Environment.NewLine + exc.getExMessage();
                }
            }
        }
        #endregion

        protected override void HandleException(string str)
        {
            // Shows a modal message box with the localized application name and an error icon, and
            // blocks until the user presses OK.
            XtraMessageBox.Show(str, AppBootstrap.AppSettings.GetLocalizedApplicationName(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
        }
        protected override void OleInitialization()
        {
            // IsLoading is set before the queued events are raised, so handlers run while the
            // loading state is already on.
            AppBootstrap.IsLoading = true;
            AppBootstrap.RaiseQueuedEvents();
        }
        protected override void RestoreClassicMenu()
        {
            // Module bars and the classic menu are rebuilt only when a classic control host
            // exists.
            if (AppBootstrap.MainWindow.ClassicControlHost != null)
            {
                AppBootstrap.MainWindow.BuildModuleBars();
                AppBootstrap.MainWindow.restoreClassicMenu();
            }
        }
        protected override void ExtraPartLoadScheme(ZennoDor.Classes.GlobalSettings newGlobalSettings, SchemeLoadingResult loadingResult, Dictionary<ZennoDor.InstalledModule, string> exceptions, List<ZennoDor.InstalledModule> linkFiredModules, ZennoDor.Classes.ChangedElementsContainer changedElementsContainer)
        {
            loadingResult.Recompiling |= GlobalSettings_GeoFenceChanging(newGlobalSettings, changedElementsContainer.ChangedGeoFences);
            // In the first pass each module gets UpdateElements for devices, plus the Link flag
            // when it is in linkFiredModules and UpdateParameters when a main image selector
            // exists. It then gets UpdateElements for five more element types. An exception skips
            // the remaining notifications for that module only.
            foreach (var iModule in newGlobalSettings.GetModulesIncludesAutoAdded())
            {
                InstalledModule exceptionIModule = (InstalledModule)iModule;
                try
                {
                    var fireGlobalSettingsToSettingsType = SettingsType.UpdateElements;
                    fireGlobalSettingsToSettingsType |= linkFiredModules.Contains(exceptionIModule) ? SettingsType.Link : 0;
                    fireGlobalSettingsToSettingsType |= newGlobalSettings.mainImageSelectorModule != null ? SettingsType.UpdateParameters : 0;
                    exceptionIModule.FireChanges(fireGlobalSettingsToSettingsType, ElementType.Device);
                    exceptionIModule.FireChanges(SettingsType.UpdateElements, ElementType.RegGroup);
                    exceptionIModule.FireChanges(SettingsType.UpdateElements, ElementType.GeoFence);
                    exceptionIModule.FireChanges(SettingsType.UpdateElements, ElementType.ReportGroup);
                    exceptionIModule.FireChanges(SettingsType.UpdateElements, ElementType.ParameterReportGroup);
                    exceptionIModule.FireChanges(SettingsType.UpdateElements, ElementType.PropertiesRegistry);
                }
                catch (Exception exc)
                {
                    GlobalSettings.LogFatal(":Întîrzière link", exc, exceptionIModule);
                    if (!exceptions.ContainsKey(exceptionIModule))
                        exceptions.Add(exceptionIModule, exc.getExMessage());
                    else exceptions[exceptionIModule] = exceptions[exceptionIModule] + Environment.NewLine + exc.getExMessage();
                }
            }
            // AfterLink is sent in a second pass, so it reaches every module only after all
            // modules have finished the first pass.
            foreach (var iModule in newGlobalSettings.GetModulesIncludesAutoAdded())
            {
                InstalledModule exceptionIModule = (InstalledModule)iModule;
                try
                {
                    exceptionIModule.FireChanges(SettingsType.AfterLink, ElementType.Device);
                }
                catch (Exception exc)
                {
                    GlobalSettings.LogFatal(":Întîrzière link", exc, exceptionIModule);
                    if (!exceptions.ContainsKey(exceptionIModule))
                        exceptions.Add(exceptionIModule, exc.getExMessage());
                    else exceptions[exceptionIModule] = exceptions[exceptionIModule] + Environment.NewLine + exc.getExMessage();
                }
            }

            // Mileage updates from the tech control module are forwarded to the new global
            // settings.
            if (newGlobalSettings.techControlModule != null)
            {
                ((ITechControl)newGlobalSettings.techControlModule.Module).MileagesUpdated += ((GlobalSettings)newGlobalSettings).GlobalSettings_MileagesUpdated;
            }
            // The settings-moving steps run last, after all modules have received their
            // notifications.
            GlobalSettings_DeviceChanging((GlobalSettings)newGlobalSettings, changedElementsContainer);
        }
        private bool GlobalSettings_GeoFenceChanging(ZennoDor.Classes.GlobalSettings globalSettings, HashSet<Guid> geoFencePelrimexWithDetailsChanged)
        {
            if (globalSettings.mainImageSelectorModule == null) return false;
            return false;
        }
        protected override void LoadGeofences(ZennoDor.Classes.GlobalSettings globalSettings, string pointsFolder)
        {
            List<String> filePathes = new List<string>();
            // Only .kml files directly inside the "GeoFences" subfolder are found. EnumerateFiles
            // is lazy, so errors raised while listing still happen inside the try and are only
            // logged.
            String geoFencesFolder = Path.Combine(pointsFolder, "GeoFences");
            if (Directory.Exists(geoFencesFolder))
            {
                try { filePathes.AddRange(Directory.EnumerateFiles(geoFencesFolder, "*.kml")); }
                catch (Exception exc)
                {
                    GlobalSettings.LogError("Не возможно произвести поиск KML-файлов в директории GeoFences", exc, null, exc.Message);
                }
            }
            // The import reports progress through the two callbacks that set the progress bar
            // maximum and value. Its result replaces the scheme's geofences, even when no files
            // were found.
            ElementNode[] geoFences = GlobalSettingsExtenders.importFromFiles(globalSettings, GarraTix.ElementType.GeoFence, filePathes.Select(e => new ImportFileItem(e)).ToList(), ZennoDor.Classes.GlobalSettings.CommonFields.str_GeoFences, max => globalSettings.progressBar.Max = max, value => globalSettings.progressBar.Value = value, null, null, null);
            globalSettings.GeoFences.Set(geoFences);
        }
        protected override bool FileModuleNotExist(string fileName, CustomStoreModule desktopStoreModule, ref Assembly asm, ref string fullName)
        {
            // The module file is looked for first relative to the shell folder and then relative
            // to the modules folder, and the first file found is loaded with Assembly.LoadFile.
            string asAbsolutePath = fileName.getAbsoluteFileName(GlobalSettings.shellFolder, false);
            if (File.Exists(asAbsolutePath))
            {
                fullName = asAbsolutePath;
                asm = Assembly.LoadFile(fullName);
            }
            else
            {
                fullName = fileName.getAbsoluteFileName(GlobalSettings.modulesFolder, false);
                if (File.Exists(fullName))
                {
                    asm = Assembly.LoadFile(fullName);
                }
                else
                {
                    // Returns true only when neither file exists. The trace then shows the
                    // modules-folder path, and asm is left unchanged.
                    Trace.WriteLine("Missing file with " + desktopStoreModule.ModuleName + " -> " + fullName, "TraceWarn");
                    return true;
                }
            }
            return false;
        }
        protected override void SetPhotoStorage(ZennoDor.Classes.GlobalSettings newGlobalSettings)
        {
            // A photo storage is created only when none exists, so an existing instance is kept.
            if (newGlobalSettings.PhotoStorage == null)
                newGlobalSettings.PhotoStorage = new PhotoStorage(newGlobalSettings);
        }
    }
}
