/*
 * Decides, while settings are loaded, whether a stored module entry should be skipped.
 * moduleIsUnnecessary checks the module name, loads the module's assembly through
 * FileModuleNotExist unless the module lives in the running assembly, and then rejects a module
 * whose type targets a settings slot that is already filled. Returning true means skip and false
 * means keep. updateAfterLoad is an empty overridable hook that receives the settings and the
 * loaded scheme store.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using GarraTix;
using ZennoDor.Modules;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.SchemeStorage;
using ClosedXML.Excel;
using DryIoc;
using NLog;
using Maler;
using Newtonsoft.Json;
using TKHelpers;

namespace ZennoDor.Classes;

public partial class GlobalSettingsConstructor
{
    /// <summary>
    /// Returns true to skip the entry. The checks run cheapest first, so an invalid or duplicate
    /// name never touches the disk.
    /// </summary>
    private bool moduleIsUnnecessary(
        GlobalSettings settings,
        CustomStoreModule desktopStoreModule,
        ModuleClassInfo currentModuleClassInfo)
    {
        var moduleName = desktopStoreModule.ModuleName;

        if (!settings.IsModuleNameCorrect(moduleName) || !settings.IsModuleNameUnique(moduleName))
        {
            return true;
        }

        var fileName = desktopStoreModule.FileName;

        Assembly? asm = null;

        // A blank file name means the module's class is expected in the running assembly, so no
        // file lookup happens.
        if (string.IsNullOrWhiteSpace(fileName))
        {
            asm = Assembly.GetExecutingAssembly();
        }
        else
        {
            // Starts empty and is filled by reference, so the catch below can report the last path
            // tried even when loading throws.
            var fullName = string.Empty;
            try
            {
                // a plug-in's file is stored as .py (ModuleClassInfo); the modules folder holds its .dll
                if (FileModuleNotExist(Path.ChangeExtension(fileName, ".dll"), desktopStoreModule, ref asm, ref fullName))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // An exception from the lookup, such as a file that is not a valid assembly, also
                // skips the module rather than stopping the whole load.
                GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILogger>()
                    .Warn("", "Не удалось загрузить библиотеку '{0}' для модуля '{1}' по пути: '{2}'. Причина: {3}",
                        desktopStoreModule.ModuleName, fullName, ex.Message);
                return true;
            }
        }

        // Without class info the module type is unknown, so the module cannot be placed and is
        // skipped.
        if (currentModuleClassInfo == null)
        {
            return true;
        }

        // && binds tighter than ||, so each pair reads "the type carries this flag and that slot
        // is already taken". A type with several flags is skipped if any one of its slots is
        // filled, so the first module for a slot wins.
        if (currentModuleClassInfo.moduleType.HasFlag(ModuleType.MainImageSelector)
            && settings.mainImageSelectorModule != null
            || currentModuleClassInfo.moduleType.HasFlag(ModuleType.SerialNumberSelector)
            && settings.serialNumberSelectorModule != null
            || currentModuleClassInfo.moduleType.HasFlag(ModuleType.TimeZoneSelector)
            && settings.timeZoneSelectorModule != null
            || currentModuleClassInfo.moduleType.HasFlag(ModuleType.PropertiesRegistry)
            && settings.propertiesRegistryModule != null
            || currentModuleClassInfo.moduleType.HasFlag(ModuleType.SettingsLogger)
            && settings.settingsLoggerModule != null
            || currentModuleClassInfo.moduleType.HasFlag(ModuleType.OLEServer) && settings.oleServerModule != null
            || currentModuleClassInfo.moduleType.HasFlag(ModuleType.ProcessedAreaCalculation)
            && settings.processedAreaCalculationModule != null
            || currentModuleClassInfo.moduleType.HasFlag(ModuleType.Informer) && settings.informerModule != null
            || currentModuleClassInfo.moduleType.HasFlag(ModuleType.TechControl) && settings.techControlModule != null
            || currentModuleClassInfo.moduleType.HasFlag(ModuleType.DeviceDataHandler) &&
            settings.deviceDataHandlerModule != null
            || currentModuleClassInfo.moduleType.HasFlag(ModuleType.ParameterMapping) && settings.parameterMapping != null)
        {
            return true;
        }

        return false;
    }

    protected virtual bool FileModuleNotExist(
        /*Узнали необходимую сборку для модуля. Храним её в формате полного пути*/
        string fileName,

        /*Узнали имя модуля*/
        CustomStoreModule desktopStoreModule,

        /*Выходной параметр: результат загрузки необходимой нам сборки*/
        ref Assembly? asm,

        /*Полное имя библиотеки (предварительно полагаемое)*/
        ref string fullName)
    {
        // Only the bare file name is kept, so 'plugins/Foo.dll' becomes 'Foo.dll' and is looked
        // for first in the shell folder itself.
        var altName = Path.Combine(GlobalSettings.shellFolder, Path.GetFileName(fileName));

        fullName = altName;

        if (File.Exists(fullName))
        {
            asm = Assembly.LoadFrom(fullName);
        }
        else
        {
            // This is the second and last place searched: the Modules subfolder of the shell
            // folder.
            fullName = Path.Combine(GlobalSettings.shellFolder, "Modules", Path.GetFileName(fileName));

            if (File.Exists(fullName))
            {
                asm = Assembly.LoadFrom(fullName);
            }

            else
            {
                GlobalSettings.LogWarn("",
                    "Не могу загрузить библиотеку '{0}' для модуля '{1}' по пути '{2}'. Файл отсутствует в этом месте",
                    desktopStoreModule.ModuleName, fullName);
                // Returning true here means the file is missing in both places, while a successful
                // load falls through to false.
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Handles schemeStore model updates on loading
    /// </summary>
    /// <param name="settings">GlobalSettings object to be filled</param>
    /// <param name="schemeStore">SchemeStore model to be loaded</param>
    protected virtual void updateAfterLoad(GlobalSettings settings, SchemeStore schemeStore)
    {
    }
}
