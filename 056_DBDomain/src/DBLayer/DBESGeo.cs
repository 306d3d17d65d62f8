/*
 * Maps a named geographic point per Service. Lat and Lng are doubles kept through decimal
 * conversion, _Updated is a UTC timestamp, and Props is a free-form dictionary stored as JSON.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;
using Newtonsoft.Json;
using System.Collections.Generic;
using Shared;
using MsgPack.Serialization;

namespace DBLayer
{
	[Table("ESGeo")]
	public class DBESGeo : BaseUIDEntity, INameItem
	{
		public string Service { get; set; }

		public string Name { get; set; }

		[ConvertFromDecimal]
		public double Lat { get; set; }

		[ConvertFromDecimal]
		public double Lng { get; set; }

		[ConvertKind(DateTimeKind.Utc)]
		public DateTime _Updated { get; set; }

		[ConvertJson]
		public Dictionary<string, object> Props { get; set; }


	}
}
