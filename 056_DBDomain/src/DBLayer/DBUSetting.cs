/*
 * Maps a row of the USetting table: one setting value of a given type for a user, optionally tied
 * to an organisation.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.IO.Compression;
using MsgPack.Serialization;
using Newtonsoft.Json;
using EntityFramework.Extensions;

namespace DBLayer
{
	[Table("USetting")]
	public class DBUSetting : BaseLoggableEntity
	{
		public SettingType IDT { get; set; }

		public int IDUSER { get; set; }

		public int? IDORG { get; set; }

		public string Value { get; set; }
	}
}
