// Stand-in for DevExpress.XtraGrid (DevExpress is not served by NuGet here): the grid control is a
// DataGridView that shows the visible columns of its main view over its data source; the view holds
// columns and options and reports row edits. No skins or painting; only the members the code calls.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	/// <summary>A total shown under a column (kept; the grid shows no footer).</summary>
	public class GridSummaryItem
	{
		public DevExpress.Data.SummaryItemType SummaryType { get; set; }
		public string FieldName { get; set; }
		public string DisplayFormat { get; set; }
	}

	public class GridColumnSummaryItem : GridSummaryItem
	{
		public GridColumnSummaryItem()
		{
		}

		public GridColumnSummaryItem(DevExpress.Data.SummaryItemType summaryType, string fieldName, string displayFormat)
		{
			SummaryType = summaryType;
			FieldName = fieldName;
			DisplayFormat = displayFormat;
		}
	}

	public class GridColumnSummaryItemCollection : System.Collections.ObjectModel.Collection<GridSummaryItem>
	{
		public void AddRange(GridSummaryItem[] items)
		{
			foreach (var item in items)
				Add(item);
		}
	}

	public class GridControl : DataGridView
	{
		private BaseView mainView;
		private bool rowEdited;
		private BindingSource boundSource;

		public GridControl()
		{
			AutoGenerateColumns = false;
			AllowUserToAddRows = false;
			Click += (s, e) => (mainView as GridView)?.RaiseClick(e);
			CellMouseClick += (s, e) => (mainView as GridView)?.RaiseRowCellClick(e);
			DefaultValuesNeeded += (s, e) => (mainView as GridView)?.RaiseInitNewRow(e.Row.Index);
			RowValidating += (s, e) => e.Cancel = (mainView as GridView)?.RaiseValidateRow(e.RowIndex) == false;
		}

		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

		public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }

		public void BeginUpdate() => SuspendLayout();

		public void EndUpdate()
		{
			ResumeLayout();
			Invalidate();
		}

		public ViewCollection ViewCollection { get; } = new ViewCollection();

		public BaseView MainView
		{
			get => mainView;
			set
			{
				mainView = value;
				if (value != null)
					value.GridControl = this;
				SyncColumns();
			}
		}

		/// <summary>A BindingSource given a list of another type is bound again, so the columns find their fields in it.</summary>
		protected override void OnDataSourceChanged(EventArgs e)
		{
			base.OnDataSourceChanged(e);
			if (boundSource == DataSource)
				return;
			if (boundSource != null)
				boundSource.DataSourceChanged -= OnBoundSourceChanged;
			boundSource = DataSource as BindingSource;
			if (boundSource != null)
				boundSource.DataSourceChanged += OnBoundSourceChanged;
		}

		private void OnBoundSourceChanged(object sender, EventArgs e)
		{
			var source = boundSource;
			DataSource = null;
			DataSource = source;
		}

		/// <summary>Shows the data source's rows again after its list changed in place.</summary>
		public void RefreshDataSource()
		{
			// the rows are bound anew: the focus moves once, to where it is when they stand again
			rebinding = true;
			try
			{
				if (DataSource is BindingSource source)
					source.ResetBindings(false);
				else if (DataSource != null && BindingContext?[DataSource] is CurrencyManager manager)
					manager.Refresh();
			}
			finally
			{
				rebinding = false;
			}
			RaiseFocusMoved();
		}

		private bool rebinding;

		/// <summary>Builds the grid's columns from the view's visible columns, in VisibleIndex order.</summary>
		internal void SyncColumns()
		{
			if (!(mainView is ColumnView view))
				return;
			var gridView = view as GridView;
			AllowUserToAddRows = gridView != null && gridView.OptionsView.NewItemRowPosition != NewItemRowPosition.None;
			if (gridView != null)
			{
				ColumnHeadersVisible = gridView.OptionsView.ShowColumnHeaders;
				RowHeadersVisible = gridView.OptionsView.ShowIndicator;
				ReadOnly = gridView.OptionsBehavior.ReadOnly || !gridView.OptionsBehavior.Editable;
				MultiSelect = gridView.OptionsSelection.MultiSelect;
				AutoSizeColumnsMode = gridView.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			}
			AutoGenerateColumns = view.Columns.Count == 0 && (gridView == null || gridView.OptionsBehavior.AutoPopulateColumns);
			if (AutoGenerateColumns)
				return;
			Columns.Clear();
			foreach (var column in view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
			{
				Columns.Add(new DataGridViewTextBoxColumn
				{
					Name = column.Name ?? column.FieldName,
					HeaderText = column.Caption,
					DataPropertyName = column.UnboundType == UnboundColumnType.Bound ? column.FieldName : null,
					Width = column.Width,
					ReadOnly = column.OptionsColumn.ReadOnly || !column.OptionsColumn.AllowEdit,
					Tag = column,
				});
				if (column.ColumnEdit is RepositoryItemButtonEdit buttonEdit && !(buttonEdit is RepositoryItemSpinEdit))
					foreach (var button in buttonEdit.Buttons.Where(b => b.Visible))
						Columns.Add(new DataGridViewButtonColumn
						{
							HeaderText = string.Empty,
							Text = string.IsNullOrEmpty(button.Caption) ? button.Kind.ToString() : button.Caption,
							UseColumnTextForButtonValue = true,
							Width = 60,
							Tag = new EditorButtonColumn(buttonEdit, button),
						});
			}
			// Columns added to a bound grid get their cells from the data source when it is bound again.
			if (DataSource != null)
			{
				object source = DataSource;
				DataSource = null;
				DataSource = source;
			}
		}

		/// <summary>A press of a button of a column's button editor focuses the row and raises the editor's ButtonClick.</summary>
		protected override void OnCellContentClick(DataGridViewCellEventArgs e)
		{
			base.OnCellContentClick(e);
			if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(Columns[e.ColumnIndex].Tag is EditorButtonColumn pressed))
				return;
			CurrentCell = Rows[e.RowIndex].Cells[e.ColumnIndex];
			pressed.Item.RaiseButtonClick(new ButtonPressedEventArgs(pressed.Button));
		}

		private sealed class EditorButtonColumn
		{
			public EditorButtonColumn(RepositoryItemButtonEdit item, EditorButton button)
			{
				Item = item;
				Button = button;
			}

			public RepositoryItemButtonEdit Item { get; }
			public EditorButton Button { get; }
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			mainView?.RaiseKeyDown(e);
			if (!e.Handled)
				base.OnKeyDown(e);
		}

		/// <summary>A double click on a cell raises DoubleClick of the cell's column editor.</summary>
		protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
		{
			base.OnCellDoubleClick(e);
			if (e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Tag is GridColumn column)
				column.ColumnEdit?.RaiseDoubleClick(this);
		}

		private int lastFocusedRow = -1;

		/// <summary>A right click asks the view's PopupMenuShowing handlers for a menu and shows it.</summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button != MouseButtons.Right || !(mainView is GridView view))
				return;
			var args = new PopupMenuShowingEventArgs(view.CalcHitInfo(e.Location), e.Location);
			view.RaisePopupMenuShowing(args);
			if (args.Allow && args.Menu != null && args.Menu.Items.Count > 0)
				args.Menu.Show(this, e.Location);
		}

		protected override void OnCurrentCellChanged(EventArgs e)
		{
			base.OnCurrentCellChanged(e);
			if (!rebinding)
				RaiseFocusMoved();
		}

		private void RaiseFocusMoved()
		{
			int row = CurrentCell?.RowIndex ?? -1;
			if (row == lastFocusedRow)
				return;
			int prev = lastFocusedRow;
			lastFocusedRow = row;
			(mainView as ColumnView)?.RaiseFocusedRowChanged(prev, row);
		}

		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			base.OnCellFormatting(e);
			if (!(mainView is ColumnView view) || e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			var column = Columns[e.ColumnIndex].Tag as GridColumn;
			if (column != null && column.UnboundType != UnboundColumnType.Bound)
			{
				e.Value = view.RaiseCustomUnboundColumnData(column, e.RowIndex);
				e.FormattingApplied = false;
			}
			var appearance = view.RaiseCustomDrawCell(e.RowIndex, column);
			if (!appearance.BackColor.IsEmpty)
				e.CellStyle.BackColor = appearance.BackColor;
			if (!appearance.ForeColor.IsEmpty)
				e.CellStyle.ForeColor = appearance.ForeColor;
			if (view is GridView gridView)
			{
				var style = gridView.RaiseRowCellStyle(e.RowIndex, column, e.Value);
				if (!style.BackColor.IsEmpty)
					e.CellStyle.BackColor = style.BackColor;
				if (!style.ForeColor.IsEmpty)
					e.CellStyle.ForeColor = style.ForeColor;
				if (style.Font != null)
					e.CellStyle.Font = style.Font;
			}
			string text = view.RaiseCustomColumnDisplayText(e.RowIndex, column, e.Value, Convert.ToString(e.Value));
			if (text != Convert.ToString(e.Value))
			{
				e.Value = text;
				e.FormattingApplied = true;
			}
		}

		protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
		{
			base.OnCellBeginEdit(e);
			if (mainView is ColumnView view && e.ColumnIndex >= 0)
				view.RaiseCustomRowCellEdit(e.RowIndex, Columns[e.ColumnIndex].Tag as GridColumn);
		}

		/// <summary>Hides the rows a CustomRowFilter handler filters out.</summary>
		protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
		{
			base.OnDataBindingComplete(e);
			if (!(mainView is ColumnView view))
				return;
			foreach (DataGridViewRow row in Rows)
				if (!row.IsNewRow && row.Index != CurrentCell?.RowIndex)
					row.Visible = view.RaiseCustomRowFilter(row.Index);
		}

		protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
		{
			base.OnCellValueChanged(e);
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Tag is GridColumn column)
			{
				var args = new CellValueChangedEventArgs(e.RowIndex, column, Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
				(mainView as ColumnView)?.RaiseCellValueChanging(args);
				(mainView as ColumnView)?.RaiseCellValueChanged(args);
			}
			rowEdited = true;
		}

		protected override void OnRowValidated(DataGridViewCellEventArgs e)
		{
			base.OnRowValidated(e);
			if (!rowEdited)
				return;
			rowEdited = false;
			(mainView as ColumnView)?.RaiseRowUpdated(e.RowIndex);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			mainView?.RaiseKeyPress(e);
			if (!e.Handled)
				base.OnKeyPress(e);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			mainView?.RaiseDoubleClick(e);
		}
	}

	public class ViewCollection : Collection<BaseView>
	{
		public void AddRange(BaseView[] views)
		{
			foreach (var view in views)
				Add(view);
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

	public class RowObjectEventArgs : EventArgs
	{
		public RowObjectEventArgs(int rowHandle, object row)
		{
			RowHandle = rowHandle;
			Row = row;
		}

		public int RowHandle { get; }
		public object Row { get; }
	}

	public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);

	/// <summary>The value of an unbound column's cell: asked (IsGetData) or given.</summary>
	public class CustomColumnDataEventArgs : EventArgs
	{
		public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object value, bool isGetData)
		{
			Column = column;
			ListSourceRowIndex = listSourceRowIndex;
			Value = value;
			IsGetData = isGetData;
		}

		public GridColumn Column { get; }
		public int ListSourceRowIndex { get; }
		public object Value { get; set; }
		public bool IsGetData { get; }
		public bool IsSetData => !IsGetData;
	}

	public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
		{
			PrevFocusedRowHandle = prevFocusedRowHandle;
			FocusedRowHandle = focusedRowHandle;
		}

		public int PrevFocusedRowHandle { get; }
		public int FocusedRowHandle { get; }
	}

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	public class ViewAppearances
	{
		public AppearanceObject ViewCaption { get; } = new AppearanceObject();
		public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
		public AppearanceObject Row { get; } = new AppearanceObject();
		public AppearanceObject FocusedRow { get; } = new AppearanceObject();
	}

	/// <summary>Conditional appearances of a view's cells (kept; the grid does not apply them).</summary>
	public class FormatConditionCollection : Collection<object>
	{
		public void AddRange(object[] conditions)
		{
			foreach (var condition in conditions)
				Add(condition);
		}
	}

	public class CellValueChangedEventArgs : EventArgs
	{
		public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
		{
			RowHandle = rowHandle;
			Column = column;
			Value = value;
		}

		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object Value { get; }
	}

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

	/// <summary>Lets a handler choose the editor of one cell (RepositoryItem).</summary>
	public class CustomRowCellEditEventArgs : EventArgs
	{
		public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
		{
			RowHandle = rowHandle;
			Column = column;
			RepositoryItem = repositoryItem;
		}

		public int RowHandle { get; }
		public GridColumn Column { get; }
		public RepositoryItem RepositoryItem { get; set; }
	}

	public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

	/// <summary>Lets a handler set how one cell looks (Appearance) before it is drawn.</summary>
	public class RowCellCustomDrawEventArgs : EventArgs
	{
		public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
		{
			RowHandle = rowHandle;
			Column = column;
			Appearance = appearance;
		}

		public int RowHandle { get; }
		public GridColumn Column { get; }
		public AppearanceObject Appearance { get; }
		public bool Handled { get; set; }
	}

	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

	/// <summary>Lets a handler set the text a cell shows for its value (DisplayText).</summary>
	public class CustomColumnDisplayTextEventArgs : EventArgs
	{
		public CustomColumnDisplayTextEventArgs(int listSourceRowIndex, GridColumn column, object value, string displayText)
		{
			ListSourceRowIndex = listSourceRowIndex;
			Column = column;
			Value = value;
			DisplayText = displayText;
		}

		public int ListSourceRowIndex { get; }
		public GridColumn Column { get; }
		public object Value { get; }
		public string DisplayText { get; set; }
	}

	public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

	/// <summary>Lets a handler hide a row of the data source (Visible false, Handled true).</summary>
	public class RowFilterEventArgs : EventArgs
	{
		public RowFilterEventArgs(int listSourceRow)
		{
			ListSourceRow = listSourceRow;
		}

		public int ListSourceRow { get; }
		public bool Visible { get; set; } = true;
		public bool Handled { get; set; }
	}

	public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

	public abstract class BaseView : Component, ISupportInitialize
	{
		private GridControl gridControl;

		public string Name { get; set; }

		public GridControl GridControl
		{
			get => gridControl;
			set
			{
				gridControl = value;
				if (value != null && value.MainView == null)
					value.MainView = this;
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit() => GridControl?.SyncColumns();

		public event KeyEventHandler KeyDown;

		internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);

		public event KeyPressEventHandler KeyPress;

		internal void RaiseKeyPress(KeyPressEventArgs e) => KeyPress?.Invoke(this, e);

		public event EventHandler DoubleClick;

		internal void RaiseDoubleClick(EventArgs e) => DoubleClick?.Invoke(this, e);
	}

	/// <summary>A view of rows and columns; a row handle is the row's index in the data source.</summary>
	public abstract class ColumnView : BaseView
	{
		protected ColumnView()
		{
			Columns = new GridColumnCollection(this);
		}

		public GridColumnCollection Columns { get; }

		public int FocusedRowHandle
		{
			get => GridControl?.CurrentCell?.RowIndex ?? -1;
			set
			{
				var grid = GridControl;
				if (grid == null || value < 0 || value >= grid.Rows.Count || grid.ColumnCount == 0)
					return;
				grid.CurrentCell = grid.Rows[value].Cells[grid.CurrentCell?.ColumnIndex ?? 0];
			}
		}

		public object GetFocusedRow() => GetRow(FocusedRowHandle);

		/// <summary>Shows the data source's rows again.</summary>
		public void RefreshData() => GridControl?.RefreshDataSource();

		/// <summary>Shows the cell being edited from its value again.</summary>
		public void RefreshEditor(bool updateEditorValue)
		{
			if (updateEditorValue)
				GridControl?.RefreshEdit();
		}

		public object GetRow(int rowHandle)
		{
			var grid = GridControl;
			if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count)
				return null;
			return grid.Rows[rowHandle].DataBoundItem;
		}

		public int GetRowHandle(int listSourceRowIndex) => listSourceRowIndex;

		/// <summary>The number of rows the grid shows.</summary>
		public int RowCount => GridControl?.Rows.Cast<DataGridViewRow>().Count(r => r.Visible && !r.IsNewRow) ?? 0;

		/// <summary>True while a cell editor is open.</summary>
		public bool IsEditing => GridControl?.IsCurrentCellInEditMode ?? false;

		/// <summary>Focuses the last row the grid shows and scrolls to it.</summary>
		public void MoveLastVisible()
		{
			var grid = GridControl;
			var last = grid?.Rows.Cast<DataGridViewRow>().LastOrDefault(r => r.Visible && !r.IsNewRow);
			if (last == null)
				return;
			FocusedRowHandle = last.Index;
			grid.FirstDisplayedScrollingRowIndex = last.Index;
		}

		/// <summary>Removes the row from the grid and from the list it is bound to.</summary>
		public void DeleteRow(int rowHandle)
		{
			var grid = GridControl;
			if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count || grid.Rows[rowHandle].IsNewRow)
				return;
			if (grid.DataSource != null && grid.BindingContext?[grid.DataSource, grid.DataMember] is CurrencyManager manager)
				manager.RemoveAt(rowHandle);
			else
				grid.Rows.RemoveAt(rowHandle);
		}

		public event RowObjectEventHandler RowUpdated;

		/// <summary>Raised when the user has changed a cell's value.</summary>
		public event CellValueChangedEventHandler CellValueChanging;

		/// <summary>Raised after a cell's value was changed by its editor.</summary>
		public event CellValueChangedEventHandler CellValueChanged;

		/// <summary>Asks the value of an unbound column's cell (the grid shows what a handler sets).</summary>
		public event CustomColumnDataEventHandler CustomUnboundColumnData;

		public event FocusedRowChangedEventHandler FocusedRowChanged;

		internal object RaiseCustomUnboundColumnData(GridColumn column, int listSourceRowIndex)
		{
			var e = new CustomColumnDataEventArgs(column, listSourceRowIndex, null, true);
			CustomUnboundColumnData?.Invoke(this, e);
			return e.Value;
		}

		internal void RaiseFocusedRowChanged(int prevFocusedRowHandle, int focusedRowHandle)
			=> FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prevFocusedRowHandle, focusedRowHandle));

		internal void RaiseCellValueChanged(CellValueChangedEventArgs e) => CellValueChanged?.Invoke(this, e);

		public ViewAppearances Appearance { get; } = new ViewAppearances();

		/// <summary>The images columns show in their headers (by ImageIndex).</summary>
		public object Images { get; set; }

		public FormatConditionCollection FormatConditions { get; } = new FormatConditionCollection();

		/// <summary>The handles of the selected rows (the focused one when none is selected).</summary>
		public int[] GetSelectedRows()
		{
			var grid = GridControl;
			if (grid == null)
				return new int[0];
			var rows = grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToList();
			if (rows.Count == 0 && grid.CurrentCell != null)
				rows.Add(grid.CurrentCell.RowIndex);
			return rows.ToArray();
		}

		/// <summary>The index in the data source of the row with the handle (they are the same here).</summary>
		public int GetDataSourceRowIndex(int rowHandle) => rowHandle;

		public void BeginUpdate() => GridControl?.SuspendLayout();

		public void EndUpdate()
		{
			GridControl?.ResumeLayout();
			GridControl?.Invalidate();
		}

		public void BeginDataUpdate() => BeginUpdate();

		public void EndDataUpdate()
		{
			EndUpdate();
			GridControl?.RefreshDataSource();
		}

		/// <summary>Ends the cell edit, keeping its value.</summary>
		public void CloseEditor() => GridControl?.EndEdit();

		/// <summary>Passes the edited value to the data source.</summary>
		public bool PostEditor() => GridControl?.EndEdit() ?? true;

		internal void RaiseCellValueChanging(CellValueChangedEventArgs e) => CellValueChanging?.Invoke(this, e);

		public event CustomRowCellEditEventHandler CustomRowCellEdit;

		public event RowCellCustomDrawEventHandler CustomDrawCell;

		public event RowFilterEventHandler CustomRowFilter;

		/// <summary>The editor a cell gets: the column's, unless a CustomRowCellEdit handler picks another.</summary>
		internal RepositoryItem RaiseCustomRowCellEdit(int rowHandle, GridColumn column)
		{
			var e = new CustomRowCellEditEventArgs(rowHandle, column, column?.ColumnEdit);
			CustomRowCellEdit?.Invoke(this, e);
			return e.RepositoryItem;
		}

		/// <summary>How a cell looks: what a CustomDrawCell handler sets.</summary>
		internal AppearanceObject RaiseCustomDrawCell(int rowHandle, GridColumn column)
		{
			var e = new RowCellCustomDrawEventArgs(rowHandle, column, new AppearanceObject());
			CustomDrawCell?.Invoke(this, e);
			return e.Appearance;
		}

		/// <summary>Whether a row of the data source shows: false when a CustomRowFilter handler hides it.</summary>
		internal bool RaiseCustomRowFilter(int listSourceRow)
		{
			var e = new RowFilterEventArgs(listSourceRow);
			CustomRowFilter?.Invoke(this, e);
			return !e.Handled || e.Visible;
		}

		public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

		/// <summary>The text a cell shows: the formatted value, unless a CustomColumnDisplayText handler sets another.</summary>
		internal string RaiseCustomColumnDisplayText(int listSourceRow, GridColumn column, object value, string displayText)
		{
			var e = new CustomColumnDisplayTextEventArgs(listSourceRow, column, value, displayText);
			CustomColumnDisplayText?.Invoke(this, e);
			return e.DisplayText;
		}

		internal void RaiseRowUpdated(int rowHandle) => RowUpdated?.Invoke(this, new RowObjectEventArgs(rowHandle, GetRow(rowHandle)));

		internal void OnColumnsChanged() => GridControl?.SyncColumns();
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum GridEditingMode { Default, Inplace, EditForm, EditFormInplace, EditFormInplaceHideCurrentRow }

	public enum NewItemRowPosition { None, Top, Bottom }

	public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

	public class GridOptionsCustomization
	{
		public bool AllowColumnMoving { get; set; } = true;
		public bool AllowColumnResizing { get; set; } = true;
		public bool AllowFilter { get; set; } = true;
		public bool AllowGroup { get; set; } = true;
		public bool AllowQuickHideColumns { get; set; } = true;
		public bool AllowSort { get; set; } = true;
		public bool AllowBandMoving { get; set; } = true;
		public bool AllowBandResizing { get; set; } = true;
	}

	public class GridOptionsMenu
	{
		public bool EnableColumnMenu { get; set; } = true;
		public bool EnableFooterMenu { get; set; } = true;
		public bool EnableGroupPanelMenu { get; set; } = true;
		public bool ShowAutoFilterRowItem { get; set; } = true;
		public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
		public bool ShowGroupSortSummaryItems { get; set; } = true;
	}

	public class GridOptionsNavigation
	{
		public bool UseTabKey { get; set; } = true;
	}

	public class GridOptionsSelection
	{
		private readonly Action changed;
		private bool multiSelect;

		internal GridOptionsSelection(Action changed)
		{
			this.changed = changed;
		}

		public bool EnableAppearanceFocusedCell { get; set; } = true;

		public bool MultiSelect
		{
			get => multiSelect;
			set { multiSelect = value; changed(); }
		}

		public bool UseIndicatorForSelection { get; set; } = true;
	}

	/// <summary>A context menu about to show at a point of a grid view; a handler may fill or cancel it.</summary>
	public class PopupMenuShowingEventArgs : EventArgs
	{
		public PopupMenuShowingEventArgs(DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo, System.Drawing.Point point)
		{
			HitInfo = hitInfo;
			Point = point;
		}

		public DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo HitInfo { get; }
		public System.Drawing.Point Point { get; }
		public bool Allow { get; set; } = true;
		public DevExpress.Utils.Menu.DXPopupMenu Menu { get; set; }
	}

	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

	public class GridOptionsBehavior
	{
		private readonly Action changed;
		private bool readOnly;
		private bool editable = true;

		public GridOptionsBehavior() : this(null)
		{
		}

		internal GridOptionsBehavior(Action changed)
		{
			this.changed = changed;
		}

		public bool ReadOnly
		{
			get => readOnly;
			set { readOnly = value; changed?.Invoke(); }
		}

		public bool Editable
		{
			get => editable;
			set { editable = value; changed?.Invoke(); }
		}

		public bool AllowIncrementalSearch { get; set; }
		public bool FocusLeaveOnTab { get; set; }
		public EditorShowMode EditorShowMode { get; set; }
		public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
		public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
		public bool AutoPopulateColumns { get; set; } = true;
		public GridEditingMode EditingMode { get; set; }
	}

	public class GridOptionsView
	{
		private readonly Action changed;
		private NewItemRowPosition newItemRowPosition;

		internal GridOptionsView(Action changed)
		{
			this.changed = changed;
		}

		public bool AllowCellMerge { get; set; }

		public NewItemRowPosition NewItemRowPosition
		{
			get => newItemRowPosition;
			set { newItemRowPosition = value; changed(); }
		}

		public ShowButtonModeEnum ShowButtonMode { get; set; }

		private bool showColumnHeaders = true;
		private bool showIndicator = true;
		private bool columnAutoWidth = true;

		public bool ShowColumnHeaders
		{
			get => showColumnHeaders;
			set { showColumnHeaders = value; changed(); }
		}

		public bool ShowIndicator
		{
			get => showIndicator;
			set { showIndicator = value; changed(); }
		}

		public bool ColumnAutoWidth
		{
			get => columnAutoWidth;
			set { columnAutoWidth = value; changed(); }
		}

		public bool RowAutoHeight { get; set; }
		public bool ShowAutoFilterRow { get; set; }
		public bool ShowFooter { get; set; }
		public bool ShowViewCaption { get; set; }
		public DefaultBoolean ShowHorizontalLines { get; set; }
		public DefaultBoolean ShowVerticalLines { get; set; }
		public bool ShowDetailButtons { get; set; } = true;
		public bool ShowGroupPanel { get; set; } = true;
	}

	/// <summary>Lets a handler set how one cell looks (Appearance) by its value.</summary>
	public class RowCellStyleEventArgs : EventArgs
	{
		public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance)
		{
			RowHandle = rowHandle;
			Column = column;
			CellValue = cellValue;
			Appearance = appearance;
		}

		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object CellValue { get; }
		public AppearanceObject Appearance { get; }
	}

	public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

	public class GridView : ColumnView
	{
		public event RowCellStyleEventHandler RowCellStyle;

		internal AppearanceObject RaiseRowCellStyle(int rowHandle, GridColumn column, object cellValue)
		{
			var e = new RowCellStyleEventArgs(rowHandle, column, cellValue, new AppearanceObject());
			RowCellStyle?.Invoke(this, e);
			return e.Appearance;
		}

		/// <summary>Raised when the grid is clicked.</summary>
		public event EventHandler Click;

		internal void RaiseClick(EventArgs e) => Click?.Invoke(this, e);

		/// <summary>What is at a point of the grid (client coordinates): a column header or a cell, with its column and row.</summary>
		public ViewInfo.GridHitInfo CalcHitInfo(System.Drawing.Point point)
		{
			var info = new ViewInfo.GridHitInfo();
			var grid = GridControl;
			if (grid == null)
				return info;
			var hit = grid.HitTest(point.X, point.Y);
			info.InColumnPanel = hit.Type == DataGridViewHitTestType.ColumnHeader;
			info.InRowCell = hit.Type == DataGridViewHitTestType.Cell;
			info.RowHandle = hit.RowIndex;
			if (hit.ColumnIndex >= 0)
				info.Column = grid.Columns[hit.ColumnIndex].Tag as GridColumn;
			return info;
		}


		public event PopupMenuShowingEventHandler PopupMenuShowing;

		internal void RaisePopupMenuShowing(PopupMenuShowingEventArgs e) => PopupMenuShowing?.Invoke(this, e);

		public GridView()
		{
			OptionsView = new GridOptionsView(OnColumnsChanged);
			OptionsBehavior = new GridOptionsBehavior(OnColumnsChanged);
			OptionsSelection = new GridOptionsSelection(OnColumnsChanged);
		}

		public GridOptionsBehavior OptionsBehavior { get; }
		public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
		public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
		public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
		public GridOptionsSelection OptionsSelection { get; }
		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
		public DrawFocusRectStyle FocusRectStyle { get; set; }
		public string ViewCaption { get; set; }

		public GridOptionsView OptionsView { get; }

		public event InitNewRowEventHandler InitNewRow;

		internal void RaiseInitNewRow(int rowHandle) => InitNewRow?.Invoke(this, new InitNewRowEventArgs(rowHandle));

		public event DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler ValidateRow;

		/// <summary>False when a handler found the row not valid (its error text is then shown on the row).</summary>
		internal bool RaiseValidateRow(int rowHandle)
		{
			var e = new DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs(rowHandle, GetRow(rowHandle));
			ValidateRow?.Invoke(this, e);
			if (GridControl != null && rowHandle >= 0 && rowHandle < GridControl.Rows.Count)
				GridControl.Rows[rowHandle].ErrorText = e.Valid ? string.Empty : e.ErrorText;
			return e.Valid;
		}

		public event RowCellClickEventHandler RowCellClick;

		internal void RaiseRowCellClick(DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			var column = GridControl.Columns[e.ColumnIndex].Tag as GridColumn;
			var cell = GridControl.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
			RowCellClick?.Invoke(this, new RowCellClickEventArgs(e.RowIndex, column, e.Button, e.Clicks, new System.Drawing.Point(cell.Left + e.X, cell.Top + e.Y)));
		}
	}

	public class InitNewRowEventArgs : EventArgs
	{
		public InitNewRowEventArgs(int rowHandle) => RowHandle = rowHandle;

		public int RowHandle { get; }
	}

	public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

	/// <summary>A click on a cell: its row and column, the button and the point (grid coordinates).</summary>
	public class RowCellClickEventArgs : MouseEventArgs
	{
		public RowCellClickEventArgs(int rowHandle, GridColumn column, MouseButtons button, int clicks, System.Drawing.Point location)
			: base(button, clicks, location.X, location.Y, 0)
		{
			RowHandle = rowHandle;
			Column = column;
		}

		public int RowHandle { get; }
		public GridColumn Column { get; }
	}

	public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Base
{
	/// <summary>A row about to be kept: a handler sets Valid false (with ErrorText) to refuse it.</summary>
	public class ValidateRowEventArgs : RowObjectEventArgs
	{
		public ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row) { }

		public bool Valid { get; set; } = true;
		public string ErrorText { get; set; }
	}

	public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);
}

