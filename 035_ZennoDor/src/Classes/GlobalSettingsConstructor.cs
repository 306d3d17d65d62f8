using ZennoDor.Modules.TimeSpanSelector;
using Newtonsoft.Json;
using GarraTix;
using ZennoDor.Classes;
using DotNetDBF;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml;
using DataLoader;

namespace ZennoDor.Classes
{
	public partial class GlobalSettingsConstructor
	{
		private const string ModulePrefix = "AutoGRAPH";
		private static GlobalSettingsConstructor _instance;
		private static readonly object instanceLocker = new object();
		public static readonly List<ModuleClassInfo> availableModules = new List<ModuleClassInfo>();

		private static byte[] compare;

		public GlobalSettingsConstructor()
		{
			ReadAvailableModules();
#pragma warning disable CA1416,CA1417
			ElementNodeExtenders.executingAssembly = GetCurrentExecutingAssembly();
#pragma warning restore CA1416,CA1417
        }

		// The shell's settings constructor (the one GetInstance made).
		internal static GlobalSettingsConstructor Current => _instance;

		public static GlobalSettingsConstructor GetInstance<T>() where T : GlobalSettingsConstructor, new()
		{
			if (_instance == null)
			{
				lock (instanceLocker)
				{
					if (_instance == null)
						_instance = new T();
				}
			}

			return _instance;
		}



		private void ReadAvailableModules()
		{
			availableModules.AddRange(GetAvailableModulesFromAssembly(GetCurrentExecutingAssembly()));

			DirectoryInfo moduleDllsFolder = new DirectoryInfo(GlobalSettings.modulesFolder);
			if (!moduleDllsFolder.Exists)
			{
				GlobalSettings.LogWarn("Error: Folder {0} for module DLLs is not exists!", GlobalSettings.modulesFolder);
				return;
			}

			GlobalSettings.LogInfo("Loading module DLLs from folder {0}", GlobalSettings.modulesFolder);
			try
			{
				FileInfo[] files = moduleDllsFolder.GetFiles("AutoGRAPH_*.dll");
				foreach (FileInfo fi in files.Where(fi => fi.Exists).OrderBy(x => x.Name))
				{
					GlobalSettings.LogDebug($"File: {fi.Name}");
					//If library is already pre-load by someway skip it.
					if (GetAssemblyByName(Path.GetFileNameWithoutExtension(fi.Name)) != null)
					{
						GlobalSettings.LogDebug("Skipped {0}", fi.FullName);
						continue;
					}
					try
					{
						availableModules.AddRange(GetAvailableModulesFromAssembly(Assembly.LoadFrom(fi.FullName)));
					}
					catch (ReflectionTypeLoadException ex)
					{
						if (ex.LoaderExceptions != null &&
							ex.LoaderExceptions.Any())
						{
							Exception[] ee = ex.LoaderExceptions;
							Exception exception = null;
							for (int i = 0; i < ee.Length; i++)
							{
								exception = ee[i];
								GlobalSettings.LogFatal("Exception detected:", exception.InnerException ?? exception);
							}
						}

						GlobalSettings.LogFatal("Exception detected:",
							ex.InnerException ?? ex);
					}
					catch (Exception e)
					{
						GlobalSettings.LogFatal(fi.FullName, e);
					}
				}
			}
			catch (Exception exc)
			{
				GlobalSettings.LogFatal("Exception detected:", exc);
			}
		}

		public virtual Assembly GetCurrentExecutingAssembly()
		{
			return Assembly.GetExecutingAssembly();
		}

