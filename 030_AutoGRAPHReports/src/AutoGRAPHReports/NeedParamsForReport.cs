using System.Collections.Generic;

namespace AutoGRAPHReports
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
    }
}
