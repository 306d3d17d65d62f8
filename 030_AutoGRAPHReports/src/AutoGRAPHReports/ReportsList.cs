using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FastReport;

namespace AutoGraphReports
{
    /// <summary>
    /// The reports tree of the module: every report and group (ReportItem), a child naming its
    /// group by ParentID.
    /// </summary>
    public static class ReportsList
    {
        public static List<ReportItem> reports = new List<ReportItem>();

        public static string str_ReportAlreadyExists = "A report with this name already exists";
        public static string str_GroupAlreadyExists = "A group with this name already exists";
        public static string str_DynamicGroup = "Dynamic reports";
        public static string str_DynamicTripReport = "Trip report";
        public static string str_DynamicTabularReport = "Tabular report";
        public static string str_DynamicFinalReport = "Final report";

        /// <summary>The id of the group of the dynamic reports (built without a template).</summary>
        public const string DynamicGroupID = "dynamic";

        /// <summary>Raised with 0 when the list changed (the panels save their tree's state and rebind).</summary>
        public static event Action<int> OnChangeReportsList;

        private static string basicPath;
        private static string userPath;

        /// <summary>
        /// Rebuilds the tree from the template folders: each folder is a group, each *.frx file a report; a
        /// report's id is its file's full path, a group's its folder's, a child's ParentID its folder's id.
        /// The basic folder's reports are BaseReport, the user folder's UserReport; the dynamic group comes
        /// first. Visibility and operative flags of ids already listed are kept.
        /// </summary>
        public static void ReFillReportsList(string basicTemplatePath, string userTemplatePath)
        {
            basicPath = basicTemplatePath;
            userPath = userTemplatePath;
            List<ReportItem> old = reports;
            reports = new List<ReportItem>();
            reports.Add(new ReportItem(DynamicGroupID, string.Empty, str_DynamicGroup, true, string.Empty, ReportType.BaseReport));
            reports.Add(new ReportItem(DynamicGroupID + "_trip", DynamicGroupID, str_DynamicTripReport, false, string.Empty, ReportType.InnerTripReport));
            reports.Add(new ReportItem(DynamicGroupID + "_tabular", DynamicGroupID, str_DynamicTabularReport, false, string.Empty, ReportType.InnerTabularReport));
            reports.Add(new ReportItem(DynamicGroupID + "_final", DynamicGroupID, str_DynamicFinalReport, false, string.Empty, ReportType.InnerFinalReport));
            AddFolder(basicTemplatePath, string.Empty, ReportType.BaseReport);
            if (!string.Equals(basicTemplatePath, userTemplatePath, StringComparison.OrdinalIgnoreCase))
                AddFolder(userTemplatePath, string.Empty, ReportType.UserReport);
            foreach (ReportItem item in reports)
            {
                ReportItem was = old?.FirstOrDefault(o => o.ReportID == item.ReportID);
                if (was == null) continue;
                item.ReportVisible = was.ReportVisible;
                item.IsOperativeReport = was.IsOperativeReport;
                item.AdditionalReportSettings = was.AdditionalReportSettings;
            }
            OnChangeReportsList?.Invoke(0);
        }

        private static void AddFolder(string folder, string parentID, ReportType type)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return;
            foreach (string dir in Directory.GetDirectories(folder).OrderBy(d => d))
            {
                reports.Add(new ReportItem(dir, parentID, Path.GetFileName(dir), true, string.Empty, type));
                AddFolder(dir, dir, type);
            }
            foreach (string file in Directory.GetFiles(folder, "*.frx").OrderBy(f => f))
                reports.Add(new ReportItem(file, parentID, Path.GetFileNameWithoutExtension(file), false, file, type));
        }

        /// <summary>The folder a new item under parentID goes to: the parent's own folder when it is a
        /// user group, else the user templates folder.</summary>
        private static string FolderFor(string parentID)
        {
            ReportItem parent = GetItemByID(parentID);
            if (parent != null && parent.IsGroup && parent.reportType == ReportType.UserReport && Directory.Exists(parent.ReportID))
                return parent.ReportID;
            return userPath;
        }

