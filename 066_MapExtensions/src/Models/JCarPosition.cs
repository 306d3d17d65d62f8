/*
 * Builds a serializable position snapshot of one car from its final fields. It holds the state
 * colour, seconds since the chosen last time, rounded coordinates, course, speed, a local date
 * string, and the car's group names and IDs. The parameterless constructor is a compile error to
 * call from code and exists for deserializers.
 */
using System;
using System.Linq;
using GarraTix;
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using DBLayer;
using Newtonsoft.Json;


namespace Map.Extensions.Models
{
	public sealed class JCarPosition : JCarInfo
	{
		public double Lat { get; set; }
		
		public double Lng { get; set; }

		[JsonProperty("stc")]
		public string StateColor { get; set; }

		[JsonProperty("lastDTRaw")]
		public string LastDate { get; set; }

		public string[][] Info { get; set; }

		[JsonProperty("final")]
		public LastOnlineItem[] Final { get; set; }

		[JsonProperty("speed")]
		public double CurrentSpeed { get; set; }

		[JsonProperty("angle")]
		public int CurrentAngle { get; set; }

		[JsonProperty("ago")]
		public int AgoSeconds { get; set; }

		[JsonProperty("statuses")]
		public LastPositionStatus[] Statuses { get; set; }

		public string[] Groups { get; set; }

		public int[] GroupPelriMex { get; set; }

		[Obsolete("ONLY FOR DESERIALIZE", true)]
		public JCarPosition()
		{
		}

		public JCarPosition(SimpleObjectItem car, CarStateColorSettings carStates, NameItem[] groups,
			FinalFields final, bool useAnyDT, string alias, TimeSpan UTCOffset) : base(car, alias)
		{
			// useAnyDT chooses LastUDT over LastCrdUDT as the time that drives state, age and
			// date.
			var date = useAnyDT ? final.LastUDT : final.LastCrdUDT;
			var state = carStates.GetState(date);
			StateColor = carStates.GetColor(state);
			// A time later than now would give a negative age, so it is clamped to 0.
			AgoSeconds = (int)DateTime.UtcNow.Subtract(date).TotalSeconds;
			if (AgoSeconds < 0)
				AgoSeconds = 0;
			Lat = Math.Round(final.Coords.latitude, 7);
			Lng = Math.Round(final.Coords.longitude, 7);
			CurrentAngle = (int)final.Course;
			// A parked car, one with positive ParkTime, reports speed 0.
			CurrentSpeed = final.ParkTime > TimeSpan.Zero ? 0 : final.Speed;
			// The offset shifts the UTC time before the day is taken, so 23:30 UTC with +02:00 is
			// dated the next day.
			LastDate = date.Add(UTCOffset).ToString("yyyyMMdd");
			Groups = groups.Select(p => p.Name).ToArray();
			GroupPelriMex = groups.Select(p => p.ID).ToArray();
			// Always LastUDT, whatever useAnyDT chose; as an internal property it is not
			// serialized by Json.NET by default.
			lastUDT = final.LastUDT;
		}

		internal DateTime lastUDT { get; set; }
	}
}
