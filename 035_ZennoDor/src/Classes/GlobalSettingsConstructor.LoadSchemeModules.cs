/*
 * Rebuilds a scheme's modules and elements from the stores of an opened scheme.
 * LoadSchemeModulesAsync walks the stored modules in order and matches each to an available module
 * class by its type name. It installs each match through AddModuleAsync, registers it in the
 * scheme and records special module kinds on the settings. It then restores module links, loads
 * devices, geofences, drivers, implements and tasks, validates their settings and records in the
 * returned result whether recompiling is needed. AddModuleAsync wraps LoadModuleAsync so that a
 * failing module is logged and yields null instead of stopping the whole load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using GarraTix;
using Maler;
using TKHelpers;
using ZennoDor.SchemeStorage;
using System.Diagnostics;
using NLog;
using System.Linq.Expressions;
using DataLoader;
using GeoClasses;
using System.Net.Sockets;

namespace ZennoDor.Classes
{
	public partial class GlobalSettingsConstructor
	{
		/// <summary>
		/// Загрузить модули схемы асинхронно.
		/// </summary>
		public async Task<SchemeLoadingResult> LoadSchemeModulesAsync(GlobalSettings settings,
			SchemeOpeningResult schemeOpeningResult
			)
		{
			// Filled by the helpers it is passed to along the way, then returned at the end.
			SchemeLoadingResult schemeLoadingResult = new SchemeLoadingResult();
			// Maps a module to its accumulated error text; every entry ends up in one message
			// shown once loading is done.
			Dictionary<InstalledModule, string> dictionary = new Dictionary<InstalledModule, string>();
			// Handed to LoadLinks below as its list of modules whose links were set; each module
			// in it later gets a links change fired and is passed to ExtraPartLoadScheme.
			List<InstalledModule> installedModulesError = new List<InstalledModule>();
			// With no stored modules the install and link steps are skipped, but elements are
			// still loaded and validated below.
			if (schemeOpeningResult.SchemeStore?.Modules != null)
			{
				CustomStoreModule[] modules = schemeOpeningResult.SchemeStore.Modules;
				SchemeStoreModule[] modulesSettings = schemeOpeningResult.SchemeStore.ModulesSettings;
				CustomStoreModuleClass[] ClassesSetting = schemeOpeningResult.SchemeStore.ClassesSettings;
				List<SchemeStoreModule> error = new List<SchemeStoreModule>();
				settings.progressBar.Text = GlobalSettings.CommonFields.str_Opening;
				// The bar is set to i + 1 only when a module installs, so a skipped module just
				// makes the next installed one jump ahead.
				settings.progressBar.Max = modules.Length;
				for (int i = 0; i < modules.Length; i++)
				{
					CustomStoreModule module = modules[i];
					SchemeStoreModule schemeModule = null;
					// Module settings are matched to modules by array index; if the settings array
					// is null or shorter, schemeModule stays null for that module.
					if (modulesSettings != null && modulesSettings.Length > i)
					{
						schemeModule = modulesSettings[i];
					}
					// Takes the first class whose full type name equals the stored class name; a
					// module with no matching class is skipped without any error entry.
					ModuleClassInfo item = availableModules.FirstOrDefault(info => info.TypeFullName == module.ClassName);
					// a module stored with its parent (a viewer's selector) is made again as the parent's panels are made
					if (item != null && module.ParentName == null && !moduleIsUnnecessary(settings, module, item))
					{
						// Loaded as a custom top-level module with no parent; a null result means
						// the load failed and was already logged.
						InstalledModule installedModule = await AddModuleAsync(settings, item, dictionary, module, schemeModule, ClassesSetting, schemeOpeningResult.DesktopStore?.Modules, schemeOpeningResult.DesktopViewStore?.Modules, schemeOpeningResult.SecurityStore?.ModulesSettings, null, null, null, modules, schemeLoadingResult, true);
						if (installedModule != null)
						{
							ModuleConstructor moduleConstructor = new ModuleConstructor(settings, this);
							await settings.ModifySchemeAsync(() => moduleConstructor.AddModule(installedModule));
							// Collects the stored settings (possibly null) of each installed
							// module; these replace settings.schemeModules once the loop ends.
							error.Add(schemeModule);
							// Each flag is tested separately, so a module with several flags fills
							// several slots, and a later module with the same flag overwrites the
							// earlier one.
							if (item.moduleType.HasFlag(ModuleType.MainImageSelector))
							{
								settings.mainImageSelectorModule = installedModule;
							}
							if (item.moduleType.HasFlag(ModuleType.SerialNumberSelector))
							{
								settings.serialNumberSelectorModule = installedModule;
							}
							if (item.moduleType.HasFlag(ModuleType.TimeZoneSelector))
							{
								settings.timeZoneSelectorModule = installedModule;
							}
							if (item.moduleType.HasFlag(ModuleType.PropertiesRegistry))
							{
								settings.propertiesRegistryModule = installedModule;
							}
							if (item.moduleType.HasFlag(ModuleType.SettingsLogger))
							{
								settings.settingsLoggerModule = installedModule;
							}
							if (item.moduleType.HasFlag(ModuleType.OLEServer))
							{
								settings.oleServerModule = installedModule;
							}
							if (item.moduleType.HasFlag(ModuleType.ProcessedAreaCalculation))
							{
								settings.processedAreaCalculationModule = installedModule;
							}
							if (item.moduleType.HasFlag(ModuleType.Informer))
							{
								settings.informerModule = installedModule;
							}
							if (item.moduleType.HasFlag(ModuleType.TechControl))
							{
								settings.techControlModule = installedModule;
							}
							if (item.moduleType.HasFlag(ModuleType.DeviceDataHandler))
							{
								settings.deviceDataHandlerModule = installedModule;
							}
							if (item.moduleType.HasFlag(ModuleType.ParameterMapping))
							{
								settings.parameterMapping = installedModule;
							}
							settings.progressBar.Value = i + 1;
						}
					}
				}
				// Clearing and refilling happen inside one scheme modification so the list is
				// replaced in a single step.
				await settings.ModifySchemeAsync(delegate()
				{
					settings.schemeModules.Clear();
					settings.schemeModules.AddRange(error);
				});
				// each installed module takes its links as the scheme stores them (the module settings beside its modules)
				// the modules whose links were set are the list the last load step tells of its link (ExtraPartLoadScheme)
				var firedModules = installedModulesError;
				// Stops at the shorter of the two arrays; modules that were not installed have no
				// GUID match and are passed over by the null-conditional call.
				for (int i = 0; modulesSettings != null && i < modules.Length && i < modulesSettings.Length; i++)
					settings.installedModules.FirstOrDefault(m => m.GUID == modules[i].ModuleGuid)?.LoadLinks(modulesSettings[i], firedModules);
			}
			await MergeParameterTypeParameters(settings, dictionary);
			RestoreClassicMenu();
			settings.installedModules.Find(aw => aw is OLEModule && !((OLEModule)aw).InlineRun);
			// Times everything from element loading through ExtraPartLoadScheme, not the module
			// installs above.
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			// Without an import folder, devices and geofences come from the scheme stores; with
			// one, both are read from that folder, while drivers, implements and tasks always come
			// from the scheme.
			if (GlobalSettings.importFolder == null)
			{
				settings.Devices.Set(schemeOpeningResult.DevicesStore.ToElementNodeList(ElementType.Devices, settings));
				LoadGeofences(settings, schemeOpeningResult.GeoFencesStore);
			}
			else
			{
				LoadGeofences(settings, GlobalSettings.importFolder);
				LoadDevices(settings, GlobalSettings.importFolder);
			}
			settings.Drivers.Set(schemeOpeningResult.DriversStore.ToElementNodeList(ElementType.Drivers, settings));
			settings.Implements.Set(schemeOpeningResult.ImplementsStore.ToElementNodeList(ElementType.Implements, settings));
			settings.Tasks.Set(schemeOpeningResult.TasksStore.ToElementNodeList(ElementType.Tasks, settings));
			ChangedElementsContainer changedDevices = new ChangedElementsContainer();
			// Set when any step below reports it; since it is only ever combined with |=, one true
			// stays true and is copied into Recompiling.
			bool flag2 = false;
			List<CompileValidateResult> results = new List<CompileValidateResult>();
			// Both steps share the same results list and change container that the validations
			// below also fill.
			flag2 |= compileNestedModules(settings, results, changedDevices);
			flag2 |= fillTasksList(settings, results, changedDevices);
			foreach (InstalledModule include in settings.GetModulesIncludesAutoAdded())
			{
				LoadModuleElementsSettings(settings, include, ref flag2, results, changedDevices);
			}
			settings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;
			// The bar covers devices first, then geofences; with 10 devices, geofence progress 3
			// shows as 13.
			settings.progressBar.Max = settings.Devices.Nodes.Length + settings.GeoFences.Nodes.Length;
			bool flag4 = await settings.Devices.Nodes.ValidateSettings(settings, ElementType.Devices, results, changedDevices.ChangedDevices, delegate(int value)
			{
				settings.progressBar.Value = value;
			});
			flag2 |= flag4;
			flag4 = await settings.GeoFences.Nodes.ValidateSettings(settings, ElementType.Geofences, results, changedDevices.ChangedGeoFences, delegate(int value)
			{
				settings.progressBar.Value = settings.Devices.Nodes.Length + value;
			});
			flag2 |= flag4;
			// Drivers, implements and tasks are validated without progress reporting.
			flag4 = await settings.Drivers.Nodes.ValidateSettings(settings, ElementType.Drivers, results, changedDevices.ChangedDrivers, null);
			flag2 |= flag4;
			flag4 = await settings.Implements.Nodes.ValidateSettings(settings, ElementType.Implements, results, changedDevices.ChangedImplements, null);
			flag2 |= flag4;
			flag4 = await settings.Tasks.Nodes.ValidateSettings(settings, ElementType.Tasks, results, changedDevices.ChangedTasks, null);
			flag2 |= flag4;
			// The collected validation results are written to the log, then the list is dropped.
			OutputRecompLog(results);
			schemeLoadingResult.Recompiling |= flag2;
			results = null;
			// and, as the constructor tells a link it makes, each reads its links again (the records list its sources), once the
			// elements and their settings are loaded (a viewer told before read no group's settings)
			foreach (InstalledModule linked in installedModulesError)
			{
				// Each module is guarded on its own so one failing link refresh does not stop the
				// others.
				try
				{
					linked.Module.FireChanges(linked.ShellProvider, SettingsType.ModuleLinks, ElementType.Module, new PrevSettingsDelegatesShell(linked, linked.CommonSettings, linked.IndividualSettings, settings), Guid.Empty);
				}
				catch (Exception ex)
				{
					GlobalSettings.LogFatal("Module links", ex, linked);
					// Appends to any text already held for the module, so an entry "A" followed by
					// a new error "B" becomes "A", a newline, then "B".
					dictionary[linked] = dictionary.TryGetValue(linked, out var failed) ? failed + Environment.NewLine + ZennoDor.Extenders.OtherExtenders.getExMessage(ex) : ZennoDor.Extenders.OtherExtenders.getExMessage(ex);
				}
			}
			// Runs before the error message is built, so it can still add to the dictionary.
			ExtraPartLoadScheme(settings, schemeLoadingResult, dictionary, installedModulesError, changedDevices);
			stopwatch.Stop();
			GlobalSettings.LogInfo("Время выполнения загрузки модулей из схемы: " + stopwatch.Elapsed);
			OleInitialization();
			// The message starts with the common exceptions header, followed by one "Caption:text"
			// line per failing module.
			if (dictionary.Count > 0)
			{
				string message = GlobalSettings.CommonFields.str_ThereAreExceptions;
				foreach (KeyValuePair<InstalledModule, string> item2 in dictionary)
				{
					message = message + Environment.NewLine + item2.Key.Caption + ":" + item2.Value;
				}
				HandleException(message);
			}
			updateAfterLoad(settings, schemeOpeningResult.SchemeStore);
			SetPhotoStorage(settings);
			// Passes the changes gathered by validation to the result before it is returned.
			schemeLoadingResult.HandlingChangedElements(changedDevices);
			return schemeLoadingResult;
		}

		/// <summary>
		/// Добавить модуль асинхронно.<br />
		/// При ошибке записывает её в журнал и возвращает null.
		/// </summary>
		public async Task<InstalledModule> AddModuleAsync(
			GlobalSettings settings,
			ModuleClassInfo moduleCls,
			Dictionary<InstalledModule, string> errors,
			CustomStoreModule moduleSetting,
			SchemeStoreModule schemeModule,
			CustomStoreModuleClass[] ClassesSetting,
			CustomStoreModule[] DesktopProgs,
			CustomStoreModule[] DesktopViewStoreModules,
			CustomSecurityStoreModule[] ModulesSetting,
			InstalledModule parentModule,
			object parentSetting,
			IAutoGRAPHSettings[] groupElementsSetting,
			CustomStoreModule[] OriginalModuleStore,
			SchemeLoadingResult schemeLoadingResult,			
			bool IsCustom
			)
		{
			// Any exception from LoadModuleAsync is logged and turned into a null return; nothing
			// is written to the errors dictionary here.
			InstalledModule result;
			try
			{
				result = await LoadModuleAsync(schemeLoadingResult, moduleSetting, moduleCls, parentModule, settings, ModulesSetting,
								   schemeModule, ClassesSetting, IsCustom, errors, groupElementsSetting,
								   DesktopProgs, DesktopViewStoreModules, parentSetting, OriginalModuleStore);
			}
			catch (Exception ex)
			{
				GlobalSettings.LogFatal("Загрузка модуля " + moduleSetting?.ModuleName + " завершилась с ошибкой: " + ex.Message);
				return null;
			}
			
			return result;
		}
	}
}
