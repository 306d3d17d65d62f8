/*
 * Builds a catalogue of additional parameter items and hands out the subset that belongs to a
 * given ParamGroupType. Each item pairs a label string from a CommonFields object with an
 * AdditionalParamType. The constructor fills one master list per instance, while static lists
 * shared by every instance record which types belong to each group. GetAdditionalParamByType
 * filters the master list through the group's static list, so its results keep the constructor's
 * order. GetAdditionalParamsEnumListByType hands back the static type list itself, and
 * GetLinkedAdditionalTypes reports the types tied to each Consump ratio type without needing an
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// An instance must be built before GetAdditionalParamByType can be used, because the items and
    /// their label text exist only in the instance. The two other methods are static and work from
    /// the type lists alone.
    /// </summary>
    public class AdditionalParamList
    {
        /// <summary>
        /// Filled once by the constructor and only read afterwards. Its insertion order is the
        /// order in which every GetAdditionalParamByType result comes out. Each AdditionalParamType
        /// is added here exactly once, so a group never receives two items for one type.
        /// </summary>
        private readonly List<AdditionalParamItem> additionalItems = new List<AdditionalParamItem>();

        /// <summary>
        /// Reads one str_ field of the CommonFields argument for each item, so a null argument
        /// fails at the first Add with a NullReferenceException. A type added to a group list below
        /// without a matching Add here is never returned by GetAdditionalParamByType, although
        /// GetAdditionalParamsEnumListByType still reports it.
        /// </summary>
        public AdditionalParamList(GarraTix.Localization.CommonFields f)
        {
            // GF_Count leads the GF_ block, so it is the first item in both InfoItem and GeoFence
            // results.
            additionalItems.Add(new AdditionalParamItem(f.str_GF_Count, AdditionalParamType.GF_Count));

            // Moving a line within this block changes the order of the items a caller receives,
            // but not which items it receives.
            additionalItems.Add(new AdditionalParamItem(f.str_GF_ON_dur, AdditionalParamType.GF_ON_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_OFF_dur, AdditionalParamType.GF_OFF_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_F_ON_time, AdditionalParamType.GF_F_ON_time));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_F_OFF_time, AdditionalParamType.GF_F_OFF_time));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_L_ON_time, AdditionalParamType.GF_L_ON_time));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_L_OFF_time, AdditionalParamType.GF_L_OFF_time));

            // Both of these types are in the two GF_ group lists. Their position here, not their
            // position in those lists, decides where they land in a result.
            additionalItems.Add(new AdditionalParamItem(f.str_GF_F_ON_L_OFF_dur, AdditionalParamType.GF_F_ON_L_OFF_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_F_OFF_L_ON_dur, AdditionalParamType.GF_F_OFF_L_ON_dur));

            // In a GF_ result the _dist items follow the _dur and _time items above, even though
            // the group lists interleave the two kinds.
            additionalItems.Add(new AdditionalParamItem(f.str_GF_ON_dist, AdditionalParamType.GF_ON_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_OFF_dist, AdditionalParamType.GF_OFF_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_F_ON_dist, AdditionalParamType.GF_F_ON_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_F_OFF_dist, AdditionalParamType.GF_F_OFF_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_L_ON_dist, AdditionalParamType.GF_L_ON_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_L_OFF_dist, AdditionalParamType.GF_L_OFF_dist));

            additionalItems.Add(new AdditionalParamItem(f.str_GF_F_ON_L_OFF_dist, AdditionalParamType.GF_F_ON_L_OFF_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_F_OFF_L_ON_dist, AdditionalParamType.GF_F_OFF_L_ON_dist));

            additionalItems.Add(new AdditionalParamItem(f.str_GF_Min_ON_dur, AdditionalParamType.GF_Min_ON_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_Min_OFF_dur, AdditionalParamType.GF_Min_OFF_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_Min_ON_dist, AdditionalParamType.GF_Min_ON_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_Min_OFF_dist, AdditionalParamType.GF_Min_OFF_dist));

            additionalItems.Add(new AdditionalParamItem(f.str_GF_Max_ON_dur, AdditionalParamType.GF_Max_ON_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_Max_OFF_dur, AdditionalParamType.GF_Max_OFF_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_Max_ON_dist, AdditionalParamType.GF_Max_ON_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_Max_OFF_dist, AdditionalParamType.GF_Max_OFF_dist));

            // Because of where it is added, GF_Mean_ON_dur comes out before GF_F_F_ON_dur,
            // although it sits near the end of both GF_ group lists.
            additionalItems.Add(new AdditionalParamItem(f.str_GF_Mean_ON_dur, AdditionalParamType.GF_Mean_ON_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_Mean_OFF_dur, AdditionalParamType.GF_Mean_OFF_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_Mean_ON_dist, AdditionalParamType.GF_Mean_ON_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_Mean_OFF_dist, AdditionalParamType.GF_Mean_OFF_dist));

            additionalItems.Add(new AdditionalParamItem(f.str_GF_F_F_ON_dur, AdditionalParamType.GF_F_F_ON_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_F_F_OFF_dur, AdditionalParamType.GF_F_F_OFF_dur));

            additionalItems.Add(new AdditionalParamItem(f.str_GF_L_ON_L_dur, AdditionalParamType.GF_L_ON_L_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_L_OFF_L_dur, AdditionalParamType.GF_L_OFF_L_dur));

            additionalItems.Add(new AdditionalParamItem(f.str_GF_F_F_ON_dist, AdditionalParamType.GF_F_F_ON_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_F_F_OFF_dist, AdditionalParamType.GF_F_F_OFF_dist));

            // GF_L_OFF_L_dist is second in InfoItemParams but is added here. In an InfoItem result
            // it therefore comes right after GF_L_ON_L_dist and just before GF_First_ID.
            additionalItems.Add(new AdditionalParamItem(f.str_GF_L_ON_L_dist, AdditionalParamType.GF_L_ON_L_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_L_OFF_L_dist, AdditionalParamType.GF_L_OFF_L_dist));

            // After the GF_First_ and GF_Last_ entries, the only further item in a GF_ group
            // result is Range, which is added in the plain block below. Range is the last item of
            // such a result.
            additionalItems.Add(new AdditionalParamItem(f.str_GF_First_ID, AdditionalParamType.GF_First_ID));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_Last_ID, AdditionalParamType.GF_Last_ID));

            additionalItems.Add(new AdditionalParamItem(f.str_GF_First_Addr, AdditionalParamType.GF_First_Addr));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_Last_Addr, AdditionalParamType.GF_Last_Addr));

            additionalItems.Add(new AdditionalParamItem(f.str_GF_First_Type, AdditionalParamType.GF_First_Type));
            additionalItems.Add(new AdditionalParamItem(f.str_GF_Last_Type, AdditionalParamType.GF_Last_Type));

            // SmallestGeoFence belongs only to tachoParamsAllDealer. Because it is added before
            // Count, it becomes the first item of a TachoDataSource result.
            additionalItems.Add(new AdditionalParamItem(f.str_SmallestGeoFence, AdditionalParamType.SmallestGeoFence));

            // Statistical results begin here in this order (Count, Min, Max, Mean, First, Last,
            // Diff), not in the First, Last, Max order used by the group lists.
            additionalItems.Add(new AdditionalParamItem(f.str_Count, AdditionalParamType.Count));
            additionalItems.Add(new AdditionalParamItem(f.str_Minimum, AdditionalParamType.Min));
            additionalItems.Add(new AdditionalParamItem(f.str_Maximum, AdditionalParamType.Max));
            additionalItems.Add(new AdditionalParamItem(f.str_Mean, AdditionalParamType.Mean));
            additionalItems.Add(new AdditionalParamItem(f.str_First, AdditionalParamType.First));
            additionalItems.Add(new AdditionalParamItem(f.str_Last, AdditionalParamType.Last));
            additionalItems.Add(new AdditionalParamItem(f.str_Diff, AdditionalParamType.Diff));

            // Range is in every group list except ProductionSensorItemParams. It comes out eighth
            // in a statistical result, ninth for TachoDataSource, and last for InfoItem and
            // GeoFence.
            additionalItems.Add(new AdditionalParamItem(f.str_Range, AdditionalParamType.Range));
            // Every type in this run is in StatisticalItemParams, statisticalParamsAllDealer and
            // tachoParamsAllDealer, so those results carry them in this order.
            additionalItems.Add(new AdditionalParamItem(f.str_ON_dur, AdditionalParamType.ON_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_OFF_dur, AdditionalParamType.OFF_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_F_ON_time, AdditionalParamType.F_ON_time));
            additionalItems.Add(new AdditionalParamItem(f.str_F_OFF_time, AdditionalParamType.F_OFF_time));
            additionalItems.Add(new AdditionalParamItem(f.str_L_ON_time, AdditionalParamType.L_ON_time));
            additionalItems.Add(new AdditionalParamItem(f.str_L_OFF_time, AdditionalParamType.L_OFF_time));
            additionalItems.Add(new AdditionalParamItem(f.str_F_ON_L_OFF_dur, AdditionalParamType.F_ON_L_OFF_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_F_OFF_L_ON_dur, AdditionalParamType.F_OFF_L_ON_dur));

            // All eight _dist types in this block belong to the statistical, ExtDeviceData and
            // TachoDataSource lists.
            additionalItems.Add(new AdditionalParamItem(f.str_ON_dist, AdditionalParamType.ON_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_OFF_dist, AdditionalParamType.OFF_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_F_ON_dist, AdditionalParamType.F_ON_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_F_OFF_dist, AdditionalParamType.F_OFF_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_L_ON_dist, AdditionalParamType.L_ON_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_L_OFF_dist, AdditionalParamType.L_OFF_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_F_ON_L_OFF_dist, AdditionalParamType.F_ON_L_OFF_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_F_OFF_L_ON_dist, AdditionalParamType.F_OFF_L_ON_dist));

            // All twelve types in the Min_, Max_ and Mean_ blocks are in the statistical,
            // ExtDeviceData and TachoDataSource lists.
            additionalItems.Add(new AdditionalParamItem(f.str_Min_ON_dur, AdditionalParamType.Min_ON_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_Min_OFF_dur, AdditionalParamType.Min_OFF_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_Min_ON_dist, AdditionalParamType.Min_ON_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_Min_OFF_dist, AdditionalParamType.Min_OFF_dist));

            additionalItems.Add(new AdditionalParamItem(f.str_Max_ON_dur, AdditionalParamType.Max_ON_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_Max_OFF_dur, AdditionalParamType.Max_OFF_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_Max_ON_dist, AdditionalParamType.Max_ON_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_Max_OFF_dist, AdditionalParamType.Max_OFF_dist));

            additionalItems.Add(new AdditionalParamItem(f.str_Mean_ON_dur, AdditionalParamType.Mean_ON_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_Mean_OFF_dur, AdditionalParamType.Mean_OFF_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_Mean_ON_dist, AdditionalParamType.Mean_ON_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_Mean_OFF_dist, AdditionalParamType.Mean_OFF_dist));

            additionalItems.Add(new AdditionalParamItem(f.str_F_F_ON_dur, AdditionalParamType.F_F_ON_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_F_F_OFF_dur, AdditionalParamType.F_F_OFF_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_L_ON_L_dur, AdditionalParamType.L_ON_L_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_L_OFF_L_dur, AdditionalParamType.L_OFF_L_dur));
            additionalItems.Add(new AdditionalParamItem(f.str_F_F_ON_dist, AdditionalParamType.F_F_ON_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_F_F_OFF_dist, AdditionalParamType.F_F_OFF_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_L_ON_L_dist, AdditionalParamType.L_ON_L_dist));
            additionalItems.Add(new AdditionalParamItem(f.str_L_OFF_L_dist, AdditionalParamType.L_OFF_L_dist));

            // The MH entries are returned for the statistical groups and ExtDeviceData, but not
            // for TachoDataSource or ProductionSensor, whose lists omit them.
            additionalItems.Add(new AdditionalParamItem(f.str_MH, AdditionalParamType.MH));
            additionalItems.Add(new AdditionalParamItem(f.str_MH_parks, AdditionalParamType.MH_parks));
            additionalItems.Add(new AdditionalParamItem(f.str_MH_move, AdditionalParamType.MH_move));

            // These Consump types plus the Tank_ pair make up the ProductionSensor result.
            // TachoDataSource gets the same Consump types but no Tank_ ones.
            additionalItems.Add(new AdditionalParamItem(f.str_Consump, AdditionalParamType.Consump));
            additionalItems.Add(new AdditionalParamItem(f.str_Consump_per100km, AdditionalParamType.Consump_per100km));
            additionalItems.Add(new AdditionalParamItem(f.str_Consump_perHour, AdditionalParamType.Consump_perHour));
            additionalItems.Add(new AdditionalParamItem(f.str_Consump_perMH, AdditionalParamType.Consump_perMH));

            additionalItems.Add(new AdditionalParamItem(f.str_Consump_parks, AdditionalParamType.Consump_parks));
            additionalItems.Add(new AdditionalParamItem(f.str_Consump_parks_perHour, AdditionalParamType.Consump_parks_perHour));
            additionalItems.Add(new AdditionalParamItem(f.str_Consump_parks_perMH, AdditionalParamType.Consump_parks_perMH));

            // The move variants mirror the top Consump block one for one. GetLinkedAdditionalTypes
            // ties each move ratio back to Consump_move.
            additionalItems.Add(new AdditionalParamItem(f.str_Consump_move, AdditionalParamType.Consump_move));
            additionalItems.Add(new AdditionalParamItem(f.str_Consump_move_per100km, AdditionalParamType.Consump_move_per100km));
            additionalItems.Add(new AdditionalParamItem(f.str_Consump_move_perHour, AdditionalParamType.Consump_move_perHour));
            additionalItems.Add(new AdditionalParamItem(f.str_Consump_move_perMH, AdditionalParamType.Consump_move_perMH));

            // Tank_spec and Tank_limit are the last two items and belong only to
            // ProductionSensorItemParams.
            additionalItems.Add(new AdditionalParamItem(f.str_Tank_spec, AdditionalParamType.Tank_spec));
            additionalItems.Add(new AdditionalParamItem(f.str_Tank_limit, AdditionalParamType.Tank_limit));
        }

        /// <summary>
        /// Holds only GF_ types plus Range. Its contents and order match GeoFenceItemParams entry
        /// for entry, but it is a separate list object, so editing one leaves the other group
        /// unchanged. Its order matters only to callers of GetAdditionalParamsEnumListByType,
        /// because GetAdditionalParamByType uses the master list's order.
        /// </summary>
        private static readonly List<AdditionalParamType> InfoItemParams = new List<AdditionalParamType>()
        { AdditionalParamType.GF_Count, 
            AdditionalParamType.GF_L_OFF_L_dist, 
            AdditionalParamType.GF_First_ID, 
            AdditionalParamType.GF_Last_ID, 
            AdditionalParamType.GF_First_Addr, 
            AdditionalParamType.GF_Last_Addr ,
            AdditionalParamType.GF_First_Type,
            AdditionalParamType.GF_Last_Type,
            AdditionalParamType.GF_ON_dur,
            AdditionalParamType.GF_OFF_dur,
            AdditionalParamType.GF_F_ON_time,
            AdditionalParamType.GF_F_OFF_time,
            AdditionalParamType.GF_L_ON_time,
            AdditionalParamType.GF_L_OFF_time,
            AdditionalParamType.GF_F_F_ON_dur,
            AdditionalParamType.GF_F_F_OFF_dur,
            AdditionalParamType.GF_L_ON_L_dur,
            AdditionalParamType.GF_L_OFF_L_dur,
            AdditionalParamType.GF_F_ON_L_OFF_dur,
            AdditionalParamType.GF_F_OFF_L_ON_dur,
            AdditionalParamType.GF_ON_dist,
            AdditionalParamType.GF_OFF_dist,
            AdditionalParamType.GF_Mean_ON_dist,
            AdditionalParamType.GF_Mean_OFF_dist,
            AdditionalParamType.GF_F_F_ON_dist,
            AdditionalParamType.GF_F_F_OFF_dist,
            AdditionalParamType.GF_Max_ON_dur,
            AdditionalParamType.GF_Max_OFF_dur,
            AdditionalParamType.GF_Max_ON_dist,
            AdditionalParamType.GF_Max_OFF_dist,
            AdditionalParamType.GF_Min_ON_dur,
            AdditionalParamType.GF_Min_OFF_dur,
            AdditionalParamType.GF_Min_ON_dist,
            AdditionalParamType.GF_Min_OFF_dist,
            AdditionalParamType.GF_F_ON_dist,
            AdditionalParamType.GF_F_OFF_dist,
            AdditionalParamType.GF_L_ON_dist,
            AdditionalParamType.GF_L_OFF_dist,
            AdditionalParamType.GF_L_ON_L_dist,
            AdditionalParamType.GF_F_OFF_L_ON_dist,
            AdditionalParamType.GF_Mean_ON_dur,
            AdditionalParamType.GF_Mean_OFF_dur,
            AdditionalParamType.Range};

        /// <summary>
        /// Every Consump type plus the two Tank_ types, thirteen in all, and the only group list
        /// with no Range. A ProductionSensor request yields thirteen items in constructor order,
        /// which here matches this list's order.
        /// </summary>
        private static readonly List<AdditionalParamType> ProductionSensorItemParams = new List<AdditionalParamType>()
        { AdditionalParamType.Consump,
            AdditionalParamType.Consump_per100km,
            AdditionalParamType.Consump_perHour,
            AdditionalParamType.Consump_perMH,
            AdditionalParamType.Consump_parks,
            AdditionalParamType.Consump_parks_perHour,
            AdditionalParamType.Consump_parks_perMH,
            AdditionalParamType.Consump_move,
            AdditionalParamType.Consump_move_per100km,
            AdditionalParamType.Consump_move_perHour,
            AdditionalParamType.Consump_move_perMH,
            AdditionalParamType.Tank_spec,
            AdditionalParamType.Tank_limit};

        /// <summary>
        /// Shared by TempSens, MhSensor, SensorsConverter, RpmSensor and AnyInventTable. A type
        /// listed more than once here still yields a single item from GetAdditionalParamByType,
        /// because the filter walks the master list and only tests membership.
        /// </summary>
        private static readonly List<AdditionalParamType> StatisticalItemParams = new List<AdditionalParamType>()
        {
            AdditionalParamType.First,
            AdditionalParamType.Last,
            AdditionalParamType.Max,
            AdditionalParamType.Min,
            AdditionalParamType.Mean,
            AdditionalParamType.Diff,
            AdditionalParamType.Count,
            AdditionalParamType.ON_dur,
            AdditionalParamType.OFF_dur,
            AdditionalParamType.F_ON_time,
            AdditionalParamType.F_OFF_time,
            AdditionalParamType.L_ON_time,
            AdditionalParamType.L_OFF_time,
            AdditionalParamType.F_F_OFF_dur,
            AdditionalParamType.L_ON_L_dur,
            AdditionalParamType.L_OFF_L_dur,
            AdditionalParamType.F_ON_L_OFF_dur,
            AdditionalParamType.F_OFF_L_ON_dur,
            AdditionalParamType.ON_dist,
            AdditionalParamType.OFF_dist,
            AdditionalParamType.Mean_ON_dur,
            AdditionalParamType.Max_ON_dur,
            AdditionalParamType.Min_ON_dur,
            AdditionalParamType.Mean_OFF_dur,
            AdditionalParamType.Min_OFF_dur,
            AdditionalParamType.Max_OFF_dur,
            AdditionalParamType.Mean_ON_dist,
            AdditionalParamType.Max_ON_dist,
            AdditionalParamType.Min_ON_dist,
            AdditionalParamType.Mean_OFF_dist,
            AdditionalParamType.Min_OFF_dist,
            AdditionalParamType.Max_OFF_dist,
            AdditionalParamType.F_F_ON_dist,
            AdditionalParamType.F_F_OFF_dist,
            AdditionalParamType.L_ON_L_dist,
            AdditionalParamType.L_OFF_L_dist,
            AdditionalParamType.F_ON_L_OFF_dist,
            AdditionalParamType.F_OFF_L_ON_dist,
            AdditionalParamType.OFF_dist,
            AdditionalParamType.F_ON_dist,
            AdditionalParamType.F_OFF_dist,
            AdditionalParamType.L_ON_dist,
            AdditionalParamType.L_OFF_dist,

            AdditionalParamType.MH,
            AdditionalParamType.MH_parks,
            AdditionalParamType.MH_move,
            AdditionalParamType.Range
        };

        /// <summary>
        /// Same entries as InfoItemParams, so a change meant for both groups has to be made in both
        /// lists.
        /// </summary>
        private static readonly List<AdditionalParamType> GeoFenceItemParams = new List<AdditionalParamType>()
        {
            AdditionalParamType.GF_Count,
            AdditionalParamType.GF_L_OFF_L_dist,
            AdditionalParamType.GF_First_ID,
            AdditionalParamType.GF_Last_ID,
            AdditionalParamType.GF_First_Addr,
            AdditionalParamType.GF_Last_Addr,
            AdditionalParamType.GF_First_Type,
            AdditionalParamType.GF_Last_Type,
            AdditionalParamType.GF_ON_dur,
            AdditionalParamType.GF_OFF_dur,
            AdditionalParamType.GF_F_ON_time,
            AdditionalParamType.GF_F_OFF_time,
            AdditionalParamType.GF_L_ON_time,
            AdditionalParamType.GF_L_OFF_time,
            AdditionalParamType.GF_F_F_ON_dur,
            AdditionalParamType.GF_F_F_OFF_dur,
            AdditionalParamType.GF_L_ON_L_dur,
            AdditionalParamType.GF_L_OFF_L_dur,
            AdditionalParamType.GF_F_ON_L_OFF_dur,
            AdditionalParamType.GF_F_OFF_L_ON_dur,
            AdditionalParamType.GF_ON_dist,
            AdditionalParamType.GF_OFF_dist,
            AdditionalParamType.GF_Mean_ON_dist,
            AdditionalParamType.GF_Mean_OFF_dist,
            AdditionalParamType.GF_F_F_ON_dist,
            AdditionalParamType.GF_F_F_OFF_dist,
            AdditionalParamType.GF_Max_ON_dur,
            AdditionalParamType.GF_Max_OFF_dur,
            AdditionalParamType.GF_Max_ON_dist,
            AdditionalParamType.GF_Max_OFF_dist,
            AdditionalParamType.GF_Min_ON_dur,
            AdditionalParamType.GF_Min_OFF_dur,
            AdditionalParamType.GF_Min_ON_dist,
            AdditionalParamType.GF_Min_OFF_dist,
            AdditionalParamType.GF_F_ON_dist,
            AdditionalParamType.GF_F_OFF_dist,
            AdditionalParamType.GF_L_ON_dist,
            AdditionalParamType.GF_L_OFF_dist,
            AdditionalParamType.GF_L_ON_L_dist,
            AdditionalParamType.GF_F_OFF_L_ON_dist,
            AdditionalParamType.GF_Mean_ON_dur,
            AdditionalParamType.GF_Mean_OFF_dur,
            AdditionalParamType.Range
        };

        /// <summary>
        /// Holds the same entries as StatisticalItemParams but as its own object, so ExtDeviceData
        /// can be changed apart from the five groups that share StatisticalItemParams.
        /// </summary>
        private static readonly List<AdditionalParamType> statisticalParamsAllDealer = new List<AdditionalParamType>()
            {
            AdditionalParamType.First,
            AdditionalParamType.Last,
            AdditionalParamType.Max,
            AdditionalParamType.Min,
            AdditionalParamType.Mean,
            AdditionalParamType.Diff,
            AdditionalParamType.Count,
            AdditionalParamType.ON_dur,
            AdditionalParamType.OFF_dur,
            AdditionalParamType.F_ON_time,
            AdditionalParamType.F_OFF_time,
            AdditionalParamType.L_ON_time,
            AdditionalParamType.L_OFF_time,
            AdditionalParamType.F_F_OFF_dur,
            AdditionalParamType.L_ON_L_dur,
            AdditionalParamType.L_OFF_L_dur,
            AdditionalParamType.F_ON_L_OFF_dur,
            AdditionalParamType.F_OFF_L_ON_dur,
            AdditionalParamType.ON_dist,
            AdditionalParamType.OFF_dist,
            AdditionalParamType.Mean_ON_dur,
            AdditionalParamType.Max_ON_dur,
            AdditionalParamType.Min_ON_dur,
            AdditionalParamType.Mean_OFF_dur,
            AdditionalParamType.Min_OFF_dur,
            AdditionalParamType.Max_OFF_dur,
            AdditionalParamType.Mean_ON_dist,
            AdditionalParamType.Max_ON_dist,
            AdditionalParamType.Min_ON_dist,
            AdditionalParamType.Mean_OFF_dist,
            AdditionalParamType.Min_OFF_dist,
            AdditionalParamType.Max_OFF_dist,
            AdditionalParamType.F_F_ON_dist,
            AdditionalParamType.F_F_OFF_dist,
            AdditionalParamType.L_ON_L_dist,
            AdditionalParamType.L_OFF_L_dist,
            AdditionalParamType.F_ON_L_OFF_dist,
            AdditionalParamType.F_OFF_L_ON_dist,
            AdditionalParamType.OFF_dist,
            AdditionalParamType.F_ON_dist,
            AdditionalParamType.F_OFF_dist,
            AdditionalParamType.L_ON_dist,
            AdditionalParamType.L_OFF_dist,

            AdditionalParamType.MH,
            AdditionalParamType.MH_parks,
            AdditionalParamType.MH_move,
            AdditionalParamType.Range
        };

        /// <summary>
        /// Contains everything in StatisticalItemParams except MH, MH_parks and MH_move, plus
        /// SmallestGeoFence and the eleven Consump types. It has no Tank_ entries. It is the only
        /// group list holding SmallestGeoFence.
        /// </summary>
        private static readonly List<AdditionalParamType> tachoParamsAllDealer = new List<AdditionalParamType>()
            {
            AdditionalParamType.First,
            AdditionalParamType.Last,
            AdditionalParamType.Max,
            AdditionalParamType.Min,
            AdditionalParamType.Mean,
            AdditionalParamType.Diff,
            AdditionalParamType.Count,

            AdditionalParamType.ON_dur,
            AdditionalParamType.OFF_dur,
            AdditionalParamType.F_ON_time,
            AdditionalParamType.F_OFF_time,
            AdditionalParamType.L_ON_time,
            AdditionalParamType.L_OFF_time,
            AdditionalParamType.F_F_OFF_dur,
            AdditionalParamType.L_ON_L_dur,
            AdditionalParamType.L_OFF_L_dur,
            AdditionalParamType.F_ON_L_OFF_dur,
            AdditionalParamType.F_OFF_L_ON_dur,
            AdditionalParamType.ON_dist,
            AdditionalParamType.OFF_dist,
            AdditionalParamType.Mean_ON_dur,
            AdditionalParamType.Max_ON_dur,
            AdditionalParamType.Min_ON_dur,
            AdditionalParamType.Mean_OFF_dur,
            AdditionalParamType.Min_OFF_dur,
            AdditionalParamType.Max_OFF_dur,
            AdditionalParamType.Mean_ON_dist,
            AdditionalParamType.Max_ON_dist,
            AdditionalParamType.Min_ON_dist,
            AdditionalParamType.Mean_OFF_dist,
            AdditionalParamType.Min_OFF_dist,
            AdditionalParamType.Max_OFF_dist,
            AdditionalParamType.F_F_ON_dist,
            AdditionalParamType.F_F_OFF_dist,
            AdditionalParamType.L_ON_L_dist,
            AdditionalParamType.L_OFF_L_dist,
            AdditionalParamType.F_ON_L_OFF_dist,
            AdditionalParamType.F_OFF_L_ON_dist,

            AdditionalParamType.SmallestGeoFence,

            AdditionalParamType.OFF_dist,
            AdditionalParamType.F_ON_dist,
            AdditionalParamType.F_OFF_dist,
            AdditionalParamType.L_ON_dist,
            AdditionalParamType.L_OFF_dist,

            AdditionalParamType.Consump,
            AdditionalParamType.Consump_per100km,
            AdditionalParamType.Consump_perHour,
            AdditionalParamType.Consump_perMH,

            AdditionalParamType.Consump_parks,
            AdditionalParamType.Consump_parks_perHour,
            AdditionalParamType.Consump_parks_perMH,

            AdditionalParamType.Consump_move,
            AdditionalParamType.Consump_move_per100km,
            AdditionalParamType.Consump_move_perHour,
            AdditionalParamType.Consump_move_perMH,

            AdditionalParamType.Range
        };

        /// <summary>
        /// Returns a new list of this instance's items whose type appears in the static list for
        /// the given group. Each master item is tested with Any over the group list, a linear scan
        /// per item, and kept items stay in constructor order. A group value with no case below
        /// yields an empty list rather than null.
        /// </summary>
        public List<AdditionalParamItem> GetAdditionalParamByType(ParamGroupType type)
        {
            // Started empty, so an unmatched group still returns a list, never null.
            List<AdditionalParamItem> additionalParams = new List<AdditionalParamItem>();
            switch(type)
            {
                // Example: an InfoItem result begins GF_Count, GF_ON_dur, GF_OFF_dur in
                // constructor order, even though GF_L_OFF_L_dist is second in InfoItemParams.
                case (ParamGroupType.InfoItem): additionalParams.AddRange(additionalItems.Where(x => InfoItemParams.Any(z => z == x.additionalParamType)));
                    break;
                // Yields thirteen items, from Consump first to Tank_limit last.
                case (ParamGroupType.ProductionSensor): additionalParams.AddRange(additionalItems.Where(x => ProductionSensorItemParams.Any(z => z == x.additionalParamType)));
                    break;
                // Yields the same items as InfoItem, because both lists hold the same types.
                case (ParamGroupType.GeoFence): additionalParams.AddRange(additionalItems.Where(x => GeoFenceItemParams.Any(z => z == x.additionalParamType)));
                    break;
                // Goes through statisticalParamsAllDealer. Its items match those of the five cases
                // below for as long as the two lists stay identical.
                case (ParamGroupType.ExtDeviceData): additionalParams.AddRange(additionalItems.Where(x => statisticalParamsAllDealer.Any(z => z == x.additionalParamType)));
                    break;
                // TempSens, MhSensor, SensorsConverter, RpmSensor and AnyInventTable all filter
                // through StatisticalItemParams and so receive identical item lists.
                case (ParamGroupType.TempSens): additionalParams.AddRange(additionalItems.Where(x => StatisticalItemParams.Any(z => z == x.additionalParamType)));
                    break;
                case (ParamGroupType.MhSensor): additionalParams.AddRange(additionalItems.Where(x => StatisticalItemParams.Any(z => z == x.additionalParamType)));
                    break;
                case (ParamGroupType.SensorsConverter): additionalParams.AddRange(additionalItems.Where(x => StatisticalItemParams.Any(z => z == x.additionalParamType)));
                    break;
                case (ParamGroupType.RpmSensor): additionalParams.AddRange(additionalItems.Where(x => StatisticalItemParams.Any(z => z == x.additionalParamType)));
                    break;
                case (ParamGroupType.AnyInventTable): additionalParams.AddRange(additionalItems.Where(x => StatisticalItemParams.Any(z => z == x.additionalParamType)));
                    break;
                // The result starts with SmallestGeoFence, then Count, because of the
                // constructor's order.
                case (ParamGroupType.TachoDataSource): additionalParams.AddRange(additionalItems.Where(x => tachoParamsAllDealer.Any(z => z == x.additionalParamType)));
                    break;
            }
            return additionalParams;
        }

        /// <summary>
        /// Maps a Consump ratio type to its linked types. Each per100km and perHour variant links
        /// to its base Consump type alone, and each perMH variant links to the base type and then
        /// its MH counterpart. Any type without a case, including the base types themselves, gives
        /// an empty list.
        /// </summary>
        public static List<AdditionalParamType> GetLinkedAdditionalTypes(AdditionalParamType paramType)
        {
            // A fresh list is built on every call, so a caller may change it without affecting
            // later calls.
            List<AdditionalParamType> linkedParams = new List<AdditionalParamType>();
            switch (paramType)
            {
                // The per100km and perHour ratios each link to a single base type.
                case (AdditionalParamType.Consump_per100km): linkedParams.Add(AdditionalParamType.Consump);
                                                             break;
                case (AdditionalParamType.Consump_perHour): linkedParams.Add(AdditionalParamType.Consump);
                                                             break;
                // Consump comes before MH in the result. The parks and move perMH cases below
                // follow the same order.
                case (AdditionalParamType.Consump_perMH): linkedParams.Add(AdditionalParamType.Consump);
                                                             linkedParams.Add(AdditionalParamType.MH);
                                                             break;
                case (AdditionalParamType.Consump_parks_perHour): linkedParams.Add(AdditionalParamType.Consump_parks);
                                                             break;
                // Example: Consump_parks_perMH returns [Consump_parks, MH_parks].
                case (AdditionalParamType.Consump_parks_perMH): linkedParams.Add(AdditionalParamType.Consump_parks);
                                                             linkedParams.Add(AdditionalParamType.MH_parks);
                                                             break;
                case (AdditionalParamType.Consump_move_per100km): linkedParams.Add(AdditionalParamType.Consump_move);
                                                             break;
                case (AdditionalParamType.Consump_move_perHour): linkedParams.Add(AdditionalParamType.Consump_move);
                                                             break;
                // Consump_move_perMH returns [Consump_move, MH_move].
                case (AdditionalParamType.Consump_move_perMH): linkedParams.Add(AdditionalParamType.Consump_move);
                                                             linkedParams.Add(AdditionalParamType.MH_move);
                                                             break;
            }
            return linkedParams;
        }

        /// <summary>
        /// Returns the static list object itself, so each call hands out the same instance. Any
        /// change a caller makes to it alters what GetAdditionalParamByType returns for every
        /// instance and every group sharing that list. The order is the literal order of the list,
        /// not the constructor's order.
        /// </summary>
        public static List<AdditionalParamType> GetAdditionalParamsEnumListByType(ParamGroupType type)
        {
            switch (type)
            {
                // InfoItem and GeoFence return two different list objects with identical contents.
                case (ParamGroupType.InfoItem): return InfoItemParams;
                case (ParamGroupType.ProductionSensor): return ProductionSensorItemParams;
                case (ParamGroupType.GeoFence): return GeoFenceItemParams;
                case (ParamGroupType.ExtDeviceData): return statisticalParamsAllDealer;
                // These five groups return one and the same list instance, so a change made
                // through one reaches all five.
                case (ParamGroupType.TempSens): return StatisticalItemParams;
                case (ParamGroupType.MhSensor): return StatisticalItemParams;
                case (ParamGroupType.SensorsConverter): return StatisticalItemParams;
                case (ParamGroupType.RpmSensor): return StatisticalItemParams;
                case (ParamGroupType.AnyInventTable): return StatisticalItemParams;
                // The only list that includes SmallestGeoFence.
                case (ParamGroupType.TachoDataSource): return tachoParamsAllDealer;
                // Returns null, whereas GetAdditionalParamByType returns an empty list for the
                // same input, so callers must check before iterating.
                default: return null;
            }
        }
    }
}
