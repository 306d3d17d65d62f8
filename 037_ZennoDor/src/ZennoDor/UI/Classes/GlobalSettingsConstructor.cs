/*
 * Connects the shared scheme-loading base class to the DevExpress window: it finds module types in
 * assemblies, creates them, builds their panels and toolbar bars, and converts older stored
 * settings after a scheme is loaded. Module discovery tags each type with a ModuleType flag, and
 * CreateInstanceModule wraps the created object in the UI-side InstalledModule, which later
 * overrides cast back to that type. Panel hosting tries an explicit parent first, then the classic
 * control, then a saved dock panel ID, and only then adds a floating panel. ExtraPartLoadScheme
 * fires settings changes to every module in two passes and then runs the settings migrations in a
 * fixed order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.Modules.ProcessedAreaCalculation;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.UI.Modules.Informer;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using TranslateExtendersUi = ZennoDor.UI.Extenders.TranslateExtendersUi;

namespace ZennoDor.UI.Classes
{
    public partial class GlobalSettingsConstructor: ZennoDor.Classes.GlobalSettingsConstructor
    {
        /// <summary>
        /// Assembly.GetExecutingAssembly returns the assembly holding this code, so the result is
        /// the UI assembly even when the base class makes the call.
        /// </summary>
        public override Assembly GetCurrentExecutingAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }
    
        /// <summary>
        /// Every type assignable to the UI module interface must carry a ModuleInfo attribute with
        /// a non-blank ModuleName and non-null GroupName and Description. Types that fail a check
        /// are logged and skipped, while an exception on any type is logged and rethrown, which
        /// ends the scan of the whole assembly.
        /// </summary>
        public override List<ModuleClassInfo> GetAvailableModulesFromAssembly(Assembly assembly)
		{
			GlobalSettings.LogDebug("Согласованные с AutoGRAPH модули из сборки " + assembly.FullName);
			List<ModuleClassInfo> result = new List<ModuleClassInfo>();
			foreach (Type type in assembly.GetTypes().Where(t => typeof(GarraTix.UI.IAutoGRAPHModule).IsAssignableFrom(t)))
			{
				try
				{
					ModuleInfoAttribute attr = (ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute));
					if (attr == null) {
						GlobalSettings.LogError(type.FullName + " - не является модулем AutoGRAPH (отсутствует аттрибут ModuleInfo)");
						continue;
					}
					if (string.IsNullOrWhiteSpace(attr.ModuleName) || attr.GroupName == null || attr.Description == null) {
						GlobalSettings.LogError(type.FullName + " - не всем обязательным условиям отвечает аттрибут ModuleInfo");
						continue;
					}
					// This extra rule applies only to assemblies other than the executing one: a
					// module loaded from such an assembly is rejected when its GroupName is empty
					// or whitespace.
					if (!assembly.Equals(Assembly.GetExecutingAssembly()) && string.IsNullOrWhiteSpace(attr.GroupName)) {
						GlobalSettings.LogError(type.FullName + " - модуль, добавленный дополнительно, имеет переопределённый групповой аттрибут ModuleInfo");
						continue;
					}
					// The flag starts at zero and gets at most one bit, because a type equals at
					// most one of the listed types. For example, a TimeZoneSelector ends with only
					// ModuleType.tzs, and any type not listed stays at zero.
					ModuleType moduleType = 0;
					if (type == typeof(UI.Modules.MainImageSelector.MainImageSelector))
						moduleType = ModuleType.mis;
					if (type == typeof(UI.Modules.SerialNumberSelector.SerialNumberSelector))
						moduleType |= ModuleType.snsm;
					if (type == typeof(UI.Modules.TimeZoneSelector.TimeZoneSelector))
						moduleType |= ModuleType.tzs;
					if (type == typeof(UI.Modules.PropertiesRegistry.PropertiesRegistry))
						moduleType |= ModuleType.prn;
					if (type == typeof(UI.Modules.SettingsLogger.SettingsLogger))
						moduleType |= ModuleType.stl;
					if (type == typeof(UI.Modules.OLEServer.OLEServer))
						moduleType |= ModuleType.ole;
					if (type == typeof(UI.Modules.ProcessedAreaCalculation.ProcessedAreaCalculationModule))
						moduleType |= ModuleType.pac;
					if (type == typeof(InformerModule))
						moduleType |= ModuleType.inf;
					if (type == typeof(UI.Modules.TechControl.TechControlModule))
						moduleType |= ModuleType.tch;
					if (type == typeof(UI.Modules.DeviceDataHandler.DeviceDataHandler))
						moduleType |= ModuleType.ddh;
					if (type == typeof(UI.Modules.ParametersMapping.ParameterMapping))
						moduleType |= ModuleType.prm;
					// The executing assembly is passed next to the source assembly so the record
					// keeps both where the module was found and which UI assembly accepted it.
					result.Add(new ModuleClassInfo(attr, moduleType, type, assembly, Assembly.GetExecutingAssembly()));
				}
				catch (Exception ex)
				{
					GlobalSettings.LogError("Согласованные с AutoGRAPH модули из сборки " + type.FullName + " " + assembly.FullName + " " + ex.Message, ex);
					throw;
				}
			}
			return result;
		}

		protected override ZennoDor.InstalledModule CreateInstanceModule(string name, 
            Guid moduleGuid, 
            ModuleClassInfo moduleInfo, 
            ZennoDor.InstalledModule parentModule, 
            CustomSecurityStoreModule securityStore,
            ZennoDor.Classes.GlobalSettings globalSettings)
        {
			// Activator.CreateInstance needs a public parameterless constructor on the module
			// type, and the cast throws if the instance does not implement the UI module
			// interface.
			GarraTix.UI.IAutoGRAPHModule module = (GarraTix.UI.IAutoGRAPHModule)Activator.CreateInstance(moduleInfo.Type);
			return new InstalledModule(name, moduleGuid, module, moduleInfo, parentModule, securityStore, globalSettings);
        }

        protected override object[] GetPanels(ZennoDor.InstalledModule iModule, Dictionary<ZennoDor.InstalledModule, String> exceptions)
        {
			ZennoDor.InstalledModule moduleForException = null;
			object[] uiAct;
			try
			{
				// The module is asked for view-type panel controls using the shared control flags
				// and its own common and individual settings.
				uiAct = ((GarraTix.UI.IAutoGRAPHModule)iModule.Module).GetModuleControls((GarraTix.UI.IZennoDor)iModule.ShellProvider, SettingsType.view, ElementType.panels, GlobalSettings.moduleControlsFlags, iModule.CommonSettings, iModule.IndividualSettings);
			}
			catch (Exception ex)
			{
				GlobalSettings.LogFatal("Method GetPanels caused an exception (see _fatalMassage field)", ex, iModule);
				// Errors are collected per module: a second failure for the same module is
				// appended on a new line instead of replacing the first, and null is returned so
				// the caller can skip that module's panels.
				if (exceptions.ContainsKey(iModule))
				{
					moduleForException = iModule;
					exceptions[moduleForException] += Environment.NewLine + OtherExtenders.getExMessage(ex);
				}
				else exceptions.Add(iModule, OtherExtenders.getExMessage(ex));
				return null;
			}
			return uiAct;
		}

		private ModuleCaption CreateModuleCaption(int index, Control parent, InstalledModule module, ModuleControl moduleControl,
			Guid[] CID, Guid[] FS_ID, StoreMultiCaption[] captions, SchemeLoadingResult loadingResult)
		{
			// Index lookups fall back to Guid.Empty when an ID array is null or shorter than the
			// index. For example, with three controls and a CID of length 2, the third control
			// gets no saved panel ID and is placed in a new or default host.
			Control panel = GetNeedControlInAutoGRAPH(parent, module, moduleControl,
				CID != null && index < CID.Length ? CID[index] : Guid.Empty, loadingResult);
			Control fullScreenPanel = GetFloatingControlsFromGlobals(
				FS_ID != null && index < FS_ID.Length ? FS_ID[index] : Guid.Empty);
			ModuleCaption msp = new ModuleCaption(module, moduleControl, panel, fullScreenPanel, index);
			if (captions != null && index < captions.Length)
			{
				// The stored caption is applied only when one exists for this index, and the
				// full-screen flag is copied only when that entry is a StorePanel.
				msp.LoadMultiCaption(captions[index]);
				if (captions[index] is StorePanel sPanel)
					msp.ContentControl.ShowInFullScreen = sPanel.ShowInFullScreen;
			}
			// With no host panel the caption is still returned, but the control is not attached
			// anywhere.
			if (panel == null)
				return msp;

			moduleControl.Dock = DockStyle.Fill;
			moduleControl.RightToLeft = AppBootstrap.MainWindow.RightToLeft;
			if (panel is DockPanel dockPanel)
			{
				// A floating dock panel that is not shown as a tabbed document is disabled here.
				if (dockPanel.Dock == DockingStyle.Float && !dockPanel.DockedAsTabbedDocument)
					panel.Enabled = false;
				// The module name is added to the panel title only while the debug window exists,
				// which makes panels easier to tell apart when debugging.
				panel.Text = AppBootstrap.DebugWindow == null ? msp.Caption : msp.Caption + " - " + module.Name;
			}
			panel.Controls.Add(moduleControl);
			moduleControl.BringToFront();
			moduleControl.Refresh();
			// The settings that follow apply only to dock panels. Hosts from a parent or from the
			// classic control are returned once the control has been added.
			if (!(panel is DockPanel dp))
				return msp;

			// Double-click floating and the maximize button are turned off, tabs go on top, a host
			// component is created, and the shared paint handler is hooked up.
			dp.Options.FloatOnDblClick = false;
			dp.Options.ShowMaximizeButton = false;
			dp.TabsPosition = TabsPosition.Top;
			msp.HostComponent = AppBootstrap.MainWindow.CreateHostComponent(msp, 0);
			panel.Paint += AppBootstrap.OnDockPanelPaint;
			return msp;
		}

		private static Control GetFloatingControlsFromGlobals(Guid specialLayoutPanelGuid)
		{
			// An empty ID means no saved full-screen panel, so no lookup is done.
			if (specialLayoutPanelGuid == Guid.Empty) return null;
			// Only panels in the full-screen window's dock manager with a Count of zero and the
			// matching ID can match; if none match, the result is null.
			return AppBootstrap.FullScreenWindow.dockManager.Panels.FirstOrDefault(e => e.Count == 0 && e.ID == specialLayoutPanelGuid);
		}

		private static Control GetNeedControlInAutoGRAPH(Control parent, InstalledModule module,
			ModuleControl paneForUse, Guid specialLayoutPanelGuid, SchemeLoadingResult loadingResult)
		{
			// Hosts are tried in a fixed order: the given parent, then the classic control's host
			// for the module, then an existing dock panel with the saved ID, and last a new
			// floating panel.
			Control need_tolist_control = null;
			if (parent != null)
				return parent;
			if (AppBootstrap.MainWindow.classicControl != null)
				return AppBootstrap.MainWindow.classicControl.GetModuleHost(module);
			if (specialLayoutPanelGuid != Guid.Empty)
			{
				// A missing saved panel is only logged as a warning, and the code falls through to
				// create a new panel.
				DockPanel existingPanel = AppBootstrap.MainWindow.dockManager.Panels.FirstOrDefault(e => e.Count == 0 && e.ID == specialLayoutPanelGuid);
				if (existingPanel != null)
					need_tolist_control = existingPanel;
				else
					GlobalSettings.LogWarn($"На форме не поддерживающей перемещение DockPane [{module.Name}]{paneForUse.GetType().Name} нет перемещаемого компонента с ID=" +
						$"{{{specialLayoutPanelGuid}}}");
			}
			if (need_tolist_control != null)
				return need_tolist_control;

			GlobalSettings.LogInfo($"На форме не поддерживающей перемещение DockPane [{module.Name}]{paneForUse.GetType().Name} добавлена новая панель");
			//создание контрола
			need_tolist_control = AppBootstrap.MainWindow.dockManager.AddPanel(DockingStyle.Float);
			// If the dock manager returns no panel, the load is marked aborted and null goes back
			// to the caller.
			if (need_tolist_control == null)
			{
				loadingResult.OpeningAborted = true;
				return null;
			}
			DockPanel dp = (DockPanel)need_tolist_control;
			// The saved ID is reused so a later layout restore can find this panel again.
			if (specialLayoutPanelGuid != Guid.Empty) dp.ID = specialLayoutPanelGuid;
			// The panel's frame (its outer size minus its container) is added to the control size
			// so the content area matches the control. For example, a 400x300 control in a 200x150
			// panel with a 190x120 container gives a 410x330 float size.
			dp.FloatSize = paneForUse.Size + need_tolist_control.Size - dp.ControlContainer.Size;
			dp.FloatLocation = DockPanelExtenders.FindFreeFloatLocation(dp);
			dp.Visible = paneForUse.DefaultVisible;
			// AnyPanelAdded tells the caller that at least one panel was created rather than
			// restored.
			loadingResult.AnyPanelAdded = true;
			return need_tolist_control;
		}

		protected override void TranslatePanels(XmlElement xmlElement, Object[] panels)
		{
			if (xmlElement == null) return;
			if (panels != null && panels.Any())
			{
				foreach (object panel in panels.Where(x => x != null))
				{
					if (!(panel is ModuleControl uiAct)) continue;
					// Each control looks for a child element named after its runtime type name.
					// The result may be null when no such element exists, and it is passed on as
					// is.
					XmlElement xuiAct = xmlElement.SelectSingleNode(uiAct.GetType().Name) as XmlElement;
					TranslateExtendersUi.ApplyFormXml(uiAct, xuiAct, false);
				}
			}
		}
		
		protected override void TranslateFields(XmlElement xmlElement, GarraTix.IAutoGRAPHModule module)
		{
			if (xmlElement != null)
				TranslateExtendersUi.ApplyFieldValues(xmlElement, module, "FieldUIData");
		}

		/// <summary>
		/// Bars are made only for top-level modules (no parent module) that implement IBarItems.
		/// The module gets the highest GroupIndex among existing button items so its group indexes
		/// can be placed relative to that value.
		/// </summary>
		protected override void CreateBarItems(ZennoDor.InstalledModule iModuleCore, ref Dictionary<ZennoDor.InstalledModule, string> exceptions,
            CustomStoreModule moduleDesktopStore)
        {
            InstalledModule iModule = (InstalledModule)iModuleCore;
            if (iModule.parentModule != null) return;
            IBarItems moduleForBarItems = iModule.Module as IBarItems;
            if (moduleForBarItems == null) return;
            BarManager barManager = AppBootstrap.MainWindow.barManager;
            AGBarItem[] moduleItems = null;
            try
            {
                moduleItems = moduleForBarItems.GetModuleBarItems((GarraTix.UI.IZennoDor)iModule.ShellProvider, GlobalSettings.moduleControlsFlags,
                    barManager.Items.OfType<BarBaseButtonItem>().Max(x => x.GroupIndex));
                // The change handler is attached only after the items were obtained, so a module
                // whose call threw is not subscribed.
                moduleForBarItems.BarItemsChanged += OnBarItemsChanged;
			}
			catch (Exception ex)
			{
				GlobalSettings.LogFatal("CreateBarItems caused an exception", ex, iModule);
				if (exceptions.ContainsKey(iModule))
					exceptions[iModule] += Environment.NewLine + OtherExtenders.getExMessage(ex);
				else exceptions.Add(iModule, OtherExtenders.getExMessage(ex));
			}
			if (moduleItems == null) return;

			Bar controlBar = AppBootstrap.MainWindow.controlBar;
			BarStore moduleBarStore = moduleDesktopStore != null ? moduleDesktopStore.Bar : null;
			// When no bar layout was stored, the default layout is used and the control bar's dock
			// column is moved up by one.
			if (moduleBarStore == null)
			{
				moduleBarStore = AppBootstrap.MainWindow.defaultBarStore;
				controlBar.DockCol++;
			}

			// BeginUpdate and EndUpdate wrap the bar creation so the bar manager applies the new
			// bar and its items in one batch.
			barManager.BeginUpdate();
			iModule.ShellBar = new Bar()
			{
				BarName = iModule.Name,
				Text = iModule.Caption,
				CanDockStyle = controlBar.CanDockStyle,
				DockStyle = moduleBarStore.DockStyle,
				DockCol = moduleBarStore.DockCol,
				DockRow = moduleBarStore.DockRow,
				Offset = moduleBarStore.Offset,
				Visible = AppBootstrap.MainWindow.options.showControlBars,
				Tag = iModule
			};
			iModule.ShellBar.OptionsBar.AllowQuickCustomization = false; // Отключаем возможность скрывать саму панель с кнопками посредством контекстного меню
			iModule.ShellBar.OptionsBar.DrawDragBorder = AppBootstrap.MainWindow.options.dragControlBars;
			// Item captions are translated before the items are added to the bar.
			if (iModule.ModuleInfo.xmlElement != null)
				TranslateExtendersUi.ApplyBarItems(iModule.ModuleInfo.xmlElement, moduleItems);
			AppBootstrap.MainWindow.AddModuleBarItems(iModule, moduleItems, null, null);
			barManager.Bars.Add(iModule.ShellBar);
			barManager.EndUpdate();
		}

		/// <summary>
		/// Runs the migrations in a fixed order: units to area calculation, geofence settings to
		/// properties, device settings to the root group, then device-selector groups merged.
		/// </summary>
		private void Module_GeoFences_CheckGeoFencesEvent(GlobalSettings gs, ChangedElementsContainer changedElements)
        {
            MoveUnitsToAreaCalculation(gs);
            ConvertGeoFenceSettings(gs, changedElements.ChangedGeoFences);
            MoveDeviceSettingsToRoot(gs, changedElements.ChangedDevices);
            MergeDeviceSelectorGroups(gs);
        }

		/// <summary>
		/// Collects the group lists held in each device selector's individual settings and moves
		/// them into the first selector's common settings. The lists are appended in selector order
		/// and duplicates are kept.
		/// </summary>
		private void MergeDeviceSelectorGroups(GlobalSettings gs)
		{
			List<ZennoDor.InstalledModule> selectors = gs.installedModules
				.Where(e => e.Module is UI.Modules.ElementSelector.DeviceSelector).ToList();
			if (selectors.Count == 0) return;
			ModDevComSettings comSettings = selectors[0].CommonSettings[0] as ModDevComSettings;
			if (comSettings == null) return;
			List<GroupItem> groups = new List<GroupItem>();
			bool groupsMoved = false;
			foreach (ZennoDor.InstalledModule selector in selectors)
			{
				ModDevIndSettings indSettings = selector.IndividualSettings?[0] as ModDevIndSettings;
				if (indSettings == null || indSettings.groupsList == null) continue;
				groups.AddRange(indSettings.groupsList);
				// The individual list is cleared so that a later load finds nothing left to move.
				indSettings.groupsList = null;
				groupsMoved = true;
			}
			// If no selector had groups, nothing changes and the scheme is not marked modified.
			if (!groupsMoved) return;
			comSettings.groupsList = groups;
			foreach (ZennoDor.InstalledModule selector in selectors)
				(selector.Module as UI.Modules.ElementSelector.DeviceSelector).UpdateGrouping(selector.ShellProvider);
			gs.CurrentScheme.WasModified = true;
		}

		/// <summary>
		/// Moves the individual settings of each module named DeviceSettings into the group
		/// settings of the device tree's root node, which is the first node with no parent.
		/// </summary>
		private void MoveDeviceSettingsToRoot(GlobalSettings gs, HashSet<Guid> changedDevices)
		{
			foreach (ZennoDor.InstalledModule iModule in gs.installedModules.Where(e => e.Name == "DeviceSettings"))
			{
				if (iModule.IndividualSettings == null) continue;
				IAutoGRAPHSettings[] settings = iModule.IndividualSettings;
				ElementNode root = gs.Devices.Nodes.FirstOrDefault(e => e.Parent == null);
				if (root == null) continue;
				try
				{
					Dictionary<ZennoDor.InstalledModule, IAutoGRAPHSettings[]> existing = root.GrpIndSettings.Settings;
					// Existing settings for this module on the root are replaced, and otherwise
					// they are added with index -1.
					if (existing != null && existing.ContainsKey(iModule))
						root.GrpIndSettings.updateSettings(iModule, settings);
					else
						root.GrpIndSettings.addSettings(iModule, settings, -1);
					// Only after a successful move are the module's own settings cleared, the
					// scheme marked modified, and the root GUID recorded as changed. On failure
					// the error is logged and the next module is processed.
					iModule.IndividualSettings = null;
					gs.CurrentScheme.WasModified = true;
					changedDevices.Add(root.GUID);
					GlobalSettings.LogInfo("Индивидуальные настройки модуля перенесены в корневую группу объектов");
				}
				catch (Exception ex)
				{
					GlobalSettings.LogError("Ошибка переноса индивидуальных настроек модуля в корневую группу объектов", ex);
				}
			}
		}

		/// <summary>
		/// Uses the first installed module that implements IFieldsProcessing and the
		/// area-calculation module. If either is missing, nothing is done.
		/// </summary>
		private void MoveUnitsToAreaCalculation(GlobalSettings gs)
		{
			IFieldsProcessing fieldsProcessing = gs.installedModules.Select(e => e.Module)
				.FirstOrDefault(e => e is IFieldsProcessing) as IFieldsProcessing;
			if (fieldsProcessing == null) return;
			IProcessedAreaCalculation areaCalculation = gs.processedAreaCalculationModule.Module as IProcessedAreaCalculation;
			if (areaCalculation == null) return;
			foreach (KeyValuePair<Guid, GroupOrElementInfo> element in gs.Implements.ElementGuids)
			{
				Guid guid = element.Key;
				Unit[] units = fieldsProcessing.GetUnits(guid);
				// For each element, units are copied to area calculation and then cleared in the
				// source, so a second run moves nothing. Null or empty unit arrays are left as
				// they are.
				if (units != null && units.Any())
				{
					areaCalculation.SetUnits(guid, units);
					fieldsProcessing.SetUnits(guid, null);
				}
			}
		}

		/// <summary>
		/// Module lookups use AppBootstrap.Settings, while the geofence nodes come from gs. Each
		/// geofence goes through two independent steps: moving fixation settings into registry
		/// properties, then filling area and perimeter properties from its geometry.
		/// </summary>
		private void ConvertGeoFenceSettings(GlobalSettings gs, HashSet<Guid> changedGeoFences)
		{
			InstalledModule deviceDataHandler = (InstalledModule)AppBootstrap.Settings.installedModules
				.FirstOrDefault(e => e.Module is IDeviceDataHandler);
			InstalledModule propertiesRegistry = (InstalledModule)AppBootstrap.Settings.propertiesRegistryModule;
			bool fixingLogged = false;
			bool areaLogged = false;
			if (deviceDataHandler == null) return;
			foreach (ElementNode elementInfo in gs.GeoFences.Nodes)
			{
				IAutoGRAPHSettings[] settings = (IAutoGRAPHSettings[])elementInfo.GrpComSettings.getSettings(deviceDataHandler);
				if (settings != null)
				{
					GFFixingSettings fixingSettings = settings.FirstOrDefault(e => e is GFFixingSettings) as GFFixingSettings;
					// After the copy, fixationTime is set to -666, and entries already holding
					// -666 are skipped, so the properties are written only once per geofence.
					if (fixingSettings != null && fixingSettings.fixationTime != -666)
					{
						RegistryProperty checkDaysProperty = new RegistryProperty("CheckDays");
						checkDaysProperty.type = PropType.WeekDays;
						checkDaysProperty.value = fixingSettings.checkDays;
						AppBootstrap.Settings.SetProps(ElementType.geofence, elementInfo.GUID, ElementType.Single, checkDaysProperty, true);
						RegistryProperty fixationTimeProperty = new RegistryProperty("FixationTime");
						fixationTimeProperty.type = PropType.Integer;
						fixationTimeProperty.value = fixingSettings.fixationTime;
						AppBootstrap.Settings.SetProps(ElementType.geofence, elementInfo.GUID, ElementType.Single, fixationTimeProperty, true);
						fixingSettings.fixationTime = -666;
						gs.CurrentScheme.WasModified = true;
						changedGeoFences.Add(elementInfo.GUID);
						// Each of the two warnings is logged at most once per call, however many
						// geofences change.
						if (!fixingLogged)
						{
							fixingLogged = true;
							GlobalSettings.LogWarn("Настройки фиксации геозон перенесены в свойства геозон");
						}
					}
				}

				// Area is computed only for geofences that have geometry and do not yet have both
				// area properties.
				if (elementInfo.geoCache == null) continue;
				IAutoGRAPHSettings[] registrySettings = (IAutoGRAPHSettings[])elementInfo.GrpComSettings.getSettings(propertiesRegistry);
				if (registrySettings != null && registrySettings.Length >= 1 && HasAreaProperties(registrySettings))
					continue;
				Tuple<double, double> area = ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(
					elementInfo.geoCache.GetKMLObject(elementInfo.Name, null, elementInfo.GUID));
				// A zero area together with a zero perimeter is treated as no result, and nothing
				// is written.
				if (area.Item1 == 0 && area.Item2 == 0) continue;
				AppBootstrap.Settings.SetAreaProps(ElementType.geofence, elementInfo.GUID, ElementType.Single, area, true);
				gs.CurrentScheme.WasModified = true;
				changedGeoFences.Add(elementInfo.GUID);
				if (!areaLogged)
				{
					areaLogged = true;
					GlobalSettings.LogWarn("Результаты вычислений записаны в свойства геозон");
				}
			}
		}

		/// <summary>
		/// Returns true only when a read-only directory property named AreaCalculation exists and
		/// exactly two read-only properties named Area or Perimeter have it as parent. For example,
		/// with only Area present the count is 1 and the area is computed again.
		/// </summary>
		private bool HasAreaProperties(IAutoGRAPHSettings[] settings)
		{
			// Only the first settings entry is inspected, and it is cast directly to
			// GrpComSettings.
			GrpComSettings comSettings = (GrpComSettings)settings[0];
			RegistryProperty[] properties = comSettings != null ? comSettings.properties : null;
			if (properties == null) return false;
			RegistryProperty parentProperty = properties.FirstOrDefault(e => e.name == "AreaCalculation" && e.IsReadOnly && e.IsDirectory);
			if (parentProperty == null) return false;
			return properties.Count(e => (e.name == "Area" || e.name == "Perimeter") && e.IsReadOnly && e.ParentID == parentProperty.ID) == 2;
		}
		
		protected override void LoadViewSettings(ZennoDor.InstalledModule iModule, string name, SchemeLoadingResult loadingResult,
			CustomStoreModule moduleDesktopViewStore, Dictionary<ZennoDor.InstalledModule, String> exceptions, bool outToLog)
		{
			ZennoDor.InstalledModule moduleForException = null;

			// Stored view settings are taken from the desktop store when present, and otherwise
			// this yields null and defaults are requested further down.
			iModule.ViewSettings = moduleDesktopViewStore?.NewSettings?.Select(x => x.Settings).ToArray();

			if (iModule.ViewSettings != null && iModule.ViewSettings.GetType() != typeof(Object))
			{
				// Validation messages are collected only when outToLog is set; otherwise a null
				// list is passed.
				List<string> changesErrors = outToLog ? new List<string>() : null;
				try
				{
					SettingsValidateResult svr = iModule.Module.SettingsObjectValidate(iModule.ShellProvider,
						iModule.ViewSettings, changesErrors, Guid.Empty);
					if (changesErrors != null)
						foreach (string item in changesErrors)
							GlobalSettings.LogWarn(item);
					// The validated array replaces the stored one, since validation may adjust it.
					iModule.ViewSettings = svr.settingsArray;
					if (svr.needRecompile)
					{
						// A validator asking for recompilation sets the flag on the shared loading
						// result, which the caller reads after all modules are processed.
						loadingResult.Recompiling = true;
						GlobalSettings.LogWarn("Компиляция схемы осуществлена повторно из-за того, что модуль " + name + " вызвался раньше и его необходимые настройки не были найдены");
					}
				}
				catch (Exception e)
				{
					GlobalSettings.LogFatal("Method LoadScheme caused an exception (see _fatalMassage field)", e, iModule);
					if (exceptions.ContainsKey(iModule))
					{
						moduleForException = iModule;
						exceptions[moduleForException] += Environment.NewLine + OtherExtenders.getExMessage(e);
					}
					else exceptions.Add(iModule, OtherExtenders.getExMessage(e));
				}
			}
			else
			{
				try
				{
					// Without stored settings, the module's default view settings for panels are
					// used.
					iModule.ViewSettings = iModule.Module.GetSettingsObject(iModule.ShellProvider,
						SettingsType.view, ElementType.panels);
				}
				catch (Exception ex)
				{
					GlobalSettings.LogFatal("Method RunSchemeWithLinks caused an exception (see _fatalMassage field)", ex, iModule);
					if (exceptions.ContainsKey(iModule))
					{
						moduleForException = iModule;
						exceptions[moduleForException] += Environment.NewLine + OtherExtenders.getExMessage(ex);
					}
					else exceptions.Add(iModule, OtherExtenders.getExMessage(ex));
				}
			}
		}

		/// <summary>
		/// Shows the error text in a modal message box titled with the localized application name.
		/// </summary>
		protected override void HandleException(string str)
        {
            XtraMessageBox.Show(
                str,
                AppBootstrap.Settings.GetLocalizedApplicationName(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

		protected override void OleInitialization()
        {
            // Events are enabled before pending ones are raised, so the queued events are
            // dispatched instead of being queued again.
            AppBootstrap.eventsEnabled = true; AppBootstrap.RaisePendingEvents();
        }

        /// <summary>
        /// Acts only while the classic control is shown: it closes that control and then restores
        /// the classic menu.
        /// </summary>
        protected override void RestoreClassicMenu()
        {
            if (AppBootstrap.MainWindow.classicControl != null)
            {
                AppBootstrap.MainWindow.closeClassicControl();
                AppBootstrap.MainWindow.restoreClassicMenu();
            }

        }

        protected override void ExtraPartLoadScheme(ZennoDor.Classes.GlobalSettings newGlobalSettings, SchemeLoadingResult loadingResult,
            Dictionary<ZennoDor.InstalledModule, string> exceptions, List<ZennoDor.InstalledModule> linkFiredModules, ChangedElementsContainer changedElementsContainer)
        {
			// The result is OR'd in, so an earlier recompile request is never cleared.
			loadingResult.Recompiling |= Module_CheckMissedEvent(newGlobalSettings, changedElementsContainer.ChangedGeoFences);
            InstalledModule lastModuleInfo = null;
            foreach (InstalledModule iModule in newGlobalSettings.GetModulesIncludesAutoAdded())
            {
                try
                {
                    // Every module gets cursorControl, adds linked if its link fired, and adds
                    // signsGui when a main image selector is installed.
                    var settingsToWrite = SettingsType.cursorControl;
					if (linkFiredModules.Contains(iModule))
						settingsToWrite |= SettingsType.linked;
					if (newGlobalSettings.mainImageSelectorModule != null)
						settingsToWrite |= SettingsType.signsGui;
                    // Panels are notified first, then the five element kinds in a fixed order. An
                    // exception stops the remaining calls for that module only, and is recorded
                    // against it.
                    iModule.FireChanges(settingsToWrite, ElementType.panels);
					iModule.FireChanges(SettingsType.cursorControl, ElementType.device);
					iModule.FireChanges(SettingsType.cursorControl, ElementType.geofence);
					iModule.FireChanges(SettingsType.cursorControl, ElementType.group);
					iModule.FireChanges(SettingsType.cursorControl, ElementType.devauto);
					iModule.FireChanges(SettingsType.cursorControl, ElementType.geofenceauto);
                }

				catch (Exception ex)
                {
                    GlobalSettings.LogFatal("Method LoadScheme caused an exception (see _fatalMassage field)", ex, iModule);
                    if (exceptions.ContainsKey(iModule))
                    {
                        lastModuleInfo = iModule;
                        exceptions[lastModuleInfo] += Environment.NewLine + OtherExtenders.getExMessage(ex);
                    }
                    else exceptions.Add(iModule, OtherExtenders.getExMessage(ex));
                }
            }
            // realView1 is sent in a second pass so that every module has finished the first pass
            // before any receives it.
            foreach (InstalledModule iModule in newGlobalSettings.GetModulesIncludesAutoAdded())
            {
                try
                {
                    iModule.FireChanges(SettingsType.realView1, ElementType.panels);
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogFatal("Method LoadScheme caused an exception (see _fatalMassage field)", ex, iModule);
                    if (exceptions.ContainsKey(iModule))
                    {
                        lastModuleInfo = iModule;
                        exceptions[lastModuleInfo] += Environment.NewLine + OtherExtenders.getExMessage(ex);
                    }
                    else exceptions.Add(iModule, OtherExtenders.getExMessage(ex));
                }
            }

            // The mileage subscription is added only when a tech-control module exists.
            if (newGlobalSettings.techControlModule != null)
                ((ITechControl)newGlobalSettings.techControlModule.Module).MileagesUpdated += ((GlobalSettings)newGlobalSettings).GlobalSettings_MileagesUpdated;
            // The migrations run last, after all modules have received their settings changes.
            Module_GeoFences_CheckGeoFencesEvent((GlobalSettings)newGlobalSettings, changedElementsContainer);
        }
		
		private bool Module_CheckMissedEvent(ZennoDor.Classes.GlobalSettings gs, HashSet<Guid> changedGeoFences) {
			if (gs.mainImageSelectorModule == null) return false;
			return false;
		}

        /// <summary>
        /// Collects .fg files from CarlistCoordinates and .kmz files from KMLResources under the
        /// given folder, imports them as devices while updating the progress bar, and replaces the
        /// device list. Missing folders are skipped.
        /// </summary>
        protected override void LoadDevices(ZennoDor.Classes.GlobalSettings globalSettings, string carlistFolder)
        {
            List<string> pathes = new List<string>();
            string folder = Path.Combine(carlistFolder, "CarlistCoordinates");
            if (Directory.Exists(folder))
            {
                try
                {
                    // EnumerateFiles is lazy, and AddRange walks it inside the try, so read errors
                    // in the middle of the listing are also logged. Files found before the error
                    // stay in the list.
                    pathes.AddRange(Directory.EnumerateFiles(folder, "*.fg"));
                }
				catch (Exception ex)
				{
					GlobalSettings.LogError("Произошла ошибка чтения объектов AutoCSV/AutoCSV2 из папки", ex, null, ex.Message);
				}
			}
			folder = Path.Combine(carlistFolder, "KMLResources");
			if (Directory.Exists(folder))
			{
				try
				{
					pathes.AddRange(Directory.EnumerateFiles(folder, "*.kmz"));
				}
				catch (Exception ex)
				{
					GlobalSettings.LogError("Произошла ошибка чтения объектов из папки", ex, null, ex.Message);
				}
			}

			ElementNode[] files = globalSettings.importFromFiles(ElementType.device,
                pathes.Select(e => new ImportFileItem(e, null)).ToList(),
                ZennoDor.Classes.GlobalSettings.CommonFields.str_MonitoringObjects,
				x => globalSettings.progressBar.Max = x, x => globalSettings.progressBar.Value = x);
            // Set replaces the device list with the imported nodes, even when no files were found.
            globalSettings.Devices.Set(files);
        }

        /// <summary>
        /// Same flow as LoadDevices, but only .kmz files from PointsFileCoordinates are read, and
        /// the result replaces the geofence list.
        /// </summary>
        protected override void LoadGeofences(ZennoDor.Classes.GlobalSettings globalSettings, string pointsFolder)
        {
            List<string> pathes = new List<string>();
            string folder = Path.Combine(pointsFolder, "PointsFileCoordinates");
            if (Directory.Exists(folder))
            {
                try
                {
                    pathes.AddRange(Directory.EnumerateFiles(folder, "*.kmz"));
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogError("Произошла ошибка чтения объектов из папки", ex, null, ex.Message);
                }
            }
            ElementNode[] files = globalSettings.importFromFiles(ElementType.geofence,
                pathes.Select(e => new ImportFileItem(e, null)).ToList(),
                ZennoDor.Classes.GlobalSettings.CommonFields.str_GeoFences,
				x => globalSettings.progressBar.Max = x, x => globalSettings.progressBar.Value = x);
            globalSettings.GeoFences.Set(files);
        }

		/// <summary>
		/// Returns false when the file was found and loaded, and true when it is missing. The shell
		/// folder is tried before the modules folder, and fullName ends up holding the last path
		/// tried.
		/// </summary>
		protected override bool FileModuleNotExist(string fileName, CustomStoreModule desktopStoreModule, ref Assembly asm, ref string fullName)
        {
            string tolitFileName = fileName.getAbsoluteFileName(GlobalSettings.shellFolder);
            fullName = tolitFileName;
            if (File.Exists(fullName))
            {
                // Assembly.LoadFile loads the assembly from that exact path.
                asm = Assembly.LoadFile(fullName);
                return false;
            }
            fullName = fileName.getAbsoluteFileName(GlobalSettings.modulesFolder);
            if (File.Exists(fullName))
            {
                asm = Assembly.LoadFile(fullName);
                return false;
            }
            // When neither location has the file, the module name and the last path tried are
            // written to the trace, and no assembly is loaded.
            Trace.WriteLine("Модуль " + desktopStoreModule.ModuleName + " по имени файла " + fullName, "AddDesktopModules");
            return true;
        }

        protected override void SetPhotoStorage(ZennoDor.Classes.GlobalSettings newGlobalSettings)
        {
            // An existing photo storage is kept, and one is created only when none is set.
            if (newGlobalSettings.PhotoStorage == null)
                newGlobalSettings.PhotoStorage = new PhotoStorage(newGlobalSettings);
        }

    }
}