namespace DevExpress.XtraGrid.Columns
{

	public class OptionsColumn
	{
		public bool AllowFocus { get; set; } = true;
		public bool AllowMove { get; set; } = true;
		public bool AllowSize { get; set; } = true;
		public DefaultBoolean AllowSort { get; set; }
		public bool ReadOnly { get; set; }
		public bool FixedWidth { get; set; }
		public bool AllowEdit { get; set; } = true;
	}

	public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith }

	/// <summary>Filter options of a column (kept; no filter row is shown).</summary>
	public class OptionsColumnFilter
	{
		public bool AllowFilter { get; set; } = true;
		public AutoFilterCondition AutoFilterCondition { get; set; }
		public bool AllowAutoFilter { get; set; } = true;
	}

	/// <summary>A column: shown when Visible, at VisibleIndex (-1 when hidden).</summary>
	public class GridColumn
	{
		private string caption = string.Empty;
		private int visibleIndex = -1;
		private int width = 75;

		public ColumnView View { get; internal set; }

		public string Name { get; set; }
		public string FieldName { get; set; } = string.Empty;
		public RepositoryItem ColumnEdit { get; set; }
		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
		public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
		public UnboundColumnType UnboundType { get; set; }
		public int ImageIndex { get; set; } = -1;
		public System.Drawing.StringAlignment ImageAlignment { get; set; }
		public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
		public ShowButtonModeEnum ShowButtonMode { get; set; }
		public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
		public object Tag { get; set; }
		public string ToolTip { get; set; }

		public string Caption
		{
			get => caption;
			set { caption = value; View?.OnColumnsChanged(); }
		}

		public int Width
		{
			get => width;
			set { width = value; View?.OnColumnsChanged(); }
		}

		public bool Visible
		{
			get => visibleIndex >= 0;
			set
			{
				if (value == Visible)
					return;
				VisibleIndex = value ? (View?.Columns.Count(c => c.Visible) ?? 0) : -1;
			}
		}

		public int VisibleIndex
		{
			get => visibleIndex;
			set { visibleIndex = value < 0 ? -1 : value; View?.OnColumnsChanged(); }
		}

		/// <summary>Kept; the header shows no image here.</summary>
		public GridColumnImageOptions ImageOptions { get; } = new GridColumnImageOptions();
	}

	public class GridColumnCollection : Collection<GridColumn>
	{
		private readonly ColumnView view;

		internal GridColumnCollection(ColumnView view)
		{
			this.view = view;
		}

		public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);

		public void AddRange(GridColumn[] columns)
		{
			foreach (var column in columns)
			{
				column.View = view;
				Items.Add(column);
			}
			view.OnColumnsChanged();
		}

		protected override void InsertItem(int index, GridColumn item)
		{
			item.View = view;
			base.InsertItem(index, item);
			view.OnColumnsChanged();
		}

		protected override void RemoveItem(int index)
		{
			this[index].View = null;
			base.RemoveItem(index);
			view.OnColumnsChanged();
		}

		public GridColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);
	}

	public class GridColumnImageOptions
	{
		public System.Drawing.StringAlignment Alignment { get; set; }
		public System.Drawing.Image Image { get; set; }
		public int ImageIndex { get; set; } = -1;
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridHitInfo
	{
		public bool InColumnPanel { get; internal set; }
		public bool InRowCell { get; internal set; }
		public GridColumn Column { get; internal set; }
		public int RowHandle { get; internal set; } = -1;
		public bool InRow => RowHandle >= 0;
	}
}

