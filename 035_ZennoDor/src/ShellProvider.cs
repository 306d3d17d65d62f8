/*
 * Stands in for a module's IZennoDor provider: it wraps one installed module and the shared global
 * settings, and answers the module's requests for settings, elements, addresses, locale and other
 * modules. Most settings and element queries pass the shell's configuration mode (setupMode) on to
 * the global settings, so one module can see different data in different modes. The
 * element-changing methods work on a full copy of the current node list (CreateFullCopyList), edit
 * that copy and hand it to apply, which stores it and then notifies the modules. Setting changes
 * end in FireSetSettings, which calls FireChanges on the affected modules and gives each a view of
 * the previous settings. Errors thrown by any notified module are logged and do not stop the other
 * modules from being notified.
 */
using GarraTix;
using GarraTix.ModuleProviders;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.ProcessedAreaCalculation;
using ZennoDor.SchemeStorage;
using DotLiquid;
using DryIoc;
using Polenter.Serialization;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using GroupOrElementMI = GarraTix.GroupOrElementInfo;

namespace ZennoDor
{
    /// <summary>
    /// Класс, подставляемый на место провайдера (IZennoDor), чтобы иметь возможность временно переопределить
    /// некоторые свойства и методы исходного (физического) провайдера
    /// </summary>
    public partial class ShellProvider: IZennoDor
    {
        //Поля и свойства
        /// <summary>
        /// настройки
        /// </summary>
        public readonly GlobalSettings settings;
        /// <summary>
        /// Информация о загруженном модуле
        /// </summary>
        protected readonly InstalledModule iModule;
        /// <summary>
        /// Описание текущего режима программы: нормальный режим или один из режимов конфигурирования?
        /// </summary>
        public readonly ElementType setupMode;
        /// <summary>
        /// GUID процесса, которому принадлежит провайдер или Guid.Empty для основного процесса
        /// </summary>
        private readonly Guid _initiator;
        /// <summary>
        /// Total number of records which are allowed to be inspected at once (e.g. loaded into memory).
        /// Serves as a limitaion to prevent Out of Memory issues.
        /// </summary>
        public const int TotalEntriesLimit = 2000000000;
        /// <summary>
        /// Set once by the parameterless constructor, which every other constructor chains to, so
        /// Logger is not null once construction ends.
        /// </summary>
        private ILoggerProvider _logger = null;
        /// <summary>
        /// Backing field for DeviceSelector; it and the five fields below start null and are filled
        /// by InitializeModuleProviders, which every constructor taking a module calls.
        /// </summary>
        private IDeviceSelectorProvider _deviceSelector = null;
        private IDeviceDataHandlerProvider _deviceDataHandler = null;
        private IPropertiesRegistryProvider _propertiesRegistry = null;
        private ITechControlProvider _techControl = null;
        private ITripsSelectorProvider _tripSelector = null;
        private IViewerProvider _viewer = null;
        /// <summary>
        /// Format text with three placeholders, used to build a "not connected" message.
        /// </summary>
        public const string FMT_NOT_CONNECTED = "ShellProvider.{0}: {1} not connected to {2}";
        /// <summary>
        /// Фотоархив рисунков
        /// </summary>
        public IPhotoStorage PhotoStorage
        { get { return settings.PhotoStorage; } }
        /// <summary>
        /// Информация о модуле ведения журнала
        /// </summary>
        public ILoggerProvider Logger
        {
            get { return _logger; }
            // Private setter: only code inside this class can replace the logger.
            private set { _logger = value; }
        }
        /// <summary>
        /// Информация о модуле выбора устройств
        /// </summary>
        public IDeviceSelectorProvider DeviceSelector
        {
            get { return _deviceSelector; }
            set { _deviceSelector = value; }
        }
        /// <summary>
        /// Информация о модуле обработки данных
        /// </summary>
        public IDeviceDataHandlerProvider DeviceDataHandler
        {
            get { return _deviceDataHandler; }
            set { _deviceDataHandler = value; }
        }
        /// <summary>
        /// Информация о модуле выбора показателей
        /// </summary>
        public IPropertiesRegistryProvider PropertiesRegistry
        {
            get { return _propertiesRegistry; }
            set { _propertiesRegistry = value; }
        }
        /// <summary>
        /// Информация о модуле выбора регулируемых параметров техническиз средств
        /// </summary>
        public ITechControlProvider TechControl
        {
            get { return _techControl; }
            set { _techControl = value; }
        }
        /// <summary>
        /// Информация о модуле выбора перемещений
        /// </summary>
        public ITripsSelectorProvider TripsSelector
        {
            get { return _tripSelector; }
            set { _tripSelector = value; }
        }
        /// <summary>
        /// Информация об отображателе значения
        /// </summary>
        public IViewerProvider Viewer
        {
            get { return _viewer; }
            set { _viewer = value; }
        }
        //Публичные методы
        /// <summary>
        /// Проверка поддержки модулем необходимого ему интерфейса
        /// </summary>
        [DebuggerStepThrough]
        public void checkForSupport(Type t)
        {
            // Passes only when the module's concrete type implements or inherits t; otherwise it
            // throws a plain Exception whose localized message names the module and the interface.
            if(!t.IsAssignableFrom(iModule.ModuleInfo.Type))
            { throw new Exception(string.Format(Strings.Get("#57805"), GlobalSettings.CommonFields.str_Module, iModule.Name, GlobalSettings.CommonFields.str_dontSupportInterface, t.Name)); }
        }
        /// <summary>
        /// Выполнение кода для другого провайдера(IZennoDor) с правом записи
        /// </summary>
        public void InCrossWorking(Action code, Type alsoCheckForSupport = null)
        {
            // A module with no ModuleInfo gets nothing: the code is never run and no support check
            // takes place.
            if(iModule.ModuleInfo == null)
            { return; }
            if(alsoCheckForSupport != null)
            { checkForSupport(alsoCheckForSupport); }
            // The support check runs before the code, so code meant for an interface the module
            // lacks is never started.
            settings.InCrossWorking(code);
        }
        /// <summary>
        /// Выполнение кода другого провайдера(IZennoDor) с правом записи
        /// </summary>
        public T InCrossWorking<T>(Func<T> code, Type alsoCheckForSupport = null)
        {
            // Same rule as the void overload, but here a missing ModuleInfo gives default(T), for
            // example null for reference types or 0 for int.
            if(iModule.ModuleInfo == null)
            { return default; }
            if(alsoCheckForSupport != null)
            { checkForSupport(alsoCheckForSupport); }
            return settings.InCrossWorking(code);
        }

        //Публичные методы
        /// <summary>
        /// Возвращает количество потоков, разрешённых для вычислений
        /// </summary>
        public int GetCalculationThreadsCount()
        {
            return settings.CalculationThreadsCount;
        }


        // The providers of the modules this shell's module links to (the program's shell adds its own in its override).
        public virtual void InitializeModuleProviders()
        {
            // Each constructor calls this, so an override runs before the body of the derived
            // class's constructor has run; it must not depend on fields that constructor sets.
            // Each provider gets this shell and the wrapped module.
            DeviceSelector = new Classes.ModuleProviders.DeviceSelectorProvider(this, iModule);
            DeviceDataHandler = new Classes.ModuleProviders.DeviceDataHandlerProvider(this, iModule);
            PropertiesRegistry = new Classes.ModuleProviders.PropertiesRegistryProvider(this, iModule);
            TechControl = new Classes.ModuleProviders.TechControlProvider(this, iModule);
            TripsSelector = new Classes.ModuleProviders.TripsSelectorProvider(this, iModule);
            Viewer = new Classes.ModuleProviders.ViewerProvider(this, iModule);
        }

