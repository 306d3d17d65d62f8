using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class TechControlUC
    {
        /// <summary>A new inspected object under a free name; its row is focused and its name opened for editing.</summary>
        private void _addObjectButton_Click(object sender, EventArgs e)
        {
            _inspectedObjects.Add(new InspectedObjectViewModel { Name = GetNewObjectName() });
            _gridView.FocusedRowHandle = _gridView.GetRowHandle(_inspectedObjects.Count - 1);
            _gridView.FocusedColumn = _columnObjectName;
            _gridView.ShowEditor();
        }

        /// <summary>The parameters' drop-down is as high as the parameters the object's other rows have not taken.</summary>
        private void _repositoryItemGridLookUpEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            var edit = (GridLookUpEdit)sender;
            var view = (GridView)((GridControl)edit.Parent).FocusedView;
            var taken = 0;
            for (var row = 0; row < view.RowCount; row++)
                if (view.GetRowCellValue(row, _gridColumnParameter) is string && row != view.FocusedRowHandle)
                    taken++;
            var rowHeight = edit.Properties.View.GetViewInfo().MinRowHeight;
            edit.Properties.PopupFormSize = new Size(edit.Width, rowHeight * (_parameters.Count - taken));
        }

        /// <summary>
        /// A parameter chosen for a row: the date parameter's values are spans, any other's numbers (a value of the other
        /// kind is dropped); the row is posted and its editor reopened, so the value columns take their editors again.
        /// </summary>
        private void _repositoryItemGridLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            var edit = (GridLookUpEdit)sender;
            var view = (GridView)((GridControl)edit.Parent).FocusedView;
            var row = ((IList<ParameterViewModel>)view.DataSource)[view.GetDataSourceRowIndex(view.FocusedRowHandle)];
            if (string.Equals(edit.EditValue as string, format))
            {
                if (!(row.Interval is TimeSpan)) row.Interval = TimeSpan.Zero;
                if (!(row.Reminder is TimeSpan)) row.Reminder = TimeSpan.Zero;
                if (!(row.Alert is TimeSpan)) row.Alert = TimeSpan.Zero;
            }
            else
            {
                if (!(row.Interval is double)) row.Interval = 0d;
                if (!(row.Reminder is double)) row.Reminder = 0d;
                if (!(row.Alert is double)) row.Alert = 0d;
            }
            view.PostEditor();
            view.RefreshData();
            view.ShowEditor();
        }
    }
}
