// Stand-in for DevExpress.XtraGrid (DevExpress is not served by NuGet here): the grid control is a
// DataGridView that shows the visible columns of its main view over its data source; the view holds
// columns and options and reports row edits. No skins or painting; only the members the code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using System.Data;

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

		public GridColumnSummaryItem(DevExpress.Data.SummaryItemType summaryType)
		{
			SummaryType = summaryType;
		}

		public GridColumnSummaryItem(DevExpress.Data.SummaryItemType summaryType, string fieldName, string displayFormat)
		{
			SummaryType = summaryType;
			FieldName = fieldName;
			DisplayFormat = displayFormat;
		}

		/// <summary>Sets the kind of summary and the text shown for it.</summary>
		public void SetSummary(DevExpress.Data.SummaryItemType summaryType, string displayFormat)
		{
			SummaryType = summaryType;
			DisplayFormat = displayFormat;
		}
	}

	public class GridColumnSummaryItemCollection : System.Collections.ObjectModel.Collection<GridSummaryItem>
	{
		/// <summary>Adds a summary of the given type.</summary>
		public GridColumnSummaryItem Add(DevExpress.Data.SummaryItemType summaryType)
		{
			var item = new GridColumnSummaryItem { SummaryType = summaryType };
			Add(item);
			return item;
		}

		public void AddRange(GridSummaryItem[] items)
		{
			foreach (var item in items)
				Add(item);
		}
	}

	public partial class GridControl : DataGridView
	{
		public const int InvalidRowHandle = int.MinValue;

		/// <summary>The rows' source; a type (as a designer sets it, for its columns) binds no rows; a plain sequence (a
		/// query, which DevExpress binds as it binds a list) binds as a list of its item type, read when it is set.</summary>
		public new object DataSource
		{
			get => base.DataSource;
			set => base.DataSource = value is Type ? null
				: value is IEnumerable sequence && !(value is IList || value is IListSource || value is string) ? ToList(sequence) : value;
		}

		private static IList ToList(IEnumerable sequence)
		{
			var item = sequence.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0];
			var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item ?? typeof(object)));
			foreach (var row in sequence)
				list.Add(row);
			return list;
		}
		public const int NewItemRowHandle = int.MinValue + 1;

		private BaseView mainView;
		private bool rowEdited;
		private BindingSource boundSource;

		public GridControl()
		{
			AutoGenerateColumns = false;
			AllowUserToAddRows = false;
			Click += (s, e) => (mainView as GridView)?.RaiseClick(e);
			CellMouseClick += (s, e) => (mainView as GridView)?.RaiseRowCellClick(e);
			CellMouseClick += (s, e) =>
			{
				if (e.RowIndex >= 0 && mainView is GridView view)
				{
					var cell = GetCellDisplayRectangle(Math.Max(e.ColumnIndex, 0), e.RowIndex, false);
					var point = new System.Drawing.Point(cell.Left + e.X, cell.Top + e.Y);
					view.RaiseRowClick(new RowClickEventArgs(new MouseEventArgs(e.Button, e.Clicks, point.X, point.Y, 0), e.RowIndex, view.CalcHitInfo(point)));
				}
			};
			DefaultValuesNeeded += (s, e) => (mainView as GridView)?.RaiseInitNewRow(e.Row.Index);
			RowValidating += (s, e) => e.Cancel = (mainView as GridView)?.RaiseValidateRow(e.RowIndex) == false || (mainView as GridView)?.RaiseBeforeLeaveRow(e.RowIndex) == false;
			CellBeginEdit += (s, e) => e.Cancel = (mainView as ColumnView)?.RaiseShowingEditor() == false;
			EditingControlShowing += (s, e) => (mainView as ColumnView)?.RaiseShownEditor();
			CellEndEdit += (s, e) => (mainView as ColumnView)?.RaiseHiddenEditor();
			CellValidating += (s, e) =>
			{
				if (!(mainView is ColumnView view) || !IsCurrentCellInEditMode)
					return;
				var args = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs(e.FormattedValue);
				if (!view.RaiseValidatingEditor(args))
				{
					e.Cancel = true;
					Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = args.ErrorText ?? string.Empty;
				}
			};
			KeyUp += (s, e) => (mainView as ColumnView)?.RaiseKeyUp(e);
			MouseMove += (s, e) => (mainView as ColumnView)?.RaiseMouseMove(e);
			MouseLeave += (s, e) => (mainView as ColumnView)?.RaiseMouseLeave(e);
			EditingControlShowing += (s, e) =>
			{
				e.Control.KeyPress -= OnEditorKeyPress;
				e.Control.KeyPress += OnEditorKeyPress;
			};
			HandleCreated += (s, e) => Load?.Invoke(this, EventArgs.Empty);
			GotFocus += (s, e) => (mainView as ColumnView)?.RaiseGotFocus(e);
			RowsAdded += (s, e) => { if (!syncingColumns) (mainView as ColumnView)?.RaiseRowCountChanged(); };
			RowsRemoved += (s, e) => { if (!syncingColumns) (mainView as ColumnView)?.RaiseRowCountChanged(); };
			ColumnWidthChanged += (s, e) =>
			{
				if (!syncingColumns && e.Column.Tag is DevExpress.XtraGrid.Columns.GridColumn column)
					column.WidthChangedOnGrid(e.Column.Width);
				(mainView as ColumnView)?.RaiseLayoutChanged();
			};
			ColumnDisplayIndexChanged += (s, e) =>
			{
				if (syncingColumns || !(e.Column.Tag is DevExpress.XtraGrid.Columns.GridColumn column))
					return;
				column.PlaceChangedOnGrid(e.Column.DisplayIndex);
				(mainView as DevExpress.XtraGrid.Views.Grid.GridView)?.RaiseColumnPositionChanged();
			};
			RowPrePaint += (s, e) =>
			{
				if (!(mainView is ColumnView view) || e.RowIndex < 0)
					return;
				var appearance = view.RaiseRowStyle(e.RowIndex);
				var style = Rows[e.RowIndex].DefaultCellStyle;
				if (appearance.BackColor != Color.Empty)
					style.BackColor = appearance.BackColor;
				if (appearance.ForeColor != Color.Empty)
					style.ForeColor = appearance.ForeColor;
				if (appearance.HasFont)
					style.Font = appearance.Font;
			};
		}

		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

		public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }

		public void BeginUpdate() => SuspendLayout();

		public void EndUpdate()
		{
			ResumeLayout();
			Invalidate();
		}

		public DevExpress.XtraGrid.Repository.ViewRepositoryCollection ViewCollection { get; } = new DevExpress.XtraGrid.Repository.ViewRepositoryCollection();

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
			mainView?.OnDataSourceChanged();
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
				// a banded view's band captions stand over its columns (the only header when column headers are off)
				ColumnHeadersVisible = gridView.OptionsView.ShowColumnHeaders || gridView is DevExpress.XtraGrid.Views.BandedGrid.BandedGridView;
				RowHeadersVisible = gridView.OptionsView.ShowIndicator;
				ReadOnly = gridView.OptionsBehavior.ReadOnly || !gridView.OptionsBehavior.Editable;
				MultiSelect = gridView.OptionsSelection.MultiSelect;
				AutoSizeColumnsMode = gridView.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			}
			AutoGenerateColumns = view.Columns.Count == 0 && (gridView == null || gridView.OptionsBehavior.AutoPopulateColumns);
			if (AutoGenerateColumns)
				return;
			// the rows the grid drops and takes again while its columns are rebuilt are no change of the view's row count
			syncingColumns = true;
			Columns.Clear();
			// a column of a hidden band is hidden with it
			foreach (var column in view.Columns.Where(c => c.Visible && (!(c is DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn b) || DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn.BandShown(b.OwnerBand))).OrderBy(c => c.VisibleIndex))
			{
				// a column edited by a picture editor draws its values as images (a null value as nothing), by a check editor as check boxes
				var picture = column.ColumnEdit as RepositoryItemPictureEdit;
				DataGridViewColumn shown = picture == null ? column.ColumnEdit is RepositoryItemCheckEdit ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn() : new DataGridViewImageColumn
				{
					ImageLayout = picture.SizeMode == PictureSizeMode.Clip ? DataGridViewImageCellLayout.Normal
						: picture.SizeMode == PictureSizeMode.Zoom || picture.SizeMode == PictureSizeMode.Squeeze ? DataGridViewImageCellLayout.Zoom : DataGridViewImageCellLayout.Stretch,
					DefaultCellStyle = { NullValue = null },
				};
				shown.Name = column.Name ?? column.FieldName;
				shown.HeaderText = gridView?.OptionsView.ShowColumnHeaders == false && column is DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn banded ? banded.OwnerBand?.Caption : column.Caption;
				shown.DataPropertyName = column.UnboundType == UnboundColumnType.Bound ? column.FieldName : null;
				shown.Width = column.Width;
				shown.ReadOnly = column.OptionsColumn.ReadOnly || !column.OptionsColumn.AllowEdit;
				shown.Tag = column;
				Columns.Add(shown);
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
			syncingColumns = false;
		}

		private bool syncingColumns;

		/// <summary>A press of a button of a column's button editor focuses the row and raises the editor's ButtonClick.</summary>
		protected override void OnCellContentClick(DataGridViewCellEventArgs e)
		{
			base.OnCellContentClick(e);
			if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(Columns[e.ColumnIndex].Tag is EditorButtonColumn pressed))
				return;
			CurrentCell = Rows[e.RowIndex].Cells[e.ColumnIndex];
			// as DevExpress, the handlers get the cell's in-place editor, a ButtonEdit on the grid (its Parent), holding the cell's value
			if (inPlaceButtonEdit == null)
				Controls.Add(inPlaceButtonEdit = new DevExpress.XtraEditors.ButtonEdit { Visible = false });
			int valueColumn = e.ColumnIndex;
			while (valueColumn > 0 && Columns[valueColumn].Tag is EditorButtonColumn)
				valueColumn--;
			inPlaceButtonEdit.EditValue = Rows[e.RowIndex].Cells[valueColumn].Value;
			pressed.Item.RaiseButtonClick(inPlaceButtonEdit, new ButtonPressedEventArgs(pressed.Button));
		}

		private DevExpress.XtraEditors.ButtonEdit inPlaceButtonEdit;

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

		private bool addingRow;

		/// <summary>In a bound grid a key typed into the new item row adds the data row (Mono's grid adds one each time the
		/// new row is entered, and again as it follows the list to the added item); the key then edits the added row.</summary>
		protected override bool ProcessKeyEventArgs(ref Message m)
		{
			if (CurrentCell != null && CurrentCell.RowIndex == NewRowIndex && !IsCurrentCellInEditMode
				&& CurrentCell.KeyEntersEditMode(new KeyEventArgs((Keys)(int)m.WParam | ModifierKeys))
				&& DataSource != null && BindingContext?[DataSource, DataMember] is CurrencyManager manager)
			{
				var row = Rows[NewRowIndex];
				int column = CurrentCell.ColumnIndex;
				// off the new row first (to the row above, whose column the grid keeps as it moves to the added row; with no
				// row above, below): Mono's grid ends the adding when it removes the row under the current cell
				CurrentCell = NewRowIndex > 0 ? Rows[NewRowIndex - 1].Cells[column] : null;
				addingRow = true;
				try
				{
					base.OnUserAddedRow(new DataGridViewRowEventArgs(row));
				}
				finally
				{
					addingRow = false;
				}
				if (manager.Position >= 0)
					(mainView as GridView)?.RaiseInitNewRow(manager.Position);
				// with no row above Mono's grid follows the list to the added row in its first column, and any move off that
				// cell cancels the adding: the row is committed first (that cell edited unchanged), then the typed column made current
				if (manager.Position >= 0 && CurrentCell != null && CurrentCell.ColumnIndex != column)
				{
					BeginEdit(false);
					EndEdit();
					CurrentCell = Rows[manager.Position].Cells[column];
				}
			}
			return base.ProcessKeyEventArgs(ref m);
		}

		private bool validatingRow;

		/// <summary>Mono's grid raises no RowValidating/RowValidated: a click on another row raises them for the row left (its
		/// edit ended first); a refusal keeps the focus in that row. A click on the new item row's current cell of a bound grid
		/// opens no editor (Mono's grid would take the typed value into a row with no data row): a typed key adds the row (above).</summary>
		protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
		{
			var left = CurrentCell;
			if (throughMouseClick && left != null && left.RowIndex == NewRowIndex && rowIndex == NewRowIndex && left.ColumnIndex == columnIndex && DataSource != null)
				return true;
			bool leaving = throughMouseClick && left != null && rowIndex != left.RowIndex && !validatingRow;
			if (leaving)
			{
				if (IsCurrentCellInEditMode && !EndEdit())
					return false;
				var e = new DataGridViewCellCancelEventArgs(left.ColumnIndex, left.RowIndex);
				validatingRow = true;
				try { OnRowValidating(e); }
				finally { validatingRow = false; }
				if (e.Cancel)
					return false;
			}
			if (!base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick))
				return false;
			if (leaving)
				OnRowValidated(new DataGridViewCellEventArgs(left.ColumnIndex, left.RowIndex));
			return true;
		}

		/// <summary>Entering the new item row of a bound grid adds no data row (a typed key does, above).</summary>
		protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
		{
			if (addingRow || DataSource == null)
				base.OnUserAddedRow(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			mainView?.RaiseKeyDown(e);
			if (!e.Handled)
				base.OnKeyDown(e);
		}

		/// <summary>A mouse press raises the main view's MouseDown, with DXMouseEventArgs.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			var args = new DevExpress.Utils.DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
			mainView?.RaiseMouseDown(args);
			if (!args.Handled)
				base.OnMouseDown(e);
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
			var draw = view.RaiseCustomDrawCell(e.RowIndex, column, GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false));
			var appearance = draw.Appearance;
			// a handler that draws the cell itself (Handled) shows its DisplayText
			if (draw.Handled && draw.DisplayText != null)
			{
				e.Value = draw.DisplayText;
				e.FormattingApplied = true;
			}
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
				if (style.HasFont)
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

		/// <summary>A check box's click is the cell's new value at once (the grid would take it when the cell is left).</summary>
		protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
		{
			base.OnCurrentCellDirtyStateChanged(e);
			if (IsCurrentCellDirty && CurrentCell is DataGridViewCheckBoxCell)
				CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
		{
			base.OnCellValueChanged(e);
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Tag is GridColumn column)
			{
				// a cell of the new item row reads as blank (Mono's grid gives its default value): the value typed is its editor's
				bool typedInNewRow = e.RowIndex == NewRowIndex && IsCurrentCellInEditMode && CurrentCell?.ColumnIndex == e.ColumnIndex && EditingControl != null;
				var args = new CellValueChangedEventArgs(e.RowIndex, column, typedInNewRow ? EditingControl.Text : Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
				if (column.UnboundType != UnboundColumnType.Bound)
				{
					// an unbound cell's edit goes to the handler, a date typed as text as a date
					object value = args.Value;
					if (column.UnboundType == UnboundColumnType.DateTime && value is string text)
						value = DateTime.TryParse(text, out DateTime date) ? date : (object)null;
					(mainView as ColumnView)?.RaiseCustomUnboundColumnData(column, e.RowIndex, value, false);
				}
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
			// the view's double click carries the mouse's data (DXMouseEventArgs), as the suite's does
			mainView?.RaiseDoubleClick(e is MouseEventArgs m ? new DevExpress.Utils.DXMouseEventArgs(m.Button, m.Clicks, m.X, m.Y, m.Delta) : e);
		}

		public DevExpress.XtraEditors.Repository.PersistentRepository ExternalRepository { get; set; }
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
		public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
		public GridLevelTree LevelTree { get; } = new GridLevelTree();
		public bool ShowOnlyPredefinedDetails { get; set; }
		public bool UseEmbeddedNavigator { get; set; }

		/// <summary>The view that has the focus: the main view (no detail views are shown).</summary>
		public BaseView FocusedView => mainView;

		/// <summary>Raised after the grid is painted, on its graphics.</summary>
		public event DevExpress.XtraGrid.Views.Base.PaintExEventHandler PaintEx;

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			PaintEx?.Invoke(this, new DevExpress.XtraGrid.Views.Base.PaintExEventArgs(new DevExpress.Utils.Drawing.GraphicsCache(e.Graphics)));
		}

		/// <summary>The view at a point: the main view when the point is in the grid.</summary>
		public BaseView GetViewAt(Point point) => ClientRectangle.Contains(point) ? mainView : null;

		/// <summary>Shows a row again from its data.</summary>
		public void RefreshRow(int rowHandle)
		{
			if (rowHandle >= 0 && rowHandle < Rows.Count)
				InvalidateRow(rowHandle);
		}

		private InfoCollection availableViews;

		/// <summary>The view kinds this grid can make (its RegisterAvailableViewsCore adds them).</summary>
		protected InfoCollection AvailableViews
		{
			get
			{
				if (availableViews == null)
				{
					availableViews = new InfoCollection();
					RegisterAvailableViewsCore(availableViews);
				}
				return availableViews;
			}
		}

		protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
		{
			collection.Add(new GridInfoRegistrator());
		}

		/// <summary>Makes a view of the kind registered under the name.</summary>
		public BaseView CreateView(string name) => AvailableViews[name]?.CreateView(this);

		protected virtual BaseView CreateDefaultView() => CreateView("GridView");

		public event KeyPressEventHandler EditorKeyPress;

		private void OnEditorKeyPress(object sender, KeyPressEventArgs e) => EditorKeyPress?.Invoke(this, e);
		public event EventHandler Load;

		/// <summary>The navigator under the grid (kept; no navigator is shown).</summary>
		public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();

		public void ForceInitialize() => SyncColumns();

		public DevExpress.Utils.Drawing.GraphicsCache CreateGraphicsCache() => new DevExpress.Utils.Drawing.GraphicsCache(CreateGraphics());
	}

}

