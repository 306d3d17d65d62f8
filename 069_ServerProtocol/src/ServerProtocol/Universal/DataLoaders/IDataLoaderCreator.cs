using ServerProtocol.Structure;

namespace ServerProtocol.Universal.DataLoaders
{
    /// <summary>
    /// Makes the loader that reaches a server's API with the given credentials (012's, 036's and 040's
    /// callers pass a timeout of 30000 ms and -1).
    /// </summary>
    public interface IDataLoaderCreator
    {
        IDataLoader Create(IServer server, IUserCredentials userCredentials, int timeout, int limit);
    }
}
