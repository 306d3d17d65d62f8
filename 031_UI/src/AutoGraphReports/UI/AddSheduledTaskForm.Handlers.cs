using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace AutoGraphReports.UI
{
    // The handlers and the reset step the task form's designer and Value_from_Task name, in no file.
    public partial class AddSheduledTaskForm
    {
        /// <summary>Clears the schedule editors (week days, month days) before a task's values are loaded.</summary>
        private void UnSheduled()
        {
            if (checkTimeArray != null)
                foreach (var check in checkTimeArray)
                    check.Checked = false;
            for (int i = 0; i < listTimes.Items.Count; i++)
                listTimes.Items[i].CheckState = CheckState.Unchecked;
            popupMonthDays.Text = string.Empty;
        }

        /// <summary>Picks the export folder; the chosen folder is the task's.</summary>
        private void textBoxProcessedDir_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = textBoxProcessedDir.Text;
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                textBoxProcessedDir.Text = dialog.SelectedPath;
                if (_meTask != null)
                    _meTask.ExportDirectory = dialog.SelectedPath;
            }
        }

        private void AddSheduledTaskForm_Shown(object sender, EventArgs e)
        {
            textTaskName.Focus();
        }
    }
}
