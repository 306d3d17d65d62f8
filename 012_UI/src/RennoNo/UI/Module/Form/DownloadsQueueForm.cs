/*
 * Shows file loading tasks in a DevExpress grid and lets the user cancel them. Setting
 * FileLoadingTaskProvider wraps the provider together with this control and binds the wrapper to
 * the grid. Grid events sort running tasks first and turn each status into a localized label,
 * choosing either a plain editor or a marquee progress bar for it. The constructor puts CancelTask
 * on the first action button, and ActionButton_OnClick runs that action on the focused row.
 */
using System.ComponentModel;

using GarraTix;
using GarraTix.UI;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

using RennoNo.UI.Module.Loading.LoadingTask;

namespace RennoNo.UI.Module.Form;

public partial class DownloadsQueueForm : ModuleControl
{
    private IFileLoadingTaskProvider? _fileLoadingTaskProvider;
    private IContainer? _components;
    private LayoutControl? _mainLayoutControl;
    private GridControl _tasksGridControl;
    private GridView _tasksGridView;
    private GridColumn _pathGridColumn;
    private GridColumn _statusGridColumn;
    private GridColumn _actionGridColumn;
    private GridColumn _progressGridColumn;
    private LayoutControlGroup _mainLayoutControlGroup;
    private LayoutControlItem _tasksGridViewLayoutControlItem;
    private RepositoryItemButtonEdit _taskActionButtonsRepositoryItem;
    private RepositoryItemMarqueeProgressBar _taskProgressRepositoryItem;

    public IFileLoadingTaskProvider? FileLoadingTaskProvider
    {
        set
        {
            // A null assignment is ignored, so the previous provider and data source stay bound.
            if (value == null)
                return;
            _fileLoadingTaskProvider = new FileLoadingTaskProviderEventWrapper(value, this);
            // Binds the grid to the wrapper rather than to the provider that was passed in.
            _tasksGridControl.DataSource = FileLoadingTaskProvider;
        }
        get => _fileLoadingTaskProvider;
    }

    /// <summary>
    /// Status labels shown in the action column, marked translatable so they can be replaced per
    /// language.
    /// </summary>
    [Translatable]
    public string str_TaskStatusReady = "Ready";
    [Translatable]
    public string str_TaskStatusRunning = "Running";
    [Translatable]
    public string str_TaskStatusPaused = "Paused";
    [Translatable]
    public string str_TaskStatusCompleted = "Completed";
    [Translatable]
    public string str_TaskStatusCanceled = "Canceled";
    [Translatable]
    public string str_TaskStatusFailed = "Failed";

    /// <summary>
    /// Plain text editor used for action cells that show neither buttons nor a progress bar.
    /// </summary>
    private readonly RepositoryItem _taskActionButtonsRepositoryItemEmpty = new RepositoryItemTextEdit();

    /// <summary>
    /// Default Constructor.
    /// </summary>
    public DownloadsQueueForm()
    {
        InitializeComponent();
        
        // Must follow InitializeComponent, which creates the button collection; the Tag carries
        // the delegate that ActionButton_OnClick invokes.
        this._taskActionButtonsRepositoryItem.Buttons[0].Tag = new Action<IFileLoadingTask>(CancelTask);
    }

    private void DownloadsQueueForm_OnControlPushed(object? sender, ControlSettingsEventArgs e)
    {
    }

    private void DownloadsQueueForm_OnControlPulled(object? sender, ControlSettingsEventArgs e)
    {
    }

    private void GridView_CustomColumnSort(object? sender, CustomColumnSortEventArgs e)
    {
        var rowObject1 = (IFileLoadingTask)e.RowObject1;
        var rowObject2 = (IFileLoadingTask)e.RowObject2;

        // Returning without setting Handled leaves the pair to the grid's default comparison.
        if (rowObject1 == null || rowObject2 == null)
            return;

        // Equal statuses also fall through to the default order, so only a running task paired
        // with a non-running one is ordered here.
        if (rowObject1.Status == rowObject2.Status)
        {
            return;
        }

        if (rowObject1.Status == FileLoadingTaskStatus.Running)
        {
            // A negative result puts the first row ahead, e.g. Running against Completed gives -1.
            e.Result = -1;
            e.Handled = true;
            return;
        }

        if (rowObject2.Status == FileLoadingTaskStatus.Running)
        {
            e.Result = 1;
            e.Handled = true;
        }
    }

