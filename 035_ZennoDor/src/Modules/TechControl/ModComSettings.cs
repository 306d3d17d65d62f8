using System;
using GarraTix;

namespace ZennoDor.Modules.TechControl
{
	public sealed class ModComSettings : IAutoGRAPHSettings
	{
		string[] IAutoGRAPHSettings.Descriptions => new[] { "Vehicle control|Technical control settings|settings" };
		/// <summary>
		/// Активное состояние модуля
		/// </summary>
		public bool Enabled { get; set; }

		/// <summary>
		/// Признак периодического обновления
		/// </summary>
		public bool PeriodicUpdate { get; set; }

		/// <summary>
		/// Периодичность обновления
		/// </summary>
		public TimeSpan UpdatePeriod { get; set; }

		/// <summary>
		/// Пробеги и часы
		/// </summary>
		public InspectedObjectData[] InspectedObjects { get; set; }

		/// <summary>
		/// Опции
		/// </summary>
		public ModComSettings() 
		{
			PeriodicUpdate = false;
			UpdatePeriod = new TimeSpan(1, 0, 0);
		}
	}
}
