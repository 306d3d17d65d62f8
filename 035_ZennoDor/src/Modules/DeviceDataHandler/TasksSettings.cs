using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>The tasks of a group.</summary>
    public sealed class TasksSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => new[] { "Calculation|Tasks|tasks" };

        public List<TaskItem> TasksList { get; set; } = new List<TaskItem>();
    }
}