namespace DevExpress.XtraGrid
{
	/// <summary>The record navigator of a grid (kept; no navigator is shown).</summary>
	public class ControlNavigator
	{
		public System.Windows.Forms.Padding Margin { get; set; }
	}
}

namespace DevExpress.XtraGrid.Repository
{
	/// <summary>The views a grid holds.</summary>
	public class ViewRepositoryCollection : Collection<BaseView>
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
	public class CustomColumnDataEventArgs : DevExpress.Data.UnboundColumnDataEventArgs
	{
		public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object value, bool isGetData) : base(value, isGetData)
		{
			Column = column;
			ListSourceRowIndex = listSourceRowIndex;
		}

		public GridColumn Column { get; }
		public int ListSourceRowIndex { get; }

		/// <summary>The row's data object.</summary>
		public object Row { get; set; }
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
		public AppearanceObject SelectedRow { get; } = new AppearanceObject();
		public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();

		public AppearanceObject Empty { get; } = new AppearanceObject();
		public AppearanceObject FooterPanel { get; } = new AppearanceObject();
		public AppearanceObject GroupRow { get; } = new AppearanceObject();
		public AppearanceObject Group { get; } = new AppearanceObject();

		public AppearanceObject BandPanel { get; } = new AppearanceObject();
		public AppearanceObject GroupFooter { get; } = new AppearanceObject();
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

