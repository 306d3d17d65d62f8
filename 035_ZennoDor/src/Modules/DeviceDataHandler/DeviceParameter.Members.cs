using GarraTix;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace ZennoDor.Modules.DeviceDataHandler
{
    // What the parameter's kind (list) says of it, and its expressions under the names the settings' checks read.
    public sealed partial class DeviceParameter
    {
        /// <summary>What the parameter's values depend on: the coordinates of each entry, the cross-section or the task.</summary>
        [MessagePackIgnore, JsonIgnore]
        public PrmDependency crdDependency =>
            list == DevPrmsType.crdDependTabPrm || list == DevPrmsType.depTripPrm ? PrmDependency.Dependent
            : list == DevPrmsType.tskIndepTabPrm ? PrmDependency.Task
            : PrmDependency.Independent;

        /// <summary>Computed for each entry (tabular) or once for a trip or the final row (linear).</summary>
        [MessagePackIgnore, JsonIgnore]
        public DevPrmsTabularType tableType =>
            list == DevPrmsType.indepTripPrm || list == DevPrmsType.depTripPrm ? DevPrmsTabularType.Linear : DevPrmsTabularType.Tabular;

        /// <summary>The expression of the value.</summary>
        [MessagePackIgnore, JsonIgnore]
        public string val => expression;

        /// <summary>The expression of the lower limit of the value (a modifiable parameter's).</summary>
        [MessagePackIgnore, JsonIgnore]
        public string minVal => (settings as ModifiableSettings)?.lMinimalValueExpression;

        /// <summary>The expression of the upper limit of the value (a modifiable parameter's).</summary>
        [MessagePackIgnore, JsonIgnore]
        public string maxVal => (settings as ModifiableSettings)?.lMaximalValueExpression;
    }
}
