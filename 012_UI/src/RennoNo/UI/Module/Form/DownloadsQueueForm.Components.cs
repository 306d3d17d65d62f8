using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace RennoNo.UI.Module.Form;

// The form's layout, which is in no file: written from its fields and handlers, after 011's twin (the task's name,
// its status sorted running first, the status column showing the progress bar or the cancel button).
public partial class DownloadsQueueForm
{
    private void InitializeComponent()
    {
        _components = new System.ComponentModel.Container();
        _mainLayoutControl = new LayoutControl();
        _tasksGridControl = new GridControl();
        _tasksGridView = new GridView();
        _pathGridColumn = new GridColumn { Caption = "Name", FieldName = "Name", Name = "_pathGridColumn", Visible = true, VisibleIndex = 0 };
        _statusGridColumn = new GridColumn { Caption = "Status", FieldName = "Status", Name = "_statusGridColumn", SortMode = ColumnSortMode.Custom };
        _progressGridColumn = new GridColumn { Name = "_progressGridColumn" };
        _actionGridColumn = new GridColumn { Caption = "Status", FieldName = "Status", Name = "_actionGridColumn", Visible = true, VisibleIndex = 1 };
        _taskProgressRepositoryItem = new RepositoryItemMarqueeProgressBar { MarqueeAnimationSpeed = 80, Name = "_taskProgressRepositoryItem" };
        _taskActionButtonsRepositoryItem = new RepositoryItemButtonEdit { Name = "_taskActionButtonsRepositoryItem", TextEditStyle = TextEditStyles.HideTextEditor };
        _taskActionButtonsRepositoryItem.Buttons.Add(new EditorButton(ButtonPredefines.Close));
        _taskActionButtonsRepositoryItem.ButtonClick += ActionButton_OnClick;
        _actionGridColumn.ColumnEdit = _taskActionButtonsRepositoryItem;
        _mainLayoutControlGroup = new LayoutControlGroup { Name = "_mainLayoutControlGroup", TextVisible = false };
        _tasksGridViewLayoutControlItem = new LayoutControlItem { Control = _tasksGridControl, Name = "_tasksGridViewLayoutControlItem", TextVisible = false };
        _mainLayoutControlGroup.Items.AddRange(new BaseLayoutItem[] { _tasksGridViewLayoutControlItem });

        _tasksGridControl.MainView = _tasksGridView;
        _tasksGridControl.RepositoryItems.AddRange(new RepositoryItem[] { _taskActionButtonsRepositoryItem, _taskProgressRepositoryItem });
        _tasksGridView.GridControl = _tasksGridControl;
        _tasksGridView.Columns.AddRange(new[] { _pathGridColumn, _statusGridColumn, _progressGridColumn, _actionGridColumn });
        _tasksGridView.CustomColumnSort += GridView_CustomColumnSort;
        _tasksGridView.CustomRowCellEdit += GridView_CustomRowCellEdit;
        _tasksGridView.CustomDrawCell += GridView_CustomDrawRowCell;
        _tasksGridView.CustomColumnDisplayText += GridView_CustomColumnDisplayText;

        _mainLayoutControl.Controls.Add(_tasksGridControl);
        _mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
        _mainLayoutControl.Root = _mainLayoutControlGroup;
        Controls.Add(_mainLayoutControl);
        Name = "DownloadsQueueForm";
        Size = new System.Drawing.Size(351, 329);
        Text = "Downloads";
    }
}
