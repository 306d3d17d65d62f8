/*
 * Extends global settings construction for a loaded scheme. After loading, it gives geofence
 * elements a placeholder cache where they have none, and picks the trip, device, database and
 * data-handler modules from the installed modules. It also fills the property cards and map
 * display flags, and builds the current scheme descriptor from the store. Module lists read from
 * an assembly get localized settings descriptions for each available locale, each inside a
 * container scope that registers that locale. Module file names are cut to a bare name with a
 * default extension before the base lookup, and geofence load failures are logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GarraTix;
using JallaDex;
using BeldaNo;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules;
using DryIoc;
using Shared;
using static AutoGRAPH.Extensions.Extenders.ExtendersCommon;
using Resolver = DryIoc.Resolver;
using static AutoGRAPH.Extensions.Extenders.IContainerScope_Extenders;

namespace AutoGRAPH.Extensions
{
	public class GlobalSettingsConstructorService : GlobalSettingsConstructor
	{
		const string LOG_CANT_FIND_MODULE = "Can't find module: {0}";

		/// <summary>
		/// Maps localization settings keys to the element kind and settings scope they describe;
		/// updateModuleCaptions ignores any key not listed here.
		/// </summary>
		static readonly Dictionary<string, (ElementType, SettingsType)> settingsNameMap = new Dictionary<string, (ElementType, SettingsType)>()
		{
			["Settings.ModCom"] = (ElementType.MODULES, SettingsType.COMPANY),
			["Settings.ModInd"] = (ElementType.MODULES, SettingsType.INDIVIDUAL),
			["Settings.GrpDevCom"] = (ElementType.DEVICES, SettingsType.COMPANY_GROUP),
			["Settings.GrpDevInd"] = (ElementType.DEVICES, SettingsType.INDIVIDUAL_GROUP),
			["Settings.ElmDevCom"] = (ElementType.DEVICES, SettingsType.COMPANY),
			["Settings.ElmDevInd"] = (ElementType.DEVICES, SettingsType.INDIVIDUAL),
			["Settings.GrpGeoCom"] = (ElementType.GEOFENCES, SettingsType.COMPANY_GROUP),
			["Settings.GrpGeoInd"] = (ElementType.GEOFENCES, SettingsType.INDIVIDUAL_GROUP),
			["Settings.ElmGeoCom"] = (ElementType.GEOFENCES, SettingsType.COMPANY),
			["Settings.ElmGeoInd"] = (ElementType.GEOFENCES, SettingsType.INDIVIDUAL),
			["Settings.GrpDrvCom"] = (ElementType.DRIVERS, SettingsType.COMPANY_GROUP),
			["Settings.GrpDrvInd"] = (ElementType.DRIVERS, SettingsType.INDIVIDUAL_GROUP),
			["Settings.ElmDrvCom"] = (ElementType.DRIVERS, SettingsType.COMPANY),
			["Settings.ElmDrvInd"] = (ElementType.DRIVERS, SettingsType.INDIVIDUAL),
			["Settings.GrpImpCom"] = (ElementType.IMPLEMENTS, SettingsType.COMPANY_GROUP),
			["Settings.GrpImpInd"] = (ElementType.IMPLEMENTS, SettingsType.INDIVIDUAL_GROUP),
			["Settings.ElmImpCom"] = (ElementType.IMPLEMENTS, SettingsType.COMPANY),
			["Settings.ElmImpInd"] = (ElementType.IMPLEMENTS, SettingsType.INDIVIDUAL),
			["Settings.GrpTskCom"] = (ElementType.TASKS, SettingsType.COMPANY_GROUP),
			["Settings.GrpTskInd"] = (ElementType.TASKS, SettingsType.INDIVIDUAL_GROUP),
			["Settings.ElmTskCom"] = (ElementType.TASKS, SettingsType.COMPANY),
			["Settings.ElmTskInd"] = (ElementType.TASKS, SettingsType.INDIVIDUAL),
		};

		protected override void updateAfterLoad(GlobalSettings settings, SchemeStore schemeStore)
		{
			var globalSettings = (GlobalSettingsService) settings;

			// Elements whose cache is still null, which LoadGeofences logs as failed, get an empty
			// GeoFence placeholder in place of null.
			foreach (var g in globalSettings.GeoFences.Nodes.ToArray().Where(p => p.Type == GroupNodeType.ELEMENT && p.geoCache == null))
				g.geoCache = new GeoCache { GeoFence = new AgGeoFence() };

			// For each of these four roles, the first installed module implementing the interface
			// is used; ThrowIfNull gets the format and role name for the case where none is
			// installed.
			globalSettings.CurrentTripSelector = globalSettings.installedModules.FirstOrDefault(p => p.Module is ITripsSelector)
				.ThrowIfNull(LOG_CANT_FIND_MODULE, "TripsSelector");

			globalSettings.CurrentDeviceSelector = globalSettings.installedModules.FirstOrDefault(p => p.Module is IDeviceSelector)
				.ThrowIfNull(LOG_CANT_FIND_MODULE, "DeviceSelector");

			globalSettings.CurrentDeviceDatabase = globalSettings.installedModules.FirstOrDefault(p => p.Module is IDeviceDataBase)
				.ThrowIfNull(LOG_CANT_FIND_MODULE, "DeviceDataBase");

			globalSettings.CurrentDataHandler = globalSettings.installedModules.FirstOrDefault(p => p.Module is IDeviceDataHandler)
				.ThrowIfNull(LOG_CANT_FIND_MODULE, "DeviceDataHandler");

			// The map viewer is matched by type name, not by interface, and may stay null; the
			// null-conditional lookup below then falls through to the defaults.
			globalSettings.CurrentMapViewer = globalSettings.installedModules.FirstOrDefault(p => p.ModuleInfo.TypeName == "MapsViewer");

			// Only the first card module for each ApplyTo target is kept; later modules for the
			// same target, and modules without PropertyControls settings, are skipped.
			foreach (var module in globalSettings.installedModules.Where(p => p.Module is IPropertyCard))
			{
				var controls = module.IndividualSettings.OfType<PropertyControls>().FirstOrDefault();
				if (controls != null && !globalSettings.CurrentCards.ContainsKey(controls.ApplyTo))
					globalSettings.CurrentCards.Add(controls.ApplyTo, module);
			}

			var mapModule = globalSettings.CurrentMapViewer?.IndividualSettings?.OfType<setModuleIndividual>().FirstOrDefault();			
			if (mapModule != null)
			{
				globalSettings.VisualSettings.showDateTimes = mapModule.enableDate;
				globalSettings.VisualSettings.showDurations = mapModule.enableDuration;
				globalSettings.VisualSettings.showIndexes = mapModule.enableIndex;
			}
			else
			{
				// Without map viewer settings, dates are hidden while durations and indexes are
				// shown.
				globalSettings.VisualSettings.showDateTimes = false;
				globalSettings.VisualSettings.showDurations = true;
				globalSettings.VisualSettings.showIndexes = true;
			}

			// With no Caption, Name becomes "-" and both captions become empty; Name also passes
			// through FilterInvalidChars.
			globalSettings.CurrentScheme = new AGScheme
			{
				Name = (schemeStore.Caption != null ? schemeStore.Caption.IndividualCaption : "-").FilterInvalidChars(),
				GUID = schemeStore.GUID,
				IndividualCaption = schemeStore.Caption != null ? schemeStore.Caption.IndividualCaption
									: "",
				Caption = schemeStore.Caption != null ? schemeStore.Caption.ToString()
						  : "",
				CreatedByVersion = schemeStore.CreatedByVersion
			};
		}

		public override List<ModuleClassInfo> GetAvailableModulesFromAssembly(Assembly assembly)
		{
			var assemblyModules = base.GetAvailableModulesFromAssembly(assembly);
			// Fills descriptions in place on the list returned by the base, so the caller gets the
			// same list back.
			updateModuleCaptions(assemblyModules);
			return assemblyModules;
		}

		void updateModuleCaptions(List<ModuleClassInfo> modules)
		{
			// Each locale gets its own scope registering ILocale for the upper-cased code; the
			// scope is disposed before the next locale.
			foreach (var locale in Localizer.AvailableLocales())
				using (GlobalSettings.Container.OpenScope().Register<ILocale, LocaleImpl>(new LocaleImpl(locale.ToUpper())))
				{
					var localizer = Localizer.Get(locale);
					
					foreach (var module in modules)
					{
						Localization.LModuleContainer store;
						// Modules without a localization entry are skipped, as are settings keys
						// missing from settingsNameMap.
						if (localizer.Store.Modules.TryGetValue(module.TypeName, out store))
						{
							foreach (var pair in store.Settings)
							{
								(ElementType, SettingsType) name;
								if (settingsNameMap.TryGetValue(pair.Key, out name))
								{
									module.setSettingsDescriptions(name.Item1, name.Item2, pair.Value);
								}
							}
						}
					}
				}
		}

		protected override bool FileModuleNotExist(string fileName, CustomStoreModule desktopStoreModule, 
			ref Assembly asm, ref string fullName)
		{
			// On the server, a leading ".\" is dropped and everything up to the last platform
			// separator is removed. A separator at position 0 is left in place. Elsewhere,
			// Path.GetFileName does the trimming.
			if (RuntimePlatform.Kind == RuntimePlatformKind.SERVER)
			{
				if (fileName.StartsWith(".\\"))
					fileName = fileName.Substring(2);

				var separatorPos = fileName.LastIndexOf(Path.DirectorySeparatorChar);
				if (separatorPos > 0)
					fileName = fileName.Substring(separatorPos + 1);
			}
			else fileName = Path.GetFileName(fileName);

			// A name without an extension gets ".dll", e.g. "Reports" becomes "Reports.dll".
			if (string.IsNullOrEmpty(Path.GetExtension(fileName))) fileName += ".dll";

			return base.FileModuleNotExist(fileName, desktopStoreModule, ref asm, ref fullName);
		}

		public override void LoadGeofences(GlobalSettings globalSettings, ElementsStore geoFencesStore)
		{
			globalSettings.GeoFences.Set(geoFencesStore.ToElementNodeList(ElementType.GEOFENCES, globalSettings));

			HashSet<Guid> failedElements = new HashSet<Guid>();

			// Every element node computes its cached information; any whose geoCache is still null
			// afterwards is recorded by GUID.
			foreach (var node in globalSettings.GeoFences.Nodes)
			{
				if (node.Type == GroupNodeType.ELEMENT)
				{
					node.setCachedInformation();

					if (node.geoCache == null)
						failedElements.Add(node.GUID);
				}
			}

			if (failedElements.Any())
			{
				// The error log gets only the count, while the trace log also lists the
				// comma-joined GUIDs.
				GlobalSettings.LogError("LoadGeofences: {0} element(s) loading failed", failedElements.Count);
				GlobalSettings.LogTrace("LoadGeofences: {0} element(s) loading failed: {1}", failedElements.Count, 
							string.Join(",", failedElements));
			}
		}

		protected override void SetPhotoStorage(GlobalSettings newGlobalSettings)
		{
			// Resolves the photo storage from the shared container rather than constructing it.
			newGlobalSettings.PhotoStorage = Resolver.Resolve<IPhotoStorage>(GlobalSettings.Container);
		}
	}
}
