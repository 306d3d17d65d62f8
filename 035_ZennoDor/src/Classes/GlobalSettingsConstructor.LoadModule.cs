/*
 * Builds one installed module from a module class plus its stored XML records. It first settles
 * the module's name and GUID, then loads its common and individual settings, element settings, bar
 * items and panels. After that it initializes the module, fires the initial settings change,
 * applies view settings and finally processes any panels. Failures in the module's own code are
 * logged and gathered in the shared errorModule dictionary, keyed by module, so loading keeps
 * going and the module is still returned. Every recompile signal is ORed into the
 * SchemeLoadingResult's Recompiling flag.
 */
using GarraTix;
using ZennoDor.Extenders;
using ZennoDor.Modules;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

#nullable disable
namespace ZennoDor.Classes
{
  public partial class GlobalSettingsConstructor
  {
    /// <summary>
    /// Returns null only when no usable unique name can be found. In every other case it returns
    /// the new module, even when some steps failed and were recorded in errorModule.
    /// </summary>
    public async Task<InstalledModule> LoadModuleAsync(
      SchemeLoadingResult newSchemeLoadingResult,
      CustomStoreModule custModule,
      ModuleClassInfo moduleClass,
      InstalledModule prevModule,
      GlobalSettings settings,
      CustomSecurityStoreModule[] securityModule,
      SchemeStoreModule storeModule,
      CustomStoreModuleClass[] custModuleClass,
      bool replaceWithDependence,
      Dictionary<InstalledModule, string> errorModule,      
      IAutoGRAPHSettings[] individualSettings,
      CustomStoreModule[] custModules,
      CustomStoreModule[] custModuleDependences,
      object externalData,
      CustomStoreModule[] moduleCustomActions)
    {
      // A fresh result object is used when none is passed in, so later steps can set Recompiling
      // without null checks.
      if (newSchemeLoadingResult == null)
        newSchemeLoadingResult = new SchemeLoadingResult();
      SchemeLoadingResult result = newSchemeLoadingResult;
      CustomStoreModule module = custModule;
      string uniqueName;
      if (module == null)
      {
        uniqueName = null;
      }
      else
      {
        uniqueName = module.ModuleName;
      }
      string key = ModuleInfoAttribute.ToKey(moduleClass.Attribute.ModuleName);
      // A child of prevModule always takes the parent's name plus '_' plus the key, ignoring any
      // stored name. For example, parent "Main" with key "Gps" gives "Main_Gps".
      if (prevModule != null)
      {
        uniqueName = prevModule.Name + ('_' + key);
      }
      else
      {
        // Without a parent, a blank stored name falls back to a name generated against the
        // installed modules. If that is still blank, nothing is created.
        if (string.IsNullOrWhiteSpace(uniqueName))
          uniqueName = InstalledModule.GetUniqueModuleName(key, settings.installedModules);
        if (string.IsNullOrWhiteSpace(uniqueName))
          return null;
      }
      string fileName = null;
      string chosenClass = null;
      Guid chosenGuid = Guid.Empty;
      // GUID choice: a stored GUID is kept, and an empty stored GUID is replaced by a new one and
      // marks the scheme for recompiling. The parent case leaves the GUID empty, and a module with
      // neither record nor parent gets a new GUID.
      if (custModule != null)
      {
        fileName = custModule.FileName;
        chosenClass = custModule.ClassName;
        chosenGuid = custModule.ModuleGuid;
        if (chosenGuid == Guid.Empty)
        {
          chosenGuid = Guid.NewGuid();
          result.Recompiling = true;
          GlobalSettings.LogWarn("Module has no unique GUID in XML: " + uniqueName, Array.Empty<object>());
        }
      }
      else if (prevModule != null)
      {
        chosenClass = moduleClass.TypeFullName;
      }
      else
      {
        chosenGuid = Guid.NewGuid();
      }
      // Security, class and bar records are all matched to this module by the first entry whose
      // ClassName equals the class's full type name.
      CustomSecurityStoreModule securityStoreModule = securityModule == null ? null : securityModule.FirstOrDefault<CustomSecurityStoreModule>(m => m.ClassName == moduleClass.TypeFullName);
      InstalledModule newModule = CreateInstanceModule(uniqueName, chosenGuid, moduleClass, prevModule, securityStoreModule, settings);
      // An already installed module with the same GUID, auto-added ones included, supplies
      // previous common settings. These serve as a fallback below and are also handed to
      // FireChanges.
      InstalledModule installedModule = settings.GetModulesIncludesAutoAdded().FirstOrDefault<InstalledModule>(m => m.GUID == newModule.GUID);
      IAutoGRAPHSettings[] prevCommonSettings = installedModule == null ? null : installedModule.CommonSettings;
      if (storeModule != null)
        newModule.LoadMultiCaption(storeModule.Caption);
      TranslateFields(moduleClass.xmlElement, newModule.Module);
      CustomStoreModuleClass TECmodule = custModuleClass == null ? null : custModuleClass.FirstOrDefault<CustomStoreModuleClass>(m => m.ClassName == moduleClass.TypeFullName);
      // Common settings come only from the matching class record's XML. They are null when there
      // is no record, which sends control to the default branch.
      newModule.CommonSettings = TECmodule == null ? null : GettingFromXMLType(TECmodule.NewSettings);
      if (newModule.CommonSettings != null && newModule.CommonSettings.GetType() != typeof (object))
      {
        try
        {
          // The localization list exists only when replaceWithDependence is set. Its messages are
          // then logged as warnings; otherwise the validator receives null.
          List<string> localization = replaceWithDependence ? new List<string>() : null;
          SettingsValidateResult validateResult = newModule.Module.SettingsObjectValidate(newModule.ShellProvider, newModule.CommonSettings, localization, Guid.Empty);
          if (localization != null)
          {
            foreach (string message in localization)
              GlobalSettings.LogWarn(message, Array.Empty<object>());
          }
          // The validated array replaces the parsed one, so the module keeps only what validation
          // returned.
          newModule.CommonSettings = (IAutoGRAPHSettings[])validateResult.settingsArray;
          if (validateResult.needRecompile)
          {
            result.Recompiling = true;
            GlobalSettings.LogWarn("Module '" + uniqueName + "' needs to be recompiled, because it has some obsolete links/proxies that have data that matches their form, but is actually obsolete. However, there is not enough information in this module to recompile it. Please ask the developer for a new module that does not possess this problem.", Array.Empty<object>());
          }
        }
        catch (Exception ex)
        {
          // A failure is appended on a new line to any error already stored for this module, so
          // one dictionary entry gathers every problem found during loading.
          GlobalSettings.LogFatal("Module does not work, because something bad happened.", ex, newModule, Array.Empty<object>());
          if (errorModule.ContainsKey(newModule))
            errorModule[newModule] += Environment.NewLine + OtherExtenders.getExMessage(ex);
          else
            errorModule.Add(newModule, OtherExtenders.getExMessage(ex));
        }
      }
      else
      {
        try
        {
          // Previously installed common settings take priority over the module's defaults.
          // Defaults are requested only when no earlier install exists.
          newModule.CommonSettings = prevCommonSettings ?? newModule.Module.GetSettingsObject(newModule.ShellProvider, SettingsType.commonSettings, ElementType.module);
        }
        catch (Exception ex)
        {
          GlobalSettings.LogFatal("Module Bugs on attempt to update settings.", ex, newModule, Array.Empty<object>());
          if (errorModule.ContainsKey(newModule))
            errorModule[newModule] += Environment.NewLine + OtherExtenders.getExMessage(ex);
          else
            errorModule.Add(newModule, OtherExtenders.getExMessage(ex));
        }
      }
      // An explicit individualSettings argument overrides the stored XML. Without either the
      // argument or a custModule, the XML parse gets null.
      if (individualSettings != null)
        newModule.IndividualSettings = individualSettings;
      else
        newModule.IndividualSettings = GettingFromXMLType(custModule != null ? custModule.NewSettings : null);
      if (newModule.IndividualSettings != null && newModule.IndividualSettings.GetType() != typeof (object))
      {
        try
        {
          List<string> localization = replaceWithDependence ? new List<string>() : null;
          SettingsValidateResult validateResult = newModule.Module.SettingsObjectValidate(newModule.ShellProvider, newModule.IndividualSettings, localization, Guid.Empty);
          if (localization != null)
          {
            foreach (string message in localization)
              GlobalSettings.LogWarn(message, Array.Empty<object>());
          }
          newModule.IndividualSettings = (IAutoGRAPHSettings[])validateResult.settingsArray;
          if (validateResult.needRecompile)
          {
            result.Recompiling = true;
            GlobalSettings.LogWarn("Module '" + uniqueName + "' needs to be recompiled, because it has some obsolete links/proxies that have data that matches their form, but is actually obsolete. However, there is not enough information in this module to recompile it. Please ask the developer for a new module that does not possess this problem.", Array.Empty<object>());
          }
        }
        catch (Exception ex)
        {
          GlobalSettings.LogFatal("Module does not work, because something bad happened.", ex, newModule, Array.Empty<object>());
          if (errorModule.ContainsKey(newModule))
            errorModule[newModule] += Environment.NewLine + OtherExtenders.getExMessage(ex);
          else
            errorModule.Add(newModule, OtherExtenders.getExMessage(ex));
        }
      }
      else
      {
        try
        {
          // Unlike common settings, individual settings are never reused from a previous install
          // and always come from the module's defaults here.
          newModule.IndividualSettings = newModule.Module.GetSettingsObject(newModule.ShellProvider, SettingsType.individualSettings, ElementType.module);
        }
        catch (Exception ex)
        {
          GlobalSettings.LogFatal("Module Bugs on attempt to update settings.", ex, newModule, Array.Empty<object>());
          if (errorModule.ContainsKey(newModule))
            errorModule[newModule] += Environment.NewLine + OtherExtenders.getExMessage(ex);
          else
            errorModule.Add(newModule, OtherExtenders.getExMessage(ex));
        }
      }
      bool needRecompile = false;
      List<CompileValidateResult> compileLog = replaceWithDependence ? new List<CompileValidateResult>() : null;
      ChangedElementsContainer changeValues = new ChangedElementsContainer();
      // Element settings report recompiling through the ref flag. It is ORed in below so an
      // earlier true in result is never cleared.
      LoadModuleElementsSettings(settings, newModule, ref needRecompile, compileLog, changeValues);
      result.Recompiling |= needRecompile;
      // The compile log is gathered and printed only when replaceWithDependence is set.
      if (compileLog != null)
        OutputRecompLog(compileLog);
      CustomStoreModule custBarModule = custModules != null ? custModules.FirstOrDefault<CustomStoreModule>(m => m.ClassName == newModule.ModuleInfo.TypeFullName) : null;
      CustomStoreModule custDependModule = custModuleDependences != null ? custModuleDependences.FirstOrDefault<CustomStoreModule>(m => m.ClassName == newModule.ModuleInfo.TypeFullName) : null;
      CreateBarItems(newModule, ref errorModule, custBarModule);
      object[] panels = GetPanels(newModule, errorModule);
      // This is only logged when the module offers panels but there is neither external data nor a
      // stored bar record describing them.
      if (externalData == null && panels != null && custBarModule == null)
        GlobalSettings.LogInfo("Module " + newModule.Name + " did not return a sufficient information about bar items it supports.", Array.Empty<object>());
      TranslatePanels(moduleClass.xmlElement, panels);
      try
      {
        // Initialize runs after settings, bar items and panels are in place. A failure is recorded
        // but does not stop the remaining steps.
        newModule.Module.Initialize(newModule.ShellProvider);
      }
      catch (Exception ex)
      {
        GlobalSettings.LogFatal("Module Bugs on attempt to Initialize it.", ex, newModule, Array.Empty<object>());
        if (errorModule.ContainsKey(newModule))
          errorModule[newModule] += Environment.NewLine + OtherExtenders.getExMessage(ex);
        else
          errorModule.Add(newModule, OtherExtenders.getExMessage(ex));
      }
      // The flags combine. Both settings present gives commonSettings|individualSettings, while
      // both null skips FireChanges entirely. A settings set stays null when its default lookup
      // threw above, so it is left out.
      SettingsType settingsType = SettingsType.none;
      if (newModule.CommonSettings != null)
        settingsType |= SettingsType.commonSettings;
      if (newModule.IndividualSettings != null)
        settingsType |= SettingsType.individualSettings;
      if (settingsType != SettingsType.none)
      {
        try
        {
          // The previous common settings from the earlier install are passed along, so the module
          // can see what its settings were before this load.
          newModule.Module.FireChanges(newModule.ShellProvider, settingsType, ElementType.module, new PrevSettingsDelegatesShell(newModule, prevCommonSettings, null, settings), Guid.Empty);
        }
        catch (Exception ex)
        {
          GlobalSettings.LogFatal("Module will not work correctly, because it can not start.", ex, newModule, Array.Empty<object>());
          if (errorModule.ContainsKey(newModule))
            errorModule[newModule] += Environment.NewLine + OtherExtenders.getExMessage(ex);
          else
            errorModule.Add(newModule, OtherExtenders.getExMessage(ex));
        }
      }
      LoadViewSettings(newModule, uniqueName, result, custDependModule, errorModule, replaceWithDependence);
      // Panels are processed only when there is at least one. This is the method's only await, so
      // everything above runs synchronously.
      if (panels != null && panels.Length != 0)
        await SomeAction_Panels(settings, errorModule, storeModule, custModuleClass, custModules, custModuleDependences, externalData, moduleCustomActions, newModule, panels, custBarModule, prevCommonSettings, result);
      // The caller must check errorModule to learn whether this returned module loaded with
      // errors.
      return newModule;
    }

    #nullable restore
  }
}
