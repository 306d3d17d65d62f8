using System;
using System.Collections.Generic;
using System.Linq;
using Tacho;
using Tachograph;

namespace Map.Extensions
{
	/// <summary>A driver card as the tachograph files give it (JCardInfoItem shows it): its number, driver and last reading (UTC).</summary>
	public class DCardDriverItem
	{
		public string CardID { get; set; }
		public string DriverName { get; set; }
		public DateTime LastUpdated { get; set; }
	}

	/// <summary>A vehicle's period with one driver (JCarHistoryItem shows it): its days, the driver and the odometer at both ends.</summary>
	public class DVehicleHistoryItem
	{
		public DateTime SD { get; set; }
		public DateTime ED { get; set; }
		public string DriverName { get; set; }
		public int OdometerFrom { get; set; }
		public int OdometerTo { get; set; }
	}

	/// <summary>A period of a card with or without data (JCarDataPresencePeriodItem shows it).</summary>
	public class DCardDataPresencePeriod
	{
		public DateTime SD { get; set; }
		public DateTime ED { get; set; }
		public bool DataPresent { get; set; }
	}
}

namespace Map.Extensions.Models
{
	public static class DDDExtenders
	{
		/// <summary>The time of each of the four activities over the items (zero for one that does not occur).</summary>
		public static Dictionary<TA_ActivityType, TimeSpan> SumByStatus(this IEnumerable<CalculatedDriverActivityItem> items)
		{
			var result = new[] { TA_ActivityType.Rest, TA_ActivityType.Available, TA_ActivityType.Work, TA_ActivityType.Driving }.ToDictionary(p => p, p => TimeSpan.Zero);
			foreach (var item in items)
				result[item.Activity] += item.Duration;
			return result;
		}
	}
}
