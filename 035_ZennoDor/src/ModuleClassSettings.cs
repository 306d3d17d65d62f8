/*
 * Keeps settings arrays for each module class in one dictionary keyed by ModuleClassInfo, where a
 * null dictionary means no entries are stored. The dictionary is built from saved store records,
 * each matched to an available class that is also installed, or it is deep-copied from another
 * instance. addMissingSettings and addNewSettings then fill in missing entries or slots with the
 * module's fresh defaults, and the validate methods let each module's SettingsObjectValidate
 * replace arrays it recalculates. The add, update, remove and get methods edit single entries or
 * single array slots, and removing the last entry sets Settings back to null.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.PropertiesRegistry;
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZennoDor
{
    /// <summary>
    /// Класс для хранения настроек компонентов приложения для глобальной сборки
    /// </summary>
    public sealed class ModuleClassSettings
    {
        /// <summary>
        /// Поле для хранения настроек компонентов приложения
        /// Ключ словаря - информация о классе
        /// Значение словаря - массив с набором настроек
        /// </summary>
        public Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]> Settings;

        /// <summary>
        /// Метод для клонирования настроек
        /// </summary>
        /// <param name="src">Клонируемые настройки</param>
        /// <returns></returns>
        public static ModuleClassSettings CloneSettings(ModuleClassSettings src)
        {
            // A null source gives null. A source whose Settings is null gives an instance with
            // null Settings, and an empty source dictionary gives an empty one. Keys are shared
            // with the source, while each array is cloned through CloneObject.
            if (src == null)
                return null;
            ModuleClassSettings dst = new ModuleClassSettings();
            if (src.Settings != null)
            {
                dst.Settings = new Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]>(src.Settings.Count);
                foreach (KeyValuePair<ModuleClassInfo, IAutoGRAPHSettings[]> item in src.Settings)
                {
                    dst.Settings.Add(item.Key, item.Value.CloneObject());
                }
            }
            return dst;
        }

        public ModuleClassSettings() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="availableModules">Перечень доступных модулей</param>
        /// <param name="modulesIncludesAutoAdded">Перечень установленных модулей</param>
        /// <param name="settingsType">Тип настроек</param>
        /// <param name="srcSettings">Старые настройки</param>
        /// <param name="executingAssembly">Модуль, в котором выполняется конструктор и проверка</param>
        public ModuleClassSettings(List<ModuleClassInfo> availableModules, InstalledModule[] modulesIncludesAutoAdded, SettingsType settingsType, CustomStoreModuleClass[] srcSettings, Assembly executingAssembly)
        {
            // With no saved records, Settings stays null. If records exist but none of them match,
            // Settings ends up as an empty dictionary.
            if (srcSettings == null || srcSettings.Length == 0)
                return;
            Settings = new Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]>(srcSettings.Length);
            // Если настройки есть
            // Выявление старых настроек еще на этапе загрузки
            for (int mc = 0; mc < srcSettings.Length; mc++)
            {
                // Старый способ сохранения настроек
                CustomStoreModuleClass store = srcSettings[mc];
                // Records with no NewSettings are skipped.
                if (store != null && store.NewSettings != null)
                {
                    // a plug-in's file is stored as .py (ModuleClassInfo); the modules folder holds its .dll
                    string exeAssembly = string.IsNullOrWhiteSpace(store.FileName) ? executingAssembly.Location : System.IO.Path.ChangeExtension(ModuleFileNameFormatter.GetAbsoluteModulePath(store.FileName), ".dll");
                    // The class must match both the type name and the file location of its
                    // assembly. So the same type name loaded from two different files is treated
                    // as two distinct classes.
                    ModuleClassInfo classInfo = availableModules.FirstOrDefault(a => a.TypeFullName == store.ClassName && a.Assembly.Location == exeAssembly);
                    // A match is only kept when an installed module's ModuleInfo compares equal
                    // with == to the class found, so settings of classes not in the installed list
                    // are dropped.
                    if (classInfo != null && modulesIncludesAutoAdded.FirstOrDefault(x => x.ModuleInfo == classInfo) != null)
                    {
                        // Dictionary.Add throws ArgumentException if two records resolve to the
                        // same class. Only the Settings member of each NewSettings item is kept,
                        // in record order.
                        Settings.Add(classInfo, store.NewSettings.Select(a => a.Settings).ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Метод валидации новых настроек в соответствии с правилами модуля
        /// </summary>
        /// <param name="modulesIncludesAutoAdded"></param>
        /// <param name="recompLog"></param>
        /// <param name="settingsType"></param>
        /// <returns></returns>
        public bool validateModuleClassSettings(InstalledModule[] modulesIncludesAutoAdded, List<CompileValidateModulesResult> recompLog, Guid guid, SettingsType settingsType)
        {
            if (Settings is null)
                return false;

            // Returns true if at least one module's array was recalculated. Classes whose module
            // is no longer installed are skipped and left untouched.
            bool needRecompile = false;
            // The loop walks a snapshot of the pairs, so Settings can be reassigned inside it
            // without enumerating the live dictionary.
            var setts = Settings.ToArray();
            var compileErrors = new List<string>();
            // Пересмотр всех настроек
            for (int a = 0; a < setts.Length; a++)
            {
                var m = setts[a];

                InstalledModule module = modulesIncludesAutoAdded.FirstOrDefault(x => x.ModuleInfo == m.Key);
                if (module == null)
                    continue;

                // One list is reused for every module and cleared before each validation.
                compileErrors.Clear();

                var validateResult = module.Module.SettingsObjectValidate(module.ShellProvider, m.Value, compileErrors, guid);
                // Если требуется перерасчет
                if (validateResult.needRecompile) 
                {
                    // The module's recalculated array replaces the stored one.
                    Settings[m.Key] = (IAutoGRAPHSettings[])validateResult.settingsArray;

                    // A note matching the settings type is added to the module's messages. Any
                    // other SettingsType adds no note, but the module still gets a log entry.
                    switch (settingsType)
                    {
                        case SettingsType.ProjectSettings:
                            compileErrors.Add("Настройки проекта пересчитаны в соответствии с новыми правилами");
                            break;
                        case SettingsType.BuildSettings:
                            compileErrors.Add("Настройки сборки пересчитаны в соответствии с новыми правилами");
                            break;
                    }
                    recompLog.Add(new CompileValidateModulesResult(module.GUID, module.Name, compileErrors));
                    needRecompile = true;
                }
            }

            return needRecompile;
        }

        /// <summary>
        /// Deep copy like CloneSettings, except that an empty source leaves Settings null here
        /// rather than creating an empty dictionary.
        /// </summary>
        public ModuleClassSettings(ModuleClassSettings moduleInfoSettings)
        {
            if (moduleInfoSettings.Settings == null || moduleInfoSettings.Settings.Count == 0)
                return;
            Settings = new Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]>(moduleInfoSettings.Settings.Count);
            foreach (KeyValuePair<ModuleClassInfo, IAutoGRAPHSettings[]> item in moduleInfoSettings.Settings)
            {
                Settings.Add(item.Key, item.Value.CloneObject());
            }
        }

        /// <summary>
        /// Метод для добавления списка настроек для класса
        /// </summary>
        /// <param name="iModule">Модуль</param>
        /// <param name="type">Тип настроек атрибута</param>
        /// <param name="element">Тип элемента</param>
        /// <returns></returns>
        public bool addNewSettings(InstalledModule iModule, SettingsType type, ElementType element, bool isRoot = false)
        {
            // When the class already has an entry, nothing new is added. Only a root call may fill
            // gaps in the existing array, and the method returns true only when at least one slot
            // was filled.
            if (Settings != null && Settings.TryGetValue(iModule.ModuleInfo, out IAutoGRAPHSettings[] oldSettings))
            {
                bool result = false;
                if (isRoot)
                {
                    IAutoGRAPHSettings[] newSettings;
                    if (oldSettings != null)
                    {
                        // The module is asked for a fresh default array so that null slots in the
                        // stored array can be filled from it.
                        newSettings = iModule.Module.GetSettingsObject(iModule.ShellProvider, type, element);
                        if (newSettings != null)
                        {
                            // Only the overlapping length is compared, and the stored array is
                            // changed in place. For example, stored [A, null, C] and defaults [X,
                            // Y, Z, W] give length 3: slot 1 becomes Y, W is ignored, and the
                            // result is true.
                            int arrLen = Math.Min(newSettings.Length, oldSettings.Length);
                            for (int i = 0; i < arrLen; i++)
                            {
                                if (oldSettings[i] is null)
                                {
                                    oldSettings[i] = newSettings[i];
                                    result = true;
                                }
                            }
                        }
                    }
                }
                return result;
            }
            // Absent class: the module's default array is stored as given. If the module returns
            // null, nothing is stored and the result is false.
            var setts = iModule.Module.GetSettingsObject(iModule.ShellProvider, type, element);
            if (setts is null)
                return false;
            if (Settings is null)
                Settings = new Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]>();
            Settings.Add(iModule.ModuleInfo, setts);
            return true;
        }

        /// <summary>
        /// Метод добавляющий все недотстающие настроек. Если в массиве новых настроек увеличилось количество объектов,
        /// то отдельно добавится данная настройка.
        /// </summary>
        /// <param name="type">Тип настроек</param>
        /// <param name="compileValidateResult">Отчет о работе компилятора</param>
        /// <param name="recompNames">Перечень классов с перекомпиляцией сохраняющихся классов</param>
        /// <param name="guid"></param>
        public bool addMissingSettings(GlobalSettings globalSettings, SettingsType type, ElementType element, bool validate, List<CompileValidateResult> compileValidateResult, List<string> recompNames, Guid guid)
        {
            // The bitwise & evaluates addNewSettings for every module even when validate is false,
            // so missing entries are always added. Because isRoot is false here, only classes that
            // had no entry return true and get validated.
            bool needRecompile = false;
            var compileErrors = new List<string>();
            foreach (InstalledModule m in globalSettings.GetModulesIncludesAutoAdded())
            {
                //Если необходимо добавляется и проверяется
                if (addNewSettings(m, type, element) & validate)
                {
                    compileErrors.Clear();

                    // This entry must exist, since addNewSettings returned true only after adding
                    // it.
                    IAutoGRAPHSettings[] moduleInfo = Settings[m.ModuleInfo];

                    var validateResult = m.Module.SettingsObjectValidate(m.ShellProvider, moduleInfo, compileErrors, guid);

                    // Если требуется перерасчет
                    if (validateResult.needRecompile)
                    {
                        // The recalculated array is stored and the module's name is recorded for
                        // the caller.
                        Settings[m.ModuleInfo] = (IAutoGRAPHSettings[])validateResult.settingsArray;
                        recompNames.Add(m.Name);
                        needRecompile = true;
                    }
                }
            }
            return needRecompile;
        }

        /// <summary>
        /// Метод для обновления настроек
        /// </summary>
        /// <param name="iModule"></param>
        /// <param name="settings"></param>
        public bool updateSettings(InstalledModule iModule, object settings)
        {
            // The given object is stored by reference, with no clone. Because of the as cast, an
            // object that is not an IAutoGRAPHSettings[] is stored as a null entry, and the method
            // still returns true.
            if (settings == null)
                return false;
            if (Settings == null)
                Settings = new Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]>();
            if (Settings.ContainsKey(iModule.ModuleInfo))
                Settings[iModule.ModuleInfo] = settings as IAutoGRAPHSettings[];
            else
                Settings.Add(iModule.ModuleInfo, settings as IAutoGRAPHSettings[]);
            return true;
        }

        /// <summary>
        /// Метод для добавления настроек класса
        /// </summary>
        /// <param name="iModule"></param>
        /// <param name="settings"></param>
        public void addSettings(InstalledModule iModule, object settings, int settingsArrayIndex = -1)
        {
            if (settings is null)
                return;
            if (Settings is null)
                Settings = new Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]>();
            IAutoGRAPHSettings[] copiedValue;
            // A non-negative index copies just that one slot, and the incoming value must be an
            // IAutoGRAPHSettings[]. A negative index replaces the whole entry with a clone of the
            // full array.
            if (settingsArrayIndex >= 0)
            {
                if (!(settings is IAutoGRAPHSettings[]))
                    return;
                Settings.TryGetValue(iModule.ModuleInfo, out copiedValue);
                // The stored array is reused in place only if its length equals the incoming one.
                // Otherwise a new empty array of that length is created and the other stored slots
                // are lost. For example, stored length 2 and incoming length 3 give a new array of
                // 3 with only the chosen slot set. An index at or past the incoming length throws.
                if (copiedValue == null || copiedValue.Length != ((IAutoGRAPHSettings[])settings).Length)
                    copiedValue = new IAutoGRAPHSettings[((IAutoGRAPHSettings[])settings).Length];
                // The slot gets a clone rather than the caller's object, and UpdateAfterCopy is
                // run on that clone.
                copiedValue[settingsArrayIndex] = ((IAutoGRAPHSettings[])settings)[settingsArrayIndex].CloneObject();
                copiedValue[settingsArrayIndex].UpdateAfterCopy();
            }
            else
            {
                copiedValue = (settings as IAutoGRAPHSettings[]).CloneObject();
                copiedValue.UpdateAfterCopy();
                Settings[iModule.ModuleInfo] = copiedValue;
                return;
            }
            // Only the single-slot path reaches this point.
            if (Settings.ContainsKey(iModule.ModuleInfo))
                Settings[iModule.ModuleInfo] = copiedValue;
            else
                Settings.Add(iModule.ModuleInfo, copiedValue);
        }

        /// <summary>
        /// Удалние настроек по индексу
        /// </summary>
        /// <param name="iModule"></param>
        /// <param name="settingsArrayIndex"></param>
        /// <returns></returns>
        public SetSettingsResult removeSettings(InstalledModule iModule, int settingsArrayIndex = -1)
        {
            if (Settings is null)
                return SetSettingsResult.InternalError;
            SetSettingsResult result;
            // A negative index removes the whole entry. The result is Ok if the entry was there
            // and NoMemoryAllocated if it was not.
            if (settingsArrayIndex < 0)
            {
                result = Settings.Remove(iModule.ModuleInfo) ? SetSettingsResult.Ok : SetSettingsResult.NoMemoryAllocated;
                // An emptied dictionary is reset to null, so getSettings and the other null checks
                // see "no settings".
                if (Settings.Count == 0)
                {
                    Settings = null;
                }
            }
            else
            {
                // Absent class gives NoMemoryAllocated. A present class with a null array, an
                // index past its end, or an already empty slot gives InternalError.
                result = SetSettingsResult.NoMemoryAllocated;
                if (Settings.ContainsKey(iModule.ModuleInfo))
                {
                    IAutoGRAPHSettings[] copyValue = Settings[iModule.ModuleInfo];
                    if (copyValue != null && settingsArrayIndex < copyValue.Length)
                    {
                        if (copyValue[settingsArrayIndex] != null)
                        {
                            // The slot is cleared on a clone, so any holder of the previous array
                            // keeps its contents. If every slot is now null, the whole entry is
                            // removed through the negative-index path. For example, [A, B] minus
                            // index 1 stores [A, null], and then minus index 0 removes the entry.
                            copyValue = copyValue.CloneObject();
                            copyValue[settingsArrayIndex] = null;
                            if(copyValue.All(a => a is null))
                                removeSettings(iModule);
                            else
                                Settings[iModule.ModuleInfo] = copyValue;
                            return SetSettingsResult.Ok;
                        }
                    }
                    result = SetSettingsResult.InternalError;
                }
            }
            return result;
        }

        public SetSettingsResult removeSettingsRoot(InstalledModule iModule, int settingsArrayIndex = -1)
        {
            if (Settings is null)
                return SetSettingsResult.InternalError;

            IAutoGRAPHSettings[] copyValue;
            var settingsExcel = new GrpComSettings();

            // Whether or not the class had an entry, it now holds a one-element array containing a
            // new GrpComSettings. The result is Ok whenever Settings is not null.
            if (Settings.ContainsKey(iModule.ModuleInfo))
            {
                copyValue = new IAutoGRAPHSettings[1];
                copyValue[0] = settingsExcel;

                Settings[iModule.ModuleInfo] = copyValue;                  
            }
            else
            {
                copyValue = new IAutoGRAPHSettings[1];
                copyValue[0] = settingsExcel;

                Settings.Add(iModule.ModuleInfo, copyValue);
            }

            return SetSettingsResult.Ok;
        }

        /// <summary>
        /// Метод для возвращения выбранных настроек
        /// </summary>
        /// <param name="iModule"></param>
        /// <returns></returns>
        public object getSettings(InstalledModule iModule)
        {
            // Returns the stored array itself, not a copy, so changes made through it affect this
            // instance. Returns null if there is no dictionary or no entry for the class.
            if (Settings == null)
                return null;
            if (Settings.TryGetValue(iModule.ModuleInfo, out IAutoGRAPHSettings[] settings))
                return settings;
            return null;
        }
    }
}
