/*
 * Maps a UserGeos row that links a user to a geo object through IDOBJECT.
 */
using MsgPack.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

namespace DBLayer
{
	[Table("UserGeos")]
	public class DBUserGeo : DBUserRestrictionObject
	{
		[ForeignKey("IDOBJECT"), MessagePackIgnore]
		public DBGeoObject Geo { get; set; }
	}
}
