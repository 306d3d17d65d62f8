/*
 * Maps a CacheStage row: a named binary blob tied to one CacheTrip through IDTRIP, with the trip
 * link kept out of serialized output.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using MsgPack.Serialization;

namespace DBLayer
{
	[Table("CacheStage")]
	public class DBCacheStage : BaseUIDEntity 
	{
		public int IDTRIP { get; set; }
		
		public string Name { get; set; } //VARCHAR(128) NOT NULL
		
		public byte[] Data { get; set; }

		[ForeignKey("IDTRIP")]
		[JsonIgnore]
		[MessagePackIgnore]
		public DBCacheTrip CacheTrip { get; set; }
	}
}
