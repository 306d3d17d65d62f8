/*
 * Implements ISCAccessInfo; Authenticate ignores its arguments, sets IsAuthenticated to false and
 * returns 4, and only that private setter writes the flag.
 */
using GarraTix;

namespace RennoNo.UI.Module
{
    public sealed class SCAuthenticator : ISCAccessInfo
    {
        private bool _isAuthenticated;

        public bool IsAuthenticated
        {
            get => _isAuthenticated;
            private set => _isAuthenticated = value;
        }

        /// <summary>
        /// Explicit interface implementation, callable only through an ISCAccessInfo reference.
        /// </summary>
        int ISCAccessInfo.Authenticate(
            string provider,
            int port,
            string username,
            string password
        )
        {
            IsAuthenticated = false;
            return 4;
        }
    }
}
