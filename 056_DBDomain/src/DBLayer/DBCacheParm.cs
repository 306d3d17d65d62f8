/*
 * Maps a CacheParm row, which holds only its key and a name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DBLayer
{
	[Table("CacheParm")]
	public class DBCacheParm : BaseUIDEntity 
	{
		public string Name { get; set; } //VARCHAR(128) NOT NULL,		-- N
	}
}
