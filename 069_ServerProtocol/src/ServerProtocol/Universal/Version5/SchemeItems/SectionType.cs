using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
	[JsonConverter(typeof(StringEnumConverter))]
	public enum SectionType
	{
		/// <summary>
		/// The Unknown value is a whole phrase, not a key like the other members.
		/// </summary>
		[EnumMember(Value = "Type is unknown")]
		Unknown,
		[EnumMember(Value = "scheme")]
		Scheme,
		[EnumMember(Value = "security")]
		Security,
		[EnumMember(Value = "info")]
		Info,
		[EnumMember(Value = "device")]
		Device,
		[EnumMember(Value = "geofence")]
		GeoFence,
		[EnumMember(Value = "driver")]
		Driver,
		[EnumMember(Value = "implements")]
		Implements,
		[EnumMember(Value = "task")]
		Task,
		// the names 036's scheme store and sync give the same sections
		Devices = Device,
		GeoFences = GeoFence,
		Drivers = Driver,
		Tasks = Task,
		Implement = Implements,
		SecurityStore = Security,
		SchemeInfo = Info,
		// the names 036's scheme rights panel gives the scheme's three files and the geofences
		SchemeFile = Scheme,
		SecurityFile = Security,
		InfoFile = Info,
		Geofences = GeoFence,
		// the sections 036's scheme store and sync have beside these
		Groups = 100,
		Reports,
		Root,
		Reference,
		DriverTemplate,
		Plugins,
		Detela,
		Grafomat,
		Graflab,
		Korona,
		SchemeTemplates
	}
}
