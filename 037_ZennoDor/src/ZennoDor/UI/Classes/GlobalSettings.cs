using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Xml;
using System.Net;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;
using System.Configuration;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.Utils;
using Polenter.Serialization;
using DryIoc;

using NLog;

using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.UI.Modules.Desktop;
using ZennoDor.Extenders;
using ZennoDor.UI;
using DevExpress.XtraEditors;
using ZennoDor.UI.Modules.Options;
using DevExpress.XtraBars.Docking;
using ZennoDor.UI.Modules.RouteView;
using System.Threading.Tasks;

namespace ZennoDor.UI.Classes
{
    public class GlobalSettings : ZennoDor.Classes.GlobalSettings
    {
        public static ModuleControlsFlags moduleControlsFlags = ModuleControlsFlags.None;
        public static KMLImportOptions KMLImportOption;
        
        public List<AGScheme> includedSchemes = new List<AGScheme>();
        public static string CommandLineSchema = "";

        public string SelectedLang;

        public void NetworkSettingsChangedInvoke(NetworkSetting newSettings, System.Net.NetworkCredential newCredentials)
        {
            NetworkSetting ad = null;
            NetworkSetting = ad;
            NetworkCredential = null;
            settingsLoaded = false;
        }

        volatile bool settingsLoaded;

        NetworkSetting networkSetting;
        internal NetworkSetting NetworkSetting
        {
            get => networkSetting;
            private set => networkSetting = value;
        }

        NetworkLoginPasswordCredential networkCredential;
        internal NetworkLoginPasswordCredential NetworkCredential
        {
            get => networkCredential;
            private set => networkCredential = value;
        }

        public GetProxyResult GetProxy(ProxyTarget channel)
        {
            if (!settingsLoaded)
            {
                LogInfo("Reading network settings from file");
                NetworkSetting = LoadNetworkSetting();
                NetworkCredential = LoadNetworkCredential();
                LogInfo("Network settings have been changed to: " + (NetworkSetting?.ToString() ?? "null") + "; credentials: " + (NetworkCredential == null ? "NULL" : NetworkCredential.WinAuth ? "Windows username&password" : NetworkCredential.Login));
            }

            settingsLoaded = true;

            NetworkSetting setting = NetworkSetting != null && NetworkSetting.UseProxyFor.HasFlag(channel) ? NetworkSetting : null;
            if (setting != null)
                return new GetProxyResult(setting, NetworkCredential);

            return null;
        }      

        #region file name of special folder
        const string LanguagesDirArg = "-dirlang:";
        const string ImportDirArg = "-dirimport:";
        const string UserDirArg = "-diruser:";
        const string CommonDirArg = "-dircommon:";
        const string LogDirArg = "-dirlog:";
        const string SchemaArg = "-schema:";
        const string LogLevelArg = "-loglevel:";

        internal const string CommonDataDirectoryKey = "common-data-directory";
        internal const string UserDataDirectoryKey = "user-data-directory";
        internal const string LogsDirectoryKey = "logs-directory";
        internal const string LogLevelKey = "log-level";
        internal const string RestoreDesktopKey = "restore-desktop";
        internal const string SaveModifiedSchemeKey = "save-modified-scheme";
        #endregion

        const string ProductSuffix = ".Pro 7.2";

        public const string DefaultProductName = "AutoGRAPH.Pro 7.2";

        #region network

        internal static NetworkSetting LoadNetworkSetting()
        {
            try
            {
                string e = settingsFilePerSystem;
                if (File.Exists(e))
                    using (MemoryStream ms = new MemoryStream(EncryptHandler.Decrypt(File.ReadAllBytes(e))))
                        return new SharpSerializer(serializerXmlSettings).Deserialize(ms) as NetworkSetting;
            }
            catch (Exception ex)
            {
                LogError("Unhandled exception in global settings: " + ex.Message, ex);
            }
            return NetworkSetting.GetDefault();
        }

