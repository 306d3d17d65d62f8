using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using GarraTix;
using Newtonsoft.Json;
using EntityFramework.Extensions;
using MsgPack.Serialization;

namespace DBLayer
{
	/// <summary>
	/// Cached trip for one car; Params lists the parameters the cached Data was built with.
	/// </summary>
	[Table("CacheTrip")]
	public class DBCacheTrip : DBCacheBase
	{
		public int IDCAR { get; set; }

		/// <summary>
		/// Stored as a JSON string; each element serializes with the short keys "n" and "avt".
		/// </summary>
		[ConvertJson]
		public CacheParam[] Params { get; set; }

		[ConvertKind(DateTimeKind.Utc)]
		public DateTime _Created { get; set; }

		public int DataLength { get; set; }
		
		public int DataLengthStages { get; set; }

		[ForeignKey("IDCAR")]
		[JsonIgnore]
		[MessagePackIgnore]
		public DBCar Car { get; set; }
	}

	public class CacheParam
	{
		[JsonProperty("n")]
		public string Name { get; set; }

		[JsonProperty("avt")]
		public AddValueType AddValueType { get; set; }
	}

	/// <summary>
	/// Shared time range and cut-off coordinates for cached trips and stage items; coordinates
	/// default to 0.0 in the database.
	/// </summary>
	public abstract class DBCacheBase : BaseUIDEntity
	{
		[ConvertKind(DateTimeKind.Utc)]
		public DateTime SD { get; set; } //DATETIME NOT NULL,						-- SD
		
		[ConvertKind(DateTimeKind.Utc)]
		public DateTime ED { get; set; } //DATETIME NOT NULL,						-- ED
		
		[ConvertFromDecimal]
		public double PStartLat { get; set; } //GUT NOT NULL default 0.0,	 -- P.Lat координаты отсечения
		
		[ConvertFromDecimal]
		public double PStartLng { get; set; } //GUT NOT NULL default 0.0,	 -- P.Lng координаты отсечения
		
		[ConvertFromDecimal]
		public double PEndLat { get; set; }//GUT NOT NULL default 0.0,	 -- P.Lat координаты отсечения
		
		[ConvertFromDecimal]
		public double PEndLng { get; set; } //GUT NOT NULL default 0.0,	 -- P.Lng координаты отсечения
		
		public byte[] Data { get; set; }


	}
}
