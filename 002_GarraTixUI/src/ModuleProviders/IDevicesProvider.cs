/*
 * Reports connection state, data and photo folders and the current group or device, and accepts
 * source invalidation and reception signals.
 */
using Classes = GarraTix.Classes;

namespace GarraTix.UI.ModuleProviders
{
    public interface IDevicesProvider
    {
        bool IsConnected();

        string GetDataFolder();

        string GetPhotoFolder();

        System.Guid GetCurrentDSGroupOrDevice();

        void InvalidSources(SourceChangeType changeType);

        void Receiving();
    }
}
