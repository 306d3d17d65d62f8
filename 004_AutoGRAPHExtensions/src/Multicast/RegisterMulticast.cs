using BrariNo;
using DryIoc;

namespace AutoGRAPH.Extensions.Multicast
{
    public static class RegisterMulticast
    {
        /// <summary>
        /// The control-message broadcaster on the settings' multicast endpoint (the service starts and stops it);
        /// without an endpoint, the broadcaster that sends nowhere.
        /// </summary>
        public static IContainer UseMulticast(this IContainer c)
        {
            var endpoint = c.Resolve<ISystemSettings>().ResourceSettings.MulticastEndpoint;
            c.RegisterDelegate<IMessageBroadcaster>(r => endpoint == null
                ? new StubMessageBroadcaster()
                : new MulticastMessageBroadcaster(endpoint.Address, endpoint.Port), Reuse.Singleton);
            return c;
        }
    }
}