        internal static NetworkLoginPasswordCredential LoadNetworkCredential()
        {
            try
            {
                string e = settingsFilePerUser;
                if (File.Exists(e))
                    using (MemoryStream ms = new MemoryStream(EncryptHandler.Decrypt(File.ReadAllBytes(e))))
                    {
                        NetworkLoginPasswordCredential ret = new SharpSerializer(serializerXmlSettings).Deserialize(ms) as NetworkLoginPasswordCredential;
                        return ret ?? new();
                    }
            }
            catch (Exception ex)
            {
                LogError("Unhandled exception in global settings: " + ex.Message, ex);
            }

            return new();
        }

        public SortedDictionary<string, ServerSecurityInfo> getRoles()
        {
            var retVal = new SortedDictionary<string, ServerSecurityInfo>();
            foreach (var module in installedModules.Where(x => x.Module is IDeviceDataBase))
            {
                foreach (var role in ((IDeviceDataBase)module.Module).GetAllRoles())
                {
                    ServerSecurityInfo existRole;
                    if (!retVal.TryGetValue(role.Key, out existRole))
                        retVal.Add(role.Key, role.Value);
                    else
                    {
                        if (existRole.CompareTo(role.Value) > 0)
                            retVal[role.Key] = role.Value;
                    }
                }
            }
            return retVal;
        }

        #endregion


        #region languages
        public void TryGetRightToLeftFromTranslation(string lng, ref RightToLeft rtl)
        {
            try
            {
                string fileName = String.Format("ZennoDorLocalizationTable-{0}.xml", lng.ToLower());
                string path = Path.Combine(intLanguagesFolder, fileName);

                XmlDocument doc = new XmlDocument();
                if (!File.Exists(path))
                    return;

                doc.Load(path);
                XmlNode parentNode = doc.SelectSingleNode("Translation/ParentJson");
                XmlElement scheme = (parentNode?.SelectSingleNode("scheme")) as XmlElement;
                if (scheme == null)
                    return;
                scheme.getValueAttribute("rtl", ref rtl);
            }
            catch (Exception ex)
            {
                LogError("Unhandled exception in global settings: " + ex.Message, ex);
            }
        }

        #endregion

        internal Guid GetActiveGroupOrDeviceId()
        {
            if (activeModule != null)
            {
                if (activeModule.Module is IDeviceSelector)
                    return ((IDeviceSelector)activeModule.Module).GetCurrentGroupOrDevice(activeModule.ShellProvider);
                else if (activeModule.Module is ITripsSelector)
                    return ((ITripsSelector)activeModule.Module).GetCurrentGroupOrDevice(activeModule.ShellProvider);
                else if (activeModule.Module is IViewer)
                    return ((IViewer)activeModule.Module).GetCurrentGroupOrDevice(activeModule.ShellProvider);
            }
            InstalledModule im = GetModulesIncludesAutoAdded().Cast<InstalledModule>().Where(x => x.Module is IDeviceSelector).FirstOrDefault();
            if (im != null)
                return ((IDeviceSelector)im.Module).GetCurrentGroupOrDevice(im.ShellProvider);
            return Guid.Empty;
        }

        internal Guid GetActiveDriverGroupId()
        {
            if (activeModule != null)
            {
                if (activeModule.Module is IDriverSelector)
                    return ((IDriverSelector)activeModule.Module).GetCurrentGroupOrDriver(activeModule.ShellProvider);
            }
            return Guid.Empty;
        }

        internal Guid GetActiveImplementGroupId()
        {
            if (activeModule != null)
            {
                if (activeModule.Module is IImplementSelector)
                    return ((IImplementSelector)activeModule.Module).GetCurrentGroupOrImplement(activeModule.ShellProvider);
            }
            return Guid.Empty;
        }

