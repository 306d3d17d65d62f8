/// <summary>
/// The scheme store's log texts, the caption of a scheme stored without one, and the name of the alternate data stream
/// that keeps a scheme file's server information (QuantSchemeStorage)
/// </summary>
internal static class Constants
{
    internal const string UnnamedScheme = "Unnamed scheme";
    internal const string ServerInfo = "ServerInfo";
    internal const string TryingToLoadContentForScheme = "Trying to load the content of scheme ";
    internal const string TryingToOpenDesktopStore = "Trying to open the desktop store ";
    internal const string ReadingSchemeDesktopConfigError = "Error reading the scheme's desktop: ";
    internal const string UnabledToSaveSecurityAppId = "Unable to save the scheme's security application id";
    internal const string SchemeStoreContentItem = "Collecting the scheme's content items for {0}";
    internal const string SerializingRequest = "Serializing the scheme's content";
    internal const string SerializingFinished = "Serializing finished";
    internal const string SaveException = "Error saving the scheme: ";
    internal const string DesktopStoreSavedSuccessfully = "Desktop store saved: ";
    internal const string DesktopStoreSaveError = "Error saving the desktop store: ";
    // the header that names the item a route sync asks the scheme server for (SyncWithServer)
    internal const string SYNC_HTTP_HEADER = "sync-item";
    // the separator of the lists the properties registry's descriptions show (element kinds, property kinds)
    internal const string Comma = ", ";
}
