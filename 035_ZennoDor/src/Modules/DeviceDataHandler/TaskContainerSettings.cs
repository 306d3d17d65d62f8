using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// One node of a task's conditions: a group of children, and the operator it is joined to the next one by.
    /// </summary>
    public partial class TaskContainerSettings
    {
        public Operators Operator { get; set; }

        public List<TaskContainerSettings> childList { get; set; } = new List<TaskContainerSettings>();

        public virtual Operators GetOperator()
        {
            return Operator;
        }

        /// <summary>The names of the parameters the conditions under this node read.</summary>
        public virtual List<string> GetUsedParamsList()
        {
            return (childList ?? new List<TaskContainerSettings>()).SelectMany(c => c.GetUsedParamsList()).Distinct().ToList();
        }
    }
}
