using System;
using System.IO;
using TaskInfo;
using Xunit;

namespace Tests.Part042
{
    public class TaskHeaderTests
    {
        /// <summary>042: a task's header (.th beside the .kmz) written on save is read back by load, period in UTC.</summary>
        [Fact]
        public void A_saved_task_header_is_loaded_with_its_rules_and_period()
        {
            string path = Path.Combine(Path.GetTempPath(), "task-" + Guid.NewGuid().ToString("N") + ".th");
            try
            {
                var header = new TaskHeaderItem("Route 7")
                {
                    description = "morning",
                    IsStrictOrderTask = true,
                    beginTime = new DateTime(2024, 3, 1, 6, 0, 0, DateTimeKind.Utc),
                    endTime = new DateTime(2024, 3, 1, 14, 30, 0, DateTimeKind.Utc),
                };
                Assert.True(TaskHeaderItem.Serialize(path, header));

                TaskHeaderItem loaded = TaskHeaderItem.DeSerialize(path);

                Assert.Equal("Route 7", loaded.name);
                Assert.True(loaded.IsStrictOrderTask);
                Assert.False(loaded.IsStrictRouteLine);
                Assert.Equal(header.endTime, loaded.endTime.ToUniversalTime());
                Assert.Null(TaskHeaderItem.DeSerialize(path + ".missing"));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
