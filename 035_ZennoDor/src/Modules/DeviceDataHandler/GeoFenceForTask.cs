using System;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// A geofence of a task's route with the time windows (from the task's start) for arriving
    /// and departing; an unset bound is not checked.
    /// </summary>
    public class GeoFenceForTask
    {
        public Guid GFGuid { get; set; }

        public TimeSpan? ArrivalAfter { get; set; }

        public TimeSpan? ArrivalBefore { get; set; }

        public TimeSpan? DepartureAfter { get; set; }

        public TimeSpan? DepartureBefore { get; set; }
    }
}
