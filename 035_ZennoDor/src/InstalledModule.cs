#define TEST

#undef DEBUG

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Classes;
using ZennoDor.Properties;

namespace ZennoDor
{
    public partial class InstalledModule : MultiCaption, IComparable<InstalledModule>
    {
        string name;
        /// <summary>
        /// Ссылка на объект, который хранит в себе текущие глобальные настройки
        /// </summary>
        public readonly GlobalSettings globalSettings;
        /// <summary>
        /// Модуль, для которого вызывается этот <see cref="InstalledModule"/>, либо null, если он встречается во внешних настройках
        /// </summary>
        public InstalledModule parentModule;

        public string Name
            {
            get => name;
            set => name = value;
            }

        /// <summary>
        /// Модуль, у которого вызывается метод загрузки.
        /// </summary>
        public IAutoGRAPHModule Module;
        public IZennoDor ShellProvider;
        public IZennoDor OptionsSetupTimeProvider;
        public IZennoDor DevicesSetupTimeProvider;
        public IZennoDor GeoFencesSetupTimeProvider;
        public IZennoDor DriversSetupTimeProvider;
        public IZennoDor ImplementsSetupTimeProvider;
        public IZennoDor TasksSetupTimeProvider;
        public readonly Guid GUID;

        public IAutoGRAPHSettings[] CommonSettings;
        public IAutoGRAPHSettings[] IndividualSettings;

        public IAutoGRAPHSettings[] ViewSettings;

        /// <summary>
        /// Свойства этого конкретного модуля, которые предоставлены для привязки другим модулям.
        /// </summary>
        public ModuleClassInfo ModuleInfo;

        /// <summary>
        /// Массив, указывающий, что этот модуль предоставил другим модулям, со ссылкой на него.
        /// Элементы соответствуют тем записям <see cref="PropertiesList"/>, к которым может быть привязан этот модуль. Элемент может быть равен <b>null</b>.
        /// </summary>
        public InstalledModule[] LinkedModules;

        public InstalledModule[] AutoLinkedModules;

        public SortedDictionary<SettingsSheetInfo, SecurityLevel> SecurityLevels;

        public bool deleted = false;

        // What the scheme stores of this module (its caption and links), made once.
        private SchemeStoreModule moduleData;
        public SchemeStoreModule ModuleData => moduleData ??= new SchemeStoreModule(this);

        /// <summary>
        /// Находит количество всех ссылок на модули из <see cref="PropertiesList"/>
        /// </summary>
        public int TotalLinksNum {
            // Nested modules (with a parentModule) are excluded from the total, while empty slots
            // count as links still owed. Every auto-link slot counts, filled or not.
            get => (LinkedModules == null ? 0 : LinkedModules.Count(a => a == null || a.parentModule == null)) + (AutoLinkedModules == null ? 0 : AutoLinkedModules.Length);
            }

        /// <summary>
        /// Возвращает количество, через которые, <i>фактически</i>, реализованы связи с другими модулями. 
        /// Значение должно быть равно <see cref="TotalLinksNum"/>. Если оно меньше, значит где-то не нашлись соответсвующие модули во время привязывания
        /// </summary>
        public int LinksNum {
            // Counts only filled, top-level links and filled auto-link slots. When this equals
            // TotalLinksNum, every link has been resolved.
            get => (LinkedModules == null ? 0 : LinkedModules.Count(a => a != null && a.parentModule == null)) + (AutoLinkedModules == null ? 0 : AutoLinkedModules.Count(a => a != null));
            }

        /// <summary>
        /// Drops the references to other modules and providers. GUID, Name, globalSettings and
        /// SecurityLevels are kept.
        /// </summary>
        public virtual void ClearReferences()
        {
            parentModule = null;
            ModuleInfo = null;
            Module = null;
            ShellProvider = null;
            LinkedModules = null;
            OptionsSetupTimeProvider = null;
            DevicesSetupTimeProvider = null;
            GeoFencesSetupTimeProvider = null;
            DriversSetupTimeProvider = null;
            ImplementsSetupTimeProvider = null;
            TasksSetupTimeProvider = null;
            AutoLinkedModules = null;
        }

