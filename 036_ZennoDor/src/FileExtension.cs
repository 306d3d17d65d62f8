// The file suffixes FileSyncManager picks the server's scheme files by.
internal static class FileExtension
{
    internal const string SCHEMA = ZennoDor.Classes.GlobalSettings.SCHEMAEXT;
}
