/*
 * Exposes technical control data for devices through the shell, with the TechControl engine doing
 * the calculations. Initialize must run first, because it creates that engine. Each query reads
 * the module settings from the shell for the MAP element. GetCurrentValues and
 * GetPredictableNextInspectionDateTime both require a shell, enabled settings and inspected
 * objects for the device. If any of these is missing they return an empty result. FireChanges
 * sends device and module changes for the map to virtual hooks, which are empty here and can be
 * overridden.
 */
using System;
using System.Threading;
using System.Collections.Concurrent;
using GarraTix;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.TechControl
{
	[ModuleInfo("Technical control", "", "", "TechnicalControl")]
	public class TechControlModule : IViewer, ITechControl
	{
		/// <summary>
		/// Технико-эксплуатационный контроль
		/// </summary>
		protected TechControl _tc;
		/// <summary>
		/// Главный контрол
		/// </summary>
		protected IZennoDor _shell;
		/// <summary>
		/// Флаг зарузки схемы
		/// </summary>
		protected bool _isSchemeLoaded = false;

		/// <summary>
		/// Токен плановой задачи у асинхронного пересчёта пробегов и моточасов
		/// </summary>
		protected CancellationTokenSource _cts;

		/// <summary>
		/// Период обновления пробгов и моточасов [мс]
		/// </summary>
		protected const int UpdateStatusPeriod = 1000 * 60;
		#region IModule
		/// <summary>
		/// Gives an empty pair for the four selector and player interface types and null for any
		/// other type; e.g. IDeviceSelector gives ("", "") and an unlisted type gives null.
		/// </summary>
		Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
		{
			if (type == typeof(IDeviceSelector))
			{
				return new Tuple<string, string>(string.Empty, string.Empty);
			}
			if (type == typeof(IGeoFenceSelector))
			{
				return new Tuple<string, string>(string.Empty, string.Empty);
			}
			if (type == typeof(ITripsSelector))
			{
				return new Tuple<string, string>(string.Empty, string.Empty);

			}
			if (type == typeof(IViewersPlayer))
			{
				return new Tuple<string, string>(string.Empty, string.Empty);
			}
			return null;
		}

		/// <summary>
		/// Each call returns new default objects. View settings always get ViewSettings. Module
		/// settings depend on the element: MAP gets ModComSettings and VIEWER gets
		/// CountersSettings. Any other combination gives null.
		/// </summary>
		IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType type, ElementType element)
		{
			switch (type)
			{
				//Настройки просмотра
				case SettingsType.AGT_VIEW:
					return new IAutoGRAPHSettings[] { new ViewSettings() };
				//Настойки модуля 
				case SettingsType.AGT_MODULE:
					{
						if (element == ElementType.MAP)
						{
							return new IAutoGRAPHSettings[] { new ModComSettings() };
						}
						if (element == ElementType.VIEWER)
						{
							return new IAutoGRAPHSettings[] { new CountersSettings() };
						}
						return null;
					}
			}
			return null;
		}

        /// <summary>
        /// The mask is treated as flags, so one call can run both hooks, and the scheme hook runs
        /// before the options hook. Changes for elements other than MAP are ignored.
        /// </summary>
        void IAutoGRAPHModule.FireChanges(IZennoDor shell, SettingsType changesMask, ElementType element, PrevSettingsDelegates prevSettings, Guid sender)
        {
            if (element == ElementType.MAP)
            {
                if (changesMask.HasFlag(SettingsType.AGT_DEVICES))
                {
                    OnSchemeLoaded(shell);
                }
                if (changesMask.HasFlag(SettingsType.AGT_MODULE))
                {
                    OnOptionsChanged(shell);
                }
            }
        }

        public virtual void OnSchemeLoaded(IZennoDor shell)
        {
        }

        public virtual void OnOptionsChanged(IZennoDor shell)
        {
        }

        public virtual void Close(IZennoDor shellProvider)
        {
		}



		#endregion
		#region IViewerModule
		/// <summary>
		/// Only the first module settings object of the map is used. The result is null when there
		/// is none or when it is not a ModComSettings.
		/// </summary>
		protected static ModComSettings GetSettings(IZennoDor shell)
		{					
			var settings = shell.GetMySettings(SettingsType.AGT_MODULE, ElementType.MAP);
			if (settings == null || settings.Length == 0) 
				return null;

			return settings[0] as ModComSettings;
		}

		public InspectedObjectData[] GetInspectedObjectData()
		{
			var setting = GetSettings(_shell);
			// The empty array covers only the missing-settings case; if InspectedObjects was never
			// set, null is returned.
			return setting != null ? setting.InspectedObjects : new InspectedObjectData[0];
		}

		public virtual void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
		{
		}
		#endregion
		/// <summary>
		/// Настройки под объектом
		/// </summary>
		/// <param name="device">Устройство</param>
		/// <returns></returns>
		protected bool SettingsExists(Guid device)
		{
			// True only when the shell returns a non-null sequence that has at least one element.
			var inspectedObjects = _shell.GetInspectedObjects(device);
			return inspectedObjects != null
				&& inspectedObjects.Any();
		}

		/// <summary>
		/// Получить текущие наработки
		/// </summary>
		/// <param name="device">Устройство</param>
		/// <returns></returns>
		public Dictionary<string, double> GetCurrentValues(Guid device) 
		{
			// Every failed check returns this same empty dictionary, so callers cannot tell which
			// check failed.
			var values = new Dictionary<string, double>();

			#region Проверка данных
			if (_shell == null) 
				return values;

			var settings = GetSettings(_shell);
			if (settings == null || !settings.Enabled)
				return values;

			if (!SettingsExists(device)) 
				return values;

			// Uses _tc, so Initialize must have been called first.
			var mileages = _tc.GetFullPrmMileages(device, CancellationToken.None);
			if (mileages == null)
				return values;
			#endregion

			var baseDt = mileages.Start;
			var prms = mileages.Mileages;
			for (int i = 0; i < prms.Length; ++i)
			{
				var data = prms[i];
                // A recorded value is turned into a total by CalcTotalValue, with a null value
                // passed as 0. The actual-motohour entry is instead computed from the record's
                // start date and converted to hours. If two entries share a name, the later one
                // overwrites the earlier.
                if (data.Name != TechControl.NameActualMh)
                {
                    values[data.Name] = _tc.CalcTotalValue(device, data.Name, data.Value.GetValueOrDefault());
                }
                else
                {
                    values[data.Name] = _tc.GetCurrentValueForDateTime(device, baseDt).TotalHours;
                }
			}

			return values;
		}

		public DateTime GetPredictableNextInspectionDateTime(Guid device)
		{
			// DateTime.MinValue stands for "no prediction available" on every early exit.
			if (_shell == null)
				return DateTime.MinValue;

			var settings = GetSettings(_shell);
			if (settings == null || !settings.Enabled)
				return DateTime.MinValue;

			if (!SettingsExists(device))
				return DateTime.MinValue;

			var predictions = _tc.GetPredictObjectDates(device);
			if (!predictions.Any())
				return DateTime.MinValue;

			// The earliest predicted date is returned; with predictions t1 and t2 where t2 is
			// earlier, the result is t2.
			return predictions.Min(i => i.Value);
		}

		public InspectionCalcStatus GetCalcStatus(Guid device)
		{
			// A device with no entry gives the default value of InspectionCalcStatus.
			_deviceCalcStatus.TryGetValue(device, out var status);
			return status;
		}
		public InspectionNotification GetNotification(Guid device)
		{
			return _tc.GetNotification(device);
		}

		/// <summary>
		/// A concurrent dictionary, so status reads here can overlap with updates from other
		/// threads.
		/// </summary>
		protected readonly ConcurrentDictionary<Guid, InspectionCalcStatus> _deviceCalcStatus = new ConcurrentDictionary<Guid, InspectionCalcStatus>();

		public event EventHandler MileagesUpdated;
		/// <summary>
		/// With no subscribers the null-conditional call does nothing.
		/// </summary>
		public void OnMileagesUpdated()
		{
			//уведомление о пересчёте пробегов
			MileagesUpdated?.Invoke(this, new EventArgs());
		}

		public virtual void Initialize(IZennoDor shellProvider)
		{
			// Creates the calculation engine that GetCurrentValues,
			// GetPredictableNextInspectionDateTime and GetNotification depend on.
			_tc = new TechControl(shellProvider);
		}

        #region NotImplemented
        #region IModule
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settings, List<string> outOfIntervalVariables, Guid alarmIdentifier)
		{
					// Always reports the settings as not valid and passes the given object back.
					return new SettingsValidateResult(false, settings);
		}

		void IAutoGRAPHModule.ImportSettings(ElementType type, string alarmName, Dictionary<string, string> variteNames, object sourceObject, object sourceViewObject, ref object objectToSet, ref object objectViewToSet, ref object sourceObjectSet, ref object sourceObjectViewSet, int agtVersion)
		{
		}

		void IAutoGRAPHModule.ImportSettings(ElementType element, string moduleN, Dictionary<string, Dictionary<string, ElementImportData>> alarmName, object sourceObject, object sourceViewObject, ref object settingsObject, ref object settingsViewObject, ref object sourceObjectSet, ref object sourceObjectViewSet, int agtVersion)
		{
		}

		IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid objectId)
		{
			// Produces an empty sequence.
			yield break;
		}
        #endregion
        #endregion
    }
}
