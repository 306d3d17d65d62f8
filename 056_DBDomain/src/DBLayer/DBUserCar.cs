/*
 * Maps a UserCars row that links a user to a car through IDOBJECT.
 */
using MsgPack.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

namespace DBLayer
{
	[Table("UserCars")]
	public class DBUserCar : DBUserRestrictionObject
	{
		[ForeignKey("IDOBJECT"), MessagePackIgnore]
		public DBCar Car { get; set; }
	}
}
