using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ServerProtocol.Universal
{
	/// <summary>
	/// Serialized as the EnumMember strings, so the wire values must not be renamed.
	/// </summary>
	[JsonConverter(typeof (StringEnumConverter))]
	public enum PhotoLoadingStatus
	{
		[EnumMember(Value = "file_not_found")] NotFound,
		[EnumMember(Value = "shot_not_loaded")] NotLoaded,
		[EnumMember(Value = "shot_scheduled")] Scheduled,
		[EnumMember(Value = "shot_loading")] LoadingFromDevice,
		[EnumMember(Value = "shot_loaded")] OnServer,
		/// <summary>
		/// The wire value "ok" maps to LoadingFromServer, not to Loaded.
		/// </summary>
		[EnumMember(Value = "ok")] LoadingFromServer,
		/// <summary>
		/// Loaded has no EnumMember value, so it serializes under its member name.
		/// </summary>
		Loaded,
		// the states 012's photo tab shows a photo in: not yet asked for, coming from the server, saved, failed to be
		// found; being saved and paused (the tab's own)
		Before = NotLoaded,
		Downloading = LoadingFromServer,
		Completed = Loaded,
		Error = NotFound,
		Saving = Loaded + 1,
		Paused = Loaded + 2,
	}
}
