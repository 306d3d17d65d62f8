/*
 * Wraps a ready-made token: instead of asking a server adapter for an access token, it hands back
 * the token given to its constructor, so no username, password or NetworkCredential is involved.
 * The same token is also the encryption key and the only basis of equality.
 */
using System;
using System.Net;
using Polenter.Serialization;
using ServerProtocol.Universal;

namespace ServerProtocol.Structure
{
    public class PersistentTokenCredentials : UserCredentialsBase
    {
        private readonly string _persistentToken ;

        public PersistentTokenCredentials(string persistentToken)
        {
            _persistentToken = persistentToken;
        }

        public override AuthenticationType AuthenticationType { get { return AuthenticationType.Basic; } }

        [ExcludeFromSerialization]
        public override string DisplayName { get { return "REST token"; } }

        [ExcludeFromSerialization]
        public override string Username
        {
            get { return null; }
            set { /*do nothing*/ }
        }

        #region overrides

        /// <summary>
        /// Overrides the base request, so GetToken never contacts the data loader; the base calls
        /// this only when its cached token is missing or near expiry.
        /// </summary>
        protected override AccessToken GetAccessToken(IDataLoader dataLoader)
        {
            return new AccessToken(_persistentToken);
        }

        protected override NetworkCredential GetNetworkCredential()
        {
            // GetToken does not reach this method, because the GetAccessToken override above does
            // not call it.
            throw new NotSupportedException();
        }

        public override string GetEncryptionKey()
        {
            return _persistentToken;
        }

        public override string GetUsernameText()
        {
            return string.Empty;
        }

        public override bool Equals(object obj)
        {
            var credentials = obj as PersistentTokenCredentials;
            if(credentials == null)
                return false;

            // Ordinal string comparison, so two instances with null tokens are equal.
            return credentials._persistentToken == _persistentToken;
        }

        public override object Clone()
        {
            return new PersistentTokenCredentials(_persistentToken);
        }

        #endregion
    }
}