        // A copy of the nodes whose parent and children links point among the copies.
        public virtual List<ElementNode> CreateFullCopyList(ElementNode[] srcNodes)
        {
            // A null input gives null, which callers such as DeleteElementNodes read as "no
            // nodes".
            if (srcNodes == null)
                return null;
            // The first pass copies each node in place, so newNodes[i] is always the copy of
            // srcNodes[i]; the second pass relies on this index match.
            List<ElementNode> newNodes = new List<ElementNode>(srcNodes.Length);
            for (int i = 0; i < srcNodes.Length; i++)
                newNodes.Add(new ElementNode(srcNodes[i]));
            // Each parent is found by its position in srcNodes, and the copy at that position
            // becomes the new parent. A parent missing from srcNodes makes IndexOf return -1, and
            // indexing with -1 throws. The search is linear, so n nodes cost about n² comparisons.
            for (int i = 0; i < srcNodes.Length; i++)
                if (srcNodes[i].Parent != null)
                    newNodes[i].Parent = newNodes[Array.IndexOf(srcNodes, srcNodes[i].Parent)];
            // Called only after every parent link points at a copy, so the children links it sets
            // also point at copies.
            newNodes.FillChildrens();
            return newNodes;
        }

        //Конструкторы
        public ShellProvider()
        {
            // The logger gets a null argument here; the constructors below keep it and add the
            // module-bound state.
            Logger = new LoggerProvider(null);
        }

        /// <summary>
        /// Provider for a module that runs in its own process: normal mode, and the initiator is
        /// the module's own GUID.
        /// </summary>
        public ShellProvider(InstalledModule iModule) : this()
        {
            settings = iModule.globalSettings;
            this.iModule = iModule;
            setupMode = ElementType.None;
            // Read back through IZennoDor.Initiator.
            _initiator = iModule.GUID;
            InitializeModuleProviders();
        }

        /// <summary>
        /// Provider for the main process in the given mode; Guid.Empty as initiator marks the main
        /// process.
        /// </summary>
        public ShellProvider(InstalledModule iModule, ElementType setupMode) : this()
        {
            settings = iModule.globalSettings;
            this.iModule = iModule;
            this.setupMode = setupMode;
            _initiator = Guid.Empty;
            InitializeModuleProviders();
        }

        public ShellProvider(InstalledModule iModule, ShellProvider parent) : this()
        {
            // The settings come from the parent when there is one, so a derived shell shares the
            // parent's settings object rather than the module's own.
            settings = parent == null ? iModule.globalSettings : parent.settings;
            this.iModule = iModule;
            // Mode and initiator are taken from the parent, so shells made from shells keep the
            // first shell's mode and process identity.
            setupMode = parent.setupMode;
            _initiator = parent._initiator;
            InitializeModuleProviders();
        }

