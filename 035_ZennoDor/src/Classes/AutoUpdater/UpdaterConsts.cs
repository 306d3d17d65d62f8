/*
 * Holds auto-updater constants: four numbered updater states (search, find, download, install),
 * three settings key strings for last-check and last-server-release values, and a list of package
 * names named NotAllowed_AppPackages.
 */
namespace ZennoDor.Classes.AutoUpdater
{
    public class UpdaterConsts
    {
        internal const int UpdaterState_SEARCH_FOR_UPDATES = 1;
        internal const int UpdaterState_FIND_UPDATES = 2;
        internal const int UpdaterState_DOWNLOAD_UPDATES = 3;
        internal const int UpdaterState_INSTALL_UPDATES = 4;

        internal static readonly string LAST_UPDATE_CHECK = "yandex.updater.lastchecked";
        internal static readonly string LAST_SERVER_RELEASE_DATE = "yandex.updater.lastserverreleasedate";
        internal static readonly string LAST_SERVER_QUIZ = "yandex.updater.lastserverrelease";
        internal static readonly string[] NotAllowed_AppPackages = { "Browser", "Yandex.Xbrowser", "Token" };

        public UpdaterConsts()
        {
        }
    }
}
