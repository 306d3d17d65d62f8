/*
 * Turns a catalogue item and its online info into a tree node for the map. When final fields are
 * present, the constructor derives speed, last point, state and state colour, address and
 * location; otherwise it marks the node as having no data. It then picks the requested property
 * values for the item's UID. The results are an ordered Props array for output and a
 * PropsDictionary, left out of JSON, that the comparers read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using Map.Extensions.Extenders;
using Newtonsoft.Json;


namespace Map.Extensions.Models
{
	public sealed class JCarNode : JCarBase
	{
		public SimpleObjectItem Item { get; set; }

		public double LastSpeed { get; set; }

		[JsonProperty("stc")]
		public string StateColor { get; }

		[JsonIgnore]
		public readonly CarLAState State;

		public PNTExt LastPoint { get; set; }
		
		public string[] Props { get; set; }

		[JsonIgnore]
		public string ForceName;

		[JsonIgnore]
		public readonly Dictionary<string,string> PropsDictionary;
		
		internal readonly Location LastLocation;
		public int TSCount;

		public string LastAddr { get; set; } = "";
		public readonly bool restricted;
		public bool lastDataValid { get; set; }
		public string lastData { get; set; }

		public JCarNode(SimpleObjectItem from, CarStateColorSettings carStates, OnlineInfo oi, bool useAnyDT, bool restricted, Dictionary<Guid, Dictionary<string, string>> elementsProps, params string[] propNames) : base(oi)
		{
			Item = from;
			this.restricted = restricted;
			if (oi?.finalFields != null)
			{
				// An infinite speed is reported as 0.
				LastSpeed = double.IsInfinity(oi.finalFields.Speed) ? 0 : oi.finalFields.Speed;
				LastPoint = oi.finalFields.ToPNTExt(TimeSpan.Zero, useAnyDT);
				// With useAnyDT the state is judged from LastUDT, otherwise from LastCrdUDT.
				State = carStates.GetState(useAnyDT ? oi.finalFields.LastUDT : oi.finalFields.LastCrdUDT);
				StateColor = carStates.GetColor(State);
				// Restricted nodes never expose an address.
				LastAddr = restricted ? "" : oi.Addr;
				LastLocation = oi.finalFields.Location;
			}
			else
			{
				// Without final fields, LastSpeed stays 0 and LastPoint and LastLocation stay
				// null.
				StateColor = carStates.NoData;
				State = CarLAState.NoData;
			}

			// The base constructor sets only OnlineInfo, so statuses starts null and becomes an
			// empty array here.
			statuses = statuses ?? new LastPositionStatus[] {};
			var tuple = fillProperties(from.UID, elementsProps, propNames);
			Props = tuple.props;
			PropsDictionary = tuple.propsDictionary;
		}

		private (string[] props, Dictionary<string, string> propsDictionary) fillProperties(Guid itemUID, Dictionary<Guid, Dictionary<string, string>> props, params string[] propNames)
		{
			// With no entry for the item both results are empty, so Props then holds no slot for
			// each requested name.
			if (props == null ||  !props.TryGetValue(itemUID, out Dictionary<string, string> itemProps)){
				return (new string[] { }, new Dictionary<string, string>());
			}
			else
			{
				// Props keeps the order of propNames, and IfFound is given "" as the fallback for
				// a missing name. A repeated name makes ToDictionary throw.
				return (propNames.Select(p => itemProps.IfFound(p, o => o, "")).ToArray(), propNames.ToDictionary(p => p, p => itemProps.IfFound(p, o => o, "")));
			}
		}
	}
}
