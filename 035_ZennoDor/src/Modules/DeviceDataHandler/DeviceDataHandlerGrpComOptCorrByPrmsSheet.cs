/*
 * Edits the lower and upper correction limits as two grid rows, plus an optional percentage cap.
 * ModuleControlLoad attaches the operator choices and the conditionItems rows to the grid.
 * SettingsUpdateRequest copies MinCorr and MaxCorr into rows 0 and 1 and fills the parameter
 * combo, and SettingsRequested copies the rows back. Both directions depend on conditionItems
 * index 0 being the lower limit and index 1 the upper.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GarraTix;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.Utils;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public class DeviceDataHandlerGrpComOptCorrByPrmsSheet : ModuleControl
    {
        private IContainer components;
        private GridControl conditionGridControl;
        private GridView conditionGridView;
        private GridColumn nameGridColumn;
        private GridColumn parameterGridColumn;
        private RepositoryItemComboBox forNameComboBoxEdit;
        private GridColumn operatorGridColumn;
        private RepositoryItemLookUpEdit forParameterLookUpEdit;
        private GridColumn argumentGridColumn;
        private RepositoryItemSpinEdit argumentSpinEdit;
        private SpinEdit formatEdit0;
        private CheckEdit conditionAsCheckEdit;

        /// <summary>
        /// Each entry pairs an Operator with its display symbol; the lookup stores the Value member
        /// and shows the Text member.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems = new LookUpEditItem[]
        {
            new LookUpEditItem(Operator.Addition, "+"),
            new LookUpEditItem(Operator.Subtraction, "−"),
            new LookUpEditItem(Operator.Multiplication, "×"),
            new LookUpEditItem(Operator.Division, "÷"),
            new LookUpEditItem(Operator.Logarithm, "^^"),
            new LookUpEditItem(Operator.Raised, "^")
        };

        /// <summary>
        /// Exactly two rows, with index 0 mirroring MinCorr and index 1 MaxCorr, so reordering or
        /// resizing this array breaks both settings handlers.
        /// </summary>
        [Translatable]
        public ConditionItem[] conditionItems = new ConditionItem[] { new ConditionItem("Lower limit"), new ConditionItem("Upper limit") };

        public DeviceDataHandlerGrpComOptCorrByPrmsSheet()
        {
            InitializeComponent();
        }

        private void DeviceDataHandlerGrpComOptCorrByPrmsSheet_ModuleControlLoad(object sender, EventArgs e)
        {
            // Passes the six operator entries and their count to the lookup before the grid
            // receives the condition rows.
            forParameterLookUpEdit.SetItems(operatorLookUpEditItems);
            forParameterLookUpEdit.GetColumns(operatorLookUpEditItems.Length);
            conditionGridControl.DefineItems(conditionItems);
        }

        private void DeviceDataHandlerGrpComOptCorrByPrmsSheet_SettingsUpdateRequest(object sender, ControlSettingsEventArgs e)
        {
            CorrByPrmsSettings s = e.Settings as CorrByPrmsSettings;
            if (s == null)
            {
                return;
            }

            // A missing condition leaves the matching row with its current values rather than
            // resetting it.
            if (s.MinCorr != null)
            {
                conditionItems[0].IsSelected = (s.MinCorr.IsSelected);
                conditionItems[0].Operator = (s.MinCorr.Operator);
                conditionItems[0].Argument = (s.MinCorr.Argument);
            }
            if (s.MaxCorr != null)
            {
                conditionItems[1].IsSelected = (s.MaxCorr.IsSelected);
                conditionItems[1].Operator = (s.MaxCorr.Operator);
                conditionItems[1].Argument = (s.MaxCorr.Argument);
            }

            // Takes the first calculated-parameter settings returned for this device; the cast
            // throws if that entry is not a CalcPrmsSettings.
            CalcPrmsSettings c = (CalcPrmsSettings)e.Sender.GetSettings(SettingsType.CalcPrms, ElementType.Parameter, e.Device, InheritType.AveragingInheritance)[0];
            DevExpress.XtraEditors.Controls.ComboBoxItemCollection cs = forNameComboBoxEdit.Items;
            // Only Calculated parameters with a numeric, logarithmic or date/time-part return type
            // are offered, sorted by name; a Numerical parameter of another PrmsType is left out.
            object[] i = c.Parameters.OfType<DeviceParameter>().Where(a => a.PrmsType == DevPrmsType.Calculated
                                                             && (a.ReturnType == ReturnType.Numerical
                                                             || a.ReturnType == ReturnType.NumericalArray
                                                             || a.ReturnType == ReturnType.Logarithm
                                                             || a.ReturnType == ReturnType.LogarithmArray
                                                             || a.ReturnType == ReturnType.Year
                                                             || a.ReturnType == ReturnType.Month
                                                             || a.ReturnType == ReturnType.Day
                                                             || a.ReturnType == ReturnType.Hour
                                                             || a.ReturnType == ReturnType.Minute)).Select(a => a.GetName()).OrderBy(a => a).ToArray();
            cs.AddRange(i);
        }

        private void DeviceDataHandlerGrpComOptCorrByPrmsSheet_SettingsRequested(object sender, ControlSettingsEventArgs e)
        {
            CorrByPrmsSettings s = e.Settings as CorrByPrmsSettings;
            if (s == null)
            {
                return;
            }

            // Conditions are created on demand so the write-back never dereferences null; both
            // limits are always written, whether selected or not.
            if (s.MinCorr == null)
            {
                s.MinCorr = new CorrByPrmsSettings.Condition();
            }
            s.MinCorr.IsSelected = conditionItems[0].IsSelected;
            s.MinCorr.Argument = conditionItems[0].Argument;
            s.MinCorr.Operator = conditionItems[0].Operator;

            if (s.MaxCorr == null)
            {
                s.MaxCorr = new CorrByPrmsSettings.Condition();
            }
            s.MaxCorr.IsSelected = conditionItems[1].IsSelected;
            s.MaxCorr.Argument = conditionItems[1].Argument;
            s.MaxCorr.Operator = conditionItems[1].Operator;
        }

        private void ConditionAsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The percent editor starts disabled and from then on follows the check box.
            formatEdit0.Enabled = conditionAsCheckEdit.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // Only explicit disposal releases the designer container; a finalizer call goes
            // straight to the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Op. column edits Operator and the Value column edits Argument. formatEdit0 is bound
        /// to LimitPercent and takes whole numbers from 5 to 1000, with 100 as the default. The
        /// three module events are wired here, and the BeginInit/EndInit pairs let each DevExpress
        /// component apply its settings as a batch.
        /// </summary>
        private void InitializeComponent()
        {
            this.conditionGridControl = new GridControl();
            this.conditionGridView = new GridView();
            this.nameGridColumn = new GridColumn();
            this.parameterGridColumn = new GridColumn();
            this.forNameComboBoxEdit = new RepositoryItemComboBox();
            this.operatorGridColumn = new GridColumn();
            this.forParameterLookUpEdit = new RepositoryItemLookUpEdit();
            this.argumentGridColumn = new GridColumn();
            this.argumentSpinEdit = new RepositoryItemSpinEdit();
            this.formatEdit0 = new SpinEdit();
            this.conditionAsCheckEdit = new CheckEdit();
            ((ISupportInitialize)(this.bs)).BeginInit();
            ((ISupportInitialize)(this.conditionGridControl)).BeginInit();
            ((ISupportInitialize)(this.conditionGridView)).BeginInit();
            ((ISupportInitialize)(this.forNameComboBoxEdit)).BeginInit();
            ((ISupportInitialize)(this.forParameterLookUpEdit)).BeginInit();
            ((ISupportInitialize)(this.argumentSpinEdit)).BeginInit();
            ((ISupportInitialize)(this.formatEdit0.Properties)).BeginInit();
            ((ISupportInitialize)(this.conditionAsCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // conditionGridControl
            // 
            this.conditionGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.conditionGridControl.Cursor = Cursors.Default;
            this.conditionGridControl.Location = new Point(0, 0);
            this.conditionGridControl.MainView = this.conditionGridView;
            this.conditionGridControl.Margin = new Padding(0, 0, 0, 8);
            this.conditionGridControl.Name = "conditionGridControl";
            this.conditionGridControl.RepositoryItems.AddRange(new RepositoryItem[] { this.forParameterLookUpEdit, this.argumentSpinEdit, this.forNameComboBoxEdit });
            this.conditionGridControl.Size = new Size(360, 67);
            this.conditionGridControl.TabIndex = 0;
            this.conditionGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.conditionGridView });
            // 
            // conditionGridView
            // 
            this.conditionGridView.Columns.AddRange(new GridColumn[] { this.nameGridColumn, this.parameterGridColumn, this.operatorGridColumn, this.argumentGridColumn });
            this.conditionGridView.FocusRectStyle = DrawFocusRectStyle.None;
            this.conditionGridView.GridControl = this.conditionGridControl;
            this.conditionGridView.Name = "conditionGridView";
            this.conditionGridView.OptionsBehavior.AllowFixedGroups = DefaultBoolean.True;
            this.conditionGridView.OptionsBehavior.AllowPixelScrolling = DefaultBoolean.True;
            this.conditionGridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            this.conditionGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.conditionGridView.OptionsCustomization.AllowColumnMoving = false;
            this.conditionGridView.OptionsCustomization.AllowFilter = false;
            this.conditionGridView.OptionsCustomization.AllowGroup = false;
            this.conditionGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.conditionGridView.OptionsCustomization.AllowSort = false;
            this.conditionGridView.OptionsMenu.EnableColumnMenu = false;
            this.conditionGridView.OptionsMenu.EnableFooterMenu = false;
            this.conditionGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.conditionGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.conditionGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.conditionGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.conditionGridView.OptionsNavigation.AutoMoveRowFocus = false;
            this.conditionGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.conditionGridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            this.conditionGridView.OptionsView.ShowGroupPanel = false;
            this.conditionGridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.conditionGridView.OptionsView.ShowIndicator = false;
            this.conditionGridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            // 
            // nameGridColumn
            // 
            this.nameGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.nameGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.nameGridColumn.Caption = "Name";
            this.nameGridColumn.FieldName = "Name";
            this.nameGridColumn.Name = "nameGridColumn";
            this.nameGridColumn.OptionsColumn.AllowEdit = false;
            this.nameGridColumn.Visible = true;
            this.nameGridColumn.VisibleIndex = 0;
            // 
            // parameterGridColumn
            // 
            this.parameterGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.parameterGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.parameterGridColumn.Caption = "Parameter";
            this.parameterGridColumn.ColumnEdit = this.forNameComboBoxEdit;
            this.parameterGridColumn.FieldName = "IsSelected";
            this.parameterGridColumn.Name = "parameterGridColumn";
            this.parameterGridColumn.Visible = true;
            this.parameterGridColumn.VisibleIndex = 1;
            // 
            // forNameComboBoxEdit
            // 
            this.forNameComboBoxEdit.AutoHeight = false;
            this.forNameComboBoxEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.forNameComboBoxEdit.DropDownRows = 16;
            this.forNameComboBoxEdit.Name = "forNameComboBoxEdit";
            // 
            // operatorGridColumn
            // 
            this.operatorGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.operatorGridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.operatorGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.operatorGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.operatorGridColumn.Caption = "Op.";
            this.operatorGridColumn.ColumnEdit = this.forParameterLookUpEdit;
            this.operatorGridColumn.FieldName = "Operator";
            this.operatorGridColumn.Name = "operatorGridColumn";
            this.operatorGridColumn.OptionsColumn.AllowSize = false;
            this.operatorGridColumn.OptionsColumn.FixedWidth = true;
            this.operatorGridColumn.ToolTip = "Operator";
            this.operatorGridColumn.Visible = true;
            this.operatorGridColumn.VisibleIndex = 2;
            this.operatorGridColumn.Width = 44;
            // 
            // forParameterLookUpEdit
            // 
            this.forParameterLookUpEdit.AllowNullInput = DefaultBoolean.False;
            this.forParameterLookUpEdit.AutoHeight = false;
            this.forParameterLookUpEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.forParameterLookUpEdit.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Text", "Operator") });
            this.forParameterLookUpEdit.DisplayMember = "Text";
            this.forParameterLookUpEdit.Name = "forParameterLookUpEdit";
            this.forParameterLookUpEdit.NullText = "";
            this.forParameterLookUpEdit.PopupFormMinSize = new Size(20, 0);
            this.forParameterLookUpEdit.PopupSizeable = false;
            this.forParameterLookUpEdit.ShowHeader = false;
            this.forParameterLookUpEdit.ValueMember = "Value";
            // 
            // argumentGridColumn
            // 
            this.argumentGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.argumentGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.argumentGridColumn.Caption = "Value";
            this.argumentGridColumn.ColumnEdit = this.argumentSpinEdit;
            this.argumentGridColumn.FieldName = "Argument";
            this.argumentGridColumn.Name = "argumentGridColumn";
            this.argumentGridColumn.OptionsColumn.AllowSize = false;
            this.argumentGridColumn.OptionsColumn.FixedWidth = true;
            this.argumentGridColumn.ToolTip = "Argument";
            this.argumentGridColumn.Visible = true;
            this.argumentGridColumn.VisibleIndex = 3;
            // 
            // argumentSpinEdit
            // 
            this.argumentSpinEdit.AllowNullInput = DefaultBoolean.False;
            this.argumentSpinEdit.AutoHeight = false;
            this.argumentSpinEdit.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.argumentSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this.argumentSpinEdit.Name = "argumentSpinEdit";
            // 
            // formatEdit0
            // 
            this.formatEdit0.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.formatEdit0.DataBindings.Add(new Binding("EditValue", this.bs, "LimitPercent", true));
            this.formatEdit0.EditValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.formatEdit0.Enabled = false;
            this.formatEdit0.Location = new Point(288, 75);
            this.formatEdit0.Margin = new Padding(0);
            this.formatEdit0.Name = "formatEdit0";
            this.formatEdit0.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.formatEdit0.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.formatEdit0.Properties.Mask.EditMask = "n0";
            this.formatEdit0.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.formatEdit0.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.formatEdit0.Properties.MinValue = new decimal(new int[] { 5, 0, 0, 0 });
            this.formatEdit0.Size = new Size(72, 20);
            this.formatEdit0.TabIndex = 2;
            // 
            // conditionAsCheckEdit
            // 
            this.conditionAsCheckEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.conditionAsCheckEdit.DataBindings.Add(new Binding("EditValue", this.bs, "UseLimitPercent", true));
            this.conditionAsCheckEdit.Location = new Point(0, 75);
            this.conditionAsCheckEdit.Name = "conditionAsCheckEdit";
            this.conditionAsCheckEdit.Properties.Caption = "Limit the correction, %";
            this.conditionAsCheckEdit.Size = new Size(288, 19);
            this.conditionAsCheckEdit.TabIndex = 1;
            this.conditionAsCheckEdit.CheckedChanged += new EventHandler(this.ConditionAsCheckEdit_CheckedChanged);
            // 
            // DeviceDataHandlerGrpComOptCorrByPrmsSheet
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.formatEdit0);
            this.Controls.Add(this.conditionAsCheckEdit);
            this.Controls.Add(this.conditionGridControl);
            this.Name = "DeviceDataHandlerGrpComOptCorrByPrmsSheet";
            this.SortOrder = 3;
            this.Size = new Size(360, 107);
            this.Text = "Correction by parameters";
            this.SettingsRequested += new ControlSettingsEventHandler(this.DeviceDataHandlerGrpComOptCorrByPrmsSheet_SettingsRequested);
            this.SettingsUpdateRequest += new ControlSettingsEventHandler(this.DeviceDataHandlerGrpComOptCorrByPrmsSheet_SettingsUpdateRequest);
            this.ModuleControlLoad += new EventHandler(this.DeviceDataHandlerGrpComOptCorrByPrmsSheet_ModuleControlLoad);
            ((ISupportInitialize)(this.bs)).EndInit();
            ((ISupportInitialize)(this.conditionGridControl)).EndInit();
            ((ISupportInitialize)(this.conditionGridView)).EndInit();
            ((ISupportInitialize)(this.forNameComboBoxEdit)).EndInit();
            ((ISupportInitialize)(this.forParameterLookUpEdit)).EndInit();
            ((ISupportInitialize)(this.argumentSpinEdit)).EndInit();
            ((ISupportInitialize)(this.formatEdit0.Properties)).EndInit();
            ((ISupportInitialize)(this.conditionAsCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
