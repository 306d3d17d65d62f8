using System;

namespace AutoGraphReports
{
    public static class ReportHelpers
    {
        /// <summary>
        /// The text of a report template from its lines. Changed tells whether a line was repaired
        /// in place; no outdated dataset definition is known here, so none is.
        /// </summary>
        public static string FixOldDataSets(string[] lines, out bool changed)
        {
            changed = false;
            return string.Join(Environment.NewLine, lines);
        }
    }
}
