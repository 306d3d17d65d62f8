/*
 * Enumerates the extra parameter kinds the device data handler's designer wizards work with. They
 * come in groups: geofence measures, aggregations with the current row, and consumption and
 * machine hours, followed by geofence and event spans between events and the current geofence. The
 * values are implicit and run in order from zero, so inserting or moving a member renumbers every
 * member after it and changes any stored numeric value.
 */
using System;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    public enum AdditionalParamType
    {
        #region Геозона

        /// <summary>
        /// GF_Count is 0, and each member after it is one higher. The geofence block runs through
        /// GF_Last_Type at 34, so Count, which opens the aggregation block, is 35.
        /// </summary>
        GF_Count,

        GF_ON_dur,
        GF_OFF_dur,

        GF_F_ON_time,
        GF_F_OFF_time,

        GF_L_ON_time,
        GF_L_OFF_time,

        GF_F_ON_L_OFF_dur,
        GF_F_OFF_L_ON_dur,

        GF_ON_dist,
        GF_OFF_dist,

        GF_F_ON_dist,
        GF_F_OFF_dist,

        GF_L_ON_dist,
        GF_L_OFF_dist,

        GF_F_ON_L_OFF_dist,
        GF_F_OFF_L_ON_dist,

        GF_Min_ON_dur,
        GF_Min_OFF_dur,

        GF_Min_ON_dist,
        GF_Min_OFF_dist,

        GF_Max_ON_dur,
        GF_Max_OFF_dur,

        GF_Max_ON_dist,
        GF_Max_OFF_dist,

        GF_Mean_ON_dur,
        GF_Mean_OFF_dur,

        GF_Mean_ON_dist,
        GF_Mean_OFF_dist,

        GF_First_ID,
        GF_Last_ID,

        GF_First_Addr,
        GF_Last_Addr,

        GF_First_Type,
        GF_Last_Type,

        #endregion

        #region Агрегация с текущей строкой

        Count,

        ON_dur,
        OFF_dur,

        ON_dist,
        OFF_dist,

        Min,
        Max,
        Mean,

        First,
        Last,
        Diff,
        Range,

        F_ON_time,
        F_OFF_time,

        L_ON_time,
        L_OFF_time,

        F_ON_L_OFF_dur,
        F_OFF_L_ON_dur,

        F_ON_dist,
        F_OFF_dist,

        L_ON_dist,
        L_OFF_dist,

        F_ON_L_OFF_dist,
        F_OFF_L_ON_dist,

        Min_ON_dur,
        Max_ON_dur,
        Mean_ON_dur,

        Min_OFF_dur,
        Max_OFF_dur,
        Mean_OFF_dur,

        Min_ON_dist,
        Max_ON_dist,
        Mean_ON_dist,

        Min_OFF_dist,
        Max_OFF_dist,
        Mean_OFF_dist,

        #endregion

        #region Расход

        /// <summary>
        /// MH is 71, which follows Mean_OFF_dist at 70; Tank_limit, which closes this block, is 86.
        /// </summary>
        MH,
        MH_parks,
        MH_move,

        Consump,
        Consump_per100km,
        Consump_perHour,
        Consump_perMH,

        Consump_parks,
        Consump_parks_perHour,
        Consump_parks_perMH,

        Consump_move,
        Consump_move_per100km,
        Consump_move_perHour,
        Consump_move_perMH,

        Tank_spec,
        Tank_limit,

        #endregion

        /// <summary>
        /// Геозона между событиями
        /// </summary>
        GF_F_F_ON_dur,
        GF_F_F_OFF_dur,

        GF_L_ON_L_dur,
        GF_L_OFF_L_dur,

        GF_F_F_ON_dist,
        GF_F_F_OFF_dist,

        GF_L_ON_L_dist,
        GF_L_OFF_L_dist,

        /// <summary>
        /// События между событиями
        /// </summary>
        F_F_ON_dur,
        F_F_OFF_dur,

        L_ON_L_dur,
        L_OFF_L_dur,

        F_F_ON_dist,
        F_F_OFF_dist,

        L_ON_L_dist,
        /// <summary>
        /// L_OFF_L_dist is 102 and SmallestGeoFence, the last member, is 103, so a member added
        /// after it leaves every existing value unchanged.
        /// </summary>
        L_OFF_L_dist,

        // текущая геозона
        SmallestGeoFence
    }
}
