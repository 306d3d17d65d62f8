using System.Collections.Generic;
using System.Linq;

namespace AutoGraphReports
{
    /// <summary>
    /// The reports tree of the module: every report and group (ReportItem), a child naming its
    /// group by ParentID.
    /// </summary>
    public static class ReportsList
    {
        public static List<ReportItem> reports = new List<ReportItem>();

        public static List<ReportItem> GetChildList(ReportItem parent)
        {
            return reports.Where(item => item.ParentID == parent.ReportID).ToList();
        }

        public static ReportItem GetItemByID(string id)
        {
            return reports.FirstOrDefault(item => item.ReportID == id);
        }

        /// <summary>True when a report other than item already has the name.</summary>
        public static bool IsReportAlreadyExists(string name, ReportItem item)
        {
            return reports.Any(other => !other.IsGroup && other != item && other.ReportName == name);
        }

        /// <summary>True when a group other than item already has the name.</summary>
        public static bool IsGroupAlreadyExists(string name, ReportItem item)
        {
            return reports.Any(other => other.IsGroup && other != item && other.ReportName == name);
        }

        public static void UpdateReports(ReportItem item, string name)
        {
            item.ReportName = name;
        }

        public static void UpdateGroup(ReportItem item, string name)
        {
            item.ReportName = name;
        }
    }
}
