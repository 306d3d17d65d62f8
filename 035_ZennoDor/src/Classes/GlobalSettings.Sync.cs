namespace ZennoDor.Classes
{
    public partial class GlobalSettings
    {
        /// <summary>The separator of 036's sync, updater and extenders: the scheme server's file names and the code's
        /// paths use the Windows one (MONO_IOMAP maps such paths under Mono).</summary>
        public const char DSC = '\\';

        /// <summary>The scheme server's folders of schemes and maps, as FileSyncManager's file prefixes name them.</summary>
        public const string SYNCDIR = @"device-configs";
        public const string SYNCDIRMAPS = @"device-configs\maps";

        /// <summary>The scheme file's suffix (036's SchemeFileNameGenerator.SchemeFileSuffix).</summary>
        public const string SCHEMAEXT = ".xml";
    }
}
