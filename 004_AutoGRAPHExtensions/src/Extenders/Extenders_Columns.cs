/*
 * Picks a horizontal alignment for a device parameter column, gives localized names to value
 * kinds, and splits a column list into small groups. UpdateGroups calls groupByTwoInOne to cut the
 * columns into runs of at most two, then writes each run's position into the columns' Group field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using GarraTix;

namespace AutoGRAPH.Extensions.Extenders
{
    public static class Extenders_Columns
    {
        /// <summary>
        /// A name ending in "Location" is always left-aligned, whatever hAlignment says; explicit
        /// alignments pass through unchanged, and horAuto is resolved from the return type.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static HAlignment getAlignment(this DevPrmInfo prmInfo)
        {
            if (prmInfo.name.EndsWith("Location"))
                return HAlignment.horLeft;
            switch (prmInfo.hAlignment)
            {
                case HAlignment.horAuto:
                    switch (prmInfo.returnType)
                    {
                        case ReturnType.SELECT: return HAlignment.horCenter;
                        case ReturnType.DATE:
                        case ReturnType.TIMESTAMP:
                            return HAlignment.horLeft;
                        default:
                            // Text wrapped in brackets is left-aligned, so the format "[x]" gives
                            // horLeft, while "0.00", null or "" gives horRight.
                            return !(string.IsNullOrEmpty(prmInfo.format)
                                   || prmInfo.format.First() != '[' || prmInfo.format.Last() != ']')
                                ? HAlignment.horLeft
                                : HAlignment.horRight;
                    }
                case HAlignment.horLeft:
                case HAlignment.horCenter:
                case HAlignment.horRight:
                    return prmInfo.hAlignment; 
                // Any value outside the four known alignments comes back as horAuto.
                default: return HAlignment.horAuto;
            }
        }



        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string ValueTypeToString(this AddValueType type)
        {
            switch (type)
            {
                case AddValueType.avt_difference: return Localizer.Common.ValueDiff;
                case AddValueType.avt_first: return Localizer.Common.ValueFirst;
                case AddValueType.avt_last: return Localizer.Common.ValueLast;
                // Kinds with no localized text fall back to the enum member's name.
                default: return type.ToString();
            }
        }

        /// <summary>
        /// The columns are materialized once, so the objects that get their Group set are the same
        /// ones in the returned array.
        /// </summary>
        public static JUserColumn[] UpdateGroups(this IEnumerable<JUserColumn> _columns)
        {
            var columns = _columns.ToArray();
            var bigGroups = groupByTwoInOne(columns);

            var gr = 0;
            foreach (var group in bigGroups)
            {
                foreach (var column in group) column.Group = gr;

                gr++;
            }

            return columns;
        }

        private static List<List<JUserColumn>> groupByTwoInOne(JUserColumn[] columns)
        {
            var bigGroups = new List<List<JUserColumn>>();
            var group = new List<JUserColumn>();
            var c = 0;
            var maxInGroup = 2;
            for (var i = 0; i < columns.Length; i++)
            {
                // This check comes first in the condition below, so the From.row reads that follow
                // it never run on a null From.
                var empty = columns[i].From == null || i > 0 && columns[i - 1].From == null;
                var max = c >= maxInGroup;
                // A column joins the previous one only if both have a From, the group holds fewer
                // than two, its row is DI_Full, and the previous row is DI_Full or IgnitionStatus.
                // For example, IgnitionStatus, DI_Full, DI_Full gives the groups [IgnitionStatus,
                // DI_Full] and [DI_Full].
                if (empty || max ||(i > 0 && (
                        ((columns[i - 1].From.row != columns[i].From.row)
                        && (columns[i - 1].From.row != ValueRow.IgnitionStatus)) || (columns[i].From.row != ValueRow.DI_Full)
                        )))
                {
                    bigGroups.Add(@group);
                    group = new List<JUserColumn>();
                    c = 0;
                }

                c++;
                @group.Add(columns[i]);
            }

            // The last open group is added after the loop, so an empty input still yields one
            // empty group.
            bigGroups.Add(@group);
            return bigGroups;
        }
    }
}