    /// <summary>
    /// Mostly used to select a custom editor for the cell.
    /// </summary>
    private void GridView_CustomRowCellEdit(object? sender, CustomRowCellEditEventArgs e)
    {
        var column = e.Column;
        var sourceColumn = _actionGridColumn;

        if (!ReferenceEquals(column, sourceColumn))
            return;

        // The action column holds the task status: statuses accepted by CanSelectAction or
        // IsPaused get the plain editor, and any other status gets the marquee progress bar.
        if (e.CellValue != null)
        {
            var status = (FileLoadingTaskStatus)e.CellValue;
            
            if (CanSelectAction(status) || IsPaused(status))
            {
                e.RepositoryItem = _taskActionButtonsRepositoryItemEmpty;
                return;
            }
            e.RepositoryItem = _taskProgressRepositoryItem;
            return;
        }

        e.RepositoryItem = _taskActionButtonsRepositoryItemEmpty;
    }

    private void GridView_CustomDrawRowCell(object? sender, RowCellCustomDrawEventArgs e)
    {
        if (ReferenceEquals(e.Column, _actionGridColumn))
        {
            // Draws the cell's default content first, writes the display text over it, and marks
            // the event handled so the grid does not draw the cell again.
            e.DefaultDraw();
            e.Appearance.DrawString(e.Cache, e.DisplayText, e.Bounds);
            e.Handled = true;
        }
    }

    private void GridView_CustomColumnDisplayText(object? sender, CustomColumnDisplayTextEventArgs e)
    {
        var column = e.Column;
        var sourceColumn = _actionGridColumn;

        if (!ReferenceEquals(column, sourceColumn))
            return;

        if (e.Value != null)
        {
            var status = (FileLoadingTaskStatus)e.Value;
            e.DisplayText = FileLoadingTaskStatusAsString(status);
        }
    }
    
    private string FileLoadingTaskStatusAsString(FileLoadingTaskStatus status)
    {
        // Values outside the six named cases, such as combined flags, fall back to the enum's own
        // name.
        return status switch
        {
            FileLoadingTaskStatus.Ready => str_TaskStatusReady,
            FileLoadingTaskStatus.Running => str_TaskStatusRunning,
            FileLoadingTaskStatus.Paused => str_TaskStatusPaused,
            FileLoadingTaskStatus.Completed => str_TaskStatusCompleted,
            FileLoadingTaskStatus.Canceled => str_TaskStatusCanceled,
            FileLoadingTaskStatus.Failed => str_TaskStatusFailed,
            _ => status.ToString()
        };
    }

    private static bool IsPaused(FileLoadingTaskStatus status)
    {
        // HasFlag is true only when every bit of Paused is set in the status.
        return status.HasFlag(FileLoadingTaskStatus.Paused);
    }

    private static bool CanSelectAction(FileLoadingTaskStatus status)
    {
        // True when the status shares any bit with Stopped, or when it contains all bits of Ready.
        return (status & FileLoadingTaskStatus.Stopped) != 0 || status.HasFlag(FileLoadingTaskStatus.Ready);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (_components != null))
        {
            _components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Handles the button clicked on the grid, if the button doesn't define an action then it does nothing.
    /// </summary>
    private void ActionButton_OnClick(object? sender, ButtonPressedEventArgs args)
    {
        var action = args.Button.Tag as Action<IFileLoadingTask>;
        if (action == null)
            return;

        // Acts on the grid's focused row, not on a row taken from the event arguments.
        var task = (IFileLoadingTask)_tasksGridView.GetFocusedRow()!;
        action(task);
    }

    private void CancelTask(IFileLoadingTask row)
    {
        FileLoadingTaskProvider.Cancel(row);
    }
}