namespace DevExpress.XtraGrid.Views.WinExplorer
{
	public enum WinExplorerViewStyle { Default, ExtraLarge, Large, Medium, Small, List, Tiles, Content }

	public enum SelectionDrawMode { Default, Classic, Modern }

	public class WinExplorerViewStyleOptions
	{
		public Size ImageSize { get; set; }
		public SelectionDrawMode SelectionDrawMode { get; set; }
	}

	public class WinExplorerViewOptionsViewStyles
	{
		public WinExplorerViewStyleOptions Medium { get; } = new WinExplorerViewStyleOptions();
	}

	public class WinExplorerViewOptionsView
	{
		public WinExplorerViewStyle Style { get; set; }
	}

	/// <summary>The rows of the grid's data source, in the order it lists them.</summary>
	public class WinExplorerDataController
	{
		private readonly WinExplorerView view;

		internal WinExplorerDataController(WinExplorerView view)
		{
			this.view = view;
		}

		public int RowCount => (view.GridControl?.DataSource as IList)?.Count ?? 0;

		public object GetRow(int rowHandle)
		{
			var rows = view.GridControl?.DataSource as IList;
			return rows != null && rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;
		}
	}

	public class WinExplorerItemRow
	{
		public WinExplorerItemRow(object rowKey)
		{
			RowKey = rowKey;
		}

