using System.Collections.Generic;

namespace GarraTix.ReportDynamicData
{
    /// <summary>
    /// Holds the parameter names and aliases one report needs; HashSet keeps each name or alias at
    /// most once.
    /// </summary>
    public class NeedParamsForReport
    {
        public HashSet<string> NeededPrmsNameForReport;
        public HashSet<string> NeededPrmsAliasForReport;

        /// <summary>
        /// Stores both sets as passed, without copying or null checks.
        /// </summary>
        public NeedParamsForReport(HashSet<string> neededPrmsNameForReport, HashSet<string> neededPrmsAliasForReport)
        {
            NeededPrmsNameForReport = neededPrmsNameForReport;
            NeededPrmsAliasForReport = neededPrmsAliasForReport;
        }

        /// <summary>
        /// A copy with sets of its own, so the copy can be narrowed without touching the original;
        /// null gives null.
        /// </summary>
        public static NeedParamsForReport GetCopy(NeedParamsForReport needParamsForReport)
        {
            if (needParamsForReport == null)
                return null;
            return new NeedParamsForReport(
                needParamsForReport.NeededPrmsNameForReport == null ? null : new HashSet<string>(needParamsForReport.NeededPrmsNameForReport),
                needParamsForReport.NeededPrmsAliasForReport == null ? null : new HashSet<string>(needParamsForReport.NeededPrmsAliasForReport));
        }
    }
}
