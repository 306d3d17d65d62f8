/*
 * A USB reader module that plugs into the shell as a device provider but reports no servers,
 * loaders, receiving set or access info of its own. Its working parts are keeping the shell
 * reference from Initialize, naming a recommended class for IDeviceDataBase, and handing out one
 * ModIndSettings object for global behaviour settings. ModIndSettings holds the flags that govern
 * what happens when a device is connected over USB.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using GarraTix;
using NLog;

namespace ZennoDor.Modules.OfflineDeviceProvider
{
	[ModuleInfo("USB reader", "", "Read bin/sbin-files via USB from AutoGRAPH devices", "OfflineDeviceProvider", true)]
	public class OfflineDeviceProvider : IDeviceProvider
	{
		[Translatable]
		public string str_Completed = "Completed";
		[Translatable]
		public string str_Begin = "Reading from device {0}, begin...";
        [Translatable]
		public string str_Breaked = "Interrupted";

		protected MemoryStream accumulator;

		#region IAutoGRAPHModule Members

		protected IZennoDor shellProvider;

		/// <summary>
		/// Only this method stores the shell; the other members take the shell as a parameter
		/// instead of reading this field.
		/// </summary>
		public virtual void Initialize(IZennoDor shellProvider)
		{
			this.shellProvider = shellProvider;
		}

		/// <summary>
		/// Only IDeviceDataBase yields a pair, with an empty first item and "IZennoDor" second; any
		/// other type returns null, so callers must check for null.
		/// </summary>
		Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type typeOfClass)
		{
			if (typeOfClass == typeof(IDeviceDataBase))
			{
				return new Tuple<string, string>(string.Empty, "IZennoDor");
			}
			return null;
		}

		/// <summary>
		/// Only Behaviors with Global yields a result: a one-element array with a fresh
		/// ModIndSettings. Behaviors with any other element hits the break and falls through to
		/// null, as does every other settings type.
		/// </summary>
		IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType types, ElementType element)
		{
			switch (types)
			{
				case SettingsType.Behaviors:
					switch (element)
					{
						case ElementType.Global:
							return new IAutoGRAPHSettings[]{new ModIndSettings()};
					}
					break;
			}
			return null;
		}

		public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
		}

		void IAutoGRAPHModule.ImportSettings(ElementType element, string nodeString, Dictionary<string, string> moduleSettings, object Old, object New, ref object Prev, ref object Comb, ref object Runt, ref object Disp, int Version)
		{
		}

		void IAutoGRAPHModule.ImportSettings(ElementType element, string nodeString, Dictionary<string, Dictionary<string, ElementImportData>> classSettings, object Old, object New, ref object Prev, ref object Comb, ref object Runt, ref object Disp, int Version)
		{
		}

		public virtual void Close(IZennoDor shellProvider)
		{
		}

		IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid senderGuid)
		{
			return null;
		}

		/// <summary>
		/// Reports false and passes the given object back unchanged.
		/// </summary>
		SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object newSettingsObject, List<string> settingsPage, Guid guid)
		{
			return new SettingsValidateResult(false, newSettingsObject);
		}

		#endregion

		#region IDeviceProvider Members

		/// <summary>
		/// Returns null rather than an empty set.
		/// </summary>
		public virtual HashSet<Guid> GetReceivingArray(IZennoDor shellProvider)
		{
			return null;
		}

		public virtual IDeviceAccessInfo GetDevAccessInfo(IZennoDor shellProvider)
		{
			return null;
		}

		public virtual void InvalidSources(IZennoDor shellProvider, SourceChangeType type, Guid senderGuid)
		{
		}

		public event LoadersChangedDelegate OnBeforeChanged;
		public event LoadersChangedDelegate OnAfterChanged;

		/// <summary>
		/// As an iterator with only yield break, this gives an empty sequence, not null.
		/// </summary>
		public IEnumerable<HostSetting> GetServers()
		{
			yield break;
		}

		public IEnumerable<IServerLoader> GetLoaders()
		{
			yield break;
		}

		/// <summary>
		/// Запрашивает хосты и устройства по списку устройств (с хостами)
		/// </summary>
		/// <param name="deviceNodes">Список устройств (с хостами)</param>
		/// <returns>Массивы устройств по хостам и прочие устройства</returns>
		public GetServersFromNodesResult GetServersFromNodes(IEnumerable<GroupOrElementInfo> deviceNodes, GetModuleSettings getMySettings = null)
		{
			// Both dictionaries are empty whatever deviceNodes and getMySettings hold, so no
			// device is assigned to a host or to the other group.
			return new GetServersFromNodesResult(
				new Dictionary<HostEndPoint, ServerDeviceItem[]>(),
				new Dictionary<string, ServerDeviceItem[]>()
				);
		}
		#endregion
	}

	public sealed class ModIndSettings : IAutoGRAPHSettings
	{
		#region Implementation of IAutoGRAPHSettings

		/// <summary>
		/// Builds a new one-element array on every read; the single string joins two parts with a
		/// pipe.
		/// </summary>
		string[] IAutoGRAPHSettings.Descriptions
		{
			get
			{
				return new[]
				{
					"Behavior|Operations when USB-connected"
				};
			}
		}
		/// <summary>
		///     Скрывать панель данных о клиентах
		/// </summary>
		public bool hidePanel { get; set; }
		/// <summary>
		///     Начать чтение сразу после подключения
		/// </summary>
		public bool startReading { get; set; }
		/// <summary>
		///     Не создавать копию файлов с устройства в каталоге Devices
		/// </summary>
		public bool dontCreateCopy { get; set; }
		public DeletingMode deletingMode { get; set; }

		#endregion
	}
}
