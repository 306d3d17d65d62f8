using System.Collections.Generic;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// One node of a task's conditions: a group whose children are joined by InnerOperator.
    /// </summary>
    public class TaskContainerSettings
    {
        public Operators InnerOperator { get; set; }

        public List<TaskContainerSettings> Childs { get; set; } = new List<TaskContainerSettings>();

        public virtual Operators GetOperator()
        {
            return InnerOperator;
        }
    }
}
