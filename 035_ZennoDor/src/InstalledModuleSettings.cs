/*
 * Holds per-module override settings as a map from each installed module to its array of settings
 * objects, one slot per array position. Instances are built empty, copied from another instance,
 * or filled from stored settings matched to installed modules by name. Callers then add, merge,
 * replace, remove or read entries per module or per slot. The validate methods run each module's
 * own validator and store whatever array it returns, reporting whether any module needs a
 * recompile. A null map and an absent key both mean "no overrides"; several methods create the map
 * on first write, and removal sets it back to null once it is empty.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 0649

namespace ZennoDor
{
    public sealed class InstalledModuleSettings
    {
        /// <summary>
        /// Null stands for no overrides at all; writers create the dictionary lazily and
        /// removeSettings resets it to null when the last entry goes, so every reader must check
        /// for null first.
        /// </summary>
        public Dictionary<InstalledModule, IAutoGRAPHSettings[]> Settings = null;

        /// <summary>
        /// A null source gives null; a source with a null map gives an instance with a null map;
        /// otherwise each array is passed through CloneObject while the module keys are shared.
        /// </summary>
        public static InstalledModuleSettings CloneSettings(InstalledModuleSettings src)
        {
            if (src == null) return null;

            InstalledModuleSettings retSettings = new InstalledModuleSettings();

            if (src.Settings != null)
            {
                retSettings.Settings = new Dictionary<InstalledModule, IAutoGRAPHSettings[]>(src.Settings.Count);
                foreach (KeyValuePair<InstalledModule, IAutoGRAPHSettings[]> node in src.Settings)
                {
                    retSettings.Settings.Add(node.Key, node.Value.CloneObject());
                }
            }

            return retSettings;
        }

        public InstalledModuleSettings() { }

        /// <summary>
        /// Each store is matched to an installed module by name; stores that are null, have no
        /// NewSettings, or name no installed module are skipped. Two stores that resolve to the
        /// same module would make Dictionary.Add throw.
        /// </summary>
        public InstalledModuleSettings(List<InstalledModule> installedModules, SettingsType settingsType, CustomSettingsStore[] srcSettings)
        {
            if (srcSettings == null || srcSettings.Length <= 0) return;

            Settings = new Dictionary<InstalledModule, IAutoGRAPHSettings[]>(srcSettings.Length);

            CustomSettingsStore[] array = srcSettings;
            for (int i = 0; i < array.Length; i++)
            {
                CustomSettingsStore settings = array[i];
                if (settings == null || settings.NewSettings == null) continue;

                InstalledModule mod = installedModules.FirstOrDefault((InstalledModule installedModule) => installedModule.Name == settings.ModuleName);

                // Each wrapper's Settings member is kept, so the stored array has one slot per
                // wrapper, in the same order.
                if (mod != null) Settings.Add(mod, settings.NewSettings.Select((AutoGRAPHSettings asettings) => asettings.Settings).ToArray());
            }
        }

        /// <summary>
        /// Returns false when there is no map, otherwise true if at least one module's validator
        /// asked for a recompile; each such module gets one entry in recompLog.
        /// </summary>
        public bool validateInstalledModuleSettings(List<CompileValidateModulesResult> recompLog, Guid guid, SettingsType settingsType)
        {
            if (Settings == null) return false;

            List<string> updateLog = new List<string>();

            bool needRecompile = false;

            // The loop runs over a copy of the map because it assigns Settings[key] inside the
            // loop, which would invalidate an enumerator over the live dictionary.
            foreach (KeyValuePair<InstalledModule, IAutoGRAPHSettings[]> nextSettings in Settings.ToDictionary((KeyValuePair<InstalledModule, IAutoGRAPHSettings[]> a) => a.Key, (KeyValuePair<InstalledModule, IAutoGRAPHSettings[]> a) => a.Value))
            {
                InstalledModule module = nextSettings.Key;
                updateLog.Clear();

                //validate settings
                SettingsValidateResult vResult = module.Module.SettingsObjectValidate(module.ShellProvider, nextSettings.Value, updateLog, guid);

                // The validator's array replaces the stored one even when no recompile is needed.
                Settings[nextSettings.Key] = (IAutoGRAPHSettings[])vResult.settingsArray;

                if (!vResult.needRecompile) continue;

                // Only the two override types add an explanatory line; any other type reports the
                // validator's log unchanged.
                switch (settingsType)
                {
                    case SettingsType.SettingsTypeOverride:
                        updateLog.Add("Some settings for this module version are out of date. They will be updated automatically now.");
                        break;
                    case SettingsType.SettingsTypeOverrideGUID:
                        updateLog.Add("Some settings for this module GUID are out of date. They will be updated automatically now.");
                        break;
                }

                recompLog.Add(new CompileValidateModulesResult(module.GUID, module.Name, updateLog));
                needRecompile = true;
            }

            return needRecompile;
        }

        /// <summary>
        /// Unlike CloneSettings, a null argument is not handled here, and an empty source map
        /// leaves this instance's map null rather than empty.
        /// </summary>
        public InstalledModuleSettings(InstalledModuleSettings installedModuleSettings)
        {
            if (installedModuleSettings.Settings == null || installedModuleSettings.Settings.Count == 0) return;

            Settings = new Dictionary<InstalledModule, IAutoGRAPHSettings[]>(installedModuleSettings.Settings.Count);

            foreach (KeyValuePair<InstalledModule, IAutoGRAPHSettings[]> nextSettings in installedModuleSettings.Settings)
            {
                Settings.Add(nextSettings.Key, nextSettings.Value.CloneObject());
            }
        }

        /// <summary>
        /// With an existing entry, nothing is replaced: only when isRoot is set are null slots
        /// filled from a fresh module settings object, and the result is true only if a slot was
        /// filled. Without an entry, the module's fresh settings are added and the result is true
        /// unless the module returned null.
        /// </summary>
        public bool addNewSettings(InstalledModule iModule, SettingsType type, ElementType element, bool isRoot = false)
        {
            IAutoGRAPHSettings[] newSettings, newSettingsArray;

            //use existing settings if they exist for this module, rather than overwriting with new settings
            if (Settings != null && Settings.TryGetValue(iModule, out newSettingsArray))
            {
                bool merged = false;

                if (isRoot && newSettingsArray != null)
                {
                    newSettings = iModule.Module.GetSettingsObject(iModule.ShellProvider, type, element); //new settings from module

                    if (newSettings != null)
                    {
                        // Only positions present in both arrays are compared. Example: existing
                        // slots [A, null, C] and fresh [X, Y] give checkLength 2, slot 1 becomes Y
                        // and merged is true; slot 2 stays C.
                        int checkLength = Math.Min(newSettings.Length, newSettingsArray.Length);

                        for (int i = 0; i < checkLength; i++)
                        {
                            if (newSettingsArray[i] == null)	// missing existing setting is taken from the new settings
                            {
                                newSettingsArray[i] = newSettings[i];
                                merged = true;
                            }
                        }
                    }
                }

                return merged;
            }
            else
            {
                newSettings = iModule.Module.GetSettingsObject(iModule.ShellProvider, type, element);
            }

            if (newSettings == null) return false;

            if (Settings == null) Settings = new Dictionary<InstalledModule, IAutoGRAPHSettings[]>();

            Settings.Add(iModule, newSettings);

            return true;
        }

        /// <summary>
        /// addNewSettings is called with isRoot false, so modules that already have an entry return
        /// false and are neither merged nor validated; only entries created in this call are
        /// validated.
        /// </summary>
        public bool addMissingSettings(GlobalSettings settings, SettingsType type, ElementType element, bool validate, List<CompileValidateResult> compileValidateResult, List<string> recompNames, Guid guid)
        {
            IAutoGRAPHSettings[] setting;

            bool needRecompile = false;

            List<string> validateLog = new List<string>();

            foreach (InstalledModule installedModule in settings.installedModules)
            {
                if (addNewSettings(installedModule, type, element) && validate)
                {
                    //Component settings were just created, so we should run validation.
                    validateLog.Clear();

                    // The key is guaranteed here because addNewSettings only returns true for this
                    // path after adding it.
                    setting = Settings[installedModule];

                    SettingsValidateResult vresult = installedModule.Module.SettingsObjectValidate(installedModule.ShellProvider, setting, validateLog, guid);

                    Settings[installedModule] = (IAutoGRAPHSettings[])vresult.settingsArray;

                    if (vresult.needRecompile)
                    {
                        // The module name is recorded only when validation requests a recompile.
                        recompNames.Add(installedModule.Name);
                        needRecompile = true;
                    }
                }
            }

            return needRecompile;
        }

        /// <summary>
        /// Overwrites or adds the whole array as given, with no copy; a non-null value that is not
        /// an IAutoGRAPHSettings[] is stored as null through the as-cast.
        /// </summary>
        public bool updateSettings(InstalledModule iModule, object settings)
        {
            if (settings == null) return false;

            if (Settings == null) Settings = new Dictionary<InstalledModule, IAutoGRAPHSettings[]>();
            if (Settings.ContainsKey(iModule)) Settings[iModule] = settings as IAutoGRAPHSettings[];
            else Settings.Add(iModule, settings as IAutoGRAPHSettings[]);

            return true;
        }

        public void addSettings(InstalledModule iModule, object settings, int settingsArrayIndex = -1)
        {
            if (settings == null) return;

            if (Settings == null) Settings = new Dictionary<InstalledModule, IAutoGRAPHSettings[]>();

            // A negative index replaces the module's whole array with a CloneObject copy, followed
            // by UpdateAfterCopy.
            if (settingsArrayIndex < 0)
            {
                IAutoGRAPHSettings[] newSettings = (settings as IAutoGRAPHSettings[]).CloneObject();

                newSettings.UpdateAfterCopy();

                if (Settings.ContainsKey(iModule))
                    Settings[iModule] = newSettings;
                else
                    Settings.Add(iModule, newSettings);

                return;
            }
            else
            {
                if (!(settings is IAutoGRAPHSettings[])) return;

                Settings.TryGetValue(iModule, out IAutoGRAPHSettings[] existingSettingsArray);

                // If the existing array is absent or its length differs from the source, it is
                // replaced by an empty array of the source length, dropping the other slots.
                // Example: existing length 2, source length 3, index 1 gives a 3-slot array with
                // only slot 1 set.
                if (existingSettingsArray == null || existingSettingsArray.Length != (settings as IAutoGRAPHSettings[]).Length)
                {
                    existingSettingsArray = new IAutoGRAPHSettings[(settings as IAutoGRAPHSettings[]).Length];
                }

                // The index must be below the source array's length, or the indexer throws.
                existingSettingsArray[settingsArrayIndex] = ((settings as IAutoGRAPHSettings[])[settingsArrayIndex]).CloneObject();
                existingSettingsArray[settingsArrayIndex].UpdateAfterCopy();

                if (Settings.ContainsKey(iModule))
                    Settings[iModule] = existingSettingsArray;
                else
                    Settings.Add(iModule, existingSettingsArray);
            }
        }

        public SetSettingsResult removeSettings(InstalledModule iModule, int settingsArrayIndex = -1)
        {
            if (Settings == null) return SetSettingsResult.NoModulesSet;

            SetSettingsResult res;

            // A negative index removes the module's entry outright; success is reported only if an
            // entry existed.
            if (settingsArrayIndex < 0)
            {
                res = Settings.Remove(iModule) ? SetSettingsResult.SuccessfulOperation : SetSettingsResult.NoModuleOverrides;

                if (Settings.Count == 0) Settings = null;

                return res;
            }

            if (!Settings.ContainsKey(iModule)) return SetSettingsResult.NoModuleOverrides;

            IAutoGRAPHSettings[] settingsArray = Settings[iModule];

            // An empty or out-of-range slot reports NoModulesSet rather than NoModuleOverrides.
            if (settingsArray == null || settingsArrayIndex >= settingsArray.Length || settingsArray[settingsArrayIndex] == null)
                return SetSettingsResult.NoModulesSet;

            // The slot is cleared on the CloneObject result and the result is stored back, instead
            // of writing into the stored array directly.
            settingsArray = settingsArray.CloneObject();
            settingsArray[settingsArrayIndex] = null;

            // When the last non-null slot is cleared, the whole entry is removed through the
            // negative-index path, which may also reset the map to null.
            if (settingsArray.All(settings => settings == null))
                removeSettings(iModule);
            else
                Settings[iModule] = settingsArray;

            return SetSettingsResult.SuccessfulOperation;
        }

        /// <summary>
        /// Returns the stored array itself, typed as object, or null when the map or the entry is
        /// missing.
        /// </summary>
        public object getSettings(InstalledModule iModule)
        {
            if (Settings == null) return null;

            if (Settings.TryGetValue(iModule, out IAutoGRAPHSettings[] settings)) return settings;

            return null;
        }
    }
}
