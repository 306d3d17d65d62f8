using GarraTix;
using GarraTix.Extenders;
using ZennoDor.Classes;
using BINParser;
using DryIoc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataBase
{
    /// <summary>
    /// Built-in "Data Base" module. 
    /// </summary>
    [ModuleInfo("Data base", "", "Data base", "DeviceDataBase", false)]
    public partial class DeviceDataBase : IDeviceDataBase, IAutoGRAPHModule
    {
        #region Protected members
        protected const string SerialNoFormat = "{0:D7}";

        /// <summary>
        /// A set of serial numbers loaded from the server.
        /// </summary>
        protected HashSet<int> _serialNumbers;
        protected IZennoDor baseShellProvider;
        /// <summary>
        /// A flag that the scheme has been loaded.
        /// We assume that the edits made to the scheme by the user are relevant for the current session, 
        /// and that the scheme should not be reloaded.
        /// </summary>
        protected bool schemeLoaded = false;
        protected string _absDataFolder;
        protected string _absPhotoFolder;
        #endregion Protected members
        /// <summary>
        /// What RecommendedClassName tells of the device data handler this module needs.
        /// </summary>
        private static string str_ClassName = "A device data handler must be installed for the data base to work";
        internal IStorage Storage => GlobalSettings.Container.Resolve<IStorage>();
        /// <summary>
        /// IAutoGRAPHModuleBase interface.
        /// </summary>
        /// <param name="shellProvider">Reference to the IZennoDor.</param>
        void IAutoGRAPHModule.Initialize(IZennoDor shellProvider)
        {
        }
        /// <summary>
        /// IAutoGRAPHModuleBase interface.
        /// This member should return the recommended class name for a class of the specified type.
        /// </summary>
        /// <param name="iType">Type of class.</param>
        /// <returns>Tuple with namespace (first member) and class name (second member).</returns>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type iType)
        {
            if (iType != typeof(IDeviceDataHandler))
            {
                return null;
            }
            else
            {
                return new Tuple<string, string>(string.Empty, str_ClassName);
            }
        }
        /// <summary>
        /// IAutoGRAPHModuleBase interface.
        /// Gets module settings.
        /// </summary>
        /// <param name="a">The IAutoGRAPH reference.</param>
        /// <param name="b">Settings type.</param>
        /// <param name="c">Element Type.</param>
        /// <returns>Genuine settings objects.</returns>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor a, SettingsType b, ElementType c)
        {
            switch (b)
            {
                case SettingsType.Independent:
                    switch (c)
                    {
                        case ElementType.Module:
                            return new IAutoGRAPHSettings[] { new ModIndSettings() };
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
			return null;
        }
        /// <summary>
        /// IAutoGRAPHModule interface.
        /// Validates settings object.
        /// Returns: changed or unchanged settings object (DON'T Return NULL).
        /// </summary>
        /// <param name="a">The IAutoGRAPH reference.</param>
        /// <param name="b">Settings object to validate.</param>
        /// <param name="c">Log with messages about validation.</param>
        /// <param name="d">GUID object that sent this event.</param>
        /// <returns>New/old settings object.</returns>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor a, object b, List<string> c, 
            Guid d)
        {
            ModIndSettings modIndSettings;
            if (b is IAutoGRAPHSettings[] iags && iags.Length >= 1 && (modIndSettings = iags[0] as ModIndSettings) != null)
            {
                if (modIndSettings.deleteFilesTime < 1)
                {
                    modIndSettings.deleteFilesTime = 1;
                }
                else if (modIndSettings.deleteFilesTime > 12)
                {
                    modIndSettings.deleteFilesTime = 12;
                }
                return new SettingsValidateResult(false, b);
            }
            return new SettingsValidateResult(false, b);
        }
        /// <summary>
        /// IAutoGRAPHModuleBase interface.
        /// Processes all affected from the settings.
        /// </summary>
        /// <param name="shellProvider">Reference to the IZennoDor.</param>
        /// <param name="types">SettingsType enumeration, specificated changed settings.</param>
        /// <param name="element">Type of element, thats settings changed.</param>
        /// <param name="previousSettings">The PrevSettingsDelegates is a collection of delegates with information about previous settings.</param>
        /// <param name="senderGuid">GUID object that sent this event.</param>
        public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element,
            PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            if (element == ElementType.Module)
            {
                if (types.HasFlag(SettingsType.NonSpecific))
                {
                    schemeLoaded = true;
                }
                if (types.HasFlag(SettingsType.Independent) || types.HasFlag(SettingsType.IndividualSettings)) // IndividualSettings: the options window's change
                {
                    IAutoGRAPHSettings[] prev = previousSettings.getMyPrevSettings(SettingsType.Independent, ElementType.Module);
                    ModIndSettings prevSettings = prev?.Length >= 1
                        ? prev[0] as ModIndSettings
                        : null;
                    ModIndSettings nowSettings = (ModIndSettings)shellProvider.GetMySettings(SettingsType.Independent, ElementType.Module)[0];
                    if (string.Compare(nowSettings.dataFolder, prevSettings?.dataFolder, true) != 0)
                    {
                        _absDataFolder = shellProvider.GetAbsoluteFileName(shellProvider.UserDataFolder, nowSettings.dataFolder);
                    }
                    if (string.Compare(nowSettings.photoFolder, prevSettings?.photoFolder, true) != 0)
                    {
                        _absPhotoFolder = shellProvider.GetAbsoluteFileName(shellProvider.UserDataFolder, nowSettings.photoFolder);
                    }
                }
            }
        }
        /// <summary>
        /// IAutoGRAPHModule interface.
        /// Imports settings to the module.
        /// </summary>
		void IAutoGRAPHModule.ImportSettings(ElementType a, string b, Dictionary<string, string> c, object d, object f, ref object h, ref object i, ref object k, ref object l, int m)
        {
            // nothing to do
        }
        void IAutoGRAPHModule.ImportSettings(ElementType a, string b, Dictionary<string, Dictionary<string, ElementImportData>> c, object d, object f, ref object h, ref object i, ref object k, ref object l, int m)
        {
            // nothing to do
        }
        /// <summary>
        /// IAutoGRAPHModuleBase interface.
        /// Module closed event.
        /// </summary>
        /// <param name="shellProvider">Reference to the IZennoDor.</param>
        public virtual void Close(IZennoDor shellProvider)
        {
            // nothing to do
        }
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings
            (IZennoDor a, Guid b)
        {
            return null;
        }
        string IDeviceDataBase.GetDataFolder(IZennoDor a)
        {
            return _absDataFolder;
        }
        string IDeviceDataBase.GetPhotoFolder(IZennoDor a)
        {
            return _absPhotoFolder;
        }
        void IDeviceDataBase.SetDataFolder(string a)
        {
            _absDataFolder = a;
        }
        public virtual bool CheckDeviceAccess(int serialNo)
        {
            return true;
        }
        Dictionary<Guid, SourceInfo[]> IDeviceDataBase.GetSourcesInfo(IZennoDor shellProvider, Guid[] sourceGuids)
        {
            Dictionary<Guid, SourceInfo[]> result = new Dictionary<Guid, SourceInfo[]>();
            if (string.IsNullOrWhiteSpace(_absDataFolder) || sourceGuids == null || sourceGuids.Length == 0)
            {
                return result;
            }
            Dictionary<int, HashSet<Guid>> guidBySn = new Dictionary<int, HashSet<Guid>>(sourceGuids.Length);
            for (int k = 0; k < sourceGuids.Length; k++)
            {
                var guid = sourceGuids[k];
                int? serialNo = shellProvider.GetSerialNumber(guid);
                if (serialNo.HasValue)
                {
                    if (guidBySn.TryGetValue(serialNo.Value, out var guids))
                    {
                        guids.Add(guid);
                    }
                    else
                    {
                        guidBySn.Add(serialNo.Value, new HashSet<Guid>(new[] { guid }));
                    }
                }
            }
            foreach (var item in Storage.GetSourcesInfo(baseShellProvider ?? shellProvider, guidBySn.Keys.ToArray(), _absDataFolder, SourceInfoExtenders.AddSourceInfo))
            {
                if (guidBySn.TryGetValue(item.Key, out var guids))
                {
                    foreach (var guid in guids)
                    {
                        result.Add(guid, item.Value);
                    }
                }
            }
            return result;
        }
        Dictionary<Guid, SourceInfo[]> IDeviceDataBase.GetRoutesInfo(IZennoDor shellProvider, Guid[] sourceGuids)
        {
            Dictionary<Guid, SourceInfo[]> result = new Dictionary<Guid, SourceInfo[]>();
            if (string.IsNullOrWhiteSpace(_absDataFolder) || sourceGuids == null || sourceGuids.Length == 0)
            {
                return result;
            }
            Dictionary<int, HashSet<Guid>> guidBySn = new Dictionary<int, HashSet<Guid>>(sourceGuids.Length);
            for (int k = 0; k < sourceGuids.Length; k++)
            {
                var guid = sourceGuids[k];
                int? serialNo = shellProvider.GetSerialNumber(guid);
                if (serialNo.HasValue)
                {
                    if (guidBySn.TryGetValue(serialNo.Value, out var guids))
                    {
                        guids.Add(guid);
                    }
                    else
                    {
                        guidBySn.Add(serialNo.Value, new HashSet<Guid>(new[] { guid }));
                    }
                }
            }
            foreach (var item in Storage.GetRoutesInfo(baseShellProvider ?? shellProvider, guidBySn.Keys.ToArray(), _absDataFolder, SourceInfoExtenders.AddSourceInfo))
            {
                if (guidBySn.TryGetValue(item.Key, out var guids))
                {
                    foreach (var guid in guids)
                    {
                        result.Add(guid, item.Value);
                    }
                }
            }
            return result;
        }

        Dictionary<ReadRecordRequest, List<DeviceRecord>> IDeviceDataBase.LoadDeviceData(IZennoDor shellProvider,
            ReadRecordRequest[] requests)
        {
            return Storage.ReadRecords(shellProvider, requests, _absDataFolder);
        }

        List<PhotoInfo> IDeviceDataBase.GetPhotoFilesList(IZennoDor shellProvider, int serialNumber,
            ReportTimeSpan reportTimeSpan)
        {
            return shellProvider.PhotoStorage?.EnumPhotoFiles(serialNumber, reportTimeSpan.startDateTime, reportTimeSpan.endDateTime)
                ?? new List<PhotoInfo>();
        }
        public DraftItems GetDraftItems(IZennoDor shellProvider, ReadRecordRequest request)
        {
            return Storage.GetDraftItems(shellProvider, request, _absDataFolder);
        }
    }
}
