/*
 * A settings sheet that edits two fixed correction conditions, each a parameter, an operator and a
 * value, in a grid, plus a check box that switches a bounded numeric field on and off. On Load the
 * grid is bound to the shared conditionItems array and the operator lookup is filled.
 * OnGetControlSettings copies stored conditions into those rows and builds the parameter list from
 * the group's parameter settings. OnSetControlSettings writes the rows back. Row 0 always maps to
 * alineTrack and row 1 to registerMovement, so the array order must match both handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GarraTix;
using GarraTix.UI;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using CalcPrmsSettings = ZennoDor.Modules.DeviceDataHandler.CalcPrmsSettings;
using CorrByPrmsSettings = ZennoDor.Modules.DeviceDataHandler.CorrByPrmsSettings;
using DeviceParameter = ZennoDor.Modules.DeviceDataHandler.DeviceParameter;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public class DeviceDataHandlerGrpComOptCorrByPrmsSheet : ModuleControl
    {
        private IContainer components;
        private GridControl condition;
        private GridView conditionView;
        private GridColumn conditionNameColumn;
        private GridColumn conditionParameterColumn;
        private RepositoryItemLookUpEdit condition_Parameter;
        private GridColumn conditionOperatorColumn;
        private RepositoryItemLookUpEdit conditionParameterOrValue;
        private GridColumn conditionValueColumn;
        private RepositoryItemSpinEdit conditionValue;
        private SpinEdit condition_correction_500_Stage;
        private CheckEdit enableCorrectionOf500Stage;

        /// <summary>
        /// Choices for the operator column; OnLoad sizes the drop-down to its length, so all six
        /// show without scrolling.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems = new LookUpEditItem[]
        {
            new LookUpEditItem(Operator.Greater, TR.CorrByPrmsSettings_Operator_Greater),
            new LookUpEditItem(Operator.GreaterOrEqual, TR.CorrByPrmsSettings_Operator_GreaterOrEqual),
            new LookUpEditItem(Operator.Less, TR.CorrByPrmsSettings_Operator_Less),
            new LookUpEditItem(Operator.LessOrEqual, TR.CorrByPrmsSettings_Operator_LessOrEqual),
            new LookUpEditItem(Operator.Equal, TR.CorrByPrmsSettings_Operator_Equal),
            new LookUpEditItem(Operator.NotEqual, TR.CorrByPrmsSettings_Operator_NotEqual)
        };

        /// <summary>
        /// Exactly two grid rows; their position, not their name, decides which settings field each
        /// one is read from and written to.
        /// </summary>
        [Translatable]
        public ConditionItem[] conditionItems = new ConditionItem[]
        {
            new ConditionItem(TR.CorrByPrmsSettings_Condition_alineTrack, TR.CorrByPrmsSettings_Condition_alineTrack_Description),
            new ConditionItem(TR.CorrByPrmsSettings_Condition_registerMovement, TR.CorrByPrmsSettings_Condition_registerMovement_Description)
        };

        public DeviceDataHandlerGrpComOptCorrByPrmsSheet()
        {
            InitializeComponent();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Binds the lookups and the grid before any settings arrive; OnGetControlSettings then
            // changes these same row objects in place.
            conditionParameterOrValue.DataSource = operatorLookUpEditItems;
            conditionParameterOrValue.DropDownRows = operatorLookUpEditItems.Length;
            condition.DataSource = conditionItems;
        }

        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Any other settings type is ignored, leaving the rows and the parameter list as they
            // were.
            CorrByPrmsSettings settings = e.SettingsObject as CorrByPrmsSettings;
            
            if (settings == null)
            {
                return;
            }
            
            // A missing stored condition keeps whatever the row already held instead of clearing
            // it.
            if (settings.alineTrack != null)
            {
                this.conditionItems[0].parameter = settings.alineTrack.parameter;
                this.conditionItems[0].oper = settings.alineTrack.oper;
                this.conditionItems[0].value = settings.alineTrack.value;
            }
            
            if (settings.registerMovement != null)
            {
                this.conditionItems[1].parameter = settings.registerMovement.parameter;
                this.conditionItems[1].oper = settings.registerMovement.oper;
                this.conditionItems[1].value = settings.registerMovement.value;
            }

            // Takes the first entry returned for the group, resolved with upward inheritance
            // first, as the source of selectable parameters.
            CalcPrmsSettings calcPrmsSettings = (CalcPrmsSettings)e.ShellProvider.GetMySettings(
                SettingsType.Prm, 
                ElementType.Group, 
                e.Guid, 
                InheritType.UpFirstly)[0];

            // Keyed by parameter name, so a repeated name keeps only the last caption seen; the
            // shown text is the caption with the name in brackets on a second line.
            var sourceOperands = new Dictionary<string, string>();
            
            // Only ExportRead parameters with a scalar or string return type can be chosen as an
            // operand.
            foreach (DeviceParameter parameter in calcPrmsSettings.parameters.OfType<DeviceParameter>().Where(f =>
                f.list == DevPrmsType.ExportRead &&
                (f.returnType == ReturnType.Bool || f.returnType == ReturnType.Byte ||
                f.returnType == ReturnType.Short || f.returnType == ReturnType.Integer ||
                f.returnType == ReturnType.Float || f.returnType == ReturnType.UShort ||
                f.returnType == ReturnType.Double || f.returnType == ReturnType.Long ||
                f.returnType == ReturnType.String)))
            {
                sourceOperands[parameter.name] =
                    $"{parameter.caption}{Environment.NewLine}[{parameter.name}]";
            }
            
            LookUpEditItem[] sourceOperandsItems = sourceOperands
                .Select(item => new LookUpEditItem(item.Key, item.Value))
                .ToArray();
            
            // Caps the visible drop-down rows at 20: 7 parameters show 7 rows, while 35 show 20
            // and scroll.
            int maxDropDownRows = sourceOperandsItems.Length < 20 
                ? sourceOperandsItems.Length
                : 20;

            this.condition_Parameter.DataSource = sourceOperandsItems;
            this.condition_Parameter.DropDownRows = maxDropDownRows;
        }

        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            CorrByPrmsSettings settings = e.SettingsObject as CorrByPrmsSettings;
            
            if (settings == null)
            {
                return;
            }
            
            // Missing condition objects are created so both fields are never null after a save.
            if (settings.alineTrack == null)
            {
                settings.alineTrack = new ConditionProps();
            }
            
            settings.alineTrack.parameter = this.conditionItems[0].parameter;
            settings.alineTrack.oper = this.conditionItems[0].oper;
            settings.alineTrack.value = this.conditionItems[0].value;
            
            if (settings.registerMovement == null)
            {
                settings.registerMovement = new ConditionProps();
            }
            settings.registerMovement.parameter = this.conditionItems[1].parameter;
            settings.registerMovement.oper = this.conditionItems[1].oper;
            settings.registerMovement.value = this.conditionItems[1].value;
        }

        private void OnEnableCorr500Stage(object sender, EventArgs e)
        {
            // Runs on CheckedChanged; the numeric field starts disabled in InitializeComponent and
            // follows the check box after that.
            this.condition_correction_500_Stage.Enabled = this.enableCorrectionOf500Stage.Checked;
        }

        private void OnAnyButtonClicked(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the parameter lookup has a Delete button, and it allows null input, so clearing
            // leaves the row with no parameter; the operator lookup does not allow null.
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                ((LookUpEdit)sender).EditValue = null;
            }
        }

        private void OnCalcPrmsCustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // Display text for the parameter cell is produced by the shared extender, not by
            // DisplayMember alone.
            ViewDisplayExtenders.SetLookUpDisplayText(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The BeginInit and EndInit pairs group property changes so each control applies them
        /// once. The grid gets four columns, with the name column read-only. The numeric field is
        /// bound through bs, starts at 100, accepts 5 to 1000 and stays disabled until the check
        /// box is set. Load and the settings handlers are attached here, so they fire only after
        /// this method runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.condition = new GridControl();
            this.conditionView = new GridView();
            this.conditionNameColumn = new GridColumn();
            this.conditionParameterColumn = new GridColumn();
            this.condition_Parameter = new RepositoryItemLookUpEdit();
            this.conditionOperatorColumn = new GridColumn();
            this.conditionParameterOrValue = new RepositoryItemLookUpEdit();
            this.conditionValueColumn = new GridColumn();
            this.conditionValue = new RepositoryItemSpinEdit();
            this.condition_correction_500_Stage = new SpinEdit();
            this.enableCorrectionOf500Stage = new CheckEdit();
            ((ISupportInitialize)this.bs).BeginInit();
            ((ISupportInitialize)this.condition).BeginInit();
            ((ISupportInitialize)this.conditionView).BeginInit();
            ((ISupportInitialize)this.condition_Parameter).BeginInit();
            ((ISupportInitialize)this.conditionParameterOrValue).BeginInit();
            ((ISupportInitialize)this.conditionValue).BeginInit();
            ((ISupportInitialize)this.condition_correction_500_Stage.Properties).BeginInit();
            ((ISupportInitialize)this.enableCorrectionOf500Stage.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // condition
            // 
            this.condition.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.condition.EmbeddedNavigator.Margin = new Padding(4, 3, 4, 3);
            this.condition.Location = new Point(0, 0);
            this.condition.MainView = this.conditionView;
            this.condition.Margin = new Padding(0, 0, 0, 9);
            this.condition.Name = ResourceStrings.Decrypt("", 58082);
            this.condition.RepositoryItems.AddRange(new RepositoryItem[] {
                this.conditionParameterOrValue,
                this.conditionValue,
                this.condition_Parameter});
            this.condition.Size = new Size(420, 77);
            this.condition.TabIndex = 0;
            this.condition.ViewCollection.AddRange(new BaseView[] {
                this.conditionView});
            // 
            // conditionView
            // 
            this.conditionView.Columns.AddRange(new GridColumn[] {
                this.conditionNameColumn,
                this.conditionParameterColumn,
                this.conditionOperatorColumn,
                this.conditionValueColumn});
            this.conditionView.DetailHeight = 404;
            this.conditionView.FocusRectStyle = DrawFocusRectStyle.None;
            this.conditionView.GridControl = this.condition;
            this.conditionView.Name = ResourceStrings.Decrypt("", 62927);
            this.conditionView.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            this.conditionView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            this.conditionView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            this.conditionView.OptionsBehavior.FocusLeaveOnTab = true;
            this.conditionView.OptionsCustomization.AllowColumnMoving = false;
            this.conditionView.OptionsCustomization.AllowFilter = false;
            this.conditionView.OptionsCustomization.AllowGroup = false;
            this.conditionView.OptionsCustomization.AllowQuickHideColumns = false;
            this.conditionView.OptionsCustomization.AllowSort = false;
            this.conditionView.OptionsMenu.EnableColumnMenu = false;
            this.conditionView.OptionsMenu.EnableFooterMenu = false;
            this.conditionView.OptionsMenu.EnableGroupPanelMenu = false;
            this.conditionView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.conditionView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.conditionView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.conditionView.OptionsNavigation.UseTabKey = false;
            this.conditionView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.conditionView.OptionsSelection.MultiSelect = true;
            this.conditionView.OptionsView.ShowGroupPanel = false;
            this.conditionView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.conditionView.OptionsView.ShowIndicator = false;
            this.conditionView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            // 
            // conditionNameColumn
            // 
            this.conditionNameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.conditionNameColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.conditionNameColumn.Caption = ResourceStrings.Decrypt("", 60285);
            this.conditionNameColumn.FieldName = ResourceStrings.Decrypt("", 60285);
            this.conditionNameColumn.MinWidth = 23;
            this.conditionNameColumn.Name = ResourceStrings.Decrypt("", 61935);
            this.conditionNameColumn.OptionsColumn.AllowEdit = false;
            this.conditionNameColumn.Visible = true;
            this.conditionNameColumn.VisibleIndex = 0;
            this.conditionNameColumn.Width = 87;
            // 
            // conditionParameterColumn
            // 
            this.conditionParameterColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.conditionParameterColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.conditionParameterColumn.Caption = ResourceStrings.Decrypt("", 58603);
            this.conditionParameterColumn.ColumnEdit = this.condition_Parameter;
            this.conditionParameterColumn.FieldName = ResourceStrings.Decrypt("", 57377);
            this.conditionParameterColumn.MinWidth = 23;
            this.conditionParameterColumn.Name = ResourceStrings.Decrypt("", 63653);
            this.conditionParameterColumn.Visible = true;
            this.conditionParameterColumn.VisibleIndex = 1;
            this.conditionParameterColumn.Width = 87;
            // 
            // condition_Parameter
            // 
            this.condition_Parameter.ActionButtonIndex = 1;
            this.condition_Parameter.AllowNullInput = DefaultBoolean.True;
            this.condition_Parameter.AutoHeight = false;
            this.condition_Parameter.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Delete),
                new EditorButton(ButtonPredefines.Combo)});
            this.condition_Parameter.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(ResourceStrings.Decrypt("", 61728), ResourceStrings.Decrypt("", 60581), 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.Default)});
            this.condition_Parameter.DisplayMember = ResourceStrings.Decrypt("", 61728);
            this.condition_Parameter.Name = ResourceStrings.Decrypt("", 57708);
            this.condition_Parameter.NullText = "";
            this.condition_Parameter.PopupFormMinSize = new Size(23, 0);
            this.condition_Parameter.ShowFooter = false;
            this.condition_Parameter.ShowHeader = false;
            this.condition_Parameter.ValueMember = ResourceStrings.Decrypt("", 60765);
            this.condition_Parameter.ButtonClick += this.OnAnyButtonClicked;
            this.condition_Parameter.CustomDisplayText += this.OnCalcPrmsCustomDisplayText;
            // 
            // conditionOperatorColumn
            // 
            this.conditionOperatorColumn.AppearanceCell.Options.UseTextOptions = true;
            this.conditionOperatorColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.conditionOperatorColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.conditionOperatorColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.conditionOperatorColumn.Caption = ResourceStrings.Decrypt("", 62952);
            this.conditionOperatorColumn.ColumnEdit = this.conditionParameterOrValue;
            this.conditionOperatorColumn.FieldName = ResourceStrings.Decrypt("", 60770);
            this.conditionOperatorColumn.MinWidth = 23;
            this.conditionOperatorColumn.Name = ResourceStrings.Decrypt("", 61821);
            this.conditionOperatorColumn.OptionsColumn.AllowSize = false;
            this.conditionOperatorColumn.OptionsColumn.FixedWidth = true;
            this.conditionOperatorColumn.ToolTip = ResourceStrings.Decrypt("", 60581);
            this.conditionOperatorColumn.Visible = true;
            this.conditionOperatorColumn.VisibleIndex = 2;
            this.conditionOperatorColumn.Width = 51;
            // 
            // conditionParameterOrValue
            // 
            this.conditionParameterOrValue.AllowNullInput = DefaultBoolean.False;
            this.conditionParameterOrValue.AutoHeight = false;
            this.conditionParameterOrValue.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.conditionParameterOrValue.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(ResourceStrings.Decrypt("", 61728), ResourceStrings.Decrypt("", 60581), 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.Default)});
            this.conditionParameterOrValue.DisplayMember = ResourceStrings.Decrypt("", 61728);
            this.conditionParameterOrValue.Name = ResourceStrings.Decrypt("", 62202);
            this.conditionParameterOrValue.NullText = "";
            this.conditionParameterOrValue.PopupFormMinSize = new Size(23, 0);
            this.conditionParameterOrValue.ShowFooter = false;
            this.conditionParameterOrValue.ShowHeader = false;
            this.conditionParameterOrValue.ValueMember = ResourceStrings.Decrypt("", 60765);
            // 
            // conditionValueColumn
            // 
            this.conditionValueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.conditionValueColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.conditionValueColumn.Caption = ResourceStrings.Decrypt("", 60765);
            this.conditionValueColumn.ColumnEdit = this.conditionValue;
            this.conditionValueColumn.FieldName = ResourceStrings.Decrypt("", 59924);
            this.conditionValueColumn.MinWidth = 23;
            this.conditionValueColumn.Name = ResourceStrings.Decrypt("", 59760);
            this.conditionValueColumn.OptionsColumn.AllowSize = false;
            this.conditionValueColumn.OptionsColumn.FixedWidth = true;
            this.conditionValueColumn.ToolTip = ResourceStrings.Decrypt("", 59068);
            this.conditionValueColumn.Visible = true;
            this.conditionValueColumn.VisibleIndex = 3;
            this.conditionValueColumn.Width = 87;
            // 
            // conditionValue
            // 
            this.conditionValue.AllowNullInput = DefaultBoolean.False;
            this.conditionValue.AutoHeight = false;
            this.conditionValue.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.conditionValue.Mask.UseMaskAsDisplayFormat = true;
            this.conditionValue.Name = ResourceStrings.Decrypt("", 62040);
            // 
            // condition_correction_500_Stage
            // 
            this.condition_correction_500_Stage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.condition_correction_500_Stage.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59130), this.bs, ResourceStrings.Decrypt("", 63422), true));
            this.condition_correction_500_Stage.EditValue = 100m;
            this.condition_correction_500_Stage.Enabled = false;
            this.condition_correction_500_Stage.Location = new Point(336, 87);
            this.condition_correction_500_Stage.Margin = new Padding(0);
            this.condition_correction_500_Stage.Name = ResourceStrings.Decrypt("", 61175);
            this.condition_correction_500_Stage.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.condition_correction_500_Stage.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.condition_correction_500_Stage.Properties.Mask.EditMask = ResourceStrings.Decrypt("", 59203);
            this.condition_correction_500_Stage.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.condition_correction_500_Stage.Properties.MaxValue = 1000m;
            this.condition_correction_500_Stage.Properties.MinValue = 5m;
            this.condition_correction_500_Stage.Size = new Size(84, 20);
            this.condition_correction_500_Stage.TabIndex = 2;
            // 
            // enableCorrectionOf500Stage
            // 
            this.enableCorrectionOf500Stage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.enableCorrectionOf500Stage.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59130), this.bs, ResourceStrings.Decrypt("", 57800), true));
            this.enableCorrectionOf500Stage.Location = new Point(0, 87);
            this.enableCorrectionOf500Stage.Margin = new Padding(4, 3, 4, 3);
            this.enableCorrectionOf500Stage.Name = ResourceStrings.Decrypt("", 62367);
            this.enableCorrectionOf500Stage.Properties.Caption = ResourceStrings.Decrypt("", 62447);
            this.enableCorrectionOf500Stage.Size = new Size(336, 20);
            this.enableCorrectionOf500Stage.TabIndex = 1;
            this.enableCorrectionOf500Stage.CheckedChanged += this.OnEnableCorr500Stage;
            // 
            // DeviceDataHandlerGrpComOptCorrByPrmsSheet
            // 
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.condition_correction_500_Stage);
            this.Controls.Add(this.enableCorrectionOf500Stage);
            this.Controls.Add(this.condition);
            this.Margin = new Padding(5, 3, 5, 3);
            this.Name = ResourceStrings.Decrypt("", 62734);
            this.SettingsGroupIndex = 3;
            this.Size = new Size(420, 123);
            this.Text = ResourceStrings.Decrypt("", 60921);
            this.SetControlSettings += this.OnSetControlSettings;
            this.GetControlSettings += this.OnGetControlSettings;
            this.Load += this.OnLoad;
            ((ISupportInitialize)this.bs).EndInit();
            ((ISupportInitialize)this.condition).EndInit();
            ((ISupportInitialize)this.conditionView).EndInit();
            ((ISupportInitialize)this.condition_Parameter).EndInit();
            ((ISupportInitialize)this.conditionParameterOrValue).EndInit();
            ((ISupportInitialize)this.conditionValue).EndInit();
            ((ISupportInitialize)this.condition_correction_500_Stage.Properties).EndInit();
            ((ISupportInitialize)this.enableCorrectionOf500Stage.Properties).EndInit();
            this.ResumeLayout(false);
        }
    }
}
