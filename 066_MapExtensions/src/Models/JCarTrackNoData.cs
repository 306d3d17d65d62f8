/*
 * Builds the failure result returned when a vehicle has no track data, and defines the base that
 * every JSON result shares. That base has an ok flag and message, column and group data, and
 * optional flags for last-position-only and not-modified replies.
 */
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using Map.Extensions.Params;
using Newtonsoft.Json;
using Shared;
using System;

namespace Map.Extensions.Models
{
	public class JCarTrackNoData : JResultBase, INameItem
	{
		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("id")]
		public int ID { get; set; }

		[JsonProperty("sd")]
		public DateTime SD { get; set; }

		public string Date { get; set; }

		[Obsolete("ONLY FOR DESERIALIZE", true)]
		public JCarTrackNoData() { }

		public JCarTrackNoData(string msg, TrackParams from, TimeSpan UTCOffset) : base(false, msg)
		{
			// SD keeps the requested start as given, while Date shows it shifted by the offset, so
			// 23:00 with a +2h offset shows the next day.
			Date = (from.Period.SD + UTCOffset).ToShortDateString();
			SD = from.Period.SD;
			ID = from.Car.ID;
			Name = from.Car.Name;
			Groups = from.Groups;
		}
	}

	public abstract class JResultBase
	{
		public bool ok { get; set; }
		public string msg { get; set; }

		[JsonProperty("onlyLastPosition")]
		public bool OnlyLastPosition { get; set; }

		[JsonProperty("notModified")]
		public bool? NotModified { get; set; }
		public NameItem[] Groups { get; set; }
		public JUserColumns Columns { get; set; }
		
		[Obsolete("ONLY FOR SERIALIZATION", true)]
		public JResultBase() { }

		/// <summary>
		/// Derived results pass their success flag and message through here; the parameterless
		/// constructor is only for the serializer.
		/// </summary>
		protected JResultBase(bool ok, string msg)
		{
			this.ok = ok;
			this.msg = msg;
		}
	}
}
