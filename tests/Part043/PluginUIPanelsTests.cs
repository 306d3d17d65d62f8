using System;
using System.Reflection;
using TaskInfo;
using Xunit;

namespace Tests.Part043
{
    /// <summary>The UI half of the tasks editor's main form.</summary>
    public class PluginUIPanelsTests
    {
        static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        /// <summary>043: a task header shown in the editor is saved back as it was (dates and times joined, in UTC).</summary>
        [Fact]
        public void A_task_header_shown_in_the_tasks_editor_is_saved_back_unchanged()
        {
            using (var form = new AutoGRAPHTasksEditor.UI.ucMainForm())
            {
                var header = new TaskHeaderItem("route 7")
                {
                    description = "morning",
                    IsStrictOrderTask = true,
                    IsDeleteEndTime = true,
                    beginTime = new DateTime(2026, 3, 1, 6, 30, 0, DateTimeKind.Utc),
                    endTime = new DateTime(2026, 3, 2, 18, 45, 0, DateTimeKind.Utc)
                };

                Call(form, "ApplyToForm", header);
                var saved = (TaskHeaderItem)Call(form, "TaskHeaderItemCopyToinfo");

                Assert.Equal((header.name, header.description, true, false, true, header.beginTime, header.endTime),
                    (saved.name, saved.description, saved.IsStrictOrderTask, saved.IsStrictRouteLine, saved.IsDeleteEndTime, saved.beginTime, saved.endTime));
            }
        }
    }
}
