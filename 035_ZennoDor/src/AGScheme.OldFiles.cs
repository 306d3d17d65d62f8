using System.IO;
using ZennoDor.Classes;

namespace ZennoDor
{
    /// <summary>
    /// The files of a scheme kept in the legacy format (a file per store, named after the scheme): the scheme and its
    /// security and desktop in the scheme's folders (a legacy reader's scheme names its own), the elements in the
    /// program's folders of devices, geofences, drivers, implements and tasks. The endings of these names are hidden
    /// behind the program's string reader, so each is the reader's placeholder for the name.
    /// </summary>
    public partial class AGScheme
    {
        protected virtual string SchemesFolder => GlobalSettings.schemesFolder;

        protected virtual string DesktopsFolder => GlobalSettings.desktopsFolder;

        public string OldSchemeFileName => Path.Combine(SchemesFolder, Name + "." + Strings.Get(nameof(OldSchemeFileName)));

        public string OldSecurityFileName => Path.Combine(SchemesFolder, Name + "." + Strings.Get(nameof(OldSecurityFileName)));

        public string OldDesktopFileName => Path.Combine(DesktopsFolder, Name + "." + Strings.Get(nameof(OldDesktopFileName)));

        public string OldDevicesFileName => Path.Combine(GlobalSettings.olddevicesFolder, Name + "." + Strings.Get(nameof(OldDevicesFileName)));

        public string OldGeoFencesFileName => Path.Combine(GlobalSettings.oldgeoFencesFolder, Name + "." + Strings.Get(nameof(OldGeoFencesFileName)));

        public string OldDriversFileName => Path.Combine(GlobalSettings.olddriversFolder, Name + "." + Strings.Get(nameof(OldDriversFileName)));

        public string OldImplementsFileName => Path.Combine(GlobalSettings.oldimplementsFolder, Name + "." + Strings.Get(nameof(OldImplementsFileName)));

        public string OldTasksFileName => Path.Combine(GlobalSettings.oldtasksFolder, Name + "." + Strings.Get(nameof(OldTasksFileName)));
    }
}
