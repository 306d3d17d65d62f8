using GarraTix;
using MsgPack.Serialization;
using System;

namespace ZennoDor.Modules.PropertiesRegistry
{
	/// <summary>
	/// Настройки доступные для редактирования
	/// </summary>
	public class ModComSettings : IAutoGRAPHSettings
	{
		#region Public fields
		/// <summary>
		/// Имя свойства устройства - может отличаться от GeoFencesRegistry
		/// </summary>
		public const string identificatorPropertyName = "Identifier";

		/// <summary>
		/// Имя свойства устройства - может отличаться от GeoFencesRegistry
		/// </summary>
		public const string implementPropertyName = "Implement";

		/// <summary>
		/// The name under which a device's unique number is asked for; it stands for <see cref="deviceNumberPropertyName"/>
		/// </summary>
		public const string serialNumberUnique = "serialNumberUnique";
		#endregion

		#region IAutoGRAPHSettings
		/// <summary>
		/// Each entry is a '|' separated path of three parts; the second ends with an empty part.
		/// </summary>
		string[] IAutoGRAPHSettings.Descriptions => new string[]{
			"Properties|Aliases, start and end time|work zones radiuses",
			"Properties|Descriptions and usings|"
		};
		#endregion

		/// <summary>
		/// Время начала рабочего дня при назначении новых геозон
		/// </summary>
		public TimeSpan defaultTimeStartProp { get; set; }

		/// <summary>
		/// Время окончания рабочего дня при назначении новых геозон
		/// </summary>
		public TimeSpan defaultTimeEndProp { get; set; }

		/// <summary>
		/// Параметры представления
		/// </summary>
		public PropertiesRegistrySettings PropertiesRegistrySettings { get; set; }

		#region PropertiesRegistry
		/// <summary>
		/// Используйте <see cref="identificatorPropertyName"/>
		/// </summary>
		[MessagePackIgnore()]
		[Obsolete("Use identifierPropertyName", true)]
		public string geoFenceNumberPropertyName { get; set; }

		/// <summary>
		/// The defaults below are used when a stored value does not set these names.
		/// </summary>
		public string deviceNumberPropertyName { get; set; } = "VehicleRegNumber";

		public string aliasPropertyName { get; set; } = "DisplayName";

		public string workZonePropertyName { get; set; } = "WorkZone";

		/// <summary>
		/// The names of the properties of sources, parsers, maps and device types whose type and value the group settings
		/// validator checks (the names themselves unless a stored value sets others).
		/// </summary>
		public string DeviceTypeProp { get; set; } = "DeviceType";
		public string OrderNameProp { get; set; } = "OrderName";
		public string InitScriptProp { get; set; } = "InitScript";
		public string GraphBuildingPeriodProp { get; set; } = "GraphBuildingPeriod";
		public string BinMapProp { get; set; } = "BinMap";
		public string GPSMapProp { get; set; } = "GPSMap";
		public string DataFileNameProp { get; set; } = "DataFileName";
		public string InternalDataFileNameProp { get; set; } = "InternalDataFileName";
		public string MinValueProp { get; set; } = "MinValue";
		public string MaxValueProp { get; set; } = "MaxValue";
		public string PowerVoltageProp { get; set; } = "PowerVoltage";
		public string MeasurementPeriodProp { get; set; } = "MeasurementPeriod";
		public string BatteryVoltageProp { get; set; } = "BatteryVoltage";
		public string MeasureLimitProp { get; set; } = "MeasureLimit";
		public string ChannelProp { get; set; } = "Channel";
		#endregion

		/// <summary>
		/// The name a property is shown and stored under in the current language (its caption, else the name itself).
		/// </summary>
		public string GetLocalizedName(string propertyName)
		{
			return PropertiesRegistrySettings.GetCaptionByName(propertyName, PropertiesRegistrySettings?.PropertiesSettings);
		}

		public ModComSettings()
		{
			// The property always starts null here, so every instance gets its own
			// PropertiesRegistrySettings and callers need not check for null.
			if(PropertiesRegistrySettings == null) PropertiesRegistrySettings = new PropertiesRegistrySettings();
		}
	}
}
