/*
 * Shell-side access to device database modules: an array of authentication-result maps, device
 * access info, and source invalidation.
 */
using System.Collections.Generic;

namespace GarraTix.UI.ModuleProviders
{
    public interface IDeviceDataBaseProvider
    {
        Dictionary<HostEndPoint, ServerAuthenticateResult>[] GetAuthenticateResults();

        IDeviceAccessInfo[] GetDevAccessInfo();

        void InvalidSources(SourceChangeType changeType);
    }
}
