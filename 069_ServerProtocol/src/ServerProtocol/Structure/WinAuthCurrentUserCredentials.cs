/*
 * Credentials for whoever runs the process. The NetworkCredential is the default network
 * credential captured at construction, and the username and domain are read lazily from the
 * current Windows identity name. No values are stored or serialized, so two instances in the same
 * session compare equal and a clone is simply a new instance. The current user's SID serves as the
 * encryption key.
 */
using System;
using System.Net;
using System.Security.Principal;
using Polenter.Serialization;
using ServerProtocol.Universal;
using Socks;

namespace ServerProtocol.Structure
{
    public class WinAuthCurrentUserCredentials : UserCredentialsBase
    {
        public const string str_CurrentWinUser = "(Current Windows user)";

        #region variables

        private readonly NetworkCredential _credentials;
        private string _username;
        private string _domain;

        #endregion

        public WinAuthCurrentUserCredentials()
        {
            // Captured once per instance, and GetNetworkCredential returns this same object every
            // time.
            _credentials = CredentialCache.DefaultNetworkCredentials;
        }

        #region properties

        [ExcludeFromSerialization]
        public override AuthenticationType AuthenticationType { get { return AuthenticationType.Windows; } }

        [ExcludeFromSerialization]
        public override string DisplayName
        {
            // For example "user1 [DOM] (Current Windows user)", with the domain in the case
            // Windows reports it.
            get { return string.Format("{0} [{1}] {2}", Username, Domain, "(Current Windows user)"); }
        }

        [ExcludeFromSerialization]
        public override string Username
        {
            get
            {
                if(_username != null)
                    return _username;

                string[] split = WindowsIdentity.GetCurrent().Name.Split(new[] { '\\' });
                _domain = split[0];
                _username = split[1];

                return _username;
            }
            // The value is ignored, because the name always comes from the Windows identity.
            set
            {
                // do nothing
            }
        }

        [ExcludeFromSerialization]
        public string Domain
        {
            get
            {
                if(_domain != null)
                    return _domain;

                string[] split = WindowsIdentity.GetCurrent().Name.Split(new[] { '\\' });
                _domain = split[0];
                _username = split[1];

                return _domain;
            }
            protected set
            {
                // do nothing
            }
        }

        #endregion

        protected override NetworkCredential GetNetworkCredential()
        {
            return _credentials;
        }

        public override string GetEncryptionKey()
        {
            // Can be null when the SID lookup fails.
            return GetWindowsUserSid();
        }

        public override string GetUsernameText()
        {
            return Domain + @"\" + Username;
        }

        #region object overrides

        public override bool Equals(object obj)
        {
            var userCredentials = obj as WinAuthCurrentUserCredentials;
            if(userCredentials == null)
                return false;

            // Both sides read the same current identity, so within one process any two instances
            // are equal.
            return Domain == userCredentials.Domain &&
                   Username == userCredentials.Username;
        }

        public override object Clone()
        {
            return new WinAuthCurrentUserCredentials();
        }

        #endregion
    }
}
