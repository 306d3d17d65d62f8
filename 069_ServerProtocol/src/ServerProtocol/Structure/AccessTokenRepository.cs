namespace ServerProtocol.Structure
{
    /// <summary>
    /// The process's store of access tokens that the desktop program registers once and hands to the loader
    /// creator (012, 036, 040 make or take it). No caller reads or writes a token through it: each credentials
    /// object keeps and renews its own token (UserCredentialsBase), so it holds no members.
    /// </summary>
    public interface IAccessTokenRepository
    {
    }

    public class AccessTokenRepository : IAccessTokenRepository
    {
    }
}
