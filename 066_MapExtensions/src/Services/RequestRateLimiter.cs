using AutoGRAPH.Extensions;
using DBLayer.Interfaces;

namespace Map.Extensions.Services
{
    /// <summary>
    /// The request rate limit per user and IP. No limit is set anywhere in the project (no setting or system
    /// parameter names one), so every request may run. Registered by RegisterWebCommon; nothing calls it yet.
    /// </summary>
    public class RequestRateLimiter : IRequestRateLimiter
    {
        public bool CanExecute(IUserInfo user, string ip) => true;
    }
}
