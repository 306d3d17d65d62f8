namespace ZennoDor.Classes
{
    public partial class GlobalSettings
    {
        // The extensions of a device's data files in a trips folder (ZipStorage): recorded data, retranslated trips, JSON.
        public const string agdFileExt = ".agd";
        public const string tripFileExt = ".trip";
        public const string jsonFileExt = ".json";
    }
}
