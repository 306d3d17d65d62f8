/*
 * Sends a two-factor authentication code by push notification to a user's registered devices.
 * Generate resolves the database storage, reads the user's recent device tokens, creates a
 * token/code pair, caches the code under the token for the code lifetime and pushes the code to
 * those devices. The caller gets the token on success or a localized error message otherwise.
 */
using AutoGRAPH.Extensions;
using DBDomain;
using DBLayer;
using DryIoc;
using IxdeLin;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Map.Extensions.Services
{
    internal class TwoFA_ViaPush : TwoFA_ViaBase
    {
        internal TwoFA_ViaPush(IResolver resolver, TimeSpan codeLifetime) : base(resolver, codeLifetime)
        {
        }

        public override async Task<TFAResult> Generate(DBUser user, string host, string userAgent, string remoteIP)
        {
            var db = resolver.Resolve<DBStorage>();

            try
            {
                // Only the five most recently updated tokens are targeted.
                var tokens = db.UserTokens
                    .Where(p => p.IDUSER == user.ID)
                    .OrderByDescending(p => p._Updated)
                    .Take(5)
                    .Select(p => p.Token)
                    .ToArray();

                if (!(tokens.Any()))
                    return new TFAResult(null, Localizer.Users.NoUserDevicesFound);

                var pair = new RandomAuthenticationPair(6, 16);

                // The code is cached before sending, so it stays stored even when every push
                // fails.
                cacheStore.Set(pair.Token, pair.Code, codeLifetime);
                logger.Info(LOG_GENERATE_CODE, user.ID, user.Login, user.Enable2FA, pair.Token, "******");

                logger.Info(LOG_SENDING, user.ID, user.Login, user.Enable2FA);
                var pushResult = await new PushSenderGoogle("YOUR_GOOGLE_PUSH_SERVER_KEY", "YOUR_GOOGLE_FIREBASE_API_KEY")
                    .SendAsync(tokens, "AutoGRAPH Web", pair.Code);

                logger.Info(LOG_SEND_RESULT, user.ID, user.Login, user.Enable2FA, $"{pushResult.Count(p => p.Error == null)} message(s) success, " +
                    $"{pushResult.Count(p => p.Error != null)} message(s) failed");

                // Success needs the first error-free result to carry a message ID; otherwise the
                // message uses the first failed result's error text, which may be null.
                if (pushResult.FirstOrDefault(p => p.Error == null)?.MessageId == null)
                    return new TFAResult(null, string.Format(Localizer.Users.CantSendCode, pushResult.FirstOrDefault(p => p.Error != null)?.Error));

                return new TFAResult(pair.Token, null);
            }
            finally
            {
                db?.Dispose();
            }
        }
    }
}