        /// <summary>
        /// GUID текущей уникальной комбинации свойств и Элементов Обстановки
        /// (класс AGScheme: GUID's свойств, Устройств/Слежения и Интерфейсов).
        /// Если Guid.Empty текущая уников.комбинация свойств и Элементов Обстановки не создана
        /// </summary>
        public virtual Guid SchemeGuid
        {
            get
            {
                // A null settings object or no current scheme both give Guid.Empty, meaning no
                // scheme has been built yet.
                var x = settings?.CurrentScheme;
                if(x != null)
                    return x.GUID;
                return Guid.Empty;
            }
        }
        /// <summary>
        /// Имя файла последней Обстановки, открытой пользователем. При первоначальном открытии пустая строка
        /// </summary>
        public virtual string SchemeFileName
        { get { return string.Empty; } }
        /// <summary>
        /// Explicit members like this one can be reached only through an IZennoDor reference, not
        /// through a ShellProvider variable.
        /// </summary>
        Guid IZennoDor.Guid
        { get { return iModule.GUID; } }
        Guid IZennoDor.Initiator
        { get { return _initiator; } }
        IAutoGRAPHModule IZennoDor.module
        { get { return iModule.Module; } }
        //Публичные методы
        /// <summary>
        /// Вызов метода, который может быть из любого модуля
        /// </summary>
        public virtual object InvokeMethod(Delegate method)
        { return method.DynamicInvoke(new object[] { }); }
        /// <summary>
        /// Вызов метода, который может быть из любого модуля
        /// </summary>
        public virtual object InvokeMethod(Delegate method, params object[] args)
        { return method.DynamicInvoke(args); }
        /// <summary>
        /// Forms, panels, map services and element images belong to the desktop program's shell (036), which
        /// overrides these; the core shell has none: the form stays as it is, and there are no panels, maps or images.
        /// </summary>
        public virtual System.Windows.Forms.ContainerControl TranslateForm(System.Windows.Forms.ContainerControl form)
        { return form; }
        public virtual ModuleControl[] GetMyPanels()
        { return null; }
        public virtual ExternalMapOptions[] GetArrayExternalMapOptions()
        { return null; }
        public virtual GarraTix.Extenders.ImageCollection[] GetModuleImages(ElementType elementType)
        { return null; }
        /// <summary>
        /// No module interface takes messages, so a message sent to this module goes nowhere.
        /// </summary>
        public virtual void SendMessage(object sender, string message, object parameter)
        { }
        /// <summary>
        /// This and the lookups below pass the module and setupMode on to the global settings, so
        /// the answer depends on the mode this shell was made in.
        /// </summary>
        Guid IZennoDor.GetSettingsOwner(SettingsType a, ElementType b, Guid c)
        { return settings.GetSettingsOwner(iModule, a, b, c, setupMode); }
        IAutoGRAPHSettings[] IZennoDor.GetMySettings(SettingsType a, ElementType b, Guid c, InheritType d)
        { return settings.GetMySettings(a, b, c, d, iModule, setupMode); }
        SetSettingsResult IZennoDor.SetMySettings(IAutoGRAPHSettings[] a, SettingsType b, ElementType c, Guid d)
        {
            // The module's settings arrays are read before they are changed, so the notification
            // below can give other modules the old values.
            IAutoGRAPHSettings[] pCS = iModule.CommonSettings, pIS = iModule.IndividualSettings;
            SetSettingsResult r = settings.SetMySettings(a, b, c, d, iModule, setupMode);
            // Notifications are sent only when the element type being set is not the one this
            // shell is configuring; in that configuration mode the change stays silent.
            if(setupMode != c)
                ((IZennoDor)this).FireSetSettings(b, c, pCS, pIS);
            return r;
        }
        /// <summary>
        /// These read-only lookups add nothing of their own: each forwards its arguments to the
        /// global settings together with setupMode, and the GetElementInfo and GetElementNodes
        /// calls also pass null as one argument.
        /// </summary>
        GroupOrElementMI IZennoDor.GetElementNodeInfo(ElementType a, Guid b)
        { return settings.GetElementInfo(a, b, setupMode, null); }
        MainImageProps IZennoDor.GetImageProps(ElementType a, Guid b)
        { return settings.GetImageProps(a, b, InheritType.Options, setupMode); }
        int? IZennoDor.GetSerialNumber(Guid a)
        { return settings.GetSerialNumber(a, setupMode); }
        TimeZoneInfo IZennoDor.GetDeviceTimeZone(Guid a)
        { return settings.GetDeviceTimeZone(a, InheritType.Options, setupMode); }
        GroupOrElementMI[] IZennoDor.GetElementNodes(ElementType a, Guid b, bool c)
        { return settings.GetElementNodes(a, b, setupMode, null, c); }
        Dictionary<Guid, GroupOrElementMI> IZennoDor.GetElementGuids(ElementType a)
        { return settings.GetElementGuids(a, setupMode); }
        Dictionary<string, PropertyTable> IZennoDor.GetElementStrPelriMex(ElementType a)
        { return settings.GetElementStrPelriMex(a, setupMode); }
        /// <summary>
        /// Возвращает для указанного устройства и его групп структуру информации, необходимую для построения дерева устройств в ManageModule
        /// </summary>
        public virtual GroupOrElementMI[] GetAccessibleDeviceNodes()
        { return null; }
        KML.KMLFile IZennoDor.GetGeoFencesKMLFile()
        { return settings.GetGeoFencesKMLFile(); }
        InspectedObject[] IZennoDor.GetInspectedObjects(Guid extraModule)
        {
            // Runs inside cross-work so that this module may reach the data handling module.
            return InCrossWorking(() =>
            {
                InstalledModule iModule = settings.deviceDataHandlerModule;
                // The data handler gets a shell made from this one, not its own stored shell, so
                // the request runs with this shell passed as the parent.
                return ((IDeviceDataHandler)iModule.Module).GetInspectedObjects(iModule.CreateShellProvider(this), extraModule);
            });
        }
        SetSettingsResult IZennoDor.SetImageProps(ElementType a, MainImageProps b, Guid c)
        {
            // The notification is sent after the change and passes the module's current settings
            // arrays; no copy is taken beforehand as SetMySettings does.
            SetSettingsResult r = settings.SetImageProps(a, b, c, setupMode);
            ((IZennoDor)this).FireSetSettings(SettingsType.ImageProps, a, iModule.CommonSettings, iModule.IndividualSettings);
            return r;
        }
        SetSettingsResult IZennoDor.SetImageProps(ElementType a, Dictionary<Guid, MainImageProps> b)
        {
            SetSettingsResult r = settings.SetImageProps(a, b, setupMode);
            ((IZennoDor)this).FireSetSettings(SettingsType.ImageProps, a, iModule.CommonSettings, iModule.IndividualSettings);
            return r;
        }
        /// <summary>
        /// Serial numbers always belong to devices, so the notification uses ElementType.Device
        /// whatever the GUID names.
        /// </summary>
        SetSettingsResult IZennoDor.SetSerialNumber(int? a, Guid b)
        {
            SetSettingsResult r = settings.SetSerialNo(a, b, setupMode);
            ((IZennoDor)this).FireSetSettings(SettingsType.SerialNumbers, ElementType.Device, iModule.CommonSettings, iModule.IndividualSettings);
            return r;
        }
        SetSettingsResult IZennoDor.SetSerialNumber(Dictionary<Guid, int?> a)
        {
            SetSettingsResult r = settings.SetSerialNo(a, setupMode);
            ((IZennoDor)this).FireSetSettings(SettingsType.SerialNumbers, ElementType.Device, iModule.CommonSettings, iModule.IndividualSettings);
            return r;
        }
        /// <summary>
        /// Time zones are stored with InheritType.Options and are likewise announced as a device
        /// change.
        /// </summary>
        SetSettingsResult IZennoDor.SetDeviceTimeZone(TimeZoneInfo a, Guid b)
        {
            SetSettingsResult r = settings.SetDeviceTimeZone(a, b, InheritType.Options, setupMode);
            ((IZennoDor)this).FireSetSettings(SettingsType.Timezone, ElementType.Device, iModule.CommonSettings, iModule.IndividualSettings);
            return r;
        }
        /// <summary>
        /// Правильный вызов реализации устанока новое "предыдущее значение" для каждого модуля
        /// </summary>
        public virtual void FireSetSettings(SettingsType type, ElementType element, IAutoGRAPHSettings[] prevCommonSettings, IAutoGRAPHSettings[] prevIndividualSettings)
        {
            Dictionary<InstalledModule, string> failedModules = new Dictionary<InstalledModule, string>();
            // First case: numeric properties or common options of data handling. Only modules that
            // share this module's ModuleInfo are notified, one after another.
            if (element == ElementType.DataHandling && (type == SettingsType.NumericProps || type == SettingsType.OptionsCommon))
            {
                if (iModule.ModuleInfo != null)
                {
                    //Мы вызвались из обработчика, которое стоит в flow-цепочке вызывающего модуля
                    //Надо обновить "предыдущее значение" для всех остальных в flow-цепочке модулей, кроме этого
                    foreach (InstalledModule iModule in settings.GetModulesIncludesAutoAdded().Where(a => a.ModuleInfo == this.iModule.ModuleInfo))
                    {
                        try
                        {
                            // The previous common settings are those of the module notified just
                            // before, and for the first one the values the caller passed in. The
                            // individual settings are the notified module's current ones.
                            PrevSettingsDelegatesShell prev = new PrevSettingsDelegatesShell(iModule, prevCommonSettings, iModule.IndividualSettings, settings);
                            iModule.Module.FireChanges(
                                iModule.ShellProvider,
                                type,
                                element,
                                prev,
                                this.iModule.GUID);
                        }
                        catch (Exception ex)
                        {
                            GlobalSettings.LogFatal(Strings.Get("#60755"), ex, iModule);
                            failedModules.Add(iModule, ex.getExMessage());
                        }
                        // Set even when FireChanges threw, so the next module in the list still
                        // gets the common settings of the one before it as its previous values.
                        prevCommonSettings = iModule.CommonSettings;
                    }
                }
                // No other module is told about this kind of change.
                return;
            }
            // Second case: data source or individual options. Only this shell's own module is
            // notified, with exactly the previous settings the caller passed.
            if(element == ElementType.DataHandling && (type == SettingsType.Source || type == SettingsType.OptionsIndividual))
            {
                //Это ручное применение настроек (не через интерфейс меню) - надо вызвать соответствующие методы ВСЕХ модулей обработки данных
                try
                {
                    // When the shell's module is the data handler, this module's own stored shell
                    // is used, not this shell.
                    PrevSettingsDelegatesShell prevH = new PrevSettingsDelegatesShell(iModule, prevCommonSettings, prevIndividualSettings, settings);
                    iModule.Module.FireChanges(iModule.ShellProvider, type, element, prevH, iModule.GUID);
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogFatal(Strings.Get("#60755"), ex, iModule);
                    failedModules.Add(iModule, ex.getExMessage());
                }
                return;
            }
            // Any other combination is announced only for mapping, image properties or numeric
            // properties; all other types stop here with no notification.
            if (type != SettingsType.Mapping && type != SettingsType.ImageProps && type != SettingsType.NumericProps)
                return;
            //Это ручное применение настроек (не через интерфейс меню) - надо вызвать соответствующие методы ВСЕХ модулей обработки данных И выбора устройств
            InstalledModule dhm = settings.deviceDataHandlerModule;
            {
                // The data handling module is always notified first, with its current settings
                // given as the previous ones.
                try
                {
                    PrevSettingsDelegatesShell prevDH = new PrevSettingsDelegatesShell(dhm, dhm.CommonSettings, dhm.IndividualSettings, settings);
                    dhm.Module.FireChanges(dhm.ShellProvider, type, element, prevDH, this.iModule.GUID);
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogFatal(Strings.Get("#60755"), ex, dhm);
                    failedModules.Add(dhm, ex.getExMessage());
                }
            }
            // Next, each installed module that is a device selector is notified, in list order.
            for (int i = 0; i < settings.installedModules.Count; ++i)
            {
                InstalledModule iModule = settings.installedModules[i];
                if (!(iModule.Module is IDeviceSelector))
                    continue;
                {
                    try
                    {
                        PrevSettingsDelegatesShell prevH = new PrevSettingsDelegatesShell(iModule, iModule.CommonSettings, iModule.IndividualSettings, settings);
                        iModule.Module.FireChanges(iModule.ShellProvider, type, element, prevH, this.iModule.GUID);
                    }
                    catch (Exception ex)
                    {
                        GlobalSettings.LogFatal(Strings.Get("#60755"), ex, iModule);
                        failedModules.Add(iModule, ex.getExMessage());
                    }
                }
            }
            /// Оповещение для модулей выбора устройств и обработки данных будет отправлено в любом случае, отдельно от всех других
            for (int i = 0; i < settings.installedModules.Count; ++i)
            {
                // Last, every remaining module is notified. This skips both the data handlers and
                // the selectors that were told above, so no module is notified twice in this case.
                InstalledModule iModule = settings.installedModules[i];
                if (iModule.Module is IDeviceDataHandler)
                    continue;
                if (iModule.Module is IDeviceSelector)
                    continue;
                try
                {
                    PrevSettingsDelegatesShell prevH = new PrevSettingsDelegatesShell(iModule, iModule.CommonSettings, iModule.IndividualSettings, settings);
                    iModule.Module.FireChanges(iModule.ShellProvider, type, element, prevH, this.iModule.GUID);
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogFatal(Strings.Get("#60755"), ex, iModule);
                    failedModules.Add(iModule, ex.getExMessage());
                }
            }
        }

