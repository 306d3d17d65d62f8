/*
 * Maps a command queued for one car. The command and its JSON-stored Params sit alongside a UTC
 * send time (DT), then a nullable Response time, ResponseText and ResponseStatus once the device
 * answers. Serial orders commands in a sequence, and IDBATCH optionally ties a command to a
 * DeviceCommandBatch.
 */
using System;
using GarraTix;
using EntityFramework.Extensions;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MsgPack.Serialization;

namespace DBLayer
{
	[Table("DeviceCommand")]
	public class DBDeviceCommand : BaseLoggableEntity
	{
		public int IDCAR { get; set; }

		public int Command { get; set; }

		public string CommandText { get; set; }

		[ConvertJson]
		public string[] Params { get; set; }

		[ConvertKind(DateTimeKind.Utc)]
		public DateTime DT { get; set; }

		[ConvertKind(DateTimeKind.Utc)]
		public DateTime? Response { get; set; }

		public string ResponseText { get; set; }

		public DCStatus ResponseStatus { get; set; }

		public int? IDUSER { get; set; }

		public int? QueryID { get; set; }

		[ForeignKey("IDCAR")]
		[JsonIgnore]
		[MessagePackIgnore]
		public DBCar Car { get; set; }

		/// <summary>
		/// Номер последовательности команд
		/// </summary>
		public int Serial { get; set; }

		public int? IDBATCH { get; set; }

		public int Timeout { get; set; }
	}
}
