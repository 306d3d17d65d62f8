using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;

namespace DBLayer
{
	/// <summary>
	/// Binary cache per car and day; DataLength is stored separately from Data.
	/// </summary>
	[Table("CacheTab")]
	public class DBCacheTab : BaseUIDEntity 
	{
		public int IDCAR { get; set; }
		
		[ConvertKind(DateTimeKind.Utc)]
		public DateTime DT { get; set; } //DATETIME NOT NULL,			-- DD.MM
		
		public string Name { get; set; } //CHAR(7) NOT NULL,				-- ALLA или TABLE0
		
		public byte[] Data { get; set; }
		
		public int DataLength { get; set; }
	}
}
