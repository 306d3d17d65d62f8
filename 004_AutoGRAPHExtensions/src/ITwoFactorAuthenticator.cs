/*
 * Two-step check: MakeTokenAndSend issues a token asynchronously for a request's host, agent and
 * IP, and VerifyTokenCode then checks that token against a user's code.
 */
using DBLayer;
using System.Threading.Tasks;
namespace AutoGRAPH.Extensions {
    public interface ITwoFactorAuthenticator {
        Task<TFAResult> MakeTokenAndSend(DBUser user, string host, string userAgent, string remoteIP);
        bool VerifyTokenCode(DBUser user, string token, string code);
    }
}