        /// <summary>
        /// Находит, можно ли добавить в этот модуль модуль типа <paramref name="type"/>
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool CanLinkedBy(Type type) => CanLinkedBy(type, ModuleInfo.Type);

        /// <summary>
        /// Находит, можно ли добавить <paramref name="type"/> в модуль этого типа
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool CanLinkTo(Type type) => CanLinkedBy(ModuleInfo.Type, type);

        public InstalledModule(string name, Guid guid, IAutoGRAPHModule module, ModuleClassInfo moduleInfo, InstalledModule parentModule, CustomSecurityStoreModule securityStore, GlobalSettings settings)
        {
            ModuleInfo = moduleInfo;
            this.parentModule = parentModule;
            this.Name = name;
            this.Module = module;
            this.GUID = guid;
            // the providers take this module's settings when they are made (ShellProvider's constructors read them)
            globalSettings = settings;
            ShellProvider = CreateShellProvider();
            OptionsSetupTimeProvider = CreateShellProvider(ElementType.Options);
            GeoFencesSetupTimeProvider = CreateShellProvider(ElementType.GeoFences);
            DevicesSetupTimeProvider = CreateShellProvider(ElementType.Devices);
            DriversSetupTimeProvider = CreateShellProvider(ElementType.Drivers);
            ImplementsSetupTimeProvider = CreateShellProvider(ElementType.Implements);
            TasksSetupTimeProvider = CreateShellProvider(ElementType.Tasks);

            // Slot count is the number of PropertiesList entries whose LinkedBy accepts this
            // module's type. For example, an IViewer module matches the IDeviceSelector,
            // IGeoFenceSelector, ITripsSelector and IViewersPlayer entries, so it gets four slots.
            // LinkedModules stays null when nothing matches, and later methods treat that null as
            // "takes no links".
            var num = PropertiesList.Count(a => a.LinkedBy.Any(b => b.IsAssignableFrom(moduleInfo.Type)));

            if (num > 0)
                LinkedModules = new InstalledModule[num];

            // The security store's dictionary is shared by reference, not copied.
            if (securityStore != null)
                SecurityLevels = securityStore.SecurityLevels;
        }

        public virtual ShellProvider CreateShellProvider()
        {
            return new ShellProvider(this);
        }

        public virtual ShellProvider CreateShellProvider(ElementType setupMode)
        {
            return new ShellProvider(this, setupMode);
        }

        public virtual ShellProvider CreateShellProvider(ShellProvider parent)
        {
            return new ShellProvider(this, parent);
        }

        public void CreateAutoLinkedModulesArray()
        {
            // Auto-links depend on nested modules held in LinkedModules.
            if (LinkedModules == null)
                return;

            // Auto-link slots exist only for entries this module cannot be linked by directly but
            // one of its nested modules can. There is nothing to count without LinkedModules.
            var num = PropertiesList.Count(a => CanLinkedBy(a));

            if (num > 0)
                AutoLinkedModules = new InstalledModule[num];
        }

        public override string DefaultCaption
        {
            get
                {
                    return ModuleInfo.ModuleName;
                }
        }

        public InstalledModule GetModuleWhichLinkTo(Type type)
        {
            if (LinkedModules == null)
                return null;

            var links = PropertiesList;
            int index = 0;
            for (int num = 0; num < links.Length; num++)
            {
                var link = links[num];

                // index counts only the entries this module can be linked by, which mirrors how
                // LinkedModules was sized. It must advance in the same order as the constructor's
                // count.
                if (link.LinkedBy.Any(IsLinkedByType))
                {
                    if (link.Property == type)
                        return LinkedModules[index];

                    index++;
                }
            }
            return null;
        }

