/*
 * Sets up a designer panel for a tank parameter. Lookups get fixed enum item arrays, and combo
 * boxes get title lists built from the accounting-group expressions in the parameter list. The
 * tree and the limit editors get data sources from Extenders. The parameterized constructor must
 * call InitializeTankControls before it touches any control. Selecting a base parameter resets
 * both detection type lookups to fixed defaults. Control visibility depends on the group flags and
 * field of CurrParam, and the parent scroll panel is resized to match.
 */
using System;
using GlobalSettings = ZennoDor.UI.Classes.GlobalSettings;
using System.Collections.Generic;
using ZennoDor.Modules.DeviceDataHandler;
using System.Linq;
using DevExpress.XtraEditors;
using GarraTix;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards {
    // the designer's parameter lists (035), not the module's image helpers
    using Extenders = global::ZennoDor.Modules.DeviceDataHandler.Extenders;
    public partial class TankUC : BasicItemUC {
        /// <summary>
        /// The scrollable control passed in by the caller, whose height UpdateControlsVisibility
        /// sets. Only the parameterized constructor assigns it.
        /// </summary>
        private readonly XtraScrollableControl ParentScrollPanel;

        /// <summary>
        /// These are the designer controls used below. Both constructors call
        /// InitializeTankControls before using any of them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PanelControl TopPanel;
        private SpinEdit CapacitySpin;
        private LabelControl CapacityLabel;
        private LabelControl UnitLabel;
        private LookUpEdit DetectionTypeLookUp;
        private PanelControl MainPanel;
        private PanelControl SecondaryPanel;
        private LabelControl SensorLabel;
        private LabelControl LevelLabel;
        private LabelControl VolumeLabel;
        private LabelControl WidthLabel;
        private LabelControl HeightLabel;
        private SpinEdit OnLimitOnParkRaisingEdit;
        private SpinEdit HeightSpin;
        private SpinEdit LengthSpin;
        private SpinEdit DepthSpin;
        private LookUpEdit AdditionalLimitsExpRaisingEdit;
        private CheckEdit IsAdditionalLimitRaisingCheck;
        private PanelControl ReversePanel;
        private LookUpEdit AdditionalLimitsExpLoweringEdit;
        private CheckEdit AltReverseCheck;
        private SpinEdit OffsetSpin;
        private SpinEdit OnLimitInMovingLoweringEdit;
        private SpinEdit OffLimitOnParkLoweringEdit;
        private SpinEdit OffLimitInMovingLoweringEdit;
        private LabelControl ThresholdLabel;
        private LabelControl TimeoutLabel;
        private LabelControl OffsetLabel;
        private LabelControl ScaleLabel;
        private LabelControl UnitsLabel;
        private PanelControl GroupPanel;
        private SpinEdit DelaySpin;
        private LabelControl DelayLabel;
        private PanelControl SubPanel;
        private LookUpEdit DetectionTypeAltLookUp;
        private LabelControl DetectionTypeLabel;
        private ComboBoxEdit ConsumptionExprEdit;
        private ComboBoxEdit ConsumptionAltExprEdit;
        private ComboBoxEdit LimitTypeMovingLoweringCombo;
        private ComboBoxEdit ExpressionAltCombo;
        private SpinEdit CalibrationSpin;
        private SpinEdit CorrectionSpin;
        private LabelControl CorrectionLabel;
        private LabelControl ValueLabel;
        private CheckEdit SignCheck;
        private CheckEdit AltSignCheck;
        private LabelControl SignLabel;
        private ValueOrReestrPopupContainer TankVolumePopupContainer;
        private CheckEdit TolerantCheck;
        private CheckEdit AltTolerantCheck;
        private GroupControl RaisingGroup;
        private GroupControl LoweringGroup;
        private XtraScrollableControl SettingsScrollPanel;
        private LookUpEdit TolerantRaisingLookUp;
        private LabelControl RaisingLabel;
        private LabelControl LoweringLabel;
        private LookUpEdit TolerantLoweringLookUp;
        private LabelControl RaisingUnitLabel;
        private LabelControl LoweringUnitLabel;
        private SpinEdit LoweringSpin;
        private LabelControl LoweringSpinLabel;
        private SpinEdit RaisingSpin;
        private LabelControl RaisingSpinLabel;
        private LabelControl RefuelLabel;
        private LookUpEdit RefuelObjectEdit;
        
        #region Const

        /// <summary>
        /// Each item pairs an enum value with its name string. The array serves as a lookup's data
        /// source, and its length sets that lookup's drop-down row count, so all three entries show
        /// without scrolling.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] detectionTypeLookUpEditItems = {
            new LookUpEditItem(ChangesDetectionType.ByEquipmentDischarge, nameof(ChangesDetectionType.ByEquipmentDischarge)),
            new LookUpEditItem(ChangesDetectionType.ByLevelChange, nameof(ChangesDetectionType.ByLevelChange)),
            new LookUpEditItem(ChangesDetectionType.ByRefuelingDischarge, nameof(ChangesDetectionType.ByRefuelingDischarge))
        };

        /// <summary>
        /// Shares Always with the lowering list but offers OnLevelIncreasing where that list offers
        /// OnLevelLowering. The constructor preselects Always in both lookups.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] tolerantBackChangeSignForRaisingLookUpEditItems = {
            new LookUpEditItem(TolerantBackChangeType.Always, nameof(TolerantBackChangeType.Always)),
            new LookUpEditItem(TolerantBackChangeType.OnLevelIncreasing, nameof(TolerantBackChangeType.OnLevelIncreasing)),
        };

        [Translatable]
        public LookUpEditItem[] tolerantBackChangeSignForLoweringLookUpEditItems = {
            new LookUpEditItem(TolerantBackChangeType.Always, nameof(TolerantBackChangeType.Always)),
            new LookUpEditItem(TolerantBackChangeType.OnLevelLowering, nameof(TolerantBackChangeType.OnLevelLowering)),
        };

        /// <summary>
        /// The constructor preselects Fuel in RefuelObjectEdit.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] refuelObjectLookUpEditItems = {
            new LookUpEditItem(RefuelObjectType.Fuel, nameof(RefuelObjectType.Fuel)), 
            new LookUpEditItem(RefuelObjectType.DryBulk, nameof(RefuelObjectType.DryBulk))
        };

