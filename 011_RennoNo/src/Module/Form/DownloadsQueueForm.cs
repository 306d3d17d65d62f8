/*
 * Shows a provider's file loading tasks in a grid with ID, title, status and a cancel button on
 * each row, and cancels the focused task when that button is clicked. Assigning
 * FileLoadingTaskProvider wraps the provider together with this control and binds the grid to the
 * wrapper, so the grid and CancelTask both go through that wrapper. Grid events work together on
 * the status column: the display text comes from the translatable strings, the editor is a marquee
 * progress bar only for active statuses, and the custom draw puts the text over that editor. Rows
 * whose status is Running sort ahead of the others, and ID order applies otherwise.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarraTix;
using RennoNo.Module.Loading.LoadingTask;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace RennoNo.Module.Form
{
	public class DownloadsQueueForm : ModuleControl
	{
		private IFileLoadingTaskProvider fileLoadingTaskProvider;
		private IContainer components;
		private LayoutControl LayoutControl;
		private DevExpress.XtraGrid.GridControl DataGrid;
		private GridView View;
		private GridColumn colId;
		private GridColumn colTitle;
		private GridColumn TaskStatusColumn;
		private GridColumn EditTaskStatusColumn;
		private LayoutControlGroup grpMain;
		private LayoutControlItem itemDataGrid;
		private RepositoryItemButtonEdit editTaskStatusButtonEdit;
		private RepositoryItemMarqueeProgressBar progressBar;

		public DownloadsQueueForm()
		{
			this.InitializeComponent();
			// The cancel callback is stored in the button's Tag, and CancelButton_ButtonPressed
			// reads it back from there, so the button does nothing if the Tag holds anything other
			// than this Action.
			this.editTaskStatusButtonEdit.Buttons[0].Tag
				= new Action<IFileLoadingTask>(this.CancelTask);
		}

		[Translatable]
		public string str_TaskStatusReady = "Ready";
		[Translatable]
		public string str_TaskStatusRunning = "Loading";
		[Translatable]
		public string str_TaskStatusPaused = "Paused";
		[Translatable]
		public string str_TaskStatusCompleted = "Completed";
		[Translatable]
		public string str_TaskStatusCanceled = "Canceled";
		[Translatable]
		public string str_TaskStatusFailed = "Failed";

		/// <summary>
		/// This plain editor is used for status cells that should show only text, in place of the
		/// progress bar that is the column's default editor.
		/// </summary>
		private readonly RepositoryItem textEdit = new RepositoryItemTextEdit();

		public IFileLoadingTaskProvider FileLoadingTaskProvider
		{
			get
			{
				return this.fileLoadingTaskProvider;
			}
			set
			{
				// A null value is ignored and leaves any earlier provider bound, and the getter
				// returns the wrapper rather than the object that was assigned.
				if (value == null) return;

				this.fileLoadingTaskProvider = new UIThreadInvokingFileLoadingTaskStorage(value, this);
				this.DataGrid.DataSource = this.FileLoadingTaskProvider;
			}
		}

		private void DownloadsQueueForm_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
		}

		private void DownloadsQueueForm_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
		}

		private void Grid_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
		{
			var task1 = (IFileLoadingTask) e.RowObject1;
			var task2 = (IFileLoadingTask) e.RowObject2;

			// Returning without setting Handled leaves the comparison to the grid's default, which
			// is the ascending ID sort set up in InitializeComponent.
			if (task1 == null || task2 == null || task1.Status == task2.Status)
			{
				return;
			}

			// When two tasks have different statuses, a Running task sorts first, so Running
			// against Paused gives -1 whatever their IDs are.
			if (task1.Status == FileLoadingTaskStatus.Running)
			{
				e.Result = -1;
			}
			else if (task2.Status == FileLoadingTaskStatus.Running)
			{
				e.Result = 1;
			}
			else
			{
                return;
			}

			e.Handled = true;
		}

		private void Grid_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			if (e.Column != this.TaskStatusColumn) return;

			if (e.CellValue == null)
			{
				e.RepositoryItem = this.textEdit;
				return;
			}

			var status = (FileLoadingTaskStatus) e.CellValue;
			// A null, stopped, ready or paused status gets the text editor, and any other status,
			// such as Running, gets the animated progress bar.
			e.RepositoryItem = IsStoppedOrReady(status) || IsPaused(status)
				? this.textEdit : this.progressBar;
		}

		private void Grid_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (e.Column != this.TaskStatusColumn) return;

			// The cell's editor is drawn first and the translated status text is written on top of
			// it, so a running task shows both the marquee and the word.
			e.DefaultDraw();
			e.Appearance.DrawString(e.Cache, e.DisplayText, e.Bounds);
			e.Handled = true;
		}

		private void Grid_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			if (e.Column != TaskStatusColumn || e.Value == null) return;

			e.DisplayText = this.TranslateTaskStatus((FileLoadingTaskStatus) e.Value);
		}

		private string TranslateTaskStatus(FileLoadingTaskStatus value)
		{
			switch (value)
			{
				case FileLoadingTaskStatus.Ready:
					return this.str_TaskStatusReady;
				case FileLoadingTaskStatus.Running:
					return this.str_TaskStatusRunning;
				case FileLoadingTaskStatus.Paused:
					return this.str_TaskStatusPaused;
				case FileLoadingTaskStatus.Completed:
					return this.str_TaskStatusCompleted;
				case FileLoadingTaskStatus.Canceled:
					return this.str_TaskStatusCanceled;
				case FileLoadingTaskStatus.Failed:
					return this.str_TaskStatusFailed;
				default:
					// A value with no matching case, such as a combination of flags, falls back to
					// the enum's own name.
					return value.ToString();
			}
		}

		private void CancelButton_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			var callback = e.Button.Tag as Action<IFileLoadingTask>;
			if (callback == null) return;

			// With no focused row the cast yields null, and the callback still receives that null.
			var task = this.View.GetFocusedRow() as IFileLoadingTask;
			callback(task);
		}

		private static bool IsPaused(FileLoadingTaskStatus status)
		{
			return status.HasFlag(FileLoadingTaskStatus.Paused);
		}

		private static bool IsStoppedOrReady(FileLoadingTaskStatus status)
		{
			// This returns true when any bit of Stopped is set, and otherwise true only if the
			// Ready flag is present.
			if ((status & FileLoadingTaskStatus.Stopped) == 0)
			{
				return status.HasFlag(FileLoadingTaskStatus.Ready);
			}
			return true;
		}

		private void CancelTask(IFileLoadingTask task)
		{
			this.FileLoadingTaskProvider.Cancel(task);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DownloadsQueueForm));
			this.LayoutControl = new LayoutControl();
			this.DataGrid = new DevExpress.XtraGrid.GridControl();
			this.View = new GridView();
			this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
			this.TaskStatusColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.progressBar = new RepositoryItemMarqueeProgressBar();
			this.EditTaskStatusColumn = new GridColumn();
			this.editTaskStatusButtonEdit = new RepositoryItemButtonEdit();
			this.grpMain = new LayoutControlGroup();
			this.itemDataGrid = new LayoutControlItem();
			((ISupportInitialize)this.LayoutControl).BeginInit();
			this.LayoutControl.SuspendLayout();
			((ISupportInitialize)this.DataGrid).BeginInit();
			((ISupportInitialize)this.View).BeginInit();
			((ISupportInitialize)this.progressBar).BeginInit();
			((ISupportInitialize)this.editTaskStatusButtonEdit).BeginInit();
			((ISupportInitialize)this.grpMain).BeginInit();
			((ISupportInitialize)this.itemDataGrid).BeginInit();
			this.SuspendLayout();
			// 
			// LayoutControl
			// 
			this.LayoutControl.AllowCustomization = false;
			this.LayoutControl.Controls.Add(this.DataGrid);
			this.LayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LayoutControl.Location = new System.Drawing.Point(0, 0);
			this.LayoutControl.Name = "LayoutControl";
			this.LayoutControl.Root = this.grpMain;
			this.LayoutControl.Size = new System.Drawing.Size(351, 329);
			this.LayoutControl.TabIndex = 0;
			// 
			// DataGrid
			// 
			this.DataGrid.Location = new System.Drawing.Point(2, 2);
			this.DataGrid.MainView = this.View;
			this.DataGrid.Name = "DataGrid";
			this.DataGrid.RepositoryItems.AddRange(new RepositoryItem[] {
            this.editTaskStatusButtonEdit,
            this.progressBar});
			this.DataGrid.Size = new System.Drawing.Size(347, 325);
			this.DataGrid.TabIndex = 4;
			this.DataGrid.ViewCollection.AddRange(new BaseView[] {
            this.View});
			// 
			// View
			// 
			this.View.Columns.AddRange(new GridColumn[] {
            this.colId,
            this.colTitle,
            this.TaskStatusColumn,
            this.EditTaskStatusColumn});
			this.View.GridControl = this.DataGrid;
			this.View.Name = "View";
			this.View.OptionsCustomization.AllowColumnMoving = false;
			this.View.OptionsCustomization.AllowFilter = false;
			this.View.OptionsCustomization.AllowGroup = false;
			this.View.OptionsCustomization.AllowSort = false;
			this.View.OptionsFind.AllowFindPanel = false;
			this.View.OptionsMenu.EnableGroupPanelMenu = false;
			this.View.OptionsMenu.ShowAutoFilterRowItem = false;
			this.View.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.View.OptionsSelection.InvertSelection = true;
			this.View.OptionsView.AnimationType = GridAnimationType.AnimateAllContent;
			this.View.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
			this.View.OptionsView.ShowGroupPanel = false;
			this.View.OptionsView.ShowIndicator = false;
			this.View.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(this.colId, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.View.CustomDrawCell += this.Grid_CustomDrawCell;
			this.View.CustomRowCellEdit += this.Grid_CustomRowCellEdit;
			this.View.CustomColumnSort += this.Grid_CustomColumnSort;
			this.View.CustomColumnDisplayText += this.Grid_CustomColumnDisplayText;
			// 
			// colId
			// 
			this.colId.Caption = "ID";
			this.colId.FieldName = "ID";
			this.colId.Name = "colId";
			this.colId.OptionsColumn.AllowFocus = false;
			this.colId.OptionsColumn.AllowShowHide = false;
			this.colId.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.colId.Visible = true;
			this.colId.VisibleIndex = 0;
			this.colId.Width = 57;
			// 
			// colTitle
			// 
			this.colTitle.Caption = "Title";
			this.colTitle.FieldName = "Title";
			this.colTitle.Name = "colTitle";
			this.colTitle.OptionsColumn.AllowShowHide = false;
			this.colTitle.Visible = true;
			this.colTitle.VisibleIndex = 1;
			this.colTitle.Width = 106;
			// 
			// TaskStatusColumn
			// 
			this.TaskStatusColumn.AppearanceCell.Options.UseTextOptions = true;
			this.TaskStatusColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.TaskStatusColumn.Caption = "Status";
			this.TaskStatusColumn.ColumnEdit = this.progressBar;
			this.TaskStatusColumn.FieldName = "Status";
			this.TaskStatusColumn.Name = "TaskStatusColumn";
			this.TaskStatusColumn.OptionsColumn.AllowEdit = false;
			this.TaskStatusColumn.OptionsColumn.AllowFocus = false;
			this.TaskStatusColumn.OptionsColumn.AllowShowHide = false;
			this.TaskStatusColumn.Visible = true;
			this.TaskStatusColumn.VisibleIndex = 2;
			this.TaskStatusColumn.Width = 96;
			// 
			// progressBar
			// 
			this.progressBar.MarqueeAnimationSpeed = 80;
			this.progressBar.Name = "progressBar";
			// 
			// EditTaskStatusColumn
			// 
			this.EditTaskStatusColumn.ColumnEdit = this.editTaskStatusButtonEdit;
			this.EditTaskStatusColumn.Name = "EditTaskStatusColumn";
			this.EditTaskStatusColumn.OptionsColumn.AllowShowHide = false;
			this.EditTaskStatusColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.EditTaskStatusColumn.OptionsColumn.ShowCaption = false;
			this.EditTaskStatusColumn.Visible = true;
			this.EditTaskStatusColumn.VisibleIndex = 3;
			this.EditTaskStatusColumn.Width = 70;
			// 
			// editTaskStatusButtonEdit
			// 
			this.editTaskStatusButtonEdit.AutoHeight = false;
			this.editTaskStatusButtonEdit.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("resource.Image"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Shift), new DevExpress.Utils.SerializableAppearanceObject(), "Cancel", null, null, true)});
			this.editTaskStatusButtonEdit.Name = "buttonEdit";
			this.editTaskStatusButtonEdit.TextEditStyle = TextEditStyles.HideTextEditor;
			this.editTaskStatusButtonEdit.ButtonClick += this.CancelButton_ButtonPressed;
			// 
			// grpMain
			// 
			this.grpMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.grpMain.GroupBordersVisible = false;
			this.grpMain.Items.AddRange(new BaseLayoutItem[] {
            this.itemDataGrid});
			this.grpMain.Location = new System.Drawing.Point(0, 0);
			this.grpMain.Name = "grpMain";
			this.grpMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.grpMain.Size = new System.Drawing.Size(351, 329);
			this.grpMain.Text = "Root";
			this.grpMain.TextVisible = false;
			// 
			// itemDataGrid
			// 
			this.itemDataGrid.Control = this.DataGrid;
			this.itemDataGrid.Location = new System.Drawing.Point(0, 0);
			this.itemDataGrid.Name = "itemDataGrid";
			this.itemDataGrid.Size = new System.Drawing.Size(351, 329);
			this.itemDataGrid.Text = "Root";
			this.itemDataGrid.TextSize = new System.Drawing.Size(0, 0);
			this.itemDataGrid.TextVisible = false;
			// 
			// DownloadsQueueForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.LayoutControl);
			this.DefaultVisible = false;
			this.Name = "DownloadsQueueForm";
			this.Size = new System.Drawing.Size(351, 329);
			this.Text = "Downloads";
			this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DownloadsQueueForm_SetControlSettings);
			this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DownloadsQueueForm_GetControlSettings);
			((ISupportInitialize)this.LayoutControl).EndInit();
			this.LayoutControl.ResumeLayout(false);
			((ISupportInitialize)this.DataGrid).EndInit();
			((ISupportInitialize)this.View).EndInit();
			((ISupportInitialize)this.progressBar).EndInit();
			((ISupportInitialize)this.editTaskStatusButtonEdit).EndInit();
			((ISupportInitialize)this.grpMain).EndInit();
			((ISupportInitialize)this.itemDataGrid).EndInit();
			this.ResumeLayout(false);

		}

    }
}
