// Stand-in for DevExpress.XtraGrid (DevExpress is not served by NuGet here): the grid control is a
// DataGridView that shows the visible columns of its main view over its data source; the view holds
// columns and options and reports row edits. No skins or painting; only the members the code calls.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	public class GridControl : DataGridView
	{
		private BaseView mainView;
		private bool rowEdited;
		private BindingSource boundSource;

		public GridControl()
		{
			AutoGenerateColumns = false;
			AllowUserToAddRows = false;
		}

		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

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
			if (DataSource is BindingSource source)
				source.ResetBindings(false);
			else if (DataSource != null && BindingContext?[DataSource] is CurrencyManager manager)
				manager.Refresh();
		}

		/// <summary>Builds the grid's columns from the view's visible columns, in VisibleIndex order.</summary>
		internal void SyncColumns()
		{
			if (!(mainView is ColumnView view))
				return;
			var gridView = view as GridView;
			AllowUserToAddRows = gridView != null && gridView.OptionsView.NewItemRowPosition != NewItemRowPosition.None;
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
					DataPropertyName = column.FieldName,
					Width = column.Width,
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

		protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
		{
			base.OnCellValueChanged(e);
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

		public object GetRow(int rowHandle)
		{
			var grid = GridControl;
			if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count)
				return null;
			return grid.Rows[rowHandle].DataBoundItem;
		}

		public int GetRowHandle(int listSourceRowIndex) => listSourceRowIndex;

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

		internal void RaiseRowUpdated(int rowHandle) => RowUpdated?.Invoke(this, new RowObjectEventArgs(rowHandle, GetRow(rowHandle)));

		internal void OnColumnsChanged() => GridControl?.SyncColumns();
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum GridEditingMode { Default, Inplace, EditForm, EditFormInplace, EditFormInplaceHideCurrentRow }

	public enum NewItemRowPosition { None, Top, Bottom }

	public class GridOptionsBehavior
	{
		public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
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

		public NewItemRowPosition NewItemRowPosition
		{
			get => newItemRowPosition;
			set { newItemRowPosition = value; changed(); }
		}

		public ShowButtonModeEnum ShowButtonMode { get; set; }
		public bool ShowDetailButtons { get; set; } = true;
		public bool ShowGroupPanel { get; set; } = true;
	}

	public class GridView : ColumnView
	{
		public GridView()
		{
			OptionsView = new GridOptionsView(OnColumnsChanged);
		}

		public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();

		public GridOptionsView OptionsView { get; }
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public class OptionsColumn
	{
		public bool FixedWidth { get; set; }
		public bool AllowEdit { get; set; } = true;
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
	}
}
