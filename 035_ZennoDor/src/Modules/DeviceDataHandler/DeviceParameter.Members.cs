using System.Threading;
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

        /// <summary>The parameter holds an address (a location), which the final table looks up.</summary>
        [MessagePackIgnore, JsonIgnore]
        public DeviceParameterFlags flags => returnType == ReturnType.Location ? DeviceParameterFlags.IsAddressIndex : 0;

        private static int createdCount;

        /// <summary>The order in which the parameters were made.</summary>
        [MessagePackIgnore, JsonIgnore]
        public int creationIndex { get; } = Interlocked.Increment(ref createdCount);

        // The parameter's settings that the handler's lists and the settings' checks read, as the scheme stores them.

        /// <summary>The parameter's place in its list (a number).</summary>
        [MessagePackIgnore]
        public string order { get; set; } = "0";

        /// <summary>The parameter is computed.</summary>
        [MessagePackIgnore]
        public bool enabled { get; set; } = true;

        /// <summary>The parameter is computed from the device's data.</summary>
        [MessagePackIgnore]
        public bool fromDat { get; set; } = true;

        /// <summary>The parameter's values are saved to the database; forceToDB: listed for it whatever its use.</summary>
        [MessagePackIgnore]
        public bool saveDB { get; set; }

        [MessagePackIgnore]
        public bool forceToDB { get; set; }

        /// <summary>Whether the parameter is shown (not given: shown).</summary>
        [MessagePackIgnore]
        public bool? display { get; set; }

        /// <summary>The parameter heads a group of parameters, or belongs to one.</summary>
        [MessagePackIgnore]
        public bool isGroup { get; set; }

        [MessagePackIgnore]
        public bool isChild { get; set; }

        /// <summary>The expressions of the initial and final values of a trip or final field.</summary>
        [MessagePackIgnore]
        public string initial { get; set; }

        [MessagePackIgnore]
        public string final { get; set; }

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
