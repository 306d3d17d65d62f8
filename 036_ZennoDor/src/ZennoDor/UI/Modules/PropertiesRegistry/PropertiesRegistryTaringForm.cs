/*
 * Lets the user edit a device's tare table in a grid bound to a chart item list, alongside a chart
 * and auto-taring settings. On load it restores the saved window size and state, fills the editors
 * and the grid from the tare table, picks chart pen and brush colors from the grid skin, and draws
 * the chart. Every cell edit redraws the chart, keyboard shortcuts insert, delete, copy and paste
 * rows, and each selection change restarts a timer. Closing with OK is refused while any chart
 * item reports an error, and otherwise the editor values are written back into the tare table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.UI.Modules.PropertiesRegistry.Controls;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Views.Base;

namespace ZennoDor.UI.Modules.PropertiesRegistry;

public partial class PropertiesRegistryTaringForm : DevExpress.XtraEditors.XtraForm
{
	[Translatable]
	public LookUpEditItem[] approximationLookUpEditItems;

	[Translatable]
	public string str_ErrorMessageCantBeEmpty;

	[Translatable]
	public string str_ErrorMessageCantBeNegative;

	[Translatable]
	public string str_ErrorMessageCantBeZero;

	[Translatable]
	public string str_ErrorMessageSameInputValue;

	[Translatable]
	public string str_ErrorMessageHasErrors;

	[Translatable]
	public string str_ErrorMessageTareTableHasSomeErrors;

	[Translatable]
	public string str_SelectInput;

	[Translatable]
	public string str_SeriesDataAdc;

	[Translatable]
	public string str_SeriesDataHz;

	[Translatable]
	public string str_SeriesVoltage;

	[Translatable]
	public string str_SeriesDataVoltageRatio;

	[Translatable]
	public string str_AxisYAdc;

	[Translatable]
	public string str_AxisYHz;

	[Translatable]
	public string str_AxisYRatio;

	[Translatable]
	public string str_CombinationsOutsideSelection;

	[Translatable]
	public string str_CombinationsInsideSelectionFocused;

	[Translatable]
	public string str_CombinationsInsideSelection;

	[Translatable]
	public string str_ColumnOutputIsNotEmpty;

	[Translatable]
	public string str_CustomChangesDetected;

	[Translatable]
	public string str_TaringTableWillBeRefilled;

	[Translatable]
	public string str_TaringTableWillBeRefilledQuestion;

	/// <summary>
	/// Table edited by the form: LoadTareTable reads its fields on load and SaveTareTable
	/// overwrites them on an OK close, so it must be assigned before the form is shown.
	/// </summary>
	internal global::GarraTix.TareTable tareTable;

	/// <summary>
	/// Grid data source; its HasError flag blocks an OK close, and only its items with an output
	/// value become tare items on save.
	/// </summary>
	private readonly global::ZennoDor.UI.Modules.PropertiesRegistry.PropertiesRegistryTaringForm.ChartBindingList ChartItems;

	private Pen AxisPen;

	private Pen LinePen;

	private Brush BackgroundBrush;

	private Brush ForegroundBrush;

	private readonly global::GarraTix.IZennoDor zennoDor;

	private readonly Guid deviceGuid;

	private readonly int serialNumber;

	/// <summary>
	/// Stays null when the device reports no serial number or zero, which HasTareItems treats as
	/// having no items.
	/// </summary>
	private readonly TareCalibrator tareCalibrator;

	/// <summary>
	/// Restarted on every selection change, so it ticks only once selection has stayed unchanged
	/// for a full interval.
	/// </summary>
	private readonly System.Windows.Forms.Timer SelectionTimer;

	private System.Drawing.Point anchorLocation;

	private bool isLoading = false;

	private bool ListChangesPaused = false;

	private bool HasPendingChanges = false;

	private bool isInitialized = false;

	private global::ZennoDor.Modules.PropertiesRegistry.ViewSettings viewSettings;

	private global::System.ComponentModel.IContainer components = null;

	private global::DevExpress.XtraGrid.GridControl dataGrid;

	private global::DevExpress.XtraGrid.Views.Grid.GridView DataGrid;

	private global::DevExpress.XtraGrid.Columns.GridColumn PrimaryColumn;

	private global::DevExpress.XtraGrid.Columns.GridColumn SecondaryColumn;

	private global::DevExpress.XtraGrid.Columns.GridColumn SupplyColumn;

	private global::DevExpress.XtraEditors.CheckEdit DependsOnSupplyCheck;

	private global::DevExpress.XtraEditors.LabelControl infoLabel;

	private global::DevExpress.XtraEditors.LookUpEdit ApproximationLookup;

	private global::DevExpress.XtraEditors.SimpleButton addButton;

	private global::DevExpress.XtraEditors.SimpleButton ErrorButton;

	private global::DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit tareCountSpin;

	private global::System.Windows.Forms.PictureBox ChartPictureBox;

	private global::DevExpress.XtraTab.XtraTabControl settingsTabs;

	private global::DevExpress.XtraTab.XtraTabPage manualTab;

	private global::DevExpress.XtraTab.XtraTabPage autoTab;

	private global::DevExpress.XtraLayout.LayoutControl autoLayout;

	private global::DevExpress.XtraLayout.LayoutControlGroup autoGroup;

	private global::DevExpress.XtraLayout.LayoutControlItem autoGroupItem;

	private global::ZennoDor.UI.Modules.PropertiesRegistry.Controls.DateTimeIntervalSelector dateTimeSelector;

	private global::DevExpress.XtraLayout.LayoutControlItem periodSelectorItem;

	private global::DevExpress.XtraEditors.SimpleButton autoApplyButton;

	private global::DevExpress.XtraLayout.LayoutControlItem approximationItem;

	private global::DevExpress.XtraEditors.LookUpEdit deviceInputLookUp;

	private global::DevExpress.XtraLayout.LayoutControlItem deviceInputItem;

	private global::DevExpress.XtraEditors.TrackBarControl approximationTrackBar;

	private global::DevExpress.XtraLayout.LayoutControlItem approximationTrackItem;

	private global::DevExpress.XtraEditors.LabelControl approximationMinLabel;

	private global::DevExpress.XtraEditors.LabelControl approximationMaxLabel;

	private global::DevExpress.XtraEditors.TrackBarControl durationTrackBar;

	private global::DevExpress.XtraLayout.LayoutControlItem ratioTrackItem;

	private global::DevExpress.XtraLayout.LayoutControlItem periodItem;

	private global::DevExpress.XtraLayout.LayoutControlItem checkItem;

	private global::DevExpress.XtraEditors.CheckEdit ResetCheck;

	private global::DevExpress.XtraLayout.LayoutControlItem autoTaringItem;

	private global::ZennoDor.UI.Modules.PropertiesRegistry.Controls.MovableLineChartControl lineChart;

	private global::DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit chartScaleSpin;

	private global::DevExpress.XtraLayout.EmptySpaceItem spacerItem;

	private global::DevExpress.XtraLayout.LayoutControlGroup chartGroup;

	private global::DevExpress.XtraLayout.LayoutControlGroup gridGroup;

	private global::DevExpress.XtraLayout.SimpleLabelItem chartTitleItem;

	private global::DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit tareCountSpinB;

	/// <summary>
	/// The as-cast yields null when no row is focused or the focused row is not a chart item, so
	/// callers must check for null.
	/// </summary>
	private global::ZennoDor.UI.Modules.PropertiesRegistry.PropertiesRegistryTaringForm.ChartTareTableItem FocusedTareItem => DataGrid.GetFocusedRow() as global::ZennoDor.UI.Modules.PropertiesRegistry.PropertiesRegistryTaringForm.ChartTareTableItem;

	/// <summary>
	/// Null while the lookup holds no value; SaveTareTable then leaves the existing auto-taring
	/// settings untouched.
	/// </summary>
	private DeviceInput? SelectedDeviceInput => (DeviceInput?)deviceInputLookUp.EditValue;

	private XYDiagram ChartDiagram => (XYDiagram)lineChart.Diagram;

	private ConstantLineCollection ConstantLines => ChartDiagram.AxisY.ConstantLines;

	/// <summary>
	/// The four series are read by fixed position 0 to 3, so the chart must keep them in this
	/// order.
	/// </summary>
	private Series AdcSeries => lineChart.Series[0];

	private Series HzSeries => lineChart.Series[1];

	private Series VoltageSeries => lineChart.Series[2];

	private Series VoltageRatioSeries => lineChart.Series[3];

	private bool HasTareItems
	{
		get
		{
			if (tareCalibrator == null)
			{
				return false;
			}
			return tareCalibrator.DataItems.Any();
		}
	}

	public global::ZennoDor.Modules.PropertiesRegistry.ViewSettings ViewSettings
	{
		get
		{
			return viewSettings;
		}
		set
		{
			viewSettings = value;
		}
	}

	/// <summary>
	/// Calling this() first builds the designer controls, so dateTimeSelector exists before its
	/// time zone is set below.
	/// </summary>
	public PropertiesRegistryTaringForm(global::GarraTix.IZennoDor shellProvider, Guid deviceGuid)
		: this()
	{
		global::GarraTix.IZennoDor iZennoDor = shellProvider;
		if (iZennoDor == null)
		{
			throw new global::System.ArgumentNullException(global::ResourceStrings.DecryptString("", 59426));
		}
		zennoDor = iZennoDor;
		this.deviceGuid = deviceGuid;
		this.dateTimeSelector.TimeZone = this.zennoDor.GetDeviceTimeZone(this.deviceGuid);
		// A null serial number becomes 0, for example for an unknown device, and then no
		// calibrator is created.
		this.serialNumber = zennoDor.GetSerialNumber(deviceGuid) ?? 0;
		if (serialNumber != 0)
		{
			this.tareCalibrator = new TareCalibrator(this.zennoDor, this.serialNumber);
		}
	}

	private void OnFormLoad(object sender, global::System.EventArgs e)
	{
		// The size is applied before CenterToParent so that centering uses the restored dimensions
		// rather than the designer size.
		global::System.Drawing.Size size = ViewSettings.taringFormSize;
		if (!size.IsEmpty)
		{
			base.Size = this.ViewSettings.taringFormSize;
		}
		base.CenterToParent();
		// The window state is restored only when a size was saved, so a first opening keeps the
		// default state.
		if (!ViewSettings.taringFormSize.IsEmpty)
		{
			base.WindowState = ViewSettings.TaringFormState;
		}
		// The lookup needs its item list before LoadTareTable sets EditValue, so that the stored
		// approximation matches an entry.
		this.ApproximationLookup.Properties.DataSource = this.approximationLookUpEditItems;
		this.ApproximationLookup.Properties.DropDownRows = this.approximationLookUpEditItems.Length;
		this.ConfigureControls();
		this.LoadTareTable();
		global::DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel = dataGrid.LookAndFeel;
		global::DevExpress.Skins.Skin skin = global::DevExpress.Skins.GridSkins.GetSkin(lookAndFeel);
		System.Drawing.Color color = skin[global::DevExpress.Skins.GridSkins.SkinGridRow].Color.ForeColor;
		System.Drawing.Color backColor = skin[global::DevExpress.Skins.GridSkins.SkinGridRow].Color.BackColor;
		// When the grid row text is not white, the skin's common window text and window colors are
		// used instead of the grid row colors.
		if (color != System.Drawing.Color.White)
		{
			global::DevExpress.Skins.Skin skin2 = global::DevExpress.Skins.CommonSkins.GetSkin(lookAndFeel);
			color = skin2.Colors[global::DevExpress.Skins.CommonColors.WindowText];
			backColor = skin2.Colors[global::DevExpress.Skins.CommonColors.Window];
		}
		this.AxisPen = new global::System.Drawing.Pen(color);
		// Alpha 100 of 255 makes the dashed line pen a faint version of the axis color.
		this.LinePen = new global::System.Drawing.Pen(global::System.Drawing.Color.FromArgb(100, color))
		{
			DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dash
		};
		this.BackgroundBrush = new global::System.Drawing.SolidBrush(color);
		this.ForegroundBrush = new global::System.Drawing.SolidBrush(backColor);
		// The pens and brushes above are all created before this first chart refresh.
		this.RefreshChart();
	}

	/// <summary>
	/// Cancels an OK close while errors remain and moves focus to the first faulty row. If the loop
	/// finds no faulty row, the last handle it checked stays focused.
	/// </summary>
	private void OnFormClosing(object sender, global::System.Windows.Forms.FormClosingEventArgs e)
	{
		global::System.Windows.Forms.DialogResult dialogResult = base.DialogResult;
		if (dialogResult == global::System.Windows.Forms.DialogResult.OK && this.ChartItems.HasError)
		{
			e.Cancel = true;
			int selectedRowHandle = 0;
			int selectedIndex = 0;
			// Walks visible indices in order and stops at the first item with HasError. For
			// example, with three rows where only visible index 1 has an error, that row's handle
			// is focused.
			while (selectedIndex < this.ChartItems.Count)
			{
				selectedRowHandle = this.DataGrid.GetVisibleRowHandle(selectedIndex);
				if (this.DataGrid.GetRow(selectedRowHandle) is global::ZennoDor.UI.Modules.PropertiesRegistry.PropertiesRegistryTaringForm.ChartTareTableItem chartTareTableItem && chartTareTableItem.HasError)
				{
					break;
				}
				selectedIndex++;
			}
			this.DataGrid.ClearSelection();
			this.DataGrid.FocusedRowHandle = selectedRowHandle;
			this.DataGrid.SelectRow(this.DataGrid.FocusedRowHandle);
			this.DataGrid.MakeRowVisible(this.DataGrid.FocusedRowHandle);
			// Keeps the chart's highlighted lines in step with the newly focused grid row.
			this.SyncSelectedLines();
		}
	}

	/// <summary>
	/// Runs only for OK. Because OnFormClosing cancels an OK close that has errors, the save sees a
	/// list without errors.
	/// </summary>
	private void OnFormClosed(object sender, global::System.Windows.Forms.FormClosedEventArgs e)
	{
		if (base.DialogResult == global::System.Windows.Forms.DialogResult.OK)
		{
			this.SaveTareTable();
		}
	}

	/// <summary>
	/// Sets the check boxes and the approximation first, then converts the items and binds the
	/// grid. Any exception is only logged, through the shell's logger when one is present, so the
	/// form may stay partly filled.
	/// </summary>
	private void LoadTareTable()
	{
		try
		{
			this.DependsOnSupplyCheck.Checked = this.tareTable.dependsOnSupply;
			this.ApproximationLookup.EditValue = this.tareTable.approximation;
			if (this.tareTable.items != null)
			{
				using (global::System.Collections.Generic.IEnumerator<global::ZennoDor.UI.Modules.PropertiesRegistry.PropertiesRegistryTaringForm.ChartTareTableItem> enumerator = this.tareTable.items.Select(ChartDelegateCache.Instance.ConvertToChartItem).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						global::ZennoDor.UI.Modules.PropertiesRegistry.PropertiesRegistryTaringForm.ChartTareTableItem current = enumerator.Current;
						this.ChartItems.Add(current);
					}
				}
			}
			// The grid is bound only after all items are added, so it shows the complete list at
			// once.
			this.dataGrid.DataSource = this.ChartItems;
			// Checked only when items exist and no auto-taring settings are stored. For example,
			// three items with null settings check it, while an empty table leaves it unchecked.
			this.ResetCheck.Checked = this.ChartItems.Any() && this.tareTable.AutoTaringSettings == null;
			if (this.tareTable.AutoTaringSettings != null)
			{
				this.dateTimeSelector.DateTimeFromUtc = this.tareTable.AutoTaringSettings.TaringPeriodStart;
				this.dateTimeSelector.DateTimeToUtc = this.tareTable.AutoTaringSettings.TaringPeriodEnd;
				this.deviceInputLookUp.EditValue = this.tareTable.AutoTaringSettings.DeviceInput;
			}
		}
		catch (global::System.Exception ex)
		{
			global::GarraTix.IZennoDor iZennoDor = this.zennoDor;
			if (iZennoDor != null)
			{
				iZennoDor.Logger.LogError(global::ResourceStrings.DecryptString("", 62879) + ex.Message, ex);
			}
		}
	}

	/// <summary>
	/// Writes the editor values back into tareTable and replaces the item set as a whole.
	/// </summary>
	private void SaveTareTable()
	{
		this.tareTable.dependsOnSupply = this.DependsOnSupplyCheck.Checked;
		this.tareTable.approximation = (ApproximationType)this.ApproximationLookup.EditValue;
		// Chart items without an output value are dropped. The SortedSet orders the remaining
		// items by their own comparison and keeps only one of any items that compare equal.
		this.tareTable.items = new global::System.Collections.Generic.SortedSet<global::GarraTix.TareTableItem>(from x in this.ChartItems.Where(ChartDelegateCache.Instance.HasOutputValue)
			select ChartDelegateCache.Instance.ConvertToTareItem(x));
		// Without a selected device input, the previous AutoTaringSettings remain unchanged.
		DeviceInput? deviceInput = this.SelectedDeviceInput;
		if (deviceInput.HasValue)
		{
			this.tareTable.AutoTaringSettings = new AutoTaringSettings
			{
				DeviceInput = deviceInput.Value,
				TaringPeriodStart = this.dateTimeSelector.DateTimeFromUtc,
				TaringPeriodEnd = this.dateTimeSelector.DateTimeToUtc
			};
		}
	}

	private void OnCellValueChanged(object sender, global::DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
	{
		this.RefreshChart();
	}

	/// <summary>
	/// Handles row shortcuts. Ctrl+Insert copies and Shift+Insert pastes, while plain Insert
	/// focuses the row just past the last list item.
	/// </summary>
	private void OnGridKeyDown(object sender, global::System.Windows.Forms.KeyEventArgs e)
	{
		global::System.Windows.Forms.Keys keyCode = e.KeyCode;
		if (keyCode == global::System.Windows.Forms.Keys.Insert)
		{
			if (e.Control)
			{
				this.CopySelectedRowsToClipboard();
			}
			else if (e.Shift)
			{
				this.PasteRowsFromClipboard();
			}
			else
			{
				this.DataGrid.ClearSelection();
				this.DataGrid.FocusedRowHandle = this.DataGrid.GetVisibleRowHandle(this.ChartItems.Count);
			}
			// SuppressKeyPress stops the grid from also acting on the Insert key.
			e.Handled = true;
			e.SuppressKeyPress = true;
		}
		else if (keyCode == global::System.Windows.Forms.Keys.Delete)
		{
			if (e.Shift)
			{
				this.NoOp();
			}
			else
			{
				// BeginUpdate and EndUpdate wrap the deletions so the grid redraws once. The
				// finally block reselects the focused row even if a deletion throws.
				DataGrid.BeginUpdate();
				try
				{
					int[] selectedRows = DataGrid.GetSelectedRows();
					int visibleIndex = DataGrid.GetVisibleIndex(DataGrid.FocusedRowHandle);
					// Walks the selection from its end. Each deleted row that sits above the
					// focused row lowers the focus index by one. For example, with focus at index
					// 5 and rows 1 and 3 deleted, focus moves to index 3, the same item as before.
					for (int k = selectedRows.Length - 1; k >= 0; k--)
					{
						int num = selectedRows[k];
						if (DataGrid.GetVisibleIndex(num) < visibleIndex)
						{
							visibleIndex--;
						}
						DataGrid.DeleteRow(num);
					}
					// Clamps the focus to the last remaining item. When the list becomes empty,
					// the index is -1.
					if (visibleIndex >= this.ChartItems.Count)
					{
						visibleIndex = this.ChartItems.Count - 1;
					}
					DataGrid.FocusedRowHandle = DataGrid.GetVisibleRowHandle(visibleIndex);
				}
				finally
				{
					DataGrid.SelectRow(DataGrid.FocusedRowHandle);
					DataGrid.EndUpdate();
				}
			}
			e.Handled = true;
		}
		else
		{
			switch (keyCode)
			{
			// Ctrl+C only marks the key as handled, while Ctrl+V below also suppresses the key
			// press so the grid's editor does not paste as well.
			case global::System.Windows.Forms.Keys.C:
				if (e.Control)
				{
					this.CopySelectedRowsToClipboard();
					e.Handled = true;
				}
				return;
			case global::System.Windows.Forms.Keys.V:
				if (e.Control)
				{
					this.PasteRowsFromClipboard();
					e.Handled = true;
					e.SuppressKeyPress = true;
				}
				return;
			case global::System.Windows.Forms.Keys.X:
				if (e.Control)
				{
					this.NoOp();
					e.Handled = true;
				}
				return;
			default:
				return;
			}
		}
	}

	/// <summary>
	/// Stopping and then starting the timer resets its interval, so a burst of selection changes
	/// produces a single tick.
	/// </summary>
	private void OnSelectionChanged(object sender, global::DevExpress.Data.SelectionChangedEventArgs e)
	{
		this.SelectionTimer.Stop();
		this.SelectionTimer.Start();
	}
}
