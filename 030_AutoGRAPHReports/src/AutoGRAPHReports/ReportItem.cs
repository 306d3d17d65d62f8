/*
 * Represents one node of a report tree: an item with its own ID and its parent's ID, which is
 * either a group or a report backed by a template file. A group's visibility and operative flag
 * come from its children through ReportsList, not from its own stored values. FixOldDataSets
 * rewrites the template file on disk when ReportHelpers reports a change.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarraTix;

namespace AutoGraphReports
{
    public class ReportItem
    {
        #region Constructor
        /// <summary>
        /// Leaves IsOperativeReport false and gives each item its own new AdditionalReportSettings.
        /// </summary>
        public ReportItem(string _NewId, string _ParentID, string _ReportName, bool _IsGroup, string _TemplatePath, ReportType _Base)
        {
            ReportID = _NewId;
            ParentID = _ParentID;
            ReportName = _ReportName;
            ReportVisible = true;
            TemplateName = _TemplatePath;
            IsGroup = _IsGroup;
            reportType = _Base;
        }
        #endregion

        #region Public Values
        private string _ReportID;
        public string ReportID
        {
            get { return _ReportID; }
            set { _ReportID = value; }
        }

        private string _ParentID;
        public string ParentID
        {
            get { return _ParentID; }
            set { _ParentID = value; }
        }

        private string _Name;
        public string ReportName
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private bool _IsGroup = false;
        public bool IsGroup
        {
            get { return _IsGroup; }
            set { _IsGroup = value; }
        }

        private string _TemplateName;
        public string TemplateName
        {
            get { return _TemplateName; }
            set { _TemplateName = value; }
        }

        public bool NodeExpanded = false;
        public bool NodeVisibile = true;
        public bool NodeSelected = false;

        private ReportType _Type;
        public ReportType reportType
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private bool _ReportVisible = true;
        public bool ReportVisible
        {
            get
            {
                // For a group the stored flag is ignored: the group is visible when at least one
                // child reads visible, and a child group asks its own children in turn. A group
                // with an empty child list reads as hidden.
                if (IsGroup)
                {
                    List<ReportItem> _Children = ReportsList.GetChildList(this);
                    return _Children.Count(x => x.ReportVisible) > 0;
                }
                return _ReportVisible;
            }
            set { _ReportVisible = value; }
        }

        private bool _IsOperativeReport = false;
        public bool IsOperativeReport
        {
            get
            {
                // Uses the same child-based rule as ReportVisible: a group counts as operative
                // when any child does.
                if (IsGroup)
                {
                    List<ReportItem> _Children = ReportsList.GetChildList(this);
                    return _Children.Count(x => x.IsOperativeReport) > 0;
                }
                return _IsOperativeReport;
            }
            set { _IsOperativeReport = value; }
        }

        private AdditionalReportSettings _AdditionalReportSettings = new AdditionalReportSettings();
        public AdditionalReportSettings AdditionalReportSettings
        {
            get { return _AdditionalReportSettings; }
            set { _AdditionalReportSettings = value; }
        }
        #endregion

        public string FixOldDataSets()
        {
            // The read is outside the try, so a missing or unreadable template throws to the
            // caller.
            string[] RawLines = File.ReadAllLines(TemplateName);
            
            string _CommandText = ReportHelpers.FixOldDataSets(RawLines, out bool Changed);
            if (Changed)
            {
                try
                {
                    // Writes back the same array that was read, so edits reach the file only if
                    // ReportHelpers.FixOldDataSets changes RawLines in place. Write errors are
                    // swallowed, and the command text is still returned.
                    File.WriteAllLines(TemplateName, RawLines);
                }
                catch
                {

                }
            }
            return _CommandText;
        }

        /// <summary>The group the item stands in (its parent; a top-level item is its own group).</summary>
        public ReportItem ItmRepGroup => ReportsList.GetItemByID(ParentID) ?? this;

        public string ItmRepIUID => ReportID;


    }
}
