using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.UI.Extenders;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

public partial class DeviceDataHandlerGrpIndOptTrackControl : UserControl
{
	private readonly Dictionary<string, string> _allParameters;

	private readonly Dictionary<string, string> _switchParameters;

	private readonly List<ColorConditionProps> _colorConditions = new List<ColorConditionProps>();

	private readonly List<ColorProps> _colors = new List<ColorProps>();

	private IContainer components;

	private LabelControl labelDefaultColor;

	private GridControl gridControlConditions;

	private GridView gridViewConditions;

	private GridColumn colConditionColor;

	private GridColumn colConditionParameter;

	private BindingSource bindingSourceConditions;

	private ColorEdit colorEditDefault;

	private RepositoryItemColorEdit repositoryItemColorEditCondition;

	private RepositoryItemLookUpEdit repositoryItemLookUpEditParameter;

	private GridColumn colConditionOperator;

	private RepositoryItemLookUpEdit repositoryItemLookUpEditOperator;

	private GridColumn colConditionValue;

	private RepositoryItemSpinEdit repositoryItemSpinEditConditionValue;

	private PanelControl panelGradient;

	private LabelControl labelDefinedBy;

	private LookUpEdit lookUpEditDefinedBy;

	private LookUpEdit lookUpEditParameter;

	private GridControl gridControlColors;

	private GridView gridViewColors;

	private GridColumn colColor;

	private RepositoryItemColorEdit repositoryItemColorEditColor;

	private GridColumn colColorValue;

	private RepositoryItemSpinEdit repositoryItemSpinEditColorValue;

	private PictureBox pictureBoxGradient;

	private BindingSource bindingSourceColors;

	private PanelControl panelTop;

	[Obsolete("Use constructor with parameters", true)]
	public DeviceDataHandlerGrpIndOptTrackControl()
	{
		InitializeComponent();
	}

	public DeviceDataHandlerGrpIndOptTrackControl(LookUpEditItem[] colorDefinedByComboBoxItems, LookUpEditItem[] operatorLookUpEditItems, Dictionary<string, string> allParameters, Dictionary<string, string> switchParameters, ColoringSettings coloring)
	{
		InitializeComponent();
		lookUpEditDefinedBy.Properties.DataSource = colorDefinedByComboBoxItems;
		lookUpEditDefinedBy.Properties.DropDownRows = colorDefinedByComboBoxItems.Length;
		repositoryItemLookUpEditOperator.DataSource = operatorLookUpEditItems;
		repositoryItemLookUpEditOperator.DropDownRows = operatorLookUpEditItems.Length;
		_allParameters = allParameters;
		_switchParameters = switchParameters;
		bindingSourceConditions.DataSource = _colorConditions;
		bindingSourceColors.DataSource = _colors;
		ApplySettings(coloring);
	}

	private void DeviceDataHandlerGrpIndOptTrackControl_Load(object sender, EventArgs e)
	{
		if (DesignMode)
		{
			return;
		}
		this.TranslateForm();
		RedrawGradient();
	}

	public void SetControlSettings(ColoringSettings coloring)
	{
		coloring.definedBy = (ColorDefinedBy)lookUpEditDefinedBy.EditValue;
		coloring.parameter = (string)lookUpEditParameter.EditValue;
		coloring.defaultColor = (int)colorEditDefault.EditValue;
		coloring.fewColors = ((_colorConditions.Count > 0) ? _colorConditions.ToArray() : null);
		coloring.oneColors = _colors.getUniqueColorProps();
	}

	private void ApplySettings(ColoringSettings coloring)
	{
		if (pictureBoxGradient.Image == null)
		{
			pictureBoxGradient_SizeChanged(pictureBoxGradient, EventArgs.Empty);
		}
		LookUpEditItem[] items = _allParameters.Select((KeyValuePair<string, string> p) => new LookUpEditItem(p.Key, p.Value)).ToArray();
		int dropDownRows = ((items.Length < 20) ? items.Length : 20);
		lookUpEditParameter.Properties.DataSource = items;
		lookUpEditParameter.Properties.DropDownRows = dropDownRows;
		repositoryItemLookUpEditParameter.DataSource = items;
		repositoryItemLookUpEditParameter.DropDownRows = dropDownRows;
		lookUpEditDefinedBy.EditValue = coloring.definedBy;
		lookUpEditParameter.EditValue = coloring.parameter;
		colorEditDefault.EditValueChanged -= colorEditDefault_EditValueChanged;
		colorEditDefault.EditValue = coloring.defaultColor;
		colorEditDefault.EditValueChanged += colorEditDefault_EditValueChanged;
		if (coloring.fewColors != null && 0 != coloring.fewColors.Length)
		{
			_colorConditions.AddRange(coloring.fewColors);
		}
		if (coloring.oneColors != null && 0 != coloring.oneColors.Length)
		{
			_colors.AddRange(coloring.oneColors);
		}
	}