#endregion Const

        /// <summary>
        /// Only initializes the controls: no data sources, defaults or handlers are attached, and
        /// ParentScrollPanel stays unassigned.
        /// </summary>
        public TankUC()
        {
            InitializeTankControls();
        }

        /// <summary>
        /// Accounting-group expressions taken from the parameter list, kept in the same order as
        /// their titles in LitresTitleList.
        /// </summary>
        private readonly List<DesignerParamExpression> ExpressionList = new List<DesignerParamExpression>();
        /// <summary>
        /// Three fixed titles, then one title per expression in ExpressionList. For example, two
        /// accounting expressions give five titles, with the expression titles at indices 3 and 4.
        /// </summary>
        private readonly List<string> LitresTitleList = new List<string>();
        /// <summary>
        /// The constructor replaces this initial empty list with a copy of LitresTitleList filtered
        /// through IsNotLitresPer100km.
        /// </summary>
        private readonly List<string> ExpressionTitleList = new List<string>();

        public TankUC(DevExpress.XtraEditors.XtraScrollableControl ParentUC, GarraTix.UI.IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam) :
            base( _baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            // Must run first, because every following step reads or writes controls.
            InitializeTankControls();
            ParentScrollPanel = ParentUC;
            ExpressionList.AddRange(ParamsList.GetExpressionListByType(GarraTix.ParamGroupType.Accounting));
            LitresTitleList.Add(FuelLabels.str_None);
            LitresTitleList.Add(FuelLabels.str_LitresPerHour);
            LitresTitleList.Add(FuelLabels.str_LitresPer100km);
            
            // Each title reads as the litres label, a dash, then the expression's title.
            foreach (var expressionParam in ExpressionList)
                LitresTitleList.Add(FuelLabels.str_Litres + " - " + expressionParam.ExpressionTitle);

            ExpressionTitleList = LitresTitleList.Where(IsNotLitresPer100km).ToList();

            // When there is no current parameter, the null-conditional passes a null guid instead
            // of throwing.
            paramTreeList.DataSource = global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetTankDS(ParamsList, baseShellProvider, CurrParam?.ParamGuid);
            // The parameter popup closes when it loses focus or the user clicks outside it.
            ContainerEditParam.Properties.CloseOnLostFocus = true;
            ContainerEditParam.Properties.CloseOnOuterMouseClick = true;
            SetBottomPanelVisibility(false);

            SetRightPanelVisibility(false);
            DetectionTypeLookUp.Properties.DataSource = detectionTypeLookUpEditItems;
            DetectionTypeLookUp.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;
            // Runs the change handler once with null arguments so the lookup's dependent state
            // matches its initial value.
            OnTypeLookUpChanged(DetectionTypeLookUp, null);

            DetectionTypeAltLookUp.Properties.DataSource = detectionTypeLookUpEditItems;
            DetectionTypeAltLookUp.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;
            OnTypeLookUpChanged(DetectionTypeAltLookUp, null);

            // Each editor gets its own GetLevelsFiltrationDS call. OfType keeps only
            // DesignerParamExpression items and is deferred, so filtering happens when the editor
            // enumerates it.
            AdditionalLimitsExpRaisingEdit.Properties.DataSource = Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider, CurrParam?.ParamGuid).OfType<DesignerParamExpression>();
            AdditionalLimitsExpLoweringEdit.Properties.DataSource = Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider, CurrParam?.ParamGuid).OfType<DesignerParamExpression>();

            TolerantRaisingLookUp.Properties.DataSource = tolerantBackChangeSignForRaisingLookUpEditItems;
            TolerantRaisingLookUp.Properties.DropDownRows = tolerantBackChangeSignForRaisingLookUpEditItems.Length;
            TolerantRaisingLookUp.EditValue = TolerantBackChangeType.Always;
            TolerantLoweringLookUp.Properties.DataSource = tolerantBackChangeSignForLoweringLookUpEditItems;
            TolerantLoweringLookUp.Properties.DropDownRows = tolerantBackChangeSignForLoweringLookUpEditItems.Length;
            TolerantLoweringLookUp.EditValue = TolerantBackChangeType.Always;
            RefuelObjectEdit.Properties.DataSource = refuelObjectLookUpEditItems;
            RefuelObjectEdit.Properties.DropDownRows = refuelObjectLookUpEditItems.Length;
            RefuelObjectEdit.EditValue = RefuelObjectType.Fuel;

            // SelectedIndex 0 picks the first title, which in LitresTitleList is the None entry.
            ConsumptionExprEdit.Properties.Items.AddRange(LitresTitleList);
            ConsumptionExprEdit.SelectedIndex = 0;
            
            // The alternate consumption and expression combos use the filtered list, so their
            // indices do not line up with LitresTitleList.
            ConsumptionAltExprEdit.Properties.Items.AddRange(ExpressionTitleList);
            ConsumptionAltExprEdit.SelectedIndex = 0;
            
            LimitTypeMovingLoweringCombo.Properties.Items.AddRange(LitresTitleList);
            LimitTypeMovingLoweringCombo.SelectedIndex = 0;

            ExpressionAltCombo.Properties.Items.AddRange(ExpressionTitleList);
            ExpressionAltCombo.SelectedIndex = 0;

            // The lambda ignores the event's arguments and applies the detection defaults each
            // time a base parameter is selected.
            OnSelectBaseParam += () => OnDetectionTypeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Overwrites any user choice: the primary lookup becomes ByLevelChange and the alternate
        /// becomes ByEquipmentDischarge.
        /// </summary>
        private void OnDetectionTypeChanged(object sender, EventArgs e)
        {
            DetectionTypeLookUp.EditValue = ChangesDetectionType.ByLevelChange;
            DetectionTypeAltLookUp.EditValue = ChangesDetectionType.ByEquipmentDischarge;
        }

        /// <summary>
        /// Chooses which of three control groups to show from CurrParam and then resizes the parent
        /// panel.
        /// </summary>
        private void UpdateControlsVisibility()
        {
            // Layout is suspended while several visibility flags change and resumed at the end, so
            // the panel is laid out once rather than after each change.
            SettingsScrollPanel.SuspendLayout();
            
            var showDetectionParam = false;
            var showFilterGroup = false;
            var showInflowGroup = false;
            
            // With no current parameter, all three flags stay false and every group below is
            // hidden.
            if (CurrParam != null)
            {
                // A fuel charge cycle parameter shows the sign checks. If its field is
                // FlowDetectionParam, it also shows the refuel object editor, but never the
                // detection settings.
                if (CurrParam.GroupType.HasFlag(GarraTix.AGInfoGroupType.FuelChargeCycle)) 
                {
                    showFilterGroup = true;
                    
                    if (CurrParam.ParamField == nameof(FlowParamType.FlowDetectionParam))
                    {
                        showInflowGroup = true;
                    }
                }
                else
                {
                    // Any other group type shows only the detection settings: the value label, the
                    // volume popup and the settings scroll panel.
                    showDetectionParam = true;
                }
            }
            
            // The chained assignment gives all three controls the same visibility.
            ValueLabel.Visible = TankVolumePopupContainer.Visible = SettingsScrollPanel.Visible = showDetectionParam;
            SignLabel.Visible = AltSignCheck.Visible = SignCheck.Visible = showFilterGroup;
            RefuelLabel.Visible = RefuelObjectEdit.Visible = showInflowGroup;

            // GetHeight is called after the visibility changes so the new height reflects them,
            // and 3 is added to it.
            ParentScrollPanel.Height = GetHeight() + 3;
            
            SettingsScrollPanel.ResumeLayout();
        }
    }
}
