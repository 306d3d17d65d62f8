/*
 * Shows a grid of fixed color entries grouped by their Group text, with cycle controls below bound
 * through bs to ColorByCycle, CycleLength and CycleType. The lookup and the grid get their data
 * sources when the control loads. Settings load and save copy each entry's Color to and from the
 * settings' Colors array by position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using GarraTix;
namespace ZennoDor.Modules.TripsSelector
{
	public class TripsSelectorModComOptSheet : ModuleControl, IWebLookups
	{
		public TripsSelectorModComOptSheet()
		{
			this.InitializeComponent();
		}

		private void OnSheetLoad(object sender, EventArgs e)
		{
			this.lookUpEditCycle.Properties.DataSource = this.colorPrmTypeLookUpEditItems;
			// One drop-down row per item, so all three cycle types show without scrolling.
			this.lookUpEditCycle.Properties.DropDownRows = this.colorPrmTypeLookUpEditItems.Length;
			this.gridControl.DataSource = this.colorItems;
		}

		private void OnSaveSettings(object sender, ControlSettingsEventArgs e)
		{
			ModComSettings modComSettings = Settings.Find(e) as ModComSettings;
			bool flag = modComSettings == null;
			if (!flag)
			{
				// Entry i of colorItems maps to Colors[i], so Colors needs at least as many slots
				// as colorItems, here three.
				int num = 0;
				ColorItem[] array = this.colorItems;
				for (int i = 0; i < array.Length; i++)
				{
					ColorItem colorItem = array[i];
					modComSettings.Colors[num++] = colorItem.Color;
				}
			}
		}

		private void OnLoadSettings(object sender, ControlSettingsEventArgs e)
		{
			ModComSettings modComSettings = Settings.Find(e) as ModComSettings;
			bool flag = modComSettings == null;
			if (!flag)
			{
				int num = 0;
				ColorItem[] array = this.colorItems;
				for (int i = 0; i < array.Length; i++)
				{
					ColorItem colorItem = array[i];
					// Writes into the same items the grid is bound to, so the grid shows the
					// loaded colors.
					colorItem.Color = modComSettings.Colors[num++];
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.gridControl = new GridControl();
			this.gridView = new GridView();
			this.colGroup = new GridColumn();
			this.colDescription = new GridColumn();
			this.colColor = new GridColumn();
			this.repositoryItemColorEdit = new RepositoryItemColorEdit();
			this.tableLayoutPanel = new TableLayoutPanel();
			this.checkEditCycle = new CheckEdit();
			this.textEditCycle = new TextEdit();
			this.labelCycle = new LabelControl();
			this.lookUpEditCycle = new LookUpEdit();
			((ISupportInitialize)this.bs).BeginInit();
			((ISupportInitialize)this.gridControl).BeginInit();
			((ISupportInitialize)this.gridView).BeginInit();
			((ISupportInitialize)this.repositoryItemColorEdit).BeginInit();
			this.tableLayoutPanel.SuspendLayout();
			((ISupportInitialize)this.checkEditCycle.Properties).BeginInit();
			((ISupportInitialize)this.textEditCycle.Properties).BeginInit();
			((ISupportInitialize)this.lookUpEditCycle.Properties).BeginInit();
			this.SuspendLayout();
			// gridControl
			this.gridControl.Dock = DockStyle.Fill;
			this.gridControl.Location = new Point(0, 0);
			this.gridControl.MainView = this.gridView;
			this.gridControl.Name = "gridControl";
			this.gridControl.RepositoryItems.AddRange(new RepositoryItem[]
			{
				this.repositoryItemColorEdit
			});
			this.gridControl.Size = new Size(400, 152);
			this.gridControl.TabIndex = 0;
			this.gridControl.ViewCollection.AddRange(new BaseView[]
			{
				this.gridView
			});
			// gridView
			this.gridView.Columns.AddRange(new GridColumn[]
			{
				this.colGroup,
				this.colDescription,
				this.colColor
			});
			this.gridView.FocusRectStyle = DrawFocusRectStyle.None;
			this.gridView.GridControl = this.gridControl;
			this.gridView.GroupCount = 1;
			this.gridView.GroupFormat = "{1}";
			this.gridView.Name = "gridView";
			this.gridView.OptionsBehavior.AutoExpandAllGroups = true;
			this.gridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
			this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
			this.gridView.OptionsCustomization.AllowColumnMoving = false;
			this.gridView.OptionsCustomization.AllowFilter = false;
			this.gridView.OptionsCustomization.AllowGroup = false;
			this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridView.OptionsCustomization.AllowSort = false;
			this.gridView.OptionsMenu.EnableColumnMenu = false;
			this.gridView.OptionsMenu.EnableFooterMenu = false;
			this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView.OptionsMenu.ShowAutoFilterRowItem = false;
			this.gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.gridView.OptionsNavigation.AutoMoveRowFocus = false;
			this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView.OptionsSelection.InvertSelection = true;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
			this.gridView.OptionsView.ShowIndicator = false;
			this.gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
			this.gridView.SortInfo.AddRange(new GridColumnSortInfo[]
			{
				new GridColumnSortInfo(this.colGroup, ColumnSortOrder.Ascending)
			});
			// colGroup
			this.colGroup.FieldName = "Group";
			this.colGroup.Name = "colGroup";
			this.colGroup.OptionsColumn.AllowEdit = false;
			this.colGroup.OptionsColumn.AllowMove = false;
			this.colGroup.Visible = true;
			this.colGroup.VisibleIndex = 0;
			// colDescription
			this.colDescription.AppearanceHeader.Options.UseTextOptions = true;
			this.colDescription.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			this.colDescription.Caption = "Description";
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			this.colDescription.OptionsColumn.AllowEdit = false;
			this.colDescription.OptionsColumn.AllowMove = false;
			this.colDescription.Visible = true;
			this.colDescription.VisibleIndex = 0;
			this.colDescription.Width = 278;
			// colColor
			this.colColor.AppearanceHeader.Options.UseTextOptions = true;
			this.colColor.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			this.colColor.Caption = "Color";
			this.colColor.ColumnEdit = this.repositoryItemColorEdit;
			this.colColor.FieldName = "Color";
			this.colColor.Name = "colColor";
			this.colColor.OptionsColumn.AllowMove = false;
			this.colColor.OptionsColumn.FixedWidth = true;
			this.colColor.Visible = true;
			this.colColor.VisibleIndex = 1;
			this.colColor.Width = 120;
			// repositoryItemColorEdit
			this.repositoryItemColorEdit.AutoHeight = false;
			this.repositoryItemColorEdit.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.repositoryItemColorEdit.Name = "repositoryItemColorEdit";
			this.repositoryItemColorEdit.StoreColorAsInteger = true;
			// tableLayoutPanel
			this.tableLayoutPanel.ColumnCount = 3;
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140f));
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 76f));
			this.tableLayoutPanel.Controls.Add(this.checkEditCycle, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.lookUpEditCycle, 2, 0);
			this.tableLayoutPanel.Controls.Add(this.textEditCycle, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.labelCycle, 0, 0);
			this.tableLayoutPanel.Dock = DockStyle.Bottom;
			this.tableLayoutPanel.Location = new Point(0, 152);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 2;
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanel.Size = new Size(400, 48);
			this.tableLayoutPanel.TabIndex = 1;
			// checkEditCycle
			this.tableLayoutPanel.SetColumnSpan(this.checkEditCycle, 3);
			this.checkEditCycle.DataBindings.Add(new Binding("EditValue", this.bs, "ColorByCycle", true));
			this.checkEditCycle.Dock = DockStyle.Top;
			this.checkEditCycle.Location = new Point(0, 28);
			this.checkEditCycle.Margin = new Padding(0, 4, 0, 0);
			this.checkEditCycle.Name = "checkEditCycle";
			this.checkEditCycle.Properties.Caption = "Color by cycle";
			this.checkEditCycle.Size = new Size(400, 19);
			this.checkEditCycle.TabIndex = 3;
			// textEditCycle
			this.textEditCycle.DataBindings.Add(new Binding("EditValue", this.bs, "CycleLength", true));
			this.textEditCycle.Dock = DockStyle.Top;
			this.textEditCycle.Location = new Point(184, 4);
			this.textEditCycle.Margin = new Padding(0, 4, 0, 0);
			this.textEditCycle.Name = "textEditCycle";
			this.textEditCycle.Size = new Size(140, 20);
			this.textEditCycle.TabIndex = 1;
			// labelCycle
			this.labelCycle.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelCycle.Dock = DockStyle.Top;
			this.labelCycle.Location = new Point(0, 4);
			this.labelCycle.Margin = new Padding(0, 4, 0, 0);
			this.labelCycle.Name = "labelCycle";
			this.labelCycle.Size = new Size(184, 20);
			this.labelCycle.TabIndex = 0;
			this.labelCycle.Text = "Cycle:";
			// lookUpEditCycle
			this.lookUpEditCycle.DataBindings.Add(new Binding("EditValue", this.bs, "CycleType", true));
			this.lookUpEditCycle.Dock = DockStyle.Top;
			this.lookUpEditCycle.Location = new Point(328, 4);
			this.lookUpEditCycle.Margin = new Padding(4, 4, 0, 0);
			this.lookUpEditCycle.Name = "lookUpEditCycle";
			this.lookUpEditCycle.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.lookUpEditCycle.Properties.Columns.AddRange(new LookUpColumnInfo[]
			{
				new LookUpColumnInfo("DisplayValue", "Name")
			});
			this.lookUpEditCycle.Properties.DisplayMember = "DisplayValue";
			this.lookUpEditCycle.Properties.NullText = "";
			this.lookUpEditCycle.Properties.PopupFormMinSize = new Size(20, 0);
			this.lookUpEditCycle.Properties.ShowFooter = false;
			this.lookUpEditCycle.Properties.ShowHeader = false;
			this.lookUpEditCycle.Properties.ValueMember = "EditValue";
			this.lookUpEditCycle.Size = new Size(72, 20);
			this.lookUpEditCycle.TabIndex = 2;
			// TripsSelectorModComOptSheet
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.Controls.Add(this.gridControl);
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "TripsSelectorModComOptSheet";
			this.Size = new Size(400, 200);
			this.Text = "Trips selector";
			this.SaveSettings += new ControlSettingsEventHandler(this.OnSaveSettings);
			this.LoadSettings += new ControlSettingsEventHandler(this.OnLoadSettings);
			this.Load += new EventHandler(this.OnSheetLoad);
			((ISupportInitialize)this.bs).EndInit();
			((ISupportInitialize)this.gridControl).EndInit();
			((ISupportInitialize)this.gridView).EndInit();
			((ISupportInitialize)this.repositoryItemColorEdit).EndInit();
			this.tableLayoutPanel.ResumeLayout(false);
			((ISupportInitialize)this.checkEditCycle.Properties).EndInit();
			((ISupportInitialize)this.textEditCycle.Properties).EndInit();
			((ISupportInitialize)this.lookUpEditCycle.Properties).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Array order fixes each entry's slot in the settings' Colors. The first two entries share
		/// a group, giving the grid two groups.
		/// </summary>
		[TranslatableAttribute]
		public ColorItem[] colorItems = new ColorItem[]
		{
			new ColorItem(Resources.View, Resources.TripsColor),
			new ColorItem(Resources.View, Resources.TripStopsColor),
			new ColorItem(Resources.SelectionColor, Resources.FoundRowsColor)
		};

		/// <summary>
		/// EditValue is the lookup's stored value and DisplayValue its shown text.
		/// </summary>
		[TranslatableAttribute]
		public LookUpEditItem[] colorPrmTypeLookUpEditItems = new LookUpEditItem[]
		{
			new LookUpEditItem(AddValueType.NotSet, Resources.Other),
			new LookUpEditItem(AddValueType.CENTERS, Resources.Centers),
			new LookUpEditItem(AddValueType.ADDRESS, Resources.DoNotAggregate)
		};

		private IContainer components;

		private GridControl gridControl;

		private GridView gridView;

		private GridColumn colGroup;

		private GridColumn colDescription;

		private GridColumn colColor;

		private RepositoryItemColorEdit repositoryItemColorEdit;

		private TableLayoutPanel tableLayoutPanel;

		private TextEdit textEditCycle;

		private LabelControl labelCycle;

		private CheckEdit checkEditCycle;

		private LookUpEdit lookUpEditCycle;
	}

	public sealed class GFTypeItem
	{
		public GFTypeItem(LookUpEditItem item)
		{
			// Convert.ToInt32 turns a null EditValue into 0, so Value is not null after this
			// constructor.
			this.Value = Convert.ToInt32(item.EditValue);
			this.Display = item.DisplayValue;
		}

		public int? Value
		{
			get;
			set;
		}

		public string Display
		{
			get;
			set;
		}
	}

	public sealed class ColorItem
	{
		public ColorItem(string Group, string Description)
		{
			this.Group = Group;
			this.Description = Description;
		}

		[TranslatableAttribute]
		public string Group
		{
			get;
			set;
		}

		[TranslatableAttribute]
		public string Description
		{
			get;
			set;
		}

		/// <summary>
		/// An integer because the grid's color editor stores colors as integers.
		/// </summary>
		public int Color
		{
			get;
			set;
		}
	}
}
