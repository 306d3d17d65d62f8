/*
 * Maps a map layer whose Parent is resolved through IDG. Childs is that relation's inverse, giving
 * a parent–child layer hierarchy.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using MsgPack.Serialization;

namespace DBLayer
{
	[Table("MapLayer")]
	public class DBMapLayer : BaseOrganizationItem
	{
		[ForeignKey("IDG")]
		[JsonIgnore]
		[MessagePackIgnore]
		public DBMapLayer Parent { get; set; }

		[InverseProperty("Parent")]
		[JsonIgnore]
		[MessagePackIgnore]
		public List<DBMapLayer> Childs { get; set; }
	}
}