		public object RowKey { get; }
	}

	public class WinExplorerItemViewInfo
	{
		public WinExplorerItemViewInfo(WinExplorerItemRow row)
		{
			Row = row;
		}

		public WinExplorerItemRow Row { get; }
	}

	public delegate void WinExplorerViewCustomDrawItemEventHandler(object sender, WinExplorerViewCustomDrawItemEventArgs e);

	public class WinExplorerViewCustomDrawItemEventArgs : EventArgs
	{
		public WinExplorerViewCustomDrawItemEventArgs(Graphics graphics, WinExplorerItemViewInfo itemInfo, Rectangle imageBounds)
		{
			Graphics = graphics;
			ItemInfo = itemInfo;
			ImageBounds = imageBounds;
		}

		public Graphics Graphics { get; }
		public WinExplorerItemViewInfo ItemInfo { get; }
		public Rectangle ImageBounds { get; }
		public bool Handled { get; set; }

		/// <summary>The default drawing: none in the stand-in.</summary>
		public void Draw()
		{
		}
	}

	/// <summary>
	/// Shows the data source's rows as items of OptionsViewStyles.Medium.ImageSize, laid row by row over
	/// the grid's width; a click selects the item under it. It paints nothing.
	/// </summary>
	public class WinExplorerView : DevExpress.XtraGrid.Views.Base.ColumnView
	{
		private EventHandler doubleClick;
		private bool hooked;
		private int selectedRow = -1;

