/*
 * Server that checks whether a user can be added or replaced, answering with ReplacingItemError
 * flags.
 */
namespace ServerProtocol.Structure
{
    public interface IServerWithUsers : IServer
    {
        ReplacingItemError CanReplace(IUser oldUser, IUser newUser);
        ReplacingItemError CanAdd(IUser item);
    }
}
