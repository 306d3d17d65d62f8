/*
 * Device data loader module that plugs into the shell as a device provider and AutoGRAPH module,
 * where most interface members do nothing or return null, empty or fixed values. Initialize stores
 * the shell provider in a field, and the "ier" ImportSettings path reads that field when it must
 * create device settings, so Initialize has to run first for that path. GetSettingsObject acts as
 * the settings factory, both for callers and for the import.
 */
using System;
using GarraTix.Extenders;
using GarraTix;
using RennoNo.Module.Settings;
using System.Collections.Generic;

namespace RennoNo.Module
{
    [ModuleInfo("Device data loader", "Basic", "Loading data, photos, and device logs from servers", "DeviceDataLoader", false)]
    public partial class DeviceDataLoaderModule : IDeviceProvider,IAutoGRAPHModule
    {
        public Guid GetCurrentGroupOrDevice(IZennoDor shellProvider)
        {
            return Guid.Empty;
        }

		public Guid GetCurrentGroupOrGeoFence(IZennoDor shellProvider)
		{
			return Guid.Empty;
		}

        public void SetCurrentEntry(IZennoDor shellProvider, int fileId, DateTime udt,
			PositionType type, bool playerSync, bool canPassUpdates, ReportTimeSpanAndType skipTSandType)
        {
        }

        public IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(IZennoDor shellProvider, Guid guid)
        {
            return null;
        }

		public virtual void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
		{
		}

		public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
		}

		public virtual void Close(IZennoDor shellProvider)
		{
		}

		public virtual void Initialize(IZennoDor shellProvider)
		{
            _shell = shellProvider;
		}

		public Tuple<string, string> RecommendedClassName(Type iType)
		{
			// Only IDeviceDataBase gets a suggestion; any other type gets null.
			if (iType != typeof(IDeviceDataBase)) return null;
			// The pair holds an empty first string and a fully qualified class name.
			return new Tuple<string, string>("", $"SauronX.API.{"Sauron_" + "0_8"}.{"CSauronAPI"}");
		}

		public void ImportSettings(ElementType element, string fileType, Dictionary<string, string> dict,
			object modComSettingsObject, object modIndSettingsObject, ref object grpComSettingsObject,
			ref object grpIndSettingsObject, ref object elmComSettingsObject, ref object elmIndSettingsObject,
			int serialNo)
		{
			// Only Device elements from "ier" files are handled; anything else leaves every ref
			// object unchanged.
			if (element != ElementType.Device) return;
			if (fileType == "ier")
			{
                if (dict.ContainsKey("Password"))
                {
					// A caller-supplied object is reused; otherwise one is created from the
					// factory, and the ref parameter hands it back to the caller.
					if(elmIndSettingsObject==null)
						elmIndSettingsObject = GetSettingsObject(_shell, SettingsType.LoadingIndSettings, element);
					elmIndSettingsObject.To<DevIndSettings>().Password = dict["Password"];
				}
			}

		}

		public void ImportSettings(ElementType element, string fileType, Dictionary<string, Dictionary<string, ElementImportData>> dict, object modComSettingsObject, object modIndSettingsObject, ref object grpComSettingsObject, ref object grpIndSettingsObject, ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo)
		{
		}

		public IAutoGRAPHSettings[] GetSettingsObject(IZennoDor shellProvider, SettingsType type, ElementType element = ElementType.Module)
		{
			// For example, LoadingIndSettings with Module yields one ModIndSettings, with Device
			// one DevIndSettings, and with any other element null.
			switch (type)
			{
				case SettingsType.ViewSetting:
				// the panels' view settings, as the program asks a module for them (AGDocument at Device)
				case SettingsType.view:
					return new IAutoGRAPHSettings[] { new ViewSettings() };
				case SettingsType.LoadingIndSettings:
					if (element == ElementType.Module) return new IAutoGRAPHSettings[] { new ModIndSettings() };
					if (element == ElementType.Device) return new IAutoGRAPHSettings[] { new DevIndSettings() };
					return null;
				case SettingsType.LoadingComSettings:
					// Device common settings come as two objects, in the order DataSortSettings
					// then AdditionalLoadingDevSettings.
					if (element == ElementType.Device) return new IAutoGRAPHSettings[] { new DataSortSettings(), new AdditionalLoadingDevSettings() };
					return null;
				default:
					return null;
			}
		}

		public virtual IDeviceAccessInfo GetDevAccessInfo(IZennoDor shellProvider)
		{
			// Both endpoint maps start empty.
			return new ServerDeviceAccessInfo(new Dictionary<HostEndPoint, HashSet<int>>(), new Dictionary<HostEndPoint, int>());
		}

		public virtual HashSet<Guid> GetReceivingArray(IZennoDor shellProvider)
		{
			return null;
		}


		/// <summary>
		/// Set by Initialize, and null until then.
		/// </summary>
		IZennoDor _shell = null;
		public event FileWriteDelegate OnFileWrite;
		public event LoadersChangedDelegate OnBeforeChanged;
		public event LoadersChangedDelegate OnAfterChanged;
	}
}
