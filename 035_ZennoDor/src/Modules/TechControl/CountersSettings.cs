/*
 * Holds the start date and three counter settings (distance, motohours, additional motohours), and
 * tells which counters are in use. A counter is in use only when it is enabled and its parameter
 * name is not null or empty. Enabled, GetUseParameter and the three CounterNName properties each
 * repeat this same test, so a change to the rule must be made in all of them.
 */
using System.Collections.Generic;
using GarraTix;
using System;

namespace ZennoDor.Modules.TechControl
{
	public sealed class CountersSettings : IAutoGRAPHSettings
	{
		/// <summary>
		/// A new array is built on every read of this property.
		/// </summary>
		string[] IAutoGRAPHSettings.Descriptions => new[] { "Tech control|Counters" };

		/// <summary>
		/// Начальная дата отсчёта пробега и наработки
		/// </summary>
		public DateTime? InitDT { get; set; }

		/// <summary>
		/// Флаг включённости
		/// </summary>
		public bool Enabled => CounterDistance.Enable && !string.IsNullOrEmpty(CounterDistance.ParameterName) ||
							CounterMotohour.Enable && !string.IsNullOrEmpty(CounterMotohour.ParameterName) ||
							CounterMotohourAdditional.Enable && !string.IsNullOrEmpty(CounterMotohourAdditional.ParameterName);

		/// <summary>
		/// Пробег
		/// </summary>
		public CounterSettings CounterDistance { get; set; }

		/// <summary>
		/// Моточасы
		/// </summary>
		public CounterSettings CounterMotohour { get; set; }

		/// <summary>
		/// Дополнительные моточасы
		/// </summary>
		public CounterSettings CounterMotohourAdditional { get; set; }

		/// <summary>
		/// ctor
		/// </summary>
		public CountersSettings() 
		{
			// Enabled, GetUseParameter and the name properties read these objects without null
			// checks, so all three must be created here.
			CounterDistance = new CounterSettings();
			CounterMotohour = new CounterSettings();
			CounterMotohourAdditional = new CounterSettings();

			InitDT = null;
		}

		/// <summary>
		/// Получить параметры для счётчиков
		/// </summary>
		/// <returns></returns>
		public HashSet<string> GetUseParameter()
		{
			// A set is used, so a name shared by several counters is kept once; e.g. distance and
			// motohour both using "P" give the set {"P"}.
			var prms = new HashSet<string>();
			if (CounterDistance.Enable && !string.IsNullOrEmpty(CounterDistance.ParameterName))
				prms.Add(CounterDistance.ParameterName);
			if (CounterMotohour.Enable && !string.IsNullOrEmpty(CounterMotohour.ParameterName))
				prms.Add(CounterMotohour.ParameterName);
			if (CounterMotohourAdditional.Enable && !string.IsNullOrEmpty(CounterMotohourAdditional.ParameterName))
				prms.Add(CounterMotohourAdditional.ParameterName);
			return prms;
		}

		/// <summary>
		/// Счётчик 1
		/// </summary>
		public string Counter1Name => CounterDistance.Enable && !string.IsNullOrEmpty(CounterDistance.ParameterName) ? CounterDistance.ParameterName : null;

		/// <summary>
		/// Счётчик 2
		/// </summary>
		public string Counter2Name => CounterMotohour.Enable && !string.IsNullOrEmpty(CounterMotohour.ParameterName) ? CounterMotohour.ParameterName : null;

		/// <summary>
		/// Счётчик 3
		/// </summary>
		public string Counter3Name => CounterMotohourAdditional.Enable && !string.IsNullOrEmpty(CounterMotohourAdditional.ParameterName) ? CounterMotohourAdditional.ParameterName : null;
	}
}
