using System.Collections.Generic;
using System.Linq;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Polenter.Serialization;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// One node of a task's conditions: a group whose children are joined by InnerOperator.
    /// </summary>
    public partial class TaskContainerSettings
    {
        public Operators InnerOperator { get; set; }

        public List<TaskContainerSettings> Childs { get; set; } = new List<TaskContainerSettings>();

        /// <summary>The children under the name the validator and the handler read them by.</summary>
        [MessagePackIgnore, JsonIgnore, ExcludeFromSerialization]
        public List<TaskContainerSettings> childList { get => Childs; set => Childs = value; }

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