		public WinExplorerView()
		{
			DataController = new WinExplorerDataController(this);
		}

		public WinExplorerDataController DataController { get; }
		public WinExplorerViewOptionsView OptionsView { get; } = new WinExplorerViewOptionsView();
		public WinExplorerViewOptionsViewStyles OptionsViewStyles { get; } = new WinExplorerViewOptionsViewStyles();

		public event WinExplorerViewCustomDrawItemEventHandler CustomDrawItem;

		/// <summary>Raised with DXMouseEventArgs when the grid is double-clicked.</summary>
		public event EventHandler DoubleClick
		{
			add
			{
				Hook();
				doubleClick += value;
			}
			remove => doubleClick -= value;
		}

		private void Hook()
		{
			if (hooked || GridControl == null)
				return;
			hooked = true;
			GridControl.MouseClick += (s, e) =>
			{
				var hit = CalcHitInfo(e.Location);
				if (hit.InItem)
					selectedRow = hit.RowHandle;
			};
			GridControl.MouseDoubleClick += (s, e) => doubleClick?.Invoke(this, new DevExpress.Utils.DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
		}

		public new object GetRow(int rowHandle) => DataController.GetRow(rowHandle);

		/// <summary>The selected item, or the first one when none was clicked.</summary>
		public int[] GetSelectedRows()
		{
			if (selectedRow >= 0 && selectedRow < DataController.RowCount)
				return new[] { selectedRow };
			return DataController.RowCount > 0 ? new[] { 0 } : new int[0];
		}

		public DevExpress.XtraGrid.Views.WinExplorer.ViewInfo.WinExplorerViewHitInfo CalcHitInfo(Point pt)
		{
			Size cell = OptionsViewStyles.Medium.ImageSize;
			if (cell.Width <= 0 || cell.Height <= 0 || pt.X < 0 || pt.Y < 0)
				return new DevExpress.XtraGrid.Views.WinExplorer.ViewInfo.WinExplorerViewHitInfo(-1);
			int columns = Math.Max(1, (GridControl?.ClientSize.Width ?? cell.Width) / cell.Width);
			int column = pt.X / cell.Width;
			int row = column < columns ? pt.Y / cell.Height * columns + column : -1;
			return new DevExpress.XtraGrid.Views.WinExplorer.ViewInfo.WinExplorerViewHitInfo(row < DataController.RowCount ? row : -1);
		}
	}
}

namespace DevExpress.XtraGrid.Views.WinExplorer.ViewInfo
{
	public class WinExplorerViewHitInfo
	{
		public WinExplorerViewHitInfo(int rowHandle)
		{
			RowHandle = rowHandle;
		}

