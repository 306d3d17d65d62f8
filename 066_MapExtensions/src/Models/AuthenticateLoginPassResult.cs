/*
 * Result of a login/password check. It holds either an error message with a flag for showing the
 * full reason, or an organization ID with a two-factor flag.
 */
namespace Map.Extensions.Models
{
    public class AuthenticateLoginPassResult
    {
        public readonly string Error;
        public readonly int IDORG;
        public readonly bool ShowFullReason;
        public readonly bool Enabled2FA;

        /// <summary>
        /// Failure is decided by the Error text alone. A null or empty error counts as success.
        /// </summary>
        public bool HasError {  get { return !string.IsNullOrEmpty(Error); } }

        public AuthenticateLoginPassResult(string error, bool showFullReason)
        {
            Error = error;
            ShowFullReason = showFullReason;
        }

        public AuthenticateLoginPassResult(int idorg, bool enabled2FA)
        {
            IDORG = idorg;
            Enabled2FA = enabled2FA;
        }
    }
}
