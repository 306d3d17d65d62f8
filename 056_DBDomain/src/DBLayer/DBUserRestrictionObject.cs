/*
 * Base for user rows that pair a user with one restricted object.
 */
namespace DBLayer
{
	public class DBUserRestrictionObject : BaseUIDEntity
	{
		public int IDUSER { get; set; }
		public int IDOBJECT { get; set; }
	}
}
