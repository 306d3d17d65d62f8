/*
 * Implements the UI shell that hosted modules call into for main-window services, progress-bar
 * indicators, panel visibility, settings application and lookups served by other installed
 * modules. Most lookups pick the first installed module whose Module implements a given interface,
 * give it its own shell provider created from this one, and forward the call through
 * InCrossWorking. Changes from a module follow one path: build new element nodes, hand them to
 * base.applyChanges with a callback that swaps them into the global settings, call
 * AppBootstrap.ApplySchemeChanges, then show any per-module errors in one message box. Two events,
 * SettingsApplied and SettingsSaved, are raised only through RaiseSettingsApplied and
 * RaiseSettingsSaved.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.ProcessedAreaCalculation;
using ZennoDor.UI.Classes.ModuleProviders;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.MainImageSelector;
using ZennoDor.UI.Modules.PropertiesRegistry;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DryIoc;
using KML;
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

namespace ZennoDor.UI.Classes
{
	//Наследуемый класс, содержащий методы интерфейса IZennoDor
	public sealed partial class ShellProvider : ZennoDor.ShellProvider, GarraTix.UI.IZennoDor, GarraTix.IZennoDor, GarraTix.UI.ISettingsEventNotifier, ISettingsEventRaiser
	{
		#region Implementation of ISettingsEventNotifier

		/// <summary>
		/// Backing delegate for SettingsApplied; it is only replaced through
		/// Interlocked.CompareExchange, so subscribing from several threads at once never loses a
		/// handler.
		/// </summary>
		private EventHandler _settingsApplied;
		/// <summary>
		/// Backing delegate for SettingsSaved, maintained in the same lock-free way as
		/// _settingsApplied.
		/// </summary>
		private EventHandler _settingsSaved;

		public event EventHandler SettingsApplied
		{
			// Lock-free subscribe: build a combined delegate from the value just read and publish
			// it only if the field still holds that value; otherwise retry with the newer value.
			add
			{
				EventHandler prev;
				EventHandler current = _settingsApplied;
				do
				{
					prev = current;
					EventHandler value2 = (EventHandler)Delegate.Combine(prev, value);
					// CompareExchange returns what the field held before the call, so a result
					// other than prev means another thread changed the list and the loop must
					// recombine from the fresh value.
					current = Interlocked.CompareExchange(ref _settingsApplied, value2, prev);
				}
				while (current != prev);
			}
			// Lock-free unsubscribe using the same read, remove and compare-and-swap retry loop as
			// add.
			remove
			{
				EventHandler prev;
				EventHandler current = _settingsApplied;
				do
				{
					prev = current;
					// Delegate.Remove returns the list unchanged if the handler is not in it, so
					// removing an unknown handler is a no-op.
					EventHandler value2 = (EventHandler)Delegate.Remove(prev, value);
					current = Interlocked.CompareExchange(ref _settingsApplied, value2, prev);
				}
				while (current != prev);
			}
		}

		public event EventHandler SettingsSaved
		{
			// Same compare-and-swap subscribe loop as SettingsApplied, applied to _settingsSaved.
			add
			{
				EventHandler prev;
				EventHandler current = _settingsSaved;
				do
				{
					prev = current;
					EventHandler value2 = (EventHandler)Delegate.Combine(prev, value);
					current = Interlocked.CompareExchange(ref _settingsSaved, value2, prev);
				}
				while (current != prev);
			}
			// Same compare-and-swap unsubscribe loop, applied to _settingsSaved.
			remove
			{
				EventHandler prev;
				EventHandler current = _settingsSaved;
				do
				{
					prev = current;
					EventHandler value2 = (EventHandler)Delegate.Remove(prev, value);
					current = Interlocked.CompareExchange(ref _settingsSaved, value2, prev);
				}
				while (current != prev);
			}
		}
		#endregion

		#region Fields

		/// <summary>
		/// Created in every constructor with the base Logger and never reassigned.
		/// </summary>
		private readonly IProxyProvider _proxyProvider;
		/// <summary>
		/// This and the following provider fields stay null until InitializeModuleProviders assigns
		/// them, unless a caller sets them through the properties.
		/// </summary>
		private IContextMenuItemProvider _deviceContextMenu;
		private IDeviceDataBaseProvider _deviceDataBase;
		private IDevicesProvider _devicesProvider;
		private IGeofenceSelectorProvider _geofenceSelector;
		private IDriverSelectorProvider _driverSelector;
		private IImplementSelectorProvider _implementSelector;
		private IOleServerProvider _oleServer;
		private ITimeSpanSelectorProvider _timeSpanSelector;
		private IViewersPlayerProvider _viewers;
		/// <summary>
		/// Panel remembered by SaveActivePanel; it stays null until SaveActivePanel runs.
		/// </summary>
		private DockPanel _dockPanelBeforeDeactivate;

		#endregion

		#region Properties

		/// <summary>
		/// Read-only; the instance is fixed when the shell is constructed.
		/// </summary>
		public IProxyProvider ProxyProvider { get { return _proxyProvider; } }

		public IContextMenuItemProvider DeviceContextMenu
		{
			get { return _deviceContextMenu; }
			set { _deviceContextMenu = value; }
		}

		public IDeviceDataBaseProvider DeviceDataBase
		{
			get { return _deviceDataBase; }
			set { _deviceDataBase = value; }
		}

		public IDevicesProvider DevicesProvider
		{
			get { return _devicesProvider; }
			set { _devicesProvider = value; }
		}

		public IGeofenceSelectorProvider GeofenceSelector
		{
			get { return _geofenceSelector; }
			set { _geofenceSelector = value; }
		}

		public IDriverSelectorProvider DriverSelector
		{
			get { return _driverSelector; }
			set { _driverSelector = value; }
		}

		public IImplementSelectorProvider ImplementSelector
		{
			get { return _implementSelector; }
			set { _implementSelector = value; }
		}

		public IOleServerProvider OleServer
		{
			get { return _oleServer; }
			set { _oleServer = value; }
		}

		public ITimeSpanSelectorProvider TimeSpanSelector
		{
			get { return _timeSpanSelector; }
			set { _timeSpanSelector = value; }
		}

		public IViewersPlayerProvider Viewers
		{
			get { return _viewers; }
			set { _viewers = value; }
		}

		/// <summary>
		/// Returns Guid.Empty while no scheme is loaded instead of dereferencing a null
		/// CurrentScheme.
		/// </summary>
		public override Guid SchemeGuid
		{
			get
			{
				if (AppBootstrap.Settings.CurrentScheme == null)
					return Guid.Empty;
				return AppBootstrap.Settings.CurrentScheme.GUID;
			}
		}

		/// <summary>
		/// Returns an empty string while no scheme is loaded; otherwise the scheme's Name.
		/// </summary>
		public override string SchemeFileName
		{
			get
			{
				if (AppBootstrap.Settings.CurrentScheme == null)
					return string.Empty;
				return AppBootstrap.Settings.CurrentScheme.Name;
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Each constructor passes its arguments straight to the base class and then creates its
		/// own proxy provider from the base Logger.
		/// </summary>
		public ShellProvider() : base()
		{
			_proxyProvider = new ProxyProvider(Logger);
		}

		public ShellProvider(InstalledModule iModule) : base(iModule)
		{
			_proxyProvider = new ProxyProvider(Logger);
		}

		public ShellProvider(InstalledModule iModule, ElementType setupMode)
			: base(iModule, setupMode)
		{
			_proxyProvider = new ProxyProvider(Logger);
		}

		public ShellProvider(InstalledModule iModule, ZennoDor.ShellProvider parent) : base(iModule, parent)
		{
			_proxyProvider = new ProxyProvider(Logger);
		}

		#endregion

		#region IZennoDor methods

		/// <summary>
		/// Passes through to the main window, so it requires AppBootstrap.MainWindow to exist.
		/// </summary>
		public bool FullScreen
		{
			get { return AppBootstrap.MainWindow.FullScreen; }
			set { AppBootstrap.MainWindow.FullScreen = value; }
		}

		public string MaximizeActiveDocumentCaption
		{
			get { return AppBootstrap.MainWindow.MaximizeActiveDocumentCaption; }
			set { AppBootstrap.MainWindow.MaximizeActiveDocumentCaption = value; }
		}

		/// <summary>
		/// Nothing is shown when the main window does not exist yet; the message always gets a new
		/// line plus ShellPopupTerminator appended.
		/// </summary>
		public void ShowPopup(string caption, string message, bool IsAlert)
		{
			if (AppBootstrap.MainWindow != null)
				AppBootstrap.MainWindow.ShowPopup(caption, message + Environment.NewLine + ShellPopupTerminator, IsAlert ? PopupType.Alert : PopupType.Error, null);
		}

		/// <summary>
		/// Returns the same instance it was given, so the call can be chained.
		/// </summary>
		public ContainerControl TranslateForm(ContainerControl form)
		{
			TranslateExtendersUi.TranslateForm(form);
			return form;
		}

		/// <summary>
		/// Applies the module's XML to the form using the child node named after the form's runtime
		/// type name; if the module has no info or XML, the form is returned untouched.
		/// </summary>
		public ContainerControl TranslateContainerControl(ContainerControl form)
		{
			ModuleClassInfo moduleInfo = iModule.ModuleInfo;
			System.Xml.XmlElement xmlElement = moduleInfo != null ? moduleInfo.xmlElement : null;
			if (xmlElement != null)
				TranslateExtendersUi.ApplyFormXml(form, xmlElement.SelectSingleNode(form.GetType().Name) as System.Xml.XmlElement, false);
			return form;
		}

		/// <summary>
		/// Runs the delegate synchronously on the main window's thread via Control.Invoke.
		/// </summary>
		public override object InvokeMethod(Delegate method)
		{
			try
			{
				// Skips the call when the main window is being or has been disposed, since Invoke
				// would throw there.
				if (AppBootstrap.MainWindow.Disposing || AppBootstrap.MainWindow.IsDisposed)
					return null;
				return AppBootstrap.MainWindow.Invoke(method);
			}
			catch (Exception ex)
			{
				// Exceptions, including ones thrown inside the delegate, are logged by message
				// only through an NLog logger resolved from the DryIoc container's current scope;
				// the method then returns null.
				ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope).Resolve<NLog.ILogger>().Error(ex.Message);
			}
			
			// A null result can therefore mean the delegate returned null, the window was gone, or
			// the call failed.
			return null;
		}

		/// <summary>
		/// Same as the parameterless overload, but forwards args to the delegate through
		/// Control.Invoke.
		/// </summary>
		public override object InvokeMethod(Delegate method, params object[] args)
		{
			try
			{
				if (AppBootstrap.MainWindow.Disposing || AppBootstrap.MainWindow.IsDisposed)
					return null;
				return AppBootstrap.MainWindow.Invoke(method, args);
			}
			catch (Exception ex)
			{
				ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope).Resolve<NLog.ILogger>().Error(ex.Message);
			}
			return null;
		}

		/// <summary>
		/// Shows the form modally with the main window as its owner.
		/// </summary>
		public DialogResult ShowDialog(Form form)
		{
			return form.ShowDialog(AppBootstrap.MainWindow);
		}

		/// <summary>
		/// A null hint leaves the previously set online hint in place; the text is always replaced.
		/// </summary>
		public void SetOnlineText(string text, string hint)
		{
			AppBootstrap.Settings.progressBar.OnlineText = text;
			if (hint != null) AppBootstrap.Settings.progressBar.OnlineHint = hint;
		}

		// Visibility of online indicator in progress bar
		public void SetOnlineVisible(bool visible)
		{
			AppBootstrap.Settings.progressBar.OnlineVisible = visible;
		}

		// Set position of online indicator in progress bar
		public void SetOnlinePosition(int pos)
		{
			AppBootstrap.Settings.progressBar.OnlinePosition = pos;
		}

		/// <summary>
		/// A null hint leaves the previously set cache hint in place; the text is always replaced.
		/// </summary>
		public void SetCacheText(string text, string hint)
		{
			AppBootstrap.Settings.progressBar.CacheText = text;
			if (hint != null) AppBootstrap.Settings.progressBar.CacheHint = hint;
		}

		// Visibility of cache indicator in progress bar
		public void SetCacheVisible(bool visible)
		{
			AppBootstrap.Settings.progressBar.CacheVisible = visible;
		}

		// Set position of cache indicator in progress bar
		public void SetCachePosition(int pos)
		{
			AppBootstrap.Settings.progressBar.CachePosition = pos;
		}

		// Get information about device parameters
		// from the first Device Data Handler module
		public GroupOrElementInfo[] GetDevPrmsTaskInfoArray(Guid guid)
		{
			// Only the first installed module implementing IDeviceDataHandler is asked; null is
			// returned when there is none.
			return InCrossWorking(() =>
			{
				var handler = settings.installedModules.FirstOrDefault(
					e => e.Module is IDeviceDataHandler) as InstalledModule;
				if (handler != null)
				{
					// Создаем контекст для запроса данных
					GarraTix.IZennoDor shellProvider = handler.CreateShellProvider(this);
					// The handler gets a fresh shell provider created from this one, not this
					// provider itself.
					return ((IDeviceDataHandler)handler.Module).GetDevPrmsTaskInfoArray(shellProvider, guid);
				}
				return null;
			});
		}

		/// <summary>
		/// Ignored while a setup form is already open, so only one setup form exists at a time.
		/// </summary>
		public void ShowSetupForm(ElementType element, Guid guid)
		{
			if (AppBootstrap.SetupForm == null)
				AppBootstrap.MainWindow.showSetupForm(AppBootstrap.MainWindow, element, guid, null);
		}

		public GarraTix.UI.ModuleControl[] GetMyPanels()
		{
			return ((GlobalSettings)settings).GetMyPanels((InstalledModule)iModule);
		}

		/// <summary>
		/// Collects device-parameter groups from every installed device data handler, dropping
		/// handlers that return null.
		/// </summary>
		public override Dictionary<ModuleInfo, DevPrmsGroupInfo[]> GetDeviceDataHandlersDevPrmInfo(Guid guid, DevPrmsType type, ImagesSize imagesSize)
		{
			// The dictionary keys read iModule.ModuleInfo, so the method returns null before
			// querying handlers when this module has no info.
			if (iModule.ModuleInfo == null) return null;

			Dictionary<ModuleInfo, DevPrmsGroupInfo[]> result = InCrossWorking(() =>
			{
				// Each handler gets the shell provider obtained from its InstalledModule for the
				// main shell provider.
				return settings.installedModules.Where(e => e.Module is IDeviceDataHandler)
					.Select(e => ((IDeviceDataHandler)e.Module).GetDevPrmsGroupInfoArray(
						  ((InstalledModule)e).GetShellProvider(AppBootstrap.MainShellProvider), guid, type, imagesSize))
					.Where(e => e != null)
					.ToDictionary(e => new ModuleInfo
					{
						ModuleName = iModule.ModuleInfo.ModuleName,
						GroupName = iModule.ModuleInfo.GroupName,
						Description = iModule.ModuleInfo.Description,
						Name = iModule.Name,
						Caption = ((MultiCaption)iModule).Caption,
						shellProvider = iModule.ShellProvider
					}, e => e);
			});

			// An empty dictionary becomes null, so callers see null both when there are no
			// handlers and when all of them returned null.
			if (result.Any()) return result;
			else return null;
		}

		/// <summary>
		/// Asks only the first device data handler for tree-list nodes; null when none is
		/// installed.
		/// </summary>
		public DevPrmTreeListNode[] GetDeviceDataHandlersDevPrmTreeListNodes(Guid guid, DevPrmsType type, ImagesSize imagesSize)
		{
			return InCrossWorking(() =>
			{
				var handler = settings.installedModules.FirstOrDefault(
					e => e.Module is IDeviceDataHandler) as InstalledModule;
				if (handler != null)
					return ((IDeviceDataHandler)handler.Module).
						GetDevPrmsGroupInfoTreeListNodes(handler.GetShellProvider(AppBootstrap.MainShellProvider), guid, type, imagesSize);
				return null;
			});
		}

		/// <summary>
		/// The index selects one of this module's captions; an index out of range, a missing
		/// caption array or a null entry gives false.
		/// </summary>
		public bool GetPanelVisibility(int index, bool trueForAutoHide)
		{
			ModuleCaption[] panels = ((InstalledModule)iModule).ModuleCaptions;
			if (panels != null && index >= 0 && index < panels.Length && panels[index] != null)
				return AppBootstrap.MainWindow.getControlVisibility(panels[index], trueForAutoHide);
			return false;
		}

		/// <summary>
		/// Out-of-range indexes and null captions are ignored silently.
		/// </summary>
		public void SetPanelVisibility(int index, bool visibility)
		{
			ModuleCaption[] panels = ((InstalledModule)iModule).ModuleCaptions;
			if (panels != null && index >= 0 && index < panels.Length && panels[index] != null)
				AppBootstrap.MainWindow.setControlVisibility(panels[index], visibility);
		}

		/// <summary>
		/// Pairs with RestoreActivePanel: call this before the dock focus changes, then restore
		/// afterward.
		/// </summary>
		public void SaveActivePanel()
		{
			_dockPanelBeforeDeactivate = AppBootstrap.MainWindow.dockManager.ActivePanel;
		}

		/// <summary>
		/// Does nothing when SaveActivePanel was never called or saved a null panel.
		/// </summary>
		public void RestoreActivePanel()
		{
			if (_dockPanelBeforeDeactivate != null)
				AppBootstrap.MainWindow.dockManager.ActivePanel = _dockPanelBeforeDeactivate;
		}

		/// <summary>
		/// While a setup form is open the page request goes to it and the dock panels are left
		/// alone.
		/// </summary>
		public void ActivatePage(int index, object parameters)
		{
			if (AppBootstrap.SetupForm != null)
			{
				AppBootstrap.SetupForm.activatePage(index, parameters);
				return;
			}

			// Otherwise the index picks one of this module's panels, which is made visible;
			// invalid indexes are ignored.
			ModuleCaption[] panels = ((InstalledModule)iModule).ModuleCaptions;
			if (panels != null && index >= 0 && index < panels.Length && panels[index] != null)
				AppBootstrap.MainWindow.setControlVisibility(panels[index], true);
		}

		/// <summary>
		/// Returns a new popup on each call; the caller owns it.
		/// </summary>
		public IAsyncProgressPopup CreateAsyncPopup()
		{
			return new AsyncProgressPopup();
		}

		/// <summary>
		/// Метод для передачи изменений из модуля в глобальные настройки.
		/// <para>Не использовать в методе OnSomething!</para>
		/// </summary>
		/// <param name="elementType">Тип группы, где добавлены/удалены/изменены элементы.</param>
		/// <param name="modifiedTypes">Какие настройки элементов изменялись.</param>
		/// <param name="newNodes">Массив для группы элементов модуля, где существуют изменения в виде удаленных или добавленных элементов.</param>
		public override void applyMethod(ElementType elementType, SettingsType modifiedTypes, List<ElementNode> newNodes)
		{
			// Collects per-module failure text filled in by base.applyChanges so all errors can be
			// shown together after the update.
			Dictionary<ZennoDor.InstalledModule, string> modulesExceptions = new Dictionary<ZennoDor.InstalledModule, string>();

			// A snapshot array is taken so the callback below works with a fixed set even if
			// newNodes changes later.
			ElementNode[] elementNodes = newNodes.ToArray();
			// Rebuilds the Children links of the copied nodes from their Parent links before they
			// go into settings.
			GroupOrElementInfoExtenders.FillChildrens(elementNodes);

			AppBootstrap.Settings.progressBar.Text = ZennoDor.Classes.GlobalSettings.CommonFields.str_ApplySettings;

			// The callback replaces the element list of the given type; when settings has no list
			// for that type, nothing is replaced.
			base.applyChanges(
				elementType,
				modifiedTypes,
				() =>
				{
					Elements currentList = settings.GetElements(elementType, false);
					if (currentList == null)
						return;
					currentList.Set(elementNodes);
				},
				modulesExceptions
			);

			// Runs after applyChanges so scheme-level state reflects the new elements.
			AppBootstrap.ApplySchemeChanges();

			// Max of 0 ends progress display before the ready text is shown.
			AppBootstrap.Settings.progressBar.Max = 0;
			AppBootstrap.Settings.progressBar.Text = ZennoDor.Classes.GlobalSettings.CommonFields.str_Ready;

			// Errors are joined as caption, new line, message for each failing module, under a
			// common header, and shown with this module's caption as title.
			if (modulesExceptions.Count > 0)
			{
				string message = ZennoDor.Classes.GlobalSettings.CommonFields.str_ThereAreExceptions;
				foreach (KeyValuePair<ZennoDor.InstalledModule, string> moduleException in modulesExceptions)
					message += Environment.NewLine + ((MultiCaption)moduleException.Key).Caption + ":" + Environment.NewLine + moduleException.Value;
				XtraMessageBox.Show(message, ((MultiCaption)iModule).Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Метод для передачи изменений из модуля в глобальные настройки.
		/// <para>Не использовать в методе OnSomething!</para>
		/// </summary>
		/// <param name="elementType">Тип группы, где добавлены/удалены/изменены элементы.</param>
		/// <param name="modifiedTypes">Какие настройки элементов изменялись.</param>
		/// <param name="newNodes">Массив для группы элементов модуля, где существуют изменения в виде удаленных или добавленных элементов.</param>
		public override void apply(ElementType elementType, SettingsType modifiedTypes, List<ElementNode> newNodes)
		{
			//Прогон своего метода в UI потоке
			if (AppBootstrap.MainWindow.InvokeRequired)
			{
				((GarraTix.IZennoDor)this).InvokeMethod(new Action(() => { applyMethod(elementType, modifiedTypes, newNodes); }));
				return;
			}
			applyMethod(elementType, modifiedTypes, newNodes);
		}

		/// <summary>
		/// Метод для передачи изменений элементов карты из модуля отображения карт в глобальные настройки.
		/// <para>Не использовать в методе OnSomething!</para>
		/// </summary>
		/// <param name="parentGuid">Идентификатор группы, куда добавлены элементы.</param>
		/// <param name="kmlObjects">Список объектов группы.</param>
		/// <param name="kmlStyles">Набор стилей для объектов.</param>
		public override void ApplyNodeChanges(
			Guid parentGuid,
			List<KMLBaseObject> kmlObjects,
			Dictionary<string, KMLStyle> kmlStyles)
		{
			// Base processing always runs first, even in the cases the method then leaves early.
			base.ApplyNodeChanges(parentGuid, kmlObjects, kmlStyles);

			// Elements are only synchronized in normal mode and when a real parent group is given.
			if (setupMode != ElementType.None || parentGuid == Guid.Empty)
				return;

			// Works on a full copy of the geofence nodes, so the live settings stay unchanged
			// until the applyChanges callback swaps the copy in.
			List<ElementNode> currentElements = CreateFullCopyList(settings.GeoFences.Nodes);

			// Gets the parent group where will be added the new element
			GroupOrElementInfo parentNode = currentElements.FirstOrDefault(e => e.GUID == parentGuid);
			// Returns without changes when the parent group is not among the geofence nodes.
			if (parentNode == null)
				return;

			List<ElementNode> elementsToAdd = new List<ElementNode>();

			// Each flag adds one SettingsType bit below; if none is set only viewers are notified.
			bool bNamesChanged = false;
			bool bObjectsChanged = false;
			bool bElementsChanged = false;

			//--------------------------------------------------------------------------------
			// Changes in GeoObjects
			//--------------------------------------------------------------------------------
			if (parentNode.Children != null)
			{
				// Pass over existing element children of the group, comparing each with the KML
				// object that has the same ID.
				foreach (var localElement in parentNode.Children.Where(e => e.Type == GroupNodeType.Element))
				{
					KMLBaseObject kmlElement = kmlObjects.FirstOrDefault(e => e.ID == localElement.GUID);
					// An element with no matching KML object was deleted on the map, so it is
					// removed from the copy.
					if (kmlElement == null)
					{
						currentElements.Remove((ElementNode)localElement);
						bElementsChanged = true;
						continue;
					}

					// Change GeoObject properties
					if (localElement.Name != kmlElement.Name)
					{
						localElement.Name = kmlElement.Name;
						bNamesChanged = true;
					}

					ElementNode node = localElement as ElementNode;
					if (node == null) continue;

					// Assumes each KML object is a KMLGeoObject; its style is looked up by StyleID
					// and becomes null if that ID is not in kmlStyles.
					KMLStyle kmlStyle = kmlStyles.ContainsKey(((KMLGeoObject)kmlElement).StyleID) ? kmlStyles[((KMLGeoObject)kmlElement).StyleID] : null;

					// When the geometry differs, area and perimeter are recalculated and the
					// object is replaced together with its style, so the separate style check
					// below is skipped.
					if (!node.geoCache.GeoFence.IsEquals(kmlElement))
					{
						var areaPerimeter = ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(kmlElement);
						// Area properties are stored only when at least one value is nonzero; a
						// result of (0, 0) leaves them as they were.
						if (areaPerimeter.Item1 != 0 || areaPerimeter.Item2 != 0)
							AppBootstrap.Settings.SetAreaProps(ElementType.Group_GeoFences, localElement.GUID, ElementType.None, areaPerimeter, true, default(DateTime));

						node.SetKMLObject(kmlElement, kmlStyle, settings, ElementType.None);
						bObjectsChanged = true;
						continue;
					}

					// Changes in GeoObject styles
					if (node.GetKMLStyle((GlobalSettings)settings, ElementType.None).IsEqual(kmlStyle))
						continue;

					node.SetKMLStyle(kmlStyle, settings, ElementType.None);
					bObjectsChanged = true;
				}
			}

			//--------------------------------------------------------------------------------
			// Add new elements
			//--------------------------------------------------------------------------------
			List<ModuleClassInfo> availableModules = ZennoDor.Classes.GlobalSettingsConstructor.availableModules;
			// Module lists that the ElementNode constructor needs to build per-module settings for
			// new elements.
			InstalledModule[] loadedModules = settings.GetModulesIncludesAutoAdded().Cast<InstalledModule>().ToArray();
			List<ZennoDor.InstalledModule> installedModules = settings.installedModules;
			Assembly executingAssembly = Assembly.GetExecutingAssembly();

			SharpSerializer serializer = new SharpSerializer(ZennoDor.Classes.GlobalSettings.serializerXmlSettings);
			using (var ms = new MemoryStream())
			{
				// A KML object is new when its ID is not yet a key of the live geofence GUID
				// table.
				foreach (KMLBaseObject kmlObject in
					kmlObjects.Where(item => !settings.GeoFences.ElementGuids.ContainsKey(item.ID)))
				{
					// Clone module settings from a new KMLObject, if any. 
					GroupSettingsStore agSettings = null;
					if (kmlObject.AgSettings != null)
					{
						try
						{
							// A failed clone is only traced; the element is then created with null
							// module settings.
							agSettings = (GroupSettingsStore)kmlObject.AgSettings.CloneObject();
						}
						catch (Exception ex)
						{
							Trace.WriteLine(ConstMessages.WarningModuleElementSettings + ex.Message, "ApplyNodeChanges");
						}
					}

					KMLStyle kmlStyle = kmlStyles.ContainsKey(((KMLGeoObject)kmlObject).StyleID) ? kmlStyles[((KMLGeoObject)kmlObject).StyleID] : null;

					var newNode = new ElementNode(kmlObject, kmlStyle, ElementType.Group_GeoFences,
						agSettings, parentNode, availableModules, loadedModules, installedModules, executingAssembly);
					// Sets the KML object again through the settings-aware path after
					// construction.
					newNode.SetKMLObject(kmlObject, kmlStyle, settings, ElementType.None);

					// Fills in settings entries that the new node still lacks.
					AddMissingSettingsElement(newNode);

					currentElements.Add(newNode);
					elementsToAdd.Add(newNode);
					bElementsChanged = true;
				}
			}

			Dictionary<ZennoDor.InstalledModule, string> modulesExceptions = new Dictionary<ZennoDor.InstalledModule, string>();
			// Assumes the Viewer provider is a ModuleProvider; its module supplies the source GUID
			// for viewer notification and the error box title.
			ZennoDor.InstalledModule viewerModule = ((ZennoDor.Classes.ModuleProviders.ModuleProvider)Viewer).InstalledModule;

			//--------------------------------------------------------------------------------
			// Save all changes
			//--------------------------------------------------------------------------------
			if (bNamesChanged || bObjectsChanged || bElementsChanged)
			{
				if (bElementsChanged)
				{
					// After removals or additions the group's children are rebuilt from the copy;
					// an empty result is stored as null, not as an empty array.
					IEnumerable<GroupOrElementInfo> children = currentElements.Where(e => e.Parent == parentNode);
					parentNode.Children = children.Any() ? children.ToArray() : null;
				}

				AppBootstrap.Settings.progressBar.Text = ZennoDor.Classes.GlobalSettings.CommonFields.str_ApplySettings;

				// ElementsSettings is always included; for example only a renamed element gives
				// ElementsSettings | ElementNames.
				SettingsType modifiedTypes = SettingsType.ElementsSettings;
				if (bNamesChanged)
					modifiedTypes |= SettingsType.ElementNames;
				if (bObjectsChanged)
					modifiedTypes |= SettingsType.KMLObject;
				if (bElementsChanged)
					modifiedTypes |= SettingsType.Elements;

				base.applyChanges(
					ElementType.Group_GeoFences,
					modifiedTypes,
					() =>
					{
						// Inside the callback the copy replaces the geofence list, then area props
						// are computed for the newly added nodes only, since changed existing
						// nodes were handled in the loop above.
						settings.GeoFences.Set(currentElements.ToArray());
						foreach (ElementNode elementNode in elementsToAdd)
						{
							var areaPerimeter = ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(elementNode.GetKMLObjectWithOutStyle(ElementType.None));
							if (areaPerimeter.Item1 != 0 || areaPerimeter.Item2 != 0)
								AppBootstrap.Settings.SetAreaProps(ElementType.Group_GeoFences, elementNode.GUID, ElementType.None, areaPerimeter, true, default(DateTime));
						}
					},
					modulesExceptions
				);

				AppBootstrap.ApplySchemeChanges();

				AppBootstrap.Settings.progressBar.Text = ZennoDor.Classes.GlobalSettings.CommonFields.str_Ready;
			}
			else
			{
				// No structure changes, notify viewers only
				foreach (var element in settings.GetModulesIncludesAutoAdded().Where(v => v.Module is IViewer))
				{
					InstalledModule module = (InstalledModule)element;
					try
					{
						((IViewer)module.Module).InvalidSources(module.ShellProvider, SourceChangeType.RecalculationAffectingParams, viewerModule.GUID);
					}
					catch (Exception ex)
					{
						ZennoDor.Classes.GlobalSettings.LogFatal(ConstMessages.InitializationException, ex, module);
						modulesExceptions.Add(module, ex.getExMessage());
					}
				}

				AppBootstrap.ApplySchemeChanges();
			}

			// Errors from applyChanges or from viewers are reported together under the viewer
			// module's caption.
			if (modulesExceptions.Count > 0)
			{
				string message = ZennoDor.Classes.GlobalSettings.CommonFields.str_ThereAreExceptions;
				foreach (KeyValuePair<ZennoDor.InstalledModule, string> moduleException in modulesExceptions)
					message += Environment.NewLine + ((MultiCaption)moduleException.Key).Caption + ":" + Environment.NewLine + moduleException.Value;
				XtraMessageBox.Show(message, ((MultiCaption)viewerModule).Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Delegates to the global settings, filtered by this module and its setup mode.
		/// </summary>
		public override GroupOrElementInfo[] GetAccessibleDeviceNodes()
		{
			return ((GlobalSettings)settings).GetModuleElements(this, iModule, setupMode);
		}

		public string GetLocalizedApplicationName()
		{
			return ((GlobalSettings)settings).GetLocalizedApplicationName();
		}

		public string GetApplicationName(string locale)
		{
			return ((GlobalSettings)settings).GetApplicationName(locale);
		}

		// Methods that rise events such as SettingsApplied/SettingsSaved
		public void RaiseSettingsApplied() { OnSettingsApplied(); }
		/// <summary>
		/// Both Raise methods invoke their handlers synchronously on the calling thread.
		/// </summary>
		public void RaiseSettingsSaved() { OnSettingsSaved(); }

		private void OnSettingsApplied()
		{
			// Copying the field to a local first means a handler removed on another thread cannot
			// turn it into null between the check and the call.
			EventHandler handler = _settingsApplied;
			if (handler == null) return;
			handler(this, EventArgs.Empty);
		}

		private void OnSettingsSaved()
		{
			EventHandler handler = _settingsSaved;
			if (handler == null) return;
			handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Explicit interface implementation that forwards to the base class count.
		/// </summary>
		int GarraTix.UI.IZennoDor.GetCalculationThreadsCount()
		{
			return base.GetCalculationThreadsCount();
		}

		/// <summary>
		/// Возвращает выбранный временной интервал из модуля выбора временного интервала
		/// или ReportTimeSpan.Empty, если такого модуля нет.
		/// </summary>
		public ReportTimeSpan GetTimeSpan()
		{
			// Only the first installed time-span selector is asked; ReportTimeSpan.Empty when none
			// exists.
			return InCrossWorking(() =>
			{
				// Search first module in settings.installedModules that has interface ITimeSpanSelector 
				var timeSpanSelector =
					settings.installedModules.FirstOrDefault(e => e.Module is GarraTix.UI.ITimeSpanSelector);

				if (timeSpanSelector == null)
					return ReportTimeSpan.Empty;

				return ((GarraTix.UI.ITimeSpanSelector)timeSpanSelector.Module).GetTimeSpan(
					(GarraTix.UI.IZennoDor)timeSpanSelector.CreateShellProvider(this)
				);
			});
		}

		/// <summary>
		/// Возвращает имя каталога с данными пользователя
		/// </summary>
		public string GetDataFolder()
		{
			// Returns null when no installed module implements IDeviceDataBase; otherwise the
			// first one's folder.
			return InCrossWorking<string>(() =>
			{
				// Search first module in settings.installedModules that has interface IDeviceDataBase 
				var deviceDataBase =
					settings.installedModules.FirstOrDefault(e => e.Module is GarraTix.UI.IDeviceDataBase);

				if (deviceDataBase == null)
					return null; // No instance found

				return ((GarraTix.IDeviceDataBase)deviceDataBase.Module).GetDataFolder(deviceDataBase.CreateShellProvider(this));
			});
		}

		/// <summary>
		/// True only when this module was loaded under a parent module.
		/// </summary>
		public bool HasParentModule()
		{
			return iModule.parentModule != null;
		}

		/// <summary>
		/// The parameter hides the settings field; the CloneObject extension is applied to the
		/// argument.
		/// </summary>
		public object CloneObject(object settings)
		{
			return settings.CloneObject();
		}

		/// <summary>
		/// Both overloads forward to this module's InstalledModule; the second also passes the
		/// given roles.
		/// </summary>
		public GarraTix.Classes.SecurityLevel GetMinimumSecurityLevel(ElementType elementType, SettingsType settingsType, Type sheetType)
		{
			return ((InstalledModule)iModule).GetMinimumSecurityLevel(elementType, settingsType, sheetType);
		}

		public GarraTix.Classes.SecurityLevel GetMinimumSecurityLevel(string[] roles, ElementType elementType, SettingsType settingsType, Type sheetType)
		{
			return ((InstalledModule)iModule).GetMinimumSecurityLevel(roles, elementType, settingsType, sheetType);
		}

		public bool OpenPropertiesRegistryTableForm(
			Guid elementGuid,
			Guid deviceGuid,
			PropertyTable propertyTable,
			string propertyName
		)
		{
			// The form is built before the view settings are read, so only its size is adjusted
			// afterwards.
			PropertiesRegistryTableForm propertyTableForm = 
				new PropertiesRegistryTableForm(this, elementGuid, deviceGuid, propertyTable, propertyName);

			// Load view properties if any
			var settings = AppBootstrap.Settings.propertiesRegistryModule.ShellProvider.GetMySettings(
				SettingsType.Viewers, ElementType.Viewer, default(Guid), InheritType.Inherit);
			var viewSettings = (settings == null || settings.Length < 1) ? null : settings[0] as ZennoDor.Modules.PropertiesRegistry.ViewSettings;
			if (viewSettings == null) viewSettings = new ZennoDor.Modules.PropertiesRegistry.ViewSettings();
			// Size.Empty means no size was saved yet, so the form keeps its default size.
			if (viewSettings.propertyTableFormSize != Size.Empty)
				propertyTableForm.Size = viewSettings.propertyTableFormSize;

			TranslateExtendersUi.TranslateForm(propertyTableForm);
			DialogResult result = propertyTableForm.ShowDialog();

			// Save changes of view size
			viewSettings.propertyTableFormSize = propertyTableForm.Size;

			// True only for DialogResult.OK.
			return (result == DialogResult.OK);
		}
		#endregion

		#region IZennoDor method implementation
		/// <summary>
		/// Вызывается 1 раз перед загрузкой дочерних модулей 
		/// для выполнения их инициализации провайдерами.
		/// </summary>
		public override void InitializeModuleProviders()
		{
			// Add standart providers
			base.InitializeModuleProviders();

			DeviceDataBase = new DeviceDataBaseProvider(this, iModule);
			DevicesProvider = new DevicesProvider(this, iModule);
			DeviceSelector = new DeviceSelectorProvider(this, iModule);
			GeofenceSelector = new GeofenceSelectorProvider(this, iModule);
			DriverSelector = new DriverSelectorProvider(this, iModule);
			ImplementSelector = new ImplementSelectorProvider(this, iModule);
			OleServer = new OleServerProvider(this, iModule);
			TimeSpanSelector = new TimeSpanSelectorProvider(this, iModule);
			TripsSelector = new TripsSelectorProvider(this, iModule);
			Viewers = new ViewersPlayerProvider(this, iModule);
			PropertiesRegistry = new PropertiesRegistryProvider(this, iModule);
			TechControl = new TechControlProvider(this, iModule);
			DeviceContextMenu = new DeviceContextMenuItemProvider(this, iModule);
			DeviceDataHandler = new DeviceDataHandlerProvider(this, iModule);
			Viewer = new ViewerProvider(this, iModule);
		}

		/// <summary>
		/// Default images are added first, resized to the collection's image size; without defaults
		/// a single fallback image is added under an empty key.
		/// </summary>
		public void addImages(ImageCollection images, string imagesFolder, Dictionary<string, Image> defaultImages = null)
		{
			int width = images.ImageSize.Width;
			int height = images.ImageSize.Height;

			if (defaultImages != null)
				foreach (var image in defaultImages)
					images.AddImage(image.Value.Resize(width, height), image.Key);
			else
				images.AddImage(MainImageSelectorResource.SecondImage.Resize(width, height), String.Empty);

			// A blank folder path leaves only the default images.
			if (string.IsNullOrWhiteSpace(imagesFolder))
				return;

			try
			{
				DirectoryInfo dirInfo = new DirectoryInfo(imagesFolder);
				// A folder that does not exist is not an error; only defaults remain.
				if (!dirInfo.Exists)
					return;

				FileNamesComparer comparer = new FileNamesComparer();

				// Top-level PNG files are added in FileNamesComparer order and keyed by file name;
				// for example a.png gives key "a.png".
				foreach (FileInfo file in dirInfo.GetFiles("*.png").OrderBy(e => e.FullName, comparer))
				{
					try
					{
						// An unreadable file is traced and skipped, so one bad icon does not stop
						// the rest.
						images.AddImage(new Bitmap(file.FullName).Resize(width, height), file.Name);
					}
					catch (Exception ex)
					{
						Trace.WriteLine("Ошибка чтения иконки " + file.FullName + Environment.NewLine + ex.Message, "MainImageSelector");
					}
				}

				// Only one level of subfolders is scanned; their PNGs are keyed as folder name,
				// backslash, file name, for example "Cars\b.png".
				foreach (var dir in dirInfo.GetDirectories().OrderBy(e => e.FullName, comparer))
				{
					foreach (FileInfo file in dir.GetFiles("*.png").OrderBy(e => e.FullName, comparer))
					{
						try
						{
							images.AddImage(new Bitmap(file.FullName).Resize(width, height), dir.Name + "\\" + file.Name);
						}
						catch (Exception ex)
						{
							Trace.WriteLine("Ошибка чтения иконки " + file.FullName + Environment.NewLine + ex.Message, "MainImageSelector");
						}
					}
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message, "MainImageSelector");
			}
		}

		/// <summary>
		/// Возвращает копию существующего списка с элементами.
		/// </summary>
		/// <param name="srcNodes">Список, копию которого необходимо создать.</param>
		/// <returns>Копия списка или null, если исходный список не задан.</returns>
		public override List<ElementNode> CreateFullCopyList(ElementNode[] srcNodes)
		{
			// A null source gives null, not an empty list.
			if (srcNodes == null)
				return null;

			// First pass copies every node; the second relinks parents so the copies point at
			// copies, not at the source nodes.
			List<ElementNode> newList = new List<ElementNode>(srcNodes.Length);
			foreach (ElementNode element in srcNodes)
				newList.Add(new ElementNode(element));

			for (int i = 0; i < srcNodes.Length; i++)
			{
				ElementNode element = srcNodes[i];
				if (element.Parent != null)
					newList[i].Parent = newList[Array.IndexOf<GroupOrElementInfo>(srcNodes, element.Parent)];
			}
			// Children arrays are rebuilt from the relinked parents.
			GroupOrElementInfoExtenders.FillChildrens(newList);

			return newList;
		}


		/// <summary>
		/// Передает всем модулям состояние связи с сервером
		/// </summary>
		/// <param name="serverLog">Состояние связи с сервером</param>
		/// <param name="hostSetting">Настройки подключения к серверу</param>
		public void ServerLog(GarraTix.UI.ServerLog serverLog, HostSetting hostSetting)
		{
			// A null hostSetting is rejected before any module is called.
			if (hostSetting == null)
				throw new ArgumentNullException(ConstMessages.ServerLogHostSetting);
			InCrossWorking(() => {
				// Every installed module is called with its own new shell provider and this
				// module's GUID as source; a module that throws, including one not implementing
				// IAutoGRAPHModule, is logged and the rest continue.
				settings.installedModules.ForEach(m =>
				{
					try
					{
						((GarraTix.UI.IAutoGRAPHModule)m.Module).ServerLog((GarraTix.UI.IZennoDor)m.CreateShellProvider(this), serverLog, hostSetting, iModule.GUID);
					}
					catch (Exception ex)
					{
						Logger.LogError(ConstMessages.ErrorOnServerLogMethod + m.Name, ex);
						Logger.LogDebug(ConstMessages.ErrorOnServerLogMethod + ex.StackTrace);
					}
				});
			});
		}

		/// <summary>
		/// Возвращает информацию об устройстве
		/// </summary>
		/// <param name="currDeviceGuid">Идентификатор (GUID) текущего устройства</param>
		/// <returns></returns>
		public string GetCurrentDeviceInfo(Guid currDeviceGuid)
		{
			GarraTix.IZennoDor shell = this;
			// Device lookup in the devices group; an unknown GUID gives null.
			var deviceInfo = shell.GetElementNodeInfo(ElementType.Group_Devices, currDeviceGuid);

			// Check that device exists
			if (deviceInfo == null)
				return null;

			// The "Number" registry property is read for the device; its value, possibly null,
			// ends up in the description.
			var regPropertyNumber = new RegistryProperty("Number");

			shell.PropertiesRegistry.GetProps(
				ElementType.Group_Devices, currDeviceGuid, false, new RegistryProperty[] { regPropertyNumber }, default(DateTime));

			// Try to obtain the device number
			int? serialNumber = shell.GetSerialNumber(currDeviceGuid);
			// A missing serial number counts as 0, and 0 is shown as the ConstMessages.GUID text
			// instead of a number.
			int number = serialNumber.HasValue ? serialNumber.Value : 0;

			var sNumber = (number == 0) ? ConstMessages.GUID : number.ToString();

			// Prepare return value
			var description = string.Format(ConstMessages.MessageReturn1, deviceInfo.Name,
				(regPropertyNumber.value == null) ? null : regPropertyNumber.value.ToString());

			// Result has two lines: for example serial 1234 gives "1234", CRLF, then the formatted
			// name and registry number.
			return sNumber + "\r\n" + description;
		}

		/// <summary>
		/// Возвращает центр экрана в GeoCoordinats
		/// </summary>
		/// <returns></returns>
		public Coordinates GetGeoLocationCenterScreen()
		{
			// Only the first ISignalModuleMap module is asked; without one a Coordinates value of
			// (-777, -777, -777) is returned.
			return InCrossWorking(() =>
			{
				// Search in settings.installedModules a module that has interface ISignalModuleMap 
				var SignalModuleMaps =
					settings.installedModules.FirstOrDefault(e => e.Module is ISignalModuleMap);

				// not exist if no instance found
				if (SignalModuleMaps == null)
					return new Coordinates(-777, -777, -777);

				return ((ISignalModuleMap)(SignalModuleMaps.Module)).GetGeoLocationCenterScreen((GarraTix.UI.IZennoDor)SignalModuleMaps.CreateShellProvider(this));
			});
		}

		/// <summary>
		/// Возвращает координаты адреса в GeoCoordinats
		/// </summary>
		/// <returns></returns>
		public Coordinates GetGeoLocationFromAddress(string address)
		{
			// Same first-map-module lookup as above; the address is passed through unchanged, and
			// the same fixed coordinates come back when no map module exists.
			return InCrossWorking(() =>
			{
				// Search first module in settings.installedModules that has interface ISignalModuleMap 
				var SignalModuleMaps =
					settings.installedModules.FirstOrDefault(e => e.Module is ISignalModuleMap);

				// not exist if no instance found
				if (SignalModuleMaps == null)
					return new Coordinates(-777, -777, -777);

				return ((ISignalModuleMap)(SignalModuleMaps.Module)).GetGeoLocationFromAddress((GarraTix.UI.IZennoDor)SignalModuleMaps.CreateShellProvider(this), address);
			});
		}

		public System.Guid GetCurrentGSGroupOrGeoFence()
		{
			// Guid.Empty when no installed module implements IGeoFenceSelector; otherwise the
			// first selector's current group or geofence.
			return InCrossWorking<Guid>(() =>
			{
				// Search first module in settings.installedModules that has interface IGeoFenceSelector 
				var geoFenceSelector = settings.installedModules.FirstOrDefault(e => e.Module is IGeoFenceSelector);

				if (geoFenceSelector == null)
					return Guid.Empty; // No instance found

				return ((IGeoFenceSelector)(geoFenceSelector.Module)).GetCurrentGroupOrGeoFence(
					(GarraTix.UI.IZennoDor)geoFenceSelector.CreateShellProvider(this)
				);
			});
		}

		public bool SetCurrentGSGroupOrGeoFence(Guid guid)
		{
			return InCrossWorking<bool>(() =>
			{
				bool result = false;

				// Now we may have a more than selector.
				foreach (var e in settings.installedModules.Where(e => e.Module is IGeoFenceSelector))
				{
					InstalledModule module = (InstalledModule)e;
					if (((IGeoFenceSelector)module.Module).SetCurrentGroupOrGeoFence((GarraTix.UI.IZennoDor)module.CreateShellProvider(this), guid))
						result = true;
				}

				// True when at least one selector accepted the GUID.
				return result;
			});
		}

		/// <summary>
		/// Возвращает имена файлов всех модулей выбора файлов.
		/// Каждый элемент коллекции имеет ключ Guid модуля, по которому можно получить список файлов.
		/// </summary>
		public Dictionary<Guid, string[]> GetTripsSelectorFileNames()
		{
			return InCrossWorking(() =>
			{
				// One entry per trips selector keyed by its module GUID, so two selectors with the
				// same GUID would make ToDictionary throw.
				return settings.installedModules.Where(i => i.Module is GarraTix.ITripsSelector)
					.ToDictionary(i => i.GUID, i =>
				{
					var sourceArray = ((GarraTix.UI.ITripsSelector)i.Module).GetSourceInfoArray((GarraTix.UI.IZennoDor)i.CreateShellProvider(this));
					// Only the full file names from the first tuple item are kept.
					return sourceArray.Item1.Select(s => s.fullFileName).ToArray();
				});
			});
		}

		/// <summary>
		/// Returns null when no map module is installed; otherwise the first map module's options.
		/// </summary>
		ExternalMapOptions[] GarraTix.UI.IZennoDor.GetArrayExternalMapOptions()
		{
			return InCrossWorking(() =>
			{
				// Search first module in settings.installedModules that has interface ISignalModuleMap 
				var SignalModuleMaps =
					settings.installedModules.FirstOrDefault(e => e.Module is ISignalModuleMap);

				// not exist if no instance found
				if (SignalModuleMaps == null)
					return null;

				return ((ISignalModuleMap)(SignalModuleMaps.Module)).GetArrayExternalMapOptions((GarraTix.UI.IZennoDor)SignalModuleMaps.CreateShellProvider(this));
			});
		}

		/// <summary>
		/// Renders through the first map module at the given size and settings; null when none is
		/// installed.
		/// </summary>
		Bitmap GarraTix.UI.IZennoDor.GetFrameMap(ExternalMapOptions option, int width, int height, SettingsFrameMap mapSettings)
		{
			return InCrossWorking(() =>
			{
				// Search first module in settings.installedModules that has interface ISignalModuleMap 
				var SignalModuleMaps =
					settings.installedModules.FirstOrDefault(e => e.Module is ISignalModuleMap);

				// not exist if no instance found
				if (SignalModuleMaps == null)
					return null;

				return ((ISignalModuleMap)(SignalModuleMaps.Module)).GetFrameMap((GarraTix.UI.IZennoDor)SignalModuleMaps.CreateShellProvider(this),
					option, width, height, mapSettings);
			});
		}

		/// <summary>
		/// Возвращает готовый(!) KML объект с идентификатором elementGuid по типу TGroupNodeType
		/// (Element - GeoFence, Polygon, Path, Placemark; Field - NetworkObject, NetworkPath, PathPlan) и со стилем.
		/// </summary>
		/// <param name="elementInfo">Идентификатор элемента</param>
		/// <param name="setupMode">Если значение не определено, то метод определяет группу самостоятельно</param>
		/// <returns></returns>
		public KMLBaseObject GetKMLObjectWithStyle(GroupOrElementInfo elementInfo, ElementType setupMode = ElementType.None)
		{
			// Anything that is not an ElementNode, including null, gives null; this overload
			// passes no explicit style.
			if ((elementInfo as ElementNode) == null)
				return null;
			else
				return ((elementInfo as ElementNode).GetKMLObjectWithStyle(settings, (KMLStyle)null, setupMode));
		}

		/// <summary>
		/// Same as GetKMLObjectWithStyle, but the element's module settings are included in the
		/// returned object.
		/// </summary>
		public KMLBaseObject GetKMLObjectWithStyleAndSettings(GroupOrElementInfo elementInfo, ElementType setupMode = ElementType.None)
		{
			if ((elementInfo as ElementNode) == null)
				return null;
			else
				return ((elementInfo as ElementNode).GetKMLObjectWithStyleAndSettings(settings, (KMLStyle)null, setupMode));
		}

		/// <summary>
		/// Overload that passes the caller's style to the element instead of null.
		/// </summary>
		public KMLBaseObject GetKMLObjectWithStyle(GroupOrElementInfo elementInfo, KMLStyle kmlStyle, ElementType setupMode = ElementType.None)
		{
			if ((elementInfo as ElementNode) == null)
				return null;
			else
				return ((elementInfo as ElementNode).GetKMLObjectWithStyle((GlobalSettings)settings, kmlStyle, setupMode));
		}

		/// <summary>
		/// Возвращает готовый(!) KML объект с идентификатором modelGuid по типу TGroupNodeType
		/// (Element - GeoFence, Polygon, Path, Placemark; Field - NetworkObject, NetworkPath, PathPlan) без стиля.
		/// </summary>
		/// <param name="elementInfo">Идентификатор элемента</param>
		/// <param name="setupMode">Если значение не определено, то метод определяет группу самостоятельно</param>
		/// <returns></returns>
		public KMLBaseObject GetKMLObjectWithOutStyle(GroupOrElementInfo elementInfo, ElementType setupMode = ElementType.None)
		{
			// Null for anything that is not an ElementNode; otherwise the object without style for
			// the given mode.
			if ((elementInfo as ElementNode) == null)
				return null;
			else
				return (elementInfo as ElementNode).GetKMLObjectWithOutStyle(setupMode);
		}

		/// <summary>
		/// Возвращает указатель на стиль с идентификатором modelGuid
		/// </summary>
		/// <param name="elementInfo">Идентификатор модели</param>
		/// <param name="setupMode">Если значение не определено, то метод определяет группу самостоятельно</param>
		/// <returns></returns>
		public KMLStyle GetKMLStyle(GroupOrElementInfo elementInfo, ElementType setupMode = ElementType.None)
		{
			// Null for anything that is not an ElementNode.
			if ((elementInfo as ElementNode) == null)
				return null;
			else
				return (elementInfo as ElementNode).GetKMLStyle((GlobalSettings)settings, setupMode);
		}

		/// <summary>
		/// Устанавливает значение готового KML объекта для элемента elementInfo.
		/// </summary>
		/// <param name="elementInfo">Идентификатор элемента</param>
		/// <param name="kmlObject">KML объект</param>
		/// <param name="kmlStyle">Стиль KML объекта</param>
		/// <param name="setupMode">Если значение не определено, то метод определяет группу самостоятельно</param>
		public void SetKMLObject(GroupOrElementInfo elementInfo, KMLBaseObject kmlObject, KMLStyle kmlStyle, ElementType setupMode = ElementType.None)
		{
			// Anything that is not an ElementNode is ignored silently.
			if ((elementInfo as ElementNode) != null)
				(elementInfo as ElementNode).SetKMLObject(kmlObject, kmlStyle, settings, setupMode);
		}

		/// <summary>
		/// Устанавливает значение готового KML объекта для элемента c идентификатором guid.
		/// </summary>
		/// <param name="guid">Идентификатор элемента</param>
		/// <param name="kmlObject">KML объект</param>
		/// <param name="kmlStyle">Стиль KML объекта</param>
		/// <param name="setupMode">Если значение не определено, то метод определяет группу самостоятельно</param>
		public void SetKMLObject(Guid guid, KMLBaseObject kmlObject, KMLStyle kmlStyle, ElementType setupMode = ElementType.None)
		{

			// Only geofences are searched; a GUID from any other group, or not present, is ignored
			// without error.
			if (settings.GeoFences.ElementGuids.ContainsKey(guid))
			{
				var element = settings.GeoFences.ElementGuids[guid] as ElementNode;
				if (element != null)
					element.SetKMLObject(kmlObject, kmlStyle, settings, setupMode);
			}
		}

		/// <summary>
		/// Устанавливает значение готового KML объекта для элемента с идентификатором elementGuid.
		/// </summary>
		/// <param name="elementInfo">Идентификатор элемента</param>
		/// <param name="kmlObject">KML объект</param>
		/// <param name="setupMode">Если значение не определено, то метод определяет группу самостоятельно</param>
		public void SetKMLObject(GroupOrElementInfo elementInfo, KMLBaseObject kmlObject, ElementType setupMode = ElementType.None)
		{
			// Sets the object with a null style.
			if ((elementInfo as ElementNode) != null)
				(elementInfo as ElementNode).SetKMLObject(kmlObject, null, settings, setupMode);
		}

		/// <summary>
		/// Устанавливает значение готового KML стиля для элемента с идентификатором elementGuid.
		/// </summary>
		/// <param name="elementInfo">Идентификатор элемента</param>
		/// <param name="kmlStyle">KML стиль</param>
		/// <param name="setupMode">Если значение не определено, то метод определяет группу самостоятельно</param>
		public void SetKMLStyle(GroupOrElementInfo elementInfo, KMLStyle kmlStyle, ElementType setupMode = ElementType.None)
		{
			// Anything that is not an ElementNode is ignored silently.
			if ((elementInfo as ElementNode) != null)
				(elementInfo as ElementNode).SetKMLStyle(kmlStyle, settings, setupMode);
		}

		public void updateImageCollections(string folder, string prevFolder,
			Size smallSize, Size prevSmallSize,
			ref ImageCollection smallImages, ImageCollection prevSmallImages,
			Size mediumSize, Size prevMediumSize,
			ref ImageCollection mediumImages, ImageCollection prevMediumImages,
			Size largeSize, Size prevLargeSize,
			ref ImageCollection largeImages, ImageCollection prevLargeImages,
			Dictionary<string, Image> defaultImages,
			bool lastModificationTimeChanged = false
		)
		{
			// Small size images
			string imageFile = null;
			// Each collection is rebuilt only when the folder, its own size or the modification
			// flag changed; for example changing only the medium size rebuilds medium and reuses
			// the previous small and large collections.
			if (folder != prevFolder ||
				smallSize != prevSmallSize ||
				lastModificationTimeChanged)
			{
				smallImages = new ImageCollection(false) { ImageSize = smallSize };

				if (imageFile == null)
					imageFile = GetAbsoluteFileName(ShellFolder, folder, true);
				addImages(smallImages, imageFile, defaultImages);
			}
			else
				smallImages = prevSmallImages;


			// Medium size images
			if (folder != prevFolder ||
				mediumSize != prevMediumSize ||
				lastModificationTimeChanged)
			{
				mediumImages = new ImageCollection(false) { ImageSize = mediumSize };

				if (imageFile == null)
					imageFile = GetAbsoluteFileName(ShellFolder, folder, true);
				addImages(mediumImages, imageFile, defaultImages);
			}
			else
				mediumImages = prevMediumImages;

			// Large size images
			if (folder != prevFolder ||
				largeSize != prevLargeSize ||
				lastModificationTimeChanged)
			{
				largeImages = new ImageCollection(false) { ImageSize = largeSize };

				if (imageFile == null)
					imageFile = GetAbsoluteFileName(ShellFolder, folder, true);
				addImages(largeImages, imageFile, defaultImages);
			}
			else
				largeImages = prevLargeImages;
		}

		/// <summary>
		/// Возвращает перечень всех допустимых изображений для данного типа
		/// </summary>
		/// <param name="elementType">Тип</param>
		ImageCollection[] GarraTix.UI.IZennoDor.GetModuleImages(ElementType elementType)
		{
			// Delegates to the global settings for the image collections of the element type.
			return ((GlobalSettings)settings).GetModuleImages(elementType);
		}

		/// <summary>
		/// Подсчитывает SHA1-хеш из коллекции IAutoGRAPHSettings[], сформированной функцией вызова
		/// GetAffectCalculationSettings() по каждому модулю, для идентификатора устройства deviceGuid
		/// </summary>
		/// <param name="deviceGuid">идентификатор (guid) устройства</param>
		byte[] GarraTix.UI.IZennoDor.GetAffectCalculationSettingsHash(Guid deviceGuid)
		{
			// Gathers the calculation-affecting settings from every installed module for the
			// device, skips modules that return null and flattens the rest in module order, so
			// changing the order of modules changes the hash.
			var installModules = settings.installedModules.
				Select(module => module.Module.GetAffectCalculationSettings(module.CreateShellProvider(this), deviceGuid)).
				Where(element => element != null).
				SelectMany(element => element).
				ToArray();

			byte[] rez;
			using (var stream = new MemoryStream())
			{
				// Binary SharpSerializer settings turn the settings into bytes for hashing.
				new SharpSerializer(ZennoDor.Classes.GlobalSettings.getSerializerBinarySettings()).Serialize(installModules, stream);
				// Serialize leaves the stream at its end, and ComputeHash reads from the current
				// position, so rewinding is needed for a hash of the data.
				stream.Seek(0, SeekOrigin.Begin);
				rez = SHA1.Create().ComputeHash(stream);
			}
			// The result is the 20-byte SHA-1 digest.
			return rez;
		}
		#endregion
	}
}
