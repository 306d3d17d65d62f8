/*
 * Holds task-step settings: an optional body time, a strict-order flag and a geofence list, with a
 * fixed description exposed through the IAutoGRAPHSettings interface.
 */
using System;
using System.Collections.Generic;

using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public class TasksStepsSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IAutoGRAPHSettings reference;
        /// each read builds a new array.
        /// </summary>
        string[] IAutoGRAPHSettings.Descriptions => new[] { "Task steps settings" };

        public TimeSpan? BodyTime { get; set; }

        /// <summary>
        /// Check that steps are executed in strict order
        /// </summary>
        public bool StrictOrder { get; set; }

        public List<GeoFenceForTask> geoFencesList { get; set; }

        public TasksStepsSettings()
        {
            // The list starts empty rather than null.
            geoFencesList = new List<GeoFenceForTask>();
        }
    }
}
