using DBLayer;
using DBLayer.Interfaces;
using Shared;

namespace Billing
{
    /// <summary>
    /// The billing state of an organisation and of a device as a user sees it (written from its callers in 004 and 066:
    /// an object is served only while its state is Active).
    /// </summary>
    public interface IBillingManager
    {
        BObjectState GetOrgState(int idOrg);

        BObjectState GetDeviceState(IUserInfo currentUser, IBillingDevice device);

        /// <summary>Whether the user may work now from that address (066's track checks it before the device).</summary>
        BUserResult ValidateUser(IUserInfo currentUser, string userHostAddress);
    }
}