        /// <summary>
        /// Выполнение фуекции в режиме кросс-работы с другим (нежели iModule) модулем
        /// </summary>
        /// <param name="a">Функция</param>
        /// <param name="b">Guid целевого модуля</param>
        /// <returns></returns>
        object IZennoDor.ExecuteByAnotherProvider(Func<IZennoDor, object> a, Guid b)
        {
            // Looks up the target among the installed modules only, so modules that were added
            // automatically are not found here.
            return InCrossWorking(() =>
            {
                var x = settings.installedModules.FirstOrDefault(m => m.GUID == b);
                if (x == null)
                    return null;
                // An unknown GUID gives null without calling a; otherwise a gets a shell made from
                // the target module with this shell passed to it.
                return a(x.CreateShellProvider(this));
            });
        }
        /// <summary>
        /// A null filter selects every installed module; the GUIDs come back in installation order.
        /// </summary>
        Guid[] IZennoDor.GetModulesGuidArray(Func<IAutoGRAPHModule, bool> a)
        { return InCrossWorking(() => { return settings.installedModules.Where(m => a == null || a(m.Module)).Select(m => m.GUID).ToArray(); }); }
        /// <summary>
        /// Guid.Empty means no module is active.
        /// </summary>
        Guid IZennoDor.ActiveModuleGuid
        { get { return settings.activeModule != null ? settings.activeModule.GUID : Guid.Empty; } }
        ModuleInfo IZennoDor.GetModuleInfo(Guid a)
        {
            return InCrossWorking(() =>
            {
                // Unlike ExecuteByAnotherProvider, this search includes modules that were added
                // automatically.
                var x = settings.GetModulesIncludesAutoAdded().FirstOrDefault(m => m.GUID == a);
                // Both an unknown GUID and a module without ModuleInfo give null; otherwise a new
                // ModuleInfo is filled with the names from the module's metadata and the live
                // module and shell objects.
                return x?.ModuleInfo != null
                    ? new ModuleInfo
                    {
                        ModuleName = x.ModuleInfo.ModuleName,
                        GroupName = x.ModuleInfo.GroupName,
                        Description = x.ModuleInfo.Description,
                        Name = x.Name,
                        Caption = x.Caption,
                        module = x.Module,
                        shellProvider = x.ShellProvider,
                        GUID = x.GUID
                    }
                    : null;
            });
        }
        /// <summary>
        /// Возвращает структуру Параметров для Устройств и их групп
        /// </summary>
        /// <param name="guid">GUID устройства или 0</param>
        /// <param name="type">Тип возвращаемых структур</param>
        /// <returns>Словарь Модуль+массив нетерминальных значений</returns>
        public virtual Dictionary<ModuleInfo, DevPrmsGroupInfo[]> GetDeviceDataHandlersDevPrmInfo(Guid guid, DevPrmsType type, ImagesSize imagesSize)
        { return null; }
        /// <summary>
        /// Текущий язык программы
        /// </summary>
        private string lang
        { get { return ((IResolverContext)GlobalSettings.Container).WithCurrentScope(((IResolverContext)GlobalSettings.Container).CurrentScope).Resolve<ILocale>().Locale; } }
        /// <summary>
        /// Resolved again from the container's current scope on each read, so a change of locale
        /// shows at once.
        /// </summary>
        public string TwoLetterLang
        { get { return lang; } }
        public string ShellFolder
        { get { return GlobalSettings.shellFolder; } }
        public string ModulesFolder
        { get { return GlobalSettings.modulesFolder; } }
        public string CommonDataFolder
        { get { return GlobalSettings.commonDataFolder; } }
        public string UserDataFolder
        { get { return GlobalSettings.userDataFolder; } }
        /// <summary>
        /// Both path helpers only forward to string extension methods; the base folder and the
        /// expand flag are passed through unchanged.
        /// </summary>
        public string GetAbsoluteFileName(string baseFolder, string fileName, bool expandEnvVariables)
        { return fileName.getAbsoluteFileName(baseFolder, expandEnvVariables); }
        string IZennoDor.GetRelativeFileName(string theBaseFolder, string absFileName, bool expandEnvVariables)
        { return absFileName.getRelativeFileName(theBaseFolder, expandEnvVariables); }
        IDisposable IZennoDor.CreateAga2Obj(bool isRus)
        {
            // With no address base loaded the result is null, not an empty context; the address
            // methods below then fall back to geofence names or coordinates.
            return GlobalSettings.addressBaseAga2?.GetSettingsFindAddressCollection(isRus);
        }
        string IZennoDor.GetAddressFromLocation(Location a, DevSwitchPrmStatusInfo[] b, AddressDisplayPriority c, string d, bool f, IDisposable g)
        {
            // The formatters turn coordinates into text when no address can be given.
            IDataViewerFormatters df = ((IResolverContext)GlobalSettings.Container).WithCurrentScope(((IResolverContext)GlobalSettings.Container).CurrentScope).Resolve<IDataViewerFormatters>();
            // In every case "no address" means a negative address ID with no nearest geofence
            // name, or a context that is not an address collection. Coordinates are then the last
            // fallback.
            switch (c)
            {
                //1 Районы имеют приоритет
                case AddressDisplayPriority.RegionFirst:
                    // RegionFirst still tries geofences first when no address can be given, but
                    // when an address exists it wins over any geofence.
                    if ((a.addr.addrID < 0 && a.addr.nearestGFName == null) || !(g is AddressBaseAga2.SettingsFindAddressCollection))
                    {
                        string gf = a.GFsToString(b);
                        if (gf == null)
                            return df.CrdsToString(a.crds);
                        return gf;
                    }
                    return FormatAddress(a, d, f, ((AddressBaseAga2.SettingsFindAddressCollection)g));
                //2 GeoFences have priority
                case AddressDisplayPriority.GeoFencesFirst:
                // GeoFencesOnly is handled exactly like GeoFencesFirst: a geofence match wins, and
                // without one the address or the coordinates are returned.
                case AddressDisplayPriority.GeoFencesOnly:
                    // GFsToString gives null when the location is in none of the listed geofences,
                    // and only that null leads on to the address.
                    string r = a.GFsToString(b);
                    if (r != null)
                        return r;
                    if ((a.addr.addrID < 0 && a.addr.nearestGFName == null) || !(g is AddressBaseAga2.SettingsFindAddressCollection))
                        return df.CrdsToString(a.crds);
                    return FormatAddress(a, d, f, ((AddressBaseAga2.SettingsFindAddressCollection)g));
                //3 оба равноценны
                default:
                    // Any other priority ignores geofences completely and goes straight to the
                    // address or the coordinates.
                    if ((a.addr.addrID < 0 && a.addr.nearestGFName == null) || !(g is AddressBaseAga2.SettingsFindAddressCollection))
                        return df.CrdsToString(a.crds);
                    return FormatAddress(a, d, f, ((AddressBaseAga2.SettingsFindAddressCollection)g));
            }
        }
        private string FormatAddress(Location l, string addressFormat, bool IsDetailedDescription, AddressBaseAga2.SettingsFindAddressCollection settings)
        {
            // The address distance is the default; it is swapped for the geofence distance when
            // the geofence name is used instead.
            double dist = l.addr.distance;
            // A blank or whitespace-only format means the built-in address text is used and the
            // Liquid template is skipped.
            bool isEmpty = string.IsNullOrWhiteSpace(addressFormat);
            string s;
            if (isEmpty)
            {
                // A nearest geofence name beats the address base when no template is given.
                if (l.addr.nearestGFName != null)
                {
                    s = l.addr.nearestGFName;
                    dist = l.addr.nearestGFDist;
                }
                else
                    s = settings.GetAddressByIndexToString(l.addr.addrID, l.addr.baseID);
            }
            else
            {
                // A template needs the separate address fields, so the structured record is
                // fetched instead of the ready text.
                AddressBaseAga2.ResultFindAddress p = settings.GetAddressByIndex(l.addr.addrID, l.addr.baseID);
                if (p != null)
                {
                    // A DotLiquid template may use street, house, city and region, for example "{{
                    // city }}, {{ street }}". A parse or render error puts the exception message
                    // in place of the address, and a missing record gives an empty string.
                    try { s = Template.Parse(addressFormat).Render(Hash.FromDictionary(new Dictionary<string, object>() { { "street", p.Street }, { "house", p.House }, { "city", p.City }, { "region", p.Region } })); }
                    catch (Exception e) { s = e.Message; }
                }
                else
                    s = string.Empty;
            }
            // Without the detail flag the distance is left off.
            if (!IsDetailedDescription)
                return s;
            // The separator is added only after non-blank text, so an empty address gives just the
            // bracketed distance.
            if (!string.IsNullOrWhiteSpace(s))
                s += GlobalSettings.CommonFields.str_comma2;
            // Below 1000 the distance is shown in metres, otherwise it is divided by 1000 and
            // shown in kilometres: 850 gives 850 with the metres word, 2500 gives 2.5 with the
            // kilometres word, both using the shared number format.
            s += dist < 1000
                ? "(" + dist.ToString(GlobalSettings.CommonFields.str_F) + " " + GlobalSettings.CommonFields.str_Meters + ")"
                : "(" + (dist / 1000).ToString(GlobalSettings.CommonFields.str_F) + " " + GlobalSettings.CommonFields.str_Kilometers + ")";
            return s;
        }
        IDisposable IZennoDor.CreateAddressContext()
        {
            // Always asks for the Russian-language address collection.
            return ((IZennoDor)this).CreateAga2Obj(true);
        }
        string IZennoDor.GetAddress(LocationAddr a, IDisposable b)
        {
            // With no address record or no usable context the nearest geofence name is given, or
            // an empty string when there is none.
            if (a.addrID < 0 || !(b is AddressBaseAga2.SettingsFindAddressCollection))
                return a.nearestGFName ?? string.Empty;
            return ((AddressBaseAga2.SettingsFindAddressCollection)b).GetAddressByIndexToString(a.addrID, a.baseID);
        }
        string IZennoDor.GetShortAddress(LocationAddr a, IDisposable b)
        {
            if (a.addrID < 0 || !(b is AddressBaseAga2.SettingsFindAddressCollection))
                return a.nearestGFName ?? string.Empty;
            // A record missing from the base gives an empty string.
            AddressBaseAga2.ResultFindAddress c = ((AddressBaseAga2.SettingsFindAddressCollection)b).GetAddressByIndex(a.addrID, a.baseID);
            if (c == null)
                return string.Empty;
            // Blank parts are dropped before joining: Street "Main" with House "5" gives "Main,
            // 5", and with a blank house just "Main".
            return string.Join(", ", new[] { c.Street, c.House }.Where(x => !string.IsNullOrWhiteSpace(x)));
        }
        string IZennoDor.GetRegionFromLocation(LocationAddr a, IDisposable b)
        {
            // The region and city lookups do not fall back to geofence names; any missing piece
            // gives an empty string.
            if (!(b is AddressBaseAga2.SettingsFindAddressCollection))
                return string.Empty;
            if (a.addrID < 0)
                return string.Empty;
            AddressBaseAga2.ResultFindAddress c = ((AddressBaseAga2.SettingsFindAddressCollection)b).GetAddressByIndex(a.addrID, a.baseID);
            if (c == null)
                return string.Empty;
            return c.Region;
        }
        string IZennoDor.GetCityFromLocation(LocationAddr a, IDisposable b)
        {
            if (!(b is AddressBaseAga2.SettingsFindAddressCollection))
                return string.Empty;
            if (a.addrID < 0)
                return string.Empty;
            AddressBaseAga2.ResultFindAddress c = ((AddressBaseAga2.SettingsFindAddressCollection)b).GetAddressByIndex(a.addrID, a.baseID);
            if (c == null)
                return string.Empty;
            return c.City;
        }

