namespace ZennoDor.Classes
{
    public partial class GlobalSettings
    {
        /// <summary>The directory separator, as 036's sync, updater and extenders name it (DirectorySeparator).</summary>
        public static char DSC => DirectorySeparator;

        /// <summary>The scheme server's folders of schemes and maps, as FileSyncManager's file prefixes name them.</summary>
        public const string SYNCDIR = @"device-configs";
        public const string SYNCDIRMAPS = @"device-configs\maps";

        /// <summary>The scheme file's suffix (036's SchemeFileNameGenerator.SchemeFileSuffix).</summary>
        public const string SCHEMAEXT = ".xml";
    }
}
