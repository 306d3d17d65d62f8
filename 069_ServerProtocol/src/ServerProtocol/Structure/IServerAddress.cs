using System;

namespace ServerProtocol.Structure
{
    /// <summary>
    /// Where a server is reached: a network address or a shared folder.
    /// </summary>
    public interface IServerAddress : ICloneable
    {
    }
}