		public virtual List<ModuleClassInfo> GetAvailableModulesFromAssembly(Assembly assembly)
		{
			List<ModuleClassInfo> availableModulesInAssembly = new List<ModuleClassInfo>();
			bool isCurrentAssembly = assembly != Assembly.GetExecutingAssembly();
			GlobalSettings.LogDebug("Assembly: " + assembly.FullName);

			foreach (Type type in
				assembly.GetTypes().Where(t => !t.IsAbstract))
			{
				try
				{
					ModuleInfoAttribute moduleInfoAttribute =
						(ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute));
					if (moduleInfoAttribute == null) //ModuleInfoAttribute not present (no module's attributes)
					{
						GlobalSettings.LogError(type.FullName + @" has not property attribute: skipped");
						continue;
					}

					if (string.IsNullOrWhiteSpace(moduleInfoAttribute.ModuleName)
						|| moduleInfoAttribute.GroupName == null
						|| moduleInfoAttribute.Description == null)
					{
						GlobalSettings.LogError(type.FullName + @" has not all main attribute values: skipped");
						continue;
					}

					if (isCurrentAssembly
						&& string.IsNullOrWhiteSpace(moduleInfoAttribute.GroupName))
					{
						GlobalSettings.LogError(type.FullName + @" has not group name: skipped");
						continue;
					}

					ModuleType moduleType = ModuleType.Normal;
					if (type == typeof(Modules.MainImageSelector.MainImageSelector))
						moduleType |= ModuleType.MainImageSelector;

					if (type == typeof(Modules.SerialNumberSelector.SerialNumberSelector))
						moduleType |= ModuleType.SerialNumberSelector;

					if (type == typeof(Modules.TimeZoneSelector.TimeZoneSelector))
						moduleType |= ModuleType.TimeZoneSelector;

					if (type == typeof(Modules.PropertiesRegistry.PropertiesRegistry))
						moduleType |= ModuleType.PropertiesRegistry;

					if (type == typeof(Modules.TechControl.TechControlModule))
						moduleType |= ModuleType.TechControl;

					if (type == typeof(Modules.DeviceDataHandler.DeviceDataHandler))
						moduleType |= ModuleType.DeviceDataHandler;

					if (type == typeof(Modules.ParametersMapping.ParametersMapping))
						moduleType |= ModuleType.ParameterMapping;

					if (type == typeof(Modules.ProcessedAreaCalculation.ProcessedAreaCalculationModule))
						moduleType |= ModuleType.ProcessedAreaCalculation;

					availableModulesInAssembly.Add(new ModuleClassInfo(
						moduleInfoAttribute, moduleType, type, assembly, Assembly.GetExecutingAssembly()));
				}
				catch (Exception e)
				{
					GlobalSettings.LogError("Assembly: " + type.FullName + "," + assembly.FullName + "," + e.Message, e);
					throw;
				}
			}

			return availableModulesInAssembly;
		}

		//Проверка на предмет "загружен ли модуль с данным именем?"
		//если да - возвращаем сборку, в которой он находится
		internal Assembly GetAssemblyByName(string name)
		{
			ModuleClassInfo moduleClassInfo = availableModules.FirstOrDefault(a => a.Assembly.FullName == name);
			return moduleClassInfo?.Assembly;
		}

		//Проверка на предмет "загружен ли модуль с данным типом?"
		//если да - возвращаем модуль (шаблон для производства клонов)
		public ModuleClassInfo GetAvailableModule(Type moduleType)
		{
			return availableModules.FirstOrDefault(a => a.Type == moduleType);
		}

		#region Инсталляция модуля

