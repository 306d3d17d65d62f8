using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraBars;
using FastReport.Export.OoXML;

namespace AutoGraphReports.UI
{
    // The reports panel's members that its designer and its other files call and no file holds.
    public partial class ReporterPanel
    {
        /// <summary>The binding source the designer binds two check boxes to (and begins/ends the init of): the
        /// panel's view settings, handed in when they are restored.</summary>
        private BindingSource dxErrorHelper = new BindingSource();

        /// <summary>The data sources the panel offers, in the order of the settings' SourcesVisibility:
        /// the data received from the devices and the prepared data (the three calculated sources have no
        /// source type of their own here and are not offered).</summary>
        private static readonly SourceType?[] SourceTypesByVisibility = { SourceType.Device, SourceType.Logs, null, null, null };

        /// <summary>Month to date: from the first of the month to the next midnight.</summary>
        private void ApplyMonthRange()
        {
            DateTime today = DateTime.Today;
            SetDateRange(new DateTime(today.Year, today.Month, 1), today.AddDays(1));
        }

        /// <summary>A free period: the editors keep what the user set.</summary>
        private void ApplyFreeRange()
        {
        }

        /// <summary>An editor of the period was changed by the user: the period is read back.</summary>
        private void OnPeriodChanged(object sender, EventArgs e)
        {
            ReadTimeSpanFromEditors();
        }

        /// <summary>A date or time set by the user after a mode filled them: the period becomes free.</summary>
        private void OnDateTimeChanged(object sender, EventArgs e)
        {
            modeEdit.EditValueChanged -= OnModeChanged;
            modeEdit.EditValue = TimeSpanMode.Free;
            modeEdit.EditValueChanged += OnModeChanged;
            ReadTimeSpanFromEditors();
        }

        /// <summary>Lists the visible sources in the source box and selects sourceType when it is listed
        /// (else the first).</summary>
        internal void ApplySourceVisibility(ModComSettings settings, SourceType sourceType)
        {
            List<SourceType> offered = new List<SourceType>();
            List<SourceVisibility> visibility = settings?.SourcesVisibility;
            for (int i = 0; i < SourceTypesByVisibility.Length; i++)
                if (SourceTypesByVisibility[i].HasValue && (visibility == null || i >= visibility.Count || visibility[i].Visibile))
                    offered.Add(SourceTypesByVisibility[i].Value);
            sourceTypeCombo.Properties.Items.Clear();
            foreach (SourceType type in offered)
                sourceTypeCombo.Properties.Items.Add(type.ToString());
            if (offered.Count > 0)
                sourceTypeCombo.SelectedItem = (offered.Contains(sourceType) ? sourceType : offered[0]).ToString();
        }

        private void ApplySourceType(ModComSettings settings, SourceType sourceType)
        {
            ApplySourceVisibility(settings, sourceType);
        }

        /// <summary>A report chosen in the reports menu is focused in the list.</summary>
        private void btnTypeClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item?.Tag is ReportItem item)
            {
                var node = tlReportsList.FindNodeByKeyID(item.ReportID);
                if (node != null)
                    tlReportsList.SetFocusedNode(node);
            }
        }

        /// <summary>Saves the built report as an Excel workbook.</summary>
        private void OnExportItemClick(object sender, ItemClickEventArgs e)
        {
            if (Report == null || Report.PreparedPages == null) return;
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel (*.xlsx)|*.xlsx", DefaultExt = "xlsx" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                try
                {
                    Report.Export(new Excel2007Export(), dialog.FileName);
                }
                catch (Exception ex)
                {
                    Shell.Logger.LogError(Resource1.str_Exception, ex);
                }
            }
        }

        /// <summary>The right button opens the list's context menu.</summary>
        private void tlReportsList_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                treeContextMenu.ShowPopup(tlReportsList.PointToScreen(e.Location));
        }
    }
}