        /// <summary>
        /// Находит все эти модули, которые напрямую связаны с <paramref name="type"/>.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public IEnumerable<InstalledModule> GetLinkedModules(Type type)
        {
            // First, modules that link to this one directly. Then nested modules held in other
            // modules' LinkedModules (those with a parentModule) that link to this one through the
            // same interface.
            return globalSettings.installedModules.Where(a => a.GetModuleWhichLinkTo(type) == this)
                .Concat(globalSettings.installedModules.Where(a => a.LinkedModules != null).SelectMany(a => a.LinkedModules).Where(a => a?.parentModule != null && a.GetModuleWhichLinkTo(type) == this));
        }

        /// <summary>
        /// The modules nested in this one (held in its LinkedModules with it as their parent) and theirs, the last
        /// first, each after the ones nested in it.
        /// </summary>
        public IEnumerable<InstalledModule> GetAllAutoAddedIncludeModulesReversed()
        {
            if (LinkedModules == null)
                yield break;
            foreach (var nested in Enumerable.Reverse(LinkedModules).Where(a => a?.parentModule == this))
            {
                foreach (var inner in nested.GetAllAutoAddedIncludeModulesReversed())
                    yield return inner;
                yield return nested;
            }
        }

        public void AddAutoLink(InstalledModule linkedModule)
        {
            int index = 0;

            // Uses the same filter and order as the constructor, so index matches the
            // LinkedModules slot. Every entry the linked module's type satisfies is filled, and
            // existing values are overwritten.
            foreach (PropertyLinkInfo link in PropertiesList.Where(a => a.LinkedBy.Any(b => b.IsAssignableFrom(ModuleInfo.Type))))
            {
                if (link.Property.IsAssignableFrom(linkedModule.ModuleInfo.Type))
                    LinkedModules[index] = linkedModule;

                index++;
            }
        }

        public void SetLinkForAutoAddedModules(InstalledModule newLinkedModule, PropertyLinkInfo pli, List<InstalledModule> firedModules = null)
        {
            if (LinkedModules == null) return;
            InstalledModule old;

            // Only nested modules are updated. Each one keeps its own slot layout, computed from
            // its own type, so the index is recomputed per module.
            foreach (var m in LinkedModules.Where(a => a != null && a.parentModule != null))
            {
                var pls = PropertiesList.Where(a => a.LinkedBy.Any(b => b.IsAssignableFrom(m.ModuleInfo.Type)));
                int index = 0;
                foreach (var link in pls)
                {
                    // Reference equality with the PropertyLinkInfo instance from PropertiesList is
                    // what identifies the slot.
                    if (link == pli)
                    {
                        old = m.LinkedModules[index];

                        m.LinkedModules[index] = newLinkedModule;

                        if (firedModules != null)
                        {
                            // The nested module, its previous link and its new link are each
                            // recorded once, so every side of the change gets notified.
                            if (!firedModules.Contains(m))
                                firedModules.Add(m);

                            if (old != null)
                                if (!firedModules.Contains(old))
                                    firedModules.Add(old);

                            if (newLinkedModule != null)
                                if (!firedModules.Contains(newLinkedModule))
                                    firedModules.Add(newLinkedModule);
                        }

                        break;
                    }
                    index++;
                }
            }
        }

        public string _Module => ModuleInfo.ModuleName;
        public System.Drawing.Bitmap _LinkedBy { get; set; }
        public System.Drawing.Bitmap _LinkTo { get; set; }
        /// <summary>
        /// Shown as "filled/total", or blank when the module takes no links at all.
        /// </summary>
        public string _Links => TotalLinksNum > 0 ? LinksNum.ToString() + "/" + TotalLinksNum.ToString() : "";
        public bool _LinksCompleted => LinksNum == TotalLinksNum;

        /// <summary>
        /// Ordering is by GUID only, so two instances with equal GUIDs compare as equal.
        /// </summary>
        public int CompareTo(InstalledModule other)
        {
            return GUID.CompareTo(other.GUID);
        }