	private void gridViewConditions_KeyDown(object sender, KeyEventArgs e)
	{
		GridView gridView = (GridView)sender;
		if (!(gridView.GridControl.DataSource is BindingSource bindingSource))
		{
			return;
		}
		gridView.HandleDeleteKey(bindingSource.DataSource as List<ColorConditionProps>, e, null);
	}

	private void gridViewColors_KeyDown(object sender, KeyEventArgs e)
	{
		GridView gridView = (GridView)sender;
		if (!(gridView.GridControl.DataSource is BindingSource bindingSource))
		{
			return;
		}
		gridView.HandleDeleteKey(bindingSource.DataSource as List<ColorProps>, e, OnColorRowsDeleted);
	}

	private void gridViewConditions_InitNewRow(object sender, InitNewRowEventArgs e)
	{
		((ColorConditionProps)((GridView)sender).GetRow(e.RowHandle)).color = ColorProps.getUniqueColor(_colorConditions, ColorProps.normalColorArray);
	}

	private void gridViewColors_InitNewRow(object sender, InitNewRowEventArgs e)
	{
		((ColorProps)((GridView)sender).GetRow(e.RowHandle)).color = ColorProps.getUniqueColor(_colors, ColorProps.normalColorArray);
	}

	private void repositoryItemColorEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
	{
		GridControl gridControl = (GridControl)((ButtonEdit)sender).Parent;
		GridView focusedView = (GridView)gridControl.FocusedView;
		focusedView.processDeleteButton(e.Button.Kind, delegate
		{
			if (focusedView == gridViewColors)
			{
				RedrawGradient();
			}
		});
	}

	private void lookUpEditDefinedBy_EditValueChanged(object sender, EventArgs e)
	{
		ColorDefinedBy colorDefinedBy = (ColorDefinedBy)lookUpEditDefinedBy.EditValue;
		LookUpEditItem[] items;
		switch (colorDefinedBy)
		{
		case ColorDefinedBy.Conditions:
			lookUpEditParameter.Visible = false;
			gridControlConditions.Visible = true;
			panelGradient.Visible = false;
			lookUpEditParameter.Properties.DataSource = null;
			return;
		case ColorDefinedBy.Switch:
			lookUpEditParameter.Visible = true;
			gridControlConditions.Visible = false;
			panelGradient.Visible = false;
			items = _switchParameters.Select((KeyValuePair<string, string> p) => new LookUpEditItem(p.Key, p.Value)).ToArray();
			break;
		case ColorDefinedBy.Range:
			lookUpEditParameter.Visible = true;
			panelGradient.Visible = true;
			gridControlConditions.Visible = false;
			items = _allParameters.Select((KeyValuePair<string, string> p) => new LookUpEditItem(p.Key, p.Value)).ToArray();
			break;
		default:
			return;
		}
		lookUpEditParameter.Properties.DataSource = items;
		lookUpEditParameter.Properties.DropDownRows = ((items.Length < 20) ? items.Length : 20);
	}

	private void colorEditDefault_EditValueChanged(object sender, EventArgs e)
	{
		RedrawGradient();
	}

	private void gridViewColors_CellValueChanged(object sender, CellValueChangedEventArgs e)
	{
		RedrawGradient();
	}

	private void RedrawGradient()
	{
		(pictureBoxGradient.Image as Bitmap).drawGradientPicture(colorEditDefault.EditValue, (bindingSourceColors.DataSource as List<ColorProps>).getUniqueColorProps());
		pictureBoxGradient.Invalidate();
	}

	private void lookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
	{
		if (e.Button.Kind == ButtonPredefines.Delete)
		{
			((LookUpEdit)sender).EditValue = null;
		}
	}

