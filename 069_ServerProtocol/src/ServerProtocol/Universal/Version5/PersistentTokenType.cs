/*
 * Token kinds passed to IUserManager.CreatePersistentToken; Web is 0 and ReadOnlyWeb is 1.
 */
namespace ServerProtocol.Universal.Version5
{
	public enum PersistentTokenType
	{
		Web,
		ReadOnlyWeb
	}
}