        /// <summary>
        /// The reserved names and both base-member lists are taken from the BaseMemberStorage
        /// resolved in the container's current scope at each call.
        /// </summary>
        HashSet<string> IZennoDor.GetReservedNames()
        { return ((IResolverContext)GlobalSettings.Container).WithCurrentScope(((IResolverContext)GlobalSettings.Container).CurrentScope).Resolve<BaseMemberStorage>().GetReservedNames(); }

        IEnumerable<AGBaseMember> IZennoDor.GetBaseMembers(DevPrmsType devprmstype, bool includeStrParams, MemberTypes memberTypes, AGInfoGroupType groupType)
        { return ((IResolverContext)GlobalSettings.Container).WithCurrentScope(((IResolverContext)GlobalSettings.Container).CurrentScope).Resolve<BaseMemberStorage>().GetBaseMembers(devprmstype, includeStrParams, memberTypes, groupType, true); }

        IEnumerable<AGBaseMember> IZennoDor.GetNumericBaseMembers(DevPrmsType devprmstype, bool includeStrParams, MemberTypes memberTypes)
        { return ((IResolverContext)GlobalSettings.Container).WithCurrentScope(((IResolverContext)GlobalSettings.Container).CurrentScope).Resolve<BaseMemberStorage>().GetNumericBaseMembers(devprmstype, includeStrParams, memberTypes); }

