/*
 * Extends the base installed module with UI-side behaviour. It creates UI ShellProvider instances
 * and exposes the ModuleControls held by its caption items. Minimum security levels are resolved
 * through the security-level set for a settings type, and queries without roles use every role key
 * from the application settings. Setting changes are pushed to the module and, for LocalMap
 * changes, forwarded to the module linked to IViewersPlayer. A setup-time provider is picked per
 * element type, and a static table pairs interface types with arrays of related types.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using IDeviceDataBase = GarraTix.IDeviceDataBase;
using IDeviceProvider = GarraTix.IDeviceProvider;
using IDeviceDataHandler = GarraTix.IDeviceDataHandler;
using IDeviceSelector = GarraTix.IDeviceSelector;
using IViewer = GarraTix.IViewer;
using IGeoFenceSelector = GarraTix.IGeoFenceSelector;
using IDriverSelector = GarraTix.IDriverSelector;
using IImplementSelector = GarraTix.IImplementSelector;
using ITimeSpanSelector = GarraTix.ITimeSpanSelector;
using ITripsSelector = GarraTix.ITripsSelector;
using IViewersPlayer = GarraTix.IViewersPlayer;
using ZennoDor.Classes;
using DevExpress.XtraBars;
using GarraTix.Classes;
using ZennoDor.UI.Extenders;

namespace ZennoDor.UI.Classes
{
    public sealed partial class InstalledModule : ZennoDor.InstalledModule
    {
        /// <summary>
        /// May be null, and may hold null entries; GetModuleControls reproduces both cases in its
        /// result.
        /// </summary>
        internal ModuleCaption[] CaptionItems;

        public InstalledModule(string name, Guid guid, GarraTix.IAutoGRAPHModule module, ModuleClassInfo moduleInfo,
            ZennoDor.InstalledModule parentModule, CustomSecurityStoreModule securityStore,
            ZennoDor.Classes.GlobalSettings settings)
            : base(name, guid, module, moduleInfo, parentModule, securityStore, settings)
        {
        }

        /// <summary>
        /// Each overload returns the UI-layer ShellProvider bound to this module. The others add a
        /// setup mode or a parent provider.
        /// </summary>
        public override ZennoDor.ShellProvider CreateShellProvider()
        {
            return new ShellProvider(this);
        }

        public override ZennoDor.ShellProvider CreateShellProvider(ElementType setupMode)
        {
            return new ShellProvider(this, setupMode);
        }

        public override ZennoDor.ShellProvider CreateShellProvider(ZennoDor.ShellProvider parent)
        {
            return new ShellProvider(this, parent);
        }

        /// <summary>
        /// Builds an array the same length as CaptionItems, index for index, leaving null where a
        /// caption item is null. For example, three items with the middle one null give [view0,
        /// null, view2]. It returns null when CaptionItems itself is null, so callers must handle
        /// both a null array and null elements.
        /// </summary>
        internal ModuleControl[] GetModuleControls()
        {
            if (CaptionItems != null)
            {
                var moduleControlArray = new ModuleControl[CaptionItems.Length];
                for (var index = 0; index < CaptionItems.Length; ++index)
                    if (CaptionItems[index] != null)
                        moduleControlArray[index] = CaptionItems[index].ModuleView;
                return moduleControlArray;
            }

            return null;
        }

        /// <summary>
        /// Passes every role key from the application settings, so the result covers all configured
        /// roles rather than a caller-chosen subset.
        /// </summary>
        public SecurityLevel GetMinimumSecurityLevel(ElementType elementType, SettingsType settingsType,
            string sheetName)
        {
            return GetMinimumSecurityLevel(AppBootstrap.AppSettings.getRoles().Keys.ToArray(), elementType, settingsType, sheetName);
        }

        /// <summary>
        /// All overloads end here. The lookup goes to the security-level set selected by
        /// settingsType, which also receives settingsType again.
        /// </summary>
        public SecurityLevel GetMinimumSecurityLevel(string[] roles, ElementType elementType,
            SettingsType settingsType, string sheetName)
        {
            return GetSecurityLevels(settingsType).GetMinimumSecurityLevel(roles, elementType, settingsType, sheetName);
        }

        /// <summary>
        /// Only the sheet type's short Name is used, without its namespace, so two sheet types with
        /// the same name resolve to the same sheet.
        /// </summary>
        public SecurityLevel GetMinimumSecurityLevel(string[] roles, ElementType elementType,
            SettingsType settingsType, Type sheetType)
        {
            return GetMinimumSecurityLevel(roles, elementType, settingsType, sheetType.Name);
        }

        /// <summary>
        /// Like the string overload, this uses all configured roles, and like the other Type
        /// overload it passes only the type's short Name.
        /// </summary>
        public SecurityLevel GetMinimumSecurityLevel(ElementType elementType, SettingsType settingsType,
            Type sheetType)
        {
            return GetMinimumSecurityLevel(elementType, settingsType, sheetType.Name);
        }

        public void FireChanges(SettingsType settingsType, ElementType elementType)
        {
            // Wraps the current common, individual and global settings in a
            // PrevSettingsDelegatesShell. The wrapper is then handed to the module together with
            // an empty Guid.
            var settingsDelegatesShell = new PrevSettingsDelegatesShell(this, CommonSettings, IndividualSettings,
                globalSettings);
            Module.FireChanges(
                ShellProvider, 
                settingsType,
                elementType, 
                settingsDelegatesShell,
                Guid.Empty);
            // When a LocalMap change happens in a module that is not itself an IViewer, it is
            // re-fired on the module linked to IViewersPlayer as a LocalMap change of Options
            // type. Viewer modules skip this step. The direct cast requires the linked module to
            // be this UI InstalledModule type. If no module is linked, nothing more happens.
            if (settingsType.HasFlag(SettingsType.LocalMap) && !(Module is IViewer))
            {
                var moduleWhichLinkTo = 
                    (InstalledModule)GetModuleWhichLinkTo(typeof(IViewersPlayer));
                if (moduleWhichLinkTo != null)
                    moduleWhichLinkTo.FireChanges(SettingsType.LocalMap, ElementType.Options);
            }
        }

        /// <summary>
        /// Five element types map to their own setup-time providers. Every other value, Options
        /// included, falls back to OptionsSetupTimeProvider. Each provider is cast directly to
        /// IZennoDor.
        /// </summary>
        public IZennoDor GetShellProvider(ElementType elementType)
        {
            switch (elementType)
            {
                case ElementType.Device:
                    return (IZennoDor)DevicesSetupTimeProvider;
                case ElementType.Geofence:
                    return (IZennoDor)GeoFencesSetupTimeProvider;
                case ElementType.Driver:
                    return (IZennoDor)DriversSetupTimeProvider;
                case ElementType.Implement:
                    return (IZennoDor)ImplementsSetupTimeProvider;
                case ElementType.Task:
                    return (IZennoDor)TasksSetupTimeProvider;
                default:
                    return (IZennoDor)OptionsSetupTimeProvider;
            }
        }

        /// <summary>
        /// Holds 23 entries. The first eleven link the provider, selector and viewer interfaces to
        /// one another, with IDeviceProvider and IViewer given empty arrays. The remaining twelve
        /// pair each interface with its matching INeed interface. As a result, each of the first
        /// eleven interface types appears twice; for example, IDeviceDataBase pairs first with
        /// IDeviceProvider and later with INeedDeviceDataBase. Only IDeviceContextMenuItemProvider
        /// appears just once.
        /// </summary>
        public static PropertyLinkInfo[] PropertiesList = new PropertyLinkInfo[23]
        {
            new PropertyLinkInfo(typeof(IDeviceDataBase), new Type[1]
            {
                typeof(IDeviceProvider)
            }),
            new PropertyLinkInfo(typeof(IDeviceDataHandler), new Type[2]
            {
                typeof(IDeviceDataBase),
                typeof(IDeviceSelector)
            }),
            new PropertyLinkInfo(typeof(IDeviceProvider), new Type[0]),
            new PropertyLinkInfo(typeof(IDeviceSelector), new Type[1]
            {
                typeof(IViewer)
            }),
            new PropertyLinkInfo(typeof(IGeoFenceSelector), new Type[1]
            {
                typeof(IViewer)
            }),
            new PropertyLinkInfo(typeof(IDriverSelector), new Type[1]
            {
                typeof(IPropertyCard)
            }),
            new PropertyLinkInfo(typeof(IImplementSelector), new Type[1]
            {
                typeof(IPropertyCard)
            }),
            new PropertyLinkInfo(typeof(ITimeSpanSelector), new Type[1]
            {
                typeof(ITripsSelector)
            }),
            new PropertyLinkInfo(typeof(ITripsSelector), new Type[3]
            {
                typeof(IDeviceSelector),
                typeof(IGeoFenceSelector),
                typeof(IViewer)
            }),
            new PropertyLinkInfo(typeof(IViewer), new Type[0]),
            new PropertyLinkInfo(typeof(IViewersPlayer), new Type[1]
            {
                typeof(IViewer)
            }),
            new PropertyLinkInfo(typeof(IDeviceDataBase), new Type[1]
            {
                typeof(INeedDeviceDataBase)
            }),
            new PropertyLinkInfo(typeof(IDeviceDataHandler), new Type[1]
            {
                typeof(INeedDeviceDataHandler)
            }),
            new PropertyLinkInfo(typeof(IDeviceProvider), new Type[1]
            {
                typeof(INeedDeviceProvider)
            }),
            new PropertyLinkInfo(typeof(IDeviceSelector), new Type[1]
            {
                typeof(INeedDeviceSelector)
            }),
            new PropertyLinkInfo(typeof(IGeoFenceSelector), new Type[1]
            {
                typeof(INeedGeoFenceSelector)
            }),
            new PropertyLinkInfo(typeof(IDriverSelector), new Type[1]
            {
                typeof(INeedDriverSelector)
            }),
            new PropertyLinkInfo(typeof(IImplementSelector), new Type[1]
            {
                typeof(INeedImplementSelector)
            }),
            new PropertyLinkInfo(typeof(ITimeSpanSelector), new Type[1]
            {
                typeof(INeedTimeSpanSelector)
            }),
            new PropertyLinkInfo(typeof(ITripsSelector), new Type[1]
            {
                typeof(INeedTripsSelector)
            }),
            new PropertyLinkInfo(typeof(IViewer), new Type[1]
            {
                typeof(INeedViewer)
            }),
            new PropertyLinkInfo(typeof(IViewersPlayer), new Type[1]
            {
                typeof(INeedViewersPlayer)
            }),
            new PropertyLinkInfo(typeof(IDeviceContextMenuItemProvider), new Type[1]
            {
                typeof(INeedDeviceContextMenuItemProvider)
            })
        };

        internal Bar ModuleBar;
    }
}
