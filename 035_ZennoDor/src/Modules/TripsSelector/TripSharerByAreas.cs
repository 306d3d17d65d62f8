/*
 * Defines trip-sharer settings classes built on TripSharerItem. Each subclass sets its own
 * TripSharerType in its constructors and adds the bounds it splits on: a date-time range, a time
 * of day, a day of week, month or year, a numeric condition, or areas and geofence nodes.
 * Constructors pass the shared description strings up the chain to CustomTripSharer. Base
 * constructors run first, so the type written by the most derived constructor is the one kept.
 * GetParams overrides start from the base set and add their own names, so one call returns every
 * parameter name a sharer uses.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using MsgPack.Serialization;
using Polenter.Serialization;

namespace ZennoDor.Modules.TripsSelector
{

    /// <summary>
    /// Adds optional minimum distance and duration thresholds and two cut parameter names to the
    /// base sharer.
    /// </summary>
    public class TripSharerItem: CustomTripSharer
    {
        public TripJoinTo joinTo { get; set; }

        public double? minDistance { get; set; }

        public TimeSpan? minDuration { get; set; }


        /// <summary>
        /// Presents minDuration as a nullable DateTime; the three attributes keep it out of
        /// MessagePack, Polenter and JSON output, so only minDuration is stored.
        /// </summary>
        [MessagePackIgnore]
        [ExcludeFromSerialization]
        [Newtonsoft.Json.JsonIgnore]
        public DateTime? durDateTime
        {
            get
            {
                // For example, a minDuration of 1:30 reads back as DateTime.MinValue plus 1 h 30
                // min, and no duration reads as null.
                return minDuration.HasValue ? DateTime.MinValue.Date.Add(minDuration.Value) : default;
            }
            set
            {
                // Only the time-of-day part of the value is kept and its date part is dropped;
                // null clears minDuration.
                if (value.HasValue)
                    minDuration = value.Value.TimeOfDay;
                else 
                    minDuration = default;
            }
        }

        public string startCutParameter { get; set; }

        public string endCutParameter { get; set; }



        public TripSharerItem() : base()
        { }

        public TripSharerItem(string lang, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc) : base(lang, individualDesc, translatedDesc, zhDesc, csDesc, azDesc)
        { }

        /// <summary>
        /// Collects the non-empty cut parameter names; because the result is a set, a name used for
        /// both start and end appears once. Overrides call this first and add to the result.
        /// </summary>
        public virtual HashSet<string> GetParams()
        {
            HashSet<string> ret = new HashSet<string>();
            if (!string.IsNullOrEmpty(startCutParameter)) ret.Add(startCutParameter);
            if (!string.IsNullOrEmpty(endCutParameter)) ret.Add(endCutParameter);
            return ret;
        }

    }

    /// <summary>
    /// Splits by an absolute date-time range whose ends are both nullable; includeEnd is stored as
    /// given and is false by default.
    /// </summary>
    public class TripSharerByDateTime : TripSharerItem
    {
        public DateTime? startDateTime { get; set; }

        public DateTime? endDateTime { get; set; }
        public bool includeEnd { get; set; }

        public ImplementTimeSpan implement;

        public TripSharerByDateTime()
        {
            type = TripSharerType.ByDateTime;
        }

        public TripSharerByDateTime(string lang, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc, DateTime? startDateTime, DateTime? endDateTime, bool includeEnd = false) : base(lang, individualDesc, translatedDesc, zhDesc, csDesc, azDesc)
        {
            type = TripSharerType.ByDateTime;
            this.startDateTime = startDateTime;
            this.endDateTime = endDateTime;
            this.includeEnd = includeEnd;
        }
    }


    /// <summary>
    /// Adds start and end months to the day-of-month bounds and, through its base classes, also
    /// carries start and end times of day.
    /// </summary>
    public sealed class TripSharerByDayOfYear : TripSharerByDayOfMonth
    {
        public int startMonth { get; set; }

        public int endMonth { get; set; }

        public TripSharerByDayOfYear() : base()
        {
            type = TripSharerType.ByDayOfYear;
            // The base constructors have already set the type twice, set both day fields to 1 and
            // set both time flags; this sets the final type and puts month 1, day 1 at both ends.
            startMonth = endMonth = startDay = endDay = 1;
        }

        public TripSharerByDayOfYear(string lang, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc, int startMonth, int startDay, TimeSpan startTime, int endMonth, int endDay, TimeSpan endTime) : base(lang, individualDesc, translatedDesc, zhDesc, csDesc, azDesc,  startDay, startTime, endDay, endTime)
        {
            type = TripSharerType.ByDayOfYear;
            this.startMonth = startMonth;
            this.endMonth = endMonth;
        }

    }

    /// <summary>
    /// Adds start and end day numbers on top of the time-of-day bounds.
    /// </summary>
    public class TripSharerByDayOfMonth : TripSharerByTimeOfDay
    {
        public int startDay { get; set; }

        public int endDay { get; set; }

        public TripSharerByDayOfMonth() : base ()
        {
            type = TripSharerType.ByDayOfMonth;
            startDay = endDay = 1;
        }

        /// <summary>
        /// Always passes includeEnd as false to the base; it can only be changed afterwards through
        /// the property.
        /// </summary>
        public TripSharerByDayOfMonth(string lang, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc, int startDay, TimeSpan startTime, int endDay, TimeSpan endTime) : base(lang, individualDesc, translatedDesc, zhDesc, csDesc, azDesc,startTime, endTime, false)
        {
            type=TripSharerType.ByDayOfMonth;
            this.startDay = startDay;
            this.endDay = endDay;
        }

    }

    /// <summary>
    /// Uses the same time-of-day bounds, but the ends are days of the week; the parameterless
    /// constructor leaves both at DayOfWeek.Sunday, the enum's zero value.
    /// </summary>
    public sealed class TripSharerByDayOfWeek : TripSharerByTimeOfDay
    {
        public DayOfWeek startDay { get; set; }

        public DayOfWeek endDay { get; set; }

        public TripSharerByDayOfWeek() : base()
        {
            type = TripSharerType.ByDayOfWeek;
        }

        public TripSharerByDayOfWeek(string lang, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc, DayOfWeek startDay, TimeSpan startTime, DayOfWeek endDay, TimeSpan endTime) : base(lang, individualDesc, translatedDesc, zhDesc, csDesc, azDesc,startTime, endTime, false)
        {
            type = TripSharerType.ByDayOfWeek;
            this.startDay = startDay;
            this.endDay = endDay;
        }

    }


    /// <summary>
    /// Stores each bound as a TimeSpan plus a setStart or setEnd flag that marks whether that end
    /// is set. The startDateTime and endDateTime wrappers convert between that pair and a nullable
    /// DateTime.
    /// </summary>
    public class TripSharerByTimeOfDay : TripSharerItem
    {
        public TimeSpan startTime { get; set; }

        public TimeSpan endTime { get; set; }

        public bool includeEnd { get; set; }

        public bool setStart { get; set; }

        public bool setEnd { get; set; }

        [MessagePackIgnore]
        [ExcludeFromSerialization]
        [Newtonsoft.Json.JsonIgnore]
        public DateTime? startDateTime
        {
            get
            {
                // An end that is not set reads as null even when startTime holds a value.
                if (setStart)
                    return DateTime.MinValue.Date.Add(startTime);
                else
                    return default;
            }
            set
            {
                // Null clears the flag and resets the time to zero; a value keeps only its time of
                // day, so any date at 08:15 stores 08:15.
                setStart = value.HasValue;
                startTime = setStart ? value.Value.TimeOfDay : TimeSpan.Zero;
            }
        }

        [MessagePackIgnore]
        [ExcludeFromSerialization]
        [Newtonsoft.Json.JsonIgnore]
        public DateTime? endDateTime
        {
            get
            {
                if (setEnd)
                    return DateTime.MinValue.Date.Add(endTime);
                else
                    return default;
            }
            set
            {
                // Works like startDateTime: the flag follows whether a value was given, and only
                // the time of day is stored.
                setEnd = value.HasValue;
                endTime = setEnd ? value.Value.TimeOfDay : TimeSpan.Zero;
            }
        }

        public TripSharerByTimeOfDay():base()
        {
            type = TripSharerType.ByTimeOfDay;
            // Both ends start out as set, so a new instance reads as midnight to midnight rather
            // than null.
            setStart = setEnd = true;
        }

        public TripSharerByTimeOfDay(string lang, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc, TimeSpan startTime, TimeSpan endTime, bool includeEnd = false) : base(lang, individualDesc, translatedDesc, zhDesc, csDesc, azDesc)
        {
            type = TripSharerType.ByTimeOfDay;
            this.startTime = startTime;
            this.endTime = endTime;
            this.includeEnd = includeEnd;
            setStart = setEnd = true;
        }

    }

    /// <summary>
    /// Holds a parameter name, an operator and a number. The type is supplied by the caller rather
    /// than fixed, so one class covers several sharer types.
    /// </summary>
    public sealed class TripSharerByCondition : TripSharerItem
    {
        public string parameter { get; set; }

        public Operator oper { get; set; }

        public double value { get; set; }

        /// <summary>
        /// Without arguments the type is ByCondition; the other constructors take the type from the
        /// caller.
        /// </summary>
        public TripSharerByCondition() : base()
        {
            type = TripSharerType.ByCondition;
        }

        public TripSharerByCondition(TripSharerType type) : base()
        {
            this.type = type;
        }

        public TripSharerByCondition(TripSharerType type, string lang, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc, string parameter, Operator oper, double value) : base(lang, individualDesc, translatedDesc, zhDesc, csDesc, azDesc)
        {
            this.type = type;
            this.parameter = parameter;
            this.oper = oper;
            this.value = value;
        }

        public override HashSet<string> GetParams()
        {
            HashSet<string> ret = base.GetParams();
            if(!string.IsNullOrEmpty(parameter)) ret.Add(parameter);
            // ByDrivers and ByImplements add a fixed name even when parameter is empty. For
            // example, type ByDrivers with parameter "Speed" and no cut parameters gives {"Speed",
            // "Driver"}.
            if (type == TripSharerType.ByDrivers) ret.Add("Driver");
            if (type == TripSharerType.ByImplements) ret.Add("Implement");
            return ret;
        }
    }

    /// <summary>
    /// Holds how a trip relates to areas through condition, which the parameterless constructor
    /// sets to Inside.
    /// </summary>
    public class TripSharerByAreas : TripSharerItem
    {
        public GFShareCondition condition { get; set; }

        public bool emptyImplFiltr { get; set; }

        public TripSharerByAreas() : base()
        {
            type = TripSharerType.ByAreas;
            condition = GFShareCondition.Inside;
        }

        public TripSharerByAreas(string lang, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc, GFShareCondition condition) : base(lang, individualDesc, translatedDesc, zhDesc, csDesc, azDesc)
        {
            type = TripSharerType.ByAreas;
            this.condition = condition;
        }

    }

    /// <summary>
    /// Narrows the area sharer to one geofence node, given by nodeNo, gfNode and an optional
    /// gfType.
    /// </summary>
    public class TripSharerByGeoFence : TripSharerByAreas
    {
        public int nodeNo { get; set; }

        public Guid gfNode { get; set; }

        public int? gfType { get; set; }


        public TripSharerByGeoFence() : base()
        {
            type = TripSharerType.ByGeoFence;
            nodeNo = 1;
            // Sets condition again, although the base constructor has already set it to Inside.
            condition = GFShareCondition.Inside;
        }

        public TripSharerByGeoFence(string lang, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc, int nodeNo, Guid gfNode, int? gfType, GFShareCondition condition) : base(lang, individualDesc, translatedDesc, zhDesc, csDesc, azDesc, condition)
        {
            type = TripSharerType.ByGeoFence;
            this.nodeNo = nodeNo;
            this.gfNode = gfNode;
            this.gfType = gfType;
        }

        public override HashSet<string> GetParams()
        {
            HashSet<string> ret = base.GetParams();
            // Adds a name built from the node number on top of the cut parameters; for example,
            // nodeNo 2 gives "2GF".
            ret.Add(nodeNo.ToString() + "GF");
            return ret;
        }
    }

}
