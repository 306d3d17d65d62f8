using System.Collections.Generic;

namespace ZennoDor.Classes
{
    // The instance constructor, written from its fields' use: the five element stores, read through Devices, GeoFences,
    // Drivers, Implements and Tasks, and the list of installed modules, which ModuleConstructor.AddModule and the scheme
    // loading fill, and the progress status, which 036's window replaces with its own; none of them was made, so loading a scheme (003's converter) stopped on a null.
    public partial class GlobalSettings
    {
        public GlobalSettings()
        {
            devices = new Elements(this);
            geoFences = new Elements(this);
            drivers = new Elements(this);
            implements = new Elements(this);
            tasks = new Elements(this);
            installedModules = new List<InstalledModule>();
            progressBar = new GarraTix.ProgressStatusStub();
        }
    }
}
