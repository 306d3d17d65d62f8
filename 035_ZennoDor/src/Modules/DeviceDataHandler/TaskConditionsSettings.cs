using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// A leaf of a task's conditions: one parameter and what it must show. A geofence parameter is
    /// met in the geofence GFGuid (or, when not by name, by a geofence of type GFType) on arrival or
    /// on leaving; a sensor when on or off; a numeric parameter when its value compared with
    /// NumericOperator to NumericValue holds. IsSwitch takes only the moment of the change, and a
    /// duration (s) asks the state to last that long.
    /// </summary>
    public class TaskConditionsSettings : TaskContainerSettings
    {
        public string ParamName { get; set; }

        public bool GFByName { get; set; }
        public Guid GFGuid { get; set; }
        public int GFType { get; set; }
        public bool GFArrival { get; set; }
        public bool GFIsSwitch { get; set; }
        public int GFDuration { get; set; }

        public bool SensorIsOn { get; set; }
        public bool SensorIsSwitch { get; set; }
        public int SensorDuration { get; set; }

        public Operator NumericOperator { get; set; }
        public double NumericValue { get; set; }

        public override List<string> GetUsedParamsList()
        {
            return string.IsNullOrEmpty(ParamName) ? new List<string>() : new List<string> { ParamName };
        }

        /// <summary>
        /// For a geofence parameter among crdDepParameters: the geofence with -1, or (not by name)
        /// the group whose geofences of type GFType are meant, with GFType.
        /// </summary>
        public override List<Tuple<Guid, int>> GetUsedGeoFencesAndTypesList(DeviceParameter[] crdDepParameters)
        {
            var result = new List<Tuple<Guid, int>>();
            if (GFGuid == Guid.Empty || crdDepParameters == null)
                return result;
            if (crdDepParameters.Any(p => p.name == ParamName && (p.returnType == ReturnType.GeoFence || p.returnType == ReturnType.GeoFences)))
                result.Add(new Tuple<Guid, int>(GFGuid, GFByName ? -1 : GFType));
            return result;
        }
    }
}
