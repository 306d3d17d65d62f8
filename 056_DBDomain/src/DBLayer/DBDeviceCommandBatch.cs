/*
 * Maps a named batch of device commands owned by IDC. Its whole item list is stored as one JSON
 * value in Data. Each item repeats a command's fields, with Timeout nullable here though required
 * on DBDeviceCommand.
 */
using GarraTix;
using GarraTix.Extenders;
using EntityFramework.Extensions;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MsgPack.Serialization;

namespace DBLayer
{
	[Table("DeviceCommandBatch")]
	public class DBDeviceCommandBatch : BaseLoggableEntity
	{
		public int IDC { get; set; }

		public string Name { get; set; }

		[ConvertJson(true)]
		public DeviceCommandBatchData Data { get; set; }
	}

	public class DeviceCommandBatchData
	{
		public DeviceCommandBatchItem[] Items { get; set; }
	}

	public class DeviceCommandBatchItem
	{
		public int Command { get; set; }

		public string CommandText { get; set; }

		public string[] Params { get; set; }

		public int? Timeout { get; set; }
	}
}
