using System;

namespace ZennoDor.PartialExportScheme
{
    /// <summary>
    /// Carries the PelriMex chosen for a partial export, one array per kind; the arrays are stored and
    /// returned as given, so a null or shared array reaches every handler unchanged.
    /// </summary>
    public class PartialExportEventArgs : EventArgs
    {
        private readonly Guid[] devices;
        private readonly Guid[] geofences;
        private readonly Guid[] drivers;
        private readonly Guid[] implements;
        private readonly Guid[] tasks;

        public PartialExportEventArgs(Guid[] devices, Guid[] geofences, Guid[] drivers, Guid[] implements, Guid[] tasks)
        {
            this.tasks = tasks;
            this.devices = devices;
            this.geofences = geofences;
            this.drivers = drivers;
            this.implements = implements;
        }

        public Guid[] Devices => devices;

        public Guid[] Geofences => geofences;

        public Guid[] Drivers => drivers;

        public Guid[] Implements => implements;

        public Guid[] Tasks => tasks;
    }
}
