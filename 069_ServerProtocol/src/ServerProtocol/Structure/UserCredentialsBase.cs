using System;
using System.Net;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text.RegularExpressions;
using Polenter.Serialization;
using ServerClient;
using ServerProtocol.Universal;
using Socks;

namespace ServerProtocol.Structure
{
    public abstract class UserCredentialsBase : IUserCredentials
    {
        #region static

        #region fields

        private const string RE_NAME_DOMAIN = "Domain";
        private const string RE_NAME_USERNAME = "Username";

        #endregion

        #region RE

        // Pattern for winAuth name with domain
        private static readonly Regex[] RE_WIN_USER_NAME = 
        {
            // DOMAIN\Username
            new Regex(@"^(?<" + RE_NAME_DOMAIN + @">(?:\w|[-_.]){2,20})\\(?<" + RE_NAME_USERNAME + @">[\d\w]+)$", RegexOptions.Compiled),
        };

        #endregion

        #region public interface IUserCredentials
        
        public static IUserCredentials CreateUserCredentials(bool winAuthWithCurrentUser, string usernameWithDomain, string password, bool rememberPassword)
        {
            // When this flag is true the other arguments are ignored, including an empty name or
            // password.
            if(winAuthWithCurrentUser)
                return new WinAuthCurrentUserCredentials();

            if(string.IsNullOrWhiteSpace(usernameWithDomain))
                throw new ArgumentNullException("usernameWithDomain", string.Format("{0} can't be empty", "usernameWithDomain"));

            // Stricter than the BasicUserCredentials constructor, which accepts an empty password;
            // here an empty one throws.
            if(string.IsNullOrEmpty(password))
                throw new ArgumentNullException("password", string.Format("{0} can't be empty", "password"));

            string domain, username;
            bool hasDomain = HasDomain(usernameWithDomain, out username, out domain);

            return hasDomain
                ? (UserCredentialsBase)new WinAuthUserCredentials(username, domain.ToLower(), password, rememberPassword)
                : new BasicUserCredentials(usernameWithDomain, password,rememberPassword);
        }

        #endregion

        private static bool HasDomain(string usernameWithDomain, out string username, out string domain)
        {
            foreach(var re in RE_WIN_USER_NAME)
            {
                Match m = re.Match(usernameWithDomain);
                if(m.Success)
                {
                    username = m.Groups[RE_NAME_USERNAME].Value;
                    domain = m.Groups[RE_NAME_DOMAIN].Value;
                    return true;
                }
            }

            // Out parameters must be assigned on every path, so the no-match case sets both to
            // null.
            username = null;
            domain = null;
            return false;
        }

        #endregion

        #region variables

        /// <summary>
        /// Shared between GetToken calls on the same instance; the subclasses' Clone methods do not
        /// copy it, so a clone requests its own token.
        /// </summary>
        protected AccessToken AccessToken;

        #endregion

        #region interface IUserCredentials

        public abstract AuthenticationType AuthenticationType { get; }
        public abstract string DisplayName { get; }
        public abstract string Username { get; set; }

        #endregion

        #region implement interface IUserCredentials

        public string GetToken(IDataLoader dataLoader)        
        {
            // && binds before ||, so a null token always triggers a request. With ExpiresIn of -1
            // a cached token is never refreshed; otherwise it is replaced 30 seconds early. For
            // example, with ExpiresIn 3600 a new token is requested once more than 3570 seconds
            // have passed since StartTime.
            if(AccessToken == null || AccessToken.ExpiresIn != -1 && DateTime.Now > AccessToken.StartTime.AddSeconds(AccessToken.ExpiresIn - 30))
                AccessToken = GetAccessToken(dataLoader);

            return AccessToken.Token;
        }

        protected virtual AccessToken GetAccessToken(IDataLoader dataLoader)
        {
            var serverAdapter = dataLoader as ServerAdapter;
            if(!(dataLoader is ServerAdapter))
                throw new ArgumentException("dataLoader should be DataLoaderBase or its decedents", "dataLoader");

            // The subclass's NetworkCredential and its AuthenticationType go to the adapter
            // together.
            return serverAdapter.GetAccessToken(GetNetworkCredential(), AuthenticationType);
        }

        protected abstract NetworkCredential GetNetworkCredential();

        public abstract string GetEncryptionKey();

        public virtual bool EqualsWithoutUnsavedPassword(object obj)
        {
            return Equals(obj);
        }

        public abstract string GetUsernameText();

        #endregion

        #region static

        // Note, IDesiredWindowsUserIdProvider.GetSid() has worse performance and works a bit other way so it can't
        // be used in this place
        protected static string GetWindowsUserSid(){
            // Translates the current account name into a SecurityIdentifier and returns its string
            // form; any failure yields null, which Decrypt treats as an empty string.
            try
            {
                NTAccount acc = new NTAccount(WindowsIdentity.GetCurrent().Name);
                return acc.Translate(typeof(SecurityIdentifier)).ToString();
            }
            catch(Exception)
            {
                // Most likely Windows XP which doesn't have translaters. Fallback to trivial method
                return null;
            }
        }

        #endregion

        #region object implement

        public abstract override bool Equals(object obj);
        public abstract object Clone();
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
    }
}
