namespace ZennoDor.UI.Classes.Storage
{
    public partial class StorageHelper
    {
        // The folders of a scheme archive (ZipStorage): named as the data folders the program keeps the same items in
        // (GlobalSettings' schemes, devices, geofences, drivers, implements and tasks folders), and the trips' folder.
        public const string oldSchemesFolder = "Schemes";
        public const string olddevicesFolder = "Generics";
        public const string oldgeoFencesFolder = "Geofences";
        public const string olddriversFolder = "Drivers";
        public const string oldimplementsFolder = "Implements";
        public const string oldtasksFolder = "Tasks";
        public const string oldTripsFolder = "Trips";
    }
}