	/// <summary>Lets a handler set how one cell looks (Appearance) before it is drawn.</summary>
	public partial class RowCellCustomDrawEventArgs : EventArgs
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

		public Rectangle Bounds { get; set; }
		public GraphicsCache Cache => Graphics == null ? null : new GraphicsCache(Graphics);
		public Graphics Graphics { get; set; }
		public string DisplayText { get; set; }
		public object CellValue { get; set; }

		/// <summary>Lets the cell draw as it would without the handler (nothing more is drawn here).</summary>
		public void DefaultDraw()
		{
		}

		public object Cell { get; set; }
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

		public int GroupRowHandle { get; set; }
		public bool IsForGroupRow => GroupRowHandle < 0 && GroupRowHandle != 0;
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

	public abstract partial class BaseView : Component, ISupportInitialize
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

		public event MouseEventHandler MouseDown;

		internal void RaiseMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);

		/// <summary>Gives the focus to the view's grid.</summary>
		public bool Focus() => GridControl?.Focus() ?? false;

		public event KeyPressEventHandler KeyPress;

		internal void RaiseKeyPress(KeyPressEventArgs e) => KeyPress?.Invoke(this, e);

		public event EventHandler DoubleClick;

		internal void RaiseDoubleClick(EventArgs e) => DoubleClick?.Invoke(this, e);

		public string ViewCaption { get; set; }

		/// <summary>The data object of a row (none in a view without rows).</summary>
		public virtual object GetRow(int rowHandle) => null;

		/// <summary>Passes the edited value to the data source.</summary>
		public virtual bool PostEditor() => true;
		public int SourceRowHandle { get; internal set; } = DevExpress.XtraGrid.GridControl.InvalidRowHandle;
		public virtual int RowCount => 0;
		public event EventHandler DataSourceChanged;
		internal void OnDataSourceChanged() => DataSourceChanged?.Invoke(this, EventArgs.Empty);

		public void ShowLoadingPanel() { }
		public void HideLoadingPanel() { }
	}

	/// <summary>A view of rows and columns; a row handle is the row's index in the data source.</summary>
	public abstract class ColumnView : BaseView
	{
		protected ColumnView()
		{
			Columns = CreateColumnCollection();
		}

		public GridColumnCollection Columns { get; }

		internal virtual GridColumnCollection CreateColumnCollection() => new GridColumnCollection(this);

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

		public override object GetRow(int rowHandle)
		{
			var grid = GridControl;
			if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count)
				return null;
			return grid.Rows[rowHandle].DataBoundItem;
		}

		public int GetRowHandle(int listSourceRowIndex) => listSourceRowIndex;

		/// <summary>The number of rows the grid shows.</summary>
		public override int RowCount => GridControl?.Rows.Cast<DataGridViewRow>().Count(r => r.Visible && !r.IsNewRow) ?? 0;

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

		/// <summary>Asks (or, with a value, gives) an unbound column's cell value for the row's data object.</summary>
		internal object RaiseCustomUnboundColumnData(GridColumn column, int listSourceRowIndex, object value = null, bool isGetData = true)
		{
			var e = new CustomColumnDataEventArgs(column, listSourceRowIndex, value, isGetData) { Row = GetRow(listSourceRowIndex) };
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
			// a grid that lists rows has a focused one (the first until one is chosen), as DevExpress's
			if (rows.Count == 0 && (grid.CurrentCell != null || grid.Rows.Count > 0))
				rows.Add(grid.CurrentCell?.RowIndex ?? 0);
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
		public override bool PostEditor() => GridControl?.EndEdit() ?? true;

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

		// what a CustomDrawCell handler draws on goes nowhere (the stand-in paints no cells)
		private static readonly Graphics scratchGraphics = Graphics.FromImage(new Bitmap(1, 1));

		/// <summary>How a cell looks and what it shows: what a CustomDrawCell handler sets.</summary>
		internal RowCellCustomDrawEventArgs RaiseCustomDrawCell(int rowHandle, GridColumn column, Rectangle bounds = default)
		{
			var e = new RowCellCustomDrawEventArgs(rowHandle, column, new AppearanceObject()) { Graphics = scratchGraphics, Bounds = bounds };
			CustomDrawCell?.Invoke(this, e);
			return e;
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

		private readonly HashSet<int> selectedRows = new HashSet<int>();
		private readonly Dictionary<GridColumn, string> columnErrors = new Dictionary<GridColumn, string>();
		private GridColumn focusedColumn;

		public string Caption { get => ViewCaption; set => ViewCaption = value; }

		/// <summary>The grid's data source.</summary>
		public object DataSource => GridControl?.DataSource;

		/// <summary>The number of data rows.</summary>
		public int DataRowCount => GridControl?.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow) ?? 0;

		public object GetRowCellValue(int rowHandle, GridColumn column)
		{
			var row = GetRow(rowHandle);
			if (row == null || column == null)
				return null;
			if (column.UnboundType != UnboundColumnType.Bound)
				return RaiseCustomUnboundColumnData(column, rowHandle);
			return TypeDescriptor.GetProperties(row).Find(column.FieldName, false)?.GetValue(row);
		}

		public object GetRowCellValue(int rowHandle, string fieldName) => GetRowCellValue(rowHandle, Columns[fieldName] ?? new GridColumn { FieldName = fieldName });

		/// <summary>Sets a cell's value in the row's data object and raises CellValueChanged.</summary>
		public void SetRowCellValue(int rowHandle, GridColumn column, object value)
		{
			var row = GetRow(rowHandle);
			var property = row == null || column == null ? null : TypeDescriptor.GetProperties(row).Find(column.FieldName, false);
			if (property == null || property.IsReadOnly)
				return;
			property.SetValue(row, value);
			GridControl?.InvalidateRow(rowHandle);
			RaiseCellValueChanged(new CellValueChangedEventArgs(rowHandle, column, value));
		}

		public void SetRowCellValue(int rowHandle, string fieldName, object value) => SetRowCellValue(rowHandle, Columns[fieldName], value);

		/// <summary>Selects a row (the grid's row too).</summary>
		public void SelectRow(int rowHandle)
		{
			if (!IsValidRowHandle(rowHandle))
				return;
			selectedRows.Add(rowHandle);
			GridControl.Rows[rowHandle].Selected = true;
			RaiseSelectionChanged();
		}

		public void UnselectRow(int rowHandle)
		{
			if (!IsValidRowHandle(rowHandle))
				return;
			selectedRows.Remove(rowHandle);
			GridControl.Rows[rowHandle].Selected = false;
			RaiseSelectionChanged();
		}

		public void ClearSelection()
		{
			selectedRows.Clear();
			GridControl?.ClearSelection();
			RaiseSelectionChanged();
		}

		public bool IsRowSelected(int rowHandle) => IsValidRowHandle(rowHandle) && (selectedRows.Contains(rowHandle) || GridControl.Rows[rowHandle].Selected);

		public int SelectedRowsCount => GetSelectedRows().Length;

		public bool IsValidRowHandle(int rowHandle) => GridControl != null && rowHandle >= 0 && rowHandle < GridControl.Rows.Count;

		/// <summary>Data rows are those with a handle from 0 (group rows have negative handles; none here).</summary>
		public bool IsDataRow(int rowHandle) => rowHandle >= 0 && rowHandle < DataRowCount;

		/// <summary>The view does not group its rows: no row is a group row.</summary>
		public bool IsGroupRow(int rowHandle) => false;

		public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;

		private void RaiseSelectionChanged() => SelectionChanged?.Invoke(this, new DevExpress.Data.SelectionChangedEventArgs(System.ComponentModel.CollectionChangeAction.Refresh, -1));

		/// <summary>The focused column (the column of the grid's current cell).</summary>
		public GridColumn FocusedColumn
		{
			get => focusedColumn ?? GridControl?.CurrentCell?.OwningColumn?.Tag as GridColumn;
			set
			{
				var old = FocusedColumn;
				focusedColumn = value;
				var grid = GridControl;
				if (grid?.CurrentCell != null && value != null)
				{
					var target = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == value);
					if (target != null)
						grid.CurrentCell = grid.Rows[grid.CurrentCell.RowIndex].Cells[target.Index];
				}
				if (old != value)
					FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(old, value));
			}
		}

		public event FocusedColumnChangedEventHandler FocusedColumnChanged;

		/// <summary>The focused cell's value.</summary>
		public object FocusedValue => GetRowCellValue(FocusedRowHandle, FocusedColumn);

		/// <summary>The visible columns in their order.</summary>
		public List<GridColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();

		/// <summary>Gives a column of the focused row an error text (shown on its cell); an empty text clears it.</summary>
		public void SetColumnError(GridColumn column, string errorText)
		{
			if (column == null)
				return;
			if (string.IsNullOrEmpty(errorText))
				columnErrors.Remove(column);
			else
				columnErrors[column] = errorText;
			var grid = GridControl;
			var cell = grid?.CurrentCell;
			var target = grid?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
			if (cell != null && target != null)
				grid.Rows[cell.RowIndex].Cells[target.Index].ErrorText = errorText ?? string.Empty;
		}

		public bool HasColumnErrors => columnErrors.Count > 0;

		public void ClearColumnErrors()
		{
			foreach (var column in columnErrors.Keys.ToList())
				SetColumnError(column, null);
		}

		public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
		public ViewFilterOptions OptionsFilter { get; } = new ViewFilterOptions();
		public ViewClipboardOptions OptionsClipboard { get; } = new ViewClipboardOptions();
		public ViewFindOptions OptionsFind { get; } = new ViewFindOptions();

		/// <summary>The editor open in the focused cell: none (the cells edit in the grid's own boxes).</summary>
		public DevExpress.XtraEditors.BaseEdit ActiveEditor => null;

		public void ShowEditor() => GridControl?.BeginEdit(true);

		public void HideEditor() => GridControl?.CancelEdit();

		public event CancelEventHandler ShowingEditor;
		public event EventHandler ShownEditor;
		public event EventHandler HiddenEditor;
		public event DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler ValidatingEditor;
		public event InvalidRowExceptionEventHandler InvalidRowException;
		public event EventHandler RowCountChanged;
		public event EventHandler Layout;

		/// <summary>The view's layout changed (columns, bands, their widths): Layout is raised.</summary>
		public void LayoutChanged() => RaiseLayoutChanged();
		public event KeyEventHandler KeyUp;
		public event EventHandler GotFocus;
		public event CustomColumnSortEventHandler CustomColumnSort;
		public event DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler RowStyle;

		/// <summary>Asks the ValidatingEditor handlers about a value typed in a cell; false when one refuses it.</summary>
		internal bool RaiseValidatingEditor(DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			ValidatingEditor?.Invoke(this, e);
			return e.Valid;
		}

		/// <summary>Lets the ShowingEditor handlers refuse to open a cell's editor.</summary>
		internal bool RaiseShowingEditor()
		{
			var e = new CancelEventArgs();
			ShowingEditor?.Invoke(this, e);
			return !e.Cancel;
		}

		internal void RaiseShownEditor() => ShownEditor?.Invoke(this, EventArgs.Empty);
		internal void RaiseHiddenEditor() => HiddenEditor?.Invoke(this, EventArgs.Empty);
		internal void RaiseKeyUp(KeyEventArgs e) => KeyUp?.Invoke(this, e);
		internal void RaiseGotFocus(EventArgs e) => GotFocus?.Invoke(this, e);
		internal void RaiseRowCountChanged() => RowCountChanged?.Invoke(this, EventArgs.Empty);
		internal void RaiseLayoutChanged() => Layout?.Invoke(this, EventArgs.Empty);

		internal void RaiseInvalidRowException(InvalidRowExceptionEventArgs e) => InvalidRowException?.Invoke(this, e);

		internal AppearanceObject RaiseRowStyle(int rowHandle)
		{
			var e = new DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs(rowHandle, new AppearanceObject());
			RowStyle?.Invoke(this, e);
			return e.Appearance;
		}

		/// <summary>The order of two rows by a column: a CustomColumnSort handler's result, else their values compared.</summary>
		internal int CompareRows(GridColumn column, int row1, int row2, DevExpress.Data.ColumnSortOrder order)
		{
			object value1 = GetRowCellValue(row1, column), value2 = GetRowCellValue(row2, column);
			var e = new CustomColumnSortEventArgs(column, value1, value2, row1, row2, order) { RowObject1 = GetRow(row1), RowObject2 = GetRow(row2) };
			CustomColumnSort?.Invoke(this, e);
			if (e.Handled)
				return e.Result;
			return System.Collections.Comparer.Default.Compare(value1, value2);
		}

		/// <summary>Focuses the last data row.</summary>
		public void MoveLast()
		{
			if (DataRowCount > 0)
				FocusedRowHandle = DataRowCount - 1;
		}

		/// <summary>Removes the selected rows from the data source.</summary>
		public void DeleteSelectedRows()
		{
			foreach (var handle in GetSelectedRows().OrderByDescending(h => h))
				DeleteRow(handle);
			selectedRows.Clear();
		}

		/// <summary>Creates columns for the data source's fields.</summary>
		public void PopulateColumns()
		{
			var grid = GridControl;
			if (grid?.DataSource == null)
				return;
			var manager = grid.BindingContext?[grid.DataSource, grid.DataMember] as CurrencyManager;
			if (manager == null)
				return;
			BeginInit();
			Columns.Clear();
			foreach (PropertyDescriptor property in manager.GetItemProperties())
				Columns.Add(new GridColumn { FieldName = property.Name, Caption = property.DisplayName, Visible = true });
			EndInit();
		}

		/// <summary>Sizes the columns to their contents.</summary>
		public void BestFitColumns() => GridControl?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

		/// <summary>Scrolls the row into view.</summary>
		public void MakeRowVisible(int rowHandle)
		{
			if (IsValidRowHandle(rowHandle) && GridControl.Rows[rowHandle].Visible)
				GridControl.FirstDisplayedScrollingRowIndex = rowHandle;
		}

		public int TopRowIndex
		{
			get => GridControl?.FirstDisplayedScrollingRowIndex ?? 0;
			set
			{
				if (IsValidRowHandle(value))
					GridControl.FirstDisplayedScrollingRowIndex = value;
			}
		}

		public int GetVisibleIndex(int rowHandle) => rowHandle;

		public int GetVisibleRowHandle(int rowVisibleIndex) => rowVisibleIndex;

		/// <summary>Ends the edit of the focused row, passing it to the data source.</summary>
		public bool UpdateCurrentRow()
		{
			var ok = GridControl?.EndEdit() ?? true;
			if (ok)
				RaiseRowUpdated(FocusedRowHandle);
			return ok;
		}

		public bool FocusedRowModified => GridControl?.IsCurrentRowDirty ?? false;

		public void RefreshRow(int rowHandle) => GridControl?.RefreshRow(rowHandle);

		public void RefreshRowCell(int rowHandle, GridColumn column) => GridControl?.RefreshRow(rowHandle);

		public bool HasFocus => GridControl?.Focused ?? false;



		/// <summary>Selects every row.</summary>
		public void SelectAll()
		{
			for (int i = 0; i < DataRowCount; i++)
				SelectRow(i);
		}

		/// <summary>The handle of the first row whose data object is the given one.</summary>
		public int FindRow(object row)
		{
			for (int i = 0; i < DataRowCount; i++)
				if (Equals(GetRow(i), row))
					return i;
			return DevExpress.XtraGrid.GridControl.InvalidRowHandle;
		}

		public int ViewRowHandleToDataSourceIndex(int rowHandle) => rowHandle;

		public string GetRowCellDisplayText(int rowHandle, GridColumn column) => Convert.ToString(GetRowCellValue(rowHandle, column));

		public int GetNextVisibleRow(int rowVisibleIndex) => rowVisibleIndex + 1 < RowCount ? rowVisibleIndex + 1 : DevExpress.XtraGrid.GridControl.InvalidRowHandle;

		public int GetPrevVisibleRow(int rowVisibleIndex) => rowVisibleIndex > 0 ? rowVisibleIndex - 1 : DevExpress.XtraGrid.GridControl.InvalidRowHandle;

		private string findFilterText = string.Empty;

		/// <summary>The find panel's text; a grid view shows only the rows that contain it.</summary>
		public string FindFilterText
		{
			get => findFilterText;
			set
			{
				findFilterText = value ?? string.Empty;
				(this as GridView)?.ApplyFindFilter(findFilterText);
			}
		}

		/// <summary>Sorting changes between these calls are applied once at the end.</summary>
		public void BeginSort() => BeginUpdate();

		public void EndSort() => EndUpdate();

		public void InvalidateFooter() => GridControl?.Invalidate();

		/// <summary>Restores the view's basic layout: columns in their order, visible.</summary>
		public void SetLayoutBasic() => OnColumnsChanged();

		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => GridControl?.LookAndFeel;

		public event MouseEventHandler MouseMove;
		public event EventHandler MouseLeave;

		internal void RaiseMouseMove(MouseEventArgs e) => MouseMove?.Invoke(this, e);
		internal void RaiseMouseLeave(EventArgs e) => MouseLeave?.Invoke(this, e);
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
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

		public object CellValue { get; set; }
	}

	public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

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

		public bool ShowSplitItem { get; set; } = true;
	}

	public class GridOptionsNavigation
	{
		public bool UseTabKey { get; set; } = true;

		public bool AutoFocusNewRow { get; set; }
		public bool AutoMoveRowFocus { get; set; } = true;
		public bool EnterMoveNextColumn { get; set; }
		public bool UseOfficePageNavigation { get; set; }

		public bool UseAdvVertNavigation { get; set; } = true;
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

		public bool EnableAppearanceFocusedRow { get; set; } = true;
		public bool EnableAppearanceHideSelection { get; set; } = true;
		public bool InvertSelection { get; set; }
		public GridMultiSelectMode MultiSelectMode { get; set; }

		public DevExpress.Utils.DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
		public DevExpress.Utils.DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
	}

	/// <summary>A context menu about to show at a point of a grid view; a handler may fill or cancel it.</summary>
	public partial class PopupMenuShowingEventArgs : EventArgs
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

	public class GridOptionsBehavior : ColumnViewOptionsBehavior
	{
		/// <summary>Whether the rows scroll smoothly (kept; the grid scrolls by rows).</summary>
		public bool AllowSmoothScrolling { get; set; }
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
		public bool AutoPopulateColumns { get; set; } = true;
		public GridEditingMode EditingMode { get; set; }

		public DevExpress.Utils.DefaultBoolean AllowFixedGroups { get; set; }
		public DevExpress.Utils.DefaultBoolean AllowPixelScrolling { get; set; }
		public bool AutoExpandAllGroups { get; set; }
		public bool AutoSelectAllInEditor { get; set; } = true;
	}

	public partial class GridOptionsView
	{
		private readonly Action changed;
		private NewItemRowPosition newItemRowPosition;

		protected internal GridOptionsView(Action changed)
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

		public bool AllowHtmlDrawGroups { get; set; } = true;
		public DevExpress.Utils.DefaultBoolean ColumnHeaderAutoHeight { get; set; }
		public bool ShowGroupExpandCollapseButtons { get; set; } = true;

		public bool AllowHtmlDrawHeaders { get; set; }
		public GroupFooterShowMode GroupFooterShowMode { get; set; }
		public bool ShowGroupedColumns { get; set; }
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

	public partial class GridView : ColumnView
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
			var info = new ViewInfo.GridHitInfo { HitPoint = point };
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
			OptionsView = CreateOptionsView(OnColumnsChanged);
			OptionsBehavior = new GridOptionsBehavior(OnColumnsChanged);
			OptionsSelection = new GridOptionsSelection(OnColumnsChanged);
		}

		public GridOptionsBehavior OptionsBehavior { get; }
		public GridOptionsCustomization OptionsCustomization => optionsCustomization ??= CreateOptionsCustomization();

		private GridOptionsCustomization optionsCustomization;

		internal virtual GridOptionsCustomization CreateOptionsCustomization() => new GridOptionsCustomization();

		internal virtual GridOptionsView CreateOptionsView(Action changed) => new GridOptionsView(changed);
		public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
		public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
		public GridOptionsSelection OptionsSelection { get; }
		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
		public DrawFocusRectStyle FocusRectStyle { get; set; }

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

		public GridView(GridControl ownerGrid) : this()
		{
			GridControl = ownerGrid;
		}

		public DrawFocusRectStyle DrawFocusRectStyle { get => FocusRectStyle; set => FocusRectStyle = value; }
		public int FixedLineWidth { get; set; } = 2;
		public string GroupFormat { get; set; } = "{0}: [#image]{1} {2}";
		public string GroupPanelText { get; set; }
		public int GroupRowHeight { get; set; }
		public int LevelIndent { get; set; } = -1;
		public int RowHeight { get; set; } = -1;
		public int IndicatorWidth { get; set; } = -1;
		public DevExpress.XtraGrid.Views.Base.ScrollVisibility VertScrollVisibility { get; set; }
		public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
		public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
		public GridViewPrintAppearances AppearancePrint { get; } = new GridViewPrintAppearances();
		public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();

		/// <summary>The find panel, once made.</summary>
		public DevExpress.XtraGrid.Controls.FindControl FindPanel { get; private set; }

		/// <summary>The name the view's kind is registered under.</summary>
		protected virtual string ViewName => "GridView";

		protected virtual DevExpress.XtraGrid.Controls.FindControl CreateFindPanel(object findPanelProperties) => new DevExpress.XtraGrid.Controls.FindControl(this, findPanelProperties);

		/// <summary>Shows the find panel (made on first use).</summary>
		public void ShowFindPanel()
		{
			if (FindPanel == null)
			{
				FindPanel = CreateFindPanel(null);
				FindPanel.Dock = DockStyle.Top;
				FindPanel.Height = 30;
				GridControl?.Parent?.Controls.Add(FindPanel);
			}
			FindPanel.Visible = true;
		}

		/// <summary>Shows only the rows with a cell whose text contains the given text (all rows for an empty text).</summary>
		public void ApplyFindFilter(string text)
		{
			var grid = GridControl;
			if (grid == null)
				return;
			var currency = grid.DataSource == null ? null : grid.BindingContext?[grid.DataSource, grid.DataMember] as CurrencyManager;
			currency?.SuspendBinding();
			foreach (DataGridViewRow row in grid.Rows)
			{
				if (row.IsNewRow)
					continue;
				bool match = string.IsNullOrEmpty(text) || row.Cells.Cast<DataGridViewCell>().Any(c => (c.FormattedValue?.ToString() ?? string.Empty).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0);
				if (row.Visible != match && !(row.Index == grid.CurrentCell?.RowIndex && !match))
					row.Visible = match;
			}
			currency?.ResumeBinding();
		}

		/// <summary>The number of group rows (the view does not group: columns with a group index are kept only, and a
		/// designer's count is taken and left unused).</summary>
		public int GroupCount { get => 0; set { } }

		public int GetChildRowCount(int rowHandle) => 0;
		public int GetChildRowHandle(int rowHandle, int childIndex) => DevExpress.XtraGrid.GridControl.InvalidRowHandle;
		public int GetParentRowHandle(int rowHandle) => DevExpress.XtraGrid.GridControl.InvalidRowHandle;
		public void ExpandAllGroups() { }

		private readonly HashSet<int> expandedMasterRows = new HashSet<int>();

		/// <summary>Expands or collapses a master row (its details are not shown: no level views are made).</summary>
		public void SetMasterRowExpanded(int rowHandle, bool expanded)
		{
			if (expanded ? expandedMasterRows.Add(rowHandle) : expandedMasterRows.Remove(rowHandle))
				if (expanded)
					MasterRowExpanded?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, 0));
		}

		public bool GetRowExpanded(int rowHandle) => expandedMasterRows.Contains(rowHandle);

		public BaseView GetDetailView(int rowHandle, int relationIndex) => null;

		public BaseView GetVisibleDetailView(int rowHandle) => null;

		public event CustomMasterRowEventHandler MasterRowExpanded;
		public event RowAllowEventHandler BeforeLeaveRow;
		public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
		public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
		public event CustomDrawEventHandler CustomDrawEmptyForeground;

		/// <summary>Asks the BeforeLeaveRow handlers whether the focus may leave a row.</summary>
		internal bool RaiseBeforeLeaveRow(int rowHandle)
		{
			var e = new RowAllowEventArgs(rowHandle, true);
			BeforeLeaveRow?.Invoke(this, e);
			return e.Allow;
		}

		/// <summary>Adds a new row to the data source and focuses it.</summary>
		public void AddNewRow()
		{
			var grid = GridControl;
			if (grid == null)
				return;
			var manager = grid.DataSource == null ? null : grid.BindingContext?[grid.DataSource, grid.DataMember] as CurrencyManager;
			if (manager?.List is System.ComponentModel.IBindingList list && list.AllowNew)
			{
				list.AddNew();
				RaiseInitNewRow(list.Count - 1);
				FocusedRowHandle = list.Count - 1;
			}
			else if (grid.DataSource == null)
			{
				int index = grid.Rows.Add();
				RaiseInitNewRow(index);
				FocusedRowHandle = index;
			}
		}

		public DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo GetViewInfo() => new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo(this);

		/// <summary>Called when the view is put on another grid.</summary>
		protected virtual void OnGridControlChanged(GridControl prevControl)
		{
		}

		public int DetailHeight { get; set; } = 350;
		public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
		public event RowAllowEventHandler GroupRowCollapsing;
		public event CustomColumnSortEventHandler CustomColumnGroup;

		/// <summary>The view does not group its rows: nothing to collapse.</summary>
		public void CollapseAllGroups() { }

		public event RowClickEventHandler RowClick;

		internal void RaiseRowClick(RowClickEventArgs e) => RowClick?.Invoke(this, e);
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

	public partial class OptionsColumn
	{
		public bool AllowFocus { get; set; } = true;
		public bool AllowMove { get; set; } = true;
		public bool AllowSize { get; set; } = true;
		public DefaultBoolean AllowSort { get; set; }
		public bool ReadOnly { get; set; }
		public bool FixedWidth { get; set; }
		public bool AllowEdit { get; set; } = true;

		public bool ShowCaption { get; set; } = true;

		public bool ShowInCustomizationForm { get; set; } = true;

		public DevExpress.Utils.DefaultBoolean AllowGroup { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
		public bool ShowInExpressionEditor { get; set; } = true;
	}

	public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith }

	/// <summary>Filter options of a column (kept; no filter row is shown).</summary>
	public class OptionsColumnFilter
	{
		public bool AllowFilter { get; set; } = true;
		public AutoFilterCondition AutoFilterCondition { get; set; }
		public bool AllowAutoFilter { get; set; } = true;
		public DevExpress.Utils.DefaultBoolean FilterBySortField { get; set; }
	}

	/// <summary>A column: shown when Visible, at VisibleIndex (-1 when hidden).</summary>
	public partial class GridColumn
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

		public DevExpress.XtraGrid.Columns.FixedStyle Fixed { get; set; }
		public ColumnSortMode SortMode { get; set; }
		public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
		public int SortIndex { get; set; } = -1;
		public int GroupIndex { get; set; } = -1;
		public ColumnFilterMode FilterMode { get; set; }
		public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();

		/// <summary>The width that fits the header and the cells' texts.</summary>
		public int GetBestWidth()
		{
			var grid = View?.GridControl;
			var target = grid?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == this);
			return target?.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true) ?? Width;
		}

		public int MinWidth { get; set; }
		public int MaxWidth { get; set; }
		public int AbsoluteIndex => View?.Columns.IndexOf(this) ?? -1;
		public Type UnboundDataType { get; set; }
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

		public GridColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);

		internal virtual GridColumn CreateColumn() => new GridColumn();

		/// <summary>Adds a visible column bound to the field.</summary>
		public GridColumn AddField(string fieldName)
		{
			var column = CreateColumn();
			column.FieldName = fieldName;
			column.Name = "col" + fieldName;
			column.Caption = fieldName;
			Add(column);
			return column;
		}

		public GridColumn AddVisible(string fieldName)
		{
			var column = AddField(fieldName);
			column.Visible = true;
			return column;
		}
	}

	public class GridColumnImageOptions
	{
		public System.Drawing.StringAlignment Alignment { get; set; }
		public System.Drawing.Image Image { get; set; }
		public int ImageIndex { get; set; } = -1;

		public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }

		public System.Drawing.Size SvgImageSize { get; set; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public enum GridHitTest { None, Column, ColumnEdge, ColumnPanel, RowCell, Row, RowIndicator, EmptyRow, GroupPanel, Footer, RowPreview }

	public partial class GridHitInfo
	{
		/// <summary>What the point is on: a cell, a column header or nothing.</summary>
		public GridHitTest HitTest => InRowCell ? GridHitTest.RowCell : InColumnPanel ? GridHitTest.Column : GridHitTest.None;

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

	public enum SelectionDrawMode { Default, Classic, Modern, Item }

	public partial class WinExplorerViewStyleOptions
	{
		public Size ImageSize { get; set; }
		public SelectionDrawMode SelectionDrawMode { get; set; }
	}

	public partial class WinExplorerViewOptionsViewStyles
	{
		public WinExplorerViewStyleOptions Medium { get; } = new WinExplorerViewStyleOptions();
	}

	public partial class WinExplorerViewOptionsView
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
	public partial class WinExplorerView : DevExpress.XtraGrid.Views.Base.ColumnView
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

		/// <summary>The condition as an expression, for Condition = Expression (kept).</summary>
		public string Expression { get; set; }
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
		public GridGroupSummaryItem Add(DevExpress.Data.SummaryItemType summaryType, string fieldName, DevExpress.XtraGrid.Columns.GridColumn showInGroupColumnFooter, string displayFormat = null)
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

		public void AddRange(GridSummaryItem[] items)
		{
			foreach (var item in items)
				Add((GridGroupSummaryItem)item);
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

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ScrollVisibility { Never, Always, Auto }

	/// <summary>The behaviour options of column views.</summary>
	public partial class ColumnViewOptionsBehavior
	{
	}


	public class RowEventArgs : EventArgs
	{
		public RowEventArgs(int rowHandle)
		{
			RowHandle = rowHandle;
		}

		public int RowHandle { get; }
	}

	public delegate void RowEventHandler(object sender, RowEventArgs e);

	public class RowAllowEventArgs : RowEventArgs
	{
		public RowAllowEventArgs(int rowHandle, bool allow) : base(rowHandle)
		{
			Allow = allow;
		}

		public bool Allow { get; set; }
	}

	public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);

	/// <summary>The base of the custom-draw events: where and with what to draw, and whether the handler drew it.</summary>
	public class CustomDrawEventArgs : EventArgs
	{
		public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance)
		{
			Cache = cache;
			Bounds = bounds;
			Appearance = appearance ?? new AppearanceObject();
		}

		public GraphicsCache Cache { get; }
		public Graphics Graphics => Cache?.Graphics;
		public Rectangle Bounds { get; }
		public AppearanceObject Appearance { get; }
		public bool Handled { get; set; }

		/// <summary>Lets the element draw as it would without the handler (nothing more is drawn here).</summary>
		public void DefaultDraw()
		{
		}
	}

	/// <summary>The graphics a view is painted on.</summary>
	public class PaintExEventArgs : EventArgs
	{
		public PaintExEventArgs(GraphicsCache cache)
		{
			Cache = cache;
		}

		public GraphicsCache Cache { get; }
	}

	public delegate void PaintExEventHandler(object sender, PaintExEventArgs e);

	public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);

	public class RowObjectCustomDrawEventArgs : CustomDrawEventArgs
	{
		public RowObjectCustomDrawEventArgs(GraphicsCache cache, int rowHandle, Rectangle bounds, AppearanceObject appearance) : base(cache, bounds, appearance)
		{
			RowHandle = rowHandle;
		}

		public int RowHandle { get; }
		public object Info { get; set; }
	}

	public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

	public class RowCellObjectCustomDrawEventArgs : RowObjectCustomDrawEventArgs
	{
		public RowCellObjectCustomDrawEventArgs(GraphicsCache cache, int rowHandle, GridColumn column, Rectangle bounds, AppearanceObject appearance) : base(cache, rowHandle, bounds, appearance)
		{
			Column = column;
		}

		public GridColumn Column { get; }
	}

	public class FocusedColumnChangedEventArgs : EventArgs
	{
		public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn)
		{
			PrevFocusedColumn = prevFocusedColumn;
			FocusedColumn = focusedColumn;
		}

		public GridColumn PrevFocusedColumn { get; }
		public GridColumn FocusedColumn { get; }
	}

	public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

	/// <summary>A row that could not be saved: the handler says whether to show the error, drop the change or leave it.</summary>
	public class InvalidRowExceptionEventArgs : EventArgs
	{
		public InvalidRowExceptionEventArgs(int rowHandle, object row, string errorText, Exception exception)
		{
			RowHandle = rowHandle;
			Row = row;
			ErrorText = errorText;
			Exception = exception;
		}

		public int RowHandle { get; }
		public object Row { get; }
		public string ErrorText { get; set; }
		public Exception Exception { get; }
		public DevExpress.XtraEditors.Controls.ExceptionMode ExceptionMode { get; set; } = DevExpress.XtraEditors.Controls.ExceptionMode.DisplayError;
	}

	public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

	/// <summary>Where a dragged column or band would be dropped.</summary>
	public class PositionInfo
	{
		public Rectangle Bounds { get; set; }
		public bool Valid { get; set; }
		public int Index { get; set; } = -1;
	}

	public class DragObjectOverEventArgs : EventArgs
	{
		public DragObjectOverEventArgs(object dragObject, PositionInfo dropInfo)
		{
			DragObject = dragObject;
			DropInfo = dropInfo;
		}

		public object DragObject { get; }
		public PositionInfo DropInfo { get; }
	}

	public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);

	public class DragObjectDropEventArgs : EventArgs
	{
		public DragObjectDropEventArgs(object dragObject, PositionInfo dropInfo)
		{
			DragObject = dragObject;
			DropInfo = dropInfo;
		}

		public object DragObject { get; }
		public PositionInfo DropInfo { get; }
	}

	public delegate void DragObjectDropEventHandler(object sender, DragObjectDropEventArgs e);

	/// <summary>Compares two rows' values of a column for its sort; a handler that sets Handled gives Result.</summary>
	public class CustomColumnSortEventArgs : EventArgs
	{
		public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, int listSourceRowIndex1, int listSourceRowIndex2, DevExpress.Data.ColumnSortOrder sortOrder)
		{
			Column = column;
			Value1 = value1;
			Value2 = value2;
			ListSourceRowIndex1 = listSourceRowIndex1;
			ListSourceRowIndex2 = listSourceRowIndex2;
			SortOrder = sortOrder;
		}

		public GridColumn Column { get; }
		public object Value1 { get; }
		public object Value2 { get; }
		public int ListSourceRowIndex1 { get; }
		public int ListSourceRowIndex2 { get; }
		public DevExpress.Data.ColumnSortOrder SortOrder { get; }
		/// <summary>The data objects of the two rows compared.</summary>
		public object RowObject1 { get; internal set; }
		public object RowObject2 { get; internal set; }
		public int Result { get; set; }
		public bool Handled { get; set; }
	}

	public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Base
{
	// A cell's drawing arguments made by the caller itself (the data viewer and stages viewer read a cell's text so).
	public partial class RowCellCustomDrawEventArgs
	{
		public RowCellCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, System.Drawing.Rectangle bounds, DevExpress.Utils.AppearanceObject appearance,
			int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column, object cellValue, string displayText)
			: this(rowHandle, column, appearance)
		{
			Graphics = cache?.Graphics;
			Bounds = bounds;
			CellValue = cellValue;
			DisplayText = displayText;
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public partial class ColumnViewOptionsBehavior
	{
		/// <summary>How a cell's editor opens (kept: the grid opens it on a click).</summary>
		public DevExpress.Utils.EditorShowMode EditorShowMode { get; set; }

		/// <summary>Whether Tab leaves the grid (kept).</summary>
		public bool FocusLeaveOnTab { get; set; }
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public static class ViewAppearancesIndicator
	{
		/// <summary>The row indicators' look: the header panel's, as the stand-in draws them alike.</summary>
		public static DevExpress.Utils.AppearanceObject GetIndicatorAppearance(this ViewAppearances appearances) => appearances.HeaderPanel;
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public partial class ColumnViewOptionsBehavior
	{
		public DevExpress.Utils.DefaultBoolean AllowAddRows { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
		public DevExpress.Utils.DefaultBoolean AllowDeleteRows { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public class ColumnEventArgs : System.EventArgs
	{
		public ColumnEventArgs(DevExpress.XtraGrid.Columns.GridColumn column) { Column = column; }
		public DevExpress.XtraGrid.Columns.GridColumn Column { get; }
	}

	public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

	public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }

	[Flags]
	public enum GridRowCellState { Default = 0, Focused = 1, Selected = 2, GridFocused = 4, Dirty = 8, FocusedAndGridFocused = 16, Even = 32, Odd = 64 }

	public partial class RowIndicatorCustomDrawEventArgs : DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs
	{
		public RowIndicatorCustomDrawEventArgs(GraphicsCache cache, int rowHandle, Rectangle bounds, AppearanceObject appearance) : base(cache, rowHandle, bounds, appearance)
		{
		}
	}

	public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

	public enum DetailMode { Default, Classic, Embedded }

	/// <summary>A click on a row: the mouse arguments with the row's handle and what was hit.</summary>
	public class RowClickEventArgs : MouseEventArgs
	{
		public RowClickEventArgs(MouseEventArgs e, int rowHandle, DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
			RowHandle = rowHandle;
			HitInfo = hitInfo;
		}

		public int RowHandle { get; }
		public DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo HitInfo { get; }
		public bool Handled { get; set; }
	}

	public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

	public class RowStyleEventArgs : EventArgs
	{
		public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
		{
			RowHandle = rowHandle;
			Appearance = appearance;
		}

		public int RowHandle { get; }
		public AppearanceObject Appearance { get; }
		public bool HighPriority { get; set; }

		public GridRowCellState State { get; set; }
	}

	public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

	public class FooterCellCustomDrawEventArgs : DevExpress.XtraGrid.Views.Base.RowCellObjectCustomDrawEventArgs
	{
		public FooterCellCustomDrawEventArgs(GraphicsCache cache, int rowHandle, GridColumn column, Rectangle bounds, AppearanceObject appearance, string displayText) : base(cache, rowHandle, column, bounds, appearance)
		{
			Info = new FooterCellInfo { DisplayText = displayText };
		}

		public new FooterCellInfo Info { get; }
	}

	/// <summary>The text of a footer cell being drawn.</summary>
	public partial class FooterCellInfo
	{
		public string DisplayText { get; set; }
	}

	public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);

	public class ColumnHeaderCustomDrawEventArgs : DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs
	{
		public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, GridColumn column, Rectangle bounds, AppearanceObject appearance) : base(cache, bounds, appearance)
		{
			Column = column;
			Info = new HeaderObjectInfoArgs { Caption = column?.Caption, Bounds = bounds };
			Painter = new HeaderObjectPainter(this);
		}

		public GridColumn Column { get; }
		public HeaderObjectInfoArgs Info { get; }
		public HeaderObjectPainter Painter { get; }
	}

	/// <summary>What a column header shows: its caption and the elements drawn in it (kept).</summary>
	public class HeaderObjectInfoArgs
	{
		public string Caption { get; set; }
		public Rectangle Bounds { get; set; }
		public System.Collections.Generic.List<object> InnerElements { get; } = new System.Collections.Generic.List<object>();
	}

	/// <summary>Draws a column header: its caption in its bounds.</summary>
	public class HeaderObjectPainter
	{
		private readonly ColumnHeaderCustomDrawEventArgs args;

		internal HeaderObjectPainter(ColumnHeaderCustomDrawEventArgs args)
		{
			this.args = args;
		}

		public void DrawObject(HeaderObjectInfoArgs info)
		{
			if (args.Graphics == null)
				return;
			ControlPaint.DrawButton(args.Graphics, info.Bounds, ButtonState.Flat);
			TextRenderer.DrawText(args.Graphics, info.Caption ?? string.Empty, args.Appearance.GetFont(), info.Bounds, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
		}
	}

	public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

	/// <summary>Asks about a master row's details (here: whether it has any).</summary>
	public class CustomMasterRowEventArgs : EventArgs
	{
		public CustomMasterRowEventArgs(int rowHandle, int relationIndex)
		{
			RowHandle = rowHandle;
			RelationIndex = relationIndex;
		}

		public int RowHandle { get; }
		public int RelationIndex { get; }
		public bool IsEmpty { get; set; }
		public bool Allow { get; set; } = true;
	}

	public delegate void MasterRowEmptyEventHandler(object sender, CustomMasterRowEventArgs e);

	public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

	/// <summary>Options of a master view's details (kept).</summary>
	public class GridOptionsDetail
	{
		public bool EnableMasterViewMode { get; set; } = true;
		public bool ShowDetailTabs { get; set; } = true;
		public bool AllowZoomDetail { get; set; } = true;
		public bool SmartDetailExpand { get; set; } = true;
		public bool SmartDetailHeight { get; set; }
		public bool AllowExpandEmptyDetails { get; set; }

		public DevExpress.XtraGrid.Views.Grid.DetailMode DetailMode { get; set; }
	}

	/// <summary>The view's filter options (kept).</summary>
	public class ViewFilterOptions
	{
		public bool AllowFilterEditor { get; set; } = true;
		public bool AllowColumnMRUFilterList { get; set; } = true;
		public bool AllowMRUFilterList { get; set; } = true;
		public bool AllowFilterIncrementalSearch { get; set; } = true;
		public bool ShowAllTableValuesInCheckedFilterPopup { get; set; }
		public bool AllowMultiSelectInCheckedFilterPopup { get; set; } = true;
		public bool FilterEditorUseMenuForOperandsAndOperators { get; set; }
	}

	public class ViewClipboardOptions
	{
		public DevExpress.Utils.DefaultBoolean AllowCopy { get; set; }
		public DevExpress.Utils.DefaultBoolean CopyColumnHeaders { get; set; }
	}

	public class ViewFindOptions
	{
		public bool AlwaysVisible { get; set; }
		public bool AllowFindPanel { get; set; } = true;
		public bool ShowCloseButton { get; set; } = true;
		public bool ShowClearButton { get; set; } = true;
		public bool ShowFindButton { get; set; } = true;
		public int FindDelay { get; set; } = 1000;
		public DevExpress.XtraEditors.FindMode FindMode { get; set; }
		public bool HighlightFindResults { get; set; } = true;
	}

	public class GridOptionsPrint
	{
		public bool AutoWidth { get; set; } = true;
		public bool PrintHeader { get; set; } = true;
		public bool PrintFooter { get; set; } = true;
		public bool PrintHorzLines { get; set; } = true;
		public bool PrintVertLines { get; set; } = true;
		public bool EnableAppearanceEvenRow { get; set; }
	}

	/// <summary>The appearances used when printing (kept).</summary>
	public class GridViewPrintAppearances
	{
		public AppearanceObject Row { get; } = new AppearanceObject();
		public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
		public AppearanceObject FooterPanel { get; } = new AppearanceObject();
		public AppearanceObject GroupRow { get; } = new AppearanceObject();
		public AppearanceObject Lines { get; } = new AppearanceObject();
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum RowVisibleState { Hidden, Visible, Partially }

	public partial class GridView
	{
		public RowVisibleState IsRowVisible(int rowHandle)
		{
			if (GridControl == null || rowHandle < 0 || rowHandle >= GridControl.Rows.Count || !GridControl.Rows[rowHandle].Displayed)
				return RowVisibleState.Hidden;
			var rect = GridControl.GetRowDisplayRectangle(rowHandle, false);
			return rect.Height == GridControl.GetRowDisplayRectangle(rowHandle, true).Height ? RowVisibleState.Visible : RowVisibleState.Partially;
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridView
	{
		public event DevExpress.Data.CustomSummaryEventHandler CustomSummaryCalculate;

		/// <summary>Creates the columns for the fields of the data source (a table's hidden columns get none).</summary>
		public void PopulateColumns(object dataSource)
		{
			BeginInit();
			Columns.Clear();
			if (dataSource is DataTable table)
			{
				foreach (DataColumn column in table.Columns)
					if (column.ColumnMapping != MappingType.Hidden)
						Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = column.ColumnName, Caption = column.Caption, Visible = true });
			}
			else if (dataSource != null)
			{
				foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(dataSource))
					Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = property.Name, Caption = property.DisplayName, Visible = true });
			}
			EndInit();
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridView
	{
		/// <summary>The value being edited: the focused cell's (the stand-in edits in the cell itself).</summary>
		public object EditingValue => FocusedValue;

		/// <summary>Asks the editor a cell is edited with (the stand-in edits with the one CustomRowCellEdit gives).</summary>
		public event DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler CustomRowCellEditForEditing;
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class RowIndicatorCustomDrawEventArgs
	{
		public new DevExpress.XtraGrid.Views.Grid.ViewInfo.IndicatorObjectInfoArgs Info { get; } = new DevExpress.XtraGrid.Views.Grid.ViewInfo.IndicatorObjectInfoArgs();
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridView
	{
		/// <summary>The appearances the view paints with (its own; no skin here).</summary>
		public DevExpress.XtraGrid.Views.Base.ViewAppearances PaintAppearance => Appearance;
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridView
	{
		public event DevExpress.XtraGrid.Views.Base.ColumnEventHandler ColumnWidthChanged;

		public event System.EventHandler ColumnPositionChanged;

		internal void RaiseColumnWidthChanged(DevExpress.XtraGrid.Columns.GridColumn column) =>
			ColumnWidthChanged?.Invoke(this, new DevExpress.XtraGrid.Views.Base.ColumnEventArgs(column));

		internal void RaiseColumnPositionChanged() => ColumnPositionChanged?.Invoke(this, System.EventArgs.Empty);

		/// <summary>The row object under a point of the grid (client coordinates), or null.</summary>
		public object GetRowByPoint(System.Drawing.Point point)
		{
			var info = CalcHitInfo(point);
			return info.InRowCell ? GetRow(info.RowHandle) : null;
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	/// <summary>What a grid view shows: its row height, from the grid's rows.</summary>
	public partial class GridViewInfo
	{
		private readonly GridView view;

		public GridViewInfo(GridView view)
		{
			this.view = view;
		}

		public GridView View => view;

		public int MinRowHeight => view.GridControl?.RowTemplate.Height ?? 20;

		public Rectangle ViewRects => view.GridControl?.ClientRectangle ?? Rectangle.Empty;

		/// <summary>The height the view needs to show all its rows in the given bounds (with the header when asked), up to the bounds' height.</summary>
		public int CalcRealViewHeight(Rectangle bounds, bool withHeader)
		{
			var grid = view.GridControl;
			if (grid == null)
				return bounds.Height;
			int height = grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Sum(r => r.Height) + (withHeader && grid.ColumnHeadersVisible ? grid.ColumnHeadersHeight : 0) + 2;
			return Math.Min(height, bounds.Height);
		}

		/// <summary>The rows shown, with their handles and bounds.</summary>
		public System.Collections.Generic.List<GridRowInfo> RowsInfo
		{
			get
			{
				var grid = view.GridControl;
				var rows = new System.Collections.Generic.List<GridRowInfo>();
				if (grid == null)
					return rows;
				foreach (DataGridViewRow row in grid.Rows)
					if (row.Displayed)
						rows.Add(new GridRowInfo { RowHandle = row.Index, Bounds = grid.GetRowDisplayRectangle(row.Index, false) });
				return rows;
			}
		}

		/// <summary>The footer's place: none (the grid shows no footer).</summary>
		public FooterInfoArgs FooterInfo { get; } = new FooterInfoArgs();
	}

	/// <summary>A row shown by the view: its handle and bounds.</summary>
	public class GridRowInfo
	{
		public int RowHandle { get; set; }
		public Rectangle Bounds { get; set; }
	}

	public class FooterInfoArgs
	{
		public Rectangle Bounds { get; set; }
	}

	/// <summary>A group row being drawn: its text and level.</summary>
	public class GridGroupRowInfo
	{
		public int RowHandle { get; set; }
		public int Level { get; set; }
		public string GroupText { get; set; }
		public GridColumn Column { get; set; }
		public object EditValue { get; set; }
		public Rectangle Bounds { get; set; }

		public string GroupValueText { get; set; }
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public enum FilterPopupMode { Default, List, CheckedList, DateSmart, Date, DateAlt, Excel }
}

namespace DevExpress.XtraGrid.Controls
{
	/// <summary>The find panel of a grid view: a find box with Find, Clear and Close buttons laid out in a layout control.</summary>
	public class FindControl : UserControl
	{
		protected DevExpress.XtraLayout.LayoutControl layoutControl1;
		/// <summary>The same layout control under the name the newer callers use.</summary>
		protected DevExpress.XtraLayout.LayoutControl findLayoutControl => layoutControl1;
		protected DevExpress.XtraLayout.LayoutControlGroup lcGroupMain;
		protected DevExpress.XtraLayout.LayoutControlItem lciFind;
		protected DevExpress.XtraLayout.LayoutControlItem lciFindButton;
		protected DevExpress.XtraLayout.LayoutControlItem lciClearButton;
		protected DevExpress.XtraLayout.LayoutControlItem lciCloseButton;

		public FindControl(ColumnView view, object properties)
		{
			View = view;
			FindEdit = new DevExpress.XtraEditors.MRUEdit { Name = "FindEdit" };
			FindButton = new DevExpress.XtraEditors.SimpleButton { Name = "FindButton", Text = "Find" };
			ClearButton = new DevExpress.XtraEditors.SimpleButton { Name = "ClearButton", Text = "Clear" };
			CloseButton = new DevExpress.XtraEditors.SimpleButton { Name = "CloseButton", Text = "x" };
			layoutControl1 = new DevExpress.XtraLayout.LayoutControl { Dock = DockStyle.Fill };
			lcGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
			layoutControl1.Root = lcGroupMain;
			lciCloseButton = new DevExpress.XtraLayout.LayoutControlItem { Control = CloseButton, TextVisible = false };
			lciFind = new DevExpress.XtraLayout.LayoutControlItem { Control = FindEdit, TextVisible = false };
			lciFindButton = new DevExpress.XtraLayout.LayoutControlItem { Control = FindButton, TextVisible = false };
			lciClearButton = new DevExpress.XtraLayout.LayoutControlItem { Control = ClearButton, TextVisible = false };
			layoutControl1.Controls.Add(CloseButton);
			layoutControl1.Controls.Add(FindEdit);
			layoutControl1.Controls.Add(FindButton);
			layoutControl1.Controls.Add(ClearButton);
			lcGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lciCloseButton, lciFind, lciFindButton, lciClearButton });
			Controls.Add(layoutControl1);
			FindButton.Click += (s, e) => (View as GridView)?.ApplyFindFilter(FindEdit.Text);
			ClearButton.Click += (s, e) =>
			{
				FindEdit.Text = string.Empty;
				(View as GridView)?.ApplyFindFilter(string.Empty);
			};
			CloseButton.Click += (s, e) =>
			{
				(View as GridView)?.ApplyFindFilter(string.Empty);
				Visible = false;
			};
		}

		public ColumnView View { get; }
		public DevExpress.XtraEditors.MRUEdit FindEdit { get; }
		public DevExpress.XtraEditors.SimpleButton FindButton { get; }
		public DevExpress.XtraEditors.SimpleButton ClearButton { get; }
		public DevExpress.XtraEditors.SimpleButton CloseButton { get; }
	}
}

namespace DevExpress.XtraGrid.Registrator
{
	/// <summary>Makes the views of a kind by name.</summary>
	public class BaseInfoRegistrator
	{
		public virtual string ViewName => "BaseView";

		public virtual BaseView CreateView(GridControl grid) => null;
	}

	public class GridInfoRegistrator : BaseInfoRegistrator
	{
		public override string ViewName => "GridView";

		public override BaseView CreateView(GridControl grid) => new GridView(grid);
	}

	/// <summary>The view kinds a grid can make, by name.</summary>
	public class InfoCollection : Collection<BaseInfoRegistrator>
	{
		public BaseInfoRegistrator this[string viewName] => this.LastOrDefault(r => r.ViewName == viewName);
	}
}

namespace DevExpress.XtraGrid
{
	/// <summary>A level of a grid's master-detail tree: a relation name and the view that shows it.</summary>
	public class GridLevelNode
	{
		public string RelationName { get; set; }
		public BaseView LevelTemplate { get; set; }
		public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
	}

	public class GridLevelNodeCollection : Collection<GridLevelNode>
	{
		public void AddRange(GridLevelNode[] nodes)
		{
			foreach (var node in nodes)
				Add(node);
		}
	}

	public class GridLevelTree : GridLevelNode
	{
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public partial class GridColumn
	{
		/// <summary>The width the column takes on screen (0 when hidden).</summary>
		public int VisibleWidth => !Visible ? 0
			: View?.GridControl?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == this)?.Width ?? Width;
	}
}

namespace DevExpress.XtraGrid.Columns
{
	/// <summary>How a column stands in the edit form: StartNewRow puts its editor on a new row.</summary>
	public partial class OptionsColumnEditForm
	{
		public bool StartNewRow { get; set; }
	}

	public partial class GridColumn
	{
		public OptionsColumnEditForm OptionsEditForm { get; } = new OptionsColumnEditForm();
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public partial class OptionsColumnEditForm
	{
		public DevExpress.Utils.DefaultBoolean Visible { get; set; }
	}

	public partial class GridColumn
	{
		/// <summary>The width the user dragged the grid's column to: kept, and reported by the view.</summary>
		internal void WidthChangedOnGrid(int newWidth)
		{
			if (width == newWidth)
				return;
			width = newWidth;
			(View as DevExpress.XtraGrid.Views.Grid.GridView)?.RaiseColumnWidthChanged(this);
		}

		/// <summary>The place the user dragged the grid's column to: kept as its visible index.</summary>
		internal void PlaceChangedOnGrid(int newIndex) => visibleIndex = newIndex;
	}

	public partial class OptionsColumn
	{
		public bool AllowShowHide { get; set; } = true;
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	/// <summary>A cell as the view shows it: its column and its bounds in the grid's client area.</summary>
	public partial class GridCellInfo
	{
		public GridCellInfo(DevExpress.XtraGrid.Columns.GridColumn column, Rectangle bounds)
		{
			Column = column;
			Bounds = bounds;
			ViewInfo = new DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo(column?.ColumnEdit) { Bounds = new Rectangle(Point.Empty, bounds.Size) };
		}

		public DevExpress.XtraGrid.Columns.GridColumn Column { get; }
		public Rectangle Bounds { get; }

		/// <summary>The cell's editor view, in the cell's own coordinates.</summary>
		public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo ViewInfo { get; }
	}

	public partial class GridViewInfo
	{
		/// <summary>The cell of a row and column (null when the grid does not show the column).</summary>
		public GridCellInfo GetGridCellInfo(int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column)
		{
			var grid = View.GridControl;
			var shown = grid?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
			if (shown == null || rowHandle < 0 || rowHandle >= grid.Rows.Count)
				return null;
			return new GridCellInfo(column, grid.GetCellDisplayRectangle(shown.Index, rowHandle, false));
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public partial class GridHitInfo
	{
		public bool InDataRow => InRow;
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public partial class GridHitInfo
	{
		/// <summary>A hit on a column's header.</summary>
		public bool InColumn => InColumnPanel && Column != null;
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public partial class GridCellInfo
	{
		/// <summary>The cell's row (its handle and record), where the drawing gives one.</summary>
		public GridDataRowInfo RowInfo { get; set; }

		/// <summary>The cell's appearance.</summary>
		public DevExpress.Utils.AppearanceObject Appearance { get; set; } = new DevExpress.Utils.AppearanceObject();
	}

	/// <summary>A data row being drawn: its handle and its record.</summary>
	public class GridDataRowInfo
	{
		public GridDataRowInfo(int rowHandle, object rowKey)
		{
			RowHandle = rowHandle;
			RowKey = rowKey;
		}

		public int RowHandle { get; }
		public object RowKey { get; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	/// <summary>What a row indicator cell shows: whether it is a row's, and its text.</summary>
	public class IndicatorObjectInfoArgs
	{
		public bool IsRowIndicator { get; set; }
		public string DisplayText { get; set; }
	}
}