        public void LoadLinks(SchemeStoreModule storeModule, List<InstalledModule> firedModules)
        {
            // Nothing to restore without a saved layout or without link slots.
            if (storeModule == null || LinkedModules == null) 
            {
                return;
            }

            var links = storeModule.Links;

            if (links != null)
            {
                int indexM = 0;

                // The slot index advances once per matching entry in PropertiesList order, the
                // same order the constructor counted. LinkedModules[indexM] therefore lines up
                // with the entry, and an already filled slot is skipped but still counted.
                foreach (var link in PropertiesList.Where(a => a.LinkedBy.Any(b => b.IsAssignableFrom(this.ModuleInfo.Type))))
                {
                    InstalledModule m = null;

                    if (LinkedModules[indexM] != null)
                    {
                        indexM++;
                        continue;
                    }

                    // Saved links are matched by the interface's short type name, not by index, so
                    // a saved layout still applies if the slot order changes. Only the first saved
                    // record per name is used.
                    var m1 = links.FirstOrDefault(a => a != null && a.ModuleInterface == link.Property.Name);

                    if (m1 != null)
                    {
                        var name = m1.ModuleName;

                        if (!string.IsNullOrWhiteSpace(name))
                        {
                            // The target is found by module name and must also be assignable to
                            // the linked interface, so a renamed or retyped module leaves the slot
                            // null. That keeps LinksNum below TotalLinksNum.
                            m = globalSettings.installedModules.FirstOrDefault(a => a.Name == name && link.Property.IsAssignableFrom(a.ModuleInfo.Type));
                        }
                    }

                    if (m != null)
                    {
                        LinkedModules[indexM] = m;

                        if (!firedModules.Contains(this)) firedModules.Add(this);
                        if (!firedModules.Contains(m)) firedModules.Add(m);

                        // firedModules is passed, so modules marked inside
                        // SetLinkForAutoAddedModules are added to the caller's list.
                        SetLinkForAutoAddedModules(m, link, firedModules);
                    }

                    indexM++;
                }
            }

            var autoLinks = storeModule.AutoLinks;

            if (autoLinks != null)
            {
                int indexA = 0;

                // Auto-link slots are indexed in the same order and filter that
                // CreateAutoLinkedModulesArray used to size AutoLinkedModules. Both use the same
                // predicate body, so indexA stays within the array as long as LinkedModules has
                // not changed between the two calls.
                foreach (var link in PropertiesList.Where(a => CanAutoLinkTo(a)))
                {
                    var a1 = autoLinks.FirstOrDefault(a => a != null && a.ModuleInterface == link.Property.Name);

                    if (a1 != null)
                    {
                        var name = a1.ModuleName;

                        if (!string.IsNullOrWhiteSpace(name))
                        {
                            var m = globalSettings.installedModules.FirstOrDefault(a => a.Name == name && link.Property.IsAssignableFrom(a.ModuleInfo.Type));

                            if (m != null)
                            {
                                // This assumes AutoLinkedModules was created. That only happens
                                // when at least one filled LinkedModules entry has a parentModule
                                // and some entry qualifies.
                                AutoLinkedModules[indexA] = m;

                                if (!firedModules.Contains(this)) firedModules.Add(this);
                                if (!firedModules.Contains(m)) firedModules.Add(m);

                                SetLinkForAutoAddedModules(m, link, firedModules);
                            }
                        }
                    }

                    indexA++;
                }
            }
        }

