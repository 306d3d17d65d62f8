/*
 * Maps a row of the ExternalUserGroup table: a group identified by SID and Name, with an optional
 * role, a billing type, an owner, and UTC times for when it was added and last synced.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;

namespace DBLayer
{
	[Table("ExternalUserGroup")]
	public class DBExternalUserGroup : BaseUIDEntity
	{
		public string SID { get; set; }
		public string Name { get; set; }
		public int? IDROLE { get; set; }
		[ConvertKind(DateTimeKind.Utc)]
		public DateTime Added { get; set; }
		public BillingType BillingType { get; set; }

		[ConvertKind(DateTimeKind.Utc)]
		public DateTime? LastSync { get; set; }
		public string Owner { get; set; }

		public override string ToString() => $"[{ID}/{Name}]";
	}
}
