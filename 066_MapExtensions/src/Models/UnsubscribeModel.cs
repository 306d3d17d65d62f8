/*
 * Data shown when unsubscribing from a report schedule: identifier, organization, names, vehicle
 * list and message.
 */
using System;
using AG = Shared;
using GarraTix.Classes;
using DBLayer;
using Newtonsoft.Json;

namespace Map.Extensions.Models {
	public class UnsubscribeModel {
		/// <summary>
		/// Keeps the schedule entity out of JSON, so only the properties below are serialized.
		/// </summary>
		[JsonIgnore]
		public DBReportSchedule Item;

		public Guid ID { get; set; }
		public NameItem Org { get; set; }
		public string Name { get; set; }
		public string[] ReportNames { get; set; }
		public string CarList { get; set; }
		public string Message { get; set; }
	}
}
