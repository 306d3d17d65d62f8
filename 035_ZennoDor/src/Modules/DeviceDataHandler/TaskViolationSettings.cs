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

        public TaskContainerSettings Conditions { get; set; }
    }
}
