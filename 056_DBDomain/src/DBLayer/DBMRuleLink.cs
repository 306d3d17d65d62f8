/*
 * Maps a link from a parent rule (IDP) to a child rule (IDCHILD), both in MRule, with a State
 * flag. ChildUID is not a column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using MsgPack.Serialization;

namespace DBLayer
{
	[Table("MRuleLink")]
	public class DBMRuleLink : BaseUIDEntity
	{
		public int IDP { get; set; }

		public int IDCHILD { get; set; }

		public bool State { get; set; }

		[NotMapped]
		[MessagePackIgnore]
		public Guid ChildUID { get; set; }

		[ForeignKey("IDP")]
		[JsonIgnore]
		[MessagePackIgnore]
		public DBMRule Rule { get; set; }

		[ForeignKey("IDCHILD")]
		[JsonIgnore]
		[MessagePackIgnore]
		public DBMRule RuleChild { get; set; }

	}
}
