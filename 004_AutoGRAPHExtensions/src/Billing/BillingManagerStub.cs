using DBLayer;
using DBLayer.Interfaces;
using Shared;

namespace Billing
{
    /// <summary>
    /// Stand-in for the billing service (not to be had here): every organisation and device answers unpaid
    /// (Disabled), and so does every user.
    /// </summary>
    public class BillingManagerStub : IBillingManager
    {
        public BObjectState GetOrgState(int idOrg) => BObjectState.Disabled;

        public BObjectState GetDeviceState(IUserInfo currentUser, IBillingDevice device) => BObjectState.Disabled;

        public BUserResult ValidateUser(IUserInfo currentUser, string userHostAddress) => BUserResult.Disabled;
    }
}
