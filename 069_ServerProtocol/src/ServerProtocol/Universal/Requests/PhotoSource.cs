using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ServerProtocol.Universal.Requests
{
	/// <summary>
	/// The wire strings are "server", "devlocal" and "devremote".
	/// </summary>
	[JsonConverter(typeof (StringEnumConverter))]
	public enum PhotoSource
	{
		[EnumMember(Value = "server")]
		Server,
		[EnumMember(Value = "devlocal")]
		Local,
		[EnumMember(Value = "devremote")]
		Remote,
		// the source 012's photo tab of the program's camera parameters asks (no wire name is known: it is sent by its name)
		ProgramEqualCamera,
	}
}