		public int RowHandle { get; }
		public bool InItem => RowHandle >= 0;
	}
}

namespace DevExpress.XtraGrid
{
	public enum ColumnSortMode { Default, Value, DisplayText, Custom }
}

namespace DevExpress.XtraGrid
{
	public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

	/// <summary>A conditional appearance of a view's cells or rows (kept; the grid does not apply it).</summary>
	public class StyleFormatCondition
	{
		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
		public bool ApplyToRow { get; set; }
		public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }
		public FormatConditionEnum Condition { get; set; }
		public object Value1 { get; set; }
		public object Value2 { get; set; }
	}
}

namespace DevExpress.XtraGrid
{
	public enum ColumnFilterMode { Value, DisplayText }

	/// <summary>A summary shown in group rows (kept).</summary>
	public class GridGroupSummaryItem : GridSummaryItem
	{
		public GridGroupSummaryItem()
		{
		}

		public GridGroupSummaryItem(DevExpress.Data.SummaryItemType summaryType, string fieldName, DevExpress.XtraGrid.Columns.GridColumn showInGroupColumnFooter, string displayFormat)
		{
			SummaryType = summaryType;
			FieldName = fieldName;
			ShowInGroupColumnFooter = showInGroupColumnFooter;
			DisplayFormat = displayFormat;
		}