		//Инсталляция нового модуля
		//важный момент: если модуль существует в данной конфигурации - существующий клон необходимо будет привести к типу (т.е. к модулю из availableModules)
		public async Task<InstalledModule> installModuleAsync(
			GlobalSettings globalSettings,
			ModuleClassInfo moduleInfo,
			Dictionary<InstalledModule, string> exceptions,
			CustomStoreModuleClass[] schemeSchemeStoreClasses = null,
			CustomStoreModule[] moduleDesktopStores = null,
			CustomStoreModule[] moduleDesktopViewStores = null,
			CustomSecurityStoreModule[] modulesSecurityStore = null,
			InstalledModule parentModule = null,
			object dockControl = null,
			IAutoGRAPHSettings[] parentIndSettings = null)
		{
			//CustomStoreModule - класс, отвечающий за хранение обезличенной DesktopView части модуля
			//list для производства модулей для панелей внутри данного модуля (внутренние модули)
			List<InstalledModule> childInstalledModules = new List<InstalledModule>();

			string storeModuleName = null;
			int storeModuleIndex = -1;
			if ((moduleDesktopStores != null) && (parentModule != null))
			{
				for (int i = 0; i < moduleDesktopStores.Length; i++)
				{
					CustomStoreModule fsm = moduleDesktopStores[i];
					if (fsm == null)
						continue;
					if (fsm.ModuleGuid == parentModule.GUID)
					{
						storeModuleName = fsm.ParentName;
						storeModuleIndex = i;
						break;
					}
				}
			}

			List<object> panelsList = new List<object>();
			object[] panels;
			CustomStoreModule[] moduleDesktopStore;

			SchemeLoadingResult loadingResult = new SchemeLoadingResult
			{
				Recompiling = false,
				Exceptions = exceptions
			};

			if (storeModuleIndex >= 0)
			{
				moduleDesktopStore = moduleDesktopStores[storeModuleIndex].ChildModuleStores;
				panels = GetPanels(parentModule, exceptions);
			}
			else
			{
				/*
				if moduleDesktopViewStores is not null - it's mean that our desktop already opened, and we must to recompile it
				else we must open new desktop, and all settings may read from schemeSchemeStoreClasses
				 */
				if (moduleDesktopViewStores != null)
				{
					moduleDesktopStore = moduleDesktopViewStores;
				}
				else
				{
					moduleDesktopStore = null;
					if (schemeSchemeStoreClasses != null)
					{
						foreach (CustomStoreModuleClass sscs in schemeSchemeStoreClasses)
						{
							if (sscs.Modules != null && sscs.Modules.Any(a => a.ModuleGuid == moduleInfo.GUID))
							{
								moduleDesktopStore = sscs.Modules;
								break;
							}
						}
					}
				}

				panels = null;
			}

			if (dockControl != null)
			{
				panelsList.Add(dockControl);
			}
			else
			{
				if (panels != null)
				{
					panelsList.AddRange(panels);
				}
				else
				{
					if (parentModule?.Module is IComposityWindow window)
						panelsList.AddRange(window.SubPanels);
				}
			}

			IAutoGRAPHSettings[] prevCommonSettings = null;
			if (parentModule?.IndividualSettings != null)
			{
				prevCommonSettings = parentModule.IndividualSettings.ToArray();
			}

			if (parentModule == null)
			{
				globalSettings.CurrentModuleTypeToCreate = moduleInfo.Type;
			}

			object[] moduleConstructorParams = new object[]
			{
				panelsList.ToArray(),
				dockControl, moduleInfo.ParentModuleType == ModuleType.Normal,
				globalSettings, parentModule, exceptions, null, loadingResult, prevCommonSettings
			};

			ModuleConstructor mc = new ModuleConstructor(globalSettings);
			/* second stage - create module */
			IAutoGRAPHModule module = mc.Create(moduleInfo.Type, moduleConstructorParams);
			// a module put into its parent's panel takes the view the parent's place asks (e.g. a device selector's check boxes)
			if (module != null && parentModule != null && parentIndSettings != null)
				mc.Module.IndividualSettings = parentIndSettings;
			// a top module gets its bar items and panels as LoadModuleAsync gives a scheme's module them (a new scheme's default
			// modules too: the technical control makes its data with its panel, which the data handler's runs read)
			if (module != null && parentModule == null && dockControl == null)
			{
				CreateBarItems(mc.Module, ref exceptions, null);
				object[] modulePanels = GetPanels(mc.Module, exceptions);
				LoadViewSettings(mc.Module, mc.Module.Name, loadingResult, null, exceptions, false);
				try
				{
					if (modulePanels != null && modulePanels.Length != 0)
						await SomeAction_Panels(globalSettings, exceptions, null, schemeSchemeStoreClasses, moduleDesktopStores, moduleDesktopViewStores, null, null, mc.Module, modulePanels, null, prevCommonSettings, loadingResult);
				}
				catch (Exception ex)
				{
					GlobalSettings.LogFatal("Module panels failed", ex, mc.Module);
					exceptions[mc.Module] = ZennoDor.Extenders.OtherExtenders.getExMessage(ex);
				}
			}
			// a module installed into its parent's panel (the place of a viewer's device or geofence selector) gets its panels there
			else if (module != null && parentModule != null && dockControl != null)
			{
				object[] modulePanels = GetPanels(mc.Module, exceptions);
				if (modulePanels != null && modulePanels.Length != 0)
					await SomeAction_Panels(globalSettings, exceptions, null, schemeSchemeStoreClasses, moduleDesktopStores, moduleDesktopViewStores, dockControl, null, mc.Module, modulePanels, null, prevCommonSettings, loadingResult);
			}
			if (module != null)
			{
				ModuleNotificationInfoArgs moduleInitResult = null;
				if (loadingResult.Recompiling)
				{
					GlobalSettings.LogInfo($"loadingResult.Recompiling = true");
				}
				else
				{
					Task<ModuleNotificationInfoArgs> notificationTask = module.InitializeModuleAsync();
					moduleInitResult = await notificationTask;
					// the module's own settings are announced to it as LoadModuleAsync does (the data base takes its folder from them)
					SettingsType settingsType = (mc.Module.CommonSettings != null ? SettingsType.commonSettings : SettingsType.none) | (mc.Module.IndividualSettings != null ? SettingsType.individualSettings : SettingsType.none);
					try
					{
						if (settingsType != SettingsType.none)
							module.FireChanges(mc.Module.ShellProvider, settingsType, ElementType.module, new PrevSettingsDelegatesShell(mc.Module, prevCommonSettings, null, globalSettings), Guid.Empty);
					}
					catch (Exception ex)
					{
						GlobalSettings.LogFatal("Module will not work correctly, because it can not start.", ex, mc.Module);
						exceptions[mc.Module] = ZennoDor.Extenders.OtherExtenders.getExMessage(ex);
					}
				}

				GlobalSettings.LogInfo($"moduleInitResult == {moduleInitResult?.ToString() ?? "null"}");

				bool PropertiesRegistry = false;

				if (moduleInfo.Type != typeof(Modules.PropertiesRegistry.PropertiesRegistry)) GlobalSettings.LogInfo("!");
				else
				{
					GlobalSettings.LogInfo("");
					PropertiesRegistry = true;
				}

				if ((moduleInfo.Type != typeof(Modules.PropertiesRegistry.PropertiesRegistry) || PropertiesRegistry) &&
					(loadingResult.Recompiling || (moduleInitResult != null && !moduleInitResult.IsShutdown)))
				{
					/* third stage - create inner module */


					IComposityWindow cmpWindow = (module as IComposityWindow);

					if (cmpWindow != null)
					{
						panels = null;
						if (!loadingResult.Recompiling && moduleInfo.Type != typeof(Modules.PropertiesRegistry.PropertiesRegistry))
						{
							panels = GetPanels(parentModule, exceptions);

							if (cmpWindow.InnerModuleTypesList != null)
							{
								for (int i = 0; i < cmpWindow.InnerModuleTypesList.Length; i++)
								{
									ModuleIndividual im = cmpWindow.InnerModuleTypesList[i];
									if (im == null) continue;
									ModuleClassInfo mci = GetAvailableModule(im.Module.GetType());
									if (mci == null) continue;
									InstalledModule childInstalledModule = new InstalledModule(cmpWindow.SubPanels[i].GetType().FullName, mci.GUID, im.Module, mci,
										parentModule, null, globalSettings);

									childInstalledModules.Add(childInstalledModule);
								}
							}
						}

						/* four stage - run */
						cmpWindow.RunInnerModule(childInstalledModules.ToArray());
					}
				}
			}

			return moduleInfo.Type == typeof(Modules.PropertiesRegistry.PropertiesRegistry) ? null : mc.Module;
		}

