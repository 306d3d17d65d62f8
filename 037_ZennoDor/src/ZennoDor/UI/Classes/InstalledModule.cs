/*
 * Extends the shared installed-module type with what the UI shell needs: the caption records for
 * the module's controls, the shell bar, and factory overrides that return the UI ShellProvider.
 * Security-level queries come in four overloads; the type-based ones pass on the type's name, and
 * the current-user ones pass on the host's role names, so every call ends in the security levels
 * chosen for a settings type. FireChanges hands the module its current settings; when common
 * settings change for a viewer, it also refreshes the module linked to IViewersPlayer.
 * ModuleCaption, declared below, pairs each ModuleControl with its caption, panel and display
 * order.
 */
using GarraTix;
using GarraTix.Classes;
using GarraTix.Extenders;
using GarraTix.Links;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.UI;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ZennoDor.UI.Classes
{
    /// <summary>
    /// Загруженный модуль
    /// </summary>
    public sealed class InstalledModule : ZennoDor.InstalledModule
    {
        /// <summary>
        /// Holds one caption record per module UI. It is null until assigned and again after
        /// ClearReferences, and single entries may be null.
        /// </summary>
        internal ModuleCaption[] ModuleCaptions;
        /// <summary>
        /// Bar assigned outside this class; ClearReferences sets it back to null.
        /// </summary>
        internal Bar ShellBar;

        /// <summary>
        /// Конструктор загруженного модуля
        /// </summary>
        /// <param name="name">Имя модуля</param>
        /// <param name="guid">Идентификатор модуля</param>
        /// <param name="module">Сам модуль</param>
        /// <param name="moduleInfo">Класс информации о модуле</param>
        /// <param name="parentModule">Родительский модуль</param>
        /// <param name="securityStore">Хранилище безопасности</param>
        /// <param name="settings">Глобальные настройки</param>
        public InstalledModule(string name, Guid guid, IAutoGRAPHModule module, ModuleClassInfo moduleInfo, ZennoDor.InstalledModule parentModule, CustomSecurityStoreModule securityStore, GlobalSettings settings)
            : base(name, guid, module, moduleInfo, parentModule, securityStore, settings) { }

        /// <summary>
        /// Runs the base cleanup first, then drops the UI references so this module stops holding
        /// captions and the bar.
        /// </summary>
        public override void ClearReferences()
        {
            base.ClearReferences();
            ModuleCaptions = null;
            ShellBar = null;
        }


        /// <summary>
        /// Получить пользовательские интерфесы
        /// </summary>
        /// <returns></returns>
        internal ModuleControl[] GetModuleControls()
        {
            // With no captions the result is null, not an empty array, so callers must check for
            // null.
            if (this.ModuleCaptions is null)
            {
                return null;
            }

            // The output keeps the caption indexes, so a null caption leaves a null slot: captions
            // [A, null, B] give [A.ContentControl, null, B.ContentControl].
            ModuleControl[] output = new ModuleControl[this.ModuleCaptions.Length];

            for (Int32 i = 0; i < this.ModuleCaptions.Length; i++)
            {
                if (this.ModuleCaptions[i] is null)
                {
                    continue;
                }

                output[i] = this.ModuleCaptions[i].ContentControl;
            }

            return output;
        }

        /// <summary>
        /// Получить минимальный уровень доступа модуля в режиме установки.
        /// Для текущего пользователя.
        /// </summary>
        /// <param name="elementType">Тип элемента</param>
        /// <param name="settingsType">Тип используемых настроек</param>
        /// <param name="sheetName">Имя вкладки</param>
        /// <returns>Уровень доступа</returns>
        public SecurityLevel GetMinimumSecurityLevel(ElementType elementType, SettingsType settingsType, String sheetName)
        {
            // The keys of the host's roles dictionary serve as the current user's role names, and
            // the overload that takes roles does the lookup.
            return this.GetMinimumSecurityLevel(AppBootstrap.ApplicationHost.getRoles().Keys.ToArray(), elementType, settingsType, sheetName);
        }


        /// <summary>
        /// Получить минимальный уровень доступа модуля в режиме установки
        /// </summary>
        /// <param name="roles">Роли</param>
        /// <param name="elementType">Тип элемента</param>
        /// <param name="settingsType">Тип используемых настроек</param>
        /// <param name="sheetName">Имя вкладки</param>
        /// <returns>Уровень доступа</returns>
        public SecurityLevel GetMinimumSecurityLevel(String[] roles, ElementType elementType, SettingsType settingsType, String sheetName)
        {
            // GetSecurityLevels picks the level set for the settings type, and that set is then
            // queried with the same arguments.
            return this.GetSecurityLevels(settingsType).GetMinimumSecurityLevel(roles, elementType, settingsType, sheetName);
        }

        /// <summary>
        /// Получить минимальный уровень доступа модуля в режиме установки для текущего пользователя
        /// </summary>
        /// <param name="elementType">Тип элемента</param>
        /// <param name="settingsType">Тип используемых настроек</param>
        /// <param name="sheetType">Тип закладки</param>
        /// <returns>Уровень доступа</returns>
        public SecurityLevel GetMinimumSecurityLevel(ElementType elementType, SettingsType settingsType, Type sheetType)
        {
            // Only the short type name is passed on, so sheets are matched by class name without
            // namespace; a null sheetType throws here.
            return this.GetMinimumSecurityLevel(elementType, settingsType, sheetType.Name);
        }

        /// <summary>
        /// Получить минимальный уровень доступа модуля в режиме установки
        /// </summary>
        /// <param name="roles">Роли</param>
        /// <param name="elementType">Тип элемента</param>
        /// <param name="settingsType">Тип используемых настроек</param>
        /// <param name="sheetType">Тип закладки</param>
        /// <returns>Уровень доступа</returns>
        public SecurityLevel GetMinimumSecurityLevel(String[] roles, ElementType elementType, SettingsType settingsType, Type sheetType)
        {
            // Same name mapping as above, but for roles the caller supplies rather than the
            // host's.
            return this.GetMinimumSecurityLevel(roles, elementType, settingsType, sheetType.Name);
        }


        /// <summary>
        /// Вызвать событие FireChanges
        /// </summary>
        /// <param name="settingsType">Тип настроек</param>
        /// <param name="elementType">Тип элемента</param>
        public void FireChanges(SettingsType settingsType, ElementType elementType)
        {
            // Wraps this module with its common, individual and global settings and passes the
            // wrapper to the module's FireChanges.
            PrevSettingsDelegatesShell prevSettingsDelegates = new PrevSettingsDelegatesShell(this, this.CommonSettings, this.IndividualSettings, this.globalSettings);
            this.Module.FireChanges(this.ShellProvider, settingsType, elementType, prevSettingsDelegates, Guid.Empty);

            // HasFlag also matches combined values that include Common, but the cascade runs only
            // when the module implements IViewer.
            if (settingsType.HasFlag(SettingsType.Common) && Module is IViewer)
            {
                // The module linked to the viewers player is cast to the UI type so it can take
                // the same FireChanges call.
                InstalledModule viewerModule = (InstalledModule)this.GetModuleWhichLinkTo(typeof(IViewersPlayer));

                // If nothing links to IViewersPlayer, no cascade takes place.
                if (viewerModule is { })
                {
                    // The player gets a common-settings change for its option sheet, whatever
                    // element type started this call.
                    viewerModule.FireChanges(SettingsType.Common, ElementType.OptionSheet);
                }
            }
        }

        /// <summary>
        /// Maps each setup sheet to its setup-time provider; any element type not listed falls to
        /// the options provider.
        /// </summary>
        public IZennoDor GetShellProvider(ElementType elementType)
        {
            switch (elementType)
            {
                case ElementType.DeviceSheet:
                    {
                        return this.DevicesSetupTimeProvider;
                    }
                case ElementType.GeoFenceSheet:
                    {
                        return this.GeoFencesSetupTimeProvider;
                    }
                case ElementType.DriverSetupSheet:
                    {
                        return this.DriversSetupTimeProvider;
                    }
                case ElementType.ImplementSheet:
                    {
                        return this.ImplementsSetupTimeProvider;
                    }
                case ElementType.TasksSetupSheet:
                    {
                        return this.TasksSetupTimeProvider;
                    }
                default:
                    {
                        return this.OptionsSetupTimeProvider;
                    }
            }
        }
        #region Объекты

        /// <summary>
        /// Static table pairing a provided interface with the interfaces it is linked to. The first
        /// group links providers to consumers such as IViewer or IPropertyCard, and the second
        /// pairs each provider with its matching INeed interface, so types like IDeviceDataBase
        /// appear twice. IDeviceProvider and IViewer list no links in the first group.
        /// </summary>
        public static PropertyLinkInfo[] PropertiesList = new PropertyLinkInfo[] {
                    new PropertyLinkInfo(typeof(IDeviceDataBase),
                        new Type[]{ typeof(IDeviceProvider)}),
                    new PropertyLinkInfo(typeof(IDeviceDataHandler),
                        new Type[]{ typeof(IDeviceDataBase), typeof(IDeviceSelector)}),
                    new PropertyLinkInfo(typeof(IDeviceProvider),
                        new Type[]{ }),
                    new PropertyLinkInfo(typeof(IDeviceSelector),
                        new Type[]{ typeof(IViewer)}),
                    new PropertyLinkInfo(typeof(IGeoFenceSelector),
                        new Type[]{ typeof(IViewer)}),
                    new PropertyLinkInfo(typeof(IDriverSelector),
                        new Type[]{ typeof(IPropertyCard)}),
                    new PropertyLinkInfo(typeof(IImplementSelector),
                        new Type[]{ typeof(IPropertyCard)}),
                    new PropertyLinkInfo(typeof(ITimeSpanSelector),
                        new Type[]{ typeof(ITripsSelector)}),
                    new PropertyLinkInfo(typeof(ITripsSelector),
                        new Type[]{ typeof(IDeviceSelector), typeof(IGeoFenceSelector), typeof(IViewer)}),
                    new PropertyLinkInfo(typeof(IViewer),
                        new Type[]{ }),
                    new PropertyLinkInfo(typeof(IViewersPlayer),
                        new Type[]{ typeof(IViewer)}),
                    new PropertyLinkInfo(typeof(IDeviceDataBase),
                        new Type[]{ typeof(INeedDeviceDataBase)}),
                    new PropertyLinkInfo(typeof(IDeviceDataHandler),
                        new Type[]{ typeof(INeedDeviceDataHandler)}),
                    new PropertyLinkInfo(typeof(IDeviceProvider),
                        new Type[]{ typeof(INeedDeviceProvider)}),
                    new PropertyLinkInfo(typeof(IDeviceSelector),
                        new Type[]{ typeof(INeedDeviceSelector)}),
                    new PropertyLinkInfo(typeof(IGeoFenceSelector),
                        new Type[]{ typeof(INeedGeoFenceSelector)}),
                    new PropertyLinkInfo(typeof(IDriverSelector),
                        new Type[]{ typeof(INeedDriverSelector)}),
                    new PropertyLinkInfo(typeof(IImplementSelector),
                        new Type[]{ typeof(INeedImplementSelector)}),
                    new PropertyLinkInfo(typeof(ITimeSpanSelector),
                        new Type[]{ typeof(INeedTimeSpanSelector)}),
                    new PropertyLinkInfo(typeof(ITripsSelector),
                        new Type[]{ typeof(INeedTripsSelector)}),
                    new PropertyLinkInfo(typeof(IViewer),
                        new Type[]{ typeof(INeedViewer)}),
                    new PropertyLinkInfo(typeof(IViewersPlayer),
                        new Type[]{ typeof(INeedViewersPlayer)}),
                    new PropertyLinkInfo(typeof(IDeviceContextMenuItemProvider),
                        new Type[]{ typeof(INeedDeviceContextMenuItemProvider)}),};

        #endregion

        #region Методы
        /// <summary>
        /// Returns the UI ShellProvider bound to this module in place of the base provider.
        /// </summary>
        public override ZennoDor.ShellProvider CreateShellProvider()
        {
            return new ShellProvider(this);
        }

        /// <summary>
        /// Same as the default overload, but the provider is created for the given setup element
        /// type.
        /// </summary>
        public override ZennoDor.ShellProvider CreateShellProvider(ElementType setupMode)
        {
            return new ShellProvider(this, setupMode);
        }
        /// <summary>
        /// Creates a provider chained to a parent provider.
        /// </summary>
        public override ZennoDor.ShellProvider CreateShellProvider(ZennoDor.ShellProvider parent)
        {
            return new ShellProvider(this, parent);
        }
        #endregion
    }
}