        /// <summary>
        /// Returns two numbers for the KML object, computed entirely by
        /// ProcessedAreaCalculationHybrid.
        /// </summary>
        public Tuple<double, double> CalculateSquarePerimeter(KML.KMLBaseObject kmlObject)
        { return ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(kmlObject); }

        /// <summary>
        /// The same scoped resolution as the lang property, but the whole locale object is
        /// returned.
        /// </summary>
        public ILocale GetLocale()
        { return ((IResolverContext)GlobalSettings.Container).WithCurrentScope(((IResolverContext)GlobalSettings.Container).CurrentScope).Resolve<ILocale>(); }

        public IDataViewerFormatters GetFormatters()
        { return ((IResolverContext)GlobalSettings.Container).WithCurrentScope(((IResolverContext)GlobalSettings.Container).CurrentScope).Resolve<IDataViewerFormatters>(); }

        public void AddMissingSettingsElement(GroupOrElementInfo elementInfo)
        {
            // Only terminal elements get settings; groups and objects that are not ElementNode are
            // left unchanged.
            if (!(elementInfo is ElementNode enode) || enode.Type != GroupNodeType.Element)
                return;
            // Each installed module adds its common and individual option settings for the Task
            // element type to the node, with false passed in both calls.
            foreach (var i in settings.installedModules)
            {
                enode.ElmComSettings.addNewSettings(i, SettingsType.OptionsCommon, ElementType.Task, false);
                enode.ElmIndSettings.addNewSettings(i, SettingsType.OptionsIndividual, ElementType.Task, false);
            }
        }

        /// <summary>
        /// No node changes are applied by this class; the method returns at once.
        /// </summary>
        public virtual void ApplyNodeChanges(Guid parentGuid,List<KML.KMLBaseObject> kmlObjects,Dictionary<string, KML.KMLStyle> kmlStyles) { return; }

        /// <summary>
        /// Возвращает массив с параметрами устройства, которые можно устанавливать
        /// </summary>
        public IParameterMapping[] GetParametersMapping(Guid guid)
        {
            // The second argument is passed as null.
            return settings.GetParametersMapping(guid,null);
        }

