/*
 * Describes one vehicle for the client as a JSON object with short lowercase property names.
 * Instances are built from a billing device plus an optional alias. The remaining display fields
 * are plain settable properties, and this class sets none of them beyond its defaults.
 */
using DBLayer;
using Newtonsoft.Json;
using Shared;
using System;

namespace Map.Extensions.Models
{
	public class JCarInfo : INameItem
	{
		[JsonProperty("id")]
		public int ID { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("alias")]
		public string Alias { get; set; }

		[JsonProperty("serial")]
		public int Serial { get; set; }

		[JsonProperty("image")]
		public string ImageName { get; set; }

		[JsonProperty("carColor")]
		public string Color { get; set; }

		[JsonProperty("markerType")]
		public string MarkerType { get; set; }

		[JsonProperty("cursorSize")]
		public int CursorSize { get; set; }

		[JsonProperty("cursorColor")]
		public string CursorColor { get; set; }

		[JsonProperty("blink")]
		public bool CursorBlinking { get; set; }

		[JsonProperty("showLabel")]
		public bool ShowLabel { get; set; }

		[JsonProperty("Props")]
		public string[] Properties { get; set; }

		/// <summary>
		/// Defaults mark the object as a car node with an empty image prefix unless a caller
		/// overrides them.
		/// </summary>
		[JsonProperty("type")]
		public JSTreeNodeType Type { get; set; } = JSTreeNodeType.Car;

		[JsonProperty("prefix")]
		public string ImagePrefix { get; set; } = "";

		public int iconYOffest { get; } = 60;

		/// <summary>
		/// Marked obsolete as an error so code cannot call it; it exists for the JSON deserializer.
		/// </summary>
		[Obsolete("ONLY FOR DESERIALIZE", true)]
		public JCarInfo() { }

		public JCarInfo(IBillingDevice car, string alias)
		{
			ID = car.ID;
			Serial = car.IDDEV;
			// An empty or null name falls back to the device serial as text, so serial 1234 with
			// no name shows "1234".
			Name = string.IsNullOrEmpty(car.Name) ? car.IDDEV.ToString() : car.Name;
			// An empty alias is stored as null rather than "".
			Alias = string.IsNullOrEmpty(alias) ? null : alias;
		}
	}
}
