namespace ZennoDor.UI.Classes
{
    /// <summary>How an item of the scheme server's listing is taken in a route sync: a file, or a folder (a scheme
    /// kept a file per item, which the server sends zipped).</summary>
    public enum SyncCommand
    {
        FILE,
        DIR
    }

    public sealed partial class SyncFileItem
    {
        public SyncCommand SyncType { get; set; }

        /// <summary>The item's name on the server, with '/' between its folders.</summary>
        public string SyncItemUrl => ServerFullName?.Replace(ZennoDor.Classes.GlobalSettings.DSC, '/');
    }
}
