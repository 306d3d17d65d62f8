using GarraTix;
using System;
using System.Collections.Generic;

// The web service API's result types that ServiceAPIWrapper, IServiceAPIWrapper and ClassFactory
// fill and hand back; in no file, written from those callers (the members they set and read).
namespace AutoGRAPHService
{
    public enum ROnlineState { Stay, Move, Flight }

    public class ROnlineInfo
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public DateTime DT { get; set; }
        public ROnlineState State { get; set; }
        public double Speed { get; set; }
        public double Course { get; set; }
        public RPoint LastPosition { get; set; }
        public string Address { get; set; }
        public object LastCoords { get; set; }
        public DateTime? _LastCoords { get; set; }
        public object LastData { get; set; }
        public DateTime? _LastData { get; set; }
        public Dictionary<string, object> Final { get; set; }
    }

    public class RProperties
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public Dictionary<string, object> Properties { get; set; }
        public Dictionary<string, RPropType> PropertyTypes { get; set; }
    }

    public class RPropertyTareTable
    {
        public ApproximationType Approximation { get; set; }
        public bool DependsOnSupply { get; set; }
        public RPropertyTareTableItem[] Items { get; set; }
    }

    public class RPropertyTareTableItem
    {
        public double? Input { get; set; }
        public double? Output { get; set; }
        public double? Supply { get; set; }
    }

    public class RBaseParameterValue
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public string Format { get; set; }
        public ReturnType ReturnType { get; set; }
        public string Unit { get; set; }
        public AddValueType ValueType { get; set; }
    }

    public class RParameter : RBaseParameterValue
    {
        public string Alias { get; set; }
        public string GroupName { get; set; }
        public RParameterStatus[] Statuses { get; set; }
        public string Expression { get; set; }
        public int Color { get; set; }
    }

    public class RParameters
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public RParameter[] FinalParams { get; set; }
        public RParameter[] OnlineParams { get; set; }
        public RParameter[] TripsParams { get; set; }
        // EnumParameters: the device's current (final) parameters
        public DevPrmInfo[] Values { get; set; }
    }

    public class RTrackInfo
    {
        public int Index { get; set; }
        public DateTime[] DT { get; set; }
        public double[] Speed { get; set; }
        public double[] Lat { get; set; }
        public double[] Lng { get; set; }
        public RTrackInfoPhoto[] Photos { get; set; }
    }

    public class RTrackInfoPhoto
    {
        public int Index { get; set; }
        public string FileName { get; set; }
    }

    /// <summary>One device's trips over SD..ED; IsMain makes the other requests' devices its slaves.</summary>
    public class RTripRequest
    {
        public Guid ID { get; set; }
        public DateTime SD { get; set; }
        public DateTime ED { get; set; }
        public bool IsMain { get; set; }
        public int tripSplitterIndex { get; set; }
        public bool onlyTotal { get; set; }
        public Guid[] geofencePelriMex { get; set; }
        public Guid[] areaPelriMex { get; set; }
    }

    public class RTripArea
    {
        public byte ColorR { get; set; }
        public byte ColorG { get; set; }
        public byte ColorB { get; set; }
        public double[][][] Polygons { get; set; }
    }

    public class RTripStageItem
    {
        public int Index { get; set; }
        public DateTime _SD { get; set; }
        public DateTime _ED { get; set; }
        public object SD { get; set; }
        public object ED { get; set; }
        public RPoint StartPoint { get; set; }
        public RPoint EndPoint { get; set; }
        public int Status { get; set; }
        public Guid StatusID { get; set; }
        public Guid[] StatusPelriMex { get; set; }
        public string Caption { get; set; }
        public object[] Values { get; set; }
    }

    public class RTripStage
    {
        public string Name { get; set; }
        public string Alias { get; set; }
        public string[] Params { get; set; }
        public ReturnType[] ParamTypes { get; set; }
        public TotalValueType[] TotalTypes { get; set; }
        public RParameterStatus[] Statuses { get; set; }
        public RTripStageItem[] Items { get; set; }
        public Dictionary<string, object> Total { get; set; }
    }

    public class RTrip
    {
        public int Index { get; set; }
        public DateTime _SD { get; set; }
        public DateTime _ED { get; set; }
        public object SD { get; set; }
        public object ED { get; set; }
        public RPoint PointStart { get; set; }
        public RPoint PointEnd { get; set; }
        public RTripArea[] Areas { get; set; }
        public RTripStage[] Stages { get; set; }
        public Dictionary<string, object> Total { get; set; }
    }

    public class RTrips
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public string VRN { get; set; }
        public int Serial { get; set; }
        public DateTime SD { get; set; }
        public DateTime ED { get; set; }
        public TimeSpan processingTime { get; set; }
        public RTrip[] Trips { get; set; }
        public Dictionary<string, object> Total { get; set; }
        public RPoint LastPosition { get; set; }
        public object LastCoords { get; set; }
        public DateTime? _LastCoords { get; set; }
        public object LastData { get; set; }
        public DateTime? _LastData { get; set; }
    }

    public class RTripItem
    {
        public string Stage { get; set; }
        public string Caption { get; set; }
        public object DT { get; set; }
        public object Duration { get; set; }
        public int Status { get; set; }
        public Guid StatusID { get; set; }
        public int TripIndex { get; set; }
        public object[] Values { get; set; }
    }

    public class RTripItemContainer
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public RTripItem[] Items { get; set; }
        public string[] Params { get; set; }
        public ReturnType[] ParamTypes { get; set; }
    }

    public class RTripTableValues : RBaseParameterValue
    {
        public RParameterStatus[] Statuses { get; set; }
        public object[] Values { get; set; }
    }

    public class RTripTableItem
    {
        public int Index { get; set; }
        public DateTime SD { get; set; }
        public DateTime ED { get; set; }
        public RPoint PointStart { get; set; }
        public RPoint PointEnd { get; set; }
        public DateTime[] DT { get; set; }
        public RTripTableValues[] Values { get; set; }
    }

    public class RTripTables
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public int Serial { get; set; }
        public RTripTableItem[] Trips { get; set; }
    }

    public class RTaskGeofence
    {
        public Guid ID { get; set; }
        public TimeSpan? ArriveST { get; set; }
        public TimeSpan? ArriveET { get; set; }
        public TimeSpan? DepartureST { get; set; }
        public TimeSpan? DepartureET { get; set; }
    }

    public class RTask
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public bool StrictOrder { get; set; }
        public TimeSpan? GeofencesTime { get; set; }
        public RTaskGeofence[] Geofences { get; set; }
    }

    /// <summary>A device's tasks and the one current at the asked moment (none: CurrentTaskID null).</summary>
    public class RTaskInfo
    {
        public RTask[] AllTasks { get; set; }
        public Guid? CurrentTaskID { get; set; }
        public DateTime? CurrentTaskStart { get; set; }
        public DateTime? CurrentTaskEnd { get; set; }
    }

    /// <summary>A task to set on a device, and the time it is in force (none: open).</summary>
    public class RTaskInfoSet
    {
        public RTask Task { get; set; }
        public DateTime? Start { get; set; }
        public DateTime? End { get; set; }
    }

    public class RNote
    {
        public Guid UID { get; set; }
        public DateTime SD { get; set; }
        public DateTime ED { get; set; }
        public string Stage { get; set; }
        public string StageCaption { get; set; }
        public string Comment { get; set; }
        public string Image { get; set; }
        public RPoint Point { get; set; }
        public int Severity { get; set; }
        public int State { get; set; }
    }
}
