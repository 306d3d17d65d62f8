using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.PartialExportScheme
{
    /// <summary>
    /// Arguments for the export event
    /// </summary>
    public class PartialExportEventArgs : EventArgs
    {
        private readonly Guid[] devices;
        /// <summary>
        /// List of devices selected for export
        /// </summary>
        public Guid[] Devices
        {
            get { return devices; }
        }

        private readonly Guid[] geofences;
        /// <summary>
        /// List of geofences selected for export
        /// </summary>
        public Guid[] Geofences
        {
            get { return geofences; }
        }

        private readonly Guid[] drivers;
        /// <summary>
        /// List of drivers selected for export
        /// </summary>
        public Guid[] Drivers
        {
            get { return drivers; }
        }

        private readonly Guid[] implements;
        /// <summary>
        /// List of implements selected for export
        /// </summary>
        public Guid[] Implements
        {
            get { return implements; }
        }

        private readonly Guid[] tasks;
        /// <summary>
        /// List of tasks selected for export
        /// </summary>
        public Guid[] Tasks
        {
            get { return tasks; }
        }

        /// <summary>
        /// Initializes a new instance with the specified parameters
        /// </summary>
        /// <param name="devices">List of devices selected for export</param>
        /// <param name="geofences">List of geofences selected for export</param>
        /// <param name="drivers">List of drivers selected for export</param>
        /// <param name="implements">List of implements selected for export</param>
        /// <param name="tasks">List of tasks selected for export</param>
        public PartialExportEventArgs(Guid[] devices, Guid[] geofences, Guid[] drivers, Guid[] implements, Guid[] tasks)
        {
            this.tasks = tasks;
            this.drivers = drivers;
            this.devices = devices;
            this.implements = implements;
            this.geofences = geofences;
        }
    }
}