        public static PropertyLinkInfo[] PropertiesList = new[] {
            new PropertyLinkInfo(typeof(IDeviceDataBase), new[] { typeof(IDeviceProvider) }),
            new PropertyLinkInfo(typeof(IDeviceDataHandler), new[] { typeof(IDeviceDataBase), typeof(IDeviceSelector) }),
            new PropertyLinkInfo(typeof(IDeviceProvider), new Type[] {  }),
            new PropertyLinkInfo(typeof(IDeviceSelector), new[] { typeof(IViewer) }),
            new PropertyLinkInfo(typeof(IGeoFenceSelector), new[] { typeof(IViewer) }),
            new PropertyLinkInfo(typeof(IDriverSelector), new[] { typeof(IPropertyCard) }),
            new PropertyLinkInfo(typeof(IImplementSelector), new[] { typeof(IPropertyCard) }),
            new PropertyLinkInfo(typeof(ITimeSpanSelector), new[] { typeof(ITripsSelector) }),
            new PropertyLinkInfo(typeof(ITripsSelector), new[] { typeof(IDeviceSelector), typeof(IGeoFenceSelector), typeof(IViewer) }),
            new PropertyLinkInfo(typeof(IViewer), new Type[] {  }),
            new PropertyLinkInfo(typeof(IViewersPlayer), new[] { typeof(IViewer) }),

            new PropertyLinkInfo(typeof(IDeviceDataBase), new[] { typeof(INeedDeviceDataBase) }),
            new PropertyLinkInfo(typeof(IDeviceDataHandler), new[] { typeof(INeedDeviceDataHandler) }),
            new PropertyLinkInfo(typeof(IDeviceProvider), new[] { typeof(INeedDeviceProvider) }),
            new PropertyLinkInfo(typeof(IDeviceSelector), new[] { typeof(INeedDeviceSelector) }),
            new PropertyLinkInfo(typeof(IGeoFenceSelector), new[] { typeof(INeedGeoFenceSelector) }),
            new PropertyLinkInfo(typeof(IDriverSelector), new[] { typeof(INeedDriverSelector) }),
            new PropertyLinkInfo(typeof(IImplementSelector), new[] { typeof(INeedImplementSelector) }),
            new PropertyLinkInfo(typeof(ITimeSpanSelector), new[] { typeof(INeedTimeSpanSelector) }),
            new PropertyLinkInfo(typeof(ITripsSelector), new[] { typeof(INeedTripsSelector) }),
            new PropertyLinkInfo(typeof(IViewer), new[] { typeof(INeedViewer) }),
            new PropertyLinkInfo(typeof(IViewersPlayer), new[] { typeof(INeedViewersPlayer) })
        };



        #region setup

        bool CanLinkedBy(PropertyLinkInfo a)
        {
            // An entry qualifies when this module's own type does not satisfy it and some nested
            // module's type does. This predicate matches CanAutoLinkTo, and the two must stay
            // identical for the array size and the indexing to agree.
            return !a.LinkedBy.Any(IsLinkedByType) && LinkedModules.Any(b => b?.parentModule != null && a.LinkedBy.Any(c => c.IsAssignableFrom(b.ModuleInfo.Type)));
        }

        /// <summary>
        /// Проверяет, можно ли добавить модуль данного класса в <paramref name="a"/>
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        bool IsLinkedByType(Type a)
        {
            return a.IsAssignableFrom(ModuleInfo.Type);
        }

        /// <summary>
        /// Whether a module of type <paramref name="moduleType"/> can be linked into a module of type <paramref name="type"/>
        /// (<see cref="CanLinkTo"/>: the host puts a device selector into a viewer's panel when the viewer takes one):
        /// some entry of <see cref="PropertiesList"/> that <paramref name="moduleType"/> provides is taken by <paramref name="type"/>.
        /// </summary>
        // The name a new module of the kind gets: its key, or the key with the first free number ("Key_2", "Key_3"...)
        // when a module already has it; null for a kind without a key.
        public static string GetUniqueModuleName(string key, List<InstalledModule> modules)
        {
            if (string.IsNullOrWhiteSpace(key))
                return null;
            string name = key;
            for (int i = 2; modules != null && modules.Any(m => m.Name == name); i++)
                name = key + "_" + i;
            return name;
        }

        static bool CanLinkedBy(Type type, Type moduleType)
        {
            return PropertiesList.Any(a => a.Property.IsAssignableFrom(moduleType) && a.LinkedBy.Any(b => b.IsAssignableFrom(type)));
        }

        bool CanAutoLinkTo(PropertyLinkInfo a)
        {
            return !a.LinkedBy.Any(IsLinkedByType) && LinkedModules.Any(b => b?.parentModule != null && a.LinkedBy.Any(c => c.IsAssignableFrom(b.ModuleInfo.Type)));
        }

        #endregion
    }
}
