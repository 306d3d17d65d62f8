using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class TaskContainerSettings
    {
        /// <summary>
        /// The geofences the conditions under this node name: a geofence with -1, or a geofence group with the value
        /// of the coordinate-dependent parameter that picks the geofences in it.
        /// </summary>
        public virtual List<Tuple<Guid, int>> GetUsedGeoFencesAndTypesList(DeviceParameter[] crdDepParameters)
        {
            return (childList ?? new List<TaskContainerSettings>()).SelectMany(c => c.GetUsedGeoFencesAndTypesList(crdDepParameters)).Distinct().ToList();
        }
    }
}
