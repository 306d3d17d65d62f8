/*
 * Lets callers set the online indicator's text, hint, visibility and panel position.
 */
namespace GarraTix.UI.ModuleProviders
{
    public interface IDeviceDataHandlerProvider
    {
        void SetOnlineText(string text, string hint);

        void SetOnlineVisible(bool visible);

        void SetOnlinePosition(int pos);
    }
}
