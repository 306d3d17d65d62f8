/*
 * Maps each billing user-result code to a localized account error message and falls back to the
 * enum member name for codes not listed.
 */
using Shared;

namespace AutoGRAPH.Extensions.Extenders
{
    public static class BillingMessageExtenders
    {
        public static string ToMessage(this BUserResult b)
        {
            // The default arm also covers values outside the declared members, which print as
            // numbers.
            return b switch
            {
                BUserResult.NotFound => Localizer.Account.UserNotFound,
                BUserResult.InvalidPassword => Localizer.Account.InvalidCredentials,
                BUserResult.Disabled => Localizer.Account.UserDisabled,
                BUserResult.OutOfTimeRange => Localizer.Account.ActivityPeriodError,
                BUserResult.CredentialsExpired => Localizer.Account.PasswordExpired,
                BUserResult.InvalidIPAddress => Localizer.Account.IPRestricted,
                BUserResult.InvalidAuthentication => Localizer.Account.ConnectionFailed,
                BUserResult.InvalidAccountType => Localizer.Account.InvalidAuthType,
                _ => b.ToString()
            };
        }
    }
}