        internal bool IsUntouchedScheme()
        {
            if (!CurrentScheme.IsEmpty)
                return false;
            if (AppBootstrap.SchemeStorage.Exists(CurrentScheme.GUID))
                return false;

            if (installedModules.Count(x => x.ModuleInfo.moduleType == default) > 0)
                return false;

            if (Devices.Nodes.Length > 1 || Devices.Nodes[0].Name != CommonFields.str_RootGroup)
                return false;
            if (GeoFences.Nodes.Length > 1 || GeoFences.Nodes[0].Name != CommonFields.str_RootGroup)
                return false;
            if (Drivers.Nodes.Length > 1 || Drivers.Nodes[0].Name != CommonFields.str_RootGroup)
                return false;
            if (Implements.Nodes.Length > 1 || Implements.Nodes[0].Name != CommonFields.str_RootGroup)
                return false;
            if (Tasks.Nodes.Length > 1 || Tasks.Nodes[0].Name != CommonFields.str_RootGroup)
                return false;

            if (!HasDefaultSettings(mainImageSelectorModule, ElementType.GPSUnit))
                return false;
            if (!HasDefaultSettings(serialNumberSelectorModule, ElementType.GPSUnit))
                return false;
            if (!HasDefaultSettings(timeZoneSelectorModule, ElementType.GPSUnit))
                return false;
            if (!HasDefaultSettings(propertiesRegistryModule, ElementType.GPSUnit))
                return false;
            if (!HasDefaultSettings(settingsLoggerModule, ElementType.GPSUnit))
                return false;
            if (!HasDefaultSettings(oleServerModule, ElementType.GPSUnit))
                return false;
            if (!HasDefaultSettings(processedAreaCalculationModule, ElementType.GPSUnit))
                return false;
            if (!HasDefaultSettings(informerModule, ElementType.GPSUnit))
                return false;
            if (!HasDefaultSettings(techControlModule, ElementType.GPSUnit))
                return false;
            if (!HasDefaultSettings(deviceDataHandlerModule, ElementType.GPSUnit))
                return false;

            if (!HasDefaultSettings(mainImageSelectorModule, ElementType.Driver))
                return false;
            if (!HasDefaultSettings(serialNumberSelectorModule, ElementType.Driver))
                return false;
            if (!HasDefaultSettings(timeZoneSelectorModule, ElementType.Driver))
                return false;
            if (!HasDefaultSettings(propertiesRegistryModule, ElementType.Driver))
                return false;
            if (!HasDefaultSettings(settingsLoggerModule, ElementType.Driver))
                return false;
            if (!HasDefaultSettings(oleServerModule, ElementType.Driver))
                return false;
            if (!HasDefaultSettings(processedAreaCalculationModule, ElementType.Driver))
                return false;
            if (!HasDefaultSettings(informerModule, ElementType.Driver))
                return false;
            if (!HasDefaultSettings(techControlModule, ElementType.Driver))
                return false;
            if (!HasDefaultSettings(deviceDataHandlerModule, ElementType.Driver))
                return false;
            return true;
        }

        public void RefreshLocalSchemesList()
        {
            ReloadIncludedSchemes();
            AppBootstrap.MainWindow.cww();
        }

        internal void ReloadIncludedSchemes()
        {
            LogInfo("AutoGRAPH schemes directory: " + schemesFolder + ".");
            try
            {
                includedSchemes.Clear();
                includedSchemes.AddRange(AppBootstrap.SchemeStorage.GetSchemes());
            }
            catch (Exception ex)
            {
                LogFatal("Error in the new scheme manager initialization", ex);
            }
        }

        bool HasDefaultSettings(ZennoDor.InstalledModule module, ElementType elementType)
        {
            if (module == null)
                return true;
            IAutoGRAPHSettings[] em = module.Module.GetSettingsObject(module.ShellProvider, SettingsType.Registry, elementType);
            if (em == null)
                em = new IAutoGRAPHSettings[0];
            GroupOrElementInfo egoei = (GetElements(elementType, false) ?? Devices).Nodes[0];
            IAutoGRAPHSettings[] emgs = GetMySettings(SettingsType.Registry, elementType, egoei.GUID, default(InheritType), module, 0);
            if (emgs == null)
                emgs = new IAutoGRAPHSettings[0];
            object oem = em;
            return oem.settingsEquals(emgs);
        }

