using System;

namespace ZennoDor.UI.PartialExportScheme
{
    public partial class PartialExportSchemeForm
    {
        /// <summary>
        /// Hands the checked elements of the five lists to the export (in the event's order: devices, geofences, drivers,
        /// implements, tasks) and closes the form.
        /// </summary>
        private void ExportButton_Click(object sender, EventArgs e)
        {
            OnExport(new PartialExportEventArgs(_treeGroups.GetCheckedElements(), _treeAccidents.GetCheckedElements(),
                _treeDevicesGroups.GetCheckedElements(), _treeTrains.GetCheckedElements(), _treeUG.GetCheckedElements()));
            Close();
        }
    }
}
