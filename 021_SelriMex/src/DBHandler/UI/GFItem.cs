/*
 * A data record with no behaviour for one span of time. It holds the start and end times, the
 * park, move and total durations, distance, speed, first and last locations and the area. Some
 * fields carry CustomFilter attributes that give each one a name and an AddValueType.
 */
using System;
using GarraTix;
using GarraTix.Extenders;

namespace DBHandler.UI {
    public class GFItem {
        /// <summary>
        /// SD and ED share the attribute name "DateTime" and differ only in AddValueType: Start
        /// here, End on ED.
        /// </summary>
        [CustomFilter(AddValueType.Start, Name = "DateTime")]
        public DateTime SD;
        [CustomFilter(AddValueType.End, Name = "DateTime")]
        public DateTime ED;
        public TimeSpan ParkDuration;
        public TimeSpan MoveDuration;
        public TimeSpan TotalDuration;
        public double TotalDistance;
        public double MaxSpeed;

        [CustomFilter(AddValueType.None, Name = "AverageSpeed")]
        public double AvgSpeed;
        /// <summary>
        /// Each Location field and its string counterpart carry each other's field names in their
        /// attributes: __FirstLocation is named "FirstLocation", and FirstLocation is named
        /// "__FirstLocation".
        /// </summary>
        [CustomFilter(AddValueType.None, Name = "FirstLocation")]
        public Location __FirstLocation;
        [CustomFilter(AddValueType.None, Name = "LastLocation")] 
        public Location __LastLocation;
        [CustomFilter(AddValueType.None, Name = "__FirstLocation")]
        public string FirstLocation;
        [CustomFilter(AddValueType.None, Name = "__LastLocation")]
        public string LastLocation;
        
        public Guid GFID;
        public int AreaID;
        public string AreaName;
    }
}