        #region working with installed modules
        internal InstalledModule FindModuleByDockPanel(DockPanel panel)
        {
            foreach (InstalledModule module in installedModules.Cast<InstalledModule>().Where(x => x.ModuleCaptions != null))
            {
                foreach (ModuleCaption caption in module.ModuleCaptions.Where(y => y != null))
                    if (caption.CaptionControl == panel)
                        return module;
            }
            return null;
        }

        public GarraTix.UI.ModuleControl[] GetMyPanels(InstalledModule iModule)
        {
            return iModule.GetModuleControls();
        }

        internal Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            if (ZennoDor.Classes.GlobalSettingsConstructor.availableModules.FirstOrDefault(x => x.Assembly.GetName().Name.Equals(new AssemblyName(args.Name).Name)) is { } item)
                return item.Assembly;
            return null;
        }

        internal void OnUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            Exception ex = args.ExceptionObject as Exception;
            {
                if (ex != null)
                    LogFatal(ResourceStrings.Decrypt("|ь᣺୾㈀ⴂ∄㐆⭈\u2455", 59872), ex);
            }
        }

        internal void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs args)
        {
            LogFatal(ResourceStrings.Decrypt("|ь᣺୾\u3000∂㔄⹆⌈⬊ㄌ", 57611), args.Exception);
        }

        internal InstalledModule[] GetModulesOfType(Type type)
        {
            return installedModules.Cast<InstalledModule>().Where(x => type.IsAssignableFrom(x.ModuleInfo.Type)).ToArray();
        }

        #endregion


        internal static void ParseCommandLineArgs()
        {
            string[] args = Environment.GetCommandLineArgs();
            if (args.Any())
            {
                IsTranslatorEnabled = args.Contains(ResourceStrings.Decrypt("\u2bec₞⸠㎢䒤", 58169));

                string findArg = args.FirstOrDefault(x => x.ToLower().StartsWith(SchemaArg));
                if (!string.IsNullOrEmpty(findArg))
                {
                    CommandLineSchema = findArg.Substring(SchemaArg.Length);
                }
                IsOleDisabled = args.Contains(ResourceStrings.Decrypt("\u2c54ₖⰺ⨼㜞䜀", 62190));
                AppBootstrap.dpb = args.Contains(ResourceStrings.Decrypt("⸬℮⠰⴨", 59710));
                ApplyFolderArguments();
            }
        }

        internal static void ReadKmlImportOptions()
        {
            int js;
            AppBootstrap.Settings.CalculationThreadsCount = int.TryParse(ConfigurationManager.AppSettings[ResourceStrings.Decrypt("｟㐡㘣⭥∧㬩Ⴍ⹯ⱱㄳ╵Ⱇ➹㝻⠽〿㡁⨃㴅╇∉", 61837)], out js) ? js : 1;
            KMLImportOption = new KMLImportOptions();
            KMLImportOption.FieldName = ConfigurationManager.AppSettings[ResourceStrings.Decrypt("\uff75㐵㐷⭹∻㬽Ⴟ⹁Ⱃㄅ┇Ⰹ➋㝍⠏】㠓⨕㵗╙∝⠏㌑㜓⽕❗㱙", 60406)] ?? "";
            KMLImportOption.FieldAddress = ConfigurationManager.AppSettings[ResourceStrings.Decrypt("\uff79㑵㐧⭩∫㬭Ⴏ⹑Ⱓㄕ┗Ⱉ➛㝝⠟", 58581)];
            KMLImportOption.UseDefaultColors = bool.TryParse(ConfigurationManager.AppSettings[ResourceStrings.Decrypt("\uff7d㑱㐣⭵∧㬩Ⴍ⹯Ⱟㄩ┻ⰻ➻㜿⠁〃⬅♇⬉㤋⼍✏㄀㝒⠔㐖⡘⬚㌜㕞♠㕢㔤≦㘨㈪㴬㘮❰♲㉴", 61196)], out bool lz) ? lz : true;
            KMLImportOption.UseDefaultProps = bool.TryParse(ConfigurationManager.AppSettings[ResourceStrings.Decrypt("\uff79㕱㤳⥵╷ό℻⑽㙿敁⹃≅☇Ꮙ⍋┍≏１⸓⨕丗ⱙ㵛⌝⍟Ⓡ≣⩥㕧⸩㕫㐭┯⮱ℳ㔵㉷", 63265)], out bool v) ? v : true;
            KMLImportOption.LineWidth = int.TryParse(ConfigurationManager.AppSettings[ResourceStrings.Decrypt("《㑅㤇╉　⸋Ⰿ㑏┑㤓㵕ⴗ堙㝛♝", 63385)], out int w) ? w : 1;
            KMLImportOption.FillAlfa = int.TryParse(ConfigurationManager.AppSettings[ResourceStrings.Decrypt("《㑅㤇╉　⸋Ⰿ㡏┑㴓㵕㔗⌙㄀♝℟②〣ⱥ㠧⵩⵫", 61995)], out int ip) ? ip : 127;
            KMLImportOption.FillColor = Color.FromArgb(int.TryParse(ConfigurationManager.AppSettings[ResourceStrings.Decrypt("《㑅㤇╉　700㄃㑅┇", 64415)], out int o) ? o : -16181);
            KMLImportOption.LineColor = Color.FromArgb(int.TryParse(ConfigurationManager.AppSettings[ResourceStrings.Decrypt("《㑅㤇┉　⸋Ⰿ㡏┑㰓㵕㔗", 60047)], out int p) ? p : unchecked((int)0xFF000000));
        }

        internal static void InitializeDirectories()
        {
            ConfigureDataFolders(null, null);
            ApplyDataFolderArguments();
        }

        internal static void ApplyCommandLineOverrides()
        {
            string appDataFolder = null;
            string logLevel = null;
            char[] pathInvalidChars = Path.GetInvalidPathChars();
            string[] args = Environment.GetCommandLineArgs();
            if (args.Any())
            {
                appDataFolder = args.FirstOrDefault(x => x.ToLower().StartsWith(ImportDirArg));
                {
                    if (!string.IsNullOrEmpty(appDataFolder) && appDataFolder.IndexOfAny(pathInvalidChars) < 0)
                        appDataFolder = appDataFolder.Substring(ImportDirArg.Length);
                }
                logLevel = args.FirstOrDefault(x => x.ToLower().StartsWith(LogLevelArg));
                if (logLevel != null)
                {
                    if (!string.IsNullOrEmpty(logLevel))
                    {
                        if (logLevel.Substring(LogLevelArg.Length).GetLogLevelFromString() != AGLogLevel.Off)
                            logLevel = logLevel.Substring(LogLevelArg.Length);
                    }
                }
            }

            ConfigureLogFolder(appDataFolder, logLevel);
            
            AppBootstrap.dqy();
        }

        internal static void ConfigureLogFolder(string folder = null, string level = null)
        {
            char[] p = Path.GetInvalidPathChars();
            string paths = folder ?? ConfigurationManager.AppSettings[CommonDirArg];
            paths = ResolveAppRelativePath(paths).getAbsoluteFileName(shellFolder);
            if (string.IsNullOrEmpty(paths))
                paths = ApplicationLogFolder;
            if (paths.IndexOfAny(p) < 0)
                logFolder = paths;
            string levelName = level ?? ConfigurationManager.AppSettings[LogDirArg];
            if (string.IsNullOrEmpty(levelName))
                levelName = ApplicationLogLevel.ToString();
            if (levelName != null)
                logLevel = levelName.GetLogLevelFromString();
        }

        internal static void ConfigureDataFolders(string commonFolder = null, string userFolder = null)
        {
            char[] p = Path.GetInvalidPathChars();
            string paths = commonFolder ?? ConfigurationManager.AppSettings[CommonDirArg];
            paths = ResolveAppRelativePath(paths).getAbsoluteFileName(shellFolder);
            if (string.IsNullOrEmpty(paths))
                paths = CommonApplicationDataFolder;
            if (paths.IndexOfAny(p) < 0)
                commonDataFolder = paths + DSC;
            string dataFolder = ResolveAppRelativePath(userFolder ?? ConfigurationManager.AppSettings[UserDirArg]).getAbsoluteFileName(shellFolder);
            if (string.IsNullOrEmpty(dataFolder))
                dataFolder = ApplicationDataFolder;
            if (dataFolder.IndexOfAny(p) < 0)
                userDataFolder = dataFolder + DSC;
        }

        static void ApplyFolderArguments()
        {
            string[] args = Environment.GetCommandLineArgs();
            if (args.Any())
            {
                char[] p = Path.GetInvalidPathChars();
                {
                    string findArg = args.FirstOrDefault(x => x.StartsWith(CommonDirArg));
                    if (!string.IsNullOrEmpty(findArg))
                    {
                        findArg = findArg.Replace(CommonDirArg, string.Empty).getAbsoluteFileName(shellFolder) + DSC;
                        if (findArg.IndexOfAny(p) < 0)
                            intLanguagesFolder = findArg;
                    }
                }
                {
                    string findArg = args.FirstOrDefault(x => x.StartsWith(ImportDirArg));
                    if (!string.IsNullOrEmpty(findArg))
                    {
                        findArg = findArg.Replace(ImportDirArg, string.Empty).getAbsoluteFileName(shellFolder) + DSC;
                        if (findArg.IndexOfAny(p) < 0)
                            importFolder = findArg;
                    }
                }
                ApplyDataFolderArguments();
            }
        }

        private static void ApplyDataFolderArguments()
        {
            string[] args = Environment.GetCommandLineArgs();
            if (args.Any())
            {
                char[] p = Path.GetInvalidPathChars();
                string fvd = args.FirstOrDefault(x => x.ToLower().StartsWith(UserDirArg));
                if (!string.IsNullOrEmpty(fvd) && fvd.IndexOfAny(p) < 0)
                    fvd = fvd.Substring(UserDirArg.Length);
                string fvf = args.FirstOrDefault(x => x.ToLower().StartsWith(CommonDirArg));
                if (!string.IsNullOrEmpty(fvf) && fvf.IndexOfAny(p) < 0)
                    fvf = fvf.Substring(CommonDirArg.Length);
                if (string.IsNullOrEmpty(fvd) && string.IsNullOrEmpty(fvf))
                    return;
                ConfigureDataFolders(fvf, fvd);
                LogInfo("Common Application Data Folder: " + commonDataFolder);
                LogInfo("User Application Data Folder: " + userDataFolder);
            }
        }

        internal static string ResolveAppRelativePath(string path)
        {
            if (path == null)
                return path;
            if (path.StartsWith("\\"))
                return AppDomain.CurrentDomain.BaseDirectory + path.Substring(1);
            return path;
        }

        public GarraTix.Extenders.ImageCollection[] GetModuleImages(ElementType elementType)
        {
            if (mainImageSelectorModule == null)
                return null;

            return ((Modules.MainImageSelector.MainImageSelector)mainImageSelectorModule.Module).GetImageCollections(elementType);
        }

        internal GroupOrElementInfo[] GetModuleElements(IZennoDor shell, ZennoDor.InstalledModule module, ElementType elementType)
        {
            if (elementType == ElementType.GPSUnit)
                return null;

            if (typeof(IDeviceDataBase).IsAssignableFrom(module.ModuleInfo.Type))
            {
                return Devices.Nodes.uua(serialNumberSelectorModule, module);
            }
            else if (typeof(IDeviceProvider).IsAssignableFrom(module.ModuleInfo.Type))
            {
                return InCrossWorking(() =>
                {
                    return Devices.Nodes.uua(serialNumberSelectorModule, module.GetModuleWhichLinkTo(typeof(IDeviceDataBase)));
                });
            }
            else if (typeof(IDeviceDataHandler).IsAssignableFrom(module.ModuleInfo.Type))
            {
                return InCrossWorking(() =>
                {
                    return Devices.Nodes.BuildFilteredTree(serialNumberSelectorModule, module);
                });
            }
            else if (typeof(IDeviceSelector).IsAssignableFrom(module.ModuleInfo.Type))
            {
                return InCrossWorking(() =>
                {
                    return Devices.Nodes.BuildFilteredTree(serialNumberSelectorModule, module.GetModuleWhichLinkTo(typeof(IDeviceDataHandler)));
                });
            }
            else if (typeof(IViewer).IsAssignableFrom(module.ModuleInfo.Type))
            {
                return InCrossWorking(() =>
                {
                    ZennoDor.InstalledModule im = installedModules.FirstOrDefault(x => x.Module is IDeviceDataHandler);
                    return Devices.Nodes.BuildFilteredTree(serialNumberSelectorModule, im);
                });
            }
            return null;
        }

        public override Task CloseInstalledModules()
        {
            if (techControlModule != null)
            {
                ((ITechControl)techControlModule.Module).MileagesUpdated -= GlobalSettings_MileagesUpdated;
            }
            return base.CloseInstalledModules();
        }

        public void GlobalSettings_MileagesUpdated(object sender, EventArgs e)
        {
            InCrossWorking(() =>
            {
                foreach (var module in installedModules.Where(x => x.Module is IDeviceDataHandler))
                {
                    try
                    {
                        ((IDeviceDataHandler)module.Module).InvalidSources(module.ShellProvider, SourceChangeType.AllChanged, Guid.Empty);
                    }
                    catch (Exception ex)
                    {
                        LogFatal("Unhandled exception in update sources", ex, module);
                    }
                }
            });
        }

        private readonly Dictionary<string, string> applicationNames = new Dictionary<string, string>()
        {
            { "RU", "AutoGRAPH.Pro 7.2" },
            { "KZ", "AutoGRAPH.Pro 7.2(KZ)" },
            { "KZ-KZ", "AutoGRAPH.Pro 7.2(KZ)" },
            { "BY", "AutoGRAPH.Pro 7.2(BY)" },
            { "TJ", "AutoGRAPH.Pro.TJ 7.2" },
            { "UZ", "AutoGRAPH.Pro.UZ 7.2" },
        };

        public string GetLocalizedApplicationName()
        {
            return GetApplicationName(Container.Resolve<ILocale>().Locale);
        }

        public string GetApplicationName(string locale)
        {
            if (applicationNames.TryGetValue(locale.ToUpper(), out var basename))
                return basename;
            return "AutoGRAPH.Pro 7.2";
        }

        public override ZennoDor.Classes.ElementSources CreateElementSources(ElementType element, ZennoDor.Classes.GlobalSettings settings)
        {
            return new ElementSources(element, this);
        }

        public override bool SetPropsGeneral(bool isTableProperties, ElementType element,
            Guid guid, ElementType setupMode, RegistryProperty[] newProperties, bool replaceTableToItem, DateTime dt)
        {
            if (newProperties == null || newProperties.Length == 0)
                return false;
            var module = propertiesRegistryModule;
            if (module == null)
                return false;
            if (setupMode != AppBootstrap.dpt &&
                !(setupMode == 0 && AppBootstrap.dpt == ElementType.Group))
            {
                return false;
            }

            if (dt == default)
                dt = DateTime.UtcNow;

            bool retVal = false;
            ElementSources source = new ElementSources(element, this);
            bool local = element == setupMode;
            newProperties = newProperties.Select(RegistryProperty.Copy).ToArray();
            var localProperties = newProperties.Where(x => !x.inherited).Select(RegistryProperty.Copy).ToArray();
            if (localProperties.Any() && source.ElementTreeViewNodes != null && source.ElementTreeViewNodes.TryGetValue(guid, out var etvn) && source.ElementTreeViewNodes.TryGetValue(etvn.ParentID, out etvn))
            {
                if (SetGrpComSettings(isTableProperties, element, etvn.ID, source, local, localProperties, true, replaceTableToItem, dt))
                    retVal = true;
            }
            if (SetGrpComSettings(isTableProperties, element, guid, source, local, newProperties, false, replaceTableToItem, dt))
                retVal = true;
            return retVal;
        }
    }
}
