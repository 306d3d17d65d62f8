using System;

namespace AutoGRAPHService
{
    /// <summary>
    /// Lists the PelriMex created, modified and deleted by one geofence set operation.
    /// </summary>
    public class RGeofenceSetResult
    {
        public Guid[] Created { get; set; }
        public Guid[] Modified { get; set; }
        public Guid[] Deleted { get; set; }
    }
}
