using AutoGRAPH.Extensions;
using DBLayer;
using DryIoc;
using NLog;
using System;
using System.Threading.Tasks;

namespace Map.Extensions.Services
{
    /// <summary>
    /// The second login step by a code sent to the user (TwoFA_ViaPush sends it): the code is kept in the cache store under
    /// its token for the code's lifetime, and a token checks out once, with the code it was made with.
    /// </summary>
    internal abstract class TwoFA_ViaBase : ITwoFactorAuthenticator
    {
        protected const string LOG_GENERATE_CODE = "2FA: user {0}/{1} ({2}): token {3}, code {4}";
        protected const string LOG_SENDING = "2FA: user {0}/{1} ({2}): sending the code";
        protected const string LOG_SEND_RESULT = "2FA: user {0}/{1} ({2}): {3}";

        protected readonly IResolver resolver;
        protected readonly TimeSpan codeLifetime;
        protected readonly ICacheStore cacheStore;
        protected readonly ILogger logger = LogManager.GetCurrentClassLogger();

        protected TwoFA_ViaBase(IResolver resolver, TimeSpan codeLifetime)
        {
            this.resolver = resolver;
            this.codeLifetime = codeLifetime;
            cacheStore = resolver.Resolve<ICacheStore>();
        }

        /// <summary>Makes a token and its code, keeps them and sends the code; the token, or the error.</summary>
        public abstract Task<TFAResult> Generate(DBUser user, string host, string userAgent, string remoteIP);

        public Task<TFAResult> MakeTokenAndSend(DBUser user, string host, string userAgent, string remoteIP) => Generate(user, host, userAgent, remoteIP);

        public bool VerifyTokenCode(DBUser user, string token, string code)
        {
            if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(code) || cacheStore.Get<string>(token) != code)
                return false;
            cacheStore.Remove(token);
            return true;
        }
    }
}