		public DevExpress.XtraGrid.Columns.GridColumn ShowInGroupColumnFooter { get; set; }
		public object Tag { get; set; }
	}

	public class GridGroupSummaryItemCollection : Collection<GridGroupSummaryItem>
	{
		public GridGroupSummaryItem Add(DevExpress.Data.SummaryItemType summaryType, string fieldName, DevExpress.XtraGrid.Columns.GridColumn showInGroupColumnFooter, string displayFormat)
		{
			var item = new GridGroupSummaryItem(summaryType, fieldName, showInGroupColumnFooter, displayFormat);
			Add(item);
			return item;
		}

		public void AddRange(GridGroupSummaryItem[] items)
		{
			foreach (var item in items)
				Add(item);
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public enum FixedStyle { None, Left, Right }

	/// <summary>A column and the order the view sorts it in.</summary>
	public class GridColumnSortInfo
	{
		public GridColumnSortInfo(GridColumn column, DevExpress.Data.ColumnSortOrder sortOrder)
		{
			Column = column;
			SortOrder = sortOrder;
		}

		public GridColumn Column { get; }
		public DevExpress.Data.ColumnSortOrder SortOrder { get; }
	}

	/// <summary>The sorted columns of a view, in order; each column takes its sort order and sort index from it.</summary>
	public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
	{
		public void AddRange(GridColumnSortInfo[] infos)
		{
			foreach (var info in infos)
				Add(info);
		}

		public GridColumnSortInfo this[GridColumn column] => this.FirstOrDefault(i => i.Column == column);
	}
}
