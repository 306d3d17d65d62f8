/*
 * Builds a toolbar menu of commands for setting required property values, with one submenu each
 * for devices, geofences, drivers, implements and tasks. GetModuleBarItems creates the empty top
 * menu. FireChanges then rebuilds the submenus whenever group membership lists change. For the
 * five element kinds, FireChanges also keeps the private propertiesSettings list in step with the
 * module's common settings. GetModuleControls passes that same list instance to the group-common
 * options sheet. Menus can only be filled after GetModuleBarItems has run, because RebuildMenus
 * stops while the top menu is null.
 */
using GarraTix;
using GarraTix.UI;
using GarraTix.Classes.Properties;
using System.Drawing;
using System;
using System.Collections.Generic;
using System.Linq;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.Properties;
using DryIoc;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    /// <summary>
    /// Модуль, обеспечивающий отображение команд управления в реестре обязательных параметров.
    /// </summary>
    public sealed partial class PropertiesRegistry : ZennoDor.Modules.PropertiesRegistry.PropertiesRegistry, GarraTix.UI.IAutoGRAPHModule, IBarItems
    {
        #region -- Строки перевода --

        /// <summary>
        /// Each caption is computed once per instance by ResourceStrings.DecryptString from a
        /// string and a numeric key; the fields stay public and carry [Translatable].
        /// </summary>
        [Translatable]
        public string str_SetPropertyValue = ResourceStrings.DecryptString("p^zlll9ndnS~^B2bj", 60706);
        /// <summary>
        /// The next five captions title the per-kind submenus in CreateElementTypeMenu, one per
        /// case, while str_SetPropertyValue titles the top menu built in GetModuleBarItems.
        /// </summary>
        [Translatable]
        public string str_ForDevices = ResourceStrings.DecryptString("k+N(J#M6N_D(J_Q:O^F9dAIlp", 57790);
        [Translatable]
        public string str_ForGeoFences = ResourceStrings.DecryptString("e<eD;qew!h<:}<,:?<", 59626);
        [Translatable]
        public string str_ForDrivers = ResourceStrings.DecryptString("K(81(81GP.nC6>K)B;", 57398);
        [Translatable]
        public string str_ForImplements = ResourceStrings.DecryptString("$!S4r$&V?$r/ ~p0", 62332);
        [Translatable]
        public string str_ForTasks = ResourceStrings.DecryptString("{[kkzecO~In.uyr", 59267);

        #endregion

        #region -- Поля --

        /// <summary>
        /// Главное меню модуля
        /// </summary>
        internal AGBarMenu SetPropertyValueMenu;

        /// <summary>
        /// Главное меню для конкретного типа мест
        /// </summary>
        internal AGBarMenu DevicesMenu, GeoFencesMenu, DriversMenu, ImplementsMenu, TasksMenu;

        /// <summary>
        /// Список команд
        /// </summary>
        internal List<AGBarItem> DeviceItems = new List<AGBarItem>(),
            GeoFenceItems = new List<AGBarItem>(),
            DriverItems = new List<AGBarItem>(),
            ImplementItems = new List<AGBarItem>(),
            TaskItems = new List<AGBarItem>();

        /// <summary>
        /// Список элементов настроек групп для устройств.
        /// </summary>
        private readonly List<PropertyRegistrySettings> propertiesSettings = new List<PropertyRegistrySettings>();

        #endregion

        #region -- События --

        /// <summary>
        /// Событие, возникающее при изменении списка команд модуля
        /// </summary>
        public event EventHandler BarItemsChanged;

        #endregion

        #region -- Свойства --

        /// <summary>
        /// Resolves ILocale from the container's current scope on every read, so during a rebuild
        /// it is resolved once per button created.
        /// </summary>
        private string CurrentLocale => GlobalSettings.Container
            .WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale;

        #endregion

        #region -- Переопределенные и реализованные методы --

        /// <inheritdoc />
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog serverLog,
            HostSetting hostSetting, Guid senderGuid)
        {
        }

        /// <inheritdoc />
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element,
            ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            //Установка провайдера текущему экземпляру модуля
            if (_baseShellProvider == null) _baseShellProvider = baseShellProvider;

            //Если необходимо отобразить настройки модуля
            if (type == SettingsType.GroupCommon)
                return new PropertiesRegistryGrpComOptSheet[]
                    {new PropertiesRegistryGrpComOptSheet(element, baseShellProvider, propertiesSettings)};

            //Отображение вкладок с общими настройками на уровне модуля
            if (type == SettingsType.ModuleCommon && element == ElementType.None)
                return new ModuleControl[]
                {
                    new PropertiesRegistryModComOptPrmsSheet(),
                    new DescriptionsAndUsingsUC {zennoDor = (GarraTix.UI.IZennoDor)_baseShellProvider}
                };

            // Only the group-common sheet and the module-common pair with ElementType.None produce
            // controls; any other combination yields null, not an empty array. The shell provider
            // is stored only on the first call, and later calls keep it.
            return null;
        }

        /// <inheritdoc />
        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element,
            PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // The base class handles the change first; menu rebuilding and list syncing only run
            // after it returns.
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);

            // Either membership-list flag triggers a full rebuild of all five submenus, and this
            // happens before the element filter, so it runs even for element kinds rejected below.
            if (types.HasFlag(SettingsType.ListOfCertainInGroupCommon) ||
                types.HasFlag(SettingsType.ListOfCertainInGroupInd)) RebuildMenus(shellProvider);

            // Only the five kinds that have submenus continue to the settings sync; every other
            // element kind returns here.
            switch (element) 
            {
                case ElementType.Device:
                case ElementType.GeoFence:
                case ElementType.Driver:
                case ElementType.Implement:
                case ElementType.Task:
                    break;
                default:
                    return;
            }

            // The mask keeps three flags, and a case matches only when exactly one of them is set.
            // For example, GroupCommon | Deleted equals neither case, so nothing is synced.
            switch (types & (SettingsType.GroupCommon | SettingsType.PropTypes | SettingsType.Deleted))
            {
                //Если изменены общие настройки группы
                case SettingsType.GroupCommon:
                    // Works on the result of CloneObject rather than on the array GetMySettings
                    // returns, then writes that array back below.
                    var settings = global::AppBootstrap.ModuleRegistry.propertiesRegistryModule.ShellProvider
                        .GetMySettings(SettingsType.ModuleCommon, ElementType.None).CloneObject();
                    // A null settings array, or a first entry that is not ModComSettings, ends the
                    // handling without writing anything.
                    var modComSettings = settings?[0] as ZennoDor.Modules.PropertiesRegistry.ModComSettings;
                    if (modComSettings == null) return;
                    // The stored list is replaced, not merged: after Clear and AddRange it holds
                    // exactly a clone of the local propertiesSettings.
                    modComSettings.PropertiesRegistrySettings.PropertiesSettings.Clear();
                    modComSettings.PropertiesRegistrySettings.PropertiesSettings.AddRange(propertiesSettings.CloneObject());
                    settings[0] = modComSettings;
                    // The whole settings array goes back for the ModuleCommon / None slot it was
                    // read from.
                    global::AppBootstrap.ModuleRegistry.propertiesRegistryModule.ShellProvider
                        .SetMySettings(settings, SettingsType.ModuleCommon, ElementType.None);
                    break;
                //Если список типов параметров изменен
                case SettingsType.PropTypes:
                    // Clearing happens before the null check, so if the stored settings are
                    // unavailable the local list is left empty.
                    propertiesSettings.Clear();
                    var settings1 = global::AppBootstrap.ModuleRegistry.propertiesRegistryModule.ShellProvider
                        .GetMySettings(SettingsType.ModuleCommon, ElementType.None)?[0] as ZennoDor.Modules.PropertiesRegistry.ModComSettings;
                    if (settings1 == null) return;
                    // The local list is reloaded from a clone of the stored list, the reverse
                    // direction of the GroupCommon case.
                    propertiesSettings.AddRange(settings1.PropertiesRegistrySettings.PropertiesSettings.CloneObject());
                    break;
                //Если настройки удалены
                case SettingsType.Deleted:
                    // Only the local list is emptied; the stored module settings are not touched
                    // here.
                    propertiesSettings.Clear();
                    break;
            }
        }

        /// <inheritdoc />
        public AGBarItem[] GetModuleBarItems(GarraTix.UI.IZennoDor baseShellProvider, ModuleControlsFlags flags, int maxGroupIndex)
        {
            // A new top menu is created with no items on every call and replaces the previous
            // reference; RebuildMenus later fills whichever instance is current. It uses 32x32
            // icons, while the submenus use 16x16.
            SetPropertyValueMenu = new AGBarMenu(str_SetPropertyValue, Resources.xaw, new Size(32, 32), null);
            return new AGBarItem[]{SetPropertyValueMenu};
        }

        #endregion

        #region -- Служебные методы

        /// <summary>
        /// Метод, обеспечивающий создание списка основных команд и объединение списков команд конкретного типа мест
        /// </summary>
        /// <param name="s">Провайдер базовых элементов</param>
        private void RebuildMenus(GarraTix.IZennoDor s)
        {
            // Before GetModuleBarItems has run there is nothing to attach to, so the per-kind
            // menus and lists keep their previous state.
            if (SetPropertyValueMenu == null) return;
            // The top menu is emptied and then refilled in a fixed order: Device, GeoFence,
            // Driver, Implement, Task. Each submenu is appended, so this is also their display
            // order.
            SetPropertyValueMenu.ClearItems();
            BuildElementTypeMenu(s, ElementType.Device, ref DevicesMenu, ref DeviceItems);
            BuildElementTypeMenu(s, ElementType.GeoFence, ref GeoFencesMenu, ref GeoFenceItems);
            BuildElementTypeMenu(s, ElementType.Driver, ref DriversMenu, ref DriverItems);
            BuildElementTypeMenu(s, ElementType.Implement, ref ImplementsMenu, ref ImplementItems);
            BuildElementTypeMenu(s, ElementType.Task, ref TasksMenu, ref TaskItems);
        }

        /// <summary>
        /// Метод, обеспечивающий создание новых экземпляров меню конкретного типа мест.
        /// </summary>
        /// <param name="type">Тип места</param>
        /// <param name="items">Команды меню</param>
        private AGBarMenu CreateElementTypeMenu(ElementType type, IList<AGBarItem> items)
        {
            // items.ToArray copies the buttons as they are now, so later changes to the list do
            // not reach the menu. An unlisted kind gives null, and BuildElementTypeMenu then adds
            // nothing.
            switch (type)
            {
                case ElementType.Device: 
                    return new AGBarMenu(str_ForDevices, Resources.wzc, new Size(16, 16), items.ToArray());
                case ElementType.GeoFence:
                    return new AGBarMenu(str_ForGeoFences, Resources.xan, new Size(16, 16), items.ToArray());
                case ElementType.Driver:
                    return new AGBarMenu(str_ForDrivers, Resources.wzh, new Size(16, 16), items.ToArray());
                case ElementType.Implement:
                    return new AGBarMenu(str_ForImplements, Resources.xaw, new Size(16, 16), items.ToArray());
                case ElementType.Task:
                    return new AGBarMenu(str_ForTasks, Resources.xjp, new Size(16, 16), items.ToArray());
                default:
                    return null;
            }
        }

        /// <summary>
        /// Метод, предоставляющий Bitmap для конкретного типа команды регистратора.
        /// </summary>
        /// <param name="propType">Тип параметра</param>
        private Bitmap GetPropTypeImage(PropType propType)
        {
            // Unknown and DeviceSMSGetAccessoryStatus share one icon; any property type not listed
            // gets a null image.
            switch (propType)
            {
                case PropType.AN: return Resources.xkk;
                case PropType.String: return Resources.xkg;
                case PropType.Directory: return Resources.xjz;
                case PropType.Bool: return Resources.xkl;
                case PropType.EDirectory: return Resources.xkn;
                case PropType.Int32: return Resources.xkf;
                case PropType.AreYouSureFire: return Resources.xjx;
                case PropType.AreYouSureJob: return Resources.xjw;
                case PropType.WorkingHours: return Resources.xkj;
                case PropType.TypeOfEngineHours: return Resources.xkh;
                case PropType.DeviceSMSDaySleep: return Resources.wzq;
                case PropType.DInputObjInObjStat: return Resources.xki;
                case PropType.DeviceSMSEngineAbsenсeDetailed: return Resources.xjy;
                case PropType.DeviceSMSEngine: return Resources.xke;
                case PropType.Color: return Resources.wzb;
                case PropType.BinParamType: return Resources.xkc;
                case PropType.VeryLongBool: return Resources.xka;
                case PropType.DeviceProtocolOptions: return Resources.xkd;
                case PropType.DeviceSMSGetAccessoryStatus: return Resources.xkm;
                case PropType.Unknown: return Resources.xkm;
                default: return null;
            }
        }

        /// <summary>
        /// Служебный метод, обеспечивающий создание списка команд для конкретного типа мест.
        /// </summary>
        /// <param name="shell">Провайдер базовых элементов</param>
        /// <param name="type">Тип места</param>
        /// <param name="menu">Меню типа мест</param>
        /// <param name="items">Список команд типа мест</param>
        private void BuildElementTypeMenu(GarraTix.IZennoDor shell, ElementType type, ref AGBarMenu menu, ref List<AGBarItem> items)
        {
            // Takes the menu and the list by ref, so the reset and reassignment below change the
            // module's own fields for that element kind.
            AGBarButton button;

            // Tearing down the old submenu first detaches OnPropertyItemClick from every old
            // button. Otherwise each old button's event would still hold a delegate referencing
            // this module after the rebuild.
            if (menu != null)
            {
                //Отмена подписки на события
                foreach (var item1 in items.OfType<AGBarButton>()) item1.ItemClick -= OnPropertyItemClick;
                //Очистка
                items.Clear();
                // Emptying the old menu and nulling the field means that, if the registry now
                // returns nothing, no stale submenu survives.
                menu.ClearItems();
                menu = null;
            }

            //Получение списка команд
            var tmp = shell.PropertiesRegistry.GetAllowedToChangeListByElementType(shell, type);

            //Если список команд не пуст
            if (tmp != null && tmp.Any())
            {
                //Итерация по объектам мест, доступным пользователю
                foreach (var item in tmp)
                {
                    //Создание команды
                    button = new AGBarButton(item.GetCaptionOrPropertName(CurrentLocale), GetPropTypeImage(item.PropertyTypes.FirstOrDefault()))
                    {
                        //Сохранение типа места и объекта настроек реестра обязательных параметров в поле Tag
                        Tag = new Tuple<PropertyRegistrySettings, ElementType>(item, type)
                    };

                    //Подписка на событие клика
                    button.ItemClick += OnPropertyItemClick;

                    // Each button is captioned for CurrentLocale. Its icon comes from the first
                    // entry of item.PropertyTypes, or the default PropType when that list is
                    // empty. Its Tag pairs the settings object with the element kind.
                    items.Add(button);
                }

                //Создание новых команд, распределение их по спискам
                menu = CreateElementTypeMenu(type, items);
            }

            //Если укзанному типу мест команд нет
            if (menu == null) return;

            //Добавление команд в главное меню модуля
            SetPropertyValueMenu?.AddItems(new AGBarItem[] {menu});
        }
        #endregion
    }
}
