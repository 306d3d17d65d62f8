using System.Collections.Generic;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// A task violation: its caption, the texts shown and reported, and the conditions that raise it.
    /// </summary>
    public class TaskViolationSettings
    {
        public string ViolationCaption { get; set; }

        public string ShellText { get; set; }

        public string ReportText { get; set; }

        public bool ImmediatelyToReport { get; set; }

        /// <summary>Whether the task ends at the violation.</summary>
        public bool BreakTaskOnViolation { get; set; }

        public TaskContainerSettings ConditionsList { get; set; }

        /// <summary>The names of the parameters the violation's conditions read.</summary>
        public List<string> GetUsedParamsList()
        {
            return ConditionsList?.GetUsedParamsList() ?? new List<string>();
        }
    }
}
