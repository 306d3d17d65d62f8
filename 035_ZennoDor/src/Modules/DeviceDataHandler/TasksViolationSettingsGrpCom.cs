using System.Collections.Generic;

using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings for Groups commands "start" and "end" 
    /// </summary>
    public class TasksViolationSettingsGrpCom : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => new[] { "Task violations settings" };

        /// <summary>
        /// Violation settings list
        /// </summary>
        public List<TaskViolationSettings> ViolationSettings { get; set; }

        public TasksViolationSettingsGrpCom()
        {
            ViolationSettings = new List<TaskViolationSettings>();
        }
    }
}