/// <summary>
/// Links one ModuleControl to its caption control, panel, host component and display order, and
/// takes its caption settings from MultiCaption.
/// </summary>
internal sealed class ModuleCaption : ZennoDor.MultiCaption
{
    #region Поля
    /// <summary>
    /// Модуль
    /// </summary>
    public ZennoDor.UI.Classes.InstalledModule OwnerModule;
    /// <summary>
    /// Пользовательский интерфейс модуля
    /// </summary>
    public ModuleControl ContentControl;
    /// <summary>
    /// Контрол заголовка
    /// </summary>
    public Control CaptionControl;
    /// <summary>
    /// Панель модуля
    /// </summary>
    public Control PanelControl;
    /// <summary>
    /// Host component for the caption; the constructor leaves it null.
    /// </summary>
    public Component HostComponent;
    /// <summary>
    /// Порядок отображения
    /// </summary>
    public int DisplayOrder;
    #endregion

    #region Методы
    /// <summary>
    /// The constructor arguments map as tablet to CaptionControl, formOperativeControl to
    /// PanelControl and orderInModuleBaseMenu to DisplayOrder.
    /// </summary>
    public ModuleCaption(ZennoDor.UI.Classes.InstalledModule module, ModuleControl iModuleControl, Control tablet, Control formOperativeControl, int orderInModuleBaseMenu)
    {
        OwnerModule = module;
        ContentControl = iModuleControl;
        PanelControl = formOperativeControl;
        CaptionControl = tablet;
        DisplayOrder = orderInModuleBaseMenu;
    }