	private void lookUpEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
	{
		global::GridLayoutExtenders.LookUpDisplayText(sender, e);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
		colorEditDefault = new ColorEdit();
		labelDefaultColor = new LabelControl();
		lookUpEditParameter = new LookUpEdit();
		lookUpEditDefinedBy = new LookUpEdit();
		labelDefinedBy = new LabelControl();
		gridControlConditions = new GridControl();
		bindingSourceConditions = new BindingSource(components);
		gridViewConditions = new GridView();
		colConditionColor = new GridColumn();
		repositoryItemColorEditCondition = new RepositoryItemColorEdit();
		colConditionParameter = new GridColumn();
		repositoryItemLookUpEditParameter = new RepositoryItemLookUpEdit();
		colConditionOperator = new GridColumn();
		repositoryItemLookUpEditOperator = new RepositoryItemLookUpEdit();
		colConditionValue = new GridColumn();
		repositoryItemSpinEditConditionValue = new RepositoryItemSpinEdit();
		panelGradient = new PanelControl();
		gridControlColors = new GridControl();
		bindingSourceColors = new BindingSource(components);
		gridViewColors = new GridView();
		colColor = new GridColumn();
		repositoryItemColorEditColor = new RepositoryItemColorEdit();
		colColorValue = new GridColumn();
		repositoryItemSpinEditColorValue = new RepositoryItemSpinEdit();
		pictureBoxGradient = new PictureBox();
		panelTop = new PanelControl();
		((ISupportInitialize)colorEditDefault.Properties).BeginInit();
		((ISupportInitialize)lookUpEditParameter.Properties).BeginInit();
		((ISupportInitialize)lookUpEditDefinedBy.Properties).BeginInit();
		((ISupportInitialize)gridControlConditions).BeginInit();
		((ISupportInitialize)bindingSourceConditions).BeginInit();
		((ISupportInitialize)gridViewConditions).BeginInit();
		((ISupportInitialize)repositoryItemColorEditCondition).BeginInit();
		((ISupportInitialize)repositoryItemLookUpEditParameter).BeginInit();
		((ISupportInitialize)repositoryItemLookUpEditOperator).BeginInit();
		((ISupportInitialize)repositoryItemSpinEditConditionValue).BeginInit();
		((ISupportInitialize)panelGradient).BeginInit();
		panelGradient.SuspendLayout();
		((ISupportInitialize)gridControlColors).BeginInit();
		((ISupportInitialize)bindingSourceColors).BeginInit();
		((ISupportInitialize)gridViewColors).BeginInit();
		((ISupportInitialize)repositoryItemColorEditColor).BeginInit();
		((ISupportInitialize)repositoryItemSpinEditColorValue).BeginInit();
		((ISupportInitialize)pictureBoxGradient).BeginInit();
		((ISupportInitialize)panelTop).BeginInit();
		panelTop.SuspendLayout();
		SuspendLayout();
		colorEditDefault.EditValue = Color.Empty;
		colorEditDefault.Location = new Point(133, 28);
		colorEditDefault.Margin = new Padding(0, 0, 0, 10);
		colorEditDefault.Name = global::ResourceStrings.DecryptString("", 57710);
		colorEditDefault.Properties.Buttons.AddRange(new EditorButton[1]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		colorEditDefault.Properties.ShowSystemColors = false;
		colorEditDefault.Properties.StoreColorAsInteger = true;
		colorEditDefault.Size = new Size(163, 20);
		colorEditDefault.TabIndex = 4;
		colorEditDefault.EditValueChanged += colorEditDefault_EditValueChanged;
		labelDefaultColor.AutoSizeMode = LabelAutoSizeMode.None;
		labelDefaultColor.Location = new Point(0, 28);
		labelDefaultColor.Margin = new Padding(0, 0, 0, 10);
		labelDefaultColor.Name = global::ResourceStrings.DecryptString("", 60368);
		labelDefaultColor.Size = new Size(133, 23);
		labelDefaultColor.TabIndex = 3;
		labelDefaultColor.Text = global::ResourceStrings.DecryptString("", 62570);
		lookUpEditParameter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		lookUpEditParameter.Location = new Point(301, 0);
		lookUpEditParameter.Margin = new Padding(5, 0, 0, 5);
		lookUpEditParameter.Name = global::ResourceStrings.DecryptString("", 60673);
		lookUpEditParameter.Properties.ActionButtonIndex = 1;
		lookUpEditParameter.Properties.AllowNullInput = DefaultBoolean.True;
		lookUpEditParameter.Properties.Buttons.AddRange(new EditorButton[2]
		{
			new EditorButton(ButtonPredefines.Delete),
			new EditorButton(ButtonPredefines.Combo)
		});
		lookUpEditParameter.Properties.Columns.AddRange(new LookUpColumnInfo[1]
		{
			new LookUpColumnInfo(global::ResourceStrings.DecryptString("", 60007), global::ResourceStrings.DecryptString("", 62015), 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.Ascending, DefaultBoolean.Default)
		});
		lookUpEditParameter.Properties.DisplayMember = global::ResourceStrings.DecryptString("", 60007);
		lookUpEditParameter.Properties.NullText = "";
		lookUpEditParameter.Properties.PopupFormMinSize = new Size(23, 0);
		lookUpEditParameter.Properties.ShowFooter = false;
		lookUpEditParameter.Properties.ShowHeader = false;
		lookUpEditParameter.Properties.ValueMember = global::ResourceStrings.DecryptString("", 60153);
		lookUpEditParameter.Size = new Size(103, 20);
		lookUpEditParameter.TabIndex = 2;
		lookUpEditParameter.ButtonClick += lookUpEdit_ButtonClick;
		lookUpEditParameter.CustomDisplayText += lookUpEdit_CustomDisplayText;
		lookUpEditDefinedBy.Location = new Point(133, 0);
		lookUpEditDefinedBy.Margin = new Padding(0, 0, 0, 5);
		lookUpEditDefinedBy.Name = global::ResourceStrings.DecryptString("", 61781);
		lookUpEditDefinedBy.Properties.Buttons.AddRange(new EditorButton[1]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		lookUpEditDefinedBy.Properties.Columns.AddRange(new LookUpColumnInfo[1]
		{
			new LookUpColumnInfo(global::ResourceStrings.DecryptString("", 60007), global::ResourceStrings.DecryptString("", 60807), 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.Default)
		});
		lookUpEditDefinedBy.Properties.DisplayMember = global::ResourceStrings.DecryptString("", 60007);
		lookUpEditDefinedBy.Properties.NullText = "";
		lookUpEditDefinedBy.Properties.PopupFormMinSize = new Size(23, 0);
		lookUpEditDefinedBy.Properties.ShowFooter = false;
		lookUpEditDefinedBy.Properties.ShowHeader = false;
		lookUpEditDefinedBy.Properties.ValueMember = global::ResourceStrings.DecryptString("", 60153);
		lookUpEditDefinedBy.Size = new Size(163, 20);
		lookUpEditDefinedBy.TabIndex = 1;
		lookUpEditDefinedBy.EditValueChanged += lookUpEditDefinedBy_EditValueChanged;
		labelDefinedBy.AutoSizeMode = LabelAutoSizeMode.None;
		labelDefinedBy.Location = new Point(0, 0);
		labelDefinedBy.Margin = new Padding(0, 0, 0, 5);
		labelDefinedBy.Name = global::ResourceStrings.DecryptString("", 58437);
		labelDefinedBy.Size = new Size(133, 23);
		labelDefinedBy.TabIndex = 0;
		labelDefinedBy.Text = global::ResourceStrings.DecryptString("", 60395);
		gridControlConditions.DataSource = bindingSourceConditions;
		gridControlConditions.Dock = DockStyle.Fill;
		gridControlConditions.EmbeddedNavigator.Margin = new Padding(4, 3, 4, 3);
		gridControlConditions.Location = new Point(8, 69);
		gridControlConditions.MainView = gridViewConditions;
		gridControlConditions.Margin = new Padding(4, 3, 4, 3);
		gridControlConditions.Name = global::ResourceStrings.DecryptString("", 60587);
		gridControlConditions.RepositoryItems.AddRange(new RepositoryItem[4] { repositoryItemColorEditCondition, repositoryItemLookUpEditParameter, repositoryItemLookUpEditOperator, repositoryItemSpinEditConditionValue });
		gridControlConditions.Size = new Size(404, 262);
		gridControlConditions.TabIndex = 2;
		gridControlConditions.ViewCollection.AddRange(new BaseView[1] { gridViewConditions });
		gridViewConditions.Columns.AddRange(new GridColumn[4] { colConditionColor, colConditionParameter, colConditionOperator, colConditionValue });
		gridViewConditions.DetailHeight = 404;
		gridViewConditions.FocusRectStyle = DrawFocusRectStyle.None;
		gridViewConditions.GridControl = gridControlConditions;
		gridViewConditions.Name = global::ResourceStrings.DecryptString("", 57923);
		gridViewConditions.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
		gridViewConditions.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
		gridViewConditions.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
		gridViewConditions.OptionsBehavior.FocusLeaveOnTab = true;
		gridViewConditions.OptionsCustomization.AllowColumnMoving = false;
		gridViewConditions.OptionsCustomization.AllowFilter = false;
		gridViewConditions.OptionsCustomization.AllowGroup = false;
		gridViewConditions.OptionsCustomization.AllowQuickHideColumns = false;
		gridViewConditions.OptionsCustomization.AllowSort = false;
		gridViewConditions.OptionsMenu.EnableColumnMenu = false;
		gridViewConditions.OptionsMenu.EnableFooterMenu = false;
		gridViewConditions.OptionsMenu.EnableGroupPanelMenu = false;
		gridViewConditions.OptionsMenu.ShowAutoFilterRowItem = false;
		gridViewConditions.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
		gridViewConditions.OptionsMenu.ShowGroupSortSummaryItems = false;
		gridViewConditions.OptionsNavigation.UseTabKey = false;
		gridViewConditions.OptionsSelection.EnableAppearanceFocusedCell = false;
		gridViewConditions.OptionsSelection.MultiSelect = true;
		gridViewConditions.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
		gridViewConditions.OptionsView.ShowGroupPanel = false;
		gridViewConditions.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
		gridViewConditions.OptionsView.ShowVerticalLines = DefaultBoolean.False;
		gridViewConditions.InitNewRow += gridViewConditions_InitNewRow;
		gridViewConditions.KeyDown += gridViewConditions_KeyDown;
		colConditionColor.AppearanceHeader.Options.UseTextOptions = true;
		colConditionColor.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		colConditionColor.Caption = global::ResourceStrings.DecryptString("", 57402);
		colConditionColor.ColumnEdit = repositoryItemColorEditCondition;
		colConditionColor.FieldName = global::ResourceStrings.DecryptString("", 59562);
		colConditionColor.MinWidth = 23;
		colConditionColor.Name = global::ResourceStrings.DecryptString("", 59270);
		colConditionColor.OptionsColumn.AllowSize = false;
		colConditionColor.OptionsColumn.FixedWidth = true;
		colConditionColor.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
		colConditionColor.Visible = true;
		colConditionColor.VisibleIndex = 0;
		colConditionColor.Width = 140;
		repositoryItemColorEditCondition.AutoHeight = false;
		repositoryItemColorEditCondition.Buttons.AddRange(new EditorButton[2]
		{
			new EditorButton(ButtonPredefines.Combo),
			new EditorButton(ButtonPredefines.Close)
		});
		repositoryItemColorEditCondition.Name = global::ResourceStrings.DecryptString("", 63268);
		repositoryItemColorEditCondition.ShowSystemColors = false;
		repositoryItemColorEditCondition.StoreColorAsInteger = true;
		repositoryItemColorEditCondition.ButtonPressed += repositoryItemColorEdit_ButtonPressed;
		colConditionParameter.AppearanceHeader.Options.UseTextOptions = true;
		colConditionParameter.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		colConditionParameter.Caption = global::ResourceStrings.DecryptString("", 58833);
		colConditionParameter.ColumnEdit = repositoryItemLookUpEditParameter;
		colConditionParameter.FieldName = global::ResourceStrings.DecryptString("", 61837);
		colConditionParameter.MinWidth = 23;
		colConditionParameter.Name = global::ResourceStrings.DecryptString("", 60622);
		colConditionParameter.Visible = true;
		colConditionParameter.VisibleIndex = 1;
		colConditionParameter.Width = 125;
		repositoryItemLookUpEditParameter.ActionButtonIndex = 1;
		repositoryItemLookUpEditParameter.AllowNullInput = DefaultBoolean.True;
		repositoryItemLookUpEditParameter.AutoHeight = false;
		repositoryItemLookUpEditParameter.Buttons.AddRange(new EditorButton[2]
		{
			new EditorButton(ButtonPredefines.Delete),
			new EditorButton(ButtonPredefines.Combo)
		});
		repositoryItemLookUpEditParameter.Columns.AddRange(new LookUpColumnInfo[1]
		{
			new LookUpColumnInfo(global::ResourceStrings.DecryptString("", 60007), global::ResourceStrings.DecryptString("", 62015), 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.Ascending, DefaultBoolean.Default)
		});
		repositoryItemLookUpEditParameter.DisplayMember = global::ResourceStrings.DecryptString("", 60007);
		repositoryItemLookUpEditParameter.Name = global::ResourceStrings.DecryptString("", 58249);
		repositoryItemLookUpEditParameter.NullText = "";
		repositoryItemLookUpEditParameter.ShowFooter = false;
		repositoryItemLookUpEditParameter.ShowHeader = false;
		repositoryItemLookUpEditParameter.ValueMember = global::ResourceStrings.DecryptString("", 60153);
		repositoryItemLookUpEditParameter.ButtonClick += lookUpEdit_ButtonClick;
		repositoryItemLookUpEditParameter.CustomDisplayText += lookUpEdit_CustomDisplayText;
		colConditionOperator.AppearanceCell.Options.UseTextOptions = true;
		colConditionOperator.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
		colConditionOperator.AppearanceHeader.Options.UseTextOptions = true;
		colConditionOperator.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		colConditionOperator.Caption = global::ResourceStrings.DecryptString("", 62648);
		colConditionOperator.ColumnEdit = repositoryItemLookUpEditOperator;
		colConditionOperator.FieldName = global::ResourceStrings.DecryptString("", 60264);
		colConditionOperator.MinWidth = 23;
		colConditionOperator.Name = global::ResourceStrings.DecryptString("", 58090);
		colConditionOperator.OptionsColumn.AllowSize = false;
		colConditionOperator.OptionsColumn.FixedWidth = true;
		colConditionOperator.ToolTip = global::ResourceStrings.DecryptString("", 60210);
		colConditionOperator.Visible = true;
		colConditionOperator.VisibleIndex = 2;
		colConditionOperator.Width = 51;
		repositoryItemLookUpEditOperator.AllowNullInput = DefaultBoolean.False;
		repositoryItemLookUpEditOperator.AutoHeight = false;
		repositoryItemLookUpEditOperator.Buttons.AddRange(new EditorButton[1]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		repositoryItemLookUpEditOperator.Columns.AddRange(new LookUpColumnInfo[1]
		{
			new LookUpColumnInfo(global::ResourceStrings.DecryptString("", 60007), global::ResourceStrings.DecryptString("", 60210), 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.Default)
		});
		repositoryItemLookUpEditOperator.DisplayMember = global::ResourceStrings.DecryptString("", 60007);
		repositoryItemLookUpEditOperator.Name = global::ResourceStrings.DecryptString("", 61009);
		repositoryItemLookUpEditOperator.NullText = "";
		repositoryItemLookUpEditOperator.ShowFooter = false;
		repositoryItemLookUpEditOperator.ShowHeader = false;
		repositoryItemLookUpEditOperator.ValueMember = global::ResourceStrings.DecryptString("", 60153);
		colConditionValue.AppearanceHeader.Options.UseTextOptions = true;
		colConditionValue.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		colConditionValue.Caption = global::ResourceStrings.DecryptString("", 60153);
		colConditionValue.ColumnEdit = repositoryItemSpinEditConditionValue;
		colConditionValue.FieldName = global::ResourceStrings.DecryptString("", 59264);
		colConditionValue.MinWidth = 23;
		colConditionValue.Name = global::ResourceStrings.DecryptString("", 61154);
		colConditionValue.OptionsColumn.AllowSize = false;
		colConditionValue.OptionsColumn.FixedWidth = true;
		colConditionValue.ToolTip = global::ResourceStrings.DecryptString("", 58400);
		colConditionValue.Visible = true;
		colConditionValue.VisibleIndex = 3;
		colConditionValue.Width = 87;
		repositoryItemSpinEditConditionValue.AllowNullInput = DefaultBoolean.False;
		repositoryItemSpinEditConditionValue.AutoHeight = false;
		repositoryItemSpinEditConditionValue.Buttons.AddRange(new EditorButton[1] { new EditorButton() });
		repositoryItemSpinEditConditionValue.Mask.UseMaskAsDisplayFormat = true;
		repositoryItemSpinEditConditionValue.Name = global::ResourceStrings.DecryptString("", 63682);
		panelGradient.BorderStyle = BorderStyles.NoBorder;
		panelGradient.Controls.Add(gridControlColors);
		panelGradient.Controls.Add(pictureBoxGradient);
		panelGradient.Dock = DockStyle.Fill;
		panelGradient.Location = new Point(8, 69);
		panelGradient.Margin = new Padding(4, 3, 4, 3);
		panelGradient.Name = global::ResourceStrings.DecryptString("", 60251);
		panelGradient.Size = new Size(404, 262);
		panelGradient.TabIndex = 1;
		gridControlColors.DataSource = bindingSourceColors;
		gridControlColors.Dock = DockStyle.Fill;
		gridControlColors.EmbeddedNavigator.Margin = new Padding(4, 3, 4, 3);
		gridControlColors.Location = new Point(0, 0);
		gridControlColors.MainView = gridViewColors;
		gridControlColors.Margin = new Padding(0);
		gridControlColors.Name = global::ResourceStrings.DecryptString("", 63029);
		gridControlColors.RepositoryItems.AddRange(new RepositoryItem[2] { repositoryItemColorEditColor, repositoryItemSpinEditColorValue });
		gridControlColors.Size = new Size(404, 248);
		gridControlColors.TabIndex = 0;
		gridControlColors.ViewCollection.AddRange(new BaseView[1] { gridViewColors });
		gridViewColors.Columns.AddRange(new GridColumn[2] { colColor, colColorValue });
		gridViewColors.DetailHeight = 404;
		gridViewColors.FocusRectStyle = DrawFocusRectStyle.None;
		gridViewColors.GridControl = gridControlColors;
		gridViewColors.Name = global::ResourceStrings.DecryptString("", 59611);
		gridViewColors.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
		gridViewColors.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
		gridViewColors.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
		gridViewColors.OptionsBehavior.FocusLeaveOnTab = true;
		gridViewColors.OptionsCustomization.AllowColumnMoving = false;
		gridViewColors.OptionsCustomization.AllowFilter = false;
		gridViewColors.OptionsCustomization.AllowGroup = false;
		gridViewColors.OptionsCustomization.AllowQuickHideColumns = false;
		gridViewColors.OptionsCustomization.AllowSort = false;
		gridViewColors.OptionsMenu.EnableColumnMenu = false;
		gridViewColors.OptionsMenu.EnableFooterMenu = false;
		gridViewColors.OptionsMenu.EnableGroupPanelMenu = false;
		gridViewColors.OptionsMenu.ShowAutoFilterRowItem = false;
		gridViewColors.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
		gridViewColors.OptionsMenu.ShowGroupSortSummaryItems = false;
		gridViewColors.OptionsNavigation.UseTabKey = false;
		gridViewColors.OptionsSelection.EnableAppearanceFocusedCell = false;
		gridViewColors.OptionsSelection.MultiSelect = true;
		gridViewColors.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
		gridViewColors.OptionsView.ShowGroupPanel = false;
		gridViewColors.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
		gridViewColors.OptionsView.ShowVerticalLines = DefaultBoolean.False;
		gridViewColors.InitNewRow += gridViewColors_InitNewRow;
		gridViewColors.CellValueChanged += gridViewColors_CellValueChanged;
		gridViewColors.KeyDown += gridViewColors_KeyDown;
		colColor.AppearanceHeader.Options.UseTextOptions = true;
		colColor.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		colColor.Caption = global::ResourceStrings.DecryptString("", 57402);
		colColor.ColumnEdit = repositoryItemColorEditColor;
		colColor.FieldName = global::ResourceStrings.DecryptString("", 59562);
		colColor.MinWidth = 23;
		colColor.Name = global::ResourceStrings.DecryptString("", 60421);
		colColor.OptionsColumn.AllowSize = false;
		colColor.OptionsColumn.FixedWidth = true;
		colColor.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
		colColor.Visible = true;
		colColor.VisibleIndex = 0;
		colColor.Width = 140;
		repositoryItemColorEditColor.AutoHeight = false;
		repositoryItemColorEditColor.Buttons.AddRange(new EditorButton[2]
		{
			new EditorButton(ButtonPredefines.Combo),
			new EditorButton(ButtonPredefines.Close)
		});
		repositoryItemColorEditColor.Name = global::ResourceStrings.DecryptString("", 61640);
		repositoryItemColorEditColor.ShowSystemColors = false;
		repositoryItemColorEditColor.StoreColorAsInteger = true;
		repositoryItemColorEditColor.ButtonPressed += repositoryItemColorEdit_ButtonPressed;
		colColorValue.AppearanceHeader.Options.UseTextOptions = true;
		colColorValue.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		colColorValue.Caption = global::ResourceStrings.DecryptString("", 60153);
		colColorValue.ColumnEdit = repositoryItemSpinEditColorValue;
		colColorValue.FieldName = global::ResourceStrings.DecryptString("", 59264);
		colColorValue.MinWidth = 23;
		colColorValue.Name = global::ResourceStrings.DecryptString("", 63431);
		colColorValue.ToolTip = global::ResourceStrings.DecryptString("", 58400);
		colColorValue.Visible = true;
		colColorValue.VisibleIndex = 1;
		colColorValue.Width = 87;
		repositoryItemSpinEditColorValue.AllowNullInput = DefaultBoolean.False;
		repositoryItemSpinEditColorValue.AutoHeight = false;
		repositoryItemSpinEditColorValue.Buttons.AddRange(new EditorButton[1] { new EditorButton() });
		repositoryItemSpinEditColorValue.Mask.UseMaskAsDisplayFormat = true;
		repositoryItemSpinEditColorValue.Name = global::ResourceStrings.DecryptString("", 59739);
		pictureBoxGradient.Dock = DockStyle.Bottom;
		pictureBoxGradient.Location = new Point(0, 248);
		pictureBoxGradient.Margin = new Padding(0, 5, 0, 0);
		pictureBoxGradient.Name = global::ResourceStrings.DecryptString("", 59152);
		pictureBoxGradient.Size = new Size(404, 14);
		pictureBoxGradient.TabIndex = 3;
		pictureBoxGradient.TabStop = false;
		pictureBoxGradient.SizeChanged += pictureBoxGradient_SizeChanged;
		panelTop.BorderStyle = BorderStyles.NoBorder;
		panelTop.Controls.Add(labelDefinedBy);
		panelTop.Controls.Add(lookUpEditDefinedBy);
		panelTop.Controls.Add(lookUpEditParameter);
		panelTop.Controls.Add(labelDefaultColor);
		panelTop.Controls.Add(colorEditDefault);
		panelTop.Dock = DockStyle.Top;
		panelTop.Location = new Point(8, 8);
		panelTop.Margin = new Padding(4, 3, 4, 3);
		panelTop.Name = global::ResourceStrings.DecryptString("", 57384);
		panelTop.Size = new Size(404, 61);
		panelTop.TabIndex = 0;
		AutoScaleDimensions = new SizeF(96f, 96f);
		AutoScaleMode = AutoScaleMode.Dpi;
		Controls.Add(gridControlConditions);
		Controls.Add(panelGradient);
		Controls.Add(panelTop);
		Margin = new Padding(5, 3, 5, 3);
		Name = global::ResourceStrings.DecryptString("", 60753);
		Padding = new Padding(8);
		Size = new Size(420, 339);
		Load += DeviceDataHandlerGrpIndOptTrackControl_Load;
		((ISupportInitialize)colorEditDefault.Properties).EndInit();
		((ISupportInitialize)lookUpEditParameter.Properties).EndInit();
		((ISupportInitialize)lookUpEditDefinedBy.Properties).EndInit();
		((ISupportInitialize)gridControlConditions).EndInit();
		((ISupportInitialize)bindingSourceConditions).EndInit();
		((ISupportInitialize)gridViewConditions).EndInit();
		((ISupportInitialize)repositoryItemColorEditCondition).EndInit();
		((ISupportInitialize)repositoryItemLookUpEditParameter).EndInit();
		((ISupportInitialize)repositoryItemLookUpEditOperator).EndInit();
		((ISupportInitialize)repositoryItemSpinEditConditionValue).EndInit();
		((ISupportInitialize)panelGradient).EndInit();
		panelGradient.ResumeLayout(false);
		((ISupportInitialize)gridControlColors).EndInit();
		((ISupportInitialize)bindingSourceColors).EndInit();
		((ISupportInitialize)gridViewColors).EndInit();
		((ISupportInitialize)repositoryItemColorEditColor).EndInit();
		((ISupportInitialize)repositoryItemSpinEditColorValue).EndInit();
		((ISupportInitialize)pictureBoxGradient).EndInit();
		((ISupportInitialize)panelTop).EndInit();
		panelTop.ResumeLayout(false);
		ResumeLayout(false);
	}

	private void OnColorRowsDeleted(GridView gridView)
	{
		RedrawGradient();
	}
}