        /// <summary>
        /// Adds a group (a folder) or an empty report (a new template) named name under parentID, in the user
        /// templates; gives its id, or null with the reason when the name is taken or the file cannot be made.
        /// </summary>
        public static string AddNewItem(string parentID, string name, bool isGroup, out string errorMessage)
        {
            return Add(parentID, name, isGroup, null, out errorMessage);
        }

        /// <summary>As AddNewItem, the new report's template a copy of item's.</summary>
        public static string AddCloneItem(ReportItem item, string parentID, string name, bool isGroup, out string errorMessage)
        {
            return Add(parentID, name, isGroup, item, out errorMessage);
        }

        private static string Add(string parentID, string name, bool isGroup, ReportItem source, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (isGroup ? IsGroupAlreadyExists(name, null) : IsReportAlreadyExists(name, null))
            {
                errorMessage = isGroup ? str_GroupAlreadyExists : str_ReportAlreadyExists;
                return null;
            }
            try
            {
                string folder = FolderFor(parentID);
                Directory.CreateDirectory(folder);
                string id = Path.Combine(folder, isGroup ? name : name + ".frx");
                if (isGroup)
                    Directory.CreateDirectory(id);
                else if (source != null && !string.IsNullOrEmpty(source.TemplateName) && File.Exists(source.TemplateName))
                    File.Copy(source.TemplateName, id, false);
                else
                    new Report().Save(id);
                string parent = folder == userPath ? string.Empty : folder;
                ReportItem added = new ReportItem(id, parent, name, isGroup, isGroup ? string.Empty : id, ReportType.UserReport);
                if (source != null)
                    added.AdditionalReportSettings = source.AdditionalReportSettings;
                reports.Add(added);
                OnChangeReportsList?.Invoke(0);
                return id;
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return null;
            }
        }

        /// <summary>Removes the items of the ids, with what they hold; the files and folders of user
        /// reports are deleted, the basic ones only leave the list.</summary>
        public static void DeleteRecByList(List<string> ids)
        {
            foreach (string id in ids)
            {
                ReportItem item = GetItemByID(id);
                if (item == null) continue;
                reports.RemoveAll(r => r.ReportID == id || r.ParentID == id || (item.IsGroup && r.ReportID.StartsWith(id + Path.DirectorySeparatorChar)));
                if (item.reportType != ReportType.UserReport) continue;
                try
                {
                    if (item.IsGroup && Directory.Exists(id)) Directory.Delete(id, true);
                    else if (File.Exists(id)) File.Delete(id);
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
            OnChangeReportsList?.Invoke(0);
        }

        /// <summary>The ids of the visible reports (the view settings keep them).</summary>
        public static List<string> GetVisibleSettings()
        {
            return reports.Where(r => !r.IsGroup && r.ReportVisible).Select(r => r.ReportID).ToList();
        }

        /// <summary>Shows the reports whose ids the list holds; no list (or an empty one) shows all.</summary>
        public static void SetVisibleSettings(List<string> visible)
        {
            foreach (ReportItem item in reports.Where(r => !r.IsGroup))
                item.ReportVisible = visible == null || visible.Count == 0 || visible.Contains(item.ReportID);
        }

        /// <summary>The ids of the reports offered on the quick-report panel.</summary>
        public static List<string> GetOperativeListSettings()
        {
            return reports.Where(r => !r.IsGroup && r.IsOperativeReport).Select(r => r.ReportID).ToList();
        }

        public static void SetOperativeReportsVisibility(List<string> operative)
        {
            foreach (ReportItem item in reports.Where(r => !r.IsGroup))
                item.IsOperativeReport = operative != null && operative.Contains(item.ReportID);
        }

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
