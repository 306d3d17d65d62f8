using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

#region Form general information classes
internal sealed class ModuleLoadResult
{
    public SortedDictionary<SettingsSheetInfo, SecurityLevel> SheetSettings;
    public ModuleControl Control;
    public string Label;
    public string Note;

    public ModuleLoadResult(SortedDictionary<SettingsSheetInfo, SecurityLevel> sheets, ModuleControl control)
    {
        this.SheetSettings = sheets;
        this.Control = control;
    }
}
#endregion

#region Ui Additional Classes
internal sealed class RoleDefinition : IComparer<RoleDefinition>, IComparable<RoleDefinition>
{
    public string Role;
    public bool IsModified;
    public string Caption => !IsModified ? Role : $"{Role}*";

    public RoleDefinition(string value)
    {
        this.Role = value;
    }

    public int Compare(RoleDefinition x, RoleDefinition y) => x.CompareTo(y);

    public int CompareTo(RoleDefinition other) => Role.CompareTo(other.Role);
}
#endregion

#if ZENNODOR037 // 036 holds these (its AppConfig, DevList, FileNamesComparer, SourceModuleInfo): built from there
namespace ZennoDor.UI
{
    public static class AppConfig
    {
        public static void AddOrChange(string key, string value)
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(System.Reflection.Assembly.GetEntryAssembly().Location);
                if (config.AppSettings.Settings[key] is KeyValueConfigurationElement kVCE)
                {
                    kVCE.Value = value;
                }
                else
                {
                    config.AppSettings.Settings.Add(key, value);
                }

                config.Save();
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(ex.ToString(), ex, null);
            }
            finally
            {
                ConfigurationManager.RefreshSection("appSettings");
            }

        }

        public static string GetValue(string key)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(System.Reflection.Assembly.GetEntryAssembly().Location);
            var setting = config.AppSettings.Settings[key];
            if (setting is not null)
            {
                return setting.Value;
            }

            return null;
        }
    }

    public static class DevList
    {
        /// <summary>
        /// Вернёт уникальный список с ID устройств из доступего в режиме только чтение УСО.
        /// </summary>
        public static int[] createDevList(IDeviceAccessInfo devAccessInfo)
        {
            var devList = devAccessInfo.GetDeviceList();

            return [..devList.SelectMany(static kv => kv.Value).Distinct()];
        }
    }
    #region Comparers
    public sealed class FileNamesComparer : IComparer<string>
    {
        public int Compare(string x, string y) =>
            string.Compare(Path.GetFileNameWithoutExtension(x), Path.GetFileNameWithoutExtension(y), ignoreCase: true) is int compFileNames and not 0
            ? compFileNames
            : string.Compare(Path.GetExtension(x), Path.GetExtension(y), ignoreCase: true);
    }
    #endregion

    #region Structs
    public struct SourceModuleInfo
    {
        public Type type;
        public Guid guid;

        /// <summary>
        /// Конструктор для структуры SourceModuleInfo
        /// </summary>
        public SourceModuleInfo(Type type, Guid guid)
        {
            this.type = type;
            this.guid = guid;
        }

        public static readonly SourceModuleInfo Empty;

        public enum Type
        { AutoSelect, DataBase, TripsSelector }
    }
    #endregion
}
#endif
