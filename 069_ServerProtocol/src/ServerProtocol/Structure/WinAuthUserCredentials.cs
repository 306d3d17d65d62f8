/*
 * Domain credentials for a named Windows account. They reuse the basic username and saved/unsaved
 * password handling and add a domain, which goes into the NetworkCredential, the display name and
 * every equality check. The base constructor validates username and password before the domain is
 * checked here.
 */
using System;
using System.Net;
using Polenter.Serialization;
using ServerProtocol.Universal;

namespace ServerProtocol.Structure
{
    public class WinAuthUserCredentials : BasicUserCredentials
    {
        public WinAuthUserCredentials()
        {
        }

        public WinAuthUserCredentials(string username, string domain, string password, bool rememberPassword)
            : base(username, password, rememberPassword)
        {
            // Runs after the base constructor, so a blank username throws before the domain is
            // examined.
            if(string.IsNullOrWhiteSpace(domain))
                throw new ArgumentNullException("domain", string.Format("{0} can't be empty", "domain"));

            Domain = domain;
        }

        [ExcludeFromSerialization]
        public override AuthenticationType AuthenticationType { get { return AuthenticationType.Windows; } }

        /// <summary>
        /// For example "user1 [dom]"; the factory lowercases the domain before it reaches this
        /// class.
        /// </summary>
        [ExcludeFromSerialization]
        public override string DisplayName { get { return Username + " [" + Domain + "]"; } }

        protected override NetworkCredential GetNetworkCredential()
        {
            return new NetworkCredential(Username, Password, Domain);
        }

        /// <summary>
        /// The protected setter lets Clone and subclasses assign the domain; other code sets it
        /// through the constructor.
        /// </summary>
        public virtual string Domain { get; protected set; }

        public override string GetUsernameText()
        {
            return Domain + @"\" + Username;
        }

        public override bool Equals(object obj)
        {
            var userCredentials = obj as WinAuthUserCredentials;
            if(userCredentials == null)
                return false;

            return Username == userCredentials.Username &&
                   SavedPassword == userCredentials.SavedPassword &&
                   UnsavedPassword == userCredentials.UnsavedPassword &&
                   Domain == userCredentials.Domain;
        }

        public override object Clone()
        {
            // The protected Domain setter is reachable here because the object being built is of
            // this same type.
            return new WinAuthUserCredentials
            {
                Domain = Domain,
                Username = Username,
                SavedPassword = SavedPassword,
                UnsavedPassword = UnsavedPassword,
            };
        }

        public override bool EqualsWithoutUnsavedPassword(object obj)
        {
            // The base check covers username and saved password and accepts any
            // BasicUserCredentials, so the cast below adds the type and domain requirements.
            if(!base.EqualsWithoutUnsavedPassword(obj))
                return false;

            var userCredentials = obj as WinAuthUserCredentials;
            if(userCredentials == null)
                return false;

            return Domain == userCredentials.Domain;
        }
    }
}
