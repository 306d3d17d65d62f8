using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// One node of a task's conditions: a group whose children are joined by InnerOperator.
    /// </summary>
    public partial class TaskContainerSettings
    {
        public Operators InnerOperator { get; set; }

        public List<TaskContainerSettings> Childs { get; set; } = new List<TaskContainerSettings>();

        public virtual Operators GetOperator()
        {
            return InnerOperator;
        }

        /// <summary>The names of the parameters the conditions under this node read.</summary>
        public virtual List<string> GetUsedParamsList()
        {
            return (Childs ?? new List<TaskContainerSettings>()).SelectMany(c => c.GetUsedParamsList()).Distinct().ToList();
        }
    }
}
