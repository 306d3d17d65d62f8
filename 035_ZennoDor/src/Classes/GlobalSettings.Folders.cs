/*
 * Sets up the program's static folder paths, serializer settings and log level, and offers
 * instance lookups for element lists, main images, serial numbers and time zones. The static
 * constructor builds the install-relative folders first, then assigns commonDataFolder and
 * userDataFolder, whose setters derive every dependent subfolder and file path from the new value.
 * The image, serial-number and device time-zone lookups ask GetMySettings through a selector
 * module, and read only the first returned entry. ResolveElementInfo and ResolveElementInfos build
 * an ElementSources through the virtual CreateElementSources unless the caller passes one in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Modules;
using ZennoDor.Modules.MainImageSelector;
using ZennoDor.Modules.SerialNumberSelector;
using ZennoDor.Modules.TimeZoneSelector;
using ZennoDor.SchemeStorage;
using DryIoc;
using Polenter.Serialization;
using Polenter.Serialization.Advanced;
using Polenter.Serialization.Advanced.Serializing;
using Polenter.Serialization.Core;


namespace ZennoDor.Classes
{
    public partial class GlobalSettings : ElementsContainerBase
    {
        #region Constantes

        /// <summary>
        /// Returns a new settings object on each call, so callers can change it without touching
        /// the shared instance. Type names are written without assembly version, culture or public
        /// key token, on both the settings and the custom converter.
        /// </summary>
        public static SharpSerializerXmlSettings getSerializerXmlSettings()
        {
            var result = new SharpSerializerXmlSettings();

            result.IncludeAssemblyVersionInTypeName = false;
            result.IncludeCultureInTypeName = false;
            result.IncludePublicKeyTokenInTypeName = false;

            result.AdvancedSettings = new AdvancedSharpSerializerXmlSettings();

            result.AdvancedSettings.TypeNameConverter = new AgTypeNameConverter(includeAssemblyVersionInTypeName: false, includeCultureInTypeName: false, includePublicKeyTokenInTypeName: false);
            // Members marked for XmlSerializer to skip are skipped by SharpSerializer as well.
            result.AdvancedSettings.AttributesToIgnore.Add(typeof(XmlIgnoreAttribute));
            return result;
        }

        #endregion // Constantes

        #region Dossiers

        public static string commonDataFolder
        {
            get { return commonDataFolderValue; }
            // Names are appended directly, so the value should end with a separator. For example,
            // "C:\Data\" gives "C:\Data\Schemes\" and backups "C:\Data\Schemes\Backups\".
            set
            {
                commonDataFolderValue = value;
                schemesFolder = commonDataFolderValue + "Schemes" + DirectorySeparator;
                oldtasksFolder = commonDataFolderValue + "Tasks" + DirectorySeparator;
                // Built from schemesFolder, so it must stay after that assignment or it would use
                // the previous root.
                backupsFolder = schemesFolder + "Backups" + DirectorySeparator;
                olddevicesFolder = commonDataFolderValue + "Generics" + DirectorySeparator;
                // A file path, not a folder, so it has no trailing separator.
                settingsFilePerSystem = commonDataFolderValue + "SettingsPerSystem.bin";
                oldgeoFencesFolder = commonDataFolderValue + "Geofences" + DirectorySeparator;
                olddriversFolder = commonDataFolderValue + "Drivers" + DirectorySeparator;
                oldimplementsFolder = commonDataFolderValue + "Implements" + DirectorySeparator;
            }
        }

        public static string userDataFolder
        {
            get { return settingsFolderPath; }
            set
            {
                // Recomputes the per-user desktop file and the desktops, map cache and settings
                // file paths from the new root.
                settingsFolderPath = value;
                desktopFileName = settingsFolderPath + "desktop.route";
                desktopsFolder = settingsFolderPath + "desktops" + DirectorySeparator;
                mapsFolder = settingsFolderPath + "Mapcache" + DirectorySeparator;
                // Path.Combine adds a separator when the root lacks one, unlike the plain
                // concatenations above.
                settingsFilePerUser = Path.Combine(settingsFolderPath, "settingsPerUser.bin");
            }
        }

        public static string logFolder
        {
            get { return logFolderPath; }
            set { logFolderPath = value; }
        }

        /// <summary>
        /// Order matters: DirectorySeparator must be set before any path is built, and the two data
        /// roots must be set last because their setters derive the other paths.
        /// </summary>
        static GlobalSettings()
        {
            IsTranslatorEnabled = false;
            serializerBinarySettings = getSerializerBinarySettings();
            serializerXmlSettings = getSerializerXmlSettings();
            DirectorySeparator = Path.DirectorySeparatorChar;
            shellFolder = AppDomain.CurrentDomain.BaseDirectory + DirectorySeparator;
            modulesFolder = shellFolder + "Modules" + DirectorySeparator;
            intLanguagesFolder = shellFolder + "Languages" + DirectorySeparator;
            temporaryFolder = Path.GetTempPath() + DirectorySeparator;
            CommonApplicationDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + DirectorySeparator + ".autograph";
            ApplicationDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + DirectorySeparator + ".autograph";
            // The trailing separator is trimmed, so the log folder, unlike the data folders, does
            // not end with one.
            ApplicationLogFolder = Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar);
            ApplicationLogLevel = AGLogLevel.Error;
            // The common data folder string has no trailing separator, so one is appended before
            // the setter appends subfolder names.
            commonDataFolder = CommonApplicationDataFolder + DirectorySeparator;
            userDataFolder = ApplicationDataFolder + DirectorySeparator;
            logFolder = ApplicationLogFolder;
            logLevel = ApplicationLogLevel;
        }

        #endregion

        #region !!! LOG

        /// <summary>
        /// Only stores and returns logLevel2; setting it does not reconfigure any logger here.
        /// </summary>
        public static AGLogLevel logLevel
        {
            get { return logLevel2; }
            set { logLevel2 = value; }
        }

        #endregion
        
        /// <summary>
        /// Yields installedModules unchanged first, including any null entries. It then yields, for
        /// each non-null module in turn, its auto-added include modules without nulls. Duplicates
        /// are not removed.
        /// </summary>
        public IEnumerable<InstalledModule> GetModulesIncludesAutoAdded()
        {
            return installedModules
                .Concat(installedModules
                    .Where(module => module != null)
                    .SelectMany(module => module.GetAllAutoAddedIncludeModulesReversed())
                    .Where(module => module != null));
        }

        #region Elements

        /// <summary>
        /// Each override returns its backing field as it stands, with no copy.
        /// </summary>
        public override Elements Devices { get { return devices;  } }
        public override Elements GeoFences { get { return geoFences; } }
        public override Elements Drivers { get { return drivers; } }
        public override Elements Implements { get { return implements; } }
        public override Elements Tasks { get { return tasks; } }

        #endregion // Elements

        #region Images

        /// <summary>
        /// Gives null when the selector module is missing, when no settings or an empty array come
        /// back, or when the first entry is not a GrpElmComSettings. Any later entries are ignored.
        /// </summary>
        public MainImageProps GetImageProps(ElementType elementType, Guid guid, InheritType inherit, ElementType setupMode)
        {
            IAutoGRAPHSettings[] settings;
            if (mainImageSelectorModule != null
                && (settings = GetMySettings(SettingsType.MainImageProps, elementType, guid, inherit, mainImageSelectorModule, setupMode)) != null
                && settings.Length >= 1
                && settings[0] is GrpElmComSettings grpElmComSettings)
                    return grpElmComSettings.mainImage;

            return null;
        }

        #endregion
        #region SerialNumber

        /// <summary>
        /// Always queries individual Device settings for the guid, whatever the caller's element
        /// type. Gives the first entry's serialNumber, or null under the same conditions as
        /// GetImageProps.
        /// </summary>
        public int? GetSerialNumber(Guid guid, ElementType setupMode)
        {
            IAutoGRAPHSettings[] settings;
            if (serialNumberSelectorModule != null
                && (settings = GetMySettings(SettingsType.SerialNumberProps, ElementType.Device, guid, InheritType.Individual, serialNumberSelectorModule, setupMode)) != null
                && settings.Length >= 1
                && settings[0] is DevComSettings devComSettings)
                    return devComSettings.serialNumber;

            return null;
        }

        #endregion

        #region TimeZone
        
        /// <summary>
        /// Resolves a fresh ITimeZoneProvider from the container's current scope on every call.
        /// </summary>
        public static TimeZoneInfo GetTimeZone() => Container.WithCurrentScope(Container.CurrentScope).Resolve<ITimeZoneProvider>().GetTimeZone();
        
        /// <summary>
        /// Has three outcomes. With no module or no settings, it gives the container-wide zone.
        /// When the first entry is a GrpDevComSettings, it gives that entry's zone. Otherwise it
        /// gives the zone of a default-constructed GrpDevComSettings.
        /// </summary>
        public TimeZoneInfo GetDeviceTimeZone(Guid guid, InheritType inherit, ElementType setupMode)
        {
            IAutoGRAPHSettings[] settings;
            if (timeZoneSelectorModule != null
                && (settings = GetMySettings(SettingsType.MainImageProps, ElementType.Device, guid, inherit, timeZoneSelectorModule, setupMode)) != null
                && settings.Length >= 1)
            {
                if (settings[0] is GrpDevComSettings grpDevComSettings)
                    return grpDevComSettings.createTimeZoneInfo();

                return new GrpDevComSettings().createTimeZoneInfo();
            }

            return GetTimeZone();
        }

        #endregion // TimeZone

        #region Support ...s

        // the element lists of one kind; the program's settings give theirs (with the tree nodes) in its override
        public virtual ElementSources CreateElementSources(ElementType element, GlobalSettings settings)
        {
            return new ElementSources(element, settings);
        }

        internal GroupOrElementInfo ResolveElementInfo(ElementType type, Guid guid, ElementType context, ElementSources settings = null)
        {
            // devMode is true only when the element is viewed in its own setup mode. For example,
            // Device with context Device gives true, while Device with context Task gives false.
            bool devMode = type == context;
            if (settings == null) settings = CreateElementSources(type, this);

            // Only these five element types are accepted; any other value throws.
            if (type == ElementType.Device || type == ElementType.GeoFence || type == ElementType.Driver || type == ElementType.Implement || type == ElementType.Task)
                return settings.GetElementNodeInfo(devMode, guid);
            throw new InvalidEnumArgumentException(string.Format("Argument=gss(SettingsType): {0}", SettingsType.ElementSupport, type));
        }

        /// <summary>
        /// Works like ResolveElementInfo but returns an array from GetNodeInfos, passing first
        /// through unchanged.
        /// </summary>
        internal GroupOrElementInfo[] ResolveElementInfos(ElementType type, Guid guid, ElementType context, ElementSources settings = null, bool first = true)
        {
            bool devMode = type == context;
            if (settings == null) settings = CreateElementSources(type, this);

            // Any type outside these five reaches the throw below.
            if (type == ElementType.Device || type == ElementType.GeoFence || type == ElementType.Driver || type == ElementType.Implement || type == ElementType.Task)
                return GetNodeInfos(devMode, guid, settings, first);

            throw new InvalidEnumArgumentException(string.Format("Argument=gss(SettingsType): {0}", SettingsType.TimeZoneProps, type));
        }

        #endregion

    }
}