        bool IZennoDor.DeleteElementNodes(ElementType a, Guid[] b)
        {
            // Nodes can be changed only in normal mode; in any configuration mode the call is
            // refused with false.
            if (setupMode != ElementType.None)
                return false;
            // An empty request counts as done and gives true, unlike AddNewElementNodes, which
            // gives false for empty input.
            if (b == null || !b.Any())
                return true;
            // The edit works on a copy, so the live list does not change until apply stores the
            // result.
            Elements _elements = settings.GetElements(a, false);
            List<ElementNode> allNodes = CreateFullCopyList(_elements == null ? null : _elements.Nodes);
            // With no current nodes nothing can be deleted, so the call fails.
            if (allNodes == null || !allNodes.Any())
                return false;
            bool anyChanges = false;
            Dictionary<Guid, GroupOrElementMI> gs = allNodes.ToGuidDictionary();
            Guid[] gk = b;
            for (int i = 0; i < gk.Length; i++)
            {
                Guid guid = b[i];
                // Unknown GUIDs and root nodes (no parent) are skipped, so the tree root can never
                // be deleted. A GUID already removed as part of an earlier subtree is skipped the
                // same way.
                if (!gs.TryGetValue(guid, out GroupOrElementMI g) || g.Parent == null)
                    continue;
                var rs = new List<GroupOrElementMI>();
                // The node is removed together with its whole subtree: deleting a group with two
                // devices removes those two and then the group.
                g.FillDescendants(rs);
                rs.Add(g);
                foreach (GroupOrElementMI r in rs)
                {
                    // The dictionary entries are removed too, so later GUIDs inside an already
                    // deleted subtree are not found and not counted.
                    allNodes.Remove((ElementNode)r);
                    gs.Remove(r.GUID);
                }
                anyChanges = true;
            }
            // If every GUID was skipped, nothing is stored and the result is false.
            if (!anyChanges)
                return false;
            // Deleted nodes may carry geofences, so the geofence settings are announced along with
            // all the options.
            apply(a, SettingsType.OptionsAll | SettingsType.GeoFences, allNodes);
            return anyChanges;
        }
        /// <summary>
        /// Добавляет в БД новый узел со всеми его дочерними
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b">Добавляемый узел со всеми дочерними. Группы в Устройствах, добавленные пользователем, уже содержат пользовательские настройки</param>
        /// <returns>Признак того, что добавление прошло успешно</returns>
        bool IZennoDor.AddNewElementNodes(ElementType a, GroupOrElementMI[] b)
        {
            // Same normal-mode rule as the other editing methods.
            if (setupMode != ElementType.None)
                return false;//Устройства из других процессов "схлопываются" в одну строчку
            // An empty request is refused with false.
            if (b == null || !b.Any())
                return false;
            var _elements = settings.GetElements(a, false);
            List<ElementNode> allNodes = CreateFullCopyList(_elements == null ? null : _elements.Nodes);
            if (allNodes == null || !allNodes.Any())
                return false;
            bool anyChanges = false;
            // GUIDs already in the copy, used both to skip known nodes and to find parents.
            var gs = allNodes.ToGuidDictionary();
            //Обработка Устройств, подключенных пользователем
            var ugs = new Dictionary<Guid, GroupOrElementMI>();
            // The incoming nodes keyed by GUID, so an incoming node can take another incoming
            // group as its parent. Nodes with an empty GUID are left out, and a repeated GUID
            // keeps the last node.
            foreach(ElementNode g in b.OfType<ElementNode>())
                if(g.GUID != Guid.Empty)
                    ugs[g.GUID] = g;
            {
                //Копируем в Базу Устройства, ранее добавленные пользователем (которых не было при последнем открытии списка Устройств) или пере-добавленные пользователем
                //(т.е. диалог подключения устройств был запущен из двух процессов)
                //Т.к. зачитать список подключенных был ранее добавленных устройств можно только уже открыв диалог - стоит именно такой порядок действий
                using(var mstr = new MemoryStream())
                {
                    // Nodes are added in the order given. One incoming node that is a root or
                    // whose parent is not a group makes the whole call return false, and the nodes
                    // added before it are dropped because apply is never reached.
                    foreach(ElementNode newNode in b.OfType<ElementNode>())
                    {
                        //Точних такой GUID - значит был добавлен пользователем раньше и был не зачитан изза того, что в других процессах открылся диалог
                        //А это изменение было внесено в текущем процессе в другом экземпляре диалога - мы такое же сделали ранее и копировать в Базу смысла не имеет
                        if(gs.ContainsKey(newNode.GUID))
                            continue;
                        //Сюда попадает ТОЛЬКО самостоятельно добавленное в Базу пользователем другими процессами. В текущем процессе еще ничего записано не было
                        if(newNode.Parent == null)
                            return false;
                        GroupOrElementMI parent;
                        // The parent is looked up first among the nodes already present, then
                        // among the incoming ones; both must be groups.
                        if(!gs.TryGetValue(newNode.Parent.GUID, out parent) || parent.Type != GroupNodeType.Group)
                            if(!ugs.TryGetValue(newNode.Parent.GUID, out parent) || parent.Type != GroupNodeType.Group)//В Базе нет пользовательских групп
                                return false;
                        // The node is re-linked to the object found, so from here on it hangs from
                        // the node in the copy or from the incoming group.
                        newNode.Parent = parent;
                        // Added to both the list and the dictionary, so a later incoming node can
                        // find an earlier one as its parent.
                        allNodes.Add(newNode);
                        gs.Add(newNode.GUID, newNode);
                        anyChanges = true;
                    }
                }
            }
            // When every incoming node was already present, nothing is stored and the result is
            // false.
            if(!anyChanges)
                return false;
            // New nodes bring new settings of every kind, so all options are announced.
            SettingsType appltype = SettingsType.OptionsAll;
            apply(a, appltype, allNodes);
            return anyChanges;
        }
        /// <summary>
        /// Обновляет в БД информацию о настройках Элемента. Только для пользоватлеьских Устройств.
        /// БД - это текущее представление содержимого уже открытого Списка Устройств.
        /// Обновляет ТОЛЬКО указанную группу, не обновлятя дочерние. Дочерние должны также указываться в b с новыми настройками.
        /// </summary>
        bool IZennoDor.RefreshElementNodeSettings(ElementType a, SettingsType b, GroupOrElementMI c)
        {
            // Unlike the other editing methods this one changes the live node directly: no copy is
            // made and apply is not called.
            if(setupMode != ElementType.None)
                return false;//Устройства из других процессов "схлопываются" в одну строчку
            if(c == null)
                return false;
            if(!(c is ElementNode thisNode))
                return false;
            // Only a node already known by GUID can be refreshed, and it must be an ElementNode
            // both in the request and in the store.
            var _elements = settings.GetElements(a, false);
            var bdNodes = _elements?.ElementGuids;
            if(bdNodes == null)
                return false;
            if (!bdNodes.TryGetValue(c.GUID, out GroupOrElementMI bdNode) || bdNode as ElementNode == null)
                return false;
            ElementNode bdElement = (ElementNode)bdNode;
            //-----Проверять настройки на наличие новых настроек модулей не надо - если добавиться новый модуль - он добавить новые в онформацию устройств
            //-----Если удален модуль - все его объекты просто будут проигнорированы
            //Параметры настроек модулей
            if(b==SettingsType.OptionsAll)
            {
                // The four settings sets are taken by reference from the given node, so the live
                // node and the caller's node share them from now on.
                bdElement.ElmComSettings = thisNode.ElmComSettings;
                bdElement.GrpComSettings = thisNode.GrpComSettings;
                bdElement.ElmIndSettings = thisNode.ElmIndSettings;
                bdElement.GrpIndSettings = thisNode.GrpIndSettings;
                //Названия ID параметров у текущих настроек нет - их надо еще зачитать сформировать
                Logger.LogInfo($"RefreshElementNodeCache: {a} - {Strings.Get("#63200")}");
            }
            // The cached information and the default style values are rebuilt for any settings
            // type, not only for OptionsAll.
            bdElement.setCachedInformation();
            //Устанавливаем настройки стиля в таком виде, чтобы корректно сработали последующие проверки их применения
            ElementNodeExtenders.SetToDefaultStyleSettingsValues(bdElement, settings.installedModules.ToArray(), settings, a);
            // Only for devices are the element lookup tables rebuilt afterwards.
            if(a==ElementType.Device)
            {
                //При подключении устройства - обновить стостояние Элемента
                Elements e = settings.GetElements(a, false);
                if(e != null)
                    e.RefreshDicts();
            }
            // Once the node is found the result is always true, and no module is notified.
            return true;
        }
        /// <summary>
        /// Устанавливает для совпадающих учеток из b в текущие в БД параметры (SettingsType) полностью.
        /// </summary>
        /// <param name="b">Обновленные учетки.</param>
        bool IZennoDor.SetElementNodes(ElementType a, GroupOrElementMI[] b)
        {
            // Configuration modes refuse the call, as in the other editing methods.
            if(setupMode != ElementType.None)
                return false;//Параметры Устройств из других процессов "схлопываются" в одну строчку
            // An empty request counts as success.
            if(b == null || !b.Any())
                return true;
            Elements _elements = settings.GetElements(a, false);
            List<ElementNode> allNodes = CreateFullCopyList(_elements == null ? null : _elements.Nodes);
            if (allNodes == null || !allNodes.Any())
                return false;
            // Each flag tracks one kind of change and later adds its own flag to the settings type
            // that is announced.
            bool nameChanged=false;
            bool fenceChanged = false;
            bool parentChanged = false;
            // Only terminal elements and groups from the request are matched; other node types are
            // ignored.
            Dictionary<Guid, GroupOrElementMI> gs = allNodes.ToGuidDictionary();
            //-----Проверять настройки на наличие новых настроек модулей не надо - если добавиться новый модуль - он добавить новые в информацию устройств и в ту же группу, что текущее устройство
            //-----Если удален модуль - все его объекты просто будут проигнорированы
            using (var mstr = new MemoryStream())
            {
                foreach(GroupOrElementMI g in b.Where(a => a.Type == GroupNodeType.Element || a.Type == GroupNodeType.Group))
                {
                    // Known nodes are updated in place in the copy: name, geofence and group. Each
                    // check is separate, so one node can change all three.
                    if(gs.TryGetValue(g.GUID, out GroupOrElementMI d))
                    {
                        // A new name is copied even when nothing else changed.
                        if(d.Name != g.Name)
                        {
                            d.Name = g.Name;
                            nameChanged = true;
                        }
                        //Copy new GeoFence to all objects
                        if (d.Parent != null)
                        {
                            if (d is ElementNode && g is ElementNode)
                            {
                                // The geofence is compared only when the stored node already has
                                // one; a node without a geofence keeps having none.
                                if(((ElementNode)d).geoCache?.GeoFence != null)
                                {
                                    // A different fence is copied together with its style from the
                                    // incoming node.
                                    if(!((ElementNode)d).geoCache.GeoFence.IsEquals(((ElementNode)g).geoCache.GeoFence))
                                    {
                                        ((ElementNode)d).CopyAgGeoFenceWithStyle((ElementNode)g, settings); 
                                        fenceChanged = true;
                                    }
                                }
                            }
                        }
                        //Изменилась группа
                        if (d.Parent != null && g.Parent != null && d.Parent.GUID != g.Parent.GUID)
                        {
                            // A move happens only when both old and new parents exist and differ,
                            // and the new parent is a group in the copy; otherwise the old group
                            // is kept.
                            if (gs.TryGetValue(g.Parent.GUID, out GroupOrElementMI p) && p.Type == GroupNodeType.Group)
                            {
                                d.Parent = p;
                                parentChanged = true;
                            }
                        }
                        continue;
                    }
                    //Добавляем новые Элементы, добавленные пользователем, издругих процессов
                    if (g.Parent != null && gs.TryGetValue(g.Parent.GUID, out GroupOrElementMI np) && np.Type == GroupNodeType.Group)
                    {
                        // Unknown nodes whose parent is a group in the copy are created new from
                        // the request; only those with a geo cache also get its fence and style.
                        if (g is ElementNode nsg && nsg.geoCache != null)
                        {
                            // A new ElementNode is built from the request data for this element
                            // type, with its parent set at once to the group found in the copy.
                            ElementNode newNode = new ElementNode(g, a, settings) { Parent = np };
                            newNode.CopyAgGeoFenceWithStyle(nsg, settings);
                            allNodes.Add(newNode);
                            gs.Add(newNode.GUID, newNode);
                        }
                        else
                        {
                            ElementNode newNode = new ElementNode(g, a, settings) { Parent = np };
                            allNodes.Add(newNode);
                            gs.Add(newNode.GUID, newNode);
                        }
                        // An added node changes the tree layout, so it is counted as a group
                        // change.
                        parentChanged = true;
                    }
                }
            }
            // When nothing differs nothing is stored, and the result is still true.
            if (!(nameChanged || fenceChanged || parentChanged))
                return true;
            // All options are always announced; a rename adds Add, a fence change adds GeoFences,
            // and a move or addition adds Order. A rename plus a move, for example, gives
            // OptionsAll with Add and Order.
            SettingsType appltype = SettingsType.OptionsAll;
            if (nameChanged)
                appltype |= SettingsType.Add;
            if (fenceChanged)
                appltype |= SettingsType.GeoFences;
            if (parentChanged)
                appltype |= SettingsType.Order;
            apply(a, appltype, allNodes);
            // After storing, the result is true only if a node moved or was added; renames and
            // fence changes alone give false.
            return parentChanged;
        }
        /// <summary>
        /// Метод для провайдера GlobalSettings, который будет переопределен в нужном провайдере
        /// </summary>
        public virtual void apply(ElementType elementType, SettingsType modifiedTypes, List<ElementNode> newNodes)
        {
            // The single path the editing methods use to store their copy; a derived shell can
            // override it, and this version passes straight to applyMethod.
            applyMethod(elementType, modifiedTypes, newNodes);
        }
        public virtual void applyMethod(ElementType elementType, SettingsType modifiedTypes, List<ElementNode> newNodes)
        {
            // The children links are rebuilt from the final parent links on the array, so
            // deletions, moves and additions in the copy all show in the stored tree.
            ElementNode[] nodes = newNodes.ToArray();
            GroupOrElementInfoExtenders.FillChildrens(nodes);
            var exceptions = new Dictionary<InstalledModule, string>();
            // The storing step runs inside applyChanges, so the state before storing is captured
            // first. An element type with no collection stores nothing, but the modules are still
            // notified.
            applyChanges(elementType, modifiedTypes, () => { Elements _elements = settings.GetElements(elementType, false); if (_elements == null) { return; } _elements.Set(nodes); }, exceptions);
            // The errors of all modules are joined into one log entry, one line per module as
            // caption, colon, message.
            if (exceptions.Count > 0)
            {
                var msg = GlobalSettings.CommonFields.str_ThereAreExceptions;
                foreach (KeyValuePair<InstalledModule, string> e in exceptions)
                {
                    msg += Environment.NewLine + e.Key.Caption + " : " + e.Value;
                }
                Logger.LogError(msg);
            }
        }
        public void applyChanges(ElementType elementType, SettingsType modifiedTypes, Action applyAction, Dictionary<InstalledModule, string> exceptions)
        {
            // The nodes and GUID maps of all five collections are taken before applyAction runs,
            // so the modules can compare the old state with the new.
            ElementNode[] devs = settings.Devices.Nodes;
            Dictionary<Guid, GroupOrElementInfo> deviceGuids = settings.Devices.ElementGuids;
            ElementNode[] folders = settings.GeoFences.Nodes;
            Dictionary<Guid, GroupOrElementInfo> folderGuids = settings.GeoFences.ElementGuids;
            ElementNode[] drivers = settings.Drivers.Nodes;
            Dictionary<Guid, GroupOrElementInfo> driverGuids = settings.Drivers.ElementGuids;
            ElementNode[] implements = settings.Implements.Nodes;
            Dictionary<Guid, GroupOrElementInfo> implementsGuids = settings.Implements.ElementGuids;
            ElementNode[] tasks = settings.Tasks.Nodes;
            Dictionary<Guid, GroupOrElementInfo> tasksGuids = settings.Tasks.ElementGuids;
            // The new nodes are stored here, between the snapshot above and the notifications
            // below.
            applyAction();
            // Modules that were added automatically are notified too.
            IEnumerable<InstalledModule> installedModules = settings.GetModulesIncludesAutoAdded();
            //DeviceDataHandling
            {
                // The data handling module is notified first, before the geofence selectors and
                // the other modules.
                InstalledModule iModule = settings.deviceDataHandlerModule;
                try
                {
                    // Every module gets its current settings plus the old snapshots of all five
                    // collections, whatever element type changed.
                    PrevSettingsDelegatesShell prev = new PrevSettingsDelegatesShell(iModule, iModule.CommonSettings, iModule.IndividualSettings, settings, devs, deviceGuids, folders, folderGuids, drivers, driverGuids, implements, implementsGuids, tasks, tasksGuids);
                    iModule.Module.FireChanges(iModule.ShellProvider, modifiedTypes, elementType, prev, this.iModule.GUID);
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogFatal(Strings.Get("#61551"), ex, iModule);
                    exceptions.Add(iModule, ex.getExMessage());
                }
            }
            //TimeSpanSelector или какой-либо другой модуль выбора устройств
            foreach (InstalledModule iModule in installedModules.Where(a => a.Module is IGeoFenceSelector))
                try
                {
                    // Geofence selectors come second, in the order that list gives them.
                    PrevSettingsDelegatesShell prev = new PrevSettingsDelegatesShell(iModule, iModule.CommonSettings, iModule.IndividualSettings, settings, devs, deviceGuids, folders, folderGuids, drivers, driverGuids, implements, implementsGuids, tasks, tasksGuids);
                    iModule.Module.FireChanges(iModule.ShellProvider, modifiedTypes, elementType, prev, this.iModule.GUID);
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogFatal(Strings.Get("#61551"), ex, iModule);
                    exceptions.Add(iModule, ex.getExMessage());
                }
            //ManageDevices
            foreach(InstalledModule iModule in installedModules.Where(a => !(a.Module is IDeviceDataHandler) && !(a.Module is IGeoFenceSelector)))
                try
                {
                    // The rest are every module that is neither a data handler nor a geofence
                    // selector; an error in one is recorded under that module and the next one is
                    // still notified.
                    PrevSettingsDelegatesShell prev = new PrevSettingsDelegatesShell(iModule, iModule.CommonSettings, iModule.IndividualSettings, settings, devs, deviceGuids, folders, folderGuids, drivers, driverGuids, implements, implementsGuids, tasks, tasksGuids);
                    iModule.Module.FireChanges(iModule.ShellProvider, modifiedTypes, elementType, prev, this.iModule.GUID);
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogFatal(Strings.Get("#61551"), ex, iModule);
                    exceptions.Add(iModule, ex.getExMessage());
                }
        }
    }
}
