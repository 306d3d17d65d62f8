/*
 * Edits a device group's track coloring settings. There is one condition (parameter, operator,
 * value) and a coloring mode. The mode uses either a grid of colored conditions or a list of color
 * thresholds, previewed as a gradient strip. LoadSettings fills the parameter name lists from the
 * group's calculated-parameter settings and copies stored values into the editors and the two row
 * lists; SaveSettings copies them back. Load hands those lists to the grids' binding sources.
 * Later opacity, threshold-cell or threshold-row changes repaint the preview through subLoad,
 * which draws into the bitmap the picture box already holds.
 */
namespace ZennoDor.Modules.DeviceDataHandler
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Columns;    
    using DevExpress.Utils;

    using GarraTix;

    #endregion using

    //This module setting window
    public class DeviceDataHandlerGrpIndOptOnlineTrackSheet : ModuleControl, IWebLookups
    {
        private IContainer components;
        private LabelControl labelControlColor;
        private GridControl gridControlColoringCondition;
        private GridView colorConditionGridView;
        private GridColumn gridColumnConditionColor;
        private GridColumn gridColumnConditionParameter;
        private BindingSource bindingSourceColorCondition;
        private ColorEdit colorEditOpacity;
        private RepositoryItemColorEdit repositoryItemColorEdit;
        private RepositoryItemComboBox repositoryItemComboBoxParameter;
        private GridColumn gridColumnConditionOperator;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditOperator;
        private GridColumn gridColumnConditionValue;
        private RepositoryItemSpinEdit repositoryItemSpinEditConditionValue;
        private PanelControl panelControlColorRange;
        private LabelControl labelControlColorDefinedBy;
        private LookUpEdit lookUpEditColorDefinedBy;
        private ComboBoxEdit comboBoxEditParameterForColor;
        private GridControl gridControlColoringSpeed;
        private GridView gridViewColoringSpeed;
        private GridColumn gridColumnSpeedColor;
        private RepositoryItemColorEdit repositoryItemColorEditSpeed;
        private GridColumn gridColumnSpeedValue;
        private RepositoryItemSpinEdit repositoryItemSpinEditSpeedValue;
        private PictureBox pictureBoxColor;
        private BindingSource bindingSourceColorSpeed;
        private TableLayoutPanel tableLayoutPanelCondition;
        private GroupControl groupControlTrackColoring;
        private CheckEdit checkEditVisibleTrackColoring;
        private PanelControl panelControlColorDefinedBy;
        private ComboBoxEdit comboBoxEditParameterForCondition;
        private LabelControl labelControlCondition;
        private LookUpEdit lookUpEditOperatorForCondition;
        private SpinEdit spinEditValueForCondition;

        /// <summary>
        /// Choices for the coloring mode lookup; each item pairs a ColorDefinedBy value (stored in
        /// settings) with a placeholder text key shown to the user.
        /// </summary>
        [TranslatableAttribute]
        public LookUpEditItem[] colorDefinedByComboBoxItems =
        {
            new LookUpEditItem(ColorDefinedBy.ByTrackCondition, "[$$ByTrackCondition$$]"),
            new LookUpEditItem(ColorDefinedBy.ByTrackSpeed, "[$$ByTrackSpeed$$]"),
            new LookUpEditItem(ColorDefinedBy.ByTrackAltitude, "[$$ByTrackAltitude$$]"),
        };

        /// <summary>
        /// Comparison operators offered both by the single condition lookup and by the Operator
        /// column of the condition grid; Load gives the same array to both.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems =
        {
            new LookUpEditItem(Operator.Less, "[$$SignLessThan$$]"),
            new LookUpEditItem(Operator.Equal, "[$$SignEqual$$]"),
            new LookUpEditItem(Operator.LessOrEqual, "[$$SignLessThanOrEqual$$]"),
            new LookUpEditItem(Operator.Greater, "[$$SignGreaterThan$$]"),
            new LookUpEditItem(Operator.GreaterOrEqual, "[$$SignGreaterThanOrEqual$$]"),
            new LookUpEditItem(Operator.NotEqual, "[$$SignNotEqual$$]"), 
        };

        /// <summary>
        /// Rows of the condition grid; SaveSettings stores them as the Conditions array and
        /// LoadSettings appends stored ones.
        /// </summary>
        private readonly List<ColorConditionProps> _colorConditionList = new List<ColorConditionProps>();
        /// <summary>
        /// Rows of the threshold grid; besides settings round-tripping, this is the list the
        /// gradient preview is painted from.
        /// </summary>
        private readonly List<ColorProps> _colorSpeedList = new List<ColorProps>();
        /// <summary>
        /// Names of all qualifying unit properties, sorted; offered for conditions and for altitude
        /// mode.
        /// </summary>
        private readonly List<string> _allParameterList = new List<string>();
        /// <summary>
        /// Subset of the names whose parameter reports a numeric type; offered only in speed mode.
        /// </summary>
        private readonly List<string> _numericParameterList = new List<string>();

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceDataHandlerGrpIndOptOnlineTrackSheet()
        {
            InitializeComponent();
        }

        private void DeviceDataHandlerGrpIndTracks_Load(object sender, EventArgs e)
        {
            // Set ComboBoxItems to lookUpEditColorDefinedBy
            lookUpEditColorDefinedBy.Properties.SetComboBoxItems(this.colorDefinedByComboBoxItems);
            // The popup height is sized to the item count, here three rows.
            lookUpEditColorDefinedBy.Properties.SetComboBoxHeight(this.colorDefinedByComboBoxItems.Length);

            // Set ComboBoxItems to lookUpEditOperatorForCondition
            lookUpEditOperatorForCondition.Properties.SetComboBoxItems(this.operatorLookUpEditItems);
            lookUpEditOperatorForCondition.Properties.SetComboBoxHeight(this.operatorLookUpEditItems.Length);

            // Set ComboBoxItems to repositoryItemLookUpEditOperator
            repositoryItemLookUpEditOperator.SetComboBoxItems(this.operatorLookUpEditItems);
            // The grid's in-place operator editor gets the same items, so grid cells and the
            // single lookup show matching operator texts.
            repositoryItemLookUpEditOperator.SetComboBoxHeight(this.operatorLookUpEditItems.Length);

            // Bind ColorConditionProps element to gridControl
            bindingSourceColorCondition.BindControlEveryDataSourceChanged<ColorConditionProps>(this._colorConditionList);

            // Bind ColorProps element to gridControl
            bindingSourceColorSpeed.BindControlEveryDataSourceChanged<ColorProps>(this._colorSpeedList);

            // Paints the preview once the threshold list is attached; it draws into
            // pictureBoxColor.Image, which is created in the SizeChanged handler.
            this.subLoad();
        }

        /// <summary>
        /// Runs on SaveSettings and writes the editor values into the Condition and
        /// ColoringSettings objects of the new settings; other settings types are ignored.
        /// </summary>
        private void DeviceDataHandlerGrpIndTracks_SettingsChanged(object sender, ControlSettingsEventArgs e)
        {
            TrackColoringSettings settings = e.NewSettings as TrackColoringSettings;

            if (settings == null)
            {
                return;
            }

            // ConditionProps
            ConditionProps conditionProps1 = settings.Condition;

            conditionProps1.Parameter = (string)comboBoxEditParameterForCondition.EditValue;
            conditionProps1.Operator = (Operator)lookUpEditOperatorForCondition.EditValue;
            // The spin edit may hold a boxed decimal or, after loading, a boxed double. It is
            // converted rather than unboxed, because unboxing to the wrong type throws
            // InvalidCastException.
            conditionProps1.Value = Convert.ToDouble(spinEditValueForCondition.EditValue);

            // ColoringSettings
            ColoringSettings coloringSettings = settings.ColoringSettings;

            coloringSettings.ColorDefinedBy = (ColorDefinedBy)lookUpEditColorDefinedBy.EditValue;
            coloringSettings.Parameter = (string)comboBoxEditParameterForColor.EditValue;
            // The opacity editor is configured with StoreColorAsInteger, so its value is read back
            // as an int.
            coloringSettings.Opacity = (int)colorEditOpacity.EditValue;
            // An empty list is saved as null rather than an empty array; LoadSettings skips null
            // and empty arrays alike, so both load as an empty grid.
            coloringSettings.Conditions = this._colorConditionList.Count > 0 ? this._colorConditionList.ToArray() : null;
            coloringSettings.Colors = this._colorSpeedList.Count > 0 ? this._colorSpeedList.ToArray() : null;
        }

        /// <summary>
        /// Runs on LoadSettings: builds the parameter name lists, then copies the stored condition
        /// and coloring values into the editors and row lists.
        /// </summary>
        private void DeviceDataHandlerGrpIndTracks_SettingsChangedOneDevice(object sender, ControlSettingsEventArgs e)
        {
            // Creates the preview bitmap if the picture box has none yet, so later subLoad calls
            // have an image to draw into.
            if (this.pictureBoxColor.Image == null)
            {
                this.pictureBoxColor_SizeChanged(this.pictureBoxColor, EventArgs.Empty);
            }

            TrackColoringSettings settings = e.NewSettings as TrackColoringSettings;

            if (settings == null)
            {
                return;
            }

            ConditionProps conditionProps;
            ColoringSettings coloringSettings;

            // Takes the first shared, fully inherited parameter settings of the unit group and
            // keeps unit properties whose judged return type is one of nine kinds: Single, Double,
            // Int32, UInt32, Int16, UInt16, Byte, SByte or Boolean.
            foreach (var param in (CalcPrmsSettings.Create<CalcPrmsSettings>(
                e.Binding,
                SettingsType.Shared,
                ElementType.UnitGroup,
                e.ElementId,
                InheritType.All))[0].DeviceParameters
                .OfType<DeviceParameter>()
                .Where(a => a.ParameterType == DevPrmsType.UnitProperty &&
                    (a.JudgedReturnType == ReturnType.Single ||
                    a.JudgedReturnType == ReturnType.Double ||
                    a.JudgedReturnType == ReturnType.Int32 ||
                    a.JudgedReturnType == ReturnType.UInt32 ||
                    a.JudgedReturnType == ReturnType.Int16 ||
                    a.JudgedReturnType == ReturnType.UInt16 ||
                    a.JudgedReturnType == ReturnType.Byte ||
                    a.JudgedReturnType == ReturnType.SByte ||
                    a.JudgedReturnType == ReturnType.Boolean)))
            {
                // 条件はすべてのパラメータから選択可
                this._allParameterList.Add(param.Name);

                // 数値型であれば色分けに使用可
                if (param.IsNumericType)
                {
                    this._numericParameterList.Add(param.Name);
                }
            }

            // Sorting uses the default string comparer, so the lists appear alphabetically, for
            // example "Speed" and "Altitude" become "Altitude", "Speed".
            this._allParameterList.Sort();
            this._numericParameterList.Sort();

            // Both the single condition combo and the grid's parameter column offer the full list.
            this.comboBoxEditParameterForCondition.Properties.Items.AddRange(this._allParameterList);
            this.repositoryItemComboBoxParameter.Items.AddRange(this._allParameterList);

            // ConditionProps
            conditionProps = settings.Condition;

            this.comboBoxEditParameterForCondition.EditValue = conditionProps.Parameter;
            this.lookUpEditOperatorForCondition.EditValue = conditionProps.Operator;
            this.spinEditValueForCondition.EditValue = conditionProps.Value;

            // ColoringSettings
            coloringSettings = settings.ColoringSettings;

            this.lookUpEditColorDefinedBy.EditValue = coloringSettings.ColorDefinedBy;
            this.comboBoxEditParameterForColor.EditValue = coloringSettings.Parameter;
            // The opacity handler is detached while the stored value is assigned, so setting it
            // here does not trigger a preview repaint; it is re-attached right after.
            this.colorEditOpacity.EditValueChanged -= this.colorEditOpacity_EditValueChanged;
            this.colorEditOpacity.EditValue = coloringSettings.Opacity;
            this.colorEditOpacity.EditValueChanged += this.colorEditOpacity_EditValueChanged;

            // Stored rows are added to whatever the lists already hold.
            if (coloringSettings.Conditions != null && (coloringSettings.Conditions).Length != 0)
            {
                this._colorConditionList.AddRange(coloringSettings.Conditions);
            }

            if (coloringSettings.Colors != null && (coloringSettings.Colors).Length != 0)
            {
                this._colorSpeedList.AddRange(coloringSettings.Colors);
            }
        }

        /// <summary>
        /// Looks up the row list behind the grid via its binding source and passes the key press on
        /// to GridKeyUpView. No callback is given, since no preview depends on condition rows.
        /// </summary>
        private void colorConditionGridView_KeyDown(object sender, KeyEventArgs e)
        {
            GridView gridView = (GridView)sender;

            BindingSource bindingSourceColorCondition
                = gridView.GridControl.DataSource as BindingSource;

            if (bindingSourceColorCondition == null)
            {
                return;
            }

            List<ColorConditionProps> colorConditionList
                = bindingSourceColorCondition.DataSource as List<ColorConditionProps>;

            // A failed cast leaves colorConditionList null, and that null is passed on as is.
            gridView.GridKeyUpView<ColorConditionProps>(colorConditionList, e, null);
        }

        private void gridViewColoringSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            GridView gridView = (GridView)sender;

            BindingSource bindingSourceColorSpeed
                = gridView.GridControl.DataSource as BindingSource;

            if (bindingSourceColorSpeed == null)
            {
                return;
            }

            List<ColorProps> conditionList
                = bindingSourceColorSpeed.DataSource as List<ColorProps>;

            // When delete or copy or paste rows
            gridView.GridKeyUpView<ColorProps>(conditionList, e, this.gridViewColoringSpeed_RowsChanged);
        }

        /// <summary>
        /// A new condition row gets a color from normalClorArray, chosen by getUniqueColor against
        /// the colors already in the list.
        /// </summary>
        private void colorConditionGridView_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            ((ColorConditionProps)((GridView)sender).GetRow(e.RowHandle)).Color =
                ColorProps.getUniqueColor<ColorConditionProps>(this._colorConditionList, ColorProps.normalClorArray);
        }

        /// <summary>
        /// Same as for condition rows, picking against the threshold list.
        /// </summary>
        private void gridViewColoringSpeed_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            ((ColorProps)((GridView)sender).GetRow(e.RowHandle)).Color =
                ColorProps.getUniqueColor<ColorProps>(this._colorSpeedList, ColorProps.normalClorArray);
        }

        /// <summary>
        /// Shared by the color editors of both grids; the in-place editor's parent is the grid
        /// control, whose main view is used. After the dialog sets the focused cell, the data
        /// source is refreshed so the grid shows the new color.
        /// </summary>
        private void repositoryItemColorEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var gridControl = (GridControl)((ButtonEdit)sender).Parent;
            var gridView = (GridView)gridControl.MainView;

            // Show dialog and set value, save settings.
            gridView.ColorGridFocusedCellValue(
                e.Button.Kind,
                c => gridControl.RefreshDataSource());
        }

        /// <summary>
        /// Switches the visible editors for the chosen mode. The condition grid and the range panel
        /// are both docked to fill the same group, so at most one of them is shown. Condition mode
        /// hides the parameter combo.
        /// </summary>
        private void lookUpEditColorDefinedBy_EditValueChanged(object sender, EventArgs e)
        {
            switch ((ColorDefinedBy)this.lookUpEditColorDefinedBy.EditValue)
            {
                case ColorDefinedBy.ByTrackCondition:

                    // Visible
                    this.comboBoxEditParameterForColor.Visible = false;
                    this.gridControlColoringCondition.Visible = true;
                    this.panelControlColorRange.Visible = false;

                    break;
                case ColorDefinedBy.ByTrackSpeed:

                    // Visible
                    this.comboBoxEditParameterForColor.Visible = true;
                    this.gridControlColoringCondition.Visible = false;
                    this.panelControlColorRange.Visible = false;

                    break;
                // Altitude mode shows the parameter combo together with the threshold grid and its
                // gradient strip.
                case ColorDefinedBy.ByTrackAltitude:

                    // Visible
                    this.comboBoxEditParameterForColor.Visible = true;
                    this.panelControlColorRange.Visible = true;
                    this.gridControlColoringCondition.Visible = false;

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a bitmap matching the picture box's new size and paints the gradient from the
        /// opacity value and the threshold list. A new bitmap is needed because the size changed.
        /// </summary>
        private void pictureBoxColor_SizeChanged(object sender, EventArgs e)
        {
            Bitmap bmp = new Bitmap(this.pictureBoxColor.Width, this.pictureBoxColor.Height);

            bmp.GradationColors(
                this.colorEditOpacity.EditValue,
                this.bindingSourceColorSpeed.DataSource as List<ColorProps>);

            this.pictureBoxColor.Image = bmp;
        }

        private void colorEditOpacity_EditValueChanged(object sender, EventArgs e)
        {
            this.subLoad();
        }

        private void gridViewColoringSpeed_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            this.subLoad();
        }

        /// <summary>
        /// Repaints the existing bitmap in place and invalidates the picture box so the change is
        /// drawn. It does not create an image, so one must exist beforehand.
        /// </summary>
        private void subLoad()
        {
            (this.pictureBoxColor.Image as Bitmap).GradationColors(
                this.colorEditOpacity.EditValue,
                this.bindingSourceColorSpeed.DataSource as List<ColorProps>);

            this.pictureBoxColor.Invalidate();
        }

        /// <summary>
        /// The item list is rebuilt every time the popup opens, so it always matches the current
        /// mode. Speed offers numeric names, altitude offers all names, and any other mode leaves
        /// the list empty.
        /// </summary>
        private void comboBoxEditParameterForColor_QueryPopUp(object sender, CancelEventArgs e)
        {
            var comboBoxEdit = (ComboBoxEdit)sender;

            comboBoxEdit.Properties.Items.Clear();

            switch ((ColorDefinedBy)this.lookUpEditColorDefinedBy.EditValue)
            {
                case ColorDefinedBy.ByTrackSpeed:
                    comboBoxEdit.Properties.Items.AddRange(this._numericParameterList);
                    break;
                case ColorDefinedBy.ByTrackAltitude:
                    comboBoxEdit.Properties.Items.AddRange(this._allParameterList);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The check box means "do not color", so checking it disables the whole coloring group; it
        /// is data-bound to DisableTrackColoring.
        /// </summary>
        private void checkEditVisibleTrackColoring_CheckedChanged(object sender, EventArgs e)
        {
            this.groupControlTrackColoring.Enabled = (!this.checkEditVisibleTrackColoring.Checked);
        }

        /// <summary>
        /// Callback from GridKeyUpView after threshold rows were deleted, copied or pasted.
        /// </summary>
        private void gridViewColoringSpeed_RowsChanged(GridView gridView)
        {
            this.subLoad();
        }

        /// <summary>
        /// The components container owns the two binding sources created with it, so disposing it
        /// disposes them too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls, wires grid and editor events, and finally attaches
        /// SaveSettings, LoadSettings and Load to the handlers above. The threshold grid and the
        /// 12-pixel gradient strip share panelControlColorRange, with the strip docked at the
        /// bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.colorEditOpacity = new ColorEdit();
            this.labelControlColor = new LabelControl();
            this.comboBoxEditParameterForColor = new ComboBoxEdit();
            this.lookUpEditColorDefinedBy = new LookUpEdit();
            this.labelControlColorDefinedBy = new LabelControl();
            this.gridControlColoringCondition = new GridControl();
            this.bindingSourceColorCondition = new BindingSource(this.components);
            this.colorConditionGridView = new GridView();
            this.gridColumnConditionColor = new GridColumn();
            this.repositoryItemColorEdit = new RepositoryItemColorEdit();
            this.gridColumnConditionParameter = new GridColumn();
            this.repositoryItemComboBoxParameter = new RepositoryItemComboBox();
            this.gridColumnConditionOperator = new GridColumn();
            this.repositoryItemLookUpEditOperator = new RepositoryItemLookUpEdit();
            this.gridColumnConditionValue = new GridColumn();
            this.repositoryItemSpinEditConditionValue = new RepositoryItemSpinEdit();
            this.panelControlColorRange = new PanelControl();
            this.gridControlColoringSpeed = new GridControl();
            this.bindingSourceColorSpeed = new BindingSource(this.components);
            this.gridViewColoringSpeed = new GridView();
            this.gridColumnSpeedColor = new GridColumn();
            this.repositoryItemColorEditSpeed = new RepositoryItemColorEdit();
            this.gridColumnSpeedValue = new GridColumn();
            this.repositoryItemSpinEditSpeedValue = new RepositoryItemSpinEdit();
            this.pictureBoxColor = new PictureBox();
            this.tableLayoutPanelCondition = new TableLayoutPanel();
            this.checkEditVisibleTrackColoring = new CheckEdit();
            this.spinEditValueForCondition = new SpinEdit();
            this.lookUpEditOperatorForCondition = new LookUpEdit();
            this.comboBoxEditParameterForCondition = new ComboBoxEdit();
            this.labelControlCondition = new LabelControl();
            this.groupControlTrackColoring = new GroupControl();
            this.panelControlColorDefinedBy = new PanelControl();
            ((ISupportInitialize)(this.bs)).BeginInit();
            ((ISupportInitialize)(this.colorEditOpacity.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEditParameterForColor.Properties)).BeginInit();
            ((ISupportInitialize)(this.lookUpEditColorDefinedBy.Properties)).BeginInit();
            ((ISupportInitialize)(this.gridControlColoringCondition)).BeginInit();
            ((ISupportInitialize)(this.bindingSourceColorCondition)).BeginInit();
            ((ISupportInitialize)(this.colorConditionGridView)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemColorEdit)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemComboBoxParameter)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEditOperator)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemSpinEditConditionValue)).BeginInit();
            ((ISupportInitialize)(this.panelControlColorRange)).BeginInit();
            this.panelControlColorRange.SuspendLayout();
            ((ISupportInitialize)(this.gridControlColoringSpeed)).BeginInit();
            ((ISupportInitialize)(this.bindingSourceColorSpeed)).BeginInit();
            ((ISupportInitialize)(this.gridViewColoringSpeed)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemColorEditSpeed)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemSpinEditSpeedValue)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxColor)).BeginInit();
            this.tableLayoutPanelCondition.SuspendLayout();
            ((ISupportInitialize)(this.checkEditVisibleTrackColoring.Properties)).BeginInit();
            ((ISupportInitialize)(this.spinEditValueForCondition.Properties)).BeginInit();
            ((ISupportInitialize)(this.lookUpEditOperatorForCondition.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEditParameterForCondition.Properties)).BeginInit();
            ((ISupportInitialize)(this.groupControlTrackColoring)).BeginInit();
            this.groupControlTrackColoring.SuspendLayout();
            ((ISupportInitialize)(this.panelControlColorDefinedBy)).BeginInit();
            this.panelControlColorDefinedBy.SuspendLayout();
            this.SuspendLayout();
            // 
            // colorEditOpacity
            // 
            this.colorEditOpacity.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.colorEditOpacity.EditValue = Color.Empty;
            this.colorEditOpacity.Location = new Point(96, 24);
            this.colorEditOpacity.Margin = new Padding(0, 0, 0, 9);
            this.colorEditOpacity.Name = "colorEditOpacity";
            this.colorEditOpacity.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.colorEditOpacity.Properties.StoreColorAsInteger = true;
            this.colorEditOpacity.Size = new Size(140, 20);
            this.colorEditOpacity.TabIndex = 4;
            this.colorEditOpacity.EditValueChanged += new EventHandler(this.colorEditOpacity_EditValueChanged);
            // 
            // labelControlColor
            // 
            this.labelControlColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelControlColor.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControlColor.Location = new Point(0, 24);
            this.labelControlColor.Margin = new Padding(0, 0, 0, 9);
            this.labelControlColor.Name = "labelControlColor";
            this.labelControlColor.Size = new Size(96, 20);
            this.labelControlColor.TabIndex = 3;
            this.labelControlColor.Text = "[$$TrackColor$$]";
            // 
            // comboBoxEditParameterForColor
            // 
            this.comboBoxEditParameterForColor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.comboBoxEditParameterForColor.Location = new Point(240, 0);
            this.comboBoxEditParameterForColor.Margin = new Padding(4, 0, 0, 4);
            this.comboBoxEditParameterForColor.Name = "comboBoxEditParameterForColor";
            this.comboBoxEditParameterForColor.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.comboBoxEditParameterForColor.Properties.DropDownRows = 16;
            this.comboBoxEditParameterForColor.Size = new Size(100, 20);
            this.comboBoxEditParameterForColor.TabIndex = 2;
            this.comboBoxEditParameterForColor.QueryPopUp += new CancelEventHandler(this.comboBoxEditParameterForColor_QueryPopUp);
            // 
            // lookUpEditColorDefinedBy
            // 
            this.lookUpEditColorDefinedBy.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lookUpEditColorDefinedBy.Location = new Point(96, 0);
            this.lookUpEditColorDefinedBy.Margin = new Padding(0, 0, 0, 4);
            this.lookUpEditColorDefinedBy.Name = "lookUpEditColorDefinedBy";
            this.lookUpEditColorDefinedBy.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.lookUpEditColorDefinedBy.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("Text", "[$$ColorDefinedBy$$]")});
            this.lookUpEditColorDefinedBy.Properties.DisplayMember = "Text";
            this.lookUpEditColorDefinedBy.Properties.NullText = "";
            this.lookUpEditColorDefinedBy.Properties.PopupFormMinSize = new Size(20, 0);
            this.lookUpEditColorDefinedBy.Properties.ShowFooter = false;
            this.lookUpEditColorDefinedBy.Properties.ShowHeader = false;
            this.lookUpEditColorDefinedBy.Properties.ValueMember = "Value";
            this.lookUpEditColorDefinedBy.Size = new Size(140, 20);
            this.lookUpEditColorDefinedBy.TabIndex = 1;
            this.lookUpEditColorDefinedBy.EditValueChanged += new EventHandler(this.lookUpEditColorDefinedBy_EditValueChanged);
            // 
            // labelControlColorDefinedBy
            // 
            this.labelControlColorDefinedBy.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelControlColorDefinedBy.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControlColorDefinedBy.Location = new Point(0, 0);
            this.labelControlColorDefinedBy.Margin = new Padding(0, 0, 0, 4);
            this.labelControlColorDefinedBy.Name = "labelControlColorDefinedBy";
            this.labelControlColorDefinedBy.Size = new Size(96, 20);
            this.labelControlColorDefinedBy.TabIndex = 0;
            this.labelControlColorDefinedBy.Text = "[$$ColorDefinedBy$$]";
            // 
            // gridControlColoringCondition
            // 
            this.gridControlColoringCondition.DataSource = this.bindingSourceColorCondition;
            this.gridControlColoringCondition.Dock = DockStyle.Fill;
            this.gridControlColoringCondition.Location = new Point(10, 81);
            this.gridControlColoringCondition.MainView = this.colorConditionGridView;
            this.gridControlColoringCondition.Margin = new Padding(0);
            this.gridControlColoringCondition.Name = "gridControlColoringCondition";
            this.gridControlColoringCondition.RepositoryItems.AddRange(new RepositoryItem[] {
                this.repositoryItemColorEdit,
                this.repositoryItemComboBoxParameter,
                this.repositoryItemLookUpEditOperator,
                this.repositoryItemSpinEditConditionValue});
            this.gridControlColoringCondition.Size = new Size(340, 150);
            this.gridControlColoringCondition.TabIndex = 2;
            this.gridControlColoringCondition.ViewCollection.AddRange(new BaseView[] {
                this.colorConditionGridView});
            // 
            // colorConditionGridView
            // 
            this.colorConditionGridView.Columns.AddRange(new GridColumn[] {
                this.gridColumnConditionColor,
                this.gridColumnConditionParameter,
                this.gridColumnConditionOperator,
                this.gridColumnConditionValue});
            this.colorConditionGridView.FocusRectStyle = DrawFocusRectStyle.None;
            this.colorConditionGridView.GridControl = this.gridControlColoringCondition;
            this.colorConditionGridView.Name = "colorConditionGridView";
            this.colorConditionGridView.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            this.colorConditionGridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            this.colorConditionGridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            this.colorConditionGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.colorConditionGridView.OptionsCustomization.AllowColumnMoving = false;
            this.colorConditionGridView.OptionsCustomization.AllowFilter = false;
            this.colorConditionGridView.OptionsCustomization.AllowGroup = false;
            this.colorConditionGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.colorConditionGridView.OptionsCustomization.AllowSort = false;
            this.colorConditionGridView.OptionsMenu.EnableColumnMenu = false;
            this.colorConditionGridView.OptionsMenu.EnableFooterMenu = false;
            this.colorConditionGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.colorConditionGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.colorConditionGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.colorConditionGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.colorConditionGridView.OptionsFilter.AllowFilterEditor = false;
            this.colorConditionGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.colorConditionGridView.OptionsSelection.MultiSelect = true;
            this.colorConditionGridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            this.colorConditionGridView.OptionsView.ShowGroupPanel = false;
            this.colorConditionGridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.colorConditionGridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.colorConditionGridView.InitNewRow += new InitNewRowEventHandler(this.colorConditionGridView_InitNewRow);
            this.colorConditionGridView.KeyDown += new KeyEventHandler(this.colorConditionGridView_KeyDown);
            // 
            // gridColumnConditionColor
            // 
            this.gridColumnConditionColor.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnConditionColor.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumnConditionColor.FieldName = "Color";
            this.gridColumnConditionColor.ColumnEdit = this.repositoryItemColorEdit;
            this.gridColumnConditionColor.Caption = "[$$Color$$]";
            this.gridColumnConditionColor.Name = "gridColumnConditionColor";
            this.gridColumnConditionColor.OptionsColumn.AllowSize = false;
            this.gridColumnConditionColor.OptionsColumn.FixedWidth = true;
            this.gridColumnConditionColor.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            this.gridColumnConditionColor.Visible = true;
            this.gridColumnConditionColor.VisibleIndex = 0;
            this.gridColumnConditionColor.Width = 120;
            // 
            // repositoryItemColorEdit
            // 
            this.repositoryItemColorEdit.AutoHeight = false;
            this.repositoryItemColorEdit.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Right)});
            this.repositoryItemColorEdit.Name = "repositoryItemColorEdit";
            this.repositoryItemColorEdit.StoreColorAsInteger = true;
            this.repositoryItemColorEdit.ButtonClick += new ButtonPressedEventHandler(this.repositoryItemColorEdit_ButtonClick);
            // 
            // gridColumnConditionParameter
            // 
            this.gridColumnConditionParameter.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnConditionParameter.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumnConditionParameter.FieldName = "Parameter";
            this.gridColumnConditionParameter.ColumnEdit = this.repositoryItemComboBoxParameter;
            this.gridColumnConditionParameter.Caption = "[$$Parameter$$]";
            this.gridColumnConditionParameter.Name = "gridColumnConditionParameter";
            this.gridColumnConditionParameter.Visible = true;
            this.gridColumnConditionParameter.VisibleIndex = 1;
            this.gridColumnConditionParameter.Width = 107;
            // 
            // repositoryItemComboBoxParameter
            // 
            this.repositoryItemComboBoxParameter.AutoHeight = false;
            this.repositoryItemComboBoxParameter.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemComboBoxParameter.DropDownRows = 16;
            this.repositoryItemComboBoxParameter.Name = "repositoryItemComboBoxParameter";
            // 
            // gridColumnConditionOperator
            // 
            this.gridColumnConditionOperator.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnConditionOperator.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumnConditionOperator.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnConditionOperator.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumnConditionOperator.FieldName = "Operator";
            this.gridColumnConditionOperator.ColumnEdit = this.repositoryItemLookUpEditOperator;
            this.gridColumnConditionOperator.Caption = "[$$Operator$$]";
            this.gridColumnConditionOperator.Name = "gridColumnConditionOperator";
            this.gridColumnConditionOperator.OptionsColumn.AllowSize = false;
            this.gridColumnConditionOperator.OptionsColumn.FixedWidth = true;
            this.gridColumnConditionOperator.ToolTip = "[$$ComparisonOperator$$]";
            this.gridColumnConditionOperator.Visible = true;
            this.gridColumnConditionOperator.VisibleIndex = 2;
            this.gridColumnConditionOperator.Width = 44;
            // 
            // repositoryItemLookUpEditOperator
            // 
            this.repositoryItemLookUpEditOperator.AllowNullInput = DefaultBoolean.False;
            this.repositoryItemLookUpEditOperator.AutoHeight = false;
            this.repositoryItemLookUpEditOperator.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditOperator.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("Text", "[$$ComparisonOperator$$]")});
            this.repositoryItemLookUpEditOperator.DisplayMember = "Text";
            this.repositoryItemLookUpEditOperator.Name = "repositoryItemLookUpEditOperator";
            this.repositoryItemLookUpEditOperator.NullText = "";
            this.repositoryItemLookUpEditOperator.ValueMember = "Value";
            // 
            // gridColumnConditionValue
            // 
            this.gridColumnConditionValue.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnConditionValue.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumnConditionValue.FieldName = "Value";
            this.gridColumnConditionValue.ColumnEdit = this.repositoryItemSpinEditConditionValue;
            this.gridColumnConditionValue.Caption = "[$$Value$$]";
            this.gridColumnConditionValue.Name = "gridColumnConditionValue";
            this.gridColumnConditionValue.OptionsColumn.AllowSize = false;
            this.gridColumnConditionValue.OptionsColumn.FixedWidth = true;
            this.gridColumnConditionValue.ToolTip = "[$$ThresholdValue$$]";
            this.gridColumnConditionValue.Visible = true;
            this.gridColumnConditionValue.VisibleIndex = 3;
            // 
            // repositoryItemSpinEditConditionValue
            // 
            this.repositoryItemSpinEditConditionValue.AllowNullInput = DefaultBoolean.False;
            this.repositoryItemSpinEditConditionValue.AutoHeight = false;
            this.repositoryItemSpinEditConditionValue.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.repositoryItemSpinEditConditionValue.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditConditionValue.Name = "repositoryItemSpinEditConditionValue";
            // 
            // panelControlColorRange
            // 
            this.panelControlColorRange.BorderStyle = BorderStyles.NoBorder;
            this.panelControlColorRange.Controls.Add(this.gridControlColoringSpeed);
            this.panelControlColorRange.Controls.Add(this.pictureBoxColor);
            this.panelControlColorRange.Dock = DockStyle.Fill;
            this.panelControlColorRange.Location = new Point(10, 81);
            this.panelControlColorRange.Margin = new Padding(0);
            this.panelControlColorRange.Name = "panelControlColorRange";
            this.panelControlColorRange.Size = new Size(340, 150);
            this.panelControlColorRange.TabIndex = 1;
            // 
            // gridControlColoringSpeed
            // 
            this.gridControlColoringSpeed.DataSource = this.bindingSourceColorSpeed;
            this.gridControlColoringSpeed.Dock = DockStyle.Fill;
            this.gridControlColoringSpeed.Location = new Point(0, 0);
            this.gridControlColoringSpeed.MainView = this.gridViewColoringSpeed;
            this.gridControlColoringSpeed.Margin = new Padding(0);
            this.gridControlColoringSpeed.Name = "gridControlColoringSpeed";
            this.gridControlColoringSpeed.RepositoryItems.AddRange(new RepositoryItem[] {
                this.repositoryItemColorEditSpeed,
                this.repositoryItemSpinEditSpeedValue});
            this.gridControlColoringSpeed.Size = new Size(340, 138);
            this.gridControlColoringSpeed.TabIndex = 0;
            this.gridControlColoringSpeed.ViewCollection.AddRange(new BaseView[] {
                this.gridViewColoringSpeed});
            // 
            // gridViewColoringSpeed
            // 
            this.gridViewColoringSpeed.Columns.AddRange(new GridColumn[] {
                this.gridColumnSpeedColor,
                this.gridColumnSpeedValue});
            this.gridViewColoringSpeed.FocusRectStyle = DrawFocusRectStyle.None;
            this.gridViewColoringSpeed.GridControl = this.gridControlColoringSpeed;
            this.gridViewColoringSpeed.Name = "gridViewColoringSpeed";
            this.gridViewColoringSpeed.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            this.gridViewColoringSpeed.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            this.gridViewColoringSpeed.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            this.gridViewColoringSpeed.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridViewColoringSpeed.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewColoringSpeed.OptionsCustomization.AllowFilter = false;
            this.gridViewColoringSpeed.OptionsCustomization.AllowGroup = false;
            this.gridViewColoringSpeed.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewColoringSpeed.OptionsCustomization.AllowSort = false;
            this.gridViewColoringSpeed.OptionsMenu.EnableColumnMenu = false;
            this.gridViewColoringSpeed.OptionsMenu.EnableFooterMenu = false;
            this.gridViewColoringSpeed.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewColoringSpeed.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewColoringSpeed.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewColoringSpeed.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewColoringSpeed.OptionsFilter.AllowFilterEditor = false;
            this.gridViewColoringSpeed.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewColoringSpeed.OptionsSelection.MultiSelect = true;
            this.gridViewColoringSpeed.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            this.gridViewColoringSpeed.OptionsView.ShowGroupPanel = false;
            this.gridViewColoringSpeed.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.gridViewColoringSpeed.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.gridViewColoringSpeed.InitNewRow += new InitNewRowEventHandler(this.gridViewColoringSpeed_InitNewRow);
            this.gridViewColoringSpeed.CellValueChanged += new CellValueChangedEventHandler(this.gridViewColoringSpeed_CellValueChanged);
            this.gridViewColoringSpeed.KeyDown += new KeyEventHandler(this.gridViewColoringSpeed_KeyDown);
            // 
            // gridColumnSpeedColor
            // 
            this.gridColumnSpeedColor.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnSpeedColor.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumnSpeedColor.FieldName = "Color";
            this.gridColumnSpeedColor.ColumnEdit = this.repositoryItemColorEditSpeed;
            this.gridColumnSpeedColor.Caption = "[$$Color$$]";
            this.gridColumnSpeedColor.Name = "gridColumnSpeedColor";
            this.gridColumnSpeedColor.OptionsColumn.AllowSize = false;
            this.gridColumnSpeedColor.OptionsColumn.FixedWidth = true;
            this.gridColumnSpeedColor.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            this.gridColumnSpeedColor.Visible = true;
            this.gridColumnSpeedColor.VisibleIndex = 0;
            this.gridColumnSpeedColor.Width = 120;
            // 
            // repositoryItemColorEditSpeed
            // 
            this.repositoryItemColorEditSpeed.AutoHeight = false;
            this.repositoryItemColorEditSpeed.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Right)});
            this.repositoryItemColorEditSpeed.Name = "repositoryItemColorEditSpeed";
            this.repositoryItemColorEditSpeed.StoreColorAsInteger = true;
            this.repositoryItemColorEditSpeed.ButtonClick += new ButtonPressedEventHandler(this.repositoryItemColorEdit_ButtonClick);
            // 
            // gridColumnSpeedValue
            // 
            this.gridColumnSpeedValue.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnSpeedValue.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumnSpeedValue.FieldName = "Value";
            this.gridColumnSpeedValue.ColumnEdit = this.repositoryItemSpinEditSpeedValue;
            this.gridColumnSpeedValue.Caption = "[$$Value$$]";
            this.gridColumnSpeedValue.Name = "gridColumnSpeedValue";
            this.gridColumnSpeedValue.ToolTip = "[$$ThresholdValue$$]";
            this.gridColumnSpeedValue.Visible = true;
            this.gridColumnSpeedValue.VisibleIndex = 1;
            // 
            // repositoryItemSpinEditSpeedValue
            // 
            this.repositoryItemSpinEditSpeedValue.AllowNullInput = DefaultBoolean.False;
            this.repositoryItemSpinEditSpeedValue.AutoHeight = false;
            this.repositoryItemSpinEditSpeedValue.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.repositoryItemSpinEditSpeedValue.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditSpeedValue.Name = "repositoryItemSpinEditSpeedValue";
            // 
            // pictureBoxColor
            // 
            this.pictureBoxColor.Dock = DockStyle.Bottom;
            this.pictureBoxColor.Location = new Point(0, 138);
            this.pictureBoxColor.Margin = new Padding(0, 4, 0, 0);
            this.pictureBoxColor.Name = "pictureBoxColor";
            this.pictureBoxColor.Size = new Size(340, 12);
            this.pictureBoxColor.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBoxColor.TabStop = false;
            this.pictureBoxColor.SizeChanged += new EventHandler(this.pictureBoxColor_SizeChanged);
            // 
            // tableLayoutPanelCondition
            // 
            this.tableLayoutPanelCondition.ColumnCount = 4;
            this.tableLayoutPanelCondition.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.tableLayoutPanelCondition.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelCondition.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 48F));
            this.tableLayoutPanelCondition.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 75F));
            this.tableLayoutPanelCondition.Controls.Add(this.checkEditVisibleTrackColoring, 0, 1);
            this.tableLayoutPanelCondition.Controls.Add(this.spinEditValueForCondition, 3, 0);
            this.tableLayoutPanelCondition.Controls.Add(this.lookUpEditOperatorForCondition, 2, 0);
            this.tableLayoutPanelCondition.Controls.Add(this.comboBoxEditParameterForCondition, 1, 0);
            this.tableLayoutPanelCondition.Controls.Add(this.labelControlCondition, 0, 0);
            this.tableLayoutPanelCondition.Dock = DockStyle.Top;
            this.tableLayoutPanelCondition.Location = new Point(0, 0);
            this.tableLayoutPanelCondition.Margin = new Padding(0);
            this.tableLayoutPanelCondition.Name = "tableLayoutPanelCondition";
            this.tableLayoutPanelCondition.RowCount = 2;
            this.tableLayoutPanelCondition.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.tableLayoutPanelCondition.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelCondition.Size = new Size(360, 53);
            this.tableLayoutPanelCondition.TabIndex = 0;
            // 
            // checkEditVisibleTrackColoring
            // 
            this.tableLayoutPanelCondition.SetColumnSpan(this.checkEditVisibleTrackColoring, 4);
            this.checkEditVisibleTrackColoring.DataBindings.Add(new Binding("Checked", this.bs, "DisableTrackColoring", true));
            this.checkEditVisibleTrackColoring.Dock = DockStyle.Top;
            this.checkEditVisibleTrackColoring.Location = new Point(0, 24);
            this.checkEditVisibleTrackColoring.Margin = new Padding(0, 0, 0, 5);
            this.checkEditVisibleTrackColoring.Name = "checkEditVisibleTrackColoring";
            this.checkEditVisibleTrackColoring.Properties.Caption = "[$$DoNotColorTrack$$]";
            this.checkEditVisibleTrackColoring.Size = new Size(360, 19);
            this.checkEditVisibleTrackColoring.TabIndex = 4;
            this.checkEditVisibleTrackColoring.CheckedChanged += new EventHandler(this.checkEditVisibleTrackColoring_CheckedChanged);
            // 
            // spinEditValueForCondition
            // 
            this.spinEditValueForCondition.Dock = DockStyle.Top;
            this.spinEditValueForCondition.EditValue = new decimal(new int[] {
                0,
                0,
                0,
                0});
            this.spinEditValueForCondition.Location = new Point(285, 0);
            this.spinEditValueForCondition.Margin = new Padding(0, 0, 0, 4);
            this.spinEditValueForCondition.Name = "spinEditValueForCondition";
            this.spinEditValueForCondition.Properties.AllowNullInput = DefaultBoolean.False;
            this.spinEditValueForCondition.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.spinEditValueForCondition.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditValueForCondition.Size = new Size(75, 20);
            this.spinEditValueForCondition.TabIndex = 3;
            // 
            // lookUpEditOperatorForCondition
            // 
            this.lookUpEditOperatorForCondition.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lookUpEditOperatorForCondition.Location = new Point(237, 0);
            this.lookUpEditOperatorForCondition.Margin = new Padding(0, 0, 4, 4);
            this.lookUpEditOperatorForCondition.Name = "lookUpEditOperatorForCondition";
            this.lookUpEditOperatorForCondition.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.lookUpEditOperatorForCondition.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("Text", "[$$ComparisonOperator$$]")});
            this.lookUpEditOperatorForCondition.Properties.DisplayMember = "Text";
            this.lookUpEditOperatorForCondition.Properties.NullText = "";
            this.lookUpEditOperatorForCondition.Properties.PopupFormMinSize = new Size(20, 0);
            this.lookUpEditOperatorForCondition.Properties.ShowFooter = false;
            this.lookUpEditOperatorForCondition.Properties.ShowHeader = false;
            this.lookUpEditOperatorForCondition.Properties.ValueMember = "Value";
            this.lookUpEditOperatorForCondition.Size = new Size(44, 20);
            this.lookUpEditOperatorForCondition.TabIndex = 2;
            // 
            // comboBoxEditParameterForCondition
            // 
            this.comboBoxEditParameterForCondition.Dock = DockStyle.Top;
            this.comboBoxEditParameterForCondition.Location = new Point(120, 0);
            this.comboBoxEditParameterForCondition.Margin = new Padding(0, 0, 4, 4);
            this.comboBoxEditParameterForCondition.Name = "comboBoxEditParameterForCondition";
            this.comboBoxEditParameterForCondition.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.comboBoxEditParameterForCondition.Properties.DropDownRows = 16;
            this.comboBoxEditParameterForCondition.Size = new Size(113, 20);
            this.comboBoxEditParameterForCondition.TabIndex = 1;
            // 
            // labelControlCondition
            // 
            this.labelControlCondition.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControlCondition.Dock = DockStyle.Top;
            this.labelControlCondition.Location = new Point(0, 0);
            this.labelControlCondition.Margin = new Padding(0, 0, 0, 4);
            this.labelControlCondition.Name = "labelControlCondition";
            this.labelControlCondition.Size = new Size(120, 20);
            this.labelControlCondition.TabIndex = 0;
            this.labelControlCondition.Text = "[$$Condition$$]";
            // 
            // groupControlTrackColoring
            // 
            this.groupControlTrackColoring.Controls.Add(this.gridControlColoringCondition);
            this.groupControlTrackColoring.Controls.Add(this.panelControlColorRange);
            this.groupControlTrackColoring.Controls.Add(this.panelControlColorDefinedBy);
            this.groupControlTrackColoring.Dock = DockStyle.Fill;
            this.groupControlTrackColoring.Location = new Point(0, 53);
            this.groupControlTrackColoring.Name = "groupControlTrackColoring";
            this.groupControlTrackColoring.Padding = new Padding(8);
            this.groupControlTrackColoring.Size = new Size(360, 241);
            this.groupControlTrackColoring.TabIndex = 1;
            this.groupControlTrackColoring.Text = "[$$TrackColoring$$]";
            // 
            // panelControlColorDefinedBy
            // 
            this.panelControlColorDefinedBy.BorderStyle = BorderStyles.NoBorder;
            this.panelControlColorDefinedBy.Controls.Add(this.labelControlColorDefinedBy);
            this.panelControlColorDefinedBy.Controls.Add(this.lookUpEditColorDefinedBy);
            this.panelControlColorDefinedBy.Controls.Add(this.comboBoxEditParameterForColor);
            this.panelControlColorDefinedBy.Controls.Add(this.labelControlColor);
            this.panelControlColorDefinedBy.Controls.Add(this.colorEditOpacity);
            this.panelControlColorDefinedBy.Dock = DockStyle.Top;
            this.panelControlColorDefinedBy.Location = new Point(10, 28);
            this.panelControlColorDefinedBy.Name = "panelControlColorDefinedBy";
            this.panelControlColorDefinedBy.Size = new Size(340, 53);
            this.panelControlColorDefinedBy.TabIndex = 0;
            // 
            // DeviceDataHandlerGrpIndOptOnlineTrackSheet
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.groupControlTrackColoring);
            this.Controls.Add(this.tableLayoutPanelCondition);
            this.Name = "DeviceDataHandlerGrpIndOptOnlineTrackSheet";
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new Size(360, 294);
            this.Text = "[$$DeviceDataHandlerGrpIndOptOnlineTrackSheetControlName$$]";
            this.SaveSettings += new ControlSettingsEventHandler(this.DeviceDataHandlerGrpIndTracks_SettingsChanged);
            this.LoadSettings += new ControlSettingsEventHandler(this.DeviceDataHandlerGrpIndTracks_SettingsChangedOneDevice);
            this.Load += new EventHandler(this.DeviceDataHandlerGrpIndTracks_Load);
            ((ISupportInitialize)(this.bs)).EndInit();
            ((ISupportInitialize)(this.colorEditOpacity.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEditParameterForColor.Properties)).EndInit();
            ((ISupportInitialize)(this.lookUpEditColorDefinedBy.Properties)).EndInit();
            ((ISupportInitialize)(this.gridControlColoringCondition)).EndInit();
            ((ISupportInitialize)(this.bindingSourceColorCondition)).EndInit();
            ((ISupportInitialize)(this.colorConditionGridView)).EndInit();
            ((ISupportInitialize)(this.repositoryItemColorEdit)).EndInit();
            ((ISupportInitialize)(this.repositoryItemComboBoxParameter)).EndInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEditOperator)).EndInit();
            ((ISupportInitialize)(this.repositoryItemSpinEditConditionValue)).EndInit();
            ((ISupportInitialize)(this.panelControlColorRange)).EndInit();
            this.panelControlColorRange.ResumeLayout(false);
            ((ISupportInitialize)(this.gridControlColoringSpeed)).EndInit();
            ((ISupportInitialize)(this.bindingSourceColorSpeed)).EndInit();
            ((ISupportInitialize)(this.gridViewColoringSpeed)).EndInit();
            ((ISupportInitialize)(this.repositoryItemColorEditSpeed)).EndInit();
            ((ISupportInitialize)(this.repositoryItemSpinEditSpeedValue)).EndInit();
            ((ISupportInitialize)(this.pictureBoxColor)).EndInit();
            this.tableLayoutPanelCondition.ResumeLayout(false);
            ((ISupportInitialize)(this.checkEditVisibleTrackColoring.Properties)).EndInit();
            ((ISupportInitialize)(this.spinEditValueForCondition.Properties)).EndInit();
            ((ISupportInitialize)(this.lookUpEditOperatorForCondition.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEditParameterForCondition.Properties)).EndInit();
            ((ISupportInitialize)(this.groupControlTrackColoring)).EndInit();
            this.groupControlTrackColoring.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControlColorDefinedBy)).EndInit();
            this.panelControlColorDefinedBy.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
