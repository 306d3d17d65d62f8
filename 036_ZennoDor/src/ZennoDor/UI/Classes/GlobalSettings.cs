/*
 * Application-wide settings for the UI layer, extending the shared GlobalSettings base with
 * startup configuration, proxy loading, module queries and property writes. The static startup
 * methods read command-line arguments and the app config to set the data, log, language and import
 * folders, the log level and the KML import defaults. An explicit argument beats the config value,
 * which beats the built-in default. Proxy settings and credentials come from encrypted per-system
 * and per-user files on the first GetProxy call and stay cached until NetworkSettingsChangedInvoke
 * clears them. Instance methods ask installed modules, the active one first, for current element
 * GUIDs, roles, panels and images, and SetPropsGeneral passes property changes to
 * SetGrpComSettings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using DevExpress.XtraBars.Docking;
using DryIoc;
using Polenter.Serialization;

namespace ZennoDor.UI.Classes
{
	public partial class GlobalSettings : ZennoDor.Classes.GlobalSettings
	{
		public static GarraTix.ModuleControlsFlags moduleControlsFlags;

		public static string CommandLineSchema = "";

		/// <summary>
		/// Filled by LoadKmlImportOptions from app config; it stays null until that method runs.
		/// </summary>
		public static KMLImportOptions KMLImportOption;

		public string SelectedLang;

		/// <summary>
		/// Cleared and refilled from the scheme storage service by RefreshSchemes.
		/// </summary>
		public List<AGScheme> includedSchemes = new List<AGScheme>();

		/// <summary>
		/// Tells GetProxy whether NetworkSetting and NetworkCredential are already loaded. Volatile
		/// makes a reset from another thread visible to the next GetProxy call.
		/// </summary>
		private volatile bool proxyResult;

		private GarraTix.NetworkSetting _proxySettings;

		private GarraTix.NetworkLoginPasswordCredential _proxyUser;

		/// <summary>
		/// Command-line prefixes for folder, schema and log-level options.
		/// </summary>
		private const string cmdlangdir = "-dirlang:";

		private const string cmdimportdir = "-dirimport:";

		private const string cmduserdir = "-diruser:";

		private const string cmdcommondir = "-dircommon:";

		private const string cmdlogdir = "-dirlog:";

		private const string cmdschema = "-schema:";

		private const string cmdloglevel = "-loglevel:";

		/// <summary>
		/// App config keys; the data-folder keys match the literals that ConfigureDataFolders
		/// reads.
		/// </summary>
		internal const string CommonDataDirectoryKey = "common-data-directory";

		internal const string UserDataDirectoryKey = "user-data-directory";

		internal const string LogsDirectoryKey = "logs-directory";

		internal const string LogLevelKey = "log-level";

		internal const string RestoreDesktopKey = "restore-desktop";

		internal const string SaveModifiedSchemeKey = "save-modified-scheme";

		private const string DefaultProductSuffix = ".Pro 7.2";

		/// <summary>
		/// Maps an upper-cased locale to a product suffix; GetApplicationName upper-cases its input
		/// before the lookup.
		/// </summary>
		private readonly Dictionary<string, string> ProductNames = new Dictionary<string, string>
		{
			{ "ALBANIA", ".Pro 7.2" },
			{ "CROATIA", ".Pro 7.2" },
			{ "HR", ".Pro 7.2" },
			{ "IRAQ", ".Lite 3.0" },
			{ "SERBIA", ".Pro 6.2" },
			{ "VIETNAM", ".Pro" }
		};

		public const string DefaultProductName = "AutoGRAPH.Pro 7.2";

		public void NetworkSettingsChangedInvoke(GarraTix.NetworkSetting newSettings, System.Net.NetworkCredential newCredentials)
		{
			// Drops the cached proxy values and the loaded flag so that the next GetProxy call
			// reloads both from disk. The arguments are not stored here.
			NetworkSetting = null;
			NetworkCredential = null;
			proxyResult = false;
		}

		internal GarraTix.NetworkSetting NetworkSetting
		{
			get
			{
				return _proxySettings;
			}
			private set
			{
				_proxySettings = value;
			}
		}

		internal GarraTix.NetworkLoginPasswordCredential NetworkCredential
		{
			get
			{
				return _proxyUser;
			}
			private set
			{
				_proxyUser = value;
			}
		}

		/// <summary>
		/// Loads the settings and credentials once, then reuses them. The result is null unless the
		/// loaded setting has the requested channel set in UseProxyFor. For example, a setting
		/// whose UseProxyFor holds only one target returns null for any other channel.
		/// </summary>
		public GarraTix.GetProxyResult GetProxy(GarraTix.ProxyTarget channel)
		{
			if (!proxyResult)
			{
				LogInfo(ResourceStrings.DecryptString("", 62380));
				NetworkSetting = LoadNetworkSetting();
				NetworkCredential = LoadUserCredential();
				LogInfo("Loaded analogue of SchemeUserRightsConnection: " + (NetworkSetting?.ToString() ?? ResourceStrings.DecryptString("", 63561)) + "; loaded credentials " + ((NetworkCredential != null) ? (NetworkCredential.WinAuth ? "WinAuth" : NetworkCredential.Login) : "Null"));
			}
			// Set after the load attempt, so a failed load is not retried. The loaders fall back
			// to defaults rather than throwing.
			proxyResult = true;
			GarraTix.NetworkSetting networkSetting = (NetworkSetting != null && NetworkSetting.UseProxyFor.HasFlag(channel)) ? NetworkSetting : null;
			if (networkSetting == null)
			{
				return null;
			}
			return new GarraTix.GetProxyResult(networkSetting, NetworkCredential);
		}

		/// <summary>
		/// Reads the per-system file, decrypts it and deserializes it with SharpSerializer. A
		/// missing file or any exception gives GetDefault(). If the file deserializes to another
		/// type, the `as` cast returns null instead.
		/// </summary>
		internal static GarraTix.NetworkSetting LoadNetworkSetting()
		{
			try
			{
				string path = settingsFilePerSystem;
				if (System.IO.File.Exists(path))
				{
					using (Stream input = new MemoryStream(EncryptHandler.Decrypt(System.IO.File.ReadAllBytes(path))))
					{
						return new SharpSerializer(serializerXmlSettings).Deserialize(input) as GarraTix.NetworkSetting;
					}
				}
			}
			catch (Exception ex)
			{
				LogError("Error during LoadSchemeUserRightsConnectionSettings: " + ex.Message, ex);
			}
			return GarraTix.NetworkSetting.GetDefault();
		}

		/// <summary>
		/// Works like LoadNetworkSetting with the per-user file. Here a missing file, an exception
		/// or a wrong-typed result all give a new empty credential, so the result is never null.
		/// </summary>
		internal static GarraTix.NetworkLoginPasswordCredential LoadUserCredential()
		{
			try
			{
				string path = settingsFilePerUser;
				if (System.IO.File.Exists(path))
				{
					using (Stream input = new MemoryStream(EncryptHandler.Decrypt(System.IO.File.ReadAllBytes(path))))
					{
						GarraTix.NetworkLoginPasswordCredential networkLoginPasswordCredential2 = new SharpSerializer(serializerXmlSettings).Deserialize(input) as GarraTix.NetworkLoginPasswordCredential;
						if (networkLoginPasswordCredential2 == null)
						{
							networkLoginPasswordCredential2 = new GarraTix.NetworkLoginPasswordCredential();
						}
						return networkLoginPasswordCredential2;
					}
				}
			}
			catch (Exception ex)
			{
				LogError("Error during LoadSchemeUserRightsConnectionSettings: " + ex.Message, ex);
			}
			return new GarraTix.NetworkLoginPasswordCredential();
		}

		/// <summary>
		/// Merges the roles of every module whose Module is a GarraTix.IDeviceDataBase, keyed by
		/// role name and sorted by key. When two modules report the same key, the value that
		/// compares lower is kept. For example, if the stored value's CompareTo(new) is 1, the new
		/// value replaces it.
		/// </summary>
		public SortedDictionary<string, ServerSecurityInfo> getRoles()
		{
			SortedDictionary<string, ServerSecurityInfo> sortedDictionary = new SortedDictionary<string, ServerSecurityInfo>();
			foreach (InstalledModule module in installedModules.Where((ZennoDor.InstalledModule item) => item.Module is GarraTix.IDeviceDataBase))
			{
				foreach (KeyValuePair<string, ServerSecurityInfo> item2 in ((GarraTix.UI.IDeviceDataBase)module.Module).GetAllRoles())
				{
					if (!sortedDictionary.TryGetValue(item2.Key, out ServerSecurityInfo c))
					{
						sortedDictionary.Add(item2.Key, item2.Value);
					}
					else if (c.CompareTo(item2.Value) > 0)
					{
						sortedDictionary[item2.Key] = item2.Value;
					}
				}
			}
			return sortedDictionary;
		}

		/// <summary>
		/// Opens intLanguagesFolder/Language_&lt;lng lower-cased&gt;.xml; for "EN" that is
		/// Language_en.xml. If the file is missing, the empty document has no
		/// /Language/Options/CultureInfo node and rtl is left as passed in. Errors are logged, not
		/// thrown.
		/// </summary>
		public void TryGetRightToLeftFromTranslation(string lng, ref RightToLeft rtl)
		{
			try
			{
				string text = Path.Combine(intLanguagesFolder, $"{"Language"}_{lng.ToLower()}.xml");
				XmlDocument xmlDocument = new XmlDocument();
				if (System.IO.File.Exists(text))
				{
					xmlDocument.Load(text);
				}
				XmlElement xmlElement = xmlDocument.SelectSingleNode("/Language/Options")?.SelectSingleNode("CultureInfo") as XmlElement;
				if (xmlElement != null)
				{
					GarraTix.Extenders.TranslateExtenders.getValueAttribute(xmlElement, "RightToLeft", ref rtl);
				}
			}
			catch (Exception ex)
			{
				LogError("Error while getting Right to Left value from translation. " + ex.Message, ex);
			}
		}

		/// <summary>
		/// The active module is asked first, trying IDeviceSelector, then ITripsSelector, then
		/// IViewer. If none applies, the first module from GetModulesIncludesAutoAdded that is an
		/// IDeviceSelector answers. Guid.Empty means no such module exists.
		/// </summary>
		internal Guid GetCurrentDeviceOrGroupGuid()
		{
			if (activeModule != null)
			{
				if (activeModule.Module is GarraTix.IDeviceSelector)
				{
					return ((GarraTix.UI.IDeviceSelector)activeModule.Module).GetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)activeModule.ShellProvider);
				}
				if (activeModule.Module is GarraTix.ITripsSelector)
				{
					return ((GarraTix.UI.ITripsSelector)activeModule.Module).GetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)activeModule.ShellProvider);
				}
				if (activeModule.Module is GarraTix.IViewer)
				{
					return ((GarraTix.UI.IViewer)activeModule.Module).GetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)activeModule.ShellProvider);
				}
			}
			InstalledModule iM = GetModulesIncludesAutoAdded().Cast<InstalledModule>().FirstOrDefault((InstalledModule item) => item.Module is GarraTix.IDeviceSelector);
			if (iM == null)
			{
				return Guid.Empty;
			}
			return ((GarraTix.UI.IDeviceSelector)iM.Module).GetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)iM.ShellProvider);
		}

		/// <summary>
		/// Only the active module is asked here; there is no fallback, so the result is Guid.Empty
		/// when it is not an IDriverSelector.
		/// </summary>
		internal Guid GetCurrentDriverGuid()
		{
			if (activeModule != null && activeModule.Module is GarraTix.IDriverSelector)
			{
				return ((GarraTix.UI.IDriverSelector)activeModule.Module).GetCurrentGroupOrDriver((GarraTix.UI.IZennoDor)activeModule.ShellProvider);
			}
			return Guid.Empty;
		}

		/// <summary>
		/// Like GetCurrentDriverGuid, but for IImplementSelector.
		/// </summary>
		internal Guid GetCurrentImplementGuid()
		{
			if (activeModule != null && activeModule.Module is GarraTix.IImplementSelector)
			{
				return ((GarraTix.UI.IImplementSelector)activeModule.Module).GetCurrentGroupOrImplement((GarraTix.UI.IZennoDor)activeModule.ShellProvider);
			}
			return Guid.Empty;
		}

		/// <summary>
		/// True only when nothing beyond a fresh default scheme exists. The scheme must be empty
		/// and not saved in storage, with no AG-type modules installed. Each element tree must hold
		/// just the root group. Each listed built-in module must report Device and Driver settings
		/// equal to its empty-scheme definition. Each tree is assumed to have at least one node,
		/// because Nodes[0] is read.
		/// </summary>
		internal bool HasOnlyDefaultElements()
		{
			if (!CurrentScheme.IsEmpty)
			{
				return false;
			}
			if (AppBootstrap.SchemeStorageService.Exists(CurrentScheme.GUID))
			{
				return false;
			}
			int num = installedModules.Count((ZennoDor.InstalledModule item) => item.ModuleInfo.moduleType == ModuleType.AG);
			if (num > 0)
			{
				return false;
			}
			if (Devices.Nodes.Length > 1 || Devices.Nodes[0].Name != CommonFields.str_RootGroup)
			{
				return false;
			}
			if (GeoFences.Nodes.Length > 1 || GeoFences.Nodes[0].Name != CommonFields.str_RootGroup)
			{
				return false;
			}
			if (Drivers.Nodes.Length > 1 || Drivers.Nodes[0].Name != CommonFields.str_RootGroup)
			{
				return false;
			}
			if (Implements.Nodes.Length > 1 || Implements.Nodes[0].Name != CommonFields.str_RootGroup)
			{
				return false;
			}
			if (Tasks.Nodes.Length > 1 || Tasks.Nodes[0].Name != CommonFields.str_RootGroup)
			{
				return false;
			}
			ZennoDor.InstalledModule[] modules = new ZennoDor.InstalledModule[]
			{
				mainImageSelectorModule,
				serialNumberSelectorModule,
				timeZoneSelectorModule,
				propertiesRegistryModule,
				settingsLoggerModule,
				oleServerModule,
				processedAreaCalculationModule,
				informerModule,
				techControlModule,
				deviceDataHandlerModule
			};
			// A null entry in modules counts as empty, because IsEmptyGroupComparer returns true
			// for null.
			foreach (ElementType elementType in new ElementType[] { ElementType.Device, ElementType.Driver })
			{
				foreach (ZennoDor.InstalledModule module in modules)
				{
					if (!IsEmptyGroupComparer((InstalledModule)module, elementType))
					{
						return false;
					}
				}
			}
			return true;
		}

		public void RefreshLocalSchemesList()
		{
			RefreshSchemes();
			AppBootstrap.MainWindow.RebuildRecentSchemesMenu();
		}

		/// <summary>
		/// The list is cleared before loading. If GetSchemes throws, includedSchemes stays empty
		/// and the error is logged as fatal.
		/// </summary>
		internal void RefreshSchemes()
		{
			LogInfo("Start updatelocal schemes from " + schemesFolder + ResourceStrings.DecryptString("", 63304));
			try
			{
				includedSchemes.Clear();
				includedSchemes.AddRange(AppBootstrap.SchemeStorageService.GetSchemes());
			}
			catch (Exception ex)
			{
				LogFatal("Scheme list loading error", ex);
			}
		}

		/// <summary>
		/// Compares what the module defines as empty-scheme settings with the settings now stored
		/// for the root node of the element tree for settingsType, taking all inherited values. A
		/// null array on either side is treated as empty. When GetElements returns null, the
		/// Devices tree is used.
		/// </summary>
		private bool IsEmptyGroupComparer(InstalledModule recoverEventRepository2D, ElementType settingsType)
		{
			if (recoverEventRepository2D == null)
			{
				return true;
			}
			IAutoGRAPHSettings[] storedSettingsFormSchema = recoverEventRepository2D.Module.GetSettingsObject(recoverEventRepository2D.ShellProvider, SettingsType.IsEmptySchemeDefinition, settingsType);
			if (storedSettingsFormSchema == null)
			{
				storedSettingsFormSchema = new IAutoGRAPHSettings[0];
			}
			ZennoDor.Classes.Elements elements = GetElements(settingsType, false);
			if (elements == null)
			{
				elements = Devices;
			}
			ElementNode[] nodes = elements.Nodes;
			IAutoGRAPHSettings[] mySettings = GetMySettings(SettingsType.IsEmptySchemeDefinition, settingsType, nodes[0].GUID, InheritType.All, recoverEventRepository2D);
			if (mySettings == null)
			{
				mySettings = new IAutoGRAPHSettings[0];
			}
			object settings2 = mySettings;
			return InstalledModuleExtenders.settingsEquals(storedSettingsFormSchema, settings2);
		}

		/// <summary>
		/// Returns the first module with a caption item hosted by the given dock panel, or null.
		/// Modules with null CaptionItems and null captions are skipped.
		/// </summary>
		internal InstalledModule FindModuleByPanel(DockPanel df)
		{
			foreach (InstalledModule item in installedModules.Cast<InstalledModule>().Where((InstalledModule module) => module.CaptionItems != null))
			{
				foreach (ModuleCaption caption in item.CaptionItems.Where((ModuleCaption c) => c != null))
				{
					if (caption.HostControl == df)
					{
						return item;
					}
				}
			}
			return null;
		}

		public ModuleControl[] GetMyPanels(InstalledModule iModule)
		{
			return iModule.GetModuleControls();
		}

		/// <summary>
		/// AssemblyResolve handler that matches only the simple assembly name against the available
		/// module assemblies, so version and culture are ignored. Returning null leaves the load
		/// failure to the runtime.
		/// </summary>
		internal Assembly ResolveAssembly(object sender, ResolveEventArgs args)
		{
			AssemblyName assemblyName = new AssemblyName(args.Name);
			ModuleClassInfo moduleInfo = GlobalSettingsConstructor.availableModules.FirstOrDefault((ModuleClassInfo e) => e.Assembly.GetName().Name.Equals(assemblyName.Name));
			return moduleInfo?.Assembly;
		}

		internal void OnUnhandledException(object sender, UnhandledExceptionEventArgs args)
		{
			// ExceptionObject may be a non-Exception object; such values are not logged.
			if (args.ExceptionObject is Exception ex)
			{
				LogFatal("UnhandledException.", ex);
			}
		}

		internal void OnThreadException(object sender, ThreadExceptionEventArgs eventArgs)
		{
			LogFatal("ThreadException.", eventArgs.Exception);
		}

		/// <summary>
		/// IsAssignableFrom also matches subclasses and implementers of type, not just exact types.
		/// </summary>
		internal InstalledModule[] GetModulesOfType(Type type)
		{
			return installedModules.Cast<InstalledModule>().Where((InstalledModule item) => type.IsAssignableFrom(item.ModuleInfo.Type)).ToArray();
		}

		/// <summary>
		/// The flags are exact, case-sensitive matches. The "-filepath;" prefix is matched
		/// case-insensitively, so "-FilePath;scheme.xml" sets CommandLineSchema to "scheme.xml".
		/// ReadLanguageAndImportFolderArgs also applies any data-folder arguments.
		/// </summary>
		internal static void ReadCommandLineArgs()
		{
			string[] commandLineArgs = Environment.GetCommandLineArgs();
			if (!commandLineArgs.Any())
			{
				return;
			}
			IsTranslatorEnabled = commandLineArgs.Contains("-translator");
			AppBootstrap.IsInitialized = commandLineArgs.Contains(ResourceStrings.DecryptString("", 62738));
			IsOleDisabled = commandLineArgs.Contains(ResourceStrings.DecryptString("", 62396));
			ReadLanguageAndImportFolderArgs();
			string schemaArg = commandLineArgs.FirstOrDefault((string e) => e.ToLower().StartsWith("-filepath;"));
			if (!string.IsNullOrEmpty(schemaArg))
			{
				CommandLineSchema = schemaArg.Substring("-filepath;".Length);
			}
		}

		/// <summary>
		/// Each value is read from the app config. A missing or unparsable entry falls back to its
		/// default: 1 calculation thread, default colors and props on, line width 1 and fill alpha
		/// 127. FieldAddress has no fallback and stays null when missing.
		/// </summary>
		internal static void LoadKmlImportOptions()
		{
			AppBootstrap.AppSettings.CalculationThreadsCount = int.TryParse(ConfigurationManager.AppSettings[ResourceStrings.DecryptString("", 61310)], out int threadsCount) ? threadsCount : 1;
			KMLImportOption = new KMLImportOptions();
			KMLImportOption.FieldName = ConfigurationManager.AppSettings[ResourceStrings.DecryptString("", 60442)] ?? ResourceStrings.DecryptString("", 63202);
			KMLImportOption.FieldAddress = ConfigurationManager.AppSettings[ResourceStrings.DecryptString("", 62082)];
			KMLImportOption.UseDefaultColors = bool.TryParse(ConfigurationManager.AppSettings[ResourceStrings.DecryptString("", 60519)], out bool useDefaultColors) ? useDefaultColors : true;
			KMLImportOption.UseDefaultProps = bool.TryParse(ConfigurationManager.AppSettings[ResourceStrings.DecryptString("", 62792)], out bool useDefaultProps) ? useDefaultProps : true;
			KMLImportOption.LineWidth = int.TryParse(ConfigurationManager.AppSettings[ResourceStrings.DecryptString("", 62953)], out int lineWidth) ? lineWidth : 1;
			KMLImportOption.FillAlfa = int.TryParse(ConfigurationManager.AppSettings[ResourceStrings.DecryptString("", 58006)], out int fillAlfa) ? fillAlfa : 127;
			// Color.FromArgb(int) takes the whole 32-bit ARGB value, so the config entry must hold
			// it as one signed integer.
			KMLImportOption.FillColor = Color.FromArgb(int.TryParse(ConfigurationManager.AppSettings[ResourceStrings.DecryptString("", 60364)], out int fillColor) ? fillColor : -16181);
			KMLImportOption.LineColor = Color.FromArgb(int.TryParse(ConfigurationManager.AppSettings[ResourceStrings.DecryptString("", 58446)], out int lineColor) ? lineColor : -16777216);
		}

		/// <summary>
		/// Config values and built-in defaults are applied first, then command-line arguments, so
		/// an argument replaces the config choice.
		/// </summary>
		internal static void InitializeDataFolders()
		{
			ConfigureDataFolders(null, null);
			ReadDataFolderArgs();
		}

		/// <summary>
		/// The folder comes from the parameter, then the config, then ApplicationLogFolder. A
		/// leading "~" is resolved first, and the path is made absolute against shellFolder. A path
		/// with invalid characters leaves logFolder unchanged.
		/// </summary>
		internal static void ConfigureLogging(string logsDirectory = null, string logLevelText = null)
		{
			char[] invalidPathChars = Path.GetInvalidPathChars();
			string text = OtherExtenders.getAbsoluteFileName(ResolveAppPath(logsDirectory ?? ConfigurationManager.AppSettings[ResourceStrings.DecryptString("", 62051)]), shellFolder, true);
			if (string.IsNullOrEmpty(text))
			{
				text = ApplicationLogFolder;
			}
			if (text.IndexOfAny(invalidPathChars) < 0)
			{
				logFolder = text;
			}
			// The level comes from the parameter, then the config, then ApplicationLogLevel.
			string level = logLevelText ?? ConfigurationManager.AppSettings[ResourceStrings.DecryptString("", 58282)];
			if (string.IsNullOrEmpty(level))
			{
				level = ApplicationLogLevel.ToString();
			}
			if (level != null)
			{
				logLevel = LogLevelExtention.GetLogLevelFromString(level);
			}
		}

		/// <summary>
		/// Each folder is chosen in the same order as in ConfigureLogging: the parameter, then the
		/// config key, then the application default. DSC is appended. A path with invalid
		/// characters leaves the previous folder value in place.
		/// </summary>
		internal static void ConfigureDataFolders(string commonDataDirectory = null, string userDataDirectory = null)
		{
			char[] invalidPathChars = Path.GetInvalidPathChars();
			string text = OtherExtenders.getAbsoluteFileName(ResolveAppPath(commonDataDirectory ?? ConfigurationManager.AppSettings["common-data-directory"]), shellFolder, true);
			if (string.IsNullOrEmpty(text))
			{
				text = CommonApplicationDataFolder;
			}
			if (text.IndexOfAny(invalidPathChars) < 0)
			{
				commonDataFolder = text + DSC;
			}
			string text2 = OtherExtenders.getAbsoluteFileName(ResolveAppPath(userDataDirectory ?? ConfigurationManager.AppSettings["user-data-directory"]), shellFolder, true);
			if (string.IsNullOrEmpty(text2))
			{
				text2 = ApplicationDataFolder;
			}
			if (text2.IndexOfAny(invalidPathChars) < 0)
			{
				userDataFolder = text2 + DSC;
			}
		}

		/// <summary>
		/// The user data folder (settings, desktops, recent lists), made at start when it is not there yet
		/// </summary>
		internal static void CreateUserDataFolder()
		{
			// CreateDirectory also makes missing parent folders and does nothing if the folder
			// already exists. userDataFolder must be configured first.
			Directory.CreateDirectory(userDataFolder);
		}

		/// <summary>
		/// Unlike the data-folder options, the prefixes here are matched case-sensitively. Each
		/// value is made absolute against shellFolder with DSC appended, and it is used only if it
		/// has no invalid path characters.
		/// </summary>
		private static void ReadLanguageAndImportFolderArgs()
		{
			string[] args = Environment.GetCommandLineArgs();
			if (!args.Any())
			{
				return;
			}
			char[] invalidPathChars = Path.GetInvalidPathChars();
			string languageArg = args.FirstOrDefault((string e) => e.StartsWith("-dirlang:"));
			if (!string.IsNullOrEmpty(languageArg))
			{
				languageArg = OtherExtenders.getAbsoluteFileName(languageArg.Replace(ResourceStrings.DecryptString("", 57874), string.Empty), shellFolder, true) + DSC;
				if (languageArg.IndexOfAny(invalidPathChars) < 0)
				{
					intLanguagesFolder = languageArg;
				}
			}
			string importArg = args.FirstOrDefault((string e) => e.StartsWith(ResourceStrings.DecryptString("", 58466)));
			if (!string.IsNullOrEmpty(importArg))
			{
				importArg = OtherExtenders.getAbsoluteFileName(importArg.Replace(ResourceStrings.DecryptString("", 61834), string.Empty), shellFolder, true) + DSC;
				if (importArg.IndexOfAny(invalidPathChars) < 0)
				{
					importFolder = importArg;
				}
			}
			ReadDataFolderArgs();
		}

		/// <summary>
		/// Prefixes are matched case-insensitively. If neither argument is present, nothing
		/// changes. If only one is present, the other folder is chosen again from config or its
		/// default by ConfigureDataFolders.
		/// </summary>
		private static void ReadDataFolderArgs()
		{
			string[] args = Environment.GetCommandLineArgs();
			if (!args.Any())
			{
				return;
			}
			char[] invalidPathChars = Path.GetInvalidPathChars();
			string userDataArg = args.FirstOrDefault((string e) => e.ToLower().StartsWith(ResourceStrings.DecryptString("", 57915)));
			if (!string.IsNullOrEmpty(userDataArg) && userDataArg.IndexOfAny(invalidPathChars) < 0)
			{
				userDataArg = userDataArg.Substring(ResourceStrings.DecryptString("", 58700).Length);
			}
			string commonDataArg = args.FirstOrDefault((string e) => e.ToLower().StartsWith(ResourceStrings.DecryptString("", 57744)));
			if (!string.IsNullOrEmpty(commonDataArg) && commonDataArg.IndexOfAny(invalidPathChars) < 0)
			{
				commonDataArg = commonDataArg.Substring(ResourceStrings.DecryptString("", 59051).Length);
			}
			if (string.IsNullOrEmpty(userDataArg) && string.IsNullOrEmpty(commonDataArg))
			{
				return;
			}
			ConfigureDataFolders(commonDataArg, userDataArg);
			LogInfo(ResourceStrings.DecryptString("", 60808) + commonDataFolder);
			LogInfo("User data folder: " + userDataFolder);
		}

		/// <summary>
		/// Only a leading "~" is replaced. For example, "~logs" becomes AppDomain base directory +
		/// "logs". Null and other strings are returned unchanged.
		/// </summary>
		internal static string ResolveAppPath(string str)
		{
			if (str != null && str.StartsWith("~"))
			{
				return AppDomain.CurrentDomain.BaseDirectory + str.Substring(1);
			}
			return str;
		}

		/// <summary>
		/// Null when no main image selector module is installed.
		/// </summary>
		public GarraTix.Extenders.ImageCollection[] GetModuleImages(ElementType elementType)
		{
			if (mainImageSelectorModule == null)
			{
				return null;
			}
			return ((ZennoDor.UI.Modules.MainImageSelector.MainImageSelector)mainImageSelectorModule.Module).GetImageCollectionsByElement(elementType);
		}

		/// <summary>
		/// Unsubscribes from the tech control module's MileagesUpdated before the base closes the
		/// modules, so the closed module keeps no handler into this object.
		/// </summary>
		public override System.Threading.Tasks.Task CloseInstalledModules()
		{
			if (techControlModule != null)
			{
				((GarraTix.ITechControl)techControlModule.Module).MileagesUpdated -= GlobalSettings_MileagesUpdated;
			}
			return base.CloseInstalledModules();
		}

		public void GlobalSettings_MileagesUpdated(object sender, EventArgs e)
		{
			InCrossWorking(InvalidateDataHandlerSources);
		}

		/// <summary>
		/// Each data handler is told that its group sources changed, with Guid.Empty. Every call is
		/// caught on its own, so one failing module does not stop the rest.
		/// </summary>
		private void InvalidateDataHandlerSources()
		{
			foreach (InstalledModule item in installedModules.Where((ZennoDor.InstalledModule module) => module.Module is GarraTix.IDeviceDataHandler))
			{
				try
				{
					((GarraTix.IDeviceDataHandler)item.Module).InvalidSources(item.ShellProvider, SourceChangeType.Groups, Guid.Empty);
				}
				catch (Exception ex)
				{
					LogFatal(ResourceStrings.DecryptString("", 57876), ex, item);
				}
			}
		}

		public string GetLocalizedApplicationName()
		{
			// Resolves ILocale from the DryIoc container's current scope; IfUnresolved.Throw makes
			// this throw when no ILocale is registered.
			return GetApplicationName(DryIoc.Resolver.Resolve<ILocale>(Container.WithCurrentScope(Container.CurrentScope), IfUnresolved.Throw).Locale);
		}

		/// <summary>
		/// Returns only the suffix, not a full name. For example, "iraq" becomes "IRAQ" and gives
		/// ".Lite 3.0", while a locale not in the table gives ".Pro 7.2".
		/// </summary>
		public string GetApplicationName(string locale)
		{
			string value;
			string text = ((!ProductNames.TryGetValue(locale.ToUpper(), out value)) ? ".Pro 7.2" : value);
			return text;
		}

		public override ZennoDor.Classes.ElementSources CreateElementSources(ElementType element, ZennoDor.Classes.GlobalSettings settings)
		{
			// Always builds the UI-layer ElementSources bound to this instance.
			return new ElementSources(element, this);
		}

		/// <summary>
		/// Returns false without changes when there is nothing to apply, when no properties
		/// registry module is installed, or when setupMode differs from the current element type.
		/// The one exception is setupMode None while a Scheme is current.
		/// </summary>
		public override bool SetPropsGeneral(bool isTableProperties, ElementType element, Guid guid, ElementType setupMode, RegistryProperty[] newProperties, bool replaceTableToItem, DateTime dt)
		{
			if (newProperties == null || newProperties.Length == 0 || propertiesRegistryModule == null)
			{
				return false;
			}
			if (!(setupMode == AppBootstrap.CurrentElementType || (setupMode == ElementType.None && AppBootstrap.CurrentElementType == ElementType.Scheme)))
			{
				return false;
			}
			// A default DateTime means no time was given, so the current UTC time is used.
			if (dt == default(DateTime))
			{
				dt = DateTime.UtcNow;
			}
			bool result = false;
			ElementSources elementSources = new ElementSources(element, this);
			bool isCurrentTable = element == setupMode;
			// Copies are taken so the caller's property objects are not altered by the writes
			// below.
			newProperties = newProperties.Select(RegistryProperty.Copy).ToArray();
			// Inherited properties are written first to the parent group of guid. This needs guid
			// and its parent both to be in the element tree; otherwise the step is skipped.
			RegistryProperty[] inheritedProperties = newProperties.Where((RegistryProperty e) => e.inherited).Select(RegistryProperty.Copy).ToArray();
			if (inheritedProperties.Any()
				&& elementSources.ElementTreeViewNodes != null
				&& elementSources.ElementTreeViewNodes.TryGetValue(guid, out ElementTreeViewNode node)
				&& elementSources.ElementTreeViewNodes.TryGetValue(node.ParentID, out ElementTreeViewNode parent)
				&& SetGrpComSettings(isTableProperties, element, parent.ID, elementSources, isCurrentTable, inheritedProperties, true, replaceTableToItem, dt))
			{
				result = true;
			}
			// All properties are then written to the element itself. The result is true if either
			// write succeeded.
			if (SetGrpComSettings(isTableProperties, element, guid, elementSources, isCurrentTable, newProperties, false, replaceTableToItem, dt))
			{
				result = true;
			}
			return result;
		}
	}
}
