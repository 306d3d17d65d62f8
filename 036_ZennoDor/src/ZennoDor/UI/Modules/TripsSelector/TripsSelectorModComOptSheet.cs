/*
 * Provides an options sheet for module colors and trip-count settings: a grid edits three color
 * rows and a panel below holds the limit, unit type and two check boxes. Load attaches the color
 * rows to the grid and the unit types to the lookup. GetControlSettings copies colors from a
 * ModComSettings into the rows, and SetControlSettings writes the edited colors back to it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.TripsSelector;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.UI.Modules.TripsSelector;

public class TripsSelectorModComOptSheet : ModuleControl
{
	/// <summary>Required designer variable.</summary>
	private IContainer components;

	private GridControl gridControl;

	private GridView gridView;

	private GridColumn gridColumn;

	private GridColumn gridColumnName;

	private GridColumn gridColumnColor;

	private RepositoryItemColorEdit cmbColor;

	private TableLayoutPanel tableLayoutPanel;

	[Translatable]
	public ColorItem[] colorItems = new ColorItem[3]
	{
		new ColorItem("CmsTrips", "CmsStart", ModComSettings.ColorType.Start),
		new ColorItem("CmsTrips", "CmsEnd", ModComSettings.ColorType.End),
		new ColorItem("CmsCurrentTrip", "CmsCurrent", ModComSettings.ColorType.Current)
	};

	private TextEdit txtTripsCountLimit;

	private LabelControl lblTripsCountLimit;

	private CheckEdit chkReverseOrder;

	private LookUpEdit cmbUnitAdderType;

	private CheckEdit chkUpdateInformation;

	[Translatable]
	public LookUpEditItem[] colorPrmTypeLookUpEditItems = new LookUpEditItem[3]
	{
		new LookUpEditItem(AddValueType.Count, "AsCount"),
		new LookUpEditItem(AddValueType.Milliseconds, "Time"),
		new LookUpEditItem(AddValueType.Percent, "Percent")
	};

	public TripsSelectorModComOptSheet()
	{
		InitializeComponent();
	}

	// Events
	private void TripsSelectorModComOptSheet_Load(object sender, EventArgs e)
	{
		gridControl.DataSource = colorItems;
		cmbUnitAdderType.Properties.DataSource = colorPrmTypeLookUpEditItems;
		// Sizing the drop-down to the item count shows all three unit types without scrolling.
		cmbUnitAdderType.Properties.DropDownRows = colorPrmTypeLookUpEditItems.Length;
	}

	private void TripsSelectorModComOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
	{
		// Any other settings type is ignored, leaving the rows unchanged.
		ModComSettings modComSettings = e.SettingsObject as ModComSettings;
		ColorItem[] array;
		if (modComSettings != null)
		{
			int num = 0;
			array = colorItems;
			foreach (ColorItem colorItem in array)
			{
				// Copies by position, so colors must hold at least three entries or indexing
				// throws.
				colorItem.Color = modComSettings.colors[num++];
			}
		}
	}

	private void TripsSelectorModComOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
	{
		ModComSettings modComSettings = e.SettingsObject as ModComSettings;
		ColorItem[] array;
		if (modComSettings != null)
		{
			int num = 0;
			array = colorItems;
			foreach (ColorItem colorItem in array)
			{
				// Writes row i back to colors[i], mirroring the load order above.
				modComSettings.colors[num++] = colorItem.Color;
			}
		}
	}

	/// <summary>Clean up any resources being used.</summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Rows are grouped and sorted by the Text column, with groups kept expanded; the other editors
	/// bind to properties of bs by name, so those names must match the bound object.
	/// </summary>
	private void InitializeComponent()
	{
		gridControl = new DevExpress.XtraGrid.GridControl();
		gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
		gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
		gridColumnColor = new DevExpress.XtraGrid.Columns.GridColumn();
		cmbColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
		tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		chkUpdateInformation = new DevExpress.XtraEditors.CheckEdit();
		chkReverseOrder = new DevExpress.XtraEditors.CheckEdit();
		cmbUnitAdderType = new DevExpress.XtraEditors.LookUpEdit();
		txtTripsCountLimit = new DevExpress.XtraEditors.TextEdit();
		lblTripsCountLimit = new DevExpress.XtraEditors.LabelControl();
		((System.ComponentModel.ISupportInitialize)bs).BeginInit();
		((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
		((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
		((System.ComponentModel.ISupportInitialize)cmbColor).BeginInit();
		tableLayoutPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)chkUpdateInformation.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)chkReverseOrder.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)cmbUnitAdderType.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtTripsCountLimit.Properties).BeginInit();
		SuspendLayout();
		gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
		gridControl.Location = new System.Drawing.Point(0, 0);
		gridControl.MainView = gridView;
		gridControl.Name = "gridControl";
		gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[1] { cmbColor });
		gridControl.Size = new System.Drawing.Size(400, 128);
		gridControl.TabIndex = 0;
		gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1] { gridView });
		gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
		gridView.GridControl = gridControl;
		gridView.GroupCount = 1;
		gridView.GroupFormat = "[#image]{1} {2}";
		gridView.Name = "gridView";
		gridView.OptionsBehavior.AutoExpandAllGroups = true;
		gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
		gridView.OptionsBehavior.FocusLeaveOnTab = true;
		gridView.OptionsCustomization.AllowColumnMoving = false;
		gridView.OptionsCustomization.AllowFilter = false;
		gridView.OptionsCustomization.AllowGroup = false;
		gridView.OptionsCustomization.AllowQuickHideColumns = false;
		gridView.OptionsCustomization.AllowSort = false;
		gridView.OptionsMenu.EnableColumnMenu = false;
		gridView.OptionsMenu.EnableFooterMenu = false;
		gridView.OptionsMenu.EnableGroupPanelMenu = false;
		gridView.OptionsMenu.ShowAutoFilterRowItem = false;
		gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
		gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
		gridView.OptionsNavigation.UseTabKey = false;
		gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
		gridView.OptionsSelection.MultiSelect = true;
		gridView.OptionsView.ShowGroupPanel = false;
		gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
		gridView.OptionsView.ShowIndicator = false;
		gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
		gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[3] { gridColumn, gridColumnName, gridColumnColor });
		gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[1]
		{
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(gridColumn, DevExpress.Data.ColumnSortOrder.Ascending)
		});
		gridColumn.FieldName = "Text";
		gridColumn.Name = "gridColumn";
		gridColumn.OptionsColumn.AllowEdit = false;
		gridColumn.OptionsColumn.AllowSize = false;
		gridColumn.Visible = true;
		gridColumn.VisibleIndex = 0;
		gridColumnName.AppearanceHeader.Options.UseTextOptions = true;
		gridColumnName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		gridColumnName.Caption = "Name";
		gridColumnName.FieldName = "Name";
		gridColumnName.Name = "gridColumnName";
		gridColumnName.OptionsColumn.AllowEdit = false;
		gridColumnName.OptionsColumn.AllowSize = false;
		gridColumnName.Visible = true;
		gridColumnName.VisibleIndex = 0;
		gridColumnName.Width = 278;
		gridColumnColor.AppearanceHeader.Options.UseTextOptions = true;
		gridColumnColor.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		gridColumnColor.Caption = "Color";
		gridColumnColor.ColumnEdit = cmbColor;
		gridColumnColor.FieldName = "Color";
		gridColumnColor.Name = "gridColumnColor";
		gridColumnColor.OptionsColumn.AllowSize = false;
		gridColumnColor.OptionsColumn.FixedWidth = true;
		gridColumnColor.Visible = true;
		gridColumnColor.VisibleIndex = 1;
		gridColumnColor.Width = 120;
		cmbColor.AutoHeight = false;
		cmbColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
		cmbColor.Name = "cmbColor";
		cmbColor.ShowSystemColors = false;
		cmbColor.StoreColorAsInteger = true;
		tableLayoutPanel.ColumnCount = 3;
		tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140f));
		tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76f));
		tableLayoutPanel.Controls.Add(txtTripsCountLimit, 1, 0);
		tableLayoutPanel.Controls.Add(lblTripsCountLimit, 0, 0);
		tableLayoutPanel.Controls.Add(chkUpdateInformation, 0, 2);
		tableLayoutPanel.Controls.Add(chkReverseOrder, 0, 1);
		tableLayoutPanel.Controls.Add(cmbUnitAdderType, 2, 0);
		tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
		tableLayoutPanel.Location = new System.Drawing.Point(0, 128);
		tableLayoutPanel.Name = "tableLayoutPanel";
		tableLayoutPanel.RowCount = 3;
		tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
		tableLayoutPanel.Size = new System.Drawing.Size(400, 72);
		tableLayoutPanel.TabIndex = 1;
		chkUpdateInformation.DataBindings.Add(new Binding("EditValue", bs, "UpdateInformation", true));
		chkUpdateInformation.Dock = System.Windows.Forms.DockStyle.Top;
		chkUpdateInformation.Location = new System.Drawing.Point(0, 52);
		chkUpdateInformation.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
		chkUpdateInformation.Name = "chkUpdateInformation";
		chkUpdateInformation.Properties.Caption = "UpdateInformation";
		chkUpdateInformation.Size = new System.Drawing.Size(400, 20);
		chkUpdateInformation.TabIndex = 4;
		tableLayoutPanel.SetColumnSpan(chkUpdateInformation, 3);
		chkReverseOrder.DataBindings.Add(new Binding("EditValue", bs, "ReverseOrder", true));
		chkReverseOrder.Dock = System.Windows.Forms.DockStyle.Top;
		chkReverseOrder.Location = new System.Drawing.Point(0, 28);
		chkReverseOrder.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
		chkReverseOrder.Name = "chkReverseOrder";
		chkReverseOrder.Properties.Caption = "ReverseOrder";
		chkReverseOrder.Size = new System.Drawing.Size(400, 20);
		chkReverseOrder.TabIndex = 3;
		tableLayoutPanel.SetColumnSpan(chkReverseOrder, 3);
		cmbUnitAdderType.DataBindings.Add(new Binding("EditValue", bs, "TripsCountUnitAdder", true));
		cmbUnitAdderType.Dock = System.Windows.Forms.DockStyle.Top;
		cmbUnitAdderType.Location = new System.Drawing.Point(328, 4);
		cmbUnitAdderType.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
		cmbUnitAdderType.Name = "cmbUnitAdderType";
		cmbUnitAdderType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
		cmbUnitAdderType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[1]
		{
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Name")
		});
		cmbUnitAdderType.Properties.DisplayMember = "Text";
		cmbUnitAdderType.Properties.NullText = "";
		cmbUnitAdderType.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
		cmbUnitAdderType.Properties.ShowFooter = false;
		cmbUnitAdderType.Properties.ShowHeader = false;
		cmbUnitAdderType.Properties.ValueMember = "Value";
		cmbUnitAdderType.Size = new System.Drawing.Size(72, 20);
		cmbUnitAdderType.TabIndex = 2;
		txtTripsCountLimit.DataBindings.Add(new Binding("EditValue", bs, "TripsCountLimit", true));
		txtTripsCountLimit.Dock = System.Windows.Forms.DockStyle.Top;
		txtTripsCountLimit.Location = new System.Drawing.Point(184, 4);
		txtTripsCountLimit.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
		txtTripsCountLimit.Name = "txtTripsCountLimit";
		txtTripsCountLimit.Size = new System.Drawing.Size(140, 20);
		txtTripsCountLimit.TabIndex = 1;
		lblTripsCountLimit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		lblTripsCountLimit.Dock = System.Windows.Forms.DockStyle.Top;
		lblTripsCountLimit.Location = new System.Drawing.Point(0, 4);
		lblTripsCountLimit.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
		lblTripsCountLimit.Name = "lblTripsCountLimit";
		lblTripsCountLimit.Size = new System.Drawing.Size(184, 20);
		lblTripsCountLimit.TabIndex = 0;
		lblTripsCountLimit.Text = "TripsCountLimitCalc";
		base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		base.Controls.Add(gridControl);
		base.Controls.Add(tableLayoutPanel);
		base.Name = "TripsSelectorModComOptSheet";
		base.Size = new System.Drawing.Size(400, 200);
		base.GetControlSettings += new GarraTix.ControlSettingsEventHandler(TripsSelectorModComOptSheet_GetControlSettings);
		base.SetControlSettings += new GarraTix.ControlSettingsEventHandler(TripsSelectorModComOptSheet_SetControlSettings);
		base.Load += new System.EventHandler(TripsSelectorModComOptSheet_Load);
		this.Text = "FromModCom";
		((System.ComponentModel.ISupportInitialize)bs).EndInit();
		((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
		((System.ComponentModel.ISupportInitialize)gridView).EndInit();
		((System.ComponentModel.ISupportInitialize)cmbColor).EndInit();
		tableLayoutPanel.ResumeLayout(performLayout: false);
		tableLayoutPanel.PerformLayout();
		((System.ComponentModel.ISupportInitialize)chkUpdateInformation.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)chkReverseOrder.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)cmbUnitAdderType.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtTripsCountLimit.Properties).EndInit();
		ResumeLayout(performLayout: false);
	}
}