		protected virtual void LoadViewSettings(InstalledModule iModule, string name, SchemeLoadingResult loadingResult, CustomStoreModule moduleDesktopViewStore, Dictionary<InstalledModule, string> exceptions, bool outToLog)
		{
			/*
			 * if moduleDesktopViewStore != null - we loads settings from CustomStoreModules
			 */
			iModule.ViewSettings = moduleDesktopViewStore?.NewSettings?
				.Select(a => (IAutoGRAPHSettings)a)
				.ToArray();

			if ((iModule.ViewSettings != null) &&
				(iModule.ViewSettings.GetType() != typeof(object)))
			{
				SettingsValidateResult vsqvr = iModule.Module.SettingsObjectValidate(iModule.ShellProvider,
					iModule.ViewSettings, null, Guid.Empty);
				if (vsqvr.needRecompile)
				{
					loadingResult.Recompiling = true;
					iModule.ViewSettings = (IAutoGRAPHSettings[])vsqvr.settingsArray;
					GlobalSettings.LogWarn("Scheme is not correct: settings for view \"" + name +
										   "\" is not validated against scheme.");
					return;
				}
			}
			else
			{
				iModule.ViewSettings = iModule.Module.GetSettingsObject(iModule.ShellProvider,
					SettingsType.ViewSettings, ElementType.SettingsVS2008);
			}
		}

		protected virtual Task SomeAction_Panels(
			GlobalSettings globalSettings,
			Dictionary<InstalledModule, string> exceptions,
			SchemeStoreModule schemeStoreModule,
			CustomStoreModuleClass[] schemeSchemeStoreClasses,
			CustomStoreModule[] moduleDesktopStores,
			CustomStoreModule[] moduleDesktopViewStores,
			object parentControl,
			CustomStoreModule[] schemeStoreModulesForAutoAdded,
			InstalledModule iModule,
			object[] panels,
			CustomStoreModule moduleDesktopStore,
			IAutoGRAPHSettings[] prevCommonSettings,
			SchemeLoadingResult loadingResult)
		{
			return Task.CompletedTask;
		}

		protected virtual void CreateBarItems(InstalledModule iModule,
			ref Dictionary<InstalledModule, string> exceptions,
			CustomStoreModule moduleDesktopStore)
		{
		}

		protected virtual object[] GetPanels(InstalledModule iModule, Dictionary<InstalledModule, string> exceptions) => null;

		protected internal virtual InstalledModule CreateInstanceModule(string name, Guid moduleGuid, ModuleClassInfo moduleInfo,
			InstalledModule parentModule, CustomSecurityStoreModule securityStore, GlobalSettings globalSettings)
		{
			IAutoGRAPHModule newModule = (IAutoGRAPHModule)Activator.CreateInstance(moduleInfo.Type);
			return new InstalledModule(name, moduleGuid, newModule, moduleInfo, parentModule, securityStore, globalSettings);
		}

		protected virtual void TranslatePanels(XmlElement xmlElement, object[] panels)
		{
		}

		protected virtual void TranslateFields(XmlElement xmlElement, IAutoGRAPHModule module)
		{
		}

		#endregion
	}
}
