using System;

using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Ending conditions for task Group commend
    /// </summary>
    public class TasksEndingSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions { get => new string[] { "Closing conditions for devices" }; }

        /// <summary>
        /// Waiting time for the end of the task until the control device 
        /// sends a Group command for closing time interval
        /// </summary>
        public TimeSpan? EndingTime { get; set; }

        /// <summary>
        /// Settings with ending condition all active devices and control device
        /// </summary>
        public TaskContainerSettings EndSettings { get; set; }

        public TasksEndingSettings()
        {
            EndSettings = new TaskContainerSettings();
        }
    }
}
