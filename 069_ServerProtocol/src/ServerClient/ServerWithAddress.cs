/*
 * Extends ServerBase with an abstract network Address and forwards the timeout, or its default, to
 * the base.
 */
using ServerProtocol.Structure;

namespace ServerClient
{
    internal abstract class ServerWithAddress : ServerBase
    {
        public abstract NetServerAddress Address { get; }

        protected ServerWithAddress(int timeout) : base(timeout) {}
        protected ServerWithAddress() : base() { }
    }
}
