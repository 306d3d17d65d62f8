using ZennoDor.UI;
using ZennoDor.UI.Classes.AutoUpdater;
using GarraTix;

internal sealed partial class ShellUpdater
{
    /// <summary>
    /// The updater form's check (run on a worker): the release or beta catalogue, as the form's "CheckBeta" setting says;
    /// the source it was read from becomes the one the form installs from.
    /// </summary>
    internal UpdateContext? CheckAppVersionFiles()
    {
        bool beta = bool.TryParse(AppConfig.GetValue("CheckBeta"), out bool value) && value;
        UpdateContext? result = CheckUpdates(beta ? UpdateSourceUrl.GetBetaUrl() : UpdateSourceUrl.GetReleaseUrl(), out UpdaterBase? component);
        ActiveUpdateSource = component;
        return result;
    }
}
