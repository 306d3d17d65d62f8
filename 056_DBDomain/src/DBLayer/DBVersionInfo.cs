/*
 * Maps the VersionInfo table, keyed by Version, with AppliedOn marked by ConvertKind for UTC.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;

namespace DBLayer
{
	[Table("VersionInfo")]
	public class DBVersionInfo
	{
		[Key]
		public long Version { get; set; }

		[ConvertKind(DateTimeKind.Utc)]
		public DateTime? AppliedOn { get; set; }

		public string Description { get; set; }

	}

}
