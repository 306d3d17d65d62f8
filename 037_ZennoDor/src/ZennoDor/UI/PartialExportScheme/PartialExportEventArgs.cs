using System;

namespace ZennoDor.UI.PartialExportScheme
{
    /// <summary>
    /// Event data raised with an export; each array holds the pelrimex of one kind of item and is stored
    /// as passed, so null or empty arrays reach handlers unchanged.
    /// </summary>
    public class PartialExportEventArgs : EventArgs
    {
        public Guid[] Devices { get; }
        public Guid[] Geofences { get; }
        public Guid[] Drivers { get; }
        public Guid[] Implements { get; }
        public Guid[] Tasks { get; }

        public PartialExportEventArgs(Guid[] devices, Guid[] geofences, Guid[] drivers,
            Guid[] implements, Guid[] tasks)
        {
            Tasks = tasks;
            Devices = devices;
            Geofences = geofences;
            Drivers = drivers;
            Implements = implements;
        }
    }
}
