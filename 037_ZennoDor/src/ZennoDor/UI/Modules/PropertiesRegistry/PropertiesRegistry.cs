/*
 * Adds a "Set Property Value" bar menu whose submenus list, for devices, geo-fences, drivers,
 * implements and tasks, the registry properties that may be changed, and opens a group property
 * editor when one of them is clicked. GetModuleBarItems creates the empty top menu. FireChanges
 * rebuilds its submenus on before-changing notifications through FillBarMenu and
 * CreateGroupBarItem, which tag each button with its settings and element type for onBarItemClick.
 * FireChanges also keeps _allowedToChangeByElementType in step with the module settings: it loads
 * the list on ModuleChanged, clears it on ShellProviderChanged and writes it back on Group. The
 * group options sheet receives this same list instance, so it works on the list that the Group
 * case writes back.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using DryIoc;
using GarraTix;
using GarraTix.Classes.SpecializedConfig;
using GarraTix.SpecializedConfiguration;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Classes;
using ZennoDor.UI.Properties;
using ZennoDor.Modules.PropertiesRegistry;
using GarraTix.Classes.Properties;
using ZennoDor.Extenders;
using ZennoDor.UI.Modules.PropertiesRegistry.PropertyEditors;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    #region Module
    public sealed class PropertiesRegistry : global::ZennoDor.Modules.PropertiesRegistry.PropertiesRegistry, GarraTix.UI.IAutoGRAPHModule, IBarItems
    {
        /// <summary>
        /// Backing delegate for BarItemsChanged; the accessors below change it only through
        /// compare-and-swap loops.
        /// </summary>
        private EventHandler _onBarItemsChanged;

        #region Translatables
        /// <summary>
        /// Captions for the top menu and the per-element submenus. Menus read them only when they
        /// are built, so a changed value shows after the next rebuild.
        /// </summary>
        [Translatable]
        public string str_SetPropertyValue = "Set Property Value";
        [Translatable]
        public string str_ForDevices = "For Devices";
        [Translatable]
        public string str_ForGeoFences = "For Geo-Fences";
        [Translatable]
        public string str_ForDrivers = "For Drivers";
        [Translatable]
        public string str_ForImplements = "For Implements";
        [Translatable]
        public string str_ForTasks = "For Tasks";
        #endregion

        #region Bar menus
        /// <summary>
        /// moduleMenu is created by GetModuleBarItems, and FillBarMenu does nothing while it is
        /// null. A submenu stays null while its element type has no allowed properties.
        /// </summary>
        internal AGBarMenu moduleMenu;
        internal AGBarMenu devicesMenu;
        internal AGBarMenu geoFencesMenu;
        internal AGBarMenu driversMenu;
        internal AGBarMenu implementsMenu;
        internal AGBarMenu tasksMenu;
        #endregion

        #region Bar lists
        /// <summary>
        /// Buttons of each submenu. They are kept so that their click handlers can be detached
        /// before a rebuild, and they are passed by ref to CreateGroupBarItem.
        /// </summary>
        internal List<AGBarItem> devicesItems = new List<AGBarItem>();
        internal List<AGBarItem> geoFencesItems = new List<AGBarItem>();
        internal List<AGBarItem> driversItems = new List<AGBarItem>();
        internal List<AGBarItem> implementsItems = new List<AGBarItem>();
        internal List<AGBarItem> tasksItems = new List<AGBarItem>();
        #endregion

        /// <summary>
        /// Working list of allowed-to-change settings, filled from module settings on ModuleChanged
        /// and written back to them on Group.
        /// </summary>
        private readonly List<PropertyRegistrySettings> _allowedToChangeByElementType = new List<PropertyRegistrySettings>();

        #region Methods
        /// <summary>
        /// Resolved on every read, so a locale change is used for captions at the next menu
        /// rebuild.
        /// </summary>
        private string Language => GlobalSettings.Container.Resolve<ILocale>().Locale;

        #region IAutoGRAPHModule

        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.UI.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid){}

        /// <summary>
        /// Remembers the first shell provider it is given. Group settings get the options sheet for
        /// any element. Module settings get two controls, but only for
        /// ElementType.PropertiesRegistry. Every other combination returns null.
        /// </summary>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            if (_baseShellProvider == null)
                _baseShellProvider = baseShellProvider;

            if (type == SettingsType.Group)
                return new ModuleControl[]{new PropertiesRegistryGrpComOptSheet(element, baseShellProvider, _allowedToChangeByElementType)};

            if (type != SettingsType.Module)
                return null;

            // DescriptionsAndUsingsUC gets the stored provider, which may come from an earlier
            // call rather than from this call's baseShellProvider.
            return element == ElementType.PropertiesRegistry ? new ModuleControl[]{new PropertiesRegistryModComOptPrmsSheet (), new DescriptionsAndUsingsUC{ Shell = _baseShellProvider}}: null;
        }

        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            base.FireChanges(shellProvider, types , element, previousSettings, senderGuid);

            // ReSharper disable once InconsistentNaming
            bool BC = types.HasFlag(SettingsType.BeforeChanging);
            // ReSharper disable once InconsistentNaming
            bool BC_H = types.HasFlag(SettingsType.BeforeChangingHidden);

            // The menu is rebuilt for every element type, before the element filter below can
            // return early.
            if (BC || BC_H)
                FillBarMenu(shellProvider);

            // Only these five element types go on to the settings sync below.
            switch (element)
            {
            case ElementType.Devices:
            case ElementType.Implements:
            case ElementType.Drivers:
            case ElementType.GebFences:
            case ElementType.Tasks:
                break;
            default:
                return;
            }

            // Only three flags are kept for matching. For example, ModuleChanged | BeforeChanging
            // masks to ModuleChanged and takes that case. Group | ModuleChanged masks to a value
            // that matches no case, so it falls to default and nothing is synced.
            var flagsTypes = types & (SettingsType.Group | SettingsType.ModuleChanged | SettingsType.ShellProviderChanged);

            switch (flagsTypes)
            {
            case SettingsType.ModuleChanged:
                {
                    // Cleared before loading, so the list stays empty when the settings are
                    // missing or are not ModComSettings.
                    _allowedToChangeByElementType.Clear();

                    var settings = AppBootstrap.Settings.propertiesRegistryModule.ShellProvider.GetMySettings(SettingsType.Module, ElementType.PropertiesRegistry, Guid.Empty, InheritType.Inherit);

                    var modComSettings = settings?[0] as ModComSettings;

                    if (modComSettings == null)
                        return;

                    // The working list gets the result of CloneObject on the stored properties
                    // settings instead of the stored list itself.
                    _allowedToChangeByElementType.AddRange(modComSettings.PropertiesRegistrySettings.PropertiesSettings.CloneObject());
                    
                    return;
                }


            case SettingsType.ShellProviderChanged:
                {
                    _allowedToChangeByElementType.Clear();
                    return;
                }


            case SettingsType.Group:
                {
                    // Takes the CloneObject result of the module settings, replaces its
                    // PropertiesSettings with the working list passed through CloneObject, and
                    // stores it back with SetMySettings. If element 0 is not ModComSettings,
                    // nothing is stored.
                    var tmpSettings = AppBootstrap.Settings.propertiesRegistryModule.ShellProvider.GetMySettings(SettingsType.Module, ElementType.PropertiesRegistry, Guid.Empty, InheritType.Inherit).CloneObject();

                    var modComSettings = tmpSettings?[0] as ModComSettings;

                    if (modComSettings == null)
                        return;

                    modComSettings.PropertiesRegistrySettings.PropertiesSettings.Clear();

                    modComSettings.PropertiesRegistrySettings.PropertiesSettings.AddRange(_allowedToChangeByElementType.CloneObject());

                    // Element 0 is assigned back before the array is handed to SetMySettings.
                    tmpSettings[0] = modComSettings;

                    AppBootstrap.Settings.propertiesRegistryModule.ShellProvider.SetMySettings(tmpSettings , SettingsType.Module , ElementType.PropertiesRegistry, Guid.Empty);
                    return;
                }

            default:
                return;
            }
        }
        #endregion

        #region IBarItems

        /// <summary>
        /// Returns a new 32x32 top menu each time it is called, with no children. Submenus are
        /// added only when FillBarMenu runs on a later before-changing notification.
        /// </summary>
        public AGBarItem[] GetModuleBarItems(GarraTix.UI.IZennoDor baseShellProvider, ModuleControlsFlags flags,int maxGroupIndex)
        {
            moduleMenu = new AGBarMenu(str_SetPropertyValue, Resources.xax, new Size(32, 32), null, true, true, false);

            return new AGBarItem[] { moduleMenu };
        }

        /// <summary>
        /// Empties the top menu and then rebuilds the submenus in a fixed order: devices,
        /// geo-fences, drivers, implements, tasks. That order is the order in which they appear.
        /// </summary>
        private void FillBarMenu(GarraTix.IZennoDor e)
        {
            if (moduleMenu == null)
                return;

            moduleMenu.ClearItems();


            CreateGroupBarItem(e, ElementType.Devices, ref devicesMenu, ref devicesItems);
            CreateGroupBarItem(e, ElementType.GebFences, ref geoFencesMenu, ref geoFencesItems);
            CreateGroupBarItem(e, ElementType.Drivers, ref driversMenu, ref driversItems);
            CreateGroupBarItem(e, ElementType.Implements, ref implementsMenu, ref implementsItems);
            CreateGroupBarItem(e, ElementType.Tasks, ref tasksMenu, ref tasksItems);
        }

        /// <summary>
        /// The buttons are copied into an array when the menu is built. An element type other than
        /// these five yields null, and the caller then adds nothing.
        /// </summary>
        private AGBarMenu CreateGroupBarMenu(ElementType elementType, IList<AGBarItem> barList)
        {
            switch (elementType)
            {
            case ElementType.Devices:
                return new AGBarMenu(str_ForDevices, Resources.wzd, new Size(16, 16), barList.ToArray(), true, true, false);

            case ElementType.GebFences:
                return new AGBarMenu(str_ForGeoFences, Resources.xao, new Size(16, 16), barList.ToArray(), true, true, false);

            case ElementType.Drivers:
                return new AGBarMenu(str_ForDrivers, Resources.wzi, new Size(16, 16), barList.ToArray(), true, true, false);

            case ElementType.Implements:
                return new AGBarMenu(str_ForImplements, Resources.xax, new Size(16, 16), barList.ToArray(), true, true, false);

            case ElementType.Tasks:
                return new AGBarMenu(str_ForTasks, Resources.xjq, new Size(16, 16), barList.ToArray(), true, true, false);
            }

            return null;
        }

        /// <summary>
        /// Chooses a 16x16 button image for a property's type. Any type not listed returns null.
        /// </summary>
        private Bitmap GetImageByPropertyType(PropType propType)
        {
            switch (propType)
            {
                case PropType.Bool:
                    return Resources.xkl;
                case PropType.Long:
                    return Resources.xkh;
                case PropType.ULong:
                    return Resources.xka;
                case PropType.Int:
                    return Resources.xkm;
                case PropType.UInt:
                    return Resources.xko;
                case PropType.Short:
                    return Resources.xkg;
                case PropType.UShort:
                    return Resources.xjy;
                case PropType.SByte:
                    return Resources.xjx;
                case PropType.Byte:
                    return Resources.xkk;
                case PropType.Char:
                    return Resources.xki;
                case PropType.String:
                    return Resources.wzr;
                case PropType.Float:
                    return Resources.xkj;
                case PropType.Double:
                    return Resources.xjz;
                case PropType.Decimal:
                    return Resources.xkf;
                case PropType.Date:
                    return Resources.wzc;
                case PropType.DateTime:
                    return Resources.xkd;
                case PropType.RgbColor:
                    return Resources.xkb;
                case PropType.Point:
                    return Resources.xke;
                case PropType.Size:
                    return Resources.xkn;
                case PropType.StatusMask:
                    return Resources.xkn;
            }

            return null;
        }

        /// <summary>
        /// Discards the previous submenu for the element type, if there is one. It then builds one
        /// button per allowed property and attaches the new submenu to moduleMenu only when at
        /// least one button was made.
        /// </summary>
        private void CreateGroupBarItem(GarraTix.IZennoDor e, ElementType elementType, ref AGBarMenu barMenu, ref List<AGBarItem> barList)
        {
            // Handlers are detached first so that the discarded buttons no longer call
            // onBarItemClick.
            if (barMenu != null)
            {
                foreach (var btn in barList.OfType<AGBarButton>())
                    btn.ItemClick -= onBarItemClick;

                barList.Clear();
                barMenu.ClearItems();
                barMenu = null;
            }

            // The allowed list comes from the shell's PropertiesRegistry for elementType, not from
            // _allowedToChangeByElementType.
            var propsList = e.PropertiesRegistry.GetAllowedToChangeListByElementType(e, elementType);

            if (propsList != null && propsList.Any())
            {
                foreach (var propertyRegistrySettingse in propsList)
                {
                    // The image is taken from the first property type. If PropertyTypes is empty,
                    // FirstOrDefault gives the default PropType value.
                    var btn = new AGBarButton(propertyRegistrySettingse.GetCaptionOrPropertName(Language), GetImageByPropertyType(propertyRegistrySettingse.PropertyTypes.FirstOrDefault()), true, true, false)
                    {
                        // onBarItemClick reads this tuple back to learn which property and element
                        // type were clicked.
                        Tag = new Tuple<PropertyRegistrySettings, ElementType>(propertyRegistrySettingse, elementType)
                    };

                    btn.ItemClick += onBarItemClick;

                    barList.Add(btn);
                }

                barMenu = CreateGroupBarMenu(elementType, barList);
            }

            // barMenu is still null here when no properties were found, so that element type is
            // left out of the top menu.
            if (barMenu == null) 
                return;

            moduleMenu.AddItems(barMenu);
        }

        /// <summary>
        /// Builds a RegistryProperty from the clicked button's tag, using the first property type.
        /// It then opens the group property editor for the element type, passing a Guid from
        /// settings for devices, geo-fences, drivers and implements. For tasks the Guid stays
        /// Guid.Empty.
        /// </summary>
        private void onBarItemClick(object sender, AGBarEventArgs e)
        {
            var pair = (sender as AGBarItem).Tag as Tuple<PropertyRegistrySettings, ElementType>;

            var propertyRegistrySettingse = pair.Item1;

            var elementType = pair.Item2;

            var regProp = new RegistryProperty(propertyRegistrySettingse.PropertyName)
            {
                type = propertyRegistrySettingse.PropertyTypes.FirstOrDefault()
            };

            var guid = Guid.Empty;

            switch (elementType)
            {
            case ElementType.Devices:
                guid = AppBootstrap.Settings.ybx();
                break;

            case ElementType.GebFences:
                guid = AppBootstrap.Settings.uvv();
                break;

            case ElementType.Drivers:
                guid = AppBootstrap.Settings.uvw();
                break;

            case ElementType.Implements:
                guid = AppBootstrap.Settings.uvx();
                break;
            }

            ((IPropertiesRegistryProvider)((GarraTix.IZennoDor)e.ShellProvider).PropertiesRegistry).ShowGroupPropertyEditor(elementType, guid, regProp, false, false);
        }
        #endregion


        /// <summary>
        /// Lock-free add and remove. Each loop combines or removes the handler and retries
        /// CompareExchange until no other thread changed _onBarItemsChanged between the read and
        /// the write.
        /// </summary>
        public event EventHandler BarItemsChanged

        {
            add
            {
                EventHandler prevHandler;
                EventHandler handler = _onBarItemsChanged;
                do
                {
                    prevHandler = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(prevHandler, value);
                    handler = Interlocked.CompareExchange(ref _onBarItemsChanged, newHandler, prevHandler);
                } while ((object)handler != (object)prevHandler);
            }

            remove
            {
                EventHandler prevHandler;
                EventHandler handler = _onBarItemsChanged;
                do
                {
                    prevHandler = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(prevHandler, value);
                    handler = Interlocked.CompareExchange(ref _onBarItemsChanged, newHandler, prevHandler);
                } while ((object)handler != (object)prevHandler);
            }
        }

        #endregion

    }

    #endregion
}
