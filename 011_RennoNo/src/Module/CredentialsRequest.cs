/*
 * Bundles a server, the credentials for it and an error code. The server and error code are fixed
 * once constructed, the credentials can be replaced later, and Host shows the server address as
 * text.
 */
using ServerProtocol;
using ServerProtocol.Structure;

namespace RennoNo.Module
{
    public class CredentialsRequest
    {
        private ServerWithUsers m_Server;
        private IUserCredentials m_UserCredentials;
        private ServerErrorCode m_ErrorCode;

        public CredentialsRequest(ServerWithUsers server, IUserCredentials userCredentials, ServerErrorCode errorCode)
        {
            Server = server;
            UserCredentials = userCredentials;
            ErrorCode = errorCode;
        }
        
        /// <summary>
        /// Gives an empty string when Server is null, otherwise the text of the server's Address.
        /// </summary>
        public string Host => Server?.Address.ToString() ?? string.Empty;
        public ServerWithUsers Server
        {
            get { return m_Server; }
            private set { m_Server = value; }
        }
        public IUserCredentials UserCredentials
        {
            get { return m_UserCredentials; }
            // The only public setter, so a caller can put in credentials after the request exists.
            set { m_UserCredentials = value; }
        }
        public ServerErrorCode ErrorCode
        {
            get { return m_ErrorCode; }
            private set { m_ErrorCode = value; }
        }
    }
}