    public override string DefaultCaption
    {
        // The default caption is the content control's Text, so ContentControl must not be null
        // here.
        get => ContentControl.Text;
    }


    public override bool IsEmpty
    {
        // Content shown in full screen keeps the caption non-empty even when the base says it is
        // empty.
        get => base.IsEmpty && ContentControl.ShowInFullScreen == false;
    }

    /// <summary>
    /// Copies this caption's display settings into a new StorePanel.
    /// </summary>
    public GarraTix.StorePanel CreateStorePanel()
    {
        GarraTix.StorePanel panel = new GarraTix.StorePanel();

        panel.UseDefaultSubCaption = UseDefaultSubCaption;
        panel.UseIndividualCaption = UseIndividualCaption;

        // The individual caption is copied only when non-empty, so an empty one leaves the panel's
        // own value as it was.
        if (string.IsNullOrEmpty(this.IndividualCaption) == false)
        {
            panel.IndividualCaption = this.IndividualCaption;
        }

        // A null or empty translate table is skipped; otherwise the panel gets the same table
        // reference.
        if (this.TranslateTable != null)
        {
            if (this.TranslateTable.Count > 0)
            {
                panel.TranslateTable = this.TranslateTable;
            }
        }

        // The full-screen flag comes from the content control, matching the IsEmpty rule.
        panel.ShowInFullScreen = ContentControl.ShowInFullScreen;

        return panel;
    }
    #endregion
}
